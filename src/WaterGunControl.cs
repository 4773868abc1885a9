/*
 * A WinForms panel that shows the connection and operating state of a water gun reported by a
 * native SDK, and lets the user switch its mode and rotate it left or right. The constructor
 * starts a one-second polling timer that sends heartbeats and watches how long it has been since
 * the last state report. It marks the link unconnected after 3 s, disconnects after 10 s, and when
 * the link is down starts a background thread that retries the connection. The SDK callback stores
 * the state, refreshes updateTime and marshals label and button changes onto the UI thread through
 * Invoke. clean() sets isCleaning, which stops the poller, the retry loop and any further callback
 * handling.
 */
using payloadSDK_C__.util;
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;
using System.Resources;
using System.Globalization;
using payloadSDK_C__.Properties;

namespace payloadSDK_C__.control
{
    public class WaterGunControl : MyUserControl
    {
        // 水枪服务回调函数，用于回传水枪状态、水枪位置状态
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void WaterGunServiceStateCallback(int state, int locationStatus);

        // 水枪状态判断标识
        volatile bool isCleaning = false;
        /// <summary>
        /// Set by the polling timer before a reconnect thread is started and cleared by that thread
        /// when its loop ends, so only one reconnect sequence runs at a time.
        /// </summary>
        bool isConnecting = false;
        // 当前控件            
        WaterGunControl thisControl;
        // 水枪服务回调函数接口
        WaterGunServiceStateCallback _callback;
        // 更新状态时间
        private DateTime updateTime = DateTime.Now;
        // 资源管理器
        private ResourceManager resManager = new ResourceManager("payloadSDK_C__.Language", typeof(Properties.Resources).Assembly);

        // 水枪状态
        int state = 0;

        // 向左旋转计时器
        System.Windows.Forms.Timer timer_left;
        // 向右旋转计时器
        System.Windows.Forms.Timer timer_right;

        #region dll引入
        // 获取事件执行器连接状态接口
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool WaterGunService_IsConnected();
        // 连接事件执行器接口
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool WaterGunService_Connection();
        // 断开事件执行器连接接口
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void WaterGunService_DisConnected();
        // 水枪向左旋转接口
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void WaterGunService_ToLeft();
        // 水枪向右旋转接口
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void WaterGunService_ToRight();
        // 水枪模式切换接口
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void WaterGunService_ModeSwitch();
        // 水枪状态回调，并注册状态接收接口
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void WaterGunService_RegisterCallback(WaterGunServiceStateCallback callback);
        // 事件执行器心跳接口
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void WaterGunService_Heartbeat();
        #endregion

        /// <summary>
        /// InitializeComponent must run before polling starts because the poller and the callback
        /// write to its labels. The delegate is kept in _callback so the garbage collector does not
        /// collect it while native code still holds the function pointer.
        /// </summary>
        public WaterGunControl()
        {
            InitializeComponent();
            thisControl = this;
            // 获取连接状态
            getConnectState();
            // 初始化水枪服务回调
            _callback = new WaterGunServiceStateCallback(waterGunServiceStateCallback);
            // 注册水枪服务回调接口
            WaterGunService_RegisterCallback(_callback);
        }

        /// <summary>
        /// 清除资源
        /// </summary>
        public override void clean()
        {
            // Only raises the flag: the poller closes its timer on its next tick, the reconnect
            // loop exits after its current sleep, and later callbacks return at once.
            isCleaning = true;
        }

