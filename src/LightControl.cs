/*
 * Drives a light-and-gimbal panel through the native light service. Every two seconds it polls the
 * connection, reconnects in the background when the connection drops, and while connected asks for
 * temperatures, which the service delivers through a registered callback. The lamp buttons, flash
 * buttons and brightness slider pass straight to the service. The arrow buttons keep pitch and yaw
 * in fields; while a button is held, a Windows Forms timer steps the value by 100 every 10 ms and
 * sends the whole pose each time, with roll fixed at 9000. Calling clean stops polling,
 * reconnecting and temperature updates.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using payloadSDK_C__.util;
namespace payloadSDK_C__.control
{
    public partial class LightControl : MyUserControl
    {
        /// <summary>
        /// The signature the native service calls with the lamp-head and drive temperatures; it is
        /// StdCall, while the imported functions are Cdecl.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void TemperatureCallback(int lampHeadTemperature, int driveTemperature);
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool LightService_IsConnected();
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool LightService_Connection();
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void LightService_RegisterCallback(TemperatureCallback callback);
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool LightService_FetchTemperature();
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool LightService_OpenLight(int open);
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool LightService_SharpFlash(int open);
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool LightService_LuminanceChange(int lum);
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void LightService_GimbalControl(int pitch, int roll, int yaw);

        /// <summary>
        /// Upper bounds for pitch and yaw; both lower bounds are 0, and the arrow-button ticks
        /// clamp to these values.
        /// </summary>
        private static readonly int pitchMax = 12000;
        private static readonly int yawMax = 34000;

        /// <summary>
        /// The gimbal pose kept on the managed side; every gimbal call sends both values, so they
        /// always hold what was last sent. They start at the centre pose that toCenter restores:
        /// pitch 9000, yaw 34000 / 2 = 17000.
        /// </summary>
        int pitchVal = 9000;
        int yawVal = yawMax / 2;
        ResourceManager resManager = new ResourceManager("payloadSDK_C__.Language", typeof(Properties.Resources).Assembly);
        /// <summary>
        /// The temperature callback marshals its label updates through this reference with Invoke.
        /// </summary>
        LightControl thisControl;
        private volatile bool isCleaning = false;
        private bool isConnecting = false;
        System.Windows.Forms.Timer timer_up;
        System.Windows.Forms.Timer timer_down;
        System.Windows.Forms.Timer timer_left;
        System.Windows.Forms.Timer timer_right;
        /// <summary>
        /// Holds the delegate given to the native service for as long as the control lives, so the
        /// garbage collector cannot collect it while native code may still call it.
        /// </summary>
        TemperatureCallback _temperatureCallback;
        /// <summary>
        /// Set by this control's lamp-on and flash-on, cleared by its lamp-off; starts false.
        /// </summary>
        bool lightIsOpen;
        public LightControl()
        {
            InitializeComponent();
            thisControl = this;
            getConnectState();
            _temperatureCallback = new TemperatureCallback(temperatureCallback);
            LightService_RegisterCallback(_temperatureCallback); //注册云台温度数据回调函数
        }

        public override void clean()
        {
            isCleaning = true;
        }

        private void getConnectState()
        {
            // A connected service turns the label green at once; a disconnected one keeps the
            // designer's red text until the first tick.
            if (LightService_IsConnected())
            {
                this.connectState_Light.Text = resManager.GetString("connected");
                this.connectState_Light.ForeColor = Color.Green;
            }

            System.Timers.Timer t = new System.Timers.Timer();
            t.Interval = 2000;
            t.AutoReset = true;
            t.Enabled = true;
            t.Elapsed += (sender, e) =>
            {
                if (isCleaning)
                {
                    t.Close();
                    return;
                }
                // Ticks run on pool threads, so each tick sets its own thread's culture from the
                // saved user language and rebuilds the resource manager before it looks up texts.
                CultureInfo ci = new CultureInfo(Properties.Settings.Default.UserLanguage);
                Thread.CurrentThread.CurrentCulture = ci;
                Thread.CurrentThread.CurrentUICulture = ci;
                resManager = new ResourceManager("payloadSDK_C__.Language", typeof(Properties.Resources).Assembly);
                if (LightService_IsConnected())
                {
                    this.connectState_Light.Invoke(new Action(() =>
                    {
                        this.connectState_Light.Text = resManager.GetString("connected");
                        this.connectState_Light.ForeColor = Color.Green;
                    }));
                    // Only sends the request; the values arrive later through temperatureCallback.
                    LightService_FetchTemperature(); //获取温度
                }
                else
                {
                    if (!isConnecting)
                    {
                        isConnecting = true;
                        // Before the window exists there is no label to turn red; the reconnect
                        // starts all the same.
                        if (this.connectState_Light.IsHandleCreated)
                        {
                            this.connectState_Light.Invoke(new Action(() =>
                            {
                                this.connectState_Light.Text = resManager.GetString("unconnected");
                                this.connectState_Light.ForeColor = Color.Red;
                            }));
                        }
                        // Blocks this tick's thread for five seconds; with AutoReset, later ticks
                        // still fire meanwhile and skip the reconnect because isConnecting is set.
                        Thread.Sleep(5000);
                        Thread connect = new Thread(() =>
                        {
                            // Each pass tries to connect, then waits one second, until the service
                            // reports connected or clean has been called; clearing isConnecting at
                            // the end lets a later tick start a new attempt.
                            while (!isCleaning && !LightService_IsConnected())
                            {
                                LightService_Connection();
                                Thread.Sleep(1000);
                            }
                            isConnecting = false;
                        });
                        connect.Start();
                    }
                }
            };
            t.Start();

        }

        /// <summary>
        /// Runs on whatever thread the native service calls from, so the labels are set through
        /// Invoke; after clean it returns without touching the control. For example, (41, 35) shows
        /// 41°C and 35°C.
        /// </summary>
        private void temperatureCallback(int lampHeadTemperature, int driveTemperature) //获取温度结果的回调函数
        {
            if (isCleaning)
            {
                return;
            }
            thisControl.Invoke(new Action(() =>
            {
                this.label_lampHeadTemperature.Text = lampHeadTemperature.ToString() + "°C";
                this.label_driveTemperature.Text = driveTemperature.ToString() + "°C";
            }));
        }

        private void trackBar_luminance_Scroll(object sender, EventArgs e)
        {
            // The designer gives the slider a range of 0 to 100, and each scroll event sends its
            // current value.
            LightService_LuminanceChange(this.trackBar_luminance.Value); //修改灯光亮度
        }

        private void button_turnOnLight_Click(object sender, EventArgs e)
        {
            LightService_OpenLight(1); //开灯
            this.lightIsOpen = true;
        }

        private void button_turnOffLight_Click(object sender, EventArgs e)
        {
            LightService_OpenLight(0); //关灯
            this.lightIsOpen = false;
        }

        private void button_turnOnFlash_Click(object sender, EventArgs e)
        {
            LightService_SharpFlash(1); //开爆闪
            // The flash lights the lamp, so flash-off then sends SharpFlash(0).
            this.lightIsOpen = true;
        }

        private void button_turnOffFlash_Click(object sender, EventArgs e)
        {
            // With neither lamp-on nor flash-on pressed since the last lamp-off, this button sends
            // a lamp-off command instead of a flash-off one.
            if (!this.lightIsOpen)
            {
                LightService_OpenLight(0);
                return;
            }
            LightService_SharpFlash(0); //关爆闪
        }

        private void button_toCenter_Click(object sender, EventArgs e)
        {
            // Resets both fields so that later arrow steps start from the centre; this call sends
            // (9000, 9000, 17000).
            this.pitchVal = 9000;
            this.yawVal = yawMax / 2;
            LightService_GimbalControl(this.pitchVal, 9000, this.yawVal); //一键回正
        }

        private void button_toBottom_Click(object sender, EventArgs e)
        {
            // Only pitch changes; yaw keeps its current value, and later up-steps start from 0.
            this.pitchVal = 0;
            LightService_GimbalControl(this.pitchVal, 9000, this.yawVal); //一键向下
        }

        private void button_up_MouseDown(object sender, MouseEventArgs e)
        {
            // The timer is created on the first press and reused, so later presses only restart
            // it. Each tick adds 100 to pitch.
            if (this.timer_up == null)
            {
                timer_up = new System.Windows.Forms.Timer();
                timer_up.Interval = 10;
                timer_up.Tick += (sender1, e1) =>
                {
                    this.pitchVal += 100;
                    // Past the bound, pitch is clamped, the range message appears and the timer
                    // stops, but this tick still sends the clamped value. From 9000, the 31st tick
                    // would give 12100, so 12000 is sent.
                    if (this.pitchVal > pitchMax)
                    {
                        this.pitchVal = pitchMax;
                        this.label_outOfRange.Text = resManager.GetString("maximum_range_pitch");
                        this.timer_up.Stop();
                    }
                    LightService_GimbalControl(this.pitchVal, 9000, this.yawVal);
                };
            }
            this.timer_up.Start();
        }

        private void button_up_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing stops the stepping and clears any range message.
            this.timer_up.Stop();
            this.label_outOfRange.Text = "";
        }

        private void button_down_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.timer_down == null)
            {
                timer_down = new System.Windows.Forms.Timer();
                timer_down.Interval = 10;
                timer_down.Tick += (sender1, e1) =>
                {
                    // Mirrors the up handler with a floor of 0 and shows the same pitch message.
                    this.pitchVal -= 100;
                    if (this.pitchVal < 0)
                    {
                        this.pitchVal = 0;
                        this.label_outOfRange.Text = resManager.GetString("maximum_range_pitch");
                        this.timer_down.Stop();
                    }
                    LightService_GimbalControl(this.pitchVal, 9000, this.yawVal);
                };
            }
            this.timer_down.Start();
        }

        private void button_down_MouseUp(object sender, MouseEventArgs e)
        {
            this.timer_down.Stop();
            this.label_outOfRange.Text = "";
        }

        private void button_left_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.timer_left == null)
            {
                timer_left = new System.Windows.Forms.Timer();
                timer_left.Interval = 10;
                timer_left.Tick += (sender1, e1) =>
                {
                    // Left decreases yaw; from 17000, the 171st tick would give -100, so 0 is
                    // sent.
                    this.yawVal -= 100;
                    if (this.yawVal < 0)
                    {
                        this.yawVal = 0;
                        this.label_outOfRange.Text = resManager.GetString("maximum_range_yaw");
                        this.timer_left.Stop();
                    }
                    LightService_GimbalControl(this.pitchVal, 9000, this.yawVal);
                };
            }
            this.timer_left.Start();
        }

        private void button_left_MouseUp(object sender, MouseEventArgs e)
        {
            this.timer_left.Stop();
            this.label_outOfRange.Text = "";
        }

        private void button_right_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.timer_right == null)
            {
                timer_right = new System.Windows.Forms.Timer();
                timer_right.Interval = 10;
                timer_right.Tick += (sender1, e1) =>
                {
                    // Right increases yaw; from 17000, the 171st tick would give 34100, so 34000
                    // is sent.
                    this.yawVal += 100;
                    if (this.yawVal > yawMax)
                    {
                        this.yawVal = yawMax;
                        this.label_outOfRange.Text = resManager.GetString("maximum_range_yaw");
                        this.timer_right.Stop();
                    }
                    LightService_GimbalControl(this.pitchVal, 9000, this.yawVal);
                };
            }
            this.timer_right.Start();
        }

        private void button_right_MouseUp(object sender, MouseEventArgs e)
        {
            this.timer_right.Stop();
            this.label_outOfRange.Text = "";
        }

        private void LightControl_Load(object sender, EventArgs e)
        {
            // After loading, applies the current thread's culture name to the panel's texts.
            LanguageManager.ApplyLanguage(this, Thread.CurrentThread.CurrentCulture.ToString());
        }
    }
}
