/*
 * Runs a device through payloadSDK.dll from a WinForms panel: the buttons and sliders pass their
 * values straight to native calls for volume, pitch, text-to-speech, stored audio files, alarm,
 * lamp, flash, servo and red/blue LEDs. Microphone audio from NAudio WaveIn (8000 Hz, 16-bit,
 * mono) is turned into floats, Opus-encoded and sent with RealTimeShout, but only while isShouting
 * is set. Radio audio comes back through radioCallback, is decoded to 16-bit PCM and queued in a
 * BufferedWaveProvider that WaveOut plays. otherCallback reads "[99]" JSON status messages into
 * volume, limit and temperature fields. The constructor sets up playback and registers both
 * callbacks, Load creates WaveIn, the codec handles and a 2-second connection timer, and clean
 * sets isCleaning, which stops the timer, the reconnect thread and both callbacks, before it frees
 * the audio objects.
 */
using payloadSDK_C__.util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Policy;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Timer = System.Timers.Timer;
using Newtonsoft.Json.Linq;
using NAudio.Wave;
using System.Globalization;
using System.Resources;
using Resources = payloadSDK_C__.Properties;
using System.Drawing.Printing;
using System.Drawing;

namespace payloadSDK_C__.control
{
    public partial class FourInOneControl : MyUserControl
    {
        // 加载攻防系统的DLL
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool FourInOneService_IsConnected();

        /// <summary>
        /// Called over and over by the reconnect thread in getConnectState until IsConnected
        /// reports true; the bool it returns is ignored.
        /// </summary>
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool FourInOneService_Connection();

        /// <summary>
        /// Receives trackBar_volume.Value (0..100) on every Scroll event, before any
        /// high-temperature limit check.
        /// </summary>
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void FourInOneService_SetVolumn(int volumn);

        /// <summary>
        /// Receives trackBar_pitchControl.Value, 0..120.
        /// </summary>
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void FourInOneService_PitchControl(int pitch);

        /// <summary>
        /// Gets only the encoded bytes, already trimmed to the size the encoder returned.
        /// </summary>
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void FourInOneService_RealTimeShout(byte[] data,int length);

        /// <summary>
        /// voiceType is 0 for the male radio button and 1 for female; loop is 0 or 1; text is
        /// NUL-terminated UTF-8.
        /// </summary>
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void FourInOneService_PlayTTS(int voiceType,int loop,byte[] text);

        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void FourInOneService_StopTTS();

