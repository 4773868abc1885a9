/*
 * Drives a hose payload through payloadSDK.dll: two buttons send release and detachment commands
 * while the safety box is ticked, and a label shows whether the device is live. The SDK reports
 * state through a registered callback, which stamps updateTime and paints the label green. A
 * one-second timer sends a heartbeat while connected, turns the label red when no report has
 * arrived for over 3 s, and forces a disconnect after 10 s. When the SDK reports no connection,
 * the timer starts one background reconnect loop guarded by isConnecting. clean() sets isCleaning,
 * which stops the timer, the loop and the callback's UI work.
 */
using payloadSDK_C__.util;
using System;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

namespace payloadSDK_C__.control
{
    /// <summary>
    /// 水带管理子载荷类
    /// </summary>
    public partial class WaterBranchControl : MyUserControl
    {
        /// <summary>
        /// 水带服务状态
        /// </summary>
        /// <param name="dataPtr">状态数据</param>
        /// <param name="length">数据长度</param>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void WaterBranchServiceStateCallback(IntPtr dataPtr, int length);

        /// <summary>
        /// Heartbeat is sent on every connected tick, while DisConnected is called only after more
        /// than 10 s without a state report.
        /// </summary>
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool WaterBranchService_IsConnected();
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool WaterBranchService_Connection();
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void WaterBranchService_DisConnected();
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void WaterBranchService_HoseRelease(int operateType);
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void WaterBranchService_HoseDetachment(int operateType);
        /// <summary>
        /// Called with the instance delegate in the constructor and with null from Dispose.
        /// </summary>
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void WaterBranchService_RegisterCallback(WaterBranchServiceStateCallback callback);
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void WaterBranchService_Heartbeat();



        /// <summary>
        /// Written by clean() on the UI thread and read by the timer, the reconnect thread and the
        /// SDK callback; volatile so each of them sees the change on its next check.
        /// </summary>
        private volatile bool isCleaning = false;
        /// <summary>
        ///是否正在连接
        /// </summary>
        bool isConnecting = false;
        /// <summary>
        /// 此控件
        /// </summary>
        WaterBranchControl thisControl;
        /// <summary>
        /// 状态监听回调
        /// </summary>
        WaterBranchServiceStateCallback _callback;
        /// <summary>
        /// 上一次更新时间
        /// </summary>
        DateTime updateTime = DateTime.Now;

        /// <summary>
        /// 资源管理器，用于处理多语言资源
        /// </summary>
        System.Resources.ResourceManager resManager = new System.Resources.ResourceManager("payloadSDK_C__.Language", typeof(payloadSDK_C__.Properties.Resources).Assembly);


        /// <summary>
        /// 构造函数
        /// </summary>
        public WaterBranchControl()
        {
            // The controls must exist before the timer or the callback can touch connectState.
            InitializeComponent();
            // thisControl is the target of every Invoke below, so it is assigned before the timer
            // starts and before the callback is registered.
            thisControl= this;
            getConnectState();
            // Stored in _callback so the delegate stays reachable while the native side holds a
            // pointer to it. A delegate passed only inline could be collected while the SDK still
            // calls it.
            _callback = new WaterBranchServiceStateCallback(waterBranchServiceStateCallback);
            WaterBranchService_RegisterCallback(_callback);
        
        }

        /// <summary>
        /// 控件清理函数
        /// </summary>
        public override void clean()
        {
            // Takes effect lazily: the next tick closes the timer, the reconnect loop exits at its
            // next test, and later callbacks return at once.
            isCleaning = true;

        }


        /// <summary>
        /// 获取串口连接状态
        /// </summary>
        void getConnectState()  
        {
            // Ticks every 1000 ms on pool threads. The 3 s and 10 s thresholds are measured
            // against updateTime, so they take effect at about the fourth and eleventh silent
            // tick.
            System.Timers.Timer timer = new System.Timers.Timer();
            timer.Interval = 1000;
            timer.AutoReset = true;
            timer.Enabled = true;
            timer.Elapsed += new System.Timers.ElapsedEventHandler((object sender, System.Timers.ElapsedEventArgs e) =>
            {
                // Closing the timer from inside its own handler stops further ticks once clean()
                // has run.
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
                if (WaterBranchService_IsConnected())
                {
                    //在当前时间大于updateTime + 3s时，提示断连
                    TimeSpan timeSpan= DateTime.Now - updateTime;//两时间差
                    // The heartbeat goes out on every connected tick, whether or not the device
                    // has reported recently.
                    WaterBranchService_Heartbeat();
                    // For example, with the last report at t = 0, the ticks at 1 s to 3 s leave
                    // the label alone. The tick at about 4 s (span over 3000 ms) paints it red,
                    // and only a later callback turns it green again.
                    if (timeSpan.TotalMilliseconds > 3000)
                    {
                        thisControl.Invoke(new Action(() =>
                        {
                            this.connectState.Text = resManager.GetString("unconnected");
                            this.connectState.ForeColor = Color.Red ;
                        }));
                        
                    }


                    // After more than 10 s of silence the link is dropped and updateTime is reset,
                    // so the disconnect is not repeated on every following tick.
                    if (timeSpan.TotalMilliseconds > 10000)
                    {
                        WaterBranchService_DisConnected();
                        updateTime = DateTime.Now;
                    }
                }
                else
                {
                    // Only one reconnect thread runs at a time; ticks stop here until it clears
                    // the flag.
                    if (isConnecting) {
                        return;
                    }
                    isConnecting = true;
                    // Before the window exists there is no label to turn red; the reconnect
                    // starts all the same.
                    if (thisControl.IsHandleCreated)
                    {
                        thisControl.Invoke(new Action(() =>
                        {
                            this.connectState.Text = resManager.GetString("unconnected");
                            this.connectState.ForeColor = Color.Red;
                        }));
                    }
                    // Blocks this tick's pool thread for five seconds; ticks that fire meanwhile
                    // find isConnecting set and return at once.
                    Thread.Sleep(5000);

                    //连接
                    Thread connectThread = new Thread(new ThreadStart(() =>
                    {
                        // Tries once per second until the SDK reports a connection or clean() has
                        // run.
                        while (!(isCleaning|| WaterBranchService_IsConnected()))
                        {
                            // Stamping updateTime on each attempt keeps the time spent
                            // reconnecting out of the silence count.
                            updateTime = DateTime.Now;
                            WaterBranchService_Connection();
                            Thread.Sleep(1000);
                        }
                        isConnecting = false;
                        // Stamped again when the loop ends, so the 3 s and 10 s thresholds count
                        // from the moment the link came back.
                        updateTime = DateTime.Now;
                    }));
                    connectThread.Start();
                }
            });
            timer.Start();
        }