        /// <summary>
        /// 获取连接状态
        /// </summary>
        private void getConnectState()
        {
            // 创建定时器
            System.Timers.Timer timer = new System.Timers.Timer();
            // 设置定时器的时间间隔（以毫秒为单位）
            timer.Interval = 1000;
            // 设置定时器是否为周期性的
            timer.AutoReset = true;
            // 启动定时器
            timer.Enabled = true;
            // 执行函数
            timer.Elapsed += (sender, e) =>
            {
                // Checked at the start of every tick, so the timer is closed at most about one
                // interval after clean() is called.
                if (isCleaning)
                {
                    // 关闭定时器
                    timer.Close();
                    return;
                }

                // 获取语言设置
                CultureInfo currentCulture = new CultureInfo(Settings.Default.UserLanguage);
                // 设置线程的语言
                Thread.CurrentThread.CurrentCulture = currentCulture;
                // 设置线程的本地化语言
                Thread.CurrentThread.CurrentUICulture = currentCulture;
                // 重新实例化资源管理器对象
                resManager = new ResourceManager("payloadSDK_C__.Language", typeof(Properties.Resources).Assembly);

                // 判断是已经连接
                if (WaterGunService_IsConnected())
                {
                    // 调用通知上层应用已连接该事件执行器
                    WaterGunService_Heartbeat();
                    // 如果3秒钟收不到水枪状态上报
                    if ((DateTime.Now - updateTime).TotalMilliseconds > 3000)
                    {
                        // 通知该事件执行器已断开，主程序收到此消息后判断该事件执行器未连接
                        thisControl.Invoke(new Action(() =>
                        {
                            // Invoke blocks this pool thread until the UI thread has applied the
                            // change. For example, with the last report at t=0, the tick at about
                            // t=3.5 s turns the label red, and each later tick repeats this while
                            // the silence lasts.
                            connectState.Text = resManager.GetString("unconnected");
                            connectState.ForeColor = System.Drawing.Color.Red;
                        }));
                    }
                    // 如果与该事件执行器连接上后超过10s未收到状态上报，则通知上层应用已断开与该事件执行器
                    if ((DateTime.Now - updateTime).TotalMilliseconds > 10000)
                    {
                        // Resetting updateTime after the disconnect means a link that stays silent
                        // is disconnected again only after another full 10 s. For example, the
                        // tick near t=10.2 s disconnects, and the next such check falls near t=20
                        // s.
                        WaterGunService_DisConnected();
                        // 重置最新更新时间
                        this.updateTime = DateTime.Now;
                    }
                }
                else
                {
                    // 已连接中途断掉连接
                    if (!isConnecting)
                    {
                        // Raised before the 5-second sleep. System.Timers.Timer keeps raising
                        // Elapsed on pool threads while this handler sleeps, and those overlapping
                        // ticks see the flag and skip this branch.
                        isConnecting = true;

                        // Before the window exists there is no label to turn red; the reconnect
                        // starts all the same.
                        if (thisControl.IsHandleCreated)
                        {
                            // Runs only when the handle exists, because Invoke needs a window
                            // handle to marshal onto.
                            thisControl.Invoke(new Action(() =>
                            {
                                connectState.Text = resManager.GetString("unconnected");
                                connectState.ForeColor = System.Drawing.Color.Red;
                            }));
                        }

                        // 休眠5秒钟
                        Thread.Sleep(5000);

                        // 创建线程进行重连操作
                        Thread connectThread = new Thread(() =>
                        {
                            // updateTime is refreshed on each attempt, so once the link comes up
                            // the 3 s and 10 s checks count from the last attempt rather than from
                            // the start of the outage.
                            while (!isCleaning && !WaterGunService_IsConnected())
                            {
                                // 重置最新更新时间
                                updateTime = DateTime.Now;
                                // 连接事件执行器
                                WaterGunService_Connection();
                                // 休眠1秒钟
                                Thread.Sleep(1000);
                            }
                            // Clearing the flag lets a later loss of connection start a new
                            // reconnect thread. The refreshed updateTime gives the new link a full
                            // 3 s to send its first report before it is shown as unconnected.
                            isConnecting = false;
                            // 更新最新更新时间
                            updateTime = DateTime.Now;
                        });
                        // The retry loop runs on its own thread, so the pool thread that handled
                        // this tick returns once the 5-second wait is over.
                        connectThread.Start();
                    }
                }
            };
            // 启动定时器
            timer.Start();
        }

