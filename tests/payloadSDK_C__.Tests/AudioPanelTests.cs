/*
 * Each test opens a payload panel through its menu item name, waits until the panel shows it is
 * connected, takes an SdkLog mark and drives the panel's controls through the Ui helpers. It then
 * compares the SDK calls logged after the mark, or the texts and messages the panel shows, with
 * the expected values. The theories run once for Megaphone and once for FourInOne, because both
 * panels use the same control names and differ only in the service prefix of their log lines.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace payloadSDK_C__.Tests
{
    /// <summary>
    /// Jobs 15-19 (Megaphone and FourInOne) and 20-22 (FourInOne).
    /// </summary>
    public class AudioPanelTests
    {
        /// <summary>
        /// Each name is used three ways: as the suffix of the menu item, as the suffix of the
        /// connection state control, and as the service prefix in the SDK log.
        /// </summary>
        public static TheoryData<string> Panels => new TheoryData<string> { "Megaphone", "FourInOne" };

        private static Control Open(string name)
        {
            var panel = Ui.Open("toolStripMenuItem_" + name);
            // Tests act only after this wait, so commands are never sent to a panel that is not
            // yet connected.
            Ui.WaitConnected(panel, "connectState_" + name);
            return panel;
        }

        private static string[] Sent(long mark, string name)
        {
            // Keeps only this panel's service calls logged since the mark, drops the IsConnected,
            // GetFileList and RealTimeShout lines so the exact sequence checks see only the
            // commands under test, and strips the prefix; for example "[payloadSDK]
            // MegaphoneService_SetVolumn 40" becomes "SetVolumn 40".
            return SdkLog.Since(mark).Where(l => l.StartsWith("[payloadSDK] " + name + "Service_") && !l.Contains("IsConnected") && !l.Contains("GetFileList") && !l.Contains("RealTimeShout")).Select(l => l.Substring(("[payloadSDK] " + name + "Service_").Length)).ToArray();
        }

        [Theory]
        [MemberData(nameof(Panels))]
        public void Volume_pitch_temperature_and_high_temperature_protection(string name)
        {
            var panel = Open(name);
            long mark = SdkLog.Mark();
            Ui.Scroll(panel, "trackBar_pitchControl", 60);
            Ui.Scroll(panel, "trackBar_volume", 40);
            Assert.Equal(new[] { "PitchControl 60", "SetVolumn 40" }, Sent(mark, name));
            // At volume 40 the panel is expected to report 50℃ and a normal state within five
            // seconds.
            Ui.WaitText(panel, "temperature", "50℃", 5000);
            Assert.Equal("温度正常", Ui.Text(panel, "temperature_state"));
            try
            {
                // While the mouse is held down, the trackbar keeps 90 even though the reported
                // temperature rises to 75℃; the limit is only applied on release.
                Ui.MouseDown(panel, "trackBar_volume");
                Ui.Scroll(panel, "trackBar_volume", 90);
                Ui.WaitText(panel, "temperature", "75℃", 5000);
                Assert.Equal("温度过高", Ui.Text(panel, "temperature_state"));
                Assert.Equal(90, Ui.Run(() => Ui.Get<TrackBar>(panel, "trackBar_volume").Value));
                Ui.MouseUp(panel, "trackBar_volume");
                // On release the panel is expected to show the protection message and pull the
                // volume down to 80.
                Assert.Equal("高温保护，当前最大音量：80%", Ui.WaitMessage());
                Assert.Equal(80, Ui.Run(() => Ui.Get<TrackBar>(panel, "trackBar_volume").Value));
            }
            finally
            {
                // The volume goes back to 30 even if an assert fails, so later tests do not start
                // in the high temperature state.
                Ui.Scroll(panel, "trackBar_volume", 30);
            }
            Ui.WaitText(panel, "temperature_state", "温度正常", 5000);
        }

        [Theory]
        [MemberData(nameof(Panels))]
        public void Shouting_sends_Opus_frames_from_the_microphone(string name)
        {
            var panel = Open(name);
            long mark = SdkLog.Mark();
            Ui.Click(panel, "button_shout");
            Assert.Equal("停止喊话", Ui.Text(panel, "button_shout"));
            SdkLog.WaitFor(mark, name + "Service_RealTimeShout");
            // Frames collected over half a second must all be logged as decoded to 480 samples.
            Thread.Sleep(500);
            Assert.All(SdkLog.Since(mark).Where(l => l.Contains("RealTimeShout")), l => Assert.EndsWith("decoded 480 samples", l));
            Ui.Click(panel, "button_shout");
            Assert.Equal("开始喊话", Ui.Text(panel, "button_shout"));
            // The 300 ms pause lets frames already in flight finish before a fresh 500 ms window,
            // which must contain no RealTimeShout line.
            Thread.Sleep(300);
            mark = SdkLog.Mark();
            Thread.Sleep(500);
            Assert.DoesNotContain(SdkLog.Since(mark), l => l.Contains("RealTimeShout"));
            Ui.Do(() => Ui.Get<ComboBox>(panel, "comboBox_devices").SelectedIndex = -1);
            // With no microphone selected, Ui.Click returns the message the click raised instead
            // of starting to shout.
            Assert.Equal("当前未连接麦克风", Ui.Click(panel, "button_shout"));
        }

        [Theory]
        [MemberData(nameof(Panels))]
        public void Text_to_speech_once_or_looped_male_or_female_and_stop(string name)
        {
            var panel = Open(name);
            long mark = SdkLog.Mark();
            Ui.SetText(panel, "richTextBox_tts", "你好 hello");
            Ui.Click(panel, "button_playText");
            Ui.Do(() => Ui.Get<RadioButton>(panel, "radioButton_femaleVoice").Checked = true);
            Ui.Check(panel, "checkBox_loopPlayback", true);
            Ui.Click(panel, "button_playText");
            Assert.Equal("停止播放", Ui.Text(panel, "button_playText"));
            Ui.Click(panel, "button_playText");
            Assert.Equal("开始播放", Ui.Text(panel, "button_playText"));
            // The first play uses the defaults (voice 0, no loop), the second uses the female
            // voice with looping, and the third click sends StopTTS.
            Assert.Equal(new[] { "PlayTTS voice 0 loop 0 text 你好 hello", "PlayTTS voice 1 loop 1 text 你好 hello", "StopTTS" }, Sent(mark, name));
        }

        [Theory]
        [MemberData(nameof(Panels))]
        public void Alarm_plays_and_stops(string name)
        {
            var panel = Open(name);
            long mark = SdkLog.Mark();
            Ui.Click(panel, "button_playAlarm");
            Ui.Click(panel, "button_stopPlayAlarm");
            Assert.Equal(new[] { "PlayAlarm", "StopPlayAlarm" }, Sent(mark, name));
        }

        [Theory]
        [MemberData(nameof(Panels))]
        public void Audio_files_upload_play_loop_stop_and_delete(string name)
        {
            var panel = Open(name);
            // A unique temp folder and a file name with Chinese characters and a space check that
            // the path and name reach the SDK unchanged.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "警报 1.wav");
            File.WriteAllBytes(file, new byte[64]);
            CheckedListBox list = Ui.Get<CheckedListBox>(panel, "checkedListBox_fileList");
            // All three buttons refuse to run while nothing is checked.
            Assert.Equal("请选择要播放的文件", Ui.Click(panel, "button_playFile"));
            Assert.Equal("请选择要播放的文件", Ui.Click(panel, "button_loopPlayFile"));
            Assert.Equal("请勾选要删除的文件", Ui.Click(panel, "button_deleteFile"));
            long mark = SdkLog.Mark();
            FileDialogs.ClickAndChoose(panel, "button_uploadFile", file);
            Assert.Contains("UploadFile " + file, Sent(mark, name));
            Ui.Click(panel, "button_refreshList");
            int index = Ui.Run(() => list.Items.IndexOf("警报 1.wav"));
            Assert.True(index >= 0);
            Ui.Do(() => list.SelectedIndex = index);
            // Selecting a row without checking it is still refused, so play acts on checked items
            // only.
            Assert.Equal("请选择要播放的文件", Ui.Click(panel, "button_playFile"));
            Ui.Do(() => list.SetItemChecked(index, true));
            mark = SdkLog.Mark();
            Ui.Click(panel, "button_playFile");
            Ui.Click(panel, "button_loopPlayFile");
            Ui.Click(panel, "button_stopPlayFile");
            Ui.Click(panel, "button_deleteFile");
            Assert.Equal(new[] { "PlayAudio 警报 1.wav loop 0", "PlayAudio 警报 1.wav loop 1", "StopPlayAudio", "DelFile 警报 1.wav" }, Sent(mark, name));
            // After the delete the file also disappears from the list.
            Assert.Equal(-1, Ui.Run(() => list.Items.IndexOf("警报 1.wav")));
        }

        [Fact]
        public void Radio_plays_the_devices_Opus_audio_until_stopped()
        {
            var panel = Open("FourInOne");
            long mark = SdkLog.Mark();
            Ui.Click(panel, "button_radio");
            Assert.Equal("停止收音", Ui.Text(panel, "button_radio"));
            SdkLog.WaitFor(mark, "[winmm] waveOutWrite");
            // Radio audio from the device must be decoded from Opus to 480 samples per frame
            // before waveOutWrite plays it.
            Assert.Contains(SdkLog.Since(mark), l => l.StartsWith("[payloadSDK] myOpus_decode") && l.EndsWith("-> 480"));
            Ui.Click(panel, "button_radio");
            Assert.Equal("开始收音", Ui.Text(panel, "button_radio"));
            Assert.Contains("StopRadio", Sent(mark, "FourInOne"));
            // After a 1.5 s grace period, a fresh one second window must contain no more playback
            // writes.
            Thread.Sleep(1500);
            mark = SdkLog.Mark();
            Thread.Sleep(1000);
            Assert.DoesNotContain(SdkLog.Since(mark), l => l.StartsWith("[winmm] waveOutWrite"));
        }

        [Fact]
        public void FourInOne_light_strobe_luminance_and_pitch()
        {
            var panel = Open("FourInOne");
            long mark = SdkLog.Mark();
            Ui.Click(panel, "button_turnOnLight");
            Ui.Click(panel, "button_turnOnFlash");
            Ui.Click(panel, "button_turnOffFlash");
            Ui.Scroll(panel, "trackBar_luminance", 10);
            Ui.Scroll(panel, "trackBar_lightPitch", 5);
            Ui.Click(panel, "button_turnOffLight");
            Ui.Click(panel, "button_turnOffFlash");
            Ui.Click(panel, "button_turnOnFlash");
            Ui.Click(panel, "button_turnOffFlash");
            // The list fixes the order of commands; the second turnOffFlash, sent with the light
            // already off, is expected to log OpenLight 0 rather than SharpFlash 0.
            Assert.Equal(new[] { "OpenLight 1", "SharpFlash 1", "SharpFlash 0", "LuminanceChange 10", "ControlServo 5", "OpenLight 0", "OpenLight 0", "SharpFlash 1", "SharpFlash 0" }, Sent(mark, "FourInOne"));
        }

        [Fact]
        public void FourInOne_red_blue_light_opens_cycles_16_modes_and_closes()
        {
            var panel = Open("FourInOne");
            long mark = SdkLog.Mark();
            Ui.Click(panel, "button_open_redAndBlue");
            Assert.Equal("模式 1", Ui.Text(panel, "label_mode"));
            for (int i = 2; i <= 16; i++)
            {
                Ui.Click(panel, "button_switchMode");
            }
            Assert.Equal("模式 16", Ui.Text(panel, "label_mode"));
            Ui.Click(panel, "button_switchMode");
            Assert.Equal("模式 1", Ui.Text(panel, "label_mode"));
            Ui.Click(panel, "button_close_redAndBlue");
            Assert.Equal("已关闭", Ui.Text(panel, "label_mode"));
            // The expected modes are 1 on open, 2 through 16 from fifteen switches, 1 again after
            // wrapping past 16, then 0 on close.
            var expected = new[] { 1 }.Concat(Enumerable.Range(2, 15)).Concat(new[] { 1, 0 }).Select(m => "RedBlueLedControl " + m);
            Assert.Equal(expected, Sent(mark, "FourInOne"));
        }
    }
}