        /// <summary>
        /// 水带状态回调函数
        /// </summary>
        /// <param name="dataPtr"></param>
        /// <param name="length"></param>
        private void waterBranchServiceStateCallback(IntPtr dataPtr, int length)
        {
            // After clean(), a report is ignored: updateTime is not refreshed and the label is
            // left as it is.
            if (isCleaning)
            {
                return;
            }
            System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo(Properties.Settings.Default.UserLanguage);
            System.Threading.Thread.CurrentThread.CurrentCulture = cultureInfo;
            System.Threading.Thread.CurrentThread.CurrentUICulture = cultureInfo;


            // 重新加载资源管理器的内容
            resManager = new System.Resources.ResourceManager("payloadSDK_C__.Language", typeof(payloadSDK_C__.Properties.Resources).Assembly);
            // Any report, whatever its content, counts as a sign of life for the timer's 3 s and
            // 10 s checks.
            updateTime = DateTime.Now;
            //此部分为更新连接状态
            thisControl.Invoke(new Action(() =>
            {
                // The copy runs inside the synchronous Invoke, so the callback does not return to
                // the SDK before the bytes at dataPtr are read; a length of 0 gives an empty
                // array.
                byte[] bytes = new byte[length];
                Marshal.Copy(dataPtr, bytes, 0, length);
                // The label turns green on every report; only the timer turns it red again.
                connectState.Text = resManager.GetString("connected");
                connectState.ForeColor = Color.Green;
            }));

        }

        /// <summary>
        /// load事件处理函数
        /// </summary>
        private void WaterBranchControl_Load(object sender, EventArgs e)
        {
            // Relabels the child controls for the current thread's culture once the control has
            // loaded.
            LanguageManager.ApplyLanguage(this, Thread.CurrentThread.CurrentCulture.ToString());
        }

        /// <summary>
        /// 释放水带
        /// </summary>
        private void button_releaseHose_Click(object sender, EventArgs e)
        {      

            // With the box clear, no command is sent and only the localized warning appears.
            if (!checkBox_safetySwitch.Checked)
            {
                MessageBox.Show(resManager.GetString("need_open_safety_switch"));
                return;
            }
      
            // The command is sent before the button is locked. The button then stays disabled for
            // a fixed 3 s, whatever the device does.
            WaterBranchService_HoseRelease(1);
            button_releaseHose.Enabled = false;
            button_releaseHose.Text = resManager.GetString("executing");
            // A background thread holds the 3 s wait so the UI thread stays responsive.
            Thread thread = new Thread(new ThreadStart(() =>
            {
                Thread.Sleep(3000);
                // A window closed meanwhile has no button left to restore.
                if (!thisControl.IsHandleCreated)
                {
                    // Without a handle, Invoke has no window to marshal to, so the thread simply
                    // ends.
                    return;
                }
                thisControl.Invoke(new Action(() =>
                {
                    // The normal caption is read from the resource key named after the button's
                    // Text property.
                    button_releaseHose.Text = resManager.GetString("button_releaseHose.Text");
                    button_releaseHose.Enabled = true;
                }));
            }));
            thread.Start();
        }

        /// <summary>
        /// 水带脱困
        /// </summary>
        private void button_detach_Click(object sender, EventArgs e)
        {
      
            if (!checkBox_safetySwitch.Checked)
            {
                MessageBox.Show(resManager.GetString("need_open_safety_switch"));
                return;
            }
      
            // Same pattern as the release button: send the command, lock the button for 3 s on a
            // background thread, then restore its caption and enabled state.
            WaterBranchService_HoseDetachment(1);
            button_detach.Enabled = false;
            button_detach.Text = resManager.GetString("executing");
            Thread thread = new Thread(new ThreadStart(() =>
            {
                Thread.Sleep(3000);
                // A window closed meanwhile has no button left to restore.
                if (!thisControl.IsHandleCreated)
                {
                    return;
                }
                thisControl.Invoke(new Action(() =>
                {
                    // The caption comes back from the resource key named after this button's Text
                    // property.
                    button_detach.Text = resManager.GetString("button_detach.Text");
                    button_detach.Enabled = true;


                }));
            }));
            thread.Start();
        }
    }
}
