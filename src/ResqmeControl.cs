/*
 * A panel that drives a two-slot device through the native payloadSDK. A one-second timer checks
 * the connection and restarts it when needed. A native callback sends status bytes that set the
 * labels and enable the launch buttons. The buttons and checkbox send launch and safety-switch
 * commands. The timer and the reconnect loop read updateTime, and the callback and that loop write
 * it. When it is more than 3 s old the panel shows unconnected, and when it is more than 10 s old
 * the SDK connection is dropped. clean sets isCleaning, which stops the timer, the reconnect loop
 * and the callback's work.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

namespace payloadSDK_C__.control
{
    public class ResqmeControl : MyUserControl
    {
        /// <summary>
        /// Volatile because the timer thread, the reconnect thread and the SDK's callback thread
        /// read it, while clean sets it from another thread.
        /// </summary>
        private volatile bool isCleaning = false;

        /// <summary>
        /// Stops a second reconnect thread from starting. A timer tick sets it, and the reconnect
        /// thread clears it when its loop ends.
        /// </summary>
        private bool isConnecting = false;

        /// <summary>
        /// Time of the last sign of life. The status callback and the reconnect loop refresh it,
        /// and each timer tick measures its age.
        /// </summary>
        private DateTime updateTime = DateTime.Now;

        /// <summary>
        /// The same object as this, set in the constructor. The timer and callback lambdas send
        /// their UI updates through its Invoke.
        /// </summary>
        private ResqmeControl thisControl;

        private CheckBox checkBox_safetySwitch;
        private Label connectState;
        private Label label_connectionStatus;
        private GroupBox groupBox_bullet_1;
        private Label label_state_1;
        private Label label_state1;
        private GroupBox groupBox_bullet_2;
        private Label label_state_2;
        private Label label_state2;
        private Button button_launch_1;
        private Button button_launch_2;
        private Button button_launch_all;
        private Label resqme_note;

        /// <summary>
        /// 破窗弹状态回调
        /// </summary>
        /// <param name="dataPtr"></param>
        /// <param name="length"></param>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void ResqmeStateCallback(IntPtr dataPtr, int length);

        #region 调用c++ dll中的函数

        /// <summary>
        /// 破窗弹是否已连接
        /// </summary>
        /// <returns></returns>
        [DllImport("payloadSDK.dll", EntryPoint = "ResqmeService_IsConnected", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool ResqmeService_IsConnected();

        /// <summary>
        /// 连接破窗弹
        /// </summary>
        /// <returns></returns>
        [DllImport("payloadSDK.dll", EntryPoint = "ResqmeService_Connection", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool ResqmeService_Connection();

        /// <summary>
        /// 断开连接
        /// </summary>
        [DllImport("payloadSDK.dll", EntryPoint = "ResqmeService_DisConnected", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ResqmeService_DisConnected();

        /// <summary>
        /// 发射破窗弹
        /// </summary>
        /// <param name="index">1为1号发射，2为2号发射，3为全发射</param>
        /// <returns></returns>
        [DllImport("payloadSDK.dll", EntryPoint = "ResqmeService_Launch", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ResqmeService_Launch(int index);

        /// <summary>
        /// 打开、关闭安全开关
        /// </summary>
        /// <param name="state">true为打开</param>
        [DllImport("payloadSDK.dll", EntryPoint = "ResqmeService_SafetySwitch", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ResqmeService_SafetySwitch(bool state);

        /// <summary>
        /// 获取破窗弹状态回调
        /// </summary>
        /// <param name="callback"></param>
        [DllImport("payloadSDK.dll", EntryPoint = "ResqmeService_RegisterCallback", CallingConvention = CallingConvention.Cdecl)]
        public static extern void ResqmeService_RegisterCallback(ResqmeStateCallback callback);

        #endregion

        private IContainer components = null;

        /// <summary>
        /// Kept in a field so the delegate handed to native code stays reachable and is not
        /// collected while the SDK can still call it.
        /// </summary>
        private ResqmeStateCallback _callback;
        /// <summary>
        /// Looks up localized strings in the Language resources. The timer and the callback rebuild
        /// it each time after setting the thread culture from UserLanguage.
        /// </summary>
        ResourceManager resManager = new ResourceManager("payloadSDK_C__.Language", typeof(Properties.Resources).Assembly);

        public ResqmeControl()
        {
            // The controls must exist before the timer and the callback run, since both write to
            // them.
            InitializeComponent();
            thisControl = this;
            getConnectState();
            _callback = new ResqmeStateCallback(resqmeStateCallback);
            // The field keeps the same delegate instance that is passed here, so it outlives this
            // call.
            ResqmeService_RegisterCallback(_callback);
        }

        /// <summary>
        /// 清理资源
        /// </summary>
        public override void clean()
        {
            // Only raises the flag. The timer closes on its next tick, the reconnect loop exits at
            // its next check, and callbacks return at once. The native registration is removed
            // only in Dispose.
            isCleaning = true;
        }

        #region 各种回调

        /// <summary>
        /// 获取UI界面状态的计时器
        /// </summary>
        private void getConnectState()
        {
            // A System.Timers.Timer without a SynchronizingObject raises Elapsed on thread-pool
            // threads, so every control change below goes through Invoke.
            System.Timers.Timer timer = new System.Timers.Timer();
            timer.Interval = 1000;//执行间隔时间,单位为毫秒
            timer.AutoReset = true;//设置是执行一次（false）还是一直执行(true)；
            timer.Enabled = true;//是否执行System.Timers.Timer.Elapsed事件；
            timer.Elapsed += new ElapsedEventHandler((object sender, ElapsedEventArgs e) =>
            {
                if (isCleaning)
                {
                    // Closes the timer from inside its own handler, on the first tick after clean.
                    timer.Close();
                    return;
                }
                // Set on every tick because each tick may run on a different pool thread, and each
                // needs the user's culture before the string lookups.
                CultureInfo culture = new CultureInfo(Properties.Settings.Default.UserLanguage);
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
                resManager = new ResourceManager("payloadSDK_C__.Language", typeof(Properties.Resources).Assembly);

                if (ResqmeService_IsConnected())
                {
                    // Example: the last report arrives at t=0. Ticks after t=3 s show unconnected
                    // in red, and a tick after t=10 s disconnects. updateTime is then reset, so a
                    // later tick sees IsConnected false and takes the reconnect branch.
                    if ((DateTime.Now - updateTime).TotalMilliseconds > 3000)//超时显示未连接
                    {
                        // Invoke blocks this pool thread until the UI thread has changed the
                        // label.
                        thisControl.Invoke(new Action(() =>
                        {
                            connectState.Text = resManager.GetString("unconnected");//"未连接";
                            connectState.ForeColor = System.Drawing.Color.Red;
                        }));
                    }
                    if ((DateTime.Now - updateTime).TotalMilliseconds > 10000)//超时断开连接
                    {
                        ResqmeService_DisConnected();
                        // The reset keeps the next tick from disconnecting again straight away.
                        updateTime = DateTime.Now;
                    }
                }
                else
                {
                    if (!isConnecting)
                    {
                        isConnecting = true;
                        // This sleep blocks the tick's pool thread for 5 s. Overlapping ticks
                        // fired meanwhile find isConnecting already true and skip this branch.
                        Thread.Sleep(5000);//有时候尚未断开连接，会连接失败，所以加个延时
                        Thread connectThread = new Thread(new ThreadStart(() =>
                        {
                            // Tries once a second until connected or cleaned. updateTime is
                            // refreshed before each attempt, so the timeout checks do not fire
                            // right after a connection succeeds.
                            while (!isCleaning && !ResqmeService_IsConnected())
                            {
                                updateTime = DateTime.Now;
                                ResqmeService_Connection();
                                Thread.Sleep(1000);
                            }
                            isConnecting = false;
                            // Gives a new connection a fresh 3 s before the timer shows it as
                            // unconnected.
                            updateTime = DateTime.Now;
                        }));
                        connectThread.Start();
                    }
                }
            });
            timer.Start();
        }

        /// <summary>
        /// 获取破窗弹状态的回调
        /// </summary>
        /// <param name="dataPtr"></param>
        /// <param name="length"></param>
        private void resqmeStateCallback(IntPtr dataPtr, int length)
        {
            // Runs on the thread the SDK calls from, so this and the flag checks below decide
            // whether any UI work is queued.
            if (isCleaning)
                return;
            CultureInfo culture = new CultureInfo(Properties.Settings.Default.UserLanguage);
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
            resManager = new ResourceManager("payloadSDK_C__.Language", typeof(Properties.Resources).Assembly);
            // Refreshed before the handle check, so a report still counts as liveness even when
            // nothing can be drawn.
            updateTime = DateTime.Now;
            // Reports before the window exists (or after it is gone) have nothing to show.
            if (!thisControl.IsHandleCreated)
                return;

            // Invoke waits for the UI thread, so the copy from dataPtr runs before this callback
            // returns to the SDK.
            thisControl.Invoke(new Action(() =>
            {
                byte[] byteArray = new byte[length];
                Marshal.Copy(dataPtr, byteArray, 0, length);
                // 检测到连接后
                connectState.Text = resManager.GetString("connected");//"已连接";
                connectState.ForeColor = System.Drawing.Color.Green;

                // While the safety switch is off, both slots show not detected. The launch buttons
                // keep whatever state they had.
                if (!checkBox_safetySwitch.Checked)
                {
                    label_state_1.Text = resManager.GetString("not_detected");//"未检测";
                    label_state_1.ForeColor = System.Drawing.Color.Red;
                    label_state_2.Text = resManager.GetString("not_detected");//"未检测";
                    label_state_2.ForeColor = System.Drawing.Color.Red;
                    return;
                }
                // Byte 3 holds slot 1's state and byte 4 holds slot 2's. A report shorter than
                // five bytes makes these indexes throw on the UI thread.
                updateState(1, byteArray[3]);
                updateState(2, byteArray[4]);


            }));
        }

        /// <summary>
        /// 处理状态的回调，更新界面
        /// </summary>
        /// <param name="index"></param>
        /// <param name="state"></param>
        private void updateState(int index, int state)
        {
            // 破窗弹的状态区域
            Label label_state;
            // 破窗弹的按钮
            Button button_launch;

            // 设置不同的弹状态
            if (index == 1)
            {
                label_state = this.label_state_1;
                button_launch = this.button_launch_1;
            }
            else if(index == 2)
            {
                label_state = this.label_state_2;
                button_launch = this.button_launch_2;
            }
            else
            {
                // Any index other than 1 or 2 updates slot 1's label and button.
                label_state = this.label_state_1;
                button_launch = this.button_launch_1;
            }

                // Only 0x00 enables the buttons. Values other than 0x00 to 0x02 leave the label and
                // button as they are.
                switch (state)
            {
                // 仓内
                case 0x00:
                    label_state.Text = resManager.GetString("in_the_warehouse");//"仓内";
                    label_state.ForeColor = Color.Green;
                    button_launch.Enabled = true;
                    // A loaded round can be launched with launch-all again.
                    button_launch_all.Enabled = true;
                    break;
                // 空
                case 0x01:
                    label_state.Text = resManager.GetString("empty");//"空";
                    label_state.ForeColor = Color.Red;
                    // An empty or stuck slot disables only its own button. Launch-all keeps its
                    // state until a later report.
                    button_launch.Enabled = false;
                    break;
                // 卡弹
                case 0x02:
                    label_state.Text = resManager.GetString("stuck");//"卡弹";
                    label_state.ForeColor = Color.Red;
                    button_launch.Enabled = false;
                    break;
            }
        }

        #endregion

        #region 各种按钮

        /// <summary>
        /// 发射1号弹
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_1_Click(object sender, EventArgs e)
        {
            // Disabled before the command is sent. It is enabled again only when a later report
            // gives 0x00 for this slot with the safety switch on.
            button_launch_1.Enabled = false;
            ResqmeService_Launch(1);
        }

        /// <summary>
        /// 发射2号弹
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_2_Click(object sender, EventArgs e)
        {
            button_launch_2.Enabled = false;
            // Same rule for slot 2: the button comes back only on a 0x00 report for byte 4.
            ResqmeService_Launch(2);
        }

        /// <summary>
        /// 全发射
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_all_Click(object sender, EventArgs e)
        {
            // All three are disabled. Launch-all comes back when either slot next reports 0x00.
            button_launch_1.Enabled = false;
            button_launch_2.Enabled = false;
            button_launch_all.Enabled = false;
            // Index 3 asks the SDK to launch both slots.
            ResqmeService_Launch(3);
        }

        /// <summary>
        /// 打开关闭开关
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_safetySwitch_CheckedChanged(object sender, EventArgs e)
        {
            // Sends the new checkbox state. While it is unchecked, the callback shows not detected
            // instead of reading the slot bytes.
            ResqmeService_SafetySwitch(checkBox_safetySwitch.Checked);
        }
        #endregion

        private void ResqmeControl_Load(object sender, EventArgs e)
        {
            // Passes the current thread's culture name so the controls' designer texts are
            // replaced when the panel loads.
            payloadSDK_C__.util.LanguageManager.ApplyLanguage(this, Thread.CurrentThread.CurrentCulture.ToString());
        }

        #region 自动生成的

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // The SDK no longer calls back into a disposed panel.
                ResqmeService_RegisterCallback(null);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The Chinese texts set here are defaults that the Load handler, the
        /// timer and the callback later overwrite with localized strings.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBox_safetySwitch = new System.Windows.Forms.CheckBox();
            this.connectState = new System.Windows.Forms.Label();
            this.label_connectionStatus = new System.Windows.Forms.Label();
            this.groupBox_bullet_1 = new System.Windows.Forms.GroupBox();
            this.button_launch_1 = new System.Windows.Forms.Button();
            this.label_state_1 = new System.Windows.Forms.Label();
            this.label_state1 = new System.Windows.Forms.Label();
            this.groupBox_bullet_2 = new System.Windows.Forms.GroupBox();
            this.button_launch_2 = new System.Windows.Forms.Button();
            this.label_state_2 = new System.Windows.Forms.Label();
            this.label_state2 = new System.Windows.Forms.Label();
            this.button_launch_all = new System.Windows.Forms.Button();
            this.resqme_note = new System.Windows.Forms.Label();
            this.groupBox_bullet_1.SuspendLayout();
            this.groupBox_bullet_2.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBox_safetySwitch
            // 
            this.checkBox_safetySwitch.AutoSize = true;
            this.checkBox_safetySwitch.Location = new System.Drawing.Point(12, 35);
            this.checkBox_safetySwitch.Name = "checkBox_safetySwitch";
            this.checkBox_safetySwitch.Size = new System.Drawing.Size(72, 16);
            this.checkBox_safetySwitch.TabIndex = 8;
            this.checkBox_safetySwitch.Text = "安全开关";
            this.checkBox_safetySwitch.UseVisualStyleBackColor = true;
            this.checkBox_safetySwitch.CheckedChanged += new System.EventHandler(this.checkBox_safetySwitch_CheckedChanged);
            // 
            // connectState
            // 
            this.connectState.AutoSize = true;
            this.connectState.ForeColor = System.Drawing.Color.Red;
            this.connectState.Location = new System.Drawing.Point(81, 10);
            this.connectState.Name = "connectState";
            this.connectState.Size = new System.Drawing.Size(41, 12);
            this.connectState.TabIndex = 7;
            this.connectState.Text = "未连接";
            // 
            // label_connectionStatus
            // 
            this.label_connectionStatus.AutoSize = true;
            this.label_connectionStatus.Location = new System.Drawing.Point(10, 10);
            this.label_connectionStatus.Name = "label_connectionStatus";
            this.label_connectionStatus.Size = new System.Drawing.Size(65, 12);
            this.label_connectionStatus.TabIndex = 6;
            this.label_connectionStatus.Text = "连接状态：";
            // 
            // groupBox_bullet_1
            // 
            this.groupBox_bullet_1.Controls.Add(this.button_launch_1);
            this.groupBox_bullet_1.Controls.Add(this.label_state_1);
            this.groupBox_bullet_1.Controls.Add(this.label_state1);
            this.groupBox_bullet_1.Location = new System.Drawing.Point(12, 61);
            this.groupBox_bullet_1.Name = "groupBox_bullet_1";
            this.groupBox_bullet_1.Size = new System.Drawing.Size(215, 100);
            this.groupBox_bullet_1.TabIndex = 9;
            this.groupBox_bullet_1.TabStop = false;
            this.groupBox_bullet_1.Text = "1号弹";
            // 
            // button_launch_1
            // 
            this.button_launch_1.Location = new System.Drawing.Point(8, 50);
            this.button_launch_1.Name = "button_launch_1";
            this.button_launch_1.Size = new System.Drawing.Size(75, 30);
            this.button_launch_1.TabIndex = 2;
            this.button_launch_1.Text = "发射";
            this.button_launch_1.UseVisualStyleBackColor = true;
            this.button_launch_1.Click += new System.EventHandler(this.button_1_Click);
            // 
            // label_state_1
            // 
            this.label_state_1.AutoSize = true;
            this.label_state_1.ForeColor = System.Drawing.Color.Red;
            this.label_state_1.Location = new System.Drawing.Point(53, 21);
            this.label_state_1.Name = "label_state_1";
            this.label_state_1.Size = new System.Drawing.Size(41, 12);
            this.label_state_1.TabIndex = 1;
            this.label_state_1.Text = "未检测";
            // 
            // label_state1
            // 
            this.label_state1.AutoSize = true;
            this.label_state1.Location = new System.Drawing.Point(6, 21);
            this.label_state1.Name = "label_state1";
            this.label_state1.Size = new System.Drawing.Size(41, 12);
            this.label_state1.TabIndex = 0;
            this.label_state1.Text = "状态：";
            // 
            // groupBox_bullet_2
            // 
            this.groupBox_bullet_2.Controls.Add(this.button_launch_2);
            this.groupBox_bullet_2.Controls.Add(this.label_state_2);
            this.groupBox_bullet_2.Controls.Add(this.label_state2);
            this.groupBox_bullet_2.Location = new System.Drawing.Point(12, 172);
            this.groupBox_bullet_2.Name = "groupBox_bullet_2";
            this.groupBox_bullet_2.Size = new System.Drawing.Size(215, 100);
            this.groupBox_bullet_2.TabIndex = 10;
            this.groupBox_bullet_2.TabStop = false;
            this.groupBox_bullet_2.Text = "2号弹";
            // 
            // button_launch_2
            // 
            this.button_launch_2.Location = new System.Drawing.Point(8, 49);
            this.button_launch_2.Name = "button_launch_2";
            this.button_launch_2.Size = new System.Drawing.Size(75, 30);
            this.button_launch_2.TabIndex = 4;
            this.button_launch_2.Text = "发射";
            this.button_launch_2.UseVisualStyleBackColor = true;
            this.button_launch_2.Click += new System.EventHandler(this.button_2_Click);
            // 
            // label_state_2
            // 
            this.label_state_2.AutoSize = true;
            this.label_state_2.ForeColor = System.Drawing.Color.Red;
            this.label_state_2.Location = new System.Drawing.Point(53, 21);
            this.label_state_2.Name = "label_state_2";
            this.label_state_2.Size = new System.Drawing.Size(41, 12);
            this.label_state_2.TabIndex = 3;
            this.label_state_2.Text = "未检测";
            // 
            // label_state2
            // 
            this.label_state2.AutoSize = true;
            this.label_state2.Location = new System.Drawing.Point(6, 21);
            this.label_state2.Name = "label_state2";
            this.label_state2.Size = new System.Drawing.Size(41, 12);
            this.label_state2.TabIndex = 2;
            this.label_state2.Text = "状态：";
            // 
            // button_launch_all
            // 
            this.button_launch_all.Location = new System.Drawing.Point(20, 322);
            this.button_launch_all.Name = "button_launch_all";
            this.button_launch_all.Size = new System.Drawing.Size(75, 30);
            this.button_launch_all.TabIndex = 11;
            this.button_launch_all.Text = "全部发射";
            this.button_launch_all.UseVisualStyleBackColor = true;
            this.button_launch_all.Click += new System.EventHandler(this.button_all_Click);
            // 
            // resqme_note
            // 
            this.resqme_note.Font = new System.Drawing.Font("宋体", 8F);
            this.resqme_note.Location = new System.Drawing.Point(13, 279);
            this.resqme_note.MaximumSize = new System.Drawing.Size(214, 40);
            this.resqme_note.Name = "resqme_note";
            this.resqme_note.Size = new System.Drawing.Size(214, 40);
            this.resqme_note.TabIndex = 12;
            this.resqme_note.Text = "注：打开安全开关后，才会检测破窗弹状态";
            // 
            // ResqmeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.resqme_note);
            this.Controls.Add(this.button_launch_all);
            this.Controls.Add(this.groupBox_bullet_2);
            this.Controls.Add(this.groupBox_bullet_1);
            this.Controls.Add(this.checkBox_safetySwitch);
            this.Controls.Add(this.connectState);
            this.Controls.Add(this.label_connectionStatus);
            this.Name = "ResqmeControl";
            this.Size = new System.Drawing.Size(241, 440);
            this.Load += new System.EventHandler(this.ResqmeControl_Load);
            this.groupBox_bullet_1.ResumeLayout(false);
            this.groupBox_bullet_1.PerformLayout();
            this.groupBox_bullet_2.ResumeLayout(false);
            this.groupBox_bullet_2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