        /// <summary>
        /// 水枪服务状态回调函数
        /// </summary>
        /// <param name="_state">水枪状态</param>
        /// <param name="_locationStatus">方位状态</param>
        private void waterGunServiceStateCallback(int _state, int _locationStatus)
        {
            // Reports that arrive after clean() are dropped before they touch the state field or
            // the UI.
            if (isCleaning)
            {
                return;
            }

            // Stored before Invoke. The switch below reads this field when the UI thread runs, and
            // the rotation handlers check it to decide whether rotation is allowed.
            this.state = _state;

            // 获取语言设置
            CultureInfo currentCulture = new CultureInfo(Settings.Default.UserLanguage);
            // 设置线程的语言
            Thread.CurrentThread.CurrentCulture = currentCulture;
            // 设置线程的本地化语言
            Thread.CurrentThread.CurrentUICulture = currentCulture;
            // 重新实例化资源管理器对象
            resManager = new ResourceManager("payloadSDK_C__.Language", typeof(Properties.Resources).Assembly);

            // 重置最新更新时间
            updateTime = DateTime.Now;

            // 通知事件执行器已连接，主程序收到此消息后判断该事件执行器已连接
            thisControl.Invoke(new Action(() =>
            {
                // 设置文本
                connectState.Text = resManager.GetString("connected");
                // 设置颜色
                connectState.ForeColor = System.Drawing.Color.Green;

                // 水枪当前状态（0准备中 1就绪 2自动模式执行中 3切换模式中 4手动模式 5已停止）
                switch (state)
                {
                    // While preparing, all three buttons are disabled, so no command can be issued
                    // until a later report arrives.
                    case 0: // 准备中
                        // 设置执行反馈文本
                        label_waterGun_state.Text = resManager.GetString("preparing");
                        // 设置颜色
                        label_waterGun_state.ForeColor = System.Drawing.Color.Red;

                        // 控制控件状态
                        button_modeSwitch.Enabled = false;
                        button_toLeft.Enabled = false;
                        button_toRight.Enabled = false;
                        break;
                    // Ready: only the mode button is usable, and its text is set for starting.
                    case 1: // 就绪
                        // 设置执行反馈文本
                        label_waterGun_state.Text = resManager.GetString("beReady");
                        // 设置颜色
                        label_waterGun_state.ForeColor = System.Drawing.Color.Green;

                        // 控制控件状态
                        button_modeSwitch.Enabled = true;
                        button_modeSwitch.Text = resManager.GetString("pulse_on");
                        button_toLeft.Enabled = false;
                        button_toRight.Enabled = false;
                        break;
                    // While automatic mode runs, the mode button stays enabled with a
                    // mode-switching caption, and rotation stays off.
                    case 2: // 自动模式执行中
                        // 设置执行反馈文本
                        label_waterGun_state.Text = resManager.GetString("autoMode");
                        // 设置颜色
                        label_waterGun_state.ForeColor = System.Drawing.Color.Green;

                        // 控制控件状态
                        button_modeSwitch.Enabled = true;
                        button_modeSwitch.Text = resManager.GetString("switching_modes");
                        button_toLeft.Enabled = false;
                        button_toRight.Enabled = false;
                        break;
                    // During a mode change, every button is disabled until the next report.
                    case 3: // 切换模式中
                        // 设置执行反馈文本
                        label_waterGun_state.Text = resManager.GetString("switching");
                        // 设置颜色
                        label_waterGun_state.ForeColor = System.Drawing.Color.Green;

                        // 控制控件状态
                        button_modeSwitch.Enabled = false;
                        button_toLeft.Enabled = false;
                        button_toRight.Enabled = false;
                        break;
                    // This is the only state that enables the rotation buttons, which matches the
                    // check against 4 in the MouseDown handlers.
                    case 4: // 手动模式执行中
                        // 设置执行反馈文本
                        label_waterGun_state.Text = resManager.GetString("manualMode");
                        // 设置颜色
                        label_waterGun_state.ForeColor = System.Drawing.Color.Green;

                        // 控制控件状态
                        button_modeSwitch.Enabled = true;
                        button_modeSwitch.Text = resManager.GetString("stop");
                        button_toLeft.Enabled = true;
                        button_toRight.Enabled = true;
                        break;
                    // Stopped has the same button layout as ready and differs only in the status
                    // text.
                    case 5: // 已停止
                        // 设置执行反馈文本
                        label_waterGun_state.Text = resManager.GetString("stopped");
                        // 设置颜色
                        label_waterGun_state.ForeColor = System.Drawing.Color.Green;

                        // 控制控件状态
                        button_modeSwitch.Enabled = true;
                        button_modeSwitch.Text = resManager.GetString("pulse_on");
                        button_toLeft.Enabled = false;
                        button_toRight.Enabled = false;
                        break;
                    // For any other value, the status label and buttons keep their previous
                    // settings, although the connection label above has already turned green.
                    default:
                        break;
                }

                // 水枪当前位置情况（0超出限制 1左边界 2右边界 3正常范围）
                switch (_locationStatus)
                {
                    // A left-boundary report stops a held left rotation even while the mouse
                    // button is still down.
                    case 1:// 左边界
                        timer_left?.Stop();
                        break;
                    // In the same way, a right-boundary report stops the right rotation timer. The
                    // timer may still be null if rotation was never used.
                    case 2:// 右边届
                        timer_right?.Stop();
                        break;
                    // Values 0 and 3 leave both timers alone, so rotation continues until the
                    // mouse button is released.
                    default:
                        break;
                }
            }));
        }

