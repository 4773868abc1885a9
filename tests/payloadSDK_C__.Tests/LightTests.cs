/*
 * Drives the Light, PLLight and SlowDescentDevice panels through the Ui helper and checks the
 * commands they send by reading the SDK log from a mark onward. Each test opens its panel from the
 * menu, usually waits for the link, takes a mark, then clicks, scrolls or holds buttons. It
 * compares the logged lines, each prefixed "[payloadSDK] ", or the label texts with what it
 * expects. Log lines from polling such as IsConnected and FetchTemperature are filtered out so
 * that only commands are counted. SlowDescentEnabled is shared by three tests and hands back a
 * panel whose safety switch is checked and confirmed.
 */
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace payloadSDK_C__.Tests
{
    /// <summary>
    /// Jobs 11-14 (Light and PLLight) and 24-26 (SlowDescentDevice).
    /// </summary>
    public class LightTests
    {
        [Fact]
        public void Light_switches_strobe_and_luminance_and_shows_temperatures()
        {
            var panel = Ui.Open("toolStripMenuItem_Light");
            Ui.WaitConnected(panel, "connectState_Light");
            long mark = SdkLog.Mark();
            Ui.Click(panel, "button_turnOffFlash");
            Ui.Click(panel, "button_turnOnLight");
            Ui.Scroll(panel, "trackBar_luminance", 80);
            Ui.Click(panel, "button_turnOnFlash");
            Ui.Click(panel, "button_turnOffFlash");
            Ui.Click(panel, "button_turnOffLight");
            Ui.Click(panel, "button_turnOnFlash");
            Ui.Click(panel, "button_turnOffFlash");
            // Polling lines are dropped, so the eight actions above must give exactly these eight
            // commands in order. The first flash-off click is expected as OpenLight 0, while later
            // flash clicks give SharpFlash 1 or 0.
            string[] sent = SdkLog.Since(mark).Where(l => !l.Contains("IsConnected") && !l.Contains("FetchTemperature")).ToArray();
            Assert.Equal(new[] { "LightService_OpenLight 0", "LightService_OpenLight 1", "LightService_LuminanceChange 80", "LightService_SharpFlash 1", "LightService_SharpFlash 0", "LightService_OpenLight 0", "LightService_SharpFlash 1", "LightService_SharpFlash 0" }.Select(l => "[payloadSDK] " + l), sent);
            // With the light off the lamp head reads 25°C. Turning the light on must move it to
            // 62°C within 5000 ms, and at that point the drive label must read 44°C.
            Ui.WaitText(panel, "label_lampHeadTemperature", "25°C", 5000);
            Ui.Click(panel, "button_turnOnLight");
            Ui.WaitText(panel, "label_lampHeadTemperature", "62°C", 5000);
            Assert.Equal("44°C", Ui.Text(panel, "label_driveTemperature"));
            // Puts the light back off once the temperatures have been checked.
            Ui.Click(panel, "button_turnOffLight");
        }

        [Fact]
        public void Light_gimbal_moves_while_held_stops_at_a_bound_and_centres()
        {
            var panel = Ui.Open("toolStripMenuItem_Light");
            long mark = SdkLog.Mark();
            Ui.MouseDown(panel, "button_up");
            // Holding up sends GimbalControl repeatedly. The test waits for the line whose first
            // value has reached 12000, with 9000 and 17000 as the other two values, and for the
            // pitch bound message.
            SdkLog.WaitFor(mark, "LightService_GimbalControl 12000 9000 17000");
            Ui.WaitText(panel, "label_outOfRange", "已到达俯仰最大范围");
            Ui.MouseUp(panel, "button_up");
            // Releasing the button clears the bound message.
            Assert.Equal("", Ui.Text(panel, "label_outOfRange"));
            // No command goes past the bound, so one more step of 100 (12100) must never appear.
            Assert.DoesNotContain(SdkLog.Since(mark), l => l.Contains("GimbalControl 12100"));
            // Holds the last position sent, so that the first command of the next held button can
            // be checked as one step of 100 from it. After the up test, down must start with 11900
            // 9000 17000.
            int[] last = { 12000, 9000, 17000 };
            foreach (var (button, pitch, yaw) in new[] { ("button_down", -100, 0), ("button_turnLeft", 0, -100), ("button_turnRight", 0, 100) })
            {
                mark = SdkLog.Mark();
                Ui.MouseDown(panel, button);
                SdkLog.WaitFor(mark, "GimbalControl");
                Ui.MouseUp(panel, button);
                // Splitting "[payloadSDK] LightService_GimbalControl 11900 9000 17000" on spaces
                // gives two words and then the three numbers. Skip(2) keeps only the numbers,
                // parsed to {11900, 9000, 17000}.
                int[][] moves = SdkLog.Since(mark).Where(l => l.Contains("GimbalControl")).Select(l => l.Split(' ').Skip(2).Select(int.Parse).ToArray()).ToArray();
                Assert.Equal(new[] { last[0] + pitch, 9000, last[2] + yaw }, moves[0]);
                // Carries the final position of this hold forward, because the next button steps
                // from where this one stopped.
                last = moves.Last();
            }
            mark = SdkLog.Mark();
            Ui.MouseDown(panel, "button_turnLeft");
            // Holding left runs the third value down until a line ends in " 9000 0". At that point
            // the horizontal bound message must show.
            SdkLog.WaitFor(mark, " 9000 0");
            Ui.WaitText(panel, "label_outOfRange", "已到达水平最大范围");
            Ui.MouseUp(panel, "button_turnLeft");
            mark = SdkLog.Mark();
            Ui.Click(panel, "button_toBottom");
            Ui.Click(panel, "button_toCenter");
            // Only the gimbal lines since the mark count. Bottom must send 0 9000 0 and centre
            // must send 9000 9000 17000, one line each.
            Assert.Equal(new[] { "[payloadSDK] LightService_GimbalControl 0 9000 0", "[payloadSDK] LightService_GimbalControl 9000 9000 17000" }, SdkLog.Since(mark).Where(l => l.Contains("Gimbal")));
        }

        [Fact]
        public void PLLight_switches_flashes_and_sets_luminance()
        {
            var panel = Ui.Open("toolStripMenuItem_PLLight");
            Ui.WaitConnected(panel, "connectState_Light");
            long mark = SdkLog.Mark();
            Ui.Click(panel, "button_turnOnLight");
            // The 5 Hz frequency is chosen by setting SelectedItem directly, not by a click.
            Ui.Do(() => Ui.Get<ComboBox>(panel, "comboBox_frequency").SelectedItem = "5Hz");
            Ui.Click(panel, "button_turnOnFlash");
            Ui.Click(panel, "button_turnOffFlash");
            Ui.Scroll(panel, "trackBar_luminance", 40);
            Ui.Click(panel, "button_turnOffLight");
            Ui.Click(panel, "button_turnOffFlash");
            string[] sent = SdkLog.Since(mark).Where(l => !l.Contains("IsConnected")).ToArray();
            // The actions must yield these eight lines in order. The 5 Hz choice appears as
            // setFlashingFrequency 5 just before startFlashing, and the light and flash off clicks
            // each appear as OpenLight 0.
            Assert.Equal(new[] { "OpenLight 1", "setFlashingFrequency 5", "startFlashing", "OpenLight 0", "OpenLight 1", "LuminanceChange 40", "OpenLight 0", "OpenLight 0" }.Select(l => "[payloadSDK] PLLightService_" + l), sent);
            // The luminance label follows the track bar value, so 40 shows as "40%".
            Assert.Equal("40%", Ui.Text(panel, "label_luminanceText"));
        }

        [Fact]
        public void PLLight_gimbal_turns_at_the_chosen_speed_while_held()
        {
            var panel = Ui.Open("toolStripMenuItem_PLLight");
            // The speed label follows the track bar, so 45 shows as "45°/s". That value is the
            // speed used by every hold below.
            Ui.Scroll(panel, "trackBar_rotatingSpeed", 45);
            Assert.Equal("45°/s", Ui.Text(panel, "label_rotatingSpeedText"));
            long mark = SdkLog.Mark();
            // Each press sends one speed command and each release sends 0 0 0. Left gives -45 0 0,
            // right 45 0 0, up 0 45 0 and down 0 -45 0.
            foreach (string button in new[] { "button_turnLeft", "button_turnRight", "button_up", "button_down" })
            {
                Ui.MouseDown(panel, button);
                Ui.MouseUp(panel, button);
            }
            Ui.Click(panel, "button_toCenter");
            // Centre is sent as PTZToCenter, and bottom as an angle command, PTZCtrlByAngle 0 90
            // 0.
            Ui.Click(panel, "button_toBottom");
            string[] sent = SdkLog.Since(mark).Where(l => !l.Contains("IsConnected")).ToArray();
            Assert.Equal(new[] { "PTZCtrlBySpeed -45 0 0", "PTZCtrlBySpeed 0 0 0", "PTZCtrlBySpeed 45 0 0", "PTZCtrlBySpeed 0 0 0", "PTZCtrlBySpeed 0 45 0", "PTZCtrlBySpeed 0 0 0", "PTZCtrlBySpeed 0 -45 0", "PTZCtrlBySpeed 0 0 0", "PTZToCenter", "PTZCtrlByAngle 0 90 0" }.Select(l => "[payloadSDK] PLLightService_" + l), sent);
        }

        /// <summary>
        /// Opens the panel with the safety switch on, as the device confirms it.
        /// </summary>
        private static Control SlowDescentEnabled()
        {
            var panel = Ui.Open("toolStripMenuItem_SlowDescentDevice");
            Ui.WaitConnected(panel);
            // Clicks only when the switch is off, since a click on a checked switch would turn it
            // off.
            if (!Ui.Run(() => Ui.Get<CheckBox>(panel, "safetySwitch_slowDescent").Checked))
            {
                Ui.Click(panel, "safetySwitch_slowDescent");
            }
            // Waits for both Checked and Enabled. After a click the switch stays disabled until
            // the device confirms it, so Checked alone is not enough.
            Ui.WaitUntil(() => Ui.Run(() => Ui.Get<CheckBox>(panel, "safetySwitch_slowDescent").Checked && Ui.Get<CheckBox>(panel, "safetySwitch_slowDescent").Enabled), "the switch confirmed");
            return panel;
        }

        [Fact]
        public void SlowDescent_switch_is_confirmed_by_the_device_and_reports_show_length_and_limit()
        {
            var panel = Ui.Open("toolStripMenuItem_SlowDescentDevice");
            Ui.WaitConnected(panel);
            CheckBox box = Ui.Get<CheckBox>(panel, "safetySwitch_slowDescent");
            // Remembers the current state, so the expected command is its opposite: an unchecked
            // switch must send Enable 1, a checked one Enable 0.
            bool was = Ui.Run(() => box.Checked);
            long mark = SdkLog.Mark();
            Ui.Click(panel, "safetySwitch_slowDescent");
            Assert.True(SdkLog.Has(mark, "SlowDescentDeviceService_Enable " + (was ? 0 : 1)));
            // Until the device answers, the switch stays disabled.
            Assert.False(Ui.Run(() => box.Enabled));
            // During that wait, Stop is refused with the "open the safety switch first" prompt.
            Assert.Equal("请先打开安全开关", Ui.Click(panel, "mBtnStop"));
            // The device's confirmation re-enables the box with its state flipped, within 5000 ms.
            Ui.WaitUntil(() => Ui.Run(() => box.Enabled && box.Checked == !was), "the device's confirmation", 5000);
            // Reopens with the switch on, whichever way the first part left it.
            panel = SlowDescentEnabled();
            Ui.Do(() => Ui.Get<RadioButton>(panel, "radioButton_byLength").Checked = true);
            // A length of 0 must bring the line to the top position.
            Ui.SetText(panel, "mLengthEditText", "0");
            Ui.Click(panel, "mBtnPulseOn");
            Ui.WaitText(panel, "currentLocation", "已到达顶部", 5000);
            Ui.SetText(panel, "mLengthEditText", "40");
            Ui.Click(panel, "mBtnPulseOn");
            // A length of 40 is clamped to 30 in the text box on the click. The line then reaches
            // the bottom and shows 30m.
            Assert.Equal("30", Ui.Text(panel, "mLengthEditText"));
            Ui.WaitText(panel, "currentLocation", "已到达底部", 5000);
            Ui.WaitText(panel, "currentLineLength", "30m", 5000);
            // No emergency has been raised, so the emergency panel stays hidden.
            Assert.False(Ui.Run(() => Ui.Get<Control>(panel, "emergent_contrl").Visible));
        }

        [Fact]
        public void SlowDescent_moves_by_speed_and_by_length()
        {
            var panel = SlowDescentEnabled();
            Ui.Do(() => Ui.Get<RadioButton>(panel, "radioButton_byLength").Checked = true);
            Ui.SetText(panel, "mLengthEditText", "12.5");
            long mark = SdkLog.Mark();
            Ui.Click(panel, "mBtnPulseOn");
            // The length is sent in tenths of a metre after a leading 0, so 12.5 becomes
            // "actionControl 0 125".
            Assert.True(SdkLog.Has(mark, "SlowDescentDeviceService_actionControl 0 125"));
            Ui.WaitText(panel, "currentLineLength", "12.5m", 5000);
            // At 12.5 m the location shows that no limit has been reached.
            Ui.WaitText(panel, "currentLocation", "未到限位", 5000);
            Ui.Do(() => Ui.Get<RadioButton>(panel, "radioButton_bySpeed").Checked = true);
            Ui.SetText(panel, "mSpeedEditText", "5");
            mark = SdkLog.Mark();
            Ui.Click(panel, "mBtnDecline");
            // Declining at speed 5 from 12.5 m must reach 13.5m within 5000 ms.
            Ui.WaitText(panel, "currentLineLength", "13.5m", 5000);
            Ui.Click(panel, "mBtnStop");
            // Gives the line time to settle after Stop, so that the captured length changes only
            // once rising starts.
            Thread.Sleep(1200);
            string stopped = Ui.Text(panel, "currentLineLength");
            Ui.Click(panel, "mBtnRise");
            Ui.WaitUntil(() => Ui.Text(panel, "currentLineLength") != stopped, "rising", 5000);
            Ui.Click(panel, "mBtnStop");
            // Speed commands start with 1 and carry 20 plus or minus the speed. At speed 5,
            // decline sends 25, stop 20, rise 15 and the second stop 20 again.
            Assert.Equal(new[] { "1 25", "1 20", "1 15", "1 20" }.Select(v => "[payloadSDK] SlowDescentDeviceService_actionControl " + v), SdkLog.Since(mark).Where(l => l.Contains("actionControl")));
            // A negative speed counts as 0 in either direction.
            mark = SdkLog.Mark();
            foreach (string button in new[] { "mBtnRise", "mBtnDecline" })
            {
                Ui.SetText(panel, "mSpeedEditText", "-5");
                Ui.Click(panel, button);
                Assert.Equal("0", Ui.Text(panel, "mSpeedEditText"));
            }
            // With the speed reset to 0, rise and decline both send 20 ± 0, which is 20.
            Assert.Equal(new[] { "1 20", "1 20" }.Select(v => "[payloadSDK] SlowDescentDeviceService_actionControl " + v), SdkLog.Since(mark).Where(l => l.Contains("actionControl")));
            Ui.SetText(panel, "mSpeedEditText", "abc");
            // Text that is not a number gives the "please enter a number" prompt on rise, on
            // decline and on the length move.
            Assert.Equal("请输入数字", Ui.Click(panel, "mBtnRise"));
            Assert.Equal("请输入数字", Ui.Click(panel, "mBtnDecline"));
            Ui.Do(() => Ui.Get<RadioButton>(panel, "radioButton_byLength").Checked = true);
            Ui.SetText(panel, "mLengthEditText", "x");
            Assert.Equal("请输入数字", Ui.Click(panel, "mBtnPulseOn"));
        }

        [Fact]
        public void SlowDescent_emergency_brake_cut_and_release()
        {
            var panel = SlowDescentEnabled();
            long mark = SdkLog.Mark();
            foreach (string button in new[] { "mBtnEmergencyStop", "mBtnFusing" })
            {
                Ui.Click(panel, button);
                Ui.WaitUntil(() => Ui.Run(() => Ui.Get<Control>(panel, "emergent_contrl").Visible), "the emergency panel", 5000);
                Ui.Click(panel, "mReleaseEmergency");
                Ui.WaitUntil(() => !Ui.Run(() => Ui.Get<Control>(panel, "emergent_contrl").Visible), "the emergency released", 5000);
            }
            // Each button shows the emergency panel and each release hides it again. Emergency
            // stop is sent as 1, the fuse as 2, and each release as 0, in that order.
            Assert.Equal(new[] { "1", "0", "2", "0" }.Select(v => "[payloadSDK] SlowDescentDeviceService_EmergencyControl " + v), SdkLog.Since(mark).Where(l => l.Contains("EmergencyControl")));
        }
    }
}
