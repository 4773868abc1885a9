/*
 * Shows a payload panel with a connection label, a safety checkbox and a launch button, all driven
 * by functions imported from payloadSDK.dll. The constructor checks the link once and starts a
 * 2-second timer. Each tick paints the label green while connected. Otherwise it paints the label
 * red, waits five seconds and starts a background thread that calls the connect function once a
 * second until the link is up or clean() has run. The isConnecting flag keeps later ticks from
 * starting a second loop, and the launch button sends its command only while the safety box is
 * ticked.
 */
using payloadSDK_C__.util;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

namespace payloadSDK_C__.control
{
    /// <summary>
    /// 捕获网子载荷类
    /// </summary>
    public partial class CaptureNetControl : MyUserControl
    {
        /// <summary>
        /// These are native entry points. IsConnected is polled by both the timer and the reconnect
        /// loop, Connection is repeated by the loop, and Launch is called once per accepted click.
        /// </summary>
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool CaptureNetService_IsConnected();
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool CaptureNetService_Connection();
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool CaptureNetService_Launch();

        /// <summary>
        /// Set by clean() on the UI thread and read by the timer and reconnect threads; volatile so
        /// those threads see the change on their next check.
        /// </summary>
        private volatile bool isCleaning = false;
        /// <summary>
        ///是否正在连接
        /// </summary>
        bool isConnecting = false;

        /// <summary>
        /// 资源管理器，用于处理多语言资源
        /// </summary>
        System.Resources.ResourceManager resManager = new System.Resources.ResourceManager("payloadSDK_C__.Language", typeof(payloadSDK_C__.Properties.Resources).Assembly);

        /// <summary>
        /// 构造函数
        /// </summary>
        public CaptureNetControl()
        {
            // The controls must exist before getConnectState, which writes connectState directly
            // when the device is already connected.
            InitializeComponent();
            getConnectState();

        }

        /// <summary>
        /// 控件清理函数
        /// </summary>

        public override void clean()
        {
            // Takes effect lazily: the next timer tick closes the timer, and the reconnect loop
            // exits at its next test.
            isCleaning = true;

        }

        /// <summary>
        /// 发射按钮处理函数
        /// </summary>

        private void button_launch_Click(object sender, EventArgs e)
        {

            // With the box clear, nothing is sent to the device and the user only gets the
            // localized warning.
            if (!checkBox_safetySwitch.Checked)
            {
                MessageBox.Show(resManager.GetString("need_open_safety_switch"));
                return;
            }
            // Launch answers false when the command did not reach the device.
            MessageBox.Show(resManager.GetString(CaptureNetService_Launch() ? "launch_command_executed" : "launch_command_failed"));
        }


        /// <summary>
        /// 获取串口及连接状态
        /// </summary>
        void getConnectState()
        {
            // Only the connected case is painted here; the designer already shows the red text,
            // and the timer handles reconnecting.
            if (CaptureNetService_IsConnected())
            {
                this.connectState.Text = resManager.GetString("connected");
                this.connectState.ForeColor = Color.Green;
            }
            // Fires every 2000 ms on pool threads, so every label update below goes through
            // Invoke.
            System.Timers.Timer timer = new System.Timers.Timer();
            timer.Interval = 2000;
            timer.AutoReset = true;
            timer.Enabled = true;
            timer.Elapsed += new System.Timers.ElapsedEventHandler((object sender, System.Timers.ElapsedEventArgs e) =>
            {
                if (isCleaning)
                {
                    timer.Close();
                    return;
                }
                // Pool threads do not carry the UI culture, so each tick sets this thread's
                // culture from the saved UserLanguage setting.
                System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo(Properties.Settings.Default.UserLanguage);
                System.Threading.Thread.CurrentThread.CurrentCulture = cultureInfo;
                System.Threading.Thread.CurrentThread.CurrentUICulture = cultureInfo;


                // 重新加载资源管理器的内容
                resManager = new System.Resources.ResourceManager("payloadSDK_C__.Language", typeof(payloadSDK_C__.Properties.Resources).Assembly);

                if (CaptureNetService_IsConnected())
                {
                    this.connectState.Invoke(new Action(() =>
                    {
                        this.connectState.Text = resManager.GetString("connected");
                        this.connectState.ForeColor = Color.Green;
                    }));
                    return;
                }
                else
                {
                    // A reconnect thread is already running, so later ticks stop here until it
                    // clears the flag.
                    if (isConnecting) {
                        return;
                    }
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
                    // Blocks this tick's pool thread for five seconds; ticks that fire meanwhile
                    // find isConnecting already set and return at once.
                    System.Threading.Thread.Sleep(5000);

                    //连接
                    Thread connectThread = new Thread(new ThreadStart(() =>
                    {
                        // Tries once per second. For example, if the third attempt succeeds, the
                        // loop ends about three seconds after starting, and the next tick turns
                        // the label green.
                        while (!(isCleaning || CaptureNetService_IsConnected()))
                        {
                            CaptureNetService_Connection();
                            Thread.Sleep(1000);
                        }
                        isConnecting = false;
                    }));
                    connectThread.Start();
                }
            });
            timer.Start();
        }

        /// <summary>
        /// load事件处理函数
        /// </summary>
        private void CaptureNetControl_Load(object sender, EventArgs e)
        {
            // Relabels the child controls for the current thread's culture once the control has
            // loaded.
            LanguageManager.ApplyLanguage(this, Thread.CurrentThread.CurrentCulture.ToString());
        }
    }
}
