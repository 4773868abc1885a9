/*
 * Drives a light-and-gimbal payload through native payloadSDK.dll exports from a WinForms user
 * control. The constructor builds the UI, starts a 2-second timer that polls the connection and
 * launches a reconnect thread when it is down, and registers a native data callback. The UI
 * handlers turn control values into SDK calls: luminance 0–100, a flash frequency taken from the
 * combo item, and a gimbal speed. That speed is sent with a sign per direction on mouse down and
 * zeroed on mouse up. clean() only raises isCleaning, which the timer, the reconnect loop and the
 * callback each check before doing more work.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NAudio.Wave;
using payloadSDK_C__.control;
using payloadSDK_C__.util;
using System.Timers;
using System.Runtime.CompilerServices;

namespace payloadSDK_C__
{
    public partial class PLLightControl : MyUserControl
    {
        private PLLightControl thisControl;

        /// <summary>
        /// Signature native code uses to hand back data: a pointer to a byte block and its length
        /// in bytes.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void Callback(IntPtr dataPtr, int length);

        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool PLLightService_IsConnected();

        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool PLLightService_Connection();

        /// <summary>
        /// Public so the designer's Dispose can pass null and unregister before the control goes
        /// away.
        /// </summary>
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void PLLightService_RegisterCallback(Callback callback);

        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void PLLightService_LuminanceChange(int lum);

        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void PLLightService_OpenLight(bool open);

        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void PLLightService_setFlashingFrequency(int frequency);

        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void PLLightService_startFlashing();

        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void PLLightService_PTZToCenter();

        /// <summary>
        /// Angles travel as short; button_toBottom sends yaw 0, pitch 90, roll 0.
        /// </summary>
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void PLLightService_PTZCtrlByAngle(short yaw, short pitch, short roll);

        /// <summary>
        /// Speeds are signed: the left and down buttons send the negated rotatingSpeed on yaw and
        /// pitch respectively.
        /// </summary>
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void PLLightService_PTZCtrlBySpeed(short yawSpeed, short pitchSpeed, short rollSpeed);
        /// <summary>
        /// Set on the UI thread by clean() and read on timer, reconnect and native callback
        /// threads, hence volatile.
        /// </summary>
        volatile bool isCleaning = false;
        /// <summary>
        /// Ensures one reconnect sequence at a time; the timer sets it and the reconnect thread
        /// clears it when its loop ends.
        /// </summary>
        private bool isConnecting = false;
        /// <summary>
        /// Starts at 30 to match the trackbar's initial Value; the trackbar limits it to 0–90.
        /// </summary>
        private short rotatingSpeed = 30;
        /// <summary>
        /// Holding the delegate in a field keeps it reachable, so it is not garbage-collected while
        /// native code still holds its function pointer.
        /// </summary>
        private Callback _callback;
        /// <summary>
        /// Last on/off state sent by the light buttons; button_turnOffFlash reads it to restore a
        /// steady light.
        /// </summary>
        private bool lightIsOpen;

        private ResourceManager resManager = new ResourceManager("payloadSDK_C__.Language", typeof(global::payloadSDK_C__.Properties.Resources).Assembly);

        public PLLightControl()
        {
            InitializeComponent();
            thisControl = this;
            // Starts the polling timer before the callback is registered.
            getConnectState();
            _callback = this.callback;
            PLLightService_RegisterCallback(_callback);
            // Setting SelectedItem raises SelectedIndexChanged, so frequency 10 is sent to the SDK
            // during construction.
            comboBox_frequency.SelectedItem = "10Hz";
        }

        public override void clean()
        {
            // Nothing is stopped here directly; the timer closes on its next tick (up to 2 s
            // later), the reconnect loop exits and the callback returns early.
            isCleaning = true;
            return;
        }
        
        private void getConnectState()
        {
            // Init
            if (PLLightService_IsConnected())
            {
                // This first check runs on the constructing thread, so the label is set without
                // Invoke.
                connectState_Light.Text = resManager.GetString("connected");
                connectState_Light.ForeColor = Color.Green;
            }
            // System.Timers.Timer raises Elapsed on thread-pool threads, which is why every label
            // change inside goes through Invoke.
            System.Timers.Timer t = new System.Timers.Timer();
            t.Interval = 2000;
            t.AutoReset = true;
            t.Enabled = true;
            t.Elapsed += (sender, e) =>
            {
                if (isCleaning)
                {
                    t.Close();
                }
                else
                {
                    // Thread-pool threads don't carry the UI culture, so each tick applies
                    // UserLanguage and rebuilds resManager before calling GetString.
                    CultureInfo cul = new CultureInfo(Properties.Settings.Default.UserLanguage);
                    System.Threading.Thread.CurrentThread.CurrentCulture = cul;
                    System.Threading.Thread.CurrentThread.CurrentUICulture = cul;
                    resManager = new ResourceManager("payloadSDK_C__.Language", typeof(global::payloadSDK_C__.Properties.Resources).Assembly);
                    if (PLLightService_IsConnected())
                    {
                        // Invoke marshals the update onto the label's UI thread.
                        connectState_Light.Invoke(new Action(() =>
                        {
                            connectState_Light.Text = resManager.GetString("connected");
                            connectState_Light.ForeColor = Color.Green;
                        }));
                    }
                    else if (!isConnecting)
                    {
                        // Raised before the 5-second sleep so ticks firing meanwhile skip this
                        // branch instead of starting a second reconnect.
                        isConnecting = true;
                        // Before the window exists there is no label to turn red; the reconnect
                        // starts all the same.
                        if (connectState_Light.IsHandleCreated)
                        {
                            connectState_Light.Invoke(new Action(() =>
                            {
                                connectState_Light.Text = resManager.GetString("unconnected");
                                connectState_Light.ForeColor = Color.Red;
                            }));
                        }
                        // Blocks only this tick's thread; the auto-reset timer keeps firing on
                        // other threads.
                        Thread.Sleep(5000);
                        Thread connectThread = new Thread(() =>
                        {
                            // Retries the connection once a second until it succeeds or clean() is
                            // called.
                            while (!isCleaning && !PLLightService_IsConnected()) 
                            {
                                PLLightService_Connection();
                                Thread.Sleep(1000);
                            }
                            // Cleared so a later disconnect can start a fresh reconnect sequence.
                            isConnecting = false;
                        });
                        connectThread.Start();
                    }
                }
            };
            t.Start();
        }

        /// <summary>
        /// Invoked from native code on an SDK thread; after clean() it returns at once.
        /// </summary>
        void callback(IntPtr dataPtr, int length)
        {
            if (isCleaning)
            {
                return;
            }
            // Same per-thread culture setup as the timer tick, since this runs off the UI thread.
            CultureInfo cul = new CultureInfo(Properties.Settings.Default.UserLanguage);
            System.Threading.Thread.CurrentThread.CurrentCulture = cul;
            System.Threading.Thread.CurrentThread.CurrentUICulture = cul;
            resManager = new ResourceManager("payloadSDK_C__.Language", typeof(global::payloadSDK_C__.Properties.Resources).Assembly);
            // Copies length bytes from native memory into a managed array; a length of 0 yields an
            // empty array.
            byte[] buffer = new byte[length];
            Marshal.Copy(dataPtr, buffer, 0, length);            
        }

        private void button_turnOnLight_Click(object sender, EventArgs e)
        {
            PLLightService_OpenLight(true);
            // Recorded after the call so the flash-off handler knows whether to relight.
            lightIsOpen = true;
        }

        private void button_turnOffLight_Click(object sender, EventArgs e)
        {
            PLLightService_OpenLight(false);
            lightIsOpen = false;
        }

        private void comboBox_frequency_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A non-string or null item matches no case, and then no frequency is sent.
            switch (comboBox_frequency.SelectedItem as string)
            {
                case "2Hz":
                    PLLightService_setFlashingFrequency(2);
                    break;
                case "5Hz":
                    PLLightService_setFlashingFrequency(5);
                    break;
                case "10Hz":
                    PLLightService_setFlashingFrequency(10);
                    break;
                case "15Hz":
                    PLLightService_setFlashingFrequency(15);
                    break;
            }
        }

        private void button_turnOnFlash_Click(object sender, EventArgs e)
        {
            PLLightService_startFlashing();
        }

        /// <summary>
        /// Sends "off", then sends "on" again only when the light was last switched on, leaving the
        /// light in its prior steady state.
        /// </summary>
        private void button_turnOffFlash_Click(object sender, EventArgs e)
        {
            PLLightService_OpenLight(false);
            if(lightIsOpen == true)
            {
                PLLightService_OpenLight(true);
            }
        }

        private void button_toCenter_Click(object sender, EventArgs e)
        {
            // Single call with no arguments; centring is done by the SDK.
            PLLightService_PTZToCenter();
        }

        private void button_toBottom_Click(object sender, EventArgs e)
        {
            // Pitch 90 with zero yaw and roll, passed as absolute angles rather than a speed.
            PLLightService_PTZCtrlByAngle(0, 90, 0);
        }

        private void trackBar_luminance_Scroll(object sender, EventArgs e)
        {
            // The trackbar's 0–100 value is sent unchanged; e.g. 75 sends 75 and shows "75%".
            PLLightService_LuminanceChange(trackBar_luminance.Value);
            label_luminanceText.Text = trackBar_luminance.Value.ToString() + "%";
        }

        private void trackBar_rotatingSpeed_Scroll(object sender, EventArgs e)
        {
            // Only stored; the new speed takes effect on the next arrow-button press. Values 0–90
            // fit in a short.
            rotatingSpeed = (short)trackBar_rotatingSpeed.Value;
            label_rotatingSpeedText.Text = rotatingSpeed.ToString() + "°/s";
        }

        private void button_left_MouseDown(object sender, MouseEventArgs e)
        {
            // With speed 30, sends yaw -30 and zero pitch and roll.
            PLLightService_PTZCtrlBySpeed((short)(-rotatingSpeed), 0, 0);
        }

        private void button_left_MouseUp(object sender, MouseEventArgs e)
        {
            // Zero on every axis stops the motion when the button is released; the other MouseUp
            // handlers do the same.
            PLLightService_PTZCtrlBySpeed(0, 0, 0);
        }

        private void button_up_MouseDown(object sender, MouseEventArgs e)
        {
            // Positive pitch at the current speed while the button is held.
            PLLightService_PTZCtrlBySpeed(0, rotatingSpeed, 0);
        }

        private void button_up_MouseUp(object sender, MouseEventArgs e)
        {
            PLLightService_PTZCtrlBySpeed(0, 0, 0);
        }

        private void button_right_MouseDown(object sender, MouseEventArgs e)
        {
            // Positive yaw at the current speed while the button is held.
            PLLightService_PTZCtrlBySpeed(rotatingSpeed, 0, 0);
        }

        private void button_right_MouseUp(object sender, MouseEventArgs e)
        {
            PLLightService_PTZCtrlBySpeed(0, 0, 0);
        }

        private void button_down_MouseDown(object sender, MouseEventArgs e)
        {
            // With speed 30, sends pitch -30.
            PLLightService_PTZCtrlBySpeed(0, (short)(-rotatingSpeed), 0);
        }

        private void button_down_MouseUp(object sender, MouseEventArgs e)
        {
            PLLightService_PTZCtrlBySpeed(0, 0, 0);
        }

        private void PLLightControl_Load(object sender, EventArgs e) // 更新界面文字
        {
            // Reapplies control texts for the current thread's culture name once the control
            // loads.
            LanguageManager.ApplyLanguage(this, Thread.CurrentThread.CurrentCulture.ToString());
        }  
    }
}