        /// <summary>
        /// 加载
        /// </summary>
        private void WaterGunControl_Load(object sender, EventArgs e)
        {
            // Applies localized text using the culture name of the UI thread when the panel loads.
            LanguageManager.ApplyLanguage(this, Thread.CurrentThread.CurrentCulture.ToString());
        }

        /// <summary>
        /// 模式切换
        /// </summary>
        private void button_modeSwitch_Click(object sender, EventArgs e)
        {
            // The safety checkbox must be ticked before any command is sent to the SDK.
            if (!checkBox_safetySwitch.Checked)
            {
                System.Windows.Forms.MessageBox.Show(resManager.GetString("need_open_safety_switch"));
                return;
            }
            // 水枪模式切换
            WaterGunService_ModeSwitch();
            // The button stays disabled with the executing caption until a later report resets it
            // for the new state. For example, a report of 2 re-enables it with the mode-switching
            // caption.
            button_modeSwitch.Text = resManager.GetString("executing");
            button_modeSwitch.Enabled = false;
        }

        /// <summary>
        /// 鼠标按下事件（向左）
        /// </summary>
        private void button_toLeft_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Both checks run on every press. The timer is created on the first press that passes
            // them; later presses reuse it and just restart it.
            if (!checkBox_safetySwitch.Checked)
            {
                System.Windows.Forms.MessageBox.Show(resManager.GetString("need_open_safety_switch"));
                return;
            }
            // Reads the last state stored by the callback. Any value other than 4 shows a message
            // and sends no rotation command.
            if (state != 4)
            {
                System.Windows.Forms.MessageBox.Show(resManager.GetString("notManualMode"));
                return;
            }
            // Created on the first accepted press, and the Tick handler is attached only at that
            // point. Attaching it on every press would add one more ToLeft call per tick for each
            // press.
            if (timer_left == null)
            {
                timer_left = new System.Windows.Forms.Timer();
                // At 100 ms, holding the button sends about ten left-rotation commands per second.
                timer_left.Interval = 100;

                timer_left.Tick += new EventHandler(OnTimedEvent);
            }
            timer_left.Start();

            void OnTimedEvent(Object source, EventArgs e1)
            {
                // A WinForms timer ticks on the UI thread, so the native call runs on the UI
                // thread.
                WaterGunService_ToLeft();
            }
        }

