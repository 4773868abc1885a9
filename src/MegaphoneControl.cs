/*
 * Drives a megaphone payload through native payloadSDK.dll functions: live microphone shouting,
 * text-to-speech, stored audio files, an alarm, volume and pitch. Microphone audio is captured by
 * NAudio WaveIn at 8 kHz 16-bit mono, turned into floats, Opus-encoded by the native encoder and
 * pushed to the SDK only while the shout flag is set. The SDK reports back through a registered
 * callback, and "[99]" frames carry JSON with real volume, volume limit and temperature, which is
 * marshalled onto the UI thread. Load creates WaveIn and the encoder and starts a 2-second
 * connection poll; clean() sets isCleaning first, which stops the callback, timer and reconnect
 * loop, and then releases what Load created.
 */
using Newtonsoft.Json.Linq;
using NAudio.Wave;
using payloadSDK_C__.util;
using payloadSDK_C__.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Resources;

namespace payloadSDK_C__.control
{
    // 当子类需要在Dispose方法中执行清理操作时，在使用完成后数据就会被清理。
    // 另外一种方法可以直接在构造函数中清理。但是对于自己的窗口关闭后还未关闭进程还会调用构造函数。会导致关于窗口还没关闭又显示进来的问题
    public class MegaphoneControl : MyUserControl
    {
        // 设置音量时不由上报数据刷新音量滑块
        private bool isSettingVolume;
        // 控制关闭窗口时，进入异常
        private volatile bool isCleaning = false;
        /// <summary>
        /// Set when the timer starts a reconnect thread and cleared when that thread's loop ends,
        /// so later timer ticks do not start a second one while it runs.
        /// </summary>
        private bool isConnecting = false;
        /// <summary>
        /// Created in Load; button_shout_Click moves it to another device by changing DeviceNumber
        /// between StopRecording and StartRecording.
        /// </summary>
        private WaveIn waveIn;
        // 控制喊话时发送数据
        private bool isShouting = false;
        // 控制在启动喊话时并未开启波形输入流时不会进入
        private bool isStartRecording = false;
        // 文字转语音时如果是播报状态则该标志置为true
        private bool isPlayTTS = false;
        /// <summary>
        /// Reference to this control, used for Invoke from the SDK callback, timer and worker
        /// threads.
        /// </summary>
        MegaphoneControl thisControl;
        /// <summary>
        /// Kept in a field so the delegate handed to native code stays reachable and is not
        /// garbage-collected while the SDK may still call it.
        /// </summary>
        Callback _callback;
        /// <summary>
        /// Samples per Opus frame: 480 samples at 8000 Hz is 60 ms, the same length as
        /// waveIn.BufferMilliseconds, so each captured buffer is encoded as one frame.
        /// </summary>
        private int frameSize = 480;
        /// <summary>
        /// sampleRate and channels go to the encoder, while format repeats the same values for
        /// WaveIn, so the two must be changed together.
        /// </summary>
        private int sampleRate = 8000;
        private int channels = 1;
        WaveFormat format = new WaveFormat(8000, 16, 1);
        // Opus编码器句柄
        private int encoder_handle = -1;

        /// <summary>
        /// Last limit reported by the device; below 100 it is shown as high temperature, and on
        /// MouseUp a slider value above it is rolled back.
        /// </summary>
        private int volumeLimit = 100;
        /// <summary>
        /// Last actual volume reported by the device, used to refresh the slider and to restore it
        /// when a setting exceeds the limit.
        /// </summary>
        private int volumeReal;
        private string temperatureValue = "0";

