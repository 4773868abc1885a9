/*
 * Shows an extinguisher device's connection state and open/closed state from payloadSDK.dll and
 * sends an open command. A 1 s timer sends a heartbeat while connected. Each state report from the
 * callback stamps updateTime, and the timer uses that stamp to judge liveness. When the device is
 * disconnected and no reconnect is running, the timer waits 5 s and starts a thread that retries
 * the connection once a second. clean raises a flag that stops the timer, the reconnect loop and
 * callback handling.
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
    public partial class ExtinguisherControl : MyUserControl
    {
        /// <summary>
        /// Rebuilt on each timer tick and callback, after the thread culture is set from the saved
        /// language.
        /// </summary>
        ResourceManager resManager = new ResourceManager(
        "payloadSDK_C__.Language",
        typeof(payloadSDK_C__.Properties.Resources).Assembly);
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ExtinguisherService_IsConnected")]
        static extern bool ExtinguisherService_IsConnected();
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ExtinguisherService_Connection")]
        static extern bool ExtinguisherService_Connection();
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ExtinguisherService_DisConnected")]
        static extern void ExtinguisherService_DisConnected();
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ExtinguisherService_Operate")]
        static extern void ExtinguisherService_Operate(int operateType);
        /// <summary>
        /// The delegate is kept in _callback so the garbage collector cannot collect it while the
        /// SDK holds its pointer.
        /// </summary>
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ExtinguisherService_RegisterCallback")]
        public static extern void ExtinguisherService_RegisterCallback(ExtinguisherStateCallback callback);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void ExtinguisherStateCallback(int state);
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ExtinguisherService_Heartbeat")]
        static extern void ExtinguisherService_Heartbeat();

        private volatile bool isCleaning = false;
        private bool isConnecting = false;
        private ExtinguisherControl thisControl;
        /// <summary>
        /// Time of the last state report or reconnect. It is written by the callback, the timer and
        /// the reconnect thread.
        /// </summary>
        private DateTime updateTime = DateTime.Now;

        private ExtinguisherStateCallback _callback;
        public ExtinguisherControl()
        {
            InitializeComponent();
            thisControl = this;
            // The timer's first tick comes 1 s after start, so registering the callback afterwards
            // still precedes any timer work.
            getConnectState();
            _callback = new ExtinguisherStateCallback(extinguisherStateCallback);
            ExtinguisherService_RegisterCallback(_callback);
        }

        public override void clean()
        {
            isCleaning = true;
        }

        private void getConnectState()
        {
            System.Timers.Timer timer = new System.Timers.Timer();
            timer.Interval = 1000;
            timer.AutoReset = true;
            timer.Enabled = true;
            timer.Elapsed += (sender, e) =>
            {
                if (isCleaning)
                {
                    timer.Close();
                    return;
                }
                var culture = new CultureInfo(Settings.Default.UserLanguage);
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
                this.resManager = new ResourceManager(
                "payloadSDK_C__.Language",
                typeof(payloadSDK_C__.Properties.Resources).Assembly);
                if (ExtinguisherService_IsConnected())
                {
                    ExtinguisherService_Heartbeat();
                    // Example: with the last report at t = 0, the tick at 4 s turns the label red.
                    // The tick at 11 s forces a disconnect and resets the stamp. If the SDK then
                    // reports not connected, later ticks take the reconnect branch.
                    if ((DateTime.Now - updateTime).TotalMilliseconds > 3000)
                    {
                        thisControl.Invoke(new Action(() =>
                        {
                            connectState.Text = this.resManager.GetString("unconnected");
                            connectState.ForeColor = Color.Red;
                        }));
                    }
                    if ((DateTime.Now - updateTime).TotalMilliseconds > 10000)
                    {
                        ExtinguisherService_DisConnected();
                        // The reset keeps the 10 s rule from calling DisConnected again on every
                        // following tick.
                        updateTime = DateTime.Now;
                    }
                }
                else if (!isConnecting)
                {
                    // Set before the 5 s sleep, so overlapping ticks do not start a second
                    // reconnect thread.
                    isConnecting = true;
                    // Before the window exists there is no label to turn red; the reconnect
                    // starts all the same.
                    if (thisControl.IsHandleCreated)
                    {
                        thisControl.Invoke(new Action(() =>
                        {
                            connectState.Text = this.resManager.GetString("unconnected");
                            connectState.ForeColor = Color.Red;
                        }));
                    }
                    Thread.Sleep(5000);
                    Thread connectThread = new Thread(new ThreadStart(() =>
                    {
                        while (!isCleaning && !ExtinguisherService_IsConnected())
                        {
                            // Refreshed on each attempt and again after the loop. Otherwise the
                            // first tick after reconnecting would see the old silence, exceed 10 s
                            // and disconnect again.
                            updateTime = DateTime.Now;
                            ExtinguisherService_Connection();
                            System.Threading.Thread.Sleep(1000);
                        }
                        isConnecting = false;
                        updateTime = DateTime.Now;
                        return;
                    }));
                    connectThread.Start();
                }
            };
            timer.Start();
        }

        private void extinguisherStateCallback(int state)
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
            // Any report counts as a sign of life, whatever the state.
            updateTime = DateTime.Now;
            thisControl.Invoke(new Action(() =>
            {
                connectState.Text = this.resManager.GetString("connected");
                connectState.ForeColor = Color.Green;
                // Only state 0 means closed and re-enables the button; any other value means
                // opened.
                if (state == 0)
                {
                    label_extinguisher_state.Text = this.resManager.GetString("closed");
                    button_open.Enabled = true;
                }
                else
                {
                    label_extinguisher_state.Text = this.resManager.GetString("opened");
                    button_open.Enabled = false;
                }
            }));
        }

        private void button_open_Click(object sender, EventArgs e)
        {
            if (!checkBox_safetySwitch.Checked)
            {
                MessageBox.Show(this.resManager.GetString("need_open_safety_switch"));
                return;
            }
            // Sends operate type 1 and disables the button. It stays disabled until a report of
            // state 0 re-enables it.
            ExtinguisherService_Operate(1);
            button_open.Text = this.resManager.GetString("opening");
            button_open.Enabled = false;
            // The caption comes back 1 s later without holding the UI thread, so the opening
            // caption is shown meanwhile.
            System.Threading.Tasks.Task.Delay(1000).ContinueWith(t => thisControl.BeginInvoke(new Action(() =>
            {
                // Only the caption is restored, from the resource key "button_open.Text". The
                // enabled state is left to the callback.
                button_open.Text = this.resManager.GetString("button_open.Text");
            })));
        }

        /// <summary>
        /// Applies the thread's current culture to the child controls once the panel is loaded.
        /// </summary>
        private void ExtinguisherControl_Load(object sender, EventArgs e)
        {
            LanguageManager.ApplyLanguage(this, Thread.CurrentThread.CurrentCulture.ToString());
        }
    }
}
