/*
 * Shows whether the native gripper service is connected, reconnects in the background while it is
 * not, and sends grab and release commands from its two buttons. The constructor shows the state
 * once, then starts a two-second System.Timers.Timer whose ticks run on pool threads, so label
 * changes go through Invoke. A tick that finds the service disconnected, with no reconnect already
 * running, turns the label red, waits five seconds and starts a thread that tries to connect once
 * a second. Calling clean ends both the polling and that loop.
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
    public partial class GripperControl : MyUserControl
    {
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool GripperService_IsConnected();
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool GripperService_Connection();
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool GripperService_Grab();
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool GripperService_Release();
        /// <summary>
        /// Set by clean and read from the timer and reconnect threads; once true, the next tick
        /// closes the timer and the reconnect loop exits.
        /// </summary>
        private volatile bool isCleaning = false;
        /// <summary>
        /// Set by a tick before it starts a reconnect thread, and cleared by that thread when its
        /// loop ends, so only one reconnect runs at a time.
        /// </summary>
        private bool isConnecting = false;
        ResourceManager resManager = new ResourceManager("payloadSDK_C__.Language", typeof(Properties.Resources).Assembly);

        public GripperControl()
        {
            InitializeComponent();
            getConnectState();
        }

        public override void clean()
        {
            isCleaning = true;
        }
        /// <summary>
        /// A connected service turns the label green at once; a disconnected one keeps the
        /// designer's red text until the first tick.
        /// </summary>
        private void getConnectState()
        {
            if (GripperService_IsConnected())
            {
                this.connectState.Text = resManager.GetString("connected");
                this.connectState.ForeColor =Color.Green;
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
                Console.WriteLine("连接状态：" + GripperService_IsConnected().ToString());
                // Ticks run on pool threads, so each tick sets its own thread's culture from the
                // saved user language and rebuilds the resource manager, so the looked-up texts
                // follow the current setting.
                CultureInfo ci = new CultureInfo(Properties.Settings.Default.UserLanguage);
                Thread.CurrentThread.CurrentCulture = ci;
                Thread.CurrentThread.CurrentUICulture = ci;
                resManager = new ResourceManager("payloadSDK_C__.Language", typeof(Properties.Resources).Assembly);
                if (GripperService_IsConnected())
                {
                    this.connectState.Invoke(new Action(() =>
                    {
                        this.connectState.Text = resManager.GetString("connected");
                        this.connectState.ForeColor =Color.Green;
                    }));
                }
                else
                {
                    if (!isConnecting)
                    {
                        isConnecting = true;
                        // Before the window exists there is no label to turn red; the reconnect
                        // starts all the same.
                        if (this.connectState.IsHandleCreated)
                        {
                            this.connectState.Invoke(new Action(() =>
                            {
                                this.connectState.Text = resManager.GetString("unconnected");
                                this.connectState.ForeColor = Color.Red;
                            }));
                        }
                        // Blocks this tick's thread for five seconds; with AutoReset, later ticks
                        // still fire meanwhile and skip the reconnect because isConnecting is set.
                        Thread.Sleep(5000);
                        Thread connectThread = new Thread(() =>
                        {
                            // Each pass tries to connect, then waits one second, until the service
                            // reports connected or clean has been called.
                            while (!isCleaning && !GripperService_IsConnected())
                            {
                                GripperService_Connection();
                                Thread.Sleep(1000);
                            }
                            isConnecting = false;
                        });
                        connectThread.Start();
                    }
                }
            };
            t.Start();
        }

        private void button_grap_Click(object sender, EventArgs e)
        {
            GripperService_Grab();
        }

        private void button_release_Click(object sender, EventArgs e)
        {
            GripperService_Release();
        }

        private void GripperControl_Load(object sender, EventArgs e)
        {
            LanguageManager.ApplyLanguage(this, Thread.CurrentThread.CurrentCulture.ToString());
        }
    }
}