        /// <summary>
        /// Recreated in the callback and timer after those threads' UI culture is set, so GetString
        /// there returns the user's language.
        /// </summary>
        ResourceManager resManager = new ResourceManager("payloadSDK_C__.Language", typeof(Properties.Resources).Assembly);

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Designer-created controls; InitializeComponent builds them and lays them out.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox_realTimeShouting;
        private System.Windows.Forms.GroupBox groupBox_audioFiles;
        private System.Windows.Forms.GroupBox groupBox_textToSpeech;
        private System.Windows.Forms.GroupBox groupBox_alarm;
        private System.Windows.Forms.Label label_connectionStatus;
        private System.Windows.Forms.Label connectState_Megaphone;
        private System.Windows.Forms.ComboBox comboBox_devices;
        private System.Windows.Forms.Label label_selectDevice;
        private System.Windows.Forms.Label label_volumeSetting;
        private System.Windows.Forms.TrackBar trackBar_volume;
        private System.Windows.Forms.Label label_pitchControl;
        private System.Windows.Forms.Button button_shout;
        private System.Windows.Forms.TrackBar trackBar_pitchControl;
        private System.Windows.Forms.RadioButton radioButton_femaleVoice;
        private System.Windows.Forms.RadioButton radioButton_maleVoice;
        private System.Windows.Forms.RichTextBox richTextBox_tts;
        private System.Windows.Forms.Button button_playText;
        private System.Windows.Forms.CheckBox checkBox_loopPlayback;
        private System.Windows.Forms.CheckedListBox checkedListBox_fileList;
        private System.Windows.Forms.Button button_stopPlayAlarm;
        private System.Windows.Forms.Button button_playAlarm;
        private System.Windows.Forms.Button button_uploadFile;
        private System.Windows.Forms.Button button_deleteFile;
        private System.Windows.Forms.Button button_refreshList;
        private System.Windows.Forms.Button button_stopPlayFile;
        private System.Windows.Forms.Button button_loopPlayFile;
        private System.Windows.Forms.Button button_playFile;
        private System.Windows.Forms.Label label_temperature;
        private System.Windows.Forms.Label temperature;
        private System.Windows.Forms.Label temperature_state;

        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool MegaphoneService_IsConnected();
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool MegaphoneService_Connection();
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void MegaphoneService_SetVolumn(int volumn);
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void MegaphoneService_PitchControl(int pitch);
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void MegaphoneService_RealTimeShout(byte[] data, int length);
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void MegaphoneService_PlayTTS(int voiceType, int loop, byte[] text);
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void MegaphoneService_StopTTS();
        /// <summary>
        /// With CharSet.Unicode this path is marshalled as a UTF-16 string, whereas PlayTTS and
        /// PlayAudio take UTF-8 byte arrays that the callers end with a zero byte.
        /// </summary>
        [DllImport("payloadSDK.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern void MegaphoneService_UploadFile(string filePath);
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr MegaphoneService_GetFileList();
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void MegaphoneService_PlayAudio(byte[] audioName, int loop);
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void MegaphoneService_StopPlayAudio();
        [DllImport("payloadSDK.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern void MegaphoneService_DelFile(string audioName);
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void MegaphoneService_PlayAlarm();
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void MegaphoneService_StopPlayAlarm();

        /// <summary>
        /// Returns an encoder handle; Load treats -1 as failure and shows the error code written to
        /// error.
        /// </summary>
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int myOpus_encoder_create(int sample_rate, int channels, out int error);
        /// <summary>
        /// Encodes frame_size float samples into output and returns the number of bytes written,
        /// which the DataAvailable handler uses to trim the buffer.
        /// </summary>
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int myOpus_encode(int encoder_handle, float[] pcm, int frame_size, byte[] output, int max_size);
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void myOpus_encoder_destroy(int encoder_handle);

        /// <summary>
        /// Registers the report callback; Dispose passes null to unregister it.
        /// </summary>
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void MegaphoneService_RegisterCallback(Callback callback);
        /// <summary>
        /// Report callback signature: a pointer to the report bytes and their count, which callback
        /// copies into a managed array before reading.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void Callback(IntPtr dataPtr, int length);

        public MegaphoneControl()
        {
            InitializeComponent();

            thisControl = this;

            // Registration happens in the constructor, so reports can arrive before Load has run.
            this._callback = new Callback(callback);
            MegaphoneService_RegisterCallback(_callback);
        }

        /// <summary>
        /// Runs on the thread the SDK calls it from, so all control updates go through Invoke. Only
        /// frames starting with the ASCII tag "[99]" and longer than 6 bytes are parsed; all other
        /// frames are just logged.
        /// </summary>
        private void callback(IntPtr dataPtr, int length)
        {
            if (isCleaning)
            {
                return;
            }
            byte[] buffer = new byte[length];
            Marshal.Copy(dataPtr, buffer, 0, length);

            Console.WriteLine(BitConverter.ToString(buffer));

            string tagstr = "[99]";
            byte[] tagbytes = Encoding.UTF8.GetBytes(tagstr);

            if (buffer.Take(4).SequenceEqual(tagbytes) && buffer.Length > 6)
            {
                // The culture is set on this calling thread so that the later GetString calls use
                // the language stored in Settings.
                var ci = new CultureInfo(Settings.Default.UserLanguage);
                System.Threading.Thread.CurrentThread.CurrentCulture = ci;
                System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
                resManager = new ResourceManager("payloadSDK_C__.Language", typeof(Properties.Resources).Assembly);

                // The JSON body starts after the 4-byte tag and one further byte and stops before
                // the last byte; for a 20-byte frame, jsonDataLength is 14 and bytes 5 through 18
                // are copied.
                int jsonDataLength = buffer.Length - 2 - 4;

                byte[] jsonReportData = new byte[jsonDataLength];

                Array.Copy(buffer, 5, jsonReportData, 0, jsonDataLength);

                // 转换为字符串
                string jsonString = Encoding.ASCII.GetString(jsonReportData);

                try
                {
                    JObject json = JObject.Parse(jsonString);
                    // A missing key or a non-numeric value throws on these casts, and the catch
                    // below then drops the whole report without touching the UI.
                    volumeReal = (int)json["volume_real"];
                    volumeLimit = (int)json["volume_limit"];
                    temperatureValue = (string)json["temperature"];


                    Console.WriteLine($"解析结果 - 实际音量: {volumeReal}, 音量上限: {volumeLimit}, 温度: {temperatureValue}");

                    // 更新UI调用需跨线程处理
                    thisControl.Invoke(new Action(() => {
                        // While the user is dragging or has just released the slider, reports do
                        // not move it back.
                        if (!isSettingVolume)
                        {
                            trackBar_volume.Value = volumeReal;
                        }
                        temperature.Text = temperatureValue + "℃";
                        // A limit below 100 means the device has capped the volume, which is shown
                        // as a high-temperature state in red.
                        if (volumeLimit < 100)
                        {
                            temperature_state.Text = resManager.GetString("high_temperature");
                            temperature_state.ForeColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                            temperature_state.Text = resManager.GetString("normal_temperature");
                            temperature_state.ForeColor = System.Drawing.Color.Black;
                        }
                    }));
                }
                catch (Exception ex)
                {
                    // Parse errors, missing keys and errors raised inside Invoke all end here, and
                    // the report is only logged.
                    Console.WriteLine("JSON解析错误: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Converts little-endian signed 16-bit PCM into floats in [-1, 1) by dividing by 32768.
        /// For example, bytes 0x00,0x40 give 0x4000 = 16384 and 0.5, and bytes 0x00,0x80 give
        /// -32768 and -1.0. An odd length throws, which the DataAvailable handler catches and logs.
        /// </summary>
        private float[] ByteArrayToFloatArray(byte[] byteArray)
        {
            if (byteArray.Length % 2 != 0)
            {
                throw new ArgumentException("字节数组长度必须是偶数");
            }

            float[] floatArray = new float[byteArray.Length / 2];

            for (int i = 0; i < byteArray.Length; i += 2)
            {
                short sample = (short)((byteArray[i + 1] << 8) | byteArray[i]);

                floatArray[i / 2] = sample / 32768f;
            }

            return floatArray;
        }

        /// <summary>
        /// The order matters: isCleaning goes first so the callback, timer and reconnect loop stop,
        /// and isShouting is cleared so the capture handler stops encoding before the encoder
        /// handle is destroyed. waveIn must already exist, so Load has to have run before this.
        /// </summary>
        public override void clean()
        {
            isCleaning = true;
            isShouting = false;
            waveIn.StopRecording();
            waveIn.Dispose();
            myOpus_encoder_destroy(encoder_handle);
        }

        /// <summary>
        /// Adds each WaveIn device's product name to the combo box in device order, so a combo
        /// index equals a WaveIn device number. With no devices the combo stays empty and
        /// SelectedItem stays null, which Load and the shout button check.
        /// </summary>
        private List<WaveInCapabilities> FetchMicDeviceList()
        {
            List<WaveInCapabilities> devices = new List<WaveInCapabilities>();
            for (int i = 0; i < WaveIn.DeviceCount; i++)
            {
                devices.Add(WaveIn.GetCapabilities(i));
                comboBox_devices.Items.Add(WaveIn.GetCapabilities(i).ProductName);
                // Set on every pass, so the selection ends on the first device.
                comboBox_devices.SelectedIndex = 0;
                Console.WriteLine("device:" + WaveIn.GetCapabilities(i).ProductName);
            }
            return devices;

        }
        /// <summary>
        /// Shows the connected state at once if the SDK reports a connection, then polls every 2 s
        /// on a System.Timers.Timer, whose Elapsed handler runs on a thread-pool thread and so has
        /// to Invoke for label changes.
        /// </summary>
        private void getConnectState()
        {
            if (MegaphoneService_IsConnected() == true)
            {
                connectState_Megaphone.Text = resManager.GetString("connected");
                connectState_Megaphone.ForeColor = Color.Green;
            }

            System.Timers.Timer t = new System.Timers.Timer();
            t.Interval = 2000;//执行间隔时间,单位为毫秒
            t.AutoReset = true;//设置是执行一次（false）还是一直执行(true)
            t.Enabled = true; // 开关控制
            t.Elapsed += new ElapsedEventHandler((object sender, ElapsedEventArgs e) =>
            {
                // Once cleaning has begun, the next tick closes the timer, so polling ends within
                // one interval.
                if (isCleaning)
                {
                    t.Close();
                    return;
                }
                var ci = new CultureInfo(Settings.Default.UserLanguage);
                System.Threading.Thread.CurrentThread.CurrentCulture = ci;
                System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
                resManager = new ResourceManager("payloadSDK_C__.Language", typeof(Properties.Resources).Assembly);

                if (MegaphoneService_IsConnected() == true)
                {
                    thisControl.Invoke(new Action(() =>
                    {
                        connectState_Megaphone.Text = resManager.GetString("connected");
                        connectState_Megaphone.ForeColor = Color.Green;
                    }));
                    
                }
                else if(!isConnecting)
                {
                    // Set before any waiting, so ticks that fire during the 5 s sleep below take
                    // neither branch.
                    isConnecting = true;
                    // Before the window exists there is no label to turn red; the reconnect
                    // starts all the same.
                    if (thisControl.IsHandleCreated)
                    {
                        thisControl.Invoke(new Action(() =>
                        {
                            connectState_Megaphone.Text = resManager.GetString("unconnected");
                            connectState_Megaphone.ForeColor = Color.Red;
                        }));
                    }
                    
                    // This blocks the current tick's thread for 5 s before reconnect attempts
                    // start.
                    Thread.Sleep(5000);
                    // Calls Connection once a second until the SDK reports a connection or
                    // cleaning begins, then clears isConnecting so a later drop can start a new
                    // loop.
                    Thread tConnect = new Thread(() =>
                    {
                        while (!isCleaning && !MegaphoneService_IsConnected())
                        {
                            MegaphoneService_Connection();
                            Thread.Sleep(1000);
                        }
                        isConnecting = false;
                    });
                    tConnect.Start();
                    
                }
            });//绑定事件
            t.Start();//启动定时器


     
        }

        /// <summary>
        /// Blocks callback reports from moving the slider while the user holds it.
        /// </summary>
        private void trackBar_volume_MouseDown(object sender, MouseEventArgs e)
        {
            isSettingVolume = true;
        }

        /// <summary>
        /// Each scroll step sends the new value to the device at once, without waiting for MouseUp.
        /// </summary>
        private void trackBar_volume_Scroll(object sender, EventArgs e)
        {
            MegaphoneService_SetVolumn(trackBar_volume.Value);
        }

        /// <summary>
        /// Waits 500 ms on a worker thread, then on the UI thread compares the slider with the
        /// reported limit. For example, with a limit of 80 and the slider released at 95, the
        /// slider goes back to volumeReal and the message ends with "80%". isSettingVolume is
        /// cleared only after that check.
        /// </summary>
        private void trackBar_volume_MouseUp(object sender, MouseEventArgs e)
        {

            Thread t = new Thread(() =>
            {
                Thread.Sleep(500);
                // A window closed meanwhile has no slider left to check.
                if (!thisControl.IsHandleCreated)
                {
                    return;
                }
                thisControl.Invoke(new Action(() =>
                {
                    // 如果当前温度异常，则设置一些音量弹窗提示
                    if (trackBar_volume.Value > volumeLimit)
                    {
                        trackBar_volume.Value = volumeReal;
                        MessageBox.Show(resManager.GetString("high_temperature_protection") + volumeLimit.ToString() + "%");
                    }
                }));
                isSettingVolume = false;
            });
            t.Start();
        }

        /// <summary>
        /// Sends the pitch slider value, which ranges from 0 to 120 as set in the designer.
        /// </summary>
        private void trackBar_pitchControl_Scroll(object sender, EventArgs e)
        {
            MegaphoneService_PitchControl(trackBar_pitchControl.Value);
        }

        /// <summary>
        /// Toggles shouting. Stopping only clears isShouting, so recording keeps running and the
        /// capture handler discards buffers until shouting restarts.
        /// </summary>
        private void button_shout_Click(object sender, EventArgs e)
        {
            // 正在喊话
            if (isShouting)
            {
                button_shout.Text = resManager.GetString("startShouting");
                isShouting = false;
                return;
            }

            // 选择了设备
            if (comboBox_devices.SelectedItem != null)
            {
                button_shout.Text = resManager.GetString("stopShouting");
                
                // Recording moves to the chosen microphone when it runs on another one.
                if (waveIn.DeviceNumber != comboBox_devices.SelectedIndex)
                {
                    waveIn.StopRecording();
                    waveIn.DeviceNumber = comboBox_devices.SelectedIndex;
                    this.isStartRecording = false;
                }
                // isStartRecording keeps StartRecording from being called on WaveIn while it is
                // already recording.
                if (!isStartRecording)
                {
                    waveIn.StartRecording();
                    this.isStartRecording = true;
                }
                isShouting = true;
                return;
            }

            // 未开启喊话并没有选择设备
            MessageBox.Show(resManager.GetString("currently_not_connected_to_microphone"));

        }

        /// <summary>
        /// Male voice (0) and a single play are the defaults; female gives 1 and the loop box gives
        /// 1. Only looped playback switches the button to its stop state, so the next click sends
        /// StopTTS. The text goes out as UTF-8 with an added zero byte.
        /// </summary>
        private void button_playText_Click(object sender, EventArgs e)
        {
            if (!isPlayTTS)
            {
                int voiceType = 0;
                int loop = 0;
                if (checkBox_loopPlayback.Checked)
                {
                    loop = 1;
                
                    button_playText.Text = resManager.GetString("stopPlaying");
                    isPlayTTS = true;
                }
                if (radioButton_femaleVoice.Checked)
                {
                    voiceType = 1;
                }
                MegaphoneService_PlayTTS(voiceType, loop, Encoding.UTF8.GetBytes(richTextBox_tts.Text + "\0"));
            }
            else
            {
                button_playText.Text = resManager.GetString("startPlaying");
                MegaphoneService_StopTTS();
                isPlayTTS = false;
            }
        }

        private void button_playAlarm_Click(object sender, EventArgs e)
        {
            MegaphoneService_PlayAlarm();
        }

        private void button_stopPlayAlarm_Click(object sender, EventArgs e)
        {
            MegaphoneService_StopPlayAlarm();
        }

        private void button_refreshList_Click(object sender, EventArgs e)
        {
            reloadFileList();
        }

        /// <summary>
        /// Reads the zero-terminated UTF-8 JSON from the SDK, expecting "code" and a "data" array
        /// of file names. A nonzero code logs "data" and leaves the current list as it is;
        /// otherwise the list is cleared and refilled in the order received.
        /// </summary>
        private void reloadFileList()
        {
            IntPtr dataPtr =  MegaphoneService_GetFileList();
            // 计算字符串长度（逐字节读取直到遇到 \0）
            int length = 0;
            // Counts bytes up to the terminating zero, so length excludes it; an empty string
            // gives length 0.
            while (Marshal.ReadByte(dataPtr, length) != 0)
            {
                length++;
            }
            byte[] buffer = new byte[length];
            // 将非托管内存数据拷贝到托管字节数组中
            Marshal.Copy(dataPtr, buffer, 0, length);
            // 转换为字符串
            string jsonString = Encoding.UTF8.GetString(buffer);
            Console.WriteLine(jsonString);
            JObject json = JObject.Parse(jsonString);
            if ((int)json["code"] != 0)
            {
                Console.WriteLine(json["data"].ToString());
                return;
            }
            List<string> items = json["data"]
                .Select(t => (string)t) // 强制类型转换
                .ToList();
            checkedListBox_fileList.Items.Clear(); // 清空原有项
            foreach (var item in items)
            {
                checkedListBox_fileList.Items.Add(item); // 逐项添加
            }
        }

        /// <summary>
        /// Needs both a highlighted item and at least one checked item; with CheckOnClick a click
        /// does both. The name sent is the highlighted item, not the checked set.
        /// </summary>
        private void button_playFile_Click(object sender, EventArgs e)
        {
            if (checkedListBox_fileList.SelectedItem == null || checkedListBox_fileList.CheckedItems.Count <= 0)
            {
                MessageBox.Show(resManager.GetString("please_select_the_file_to_play"));
                return;
            }
            string selectedString = checkedListBox_fileList.SelectedItem.ToString();
            Console.WriteLine(selectedString);
            // The second argument 0 plays the file once; the loop button sends 1 instead.
            MegaphoneService_PlayAudio(Encoding.UTF8.GetBytes(selectedString + "\0"), 0);
        }

        private void button_loopPlayFile_Click(object sender, EventArgs e)
        {
            if (checkedListBox_fileList.SelectedItem == null || checkedListBox_fileList.CheckedItems.Count <= 0)
            {
                MessageBox.Show(resManager.GetString("please_select_the_file_to_play"));
                return;
            }
            string selectedString = checkedListBox_fileList.SelectedItem.ToString();
            Console.WriteLine(selectedString);
            MegaphoneService_PlayAudio(Encoding.UTF8.GetBytes(selectedString + "\0"), 1);
        }

        private void button_stopPlayFile_Click(object sender, EventArgs e)
        {
            MegaphoneService_StopPlayAudio();
        }

        /// <summary>
        /// Uses the same selection rule as play, sends the name as a UTF-16 string, then reloads
        /// the list from the SDK.
        /// </summary>
        private void button_deleteFile_Click(object sender, EventArgs e)
        {
            if (checkedListBox_fileList.SelectedItem == null || checkedListBox_fileList.CheckedItems.Count <= 0)
            {
                MessageBox.Show(resManager.GetString("please_check_the_file_to_be_deleted"));
                return;
            }
            string selectedString = checkedListBox_fileList.SelectedItem.ToString();
            Console.WriteLine("要删除的文件: " + selectedString);
            MegaphoneService_DelFile(selectedString);
            reloadFileList();
        }

        /// <summary>
        /// Only a single file with one of the listed audio extensions can be chosen; after the
        /// upload call the list is reloaded.
        /// </summary>
        private void button_uploadFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Multiselect = false;
            fileDialog.Title = resManager.GetString("please_select_a_file");
            fileDialog.Filter = resManager.GetString("audio_files") + "(*.mp3,*.wav,*.flac,*.aac,*.m4a)|*.mp3;*.wav;*.flac;*.aac;*.m4a";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                string physicalPath = fileDialog.FileName;
                Console.WriteLine("当前选中文件：" + physicalPath);
                if (physicalPath == "")
                {
                    return;
                }
                MegaphoneService_UploadFile(physicalPath);
                reloadFileList();
            }
        }

        /// <summary>
        /// The steps run in this order: apply the language, fill the device list, start connection
        /// polling, create WaveIn, create the encoder, attach the capture handler, start recording,
        /// load the file list. If encoder creation fails, the method returns early with no handler
        /// attached, no recording started and no file list loaded.
        /// </summary>
        private void MegaphoneControl_Load(object sender, EventArgs e)
        {
            LanguageManager.ApplyLanguage(this, System.Threading.Thread.CurrentThread.CurrentCulture.ToString());

            FetchMicDeviceList();

            getConnectState();

            waveIn = new WaveIn();
            waveIn.WaveFormat = format;
            // 60 ms at 8000 Hz 16-bit mono is 480 samples or 960 bytes per buffer, which matches
            // frameSize.
            waveIn.BufferMilliseconds = 60;

            int err = 0;
            encoder_handle = myOpus_encoder_create(sampleRate, channels, out err);
            if (encoder_handle == -1)
            {
                MessageBox.Show(resManager.GetString("Creating_encoder_error") + err.ToString());
                return;
            }

            waveIn.DataAvailable += new EventHandler<WaveInEventArgs>((object s, WaveInEventArgs a) =>
            {
                if (!isShouting)
                {
                    return;
                }

                try
                {
                    // Output space is an eighth of the PCM bytes: a 960-byte buffer gives 480
                    // floats to encode and at most 120 encoded bytes.
                    byte[] encodedData = new byte[a.Buffer.Length / 8];
                    float[] pcmData = ByteArrayToFloatArray(a.Buffer);
                    var encodedBytes = myOpus_encode(encoder_handle, pcmData, this.frameSize, encodedData, encodedData.Length);
                    // Only the bytes the encoder reports as written are sent to the SDK.
                    var data = encodedData.Take(encodedBytes).ToArray();
                    MegaphoneService_RealTimeShout(data, data.Length);
                    Thread.Sleep(10);
                }
                catch (Exception)
                {
                    // Exceptions from conversion, encoding or sending drop only that buffer;
                    // capture goes on.
                    Console.WriteLine("DataAvailable Exception");
                }
            });

            // 如果选择了设备，先启动录音，如果没有选设备，则设备喊话时进行启动
            if (comboBox_devices.SelectedItem != null)
            {
                waveIn.StartRecording();
                this.isStartRecording = true;
            }

            reloadFileList();
        }

        /// <summary>
        /// Unregisters the native callback when disposing, so the SDK no longer calls this
        /// instance's delegate after it is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // The SDK no longer calls back into a disposed panel.
                MegaphoneService_RegisterCallback(null);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the volume slider runs from 0 to 100 and starts at 30, the pitch slider
        /// runs up to 120, male voice is checked, and the connection label starts red. The Chinese
        /// texts are defaults until Load applies the language.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox_realTimeShouting = new System.Windows.Forms.GroupBox();
            this.button_shout = new System.Windows.Forms.Button();
            this.trackBar_pitchControl = new System.Windows.Forms.TrackBar();
            this.label_pitchControl = new System.Windows.Forms.Label();
            this.trackBar_volume = new System.Windows.Forms.TrackBar();
            this.label_volumeSetting = new System.Windows.Forms.Label();
            this.comboBox_devices = new System.Windows.Forms.ComboBox();
            this.label_selectDevice = new System.Windows.Forms.Label();
            this.groupBox_audioFiles = new System.Windows.Forms.GroupBox();
            this.button_uploadFile = new System.Windows.Forms.Button();
            this.button_deleteFile = new System.Windows.Forms.Button();
            this.button_refreshList = new System.Windows.Forms.Button();
            this.button_stopPlayFile = new System.Windows.Forms.Button();
            this.button_loopPlayFile = new System.Windows.Forms.Button();
            this.button_playFile = new System.Windows.Forms.Button();
            this.checkedListBox_fileList = new System.Windows.Forms.CheckedListBox();
            this.groupBox_textToSpeech = new System.Windows.Forms.GroupBox();
            this.button_playText = new System.Windows.Forms.Button();
            this.checkBox_loopPlayback = new System.Windows.Forms.CheckBox();
            this.radioButton_femaleVoice = new System.Windows.Forms.RadioButton();
            this.radioButton_maleVoice = new System.Windows.Forms.RadioButton();
            this.richTextBox_tts = new System.Windows.Forms.RichTextBox();
            this.groupBox_alarm = new System.Windows.Forms.GroupBox();
            this.button_stopPlayAlarm = new System.Windows.Forms.Button();
            this.button_playAlarm = new System.Windows.Forms.Button();
            this.label_connectionStatus = new System.Windows.Forms.Label();
            this.connectState_Megaphone = new System.Windows.Forms.Label();
            this.label_temperature = new System.Windows.Forms.Label();
            this.temperature = new System.Windows.Forms.Label();
            this.temperature_state = new System.Windows.Forms.Label();
            this.groupBox_realTimeShouting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_pitchControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_volume)).BeginInit();
            this.groupBox_audioFiles.SuspendLayout();
            this.groupBox_textToSpeech.SuspendLayout();
            this.groupBox_alarm.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_realTimeShouting
            // 
            this.groupBox_realTimeShouting.Controls.Add(this.button_shout);
            this.groupBox_realTimeShouting.Controls.Add(this.trackBar_pitchControl);
            this.groupBox_realTimeShouting.Controls.Add(this.label_pitchControl);
            this.groupBox_realTimeShouting.Controls.Add(this.trackBar_volume);
            this.groupBox_realTimeShouting.Controls.Add(this.label_volumeSetting);
            this.groupBox_realTimeShouting.Controls.Add(this.comboBox_devices);
            this.groupBox_realTimeShouting.Controls.Add(this.label_selectDevice);
            this.groupBox_realTimeShouting.Location = new System.Drawing.Point(5, 38);
            this.groupBox_realTimeShouting.Name = "groupBox_realTimeShouting";
            this.groupBox_realTimeShouting.Size = new System.Drawing.Size(254, 212);
            this.groupBox_realTimeShouting.TabIndex = 0;
            this.groupBox_realTimeShouting.TabStop = false;
            this.groupBox_realTimeShouting.Text = "实时喊话";
            // 
            // button_shout
            // 
            this.button_shout.Location = new System.Drawing.Point(33, 174);
            this.button_shout.Name = "button_shout";
            this.button_shout.Size = new System.Drawing.Size(181, 30);
            this.button_shout.TabIndex = 6;
            this.button_shout.Text = "开始喊话";
            this.button_shout.UseVisualStyleBackColor = true;
            this.button_shout.Click += new System.EventHandler(this.button_shout_Click);
            // 
            // trackBar_pitchControl
            // 
            this.trackBar_pitchControl.Location = new System.Drawing.Point(10, 128);
            this.trackBar_pitchControl.Maximum = 120;
            this.trackBar_pitchControl.Name = "trackBar_pitchControl";
            this.trackBar_pitchControl.Size = new System.Drawing.Size(236, 45);
            this.trackBar_pitchControl.TabIndex = 5;
            this.trackBar_pitchControl.Scroll += new System.EventHandler(this.trackBar_pitchControl_Scroll);
            // 
            // label_pitchControl
            // 
            this.label_pitchControl.AutoSize = true;
            this.label_pitchControl.Location = new System.Drawing.Point(8, 111);
            this.label_pitchControl.Name = "label_pitchControl";
            this.label_pitchControl.Size = new System.Drawing.Size(65, 12);
            this.label_pitchControl.TabIndex = 4;
            this.label_pitchControl.Text = "俯仰控制：";
            // 
            // trackBar_volume
            // 
            this.trackBar_volume.Location = new System.Drawing.Point(8, 69);
            this.trackBar_volume.Maximum = 100;
            this.trackBar_volume.Name = "trackBar_volume";
            this.trackBar_volume.Size = new System.Drawing.Size(238, 45);
            this.trackBar_volume.TabIndex = 3;
            this.trackBar_volume.Value = 30;
            this.trackBar_volume.Scroll += new System.EventHandler(this.trackBar_volume_Scroll);
            this.trackBar_volume.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBar_volume_MouseDown);
            this.trackBar_volume.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBar_volume_MouseUp);
            // 
            // label_volumeSetting
            // 
            this.label_volumeSetting.AutoSize = true;
            this.label_volumeSetting.Location = new System.Drawing.Point(8, 52);
            this.label_volumeSetting.Name = "label_volumeSetting";
            this.label_volumeSetting.Size = new System.Drawing.Size(65, 12);
            this.label_volumeSetting.TabIndex = 2;
            this.label_volumeSetting.Text = "音量设置：";
            // 
            // comboBox_devices
            // 
            this.comboBox_devices.FormattingEnabled = true;
            this.comboBox_devices.Location = new System.Drawing.Point(77, 23);
            this.comboBox_devices.Name = "comboBox_devices";
            this.comboBox_devices.Size = new System.Drawing.Size(169, 20);
            this.comboBox_devices.TabIndex = 1;
            // 
            // label_selectDevice
            // 
            this.label_selectDevice.AutoSize = true;
            this.label_selectDevice.Location = new System.Drawing.Point(6, 26);
            this.label_selectDevice.Name = "label_selectDevice";
            this.label_selectDevice.Size = new System.Drawing.Size(65, 12);
            this.label_selectDevice.TabIndex = 0;
            this.label_selectDevice.Text = "选择设备：";
            // 
            // groupBox_audioFiles
            // 
            this.groupBox_audioFiles.Controls.Add(this.button_uploadFile);
            this.groupBox_audioFiles.Controls.Add(this.button_deleteFile);
            this.groupBox_audioFiles.Controls.Add(this.button_refreshList);
            this.groupBox_audioFiles.Controls.Add(this.button_stopPlayFile);
            this.groupBox_audioFiles.Controls.Add(this.button_loopPlayFile);
            this.groupBox_audioFiles.Controls.Add(this.button_playFile);
            this.groupBox_audioFiles.Controls.Add(this.checkedListBox_fileList);
            this.groupBox_audioFiles.Location = new System.Drawing.Point(265, 38);
            this.groupBox_audioFiles.Name = "groupBox_audioFiles";
            this.groupBox_audioFiles.Size = new System.Drawing.Size(310, 306);
            this.groupBox_audioFiles.TabIndex = 2;
            this.groupBox_audioFiles.TabStop = false;
            this.groupBox_audioFiles.Text = "音频文件";
            // 
            // button_uploadFile
            // 
            this.button_uploadFile.Location = new System.Drawing.Point(214, 266);
            this.button_uploadFile.Name = "button_uploadFile";
            this.button_uploadFile.Size = new System.Drawing.Size(90, 30);
            this.button_uploadFile.TabIndex = 6;
            this.button_uploadFile.Text = "上传文件";
            this.button_uploadFile.UseVisualStyleBackColor = true;
            this.button_uploadFile.Click += new System.EventHandler(this.button_uploadFile_Click);
            // 
            // button_deleteFile
            // 
            this.button_deleteFile.Location = new System.Drawing.Point(110, 266);
            this.button_deleteFile.Name = "button_deleteFile";
            this.button_deleteFile.Size = new System.Drawing.Size(90, 30);
            this.button_deleteFile.TabIndex = 5;
            this.button_deleteFile.Text = "删除文件";
            this.button_deleteFile.UseVisualStyleBackColor = true;
            this.button_deleteFile.Click += new System.EventHandler(this.button_deleteFile_Click);
            // 
            // button_refreshList
            // 
            this.button_refreshList.Location = new System.Drawing.Point(6, 266);
            this.button_refreshList.Name = "button_refreshList";
            this.button_refreshList.Size = new System.Drawing.Size(90, 30);
            this.button_refreshList.TabIndex = 4;
            this.button_refreshList.Text = "刷新列表";
            this.button_refreshList.UseVisualStyleBackColor = true;
            this.button_refreshList.Click += new System.EventHandler(this.button_refreshList_Click);
            // 
            // button_stopPlayFile
            // 
            this.button_stopPlayFile.Location = new System.Drawing.Point(214, 228);
            this.button_stopPlayFile.Name = "button_stopPlayFile";
            this.button_stopPlayFile.Size = new System.Drawing.Size(90, 30);
            this.button_stopPlayFile.TabIndex = 3;
            this.button_stopPlayFile.Text = "停止播放";
            this.button_stopPlayFile.UseVisualStyleBackColor = true;
            this.button_stopPlayFile.Click += new System.EventHandler(this.button_stopPlayFile_Click);
            // 
            // button_loopPlayFile
            // 
            this.button_loopPlayFile.Location = new System.Drawing.Point(110, 228);
            this.button_loopPlayFile.Name = "button_loopPlayFile";
            this.button_loopPlayFile.Size = new System.Drawing.Size(90, 30);
            this.button_loopPlayFile.TabIndex = 2;
            this.button_loopPlayFile.Text = "循环播放";
            this.button_loopPlayFile.UseVisualStyleBackColor = true;
            this.button_loopPlayFile.Click += new System.EventHandler(this.button_loopPlayFile_Click);
            // 
            // button_playFile
            // 
            this.button_playFile.Location = new System.Drawing.Point(6, 228);
            this.button_playFile.Name = "button_playFile";
            this.button_playFile.Size = new System.Drawing.Size(90, 30);
            this.button_playFile.TabIndex = 1;
            this.button_playFile.Text = "播放";
            this.button_playFile.UseVisualStyleBackColor = true;
            this.button_playFile.Click += new System.EventHandler(this.button_playFile_Click);
            // 
            // checkedListBox_fileList
            // 
            this.checkedListBox_fileList.CheckOnClick = true;
            this.checkedListBox_fileList.FormattingEnabled = true;
            this.checkedListBox_fileList.Location = new System.Drawing.Point(6, 18);
            this.checkedListBox_fileList.Name = "checkedListBox_fileList";
            this.checkedListBox_fileList.Size = new System.Drawing.Size(298, 196);
            this.checkedListBox_fileList.TabIndex = 0;
            // 
            // groupBox_textToSpeech
            // 
            this.groupBox_textToSpeech.Controls.Add(this.button_playText);
            this.groupBox_textToSpeech.Controls.Add(this.checkBox_loopPlayback);
            this.groupBox_textToSpeech.Controls.Add(this.radioButton_femaleVoice);
            this.groupBox_textToSpeech.Controls.Add(this.radioButton_maleVoice);
            this.groupBox_textToSpeech.Controls.Add(this.richTextBox_tts);
            this.groupBox_textToSpeech.Location = new System.Drawing.Point(5, 255);
            this.groupBox_textToSpeech.Name = "groupBox_textToSpeech";
            this.groupBox_textToSpeech.Size = new System.Drawing.Size(254, 180);
            this.groupBox_textToSpeech.TabIndex = 3;
            this.groupBox_textToSpeech.TabStop = false;
            this.groupBox_textToSpeech.Text = "文字转语音";
            // 
            // button_playText
            // 
            this.button_playText.Location = new System.Drawing.Point(33, 141);
            this.button_playText.Name = "button_playText";
            this.button_playText.Size = new System.Drawing.Size(181, 30);
            this.button_playText.TabIndex = 4;
            this.button_playText.Text = "开始播放";
            this.button_playText.UseVisualStyleBackColor = true;
            this.button_playText.Click += new System.EventHandler(this.button_playText_Click);
            // 
            // checkBox_loopPlayback
            // 
            this.checkBox_loopPlayback.AutoSize = true;
            this.checkBox_loopPlayback.Location = new System.Drawing.Point(10, 119);
            this.checkBox_loopPlayback.Name = "checkBox_loopPlayback";
            this.checkBox_loopPlayback.Size = new System.Drawing.Size(72, 16);
            this.checkBox_loopPlayback.TabIndex = 3;
            this.checkBox_loopPlayback.Text = "循环播放";
            this.checkBox_loopPlayback.UseVisualStyleBackColor = true;
            // 
            // radioButton_femaleVoice
            // 
            this.radioButton_femaleVoice.AutoSize = true;
            this.radioButton_femaleVoice.Location = new System.Drawing.Point(130, 97);
            this.radioButton_femaleVoice.Name = "radioButton_femaleVoice";
            this.radioButton_femaleVoice.Size = new System.Drawing.Size(47, 16);
            this.radioButton_femaleVoice.TabIndex = 2;
            this.radioButton_femaleVoice.Text = "女声";
            this.radioButton_femaleVoice.UseVisualStyleBackColor = true;
            // 
            // radioButton_maleVoice
            // 
            this.radioButton_maleVoice.AutoSize = true;
            this.radioButton_maleVoice.Checked = true;
            this.radioButton_maleVoice.Location = new System.Drawing.Point(10, 97);
            this.radioButton_maleVoice.Name = "radioButton_maleVoice";
            this.radioButton_maleVoice.Size = new System.Drawing.Size(47, 16);
            this.radioButton_maleVoice.TabIndex = 1;
            this.radioButton_maleVoice.TabStop = true;
            this.radioButton_maleVoice.Text = "男声";
            this.radioButton_maleVoice.UseVisualStyleBackColor = true;
            // 
            // richTextBox_tts
            // 
            this.richTextBox_tts.Location = new System.Drawing.Point(10, 20);
            this.richTextBox_tts.Name = "richTextBox_tts";
            this.richTextBox_tts.Size = new System.Drawing.Size(236, 71);
            this.richTextBox_tts.TabIndex = 0;
            this.richTextBox_tts.Text = "";
            // 
            // groupBox_alarm
            // 
            this.groupBox_alarm.Controls.Add(this.button_stopPlayAlarm);
            this.groupBox_alarm.Controls.Add(this.button_playAlarm);
            this.groupBox_alarm.Location = new System.Drawing.Point(265, 350);
            this.groupBox_alarm.Name = "groupBox_alarm";
            this.groupBox_alarm.Size = new System.Drawing.Size(310, 85);
            this.groupBox_alarm.TabIndex = 4;
            this.groupBox_alarm.TabStop = false;
            this.groupBox_alarm.Text = "警报";
            // 
            // button_stopPlayAlarm
            // 
            this.button_stopPlayAlarm.Location = new System.Drawing.Point(187, 33);
            this.button_stopPlayAlarm.Name = "button_stopPlayAlarm";
            this.button_stopPlayAlarm.Size = new System.Drawing.Size(90, 30);
            this.button_stopPlayAlarm.TabIndex = 1;
            this.button_stopPlayAlarm.Text = "停止播放";
            this.button_stopPlayAlarm.UseVisualStyleBackColor = true;
            this.button_stopPlayAlarm.Click += new System.EventHandler(this.button_stopPlayAlarm_Click);
            // 
            // button_playAlarm
            // 
            this.button_playAlarm.Location = new System.Drawing.Point(31, 33);
            this.button_playAlarm.Name = "button_playAlarm";
            this.button_playAlarm.Size = new System.Drawing.Size(90, 30);
            this.button_playAlarm.TabIndex = 0;
            this.button_playAlarm.Text = "播放警报";
            this.button_playAlarm.UseVisualStyleBackColor = true;
            this.button_playAlarm.Click += new System.EventHandler(this.button_playAlarm_Click);
            // 
            // label_connectionStatus
            // 
            this.label_connectionStatus.AutoSize = true;
            this.label_connectionStatus.Location = new System.Drawing.Point(3, 10);
            this.label_connectionStatus.Name = "label_connectionStatus";
            this.label_connectionStatus.Size = new System.Drawing.Size(65, 12);
            this.label_connectionStatus.TabIndex = 5;
            this.label_connectionStatus.Text = "连接状态：";
            // 
            // connectState_Megaphone
            // 
            this.connectState_Megaphone.AutoSize = true;
            this.connectState_Megaphone.ForeColor = System.Drawing.Color.Red;
            this.connectState_Megaphone.Location = new System.Drawing.Point(74, 10);
            this.connectState_Megaphone.Name = "connectState_Megaphone";
            this.connectState_Megaphone.Size = new System.Drawing.Size(41, 12);
            this.connectState_Megaphone.TabIndex = 6;
            this.connectState_Megaphone.Text = "未连接";
            // 
            // label_temperature
            // 
            this.label_temperature.Location = new System.Drawing.Point(210, 10);
            this.label_temperature.Name = "label_temperature";
            this.label_temperature.Size = new System.Drawing.Size(100, 12);
            this.label_temperature.TabIndex = 7;
            this.label_temperature.Text = "温度：";
            this.label_temperature.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // temperature
            // 
            this.temperature.AutoSize = true;
            this.temperature.Location = new System.Drawing.Point(316, 10);
            this.temperature.Name = "temperature";
            this.temperature.Size = new System.Drawing.Size(23, 12);
            this.temperature.TabIndex = 8;
            this.temperature.Text = "0℃";
            // 
            // temperature_state
            // 
            this.temperature_state.AutoSize = true;
            this.temperature_state.Location = new System.Drawing.Point(373, 10);
            this.temperature_state.Name = "temperature_state";
            this.temperature_state.Size = new System.Drawing.Size(53, 12);
            this.temperature_state.TabIndex = 9;
            this.temperature_state.Text = "温度正常";
            // 
            // MegaphoneControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.temperature_state);
            this.Controls.Add(this.temperature);
            this.Controls.Add(this.label_temperature);
            this.Controls.Add(this.connectState_Megaphone);
            this.Controls.Add(this.label_connectionStatus);
            this.Controls.Add(this.groupBox_alarm);
            this.Controls.Add(this.groupBox_textToSpeech);
            this.Controls.Add(this.groupBox_audioFiles);
            this.Controls.Add(this.groupBox_realTimeShouting);
            this.Name = "MegaphoneControl";
            this.Size = new System.Drawing.Size(581, 440);
            this.Load += new System.EventHandler(this.MegaphoneControl_Load);
            this.groupBox_realTimeShouting.ResumeLayout(false);
            this.groupBox_realTimeShouting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_pitchControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_volume)).EndInit();
            this.groupBox_audioFiles.ResumeLayout(false);
            this.groupBox_textToSpeech.ResumeLayout(false);
            this.groupBox_textToSpeech.PerformLayout();
            this.groupBox_alarm.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
