/*
 * Shows an emitter device's connection state from payloadSDK.dll and six launch buttons whose
 * caption and enabled state follow the SDK's status reports. The constructor registers a native
 * callback, checks the connection once and starts a 2 s timer. While connected, each tick marks
 * the label green and requests status. Otherwise, if no reconnect is running, the tick marks the
 * label red, waits 5 s and starts a thread that retries the connection. Status replies reach
 * emitterStatusCallback, which copies the bytes on the UI thread and passes bytes 3 to 8 to
 * updateButton. clean raises a flag that stops the timer, the reconnect loop and callback
 * handling.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Resources;
using System.Windows.Forms;
using System.Threading;
using System.Timers;
using System.Globalization;
using payloadSDK_C__.util;
using payloadSDK_C__.Properties;

namespace payloadSDK_C__.control
{
    public partial class EmitterControl : MyUserControl
    {
        /// <summary>
        /// Replaced on every timer tick and status callback, so a worker thread can swap it while a
        /// click handler reads it.
        /// </summary>
        ResourceManager resManager = new ResourceManager(
        "payloadSDK_C__.Language",
        typeof(payloadSDK_C__.Properties.Resources).Assembly);
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "EmitterService_IsConnected")]
        static extern bool EmitterService_IsConnected();
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "EmitterService_Connection")]
        static extern bool EmitterService_Connection();
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "EmitterService_Launch")]
        static extern void EmitterService_Launch(int index);
        /// <summary>
        /// The SDK keeps only the function pointer, so the delegate is also held in _callback;
        /// otherwise the garbage collector could collect it while native code can still call it.
        /// </summary>
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "EmitterService_RegisterCallback")]
        public static extern void EmitterService_RegisterCallback(EmitterStatusCallback callback);
        /// <summary>
        /// Receives a pointer to the native status bytes and their count; the bytes are copied out
        /// in emitterStatusCallback before they are read.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void EmitterStatusCallback(IntPtr dataPtr, int length);
        /// <summary>
        /// Returns nothing; the reply arrives later through the registered callback.
        /// </summary>
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "EmitterService_GetStatus")]
        static extern void EmitterService_GetStatus();

        /// <summary>
        /// Read from timer threads, the reconnect thread and the SDK's callback thread. Once set to
        /// true it is never reset.
        /// </summary>
        private volatile bool isCleaning = false;
        /// <summary>
        /// Lets at most one reconnect thread run: a timer tick sets it and the reconnect thread
        /// clears it when its loop ends.
        /// </summary>
        private bool isConnecting = false;
        /// <summary>
        /// Always this instance; the callback uses it to marshal onto the UI thread and to check
        /// whether the handle exists.
        /// </summary>
        private EmitterControl thisControl;

        private EmitterStatusCallback _callback;

        public EmitterControl()
        {
            InitializeComponent();
            thisControl = this;
            // Registered first, so the reply to the status request in getConnectState is received.
            _callback = new EmitterStatusCallback(emitterStatusCallback);
            EmitterService_RegisterCallback(_callback);
            getConnectState();
        }

        /// <summary>
        /// Nothing stops at once: the timer closes on its next tick, up to 2 s later, and the
        /// reconnect loop exits at its next check.
        /// </summary>
        public override void clean()
        {
            isCleaning = true;
        }

        private void getConnectState()
        {
            // This first check runs on the constructing thread, so the label can be set without
            // Invoke.
            if (EmitterService_IsConnected())
            {
                connectState.Text = this.resManager.GetString("connected");
                connectState.ForeColor = Color.Green;
                EmitterService_GetStatus();
            }
            // Enabled = true already starts the timer, so the later Start() has no further effect.
            // AutoReset makes it fire every 2 s on thread-pool threads.
            System.Timers.Timer timer = new System.Timers.Timer();
            timer.Interval = 2000;
            timer.AutoReset = true;
            timer.Enabled = true;
            timer.Elapsed += (sender, e) =>
            {
                if (isCleaning)
                {
                    // The timer is closed from inside its own Elapsed handler.
                    timer.Close();
                    return;
                }
                // Pool threads do not share the UI thread's culture, so it is set from the saved
                // language before any resource string is read.
                var culture = new CultureInfo(Settings.Default.UserLanguage);
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
                this.resManager = new ResourceManager(
                "payloadSDK_C__.Language",
                typeof(payloadSDK_C__.Properties.Resources).Assembly);
                if (EmitterService_IsConnected())
                {
                    connectState.Invoke(new Action(() =>
                    {
                        connectState.Text = this.resManager.GetString("connected");
                        connectState.ForeColor = Color.Green;
                    }));
                    // Requests a fresh report on every connected tick, which refreshes all six
                    // buttons every 2 s.
                    EmitterService_GetStatus();
                }
                else if (!isConnecting)
                {
                    // Set before the 5 s sleep, so ticks that fire meanwhile on other pool threads
                    // skip this branch instead of starting a second reconnect.
                    isConnecting = true;
                    // Before the window exists there is no label to turn red; the reconnect
                    // starts all the same.
                    if (connectState.IsHandleCreated)
                    {
                        connectState.Invoke(new Action(() =>
                        {
                            connectState.Text = this.resManager.GetString("unconnected");
                            connectState.ForeColor = Color.Red;
                        }));
                    }
                    Thread.Sleep(5000);
                    Thread connectThread = new Thread(new ThreadStart(() =>
                    {
                        // Calls Connection once a second and judges success only by IsConnected,
                        // ignoring Connection's return value. The loop ends when the device
                        // connects or clean is called.
                        while (!isCleaning && !EmitterService_IsConnected())
                        {
                            EmitterService_Connection();
                            Thread.Sleep(1000);
                        }
                        // Cleared so a later drop in the connection can start a new round of
                        // retries.
                        isConnecting = false;
                        return;
                    }));
                    connectThread.Start();
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Each launch handler checks the safety switch and unchecks it after sending, so every
        /// launch needs the switch checked again. Indexes are zero-based: button n sends n - 1.
        /// </summary>
        private void button_launch_1_Click(object sender, EventArgs e)
        {
            if (!checkBox_safetySwitch.Checked)
            {
                MessageBox.Show(this.resManager.GetString("need_open_safety_switch"));
                return;
            }
            EmitterService_Launch(0);
            checkBox_safetySwitch.Checked = false;
            MessageBox.Show(this.resManager.GetString("launch_command_executed"));
        }

        private void button_launch_3_Click(object sender, EventArgs e)
        {
            if (!checkBox_safetySwitch.Checked)
            {
                MessageBox.Show(this.resManager.GetString("need_open_safety_switch"));
                return;
            }
            EmitterService_Launch(2);
            checkBox_safetySwitch.Checked = false;
            MessageBox.Show(this.resManager.GetString("launch_command_executed"));
        }

        private void button_launch_5_Click(object sender, EventArgs e)
        {
            if (!checkBox_safetySwitch.Checked)
            {
                MessageBox.Show(this.resManager.GetString("need_open_safety_switch"));
                return;
            }
            EmitterService_Launch(4);
            checkBox_safetySwitch.Checked = false;
            MessageBox.Show(this.resManager.GetString("launch_command_executed"));
        }

        private void button_launch_2_Click(object sender, EventArgs e)
        {
            if (!checkBox_safetySwitch.Checked)
            {
                MessageBox.Show(this.resManager.GetString("need_open_safety_switch"));
                return;
            }
            EmitterService_Launch(1);
            checkBox_safetySwitch.Checked = false;
            MessageBox.Show(this.resManager.GetString("launch_command_executed"));
        }

        private void button_launch_4_Click(object sender, EventArgs e)
        {
            if (!checkBox_safetySwitch.Checked)
            {
                MessageBox.Show(this.resManager.GetString("need_open_safety_switch"));
                return;
            }
            EmitterService_Launch(3);
            checkBox_safetySwitch.Checked = false;
            MessageBox.Show(this.resManager.GetString("launch_command_executed"));
        }

        private void button_launch_6_Click(object sender, EventArgs e)
        {
            if (!checkBox_safetySwitch.Checked)
            {
                MessageBox.Show(this.resManager.GetString("need_open_safety_switch"));
                return;
            }
            EmitterService_Launch(5);
            checkBox_safetySwitch.Checked = false;
            MessageBox.Show(this.resManager.GetString("launch_command_executed"));
        }

        /// <summary>
        /// Runs on the SDK's calling thread and returns early once clean has been called.
        /// </summary>
        private void emitterStatusCallback(IntPtr dataPtr, int length)
        {
            if (isCleaning)
            {
                return;
            }
            var culture = new CultureInfo(Settings.Default.UserLanguage);
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
            this.resManager = new ResourceManager(
            "payloadSDK_C__.Language",
            typeof(payloadSDK_C__.Properties.Resources).Assembly);
            // Reports before the window exists (or after it is gone) have nothing to show.
            if (!thisControl.IsHandleCreated)
            {
                return;
            }
            // Invoke blocks until the delegate has run, so dataPtr is copied before this callback
            // returns to native code.
            thisControl.Invoke(new Action(() =>
            {
                byte[] data = new byte[length];
                Marshal.Copy(dataPtr, data, 0, length);
                // Bytes 3 to 8 feed buttons 1 to 6 (data[5] goes to button 3), so a report must
                // hold at least 9 bytes. Bytes 0 to 2 are not read.
                updateButton(1, data[3]);
                updateButton(2, data[4]);
                updateButton(3, data[5]);
                updateButton(4, data[6]);
                updateButton(5, data[7]);
                updateButton(6, data[8]);
            }));
        }

        /// <summary>
        /// Runs on the UI thread. An index outside 1 to 6 falls back to button 1. States 0, 2 and 3
        /// disable the button, and only state 1 enables it. Any other state leaves the button
        /// unchanged.
        /// </summary>
        void updateButton(int index, int state)
        {
            Button button;
            switch (index)
            {
                case 1:
                    button = button_launch_1; break;
                case 2:
                    button = button_launch_2; break;
                case 3:
                    button = button_launch_3; break;
                case 4:
                    button = button_launch_4; break;
                case 5:
                    button = button_launch_5; break;
                case 6:
                    button = button_launch_6; break;
                default:
                    button = button_launch_1;
                    break;
            }
            switch (state)
            {
                default:
                    break;
                case 0:
                    button.Enabled = false;
                    button.Text = this.resManager.GetString("empty");
                    break;
                case 1:
                    button.Enabled = true;
                    button.Text = this.resManager.GetString("launch");
                    break;
                case 2: //发射
                    button.Enabled = false;
                    button.Text = this.resManager.GetString("launching");
                    break;
                case 3: //卡住
                    button.Enabled = false;
                    button.Text = this.resManager.GetString("stuck");
                    break;
            }
        }

        /// <summary>
        /// Applies the thread's current culture to the child controls once the panel is loaded.
        /// </summary>
        private void EmitterControl_Load(object sender, EventArgs e)
        {
            LanguageManager.ApplyLanguage(this, Thread.CurrentThread.CurrentCulture.ToString());
        }
    }
}