        /// <summary>
        /// CharSet.Unicode marshals the path as a UTF-16 string, unlike PlayAudio and PlayTTS,
        /// which take UTF-8 byte arrays.
        /// </summary>
        [DllImport("payloadSDK.dll",CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern void FourInOneService_UploadFile(string filePath);

        /// <summary>
        /// The returned pointer refers to NUL-terminated UTF-8 JSON that reloadFileList measures
        /// byte by byte.
        /// </summary>
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr FourInOneService_GetFileList();

        /// <summary>
        /// audioName is NUL-terminated UTF-8; loop is 0 for a single play and 1 for looping.
        /// </summary>
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void FourInOneService_PlayAudio(byte[] audioName,int loop);

        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void FourInOneService_StopPlayAudio();

        /// <summary>
        /// The name goes as UTF-16 through CharSet.Unicode, as the upload path does.
        /// </summary>
        [DllImport("payloadSDK.dll",CharSet =CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern void FourInOneService_DelFile(string audioName);

        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void FourInOneService_PlayAlarm();

        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void FourInOneService_StopPlayAlarm();

        /// <summary>
        /// button_radio_Click toggles between this and StopRadio; radioCallback decodes packets
        /// only while isRadio is set.
        /// </summary>
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void FourInOneService_StartRadio();

        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void FourInOneService_StopRadio();

        //自定义回调函数
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void RadioCallback(IntPtr dataPtr,int length);
        /// <summary>
        /// Same shape as RadioCallback; otherCallback, registered with it, parses status messages.
        /// Both delegates are StdCall while the imports are Cdecl.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void OtherCallback(IntPtr dataPtr,int length);

        /// <summary>
        /// 1 turns the lamp on and 0 off; the bool results of the light calls are ignored.
        /// </summary>
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool FourInOneService_OpenLight(int open);

        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool FourInOneService_SharpFlash(int open);

        /// <summary>
        /// Receives trackBar_luminance.Value, 0..25, moved one step at a time because LargeChange
        /// is 1.
        /// </summary>
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool FourInOneService_LuminanceChange(int lum);

        /// <summary>
        /// Receives trackBar_lightPitch.Value, 0..100.
        /// </summary>
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void FourInOneService_ControlServo(int pitch);

        /// <summary>
        /// 0 turns the red/blue LEDs off; 1..16 are the modes stepped through by
        /// button_switchMode_Click.
        /// </summary>
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void FourInOneService_RedBlueLedControl(int model);

        /// <summary>
        /// Returns an int handle; Load treats -1 as failure and shows the error value given through
        /// the out parameter.
        /// </summary>
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int myOpus_encoder_create(int sample_rate, int channels, out int error);

        /// <summary>
        /// Encodes frame_size float samples from pcm into output, at most max_size bytes, and
        /// returns the number of bytes written.
        /// </summary>
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int myOpus_encode(int encoder_handle, float[] pcm, int frame_size, byte[] output, int max_size);

        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void myOpus_encoder_destroy(int encoder_handle);

        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int myOpus_decoder_create(int sample_rate, int channels, out int error);

        /// <summary>
        /// Decodes len bytes into pcm, at most frame_size samples, and returns the sample count;
        /// radioCallback rejects zero, negative or too-large counts.
        /// </summary>
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int myOpus_decode(int decoder_handle, float[] pcm, int frame_size, byte[] data, int len);

        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void myOpus_decoder_destroy(int decoder_handle);

        /// <summary>
        /// Dispose passes null to both register calls, so the SDK stops calling back into a
        /// disposed panel.
        /// </summary>
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void FourInOneService_RegisterCallback(RadioCallback callback);

        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void FourInOneService_RegisterOtherCallback(OtherCallback callback);


        /// <summary>
        /// Created in Load, after the microphone list is filled; button_shout_Click and clean use
        /// it.
        /// </summary>
        WaveIn waveIn;
        /// <summary>
        /// Created in the constructor to play _waveProvider; playback starts in Load.
        /// </summary>
        WaveOut waveOut;
        //opus参数
        int frameSize = 480;
        /// <summary>
        /// frameSize 480 is 60 ms at 8000 Hz, the same span as waveIn.BufferMilliseconds, so each
        /// recorded buffer is exactly one Opus frame.
        /// </summary>
        int sampleRate = 8000;//后端使用8000，因为降噪
        int channels = 1;
        /// <summary>
        /// Repeats 8000 Hz and mono as literals, so it has to change together with sampleRate and
        /// channels.
        /// </summary>
        WaveFormat format = new WaveFormat(8000, 16, 1);
        /// <summary>
        /// Stays -1 until Load creates the codecs; -1 is also the value Load treats as failure.
        /// </summary>
        int encoder_handle = -1;
        int decoder_handle = -1;

        /// <summary>
        /// Holds at most one second of decoded radio audio; samples that would overflow it are
        /// dropped rather than throwing.
        /// </summary>
        private readonly BufferedWaveProvider _waveProvider;

        /// <summary>
        /// isShouting gates the DataAvailable handler; isStartRecording records whether WaveIn has
        /// been started, so that recording starts only once per device.
        /// </summary>
        bool isShouting = false; //是否正在喊话
        bool isStartRecording = false; //是否已经开始录音
        bool isRadio = false; //是否正在收音
        bool isPlayTTS = false; //是否开启文字转语音

        /// <summary>
        /// Reference to this panel, used from timer, worker and callback threads to call Invoke and
        /// check IsHandleCreated.
        /// </summary>
        FourInOneControl thisControl;

        /// <summary>
        /// volatile because the timer, the reconnect thread and both native callbacks read it while
        /// clean sets it on the UI thread.
        /// </summary>
        volatile bool isCleaning = false; //是否正在Clean
        /// <summary>
        /// Set while a reconnect thread runs, so later timer ticks do not start a second one.
        /// </summary>
        bool isConnecting = false;
        /// <summary>
        /// 0 means off; 1..16 are the LED modes.
        /// </summary>
        int redAndBlueMode = 0; //红蓝模式

        //备用电源相关
        bool isSettingVolume = false; //是否正在设置音量
        /// <summary>
        /// Last real volume reported by otherCallback; trackBar_volume_MouseUp snaps the slider
        /// back to it when the slider is above volumeLimit.
        /// </summary>
        int volumeReal = 0;
        /// <summary>
        /// Stays 100 until a status message arrives; any value below 100 shows the high-temperature
        /// state.
        /// </summary>
        int volumeLimit = 100;
        string temperatureValue = "0";

        /// <summary>
        /// The delegates are kept in fields so they stay referenced while native code holds
        /// pointers to them; a delegate that is only a local can be garbage-collected.
        /// </summary>
        private RadioCallback _callback;

        private OtherCallback _otherCallback;

        /// <summary>
        /// Replaced on timer and callback threads after they set the thread culture, so the strings
        /// they look up follow the UserLanguage setting.
        /// </summary>
        private ResourceManager resManager = new ResourceManager("payloadSDK_C__.Language", typeof(Resources.Resources).Assembly);

        /// <summary>
        /// Set by the light buttons and by flash-on; button_turnOffFlash_Click reads it to choose
        /// which call to send.
        /// </summary>
        private bool lightIsOpen = false;


        public FourInOneControl()
        {
            InitializeComponent();
            thisControl = this;
            //初始化WaveOut
            waveOut = new WaveOut();
            //缓存区
            _waveProvider = new BufferedWaveProvider(new WaveFormat(this.sampleRate, 16 ,this.channels))
            {
                BufferDuration = TimeSpan.FromMilliseconds(1000),
                DiscardOnBufferOverflow = true
            };
            // Ties playback to the buffer that radioCallback fills; nothing is audible until Load
            // calls Play.
            waveOut.Init(_waveProvider);
            _callback = new RadioCallback(radioCallback);
            // Registered at construction, before Load, so callbacks can arrive early;
            // radioCallback ignores them until isRadio is set.
            FourInOneService_RegisterCallback(_callback);
            _otherCallback = new OtherCallback(otherCallback);
            FourInOneService_RegisterOtherCallback(_otherCallback); 
        }

        /// <summary>
        /// isCleaning is set first so the timer, the reconnect loop and both callbacks return early
        /// before the audio objects and codec handles go away.
        /// </summary>
        public override void clean()
        {
            isCleaning = true;
            isShouting = false;
            waveIn.StopRecording();
            waveIn.Dispose();
            isRadio = false;
            waveOut.Stop();
            waveOut.Dispose();
            myOpus_encoder_destroy(encoder_handle);
            myOpus_decoder_destroy(decoder_handle);
        }

        /// <summary>
        /// Names are added in WaveIn device-index order, so comboBox_devices.SelectedIndex doubles
        /// as the WaveIn.DeviceNumber in button_shout_Click. With no devices SelectedItem stays
        /// null, which turns off shouting and the recording start in Load. Load does not use the
        /// returned list.
        /// </summary>
        List<WaveInCapabilities> FetchMicDeviceList()
        {
            List<WaveInCapabilities> capabilities = new List<WaveInCapabilities>();
            int waveInDevices = WaveIn.DeviceCount;
            for (int waveInDevice = 0; waveInDevice < waveInDevices; waveInDevice++)
            {
                capabilities.Add(WaveIn.GetCapabilities(waveInDevice));
                comboBox_devices.Items.Add(WaveIn.GetCapabilities(waveInDevice).ProductName);
                comboBox_devices.SelectedIndex = 0;
                Console.WriteLine("device:" + WaveIn.GetCapabilities(waveInDevice).ProductName);
            }
            return capabilities;
        }

        // 将字节数组转换为浮点数数组（16位PCM音频转换为浮点音频）
        float[] ByteArrayToFloatArray(byte[] byteArray)
        {
            // 确保字节数组长度是2的倍数（每个16位样本占2字节）
            if (byteArray.Length % 2 != 0)
            {
                // Odd-length buffers throw; the DataAvailable handler catches this and drops the
                // buffer.
                throw new ArgumentException("字节数组长度必须是偶数");
            }

            // 创建一个新的浮点数数组，长度为字节数组长度的一半
            float[] floatArray = new float[byteArray.Length / 2];

            // 将每两个字节转换为一个16位的短整型样本，然后除以32768进行标准化
            for (int i = 0; i < byteArray.Length; i += 2)
            {
                // 将两字节转换为16位整型值
                short sample = (short)(byteArray[i + 1] << 8 | byteArray[i]);

                // 将16位整型样本标准化到-1.0到1.0的范围
                floatArray[i / 2] = sample / 32768.0f;
            }
            // Samples are little-endian: bytes 0x34,0x12 give 0x1234 = 4660, stored as 4660/32768
            // ≈ 0.1422, and 0x00,0x80 gives -32768, stored as -1.0. A 960-byte buffer becomes 480
            // floats.
            return floatArray;
        }

        /// <summary>
        /// Checks once on the UI thread, then polls every 2 seconds on a System.Timers.Timer, whose
        /// ticks run on pool threads.
        /// </summary>
        void getConnectState()
        {
            if (FourInOneService_IsConnected())
            {
                connectState_FourInOne.Text = resManager.GetString("connected");
                connectState_FourInOne.ForeColor = Color.Green;
            }
            // The timer lives in no field; it keeps firing until a tick sees isCleaning and closes
            // it.
            Timer timer = new Timer();
            timer.Interval = 2 * 1000;
            timer.AutoReset = true;
            timer.Enabled = true;
            //每2秒查询一次连接状态，只在显示连接未连接
            timer.Elapsed += (sender, e) =>
            {
                if (isCleaning)
                {
                    timer.Close();
                    return;
                }
                // Each tick applies the UserLanguage setting to its pool thread and reloads
                // resManager so the status text is in that language.
                CultureInfo ci = new CultureInfo(payloadSDK_C__.Properties.Settings.Default.UserLanguage);
                Thread.CurrentThread.CurrentCulture = ci;
                Thread.CurrentThread.CurrentUICulture = ci;
                resManager = new ResourceManager("payloadSDK_C__.Language", typeof(Resources.Resources).Assembly);
                if (FourInOneService_IsConnected())
                {
                    // Labels may only be changed on the UI thread, so the update goes through
                    // Invoke.
                    thisControl.Invoke(new Action(() =>
                    {
                        connectState_FourInOne.Text = resManager.GetString("connected");
                        connectState_FourInOne.ForeColor = Color.Green;
                    }));
                }
                else
                {
                    //检测户满足了，防止异步调用重复初始化
                    if (isConnecting == false)
                    {
                        // Set before the 5-second sleep, so ticks that fire meanwhile on other
                        // pool threads skip the reconnect branch.
                        isConnecting = true;
                        // Before the window exists there is no label to turn red; the reconnect
                        // starts all the same.
                        if (thisControl.IsHandleCreated)
                        {
                            thisControl.Invoke(new Action(() =>
                            {
                                connectState_FourInOne.Text = resManager.GetString("unconnected");
                                connectState_FourInOne.ForeColor = Color.Red;
                            }));
                        }
                        // Blocks only this tick's thread; AutoReset ticks keep arriving on other
                        // threads and see isConnecting set.
                        Thread.Sleep(5 * 1000);//5秒（因为串口有时候，会自动连接）
                        //等一会再去连接
                        Thread thread = new Thread(
                            () =>
                            {
                                // Tries once a second until connected or cleaning, then clears
                                // isConnecting so a later disconnect can start a new reconnect
                                // thread.
                                while (!isCleaning && FourInOneService_IsConnected() == false)
                                {
                                    FourInOneService_Connection();
                                    Thread.Sleep(1 * 1000);
                                }
                                isConnecting = false;
                            }
                        );
                        thread.Start();
                    }
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Marks that the user is dragging, so otherCallback does not move the slider underneath
        /// the mouse.
        /// </summary>
        private void trackBar_volume_MouseDown(object sender, MouseEventArgs e)
        {
            isSettingVolume = true;
        }

        //备用电池部分
        private void trackBar_volume_Scroll(object sender, EventArgs e)
        {
            // Each scroll step is sent at once; the limit check comes only after the mouse is
            // released.
            FourInOneService_SetVolumn(trackBar_volume.Value);
        }

        private void trackBar_volume_MouseUp(object sender, MouseEventArgs e)
        {
            // After 0.5 s the slider is checked on the UI thread: with volumeLimit 60 and the
            // slider at 80, it jumps back to volumeReal and the message ends in "60%".
            // isSettingVolume is then cleared so status updates move the slider again.
            Thread threadSet = new Thread(() =>
            {
                //等待0.5秒
                Thread.Sleep(500);
                // A window closed meanwhile has no slider left to check.
                if (!thisControl.IsHandleCreated)
                {
                    return;
                }
                thisControl.Invoke(new Action(() =>
                {
                    if(trackBar_volume.Value > volumeLimit)
                    {
                        trackBar_volume.Value = volumeReal;
                        MessageBox.Show(resManager.GetString("high_temperature_protection") + volumeLimit.ToString() + "%");
                    }
                }));
                isSettingVolume = false;
            });
            threadSet.Start();
        }

        private void trackBar_pitchControl_Scroll(object sender, EventArgs e)
        {
            // Range 0..120, set by the slider's Maximum.
            FourInOneService_PitchControl(trackBar_pitchControl.Value);
        }

        //喊话部分
        private void button_shout_Click(object sender, EventArgs e)
        {
            //修改isShouting状态
            if (isShouting)
            {
                // Stopping only clears the flag; WaveIn keeps recording and the DataAvailable
                // handler drops each buffer.
                button_shout.Text = resManager.GetString("startShouting");
                isShouting = false;
            }
            else
            {
                // A null SelectedItem means the device list was empty.
                if (comboBox_devices.SelectedItem != null)
                {
                    button_shout.Text = resManager.GetString("stopShouting");
                    // Recording moves to the chosen microphone when it runs on another one.
                    if (waveIn.DeviceNumber != comboBox_devices.SelectedIndex)
                    {
                        // Recording stops before DeviceNumber changes, and the flag reset below
                        // makes it start again on the new index.
                        waveIn.StopRecording();
                        waveIn.DeviceNumber = comboBox_devices.SelectedIndex;
                        isStartRecording = false;
                    }
                    // Recording is started once, here or in Load, and again only on another
                    // microphone. Later starts only set isShouting again.
                    if (isStartRecording == false)
                    {
                        waveIn.StartRecording();
                        isStartRecording = true;
                    }
                    isShouting = true;
                }
                else
                {
                    MessageBox.Show(resManager.GetString("currently_not_connected_to_microphone"));
                }
            }
        }

        /// <summary>
        /// Only loop mode enters the playing state: a single play leaves the button text alone, so
        /// the next click plays again instead of calling StopTTS.
        /// </summary>
        private void button_playText_Click(object sender, EventArgs e)
        {
            if(isPlayTTS == false)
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
                // The "\0" gives the native side a terminated UTF-8 string; an empty box sends
                // just the terminator.
                FourInOneService_PlayTTS(voiceType, loop, Encoding.UTF8.GetBytes(richTextBox_tts.Text + "\0"));
            }
            else
            {
                button_playText.Text = resManager.GetString("startPlaying");
                FourInOneService_StopTTS();
                isPlayTTS = false;
            }
        }

        private void button_playAlarm_Click(object sender, EventArgs e)
        {
            // One-shot commands with no state kept in this panel.
            FourInOneService_PlayAlarm();
        }

        private void button_stopPlayAlarm_Click(object sender, EventArgs e)
        {
            FourInOneService_StopPlayAlarm();
        }

        private void trackBar_luminance_Scroll(object sender, EventArgs e)
        {
            FourInOneService_LuminanceChange(trackBar_luminance.Value);
        }

        private void button_turnOnLight_Click(object sender, EventArgs e)
        {
            FourInOneService_OpenLight(1);
            // Recorded so flash-off later sends SharpFlash(0) and not OpenLight(0).
            lightIsOpen = true;
        }

        private void button_turnOffLight_Click(object sender, EventArgs e)
        {
            FourInOneService_OpenLight(0);
            lightIsOpen = false;
        }

        private void button_turnOnFlash_Click(object sender, EventArgs e)
        {
            FourInOneService_SharpFlash(1);
            // The flash lights the lamp, so flash-off then sends SharpFlash(0).
            lightIsOpen = true;
        }

        private void button_turnOffFlash_Click(object sender, EventArgs e)
        {
            // When the light is not on, this sends OpenLight(0) instead of SharpFlash(0).
            // lightIsOpen follows the two light buttons and flash-on in this control.
            if (lightIsOpen == false)
            {
                FourInOneService_OpenLight(0);
                return;
            }
            FourInOneService_SharpFlash(0);
        }

        private void trackBar_lightPitch_Scroll(object sender, EventArgs e)
        {
            FourInOneService_ControlServo(trackBar_lightPitch.Value);
        }

        private void button_open_redAndBlue_Click(object sender, EventArgs e)
        {
            // Open always starts at mode 1, whatever mode was shown before.
            redAndBlueMode = 1; //红灯闪烁
            label_mode.Text = resManager.GetString("mode") + " " + redAndBlueMode.ToString();
            FourInOneService_RedBlueLedControl(redAndBlueMode);
        }

        private void button_close_redAndBlue_Click(object sender, EventArgs e)
        {
            redAndBlueMode = 0; //不开警闪
            label_mode.Text = resManager.GetString("closed");
            FourInOneService_RedBlueLedControl(redAndBlueMode);
        }

        /// <summary>
        /// Steps through modes 1..16 and wraps: 16 goes to 1, 5 goes to 6, and from closed (0) the
        /// next mode is 1.
        /// </summary>
        private void button_switchMode_Click(object sender, EventArgs e)
        {
            if (redAndBlueMode == 16)
            {
                redAndBlueMode = 1;
            }
            else
            {
                redAndBlueMode++;
            }
            label_mode.Text = resManager.GetString("mode") + " " + redAndBlueMode.ToString();
            FourInOneService_RedBlueLedControl(redAndBlueMode);
        }

        /// <summary>
        /// isRadio flips after the native call, and radioCallback reads it to decide whether to
        /// decode packets.
        /// </summary>
        private void button_radio_Click(object sender, EventArgs e)
        {
            if (isRadio)
            {
                FourInOneService_StopRadio();
                button_radio.Text = resManager.GetString("start_radio");
            }
            else
            {
                FourInOneService_StartRadio();
                button_radio.Text = resManager.GetString("stop_radio");
            }
            isRadio = !isRadio;
        }

        /// <summary>
        /// Runs on whatever thread the SDK calls from. Each packet is a 4-byte header followed by
        /// Opus data; it decodes to at most 480 floats, each scaled by 32767 into little-endian
        /// 16-bit PCM, so 0.5 becomes 16383, bytes 0xFF,0x3F.
        /// </summary>
        private void radioCallback(IntPtr dataPtr, int length)
        {
            if (isCleaning || !isRadio)
                return;
            byte[] data = new byte[length];
            Marshal.Copy(dataPtr, data, 0, length);
              Console.WriteLine(BitConverter.ToString(data));
            // 提取Opus数据部分（前4字节是header）
            byte[] opusData = new byte[length - 4];
            Array.Copy(data, 4, opusData, 0, length - 4);

            // 分配浮点型 PCM 缓冲区（帧大小为480，单声道）
            float[] output = new float[frameSize];

            // 调用 Opus 解码
            int decodedSamples = myOpus_decode(decoder_handle, output, frameSize, opusData, opusData.Length);

            // Negative results are decoder errors; counts above 480 would overrun the float
            // buffer.
            if (decodedSamples <= 0 || decodedSamples > output.Length)
            {
                Console.WriteLine(string.Format("解码错误: 返回大小 {0}", decodedSamples));
                return;
            }

            // 将 float 类型音频数据转换为字节流，16-bit PCM，用于 WaveIn 播放
            byte[] byteData = new byte[decodedSamples * 2]; // 每个 float -> short（2 字节）

            for (int i = 0; i < decodedSamples; i++)
            {
                // 浮点数转换为 short（16-bit PCM）
                short sample = (short)(output[i] * 32767);

                // 转换为两个字节（小端存储，低字节在前）
                byteData[i * 2] = (byte)(sample & 0xFF);
                byteData[i * 2 + 1] = (byte)((sample >> 8) & 0xFF);
            }
            if(byteData.Length > 0)
            {
                // The provider drops samples that would push it past one second of audio.
                _waveProvider.AddSamples(byteData, 0, byteData.Length);
            }
        }

        //自定义回调函数解析备用电源认证消息数据
        private void otherCallback(IntPtr dataPtr, int length)
        {
            // Status messages are parsed only while the panel is alive; the message has to start
            // with the bytes of "[99]" and be longer than 6 bytes.
            if (isCleaning)
                return;
            byte[] data = new byte[length];
            Marshal.Copy(dataPtr, data, 0, length);
            Console.WriteLine(BitConverter.ToString(data));
            //检查并解析备用电源认证json数据
            string header = "[99]"; //备用电源认证消息头
            byte[] headerBytes = Encoding.UTF8.GetBytes(header); //将[99]转换为字节数组
            // 逐个字节比较，看看数据长度是否超过两个标记位外+最短格式长度
            if (data.Take(4).SequenceEqual(headerBytes) && data.Length > 2 + 4)
            {
                // This runs on the SDK's thread, so the culture and resManager are reset here
                // before any strings are looked up.
                CultureInfo ci = new CultureInfo(payloadSDK_C__.Properties.Settings.Default.UserLanguage);
                Thread.CurrentThread.CurrentCulture = ci;
                Thread.CurrentThread.CurrentUICulture = ci;
                resManager = new ResourceManager("payloadSDK_C__.Language", typeof(Resources.Resources).Assembly);
                // 截取ata | JSON字符串数据
                int jsonLength = data.Length - 2 - 4;
                byte[] jsonData = new byte[jsonLength];
                // Copies from index 5 for length minus 6 bytes, skipping the 4 header bytes plus
                // one more and leaving off the last byte: a 40-byte message gives JSON from bytes
                // 5..38.
                Array.Copy(data, 5, jsonData, 0, jsonLength);
                string jsonStr = Encoding.ASCII.GetString(jsonData);
                try
                {
                    JObject jsonObj = JObject.Parse(jsonStr);
                    // A missing key or a value of the wrong type throws here, and the catch below
                    // logs it.
                    this.volumeReal = (int)jsonObj["volume_real"];
                    this.volumeLimit = (int)jsonObj["volume_limit"];
                    this.temperatureValue = (string)jsonObj["temperature"];
                    Console.WriteLine(string.Format("解析结果 - 实际音量: {0}, 音量上限: {1}, 温度: {2}",this.volumeReal,this.volumeLimit,this.temperatureValue));
                    // The UI update runs through Invoke; a volume_real outside the slider's 0..100
                    // range throws inside the delegate, and Invoke passes that exception back to
                    // this catch.
                    thisControl.Invoke(new Action(() =>
                    {
                        if (isSettingVolume == false)
                        {
                            trackBar_volume.Value = this.volumeReal;
                        }
                        temperature.Text = this.temperatureValue + "℃";
                        // The device signals high temperature only by lowering volume_limit below
                        // 100.
                        if (this.volumeLimit < 100)
                        {
                            temperature_state.Text = resManager.GetString("high_temperature");
                            temperature_state.ForeColor = Color.Red;
                        }
                        else
                        {
                            temperature_state.Text = resManager.GetString("normal_temperature");
                            temperature_state.ForeColor = Color.Black;
                        }
                    }));
                }
                catch (Exception ex)
                {
                    Console.WriteLine("JSON解析错误: " + ex.Message);
                }
            }
        }

        //刷新文件列表
        void reloadFileList()
        {
            //获取文件列表
            IntPtr strPtr = FourInOneService_GetFileList();

            //自动判断字符串长度
            int length = 0;
            // Scans to the NUL to find the UTF-8 byte count, since the string is decoded as UTF-8
            // below rather than in the system ANSI code page.
            while (Marshal.ReadByte(strPtr, length) != 0){
                length++;
            }
            //创建buffer
            byte[] buffer = new byte[length];
            Marshal.Copy(strPtr, buffer, 0, length);
            //文件列表数据
            string jsonStr = Encoding.UTF8.GetString(buffer);
            try
            {
                //解析文件列表jsonStr
                JObject jsonObj = JObject.Parse(jsonStr);
                // A non-zero code logs the data field and leaves the current list as it is.
                int code = (int)jsonObj["code"];
                if (code != 0)
                {
                    Console.WriteLine(jsonObj["data"].ToString());
                    return;
                }
                // Every element of the data array becomes one file name, in the order given.
                List<string> jsonStrList = jsonObj["data"]
                    .Select(t => (string)t)
                    .ToList();
                // Cleared only after a successful parse, so a bad reply keeps the old entries.
                checkedListBox_fileList.Items.Clear();
                //对文件夹进行 CheckBox 的添加
                foreach (string fileName in jsonStrList)
                {
                    checkedListBox_fileList.Items.Add(fileName);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("JSON解析错误: " + ex.Message);
            }
        }

        //文件播放部分
        private void button_playFile_Click(object sender, EventArgs e)
        {
            //判断是否有选中项文件 SelectedItem和CheckedItems都可以用于判断选中文件。前者是蓝色背景选中最后一项，后者是小框框打钩的选中
            if (checkedListBox_fileList.SelectedItem == null || checkedListBox_fileList.CheckedItems.Count <= 0)
            {
                MessageBox.Show(resManager.GetString("please_select_the_file_to_play"));
                return;
            }
            // Plays the highlighted row; the checked test only asks for at least one checked row
            // anywhere. With CheckOnClick on, a click both selects a row and toggles its check.
            string fileName = checkedListBox_fileList.SelectedItem.ToString();
            Console.WriteLine(fileName);
            // File names are sent as NUL-terminated UTF-8 bytes here. Delete and upload pass
            // UTF-16 strings through CharSet.Unicode instead.
            FourInOneService_PlayAudio(Encoding.UTF8.GetBytes(fileName + "\0"), 0);
        }

        /// <summary>
        /// Same checks as single play, with loop set to 1.
        /// </summary>
        private void button_loopPlayFile_Click(object sender, EventArgs e)
        {
            if (checkedListBox_fileList.SelectedItem == null || checkedListBox_fileList.CheckedItems.Count <= 0)
            {
                MessageBox.Show(resManager.GetString("please_select_the_file_to_play"));
                return;
            }
            string fileName = checkedListBox_fileList.SelectedItem.ToString();
            Console.WriteLine(fileName);
            FourInOneService_PlayAudio(Encoding.UTF8.GetBytes(fileName + "\0"), 1);
        }

        private void button_stopPlayFile_Click(object sender, EventArgs e)
        {
            FourInOneService_StopPlayAudio();
        }

        private void button_refreshList_Click(object sender, EventArgs e)
        {
            reloadFileList();
        }

        private void button_deleteFile_Click(object sender, EventArgs e)
        {
            //判断是否选中项
            if (checkedListBox_fileList.SelectedItem == null || checkedListBox_fileList.CheckedItems.Count <= 0)
            {
                MessageBox.Show(resManager.GetString("please_check_the_file_to_be_deleted"));
                return;
            }
            string fileName = checkedListBox_fileList.SelectedItem.ToString();
            Console.WriteLine("要删除的文件: " + fileName);
            // Deletes the highlighted row's name, then reloads the list so the deleted entry
            // disappears.
            FourInOneService_DelFile(fileName);
            reloadFileList(); //刷新文件列表
        }

        private void button_uploadFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Multiselect = false;
            fileDialog.Title = resManager.GetString("please_select_a_file");
            //设置文件类型
            fileDialog.Filter = resManager.GetString("audio_files") + "(*.mp3,*.wav,*.flac,*.aac,*.m4a)|*.mp3;*.wav;*.flac;*.aac;*.m4a";
            //打开选择框
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                string uploadFilePath = fileDialog.FileName;
                Console.WriteLine("当前选中文件：" + uploadFilePath);
                // An empty file name sends nothing.
                if (uploadFilePath == "")
                {
                    return;
                }
                //进行文件上传
                FourInOneService_UploadFile(uploadFilePath);
                reloadFileList(); //刷新文件列表
            }
        }

        /// <summary>
        /// Order matters: the device list must exist before the SelectedItem check below. A failed
        /// encoder or decoder returns early, leaving no DataAvailable handler (encoder) and no
        /// recording, playback or file list.
        /// </summary>
        private void FourInOneControl_Load(object sender, EventArgs e)
        {
            // 通过当前线程对象获取当前语言和区域
            LanguageManager.ApplyLanguage(this, Thread.CurrentThread.CurrentCulture.ToString());
            getConnectState();
            FetchMicDeviceList();
            waveIn = new WaveIn();
            waveIn.WaveFormat = this.format;
            // 60 ms at 8000 Hz mono is 480 samples, or 960 bytes, which is exactly the frameSize
            // handed to the encoder.
            waveIn.BufferMilliseconds = 60;
            //创建encoder
            int error = 0;
            //创建时指定sampleRate带来好处
            encoder_handle = myOpus_encoder_create(this.sampleRate, this.channels, out error);
            if (encoder_handle == -1)
            {
                MessageBox.Show(resManager.GetString("Creating_encoder_error") + error.ToString());
                return;
            }
            //录制数据事件，将录制数据编码为OPUS数据，再送给攻防系统
            waveIn.DataAvailable += (s, a) =>
            {
                if (isShouting == false)
                    return;
                try
                {
                    Console.WriteLine("len:" + a.Buffer.Length.ToString());
                    // For a 960-byte buffer the encoder may write at most 120 bytes.
                    byte[] outBuffer = new byte[a.Buffer.Length / 8];//opus编码数据大小可能会小于原数据大小的1/8，多了反而解码出问题
                    float[] buffer = ByteArrayToFloatArray(a.Buffer);
                    // size is the encoded byte count, and only that many bytes are sent.
                    int size = myOpus_encode(encoder_handle, buffer, frameSize, outBuffer, outBuffer.Length);
                    byte[] data = outBuffer.Take(size).ToArray();
                    FourInOneService_RealTimeShout(data, data.Length);
                    Console.WriteLine("outBuffer len:" + size.ToString());
                    Console.WriteLine("outBuffer:" + BitConverter.ToString(outBuffer));
                    // The sleep blocks the recording callback thread for 10 ms after each sent
                    // frame.
                    Thread.Sleep(10);
                }
                catch (Exception)
                {
                    Console.WriteLine("DataAvailable Exception");
                }
            };
            //创建decoder
            int derror = 0;
            decoder_handle = myOpus_decoder_create(this.sampleRate, this.channels, out derror);
            if (decoder_handle == -1)
            {
                MessageBox.Show(resManager.GetString("Creating_decoder_error") + derror.ToString());
                return;
            }
            // Recording starts only when a microphone was found; otherwise it starts on the first
            // shout click once a device is selected.
            if(this.comboBox_devices.SelectedItem != null)
            {
                waveIn.StartRecording();
                isStartRecording = true;
            }
            // Starts playback of whatever radioCallback queues into _waveProvider.
            waveOut.Play();
            reloadFileList();
        }
    }
}