        /// <summary>
        /// 鼠标松开事件
        /// </summary>
        private void button_toLeft_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The timer is null until the first accepted press. Releasing after a rejected press
            // does nothing.
            timer_left?.Stop();
        }


        /// <summary>
        /// 鼠标按下事件（向右）
        /// </summary>
        private void button_toRight_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Both checks run on every press. The timer is created on the first press that passes
            // them; later presses reuse it and just restart it.
            if (!checkBox_safetySwitch.Checked)
            {
                System.Windows.Forms.MessageBox.Show(resManager.GetString("need_open_safety_switch"));
                return;
            }
            // Same manual-mode check as the left button, using the shared state field.
            if (state != 4)
            {
                System.Windows.Forms.MessageBox.Show(resManager.GetString("notManualMode"));
                return;
            }
            // Lazily created, with its handler attached once, just like the left timer.
            if (timer_right == null)
            {
                timer_right = new System.Windows.Forms.Timer();
                timer_right.Interval = 100;

                timer_right.Tick += new EventHandler(OnTimedEvent);
            }
            // Restarting an already running timer only resets its interval, so repeated presses do
            // not stack ticks.
            timer_right.Start();

            void OnTimedEvent(Object source, EventArgs e1)
            {
                WaterGunService_ToRight();
            }
        }

        /// <summary>
        /// 鼠标松开事件
        /// </summary>
        private void button_toRight_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Stops right rotation on release. Boundary reports in the callback can also stop it
            // earlier.
            timer_right?.Stop();
        }

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Clearing the registration stops the SDK from invoking _callback on a control that is
            // being disposed.
            if (disposing)
            {
                // The SDK no longer calls back into a disposed panel.
                WaterGunService_RegisterCallback(null);
            }
            // Base disposal runs last, after the designer components and the native registration
            // have been released.
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// The container for designer components. It stays null unless the designer adds any, which
        /// is why Dispose checks it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button button_modeSwitch;
        private System.Windows.Forms.Label label_waterGun_state;
        private System.Windows.Forms.Label label_state1;
        private System.Windows.Forms.CheckBox checkBox_safetySwitch;
        private System.Windows.Forms.Label connectState;
        private System.Windows.Forms.Label label_connectionStatus;
        private System.Windows.Forms.Label label_directionControl;
        private System.Windows.Forms.Button button_toLeft;
        private System.Windows.Forms.Button button_toRight;

        /// <summary>
        /// The rotation and mode buttons start disabled and the connection label starts red. The
        /// first state callback or poll tick then sets their real state.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_modeSwitch = new System.Windows.Forms.Button();
            this.label_waterGun_state = new System.Windows.Forms.Label();
            this.label_state1 = new System.Windows.Forms.Label();
            this.checkBox_safetySwitch = new System.Windows.Forms.CheckBox();
            this.connectState = new System.Windows.Forms.Label();
            this.label_connectionStatus = new System.Windows.Forms.Label();
            this.label_directionControl = new System.Windows.Forms.Label();
            this.button_toLeft = new System.Windows.Forms.Button();
            this.button_toRight = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button_modeSwitch
            // 
            this.button_modeSwitch.Enabled = false;
            this.button_modeSwitch.Location = new System.Drawing.Point(12, 96);
            this.button_modeSwitch.Name = "button_modeSwitch";
            this.button_modeSwitch.Size = new System.Drawing.Size(165, 30);
            this.button_modeSwitch.TabIndex = 20;
            this.button_modeSwitch.Text = "启动";
            this.button_modeSwitch.UseVisualStyleBackColor = true;
            this.button_modeSwitch.Click += new System.EventHandler(this.button_modeSwitch_Click);
            // 
            // label_waterGun_state
            // 
            this.label_waterGun_state.AutoSize = true;
            this.label_waterGun_state.ForeColor = System.Drawing.Color.Red;
            this.label_waterGun_state.Location = new System.Drawing.Point(57, 64);
            this.label_waterGun_state.Name = "label_waterGun_state";
            this.label_waterGun_state.Size = new System.Drawing.Size(53, 12);
            this.label_waterGun_state.TabIndex = 19;
            this.label_waterGun_state.Text = "正在准备";
            // 
            // label_state1
            // 
            this.label_state1.AutoSize = true;
            this.label_state1.Location = new System.Drawing.Point(10, 64);
            this.label_state1.Name = "label_state1";
            this.label_state1.Size = new System.Drawing.Size(41, 12);
            this.label_state1.TabIndex = 18;
            this.label_state1.Text = "状态：";
            // 
            // checkBox_safetySwitch
            // 
            this.checkBox_safetySwitch.AutoSize = true;
            this.checkBox_safetySwitch.Location = new System.Drawing.Point(12, 36);
            this.checkBox_safetySwitch.Name = "checkBox_safetySwitch";
            this.checkBox_safetySwitch.Size = new System.Drawing.Size(72, 16);
            this.checkBox_safetySwitch.TabIndex = 17;
            this.checkBox_safetySwitch.Text = "安全开关";
            this.checkBox_safetySwitch.UseVisualStyleBackColor = true;
            // 
            // connectState
            // 
            this.connectState.AutoSize = true;
            this.connectState.ForeColor = System.Drawing.Color.Red;
            this.connectState.Location = new System.Drawing.Point(81, 10);
            this.connectState.Name = "connectState";
            this.connectState.Size = new System.Drawing.Size(41, 12);
            this.connectState.TabIndex = 16;
            this.connectState.Text = "未连接";
            // 
            // label_connectionStatus
            // 
            this.label_connectionStatus.AutoSize = true;
            this.label_connectionStatus.Location = new System.Drawing.Point(10, 10);
            this.label_connectionStatus.Name = "label_connectionStatus";
            this.label_connectionStatus.Size = new System.Drawing.Size(65, 12);
            this.label_connectionStatus.TabIndex = 15;
            this.label_connectionStatus.Text = "连接状态：";
            // 
            // label_directionControl
            // 
            this.label_directionControl.AutoSize = true;
            this.label_directionControl.Location = new System.Drawing.Point(10, 141);
            this.label_directionControl.Name = "label_directionControl";
            this.label_directionControl.Size = new System.Drawing.Size(65, 12);
            this.label_directionControl.TabIndex = 21;
            this.label_directionControl.Text = "方向控制：";
            // 
            // button_toLeft
            // 
            this.button_toLeft.Enabled = false;
            this.button_toLeft.Location = new System.Drawing.Point(12, 170);
            this.button_toLeft.Name = "button_toLeft";
            this.button_toLeft.Size = new System.Drawing.Size(75, 30);
            this.button_toLeft.TabIndex = 22;
            this.button_toLeft.Text = "向左";
            this.button_toLeft.UseVisualStyleBackColor = true;
            this.button_toLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_toLeft_MouseDown);
            this.button_toLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_toLeft_MouseUp);
            // 
            // button_toRight
            // 
            this.button_toRight.Enabled = false;
            this.button_toRight.Location = new System.Drawing.Point(102, 170);
            this.button_toRight.Name = "button_toRight";
            this.button_toRight.Size = new System.Drawing.Size(75, 30);
            this.button_toRight.TabIndex = 23;
            this.button_toRight.Text = "向右";
            this.button_toRight.UseVisualStyleBackColor = true;
            this.button_toRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_toRight_MouseDown);
            this.button_toRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_toRight_MouseUp);
            // 
            // WaterGunControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.button_toRight);
            this.Controls.Add(this.button_toLeft);
            this.Controls.Add(this.label_directionControl);
            this.Controls.Add(this.button_modeSwitch);
            this.Controls.Add(this.label_waterGun_state);
            this.Controls.Add(this.label_state1);
            this.Controls.Add(this.checkBox_safetySwitch);
            this.Controls.Add(this.connectState);
            this.Controls.Add(this.label_connectionStatus);
            this.Name = "WaterGunControl";
            this.Size = new System.Drawing.Size(190, 216);
            this.Load += new System.EventHandler(this.WaterGunControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
