/*
 * Runs a WinForms panel that drives a slow-descent device through native functions in
 * payloadSDK.dll. The constructor builds the controls, starts a one-second timer that watches the
 * link, and registers a native callback whose status reports refresh the labels through Invoke and
 * stamp updateTime. The timer marks the link unconnected when the last report is over three
 * seconds old and forces a disconnect after ten. While the device is not connected, a background
 * thread keeps retrying the connection. Button handlers require the safety checkbox, clamp the
 * typed speed or length, and send action or emergency commands; clean() sets isCleaning, which
 * winds down the timer, the retry loop and callback handling.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using payloadSDK_C__.control;
using payloadSDK_C__.Properties;
using payloadSDK_C__.util;

namespace payloadSDK_C__.control
{
    public class SlowDescentDeviceControl : MyUserControl
    {
        /// <summary>
        /// Signature the native side uses to push a status report: a pointer to the raw bytes and
        /// their count, which are copied out inside slowDescentDeviceCallback before use.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void SlowDescentDeviceCallback(IntPtr dataPtr, Int32 length);

        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool SlowDescentDeviceService_IsConnected();
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool SlowDescentDeviceService_Connection();
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool SlowDescentDeviceService_DisConnected();
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void SlowDescentDeviceService_Enable(bool flag);
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void SlowDescentDeviceService_EmergencyControl(int command);
        /// <summary>
        /// The first argument is liftingMethod, which is 1 in speed mode and 0 in length mode; the
        /// second is the encoded speed or length built by the button handlers.
        /// </summary>
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void SlowDescentDeviceService_actionControl(int mode, int speedOrLength);
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SlowDescentDeviceService_RegisterCallback(SlowDescentDeviceCallback callback);

        /// <summary>
        /// Starts at 1 to match radioButton_bySpeed, which the designer checks before its
        /// CheckedChanged handler is attached.
        /// </summary>
        private int liftingMethod = 1;

        /// <summary>
        /// Volatile because the timer thread, the retry thread and the native callback thread all
        /// read it after the UI calls clean().
        /// </summary>
        private volatile bool isCleaning = false;

        /// <summary>
        /// Set by the timer tick that starts the retry thread and cleared by that thread when it
        /// ends, so later ticks do not start a second loop.
        /// </summary>
        private bool isConnecting = false;

        private ResourceManager resManager = new ResourceManager("payloadSDK_C__.Language", typeof(Properties.Resources).Assembly);

        /// <summary>
        /// Time of the last status report or connection attempt. It starts at DateTime's default,
        /// so if the device already reports connected on the first tick, the three-second and
        /// ten-second checks both fire on that tick.
        /// </summary>
        private DateTime updateTime;

        /// <summary>
        /// Used inside lambdas that run on worker threads to reach Invoke and IsHandleCreated.
        /// </summary>
        private SlowDescentDeviceControl thisControl;

        /// <summary>
        /// Kept in a field so the delegate stays reachable while the native side holds its function
        /// pointer; a collected delegate would leave native code calling into freed memory.
        /// </summary>
        private SlowDescentDeviceCallback _callback;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel emergent_contrl;
        private System.Windows.Forms.Button mReleaseEmergency;
        private System.Windows.Forms.Panel mBtnLengthContrl;
        private System.Windows.Forms.Button mBtnPulseOn;
        private System.Windows.Forms.Button mBtnFusing;
        private System.Windows.Forms.Button mBtnEmergencyStop;
        private System.Windows.Forms.Button mBtnStop;
        private System.Windows.Forms.Button mBtnDecline;
        private System.Windows.Forms.Button mBtnRise;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox mLengthEditText;
        private System.Windows.Forms.Label label_targetLength;
        private System.Windows.Forms.RadioButton radioButton_byLength;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox mSpeedEditText;
        private System.Windows.Forms.RadioButton radioButton_bySpeed;
        private System.Windows.Forms.Label currentLocation;
        private System.Windows.Forms.Label label_location;
        private System.Windows.Forms.Label currentLineLength;
        private System.Windows.Forms.Label label_currentLength;
        private System.Windows.Forms.CheckBox safetySwitch_slowDescent;
        private System.Windows.Forms.Label connectState;
        private System.Windows.Forms.Label label_connectionStatus;
        private System.Windows.Forms.GroupBox groupBox_operatingMode;
        private System.Windows.Forms.Label label1;

        public SlowDescentDeviceControl()
        {
            // Controls must exist before the timer and the callback start, because both write to
            // them from other threads.
            InitializeComponent();
            thisControl = this;
            getConnectState();

            //进入注册回调函数
            _callback = new SlowDescentDeviceCallback(slowDescentDeviceCallback);
            SlowDescentDeviceService_RegisterCallback(_callback);
        }
        /// <summary>
        /// Only raises the flag: the timer closes itself on its next tick, the retry loop stops at
        /// its next check, and later callbacks return at once; the callback stays registered until
        /// Dispose.
        /// </summary>
        public override void clean()
        {
            isCleaning = true;
        }

        private void getConnectState()
        {
            // Elapsed runs on thread-pool threads, so each tick sets the culture itself before
            // reading localized strings.
            System.Timers.Timer timer = new System.Timers.Timer();
            timer.Interval = 1000;
            timer.AutoReset = true;
            timer.Enabled = true;
            timer.Elapsed += (object sender, ElapsedEventArgs e) =>
            {
                if (isCleaning)
                {
                    // Closing from inside the handler stops further ticks, so the timer ends one
                    // tick after clean().
                    timer.Close();
                }
                else
                {
                    // ResourceManager.GetString without a culture reads the thread's
                    // CurrentUICulture, so this keeps the labels in the user's chosen language on
                    // pool threads.
                    CultureInfo cul = new CultureInfo(Settings.Default.UserLanguage);
                    Thread.CurrentThread.CurrentCulture = cul;
                    Thread.CurrentThread.CurrentUICulture = cul;
                    resManager = new ResourceManager("payloadSDK_C__.Language", typeof(Resources).Assembly);//重新绑定资源文件s
                    if (SlowDescentDeviceService_IsConnected())
                    {
                        // Example: if the last report came at t, a tick at t+4 s turns the label
                        // red; a tick at t+11 s also forces a disconnect and resets updateTime, so
                        // the next forced disconnect waits another ten seconds.
                        if ((DateTime.Now - updateTime).TotalMilliseconds > 3000)
                        {
                            thisControl.Invoke(new Action(delegate
                            {
                                connectState.Text = resManager.GetString("unconnected");
                                connectState.ForeColor = Color.Red;
                            }));
                        }
                        if ((DateTime.Now - updateTime).TotalMilliseconds > 10 * 1000)
                        {
                            SlowDescentDeviceService_DisConnected();
                            updateTime = DateTime.Now;
                        }
                    }
                    else
                    {
                        if (!isConnecting)
                        {
                            isConnecting = true;
                            // This sleep blocks the current tick for five seconds; ticks that fire
                            // meanwhile see isConnecting already true and skip this branch.
                            Thread.Sleep(5000);
                            Thread connectThread = new Thread(() =>
                            {
                                // Each attempt stamps updateTime, so once the link comes up the
                                // staleness checks count from the last attempt rather than from an
                                // old report.
                                while (!isCleaning && !SlowDescentDeviceService_IsConnected())
                                {
                                    updateTime = DateTime.Now;
                                    SlowDescentDeviceService_Connection();
                                    Thread.Sleep(1000);
                                }
                                isConnecting = false;
                                updateTime = DateTime.Now;

                            });
                            connectThread.Start();
                        }
                    }
                }
            };
            timer.Start();
        }

        private void slowDescentDeviceCallback(IntPtr dataPtr, Int32 length)
        {
            // After clean(), reports are dropped without touching the controls.
            if (isCleaning)
            {
                return;
            }
            CultureInfo cul = new CultureInfo(Settings.Default.UserLanguage);
            Thread.CurrentThread.CurrentCulture = cul;
            Thread.CurrentThread.CurrentUICulture = cul;
            resManager = new ResourceManager("payloadSDK_C__.Language", typeof(Resources).Assembly);//重新绑定资源文件s
            // Stamped before the handle check, so a report counts as a sign of life even when
            // nothing can be displayed.
            updateTime = DateTime.Now;
            // Reports before the window exists (or after it is gone) have nothing to show.
            if (!thisControl.IsHandleCreated)
            {
                return;
            }

            //拷贝数据
            thisControl.Invoke(new Action(delegate
            {
                byte[] dataBuf = new byte[length];
                Marshal.Copy(dataPtr, dataBuf, 0, length);

                connectState.Text = resManager.GetString("connected");
                connectState.ForeColor = Color.Green;

                // Reads offsets 3 through 10, so each report must hold at least 11 bytes.
                byte isUpEnable = dataBuf[3];
                byte downLimit = dataBuf[4];
                byte upLimit = dataBuf[5];
                // Big-endian 16-bit value in tenths of a metre: bytes 0x00 and 0x7B give 123,
                // shown as "12.3m"; 0x01 and 0x2C give 300, shown as "30m".
                UInt16 currentLineByte = (UInt16)(dataBuf[6] * 256 + dataBuf[7]);
                byte currentLocationByte = dataBuf[8];
                byte unChange7 = dataBuf[9];
                byte emergencyControl = dataBuf[10];

                safetySwitch_slowDescent.Checked = isUpEnable != 0;
                safetySwitch_slowDescent.Enabled = true;
                // A zero reading leaves the previously shown length in place.
                if (currentLineByte > 0)
                {
                    currentLineLength.Text = (Math.Round((double)currentLineByte / 10, 1)).ToString() + "m";
                }
                // 0 means not at a limit, 1 means the top, and any other value is shown as the
                // bottom.
                switch (currentLocationByte)
                {
                    case 0://0不是上下限位 
                        currentLocation.Text = resManager.GetString("not_reaching_the_limit");
                        break;
                    case 1:
                        currentLocation.Text = resManager.GetString("reached_the_top");
                        break;
                    default:
                        currentLocation.Text = resManager.GetString("reached_the_bottom");
                        break;
                }
                // The panel holding the release button shows only while byte 10 is nonzero.
                emergent_contrl.Visible = emergencyControl != 0;
            }));
        }

        private void safetySwitch_slowDescent_Click(object sender, EventArgs e)
        {
            // Disabled until the next status report re-enables it, and the command handlers refuse
            // to send while it is disabled.
            safetySwitch_slowDescent.Enabled = false;
            SlowDescentDeviceService_Enable(safetySwitch_slowDescent.Checked);
        }

        private void mBtnRise_Click(object sender, EventArgs e)
        {
            // Commands go out only when the checkbox is checked and has been re-enabled by a
            // report.
            if (safetySwitch_slowDescent.Checked && safetySwitch_slowDescent.Enabled)
            {
                string mSpeedEditText_str = this.mSpeedEditText.Text;
                int data_int = 0;
                // Empty text is sent as speed 0; text that does not parse aborts the command.
                if (mSpeedEditText_str != "" && !int.TryParse(mSpeedEditText_str, out data_int))
                {
                    MessageBox.Show(resManager.GetString("need_number"));
                    return;
                }
                if (data_int > 20)
                {
                    data_int = 20;
                    mSpeedEditText.Text = "20";
                }
                // A negative speed would turn the command into the other direction.
                if (data_int < 0)
                {
                    data_int = 0;
                    mSpeedEditText.Text = "0";
                }
                // Rise encodes the speed below 20: speed 5 sends 15 and speed 20 sends 0, while
                // empty or 0 sends 20, the same value as Stop.
                SlowDescentDeviceService_actionControl(liftingMethod, 20 - data_int);
            }
            else
            {
                MessageBox.Show(resManager.GetString("need_open_safety_switch"));
            }

        }

        private void mBtnDecline_Click(object sender, EventArgs e)
        {
            if (safetySwitch_slowDescent.Checked && safetySwitch_slowDescent.Enabled)
            {
                string mSpeedEditText_str = this.mSpeedEditText.Text;
                Console.WriteLine("缓降器，下降速度" + mSpeedEditText_str);
                int data_int = 0;
                if (mSpeedEditText_str != "" && !int.TryParse(mSpeedEditText_str, out data_int))
                {
                    MessageBox.Show(resManager.GetString("need_number"));
                    return;
                }
                if (data_int > 20)
                {
                    data_int = 20;
                    mSpeedEditText.Text = "20";
                }
                // A negative speed would turn the command into the other direction.
                if (data_int < 0)
                {
                    data_int = 0;
                    mSpeedEditText.Text = "0";
                }
                // Decline encodes the speed above 20: speed 5 sends 25, speed 20 sends 40, and 0
                // sends 20.
                data_int = data_int + 20;
                SlowDescentDeviceService_actionControl(liftingMethod, data_int);
            }
            else
            {
                MessageBox.Show(resManager.GetString("need_open_safety_switch"));
            }
        }

        private void mBtnStop_Click(object sender, EventArgs e)
        {
            if (safetySwitch_slowDescent.Checked && safetySwitch_slowDescent.Enabled)
            {
                // 20 is the value rise and decline both produce for speed 0.
                SlowDescentDeviceService_actionControl(liftingMethod, 20);
            }
            else
            {
                MessageBox.Show(resManager.GetString("need_open_safety_switch"));
            }

        }

        private void mBtnEmergencyStop_Click(object sender, EventArgs e)
        {
            if (safetySwitch_slowDescent.Checked && safetySwitch_slowDescent.Enabled)
            {
                // Emergency codes used by the buttons are 1 here, 2 for the fusing button and 0
                // for the release button.
                SlowDescentDeviceService_EmergencyControl(1);
            }
            else
            {
                MessageBox.Show(resManager.GetString("need_open_safety_switch"));
            }

        }

        private void mBtnFusing_Click(object sender, EventArgs e)
        {
            if (safetySwitch_slowDescent.Checked && safetySwitch_slowDescent.Enabled)
            {
                SlowDescentDeviceService_EmergencyControl(2);
            }
            else
            {
                MessageBox.Show(resManager.GetString("need_open_safety_switch"));
            }

        }

        private void mBtnPulseOn_Click(object sender, EventArgs e)
        {
            if (safetySwitch_slowDescent.Checked && safetySwitch_slowDescent.Enabled)
            {
                string mLengthEditText_str = this.mLengthEditText.Text;
                Console.WriteLine("缓降器，长度" + mLengthEditText_str);


                int data_int = 0;
                if (mLengthEditText_str != "")
                {
                    float data_float = 0;
                    // Parsed with the UI thread's current culture, so the decimal separator
                    // follows that culture.
                    if (!float.TryParse(mLengthEditText_str, out data_float))
                    {
                        MessageBox.Show(resManager.GetString("need_number"));
                        return;
                    }
                    if (data_float > 30)
                    {
                        data_float = 30;
                        mLengthEditText.Text = "30";
                    }
                    if (data_float < 0)
                    {
                        data_float = 0;
                        mLengthEditText.Text = "0";
                    }
                    // Clamped to 0 through 30 m and truncated to tenths: "12.34" sends 123, "30"
                    // sends 300, and empty text sends 0.
                    data_int = (int)(data_float * 10);
                }
                SlowDescentDeviceService_actionControl(liftingMethod, data_int); 
            }
            else
            {
                MessageBox.Show(resManager.GetString("need_open_safety_switch"));
            }
        }

        private void mReleaseEmergency_Click(object sender, EventArgs e)
        {
            if (safetySwitch_slowDescent.Checked && safetySwitch_slowDescent.Enabled)
            {
                SlowDescentDeviceService_EmergencyControl(0);
            }
            else
            {
                MessageBox.Show(resManager.GetString("need_open_safety_switch"));
            }

        }

        private void radioButton_bySpeed_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both buttons when the choice switches, so each handler acts
            // only for the one that became checked.
            if (radioButton_bySpeed.Checked)
            {
                liftingMethod = 1;
                mBtnLengthContrl.Visible = false;
            }

        }

        private void radioButton_byLength_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_byLength.Checked)
            {
                liftingMethod = 0;
                mBtnLengthContrl.Visible = true;
            }

        }

        private void SlowDescentDeviceControl_Load(object sender, EventArgs e)
        {
            // Uses the UI thread's current culture rather than reading the saved setting.
            LanguageManager.ApplyLanguage(this, System.Threading.Thread.CurrentThread.CurrentCulture.ToString());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs before base.Dispose destroys the window handle, so reports stop reaching this
            // panel first.
            if (disposing)
            {
                // The SDK no longer calls back into a disposed panel.
                SlowDescentDeviceService_RegisterCallback(null);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the emergency panel and the length-start panel sit in the same area and
        /// start hidden, and the speed and length boxes take at most 2 and 4 characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.emergent_contrl = new System.Windows.Forms.Panel();
            this.mReleaseEmergency = new System.Windows.Forms.Button();
            this.mBtnLengthContrl = new System.Windows.Forms.Panel();
            this.mBtnPulseOn = new System.Windows.Forms.Button();
            this.mBtnFusing = new System.Windows.Forms.Button();
            this.mBtnEmergencyStop = new System.Windows.Forms.Button();
            this.mBtnStop = new System.Windows.Forms.Button();
            this.mBtnDecline = new System.Windows.Forms.Button();
            this.mBtnRise = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.mLengthEditText = new System.Windows.Forms.TextBox();
            this.label_targetLength = new System.Windows.Forms.Label();
            this.radioButton_byLength = new System.Windows.Forms.RadioButton();
            this.label20 = new System.Windows.Forms.Label();
            this.mSpeedEditText = new System.Windows.Forms.TextBox();
            this.radioButton_bySpeed = new System.Windows.Forms.RadioButton();
            this.currentLocation = new System.Windows.Forms.Label();
            this.label_location = new System.Windows.Forms.Label();
            this.currentLineLength = new System.Windows.Forms.Label();
            this.label_currentLength = new System.Windows.Forms.Label();
            this.safetySwitch_slowDescent = new System.Windows.Forms.CheckBox();
            this.connectState = new System.Windows.Forms.Label();
            this.label_connectionStatus = new System.Windows.Forms.Label();
            this.groupBox_operatingMode = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.emergent_contrl.SuspendLayout();
            this.mBtnLengthContrl.SuspendLayout();
            this.groupBox_operatingMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // emergent_contrl
            // 
            this.emergent_contrl.Controls.Add(this.mReleaseEmergency);
            this.emergent_contrl.Location = new System.Drawing.Point(12, 221);
            this.emergent_contrl.Name = "emergent_contrl";
            this.emergent_contrl.Size = new System.Drawing.Size(296, 84);
            this.emergent_contrl.TabIndex = 999;
            this.emergent_contrl.Visible = false;
            // 
            // mReleaseEmergency
            // 
            this.mReleaseEmergency.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mReleaseEmergency.Location = new System.Drawing.Point(88, 26);
            this.mReleaseEmergency.Name = "mReleaseEmergency";
            this.mReleaseEmergency.Size = new System.Drawing.Size(120, 30);
            this.mReleaseEmergency.TabIndex = 0;
            this.mReleaseEmergency.Text = "解除紧急状态";
            this.mReleaseEmergency.UseVisualStyleBackColor = true;
            this.mReleaseEmergency.Click += new System.EventHandler(this.mReleaseEmergency_Click);
            // 
            // mBtnLengthContrl
            // 
            this.mBtnLengthContrl.Controls.Add(this.mBtnPulseOn);
            this.mBtnLengthContrl.Location = new System.Drawing.Point(31, 221);
            this.mBtnLengthContrl.Name = "mBtnLengthContrl";
            this.mBtnLengthContrl.Size = new System.Drawing.Size(256, 40);
            this.mBtnLengthContrl.TabIndex = 51;
            this.mBtnLengthContrl.Visible = false;
            // 
            // mBtnPulseOn
            // 
            this.mBtnPulseOn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mBtnPulseOn.Location = new System.Drawing.Point(74, 5);
            this.mBtnPulseOn.Name = "mBtnPulseOn";
            this.mBtnPulseOn.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.mBtnPulseOn.Size = new System.Drawing.Size(120, 30);
            this.mBtnPulseOn.TabIndex = 0;
            this.mBtnPulseOn.Text = "启动";
            this.mBtnPulseOn.UseVisualStyleBackColor = true;
            this.mBtnPulseOn.Click += new System.EventHandler(this.mBtnPulseOn_Click);
            // 
            // mBtnFusing
            // 
            this.mBtnFusing.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mBtnFusing.Location = new System.Drawing.Point(167, 267);
            this.mBtnFusing.Name = "mBtnFusing";
            this.mBtnFusing.Size = new System.Drawing.Size(120, 30);
            this.mBtnFusing.TabIndex = 50;
            this.mBtnFusing.Text = "紧急熔断";
            this.mBtnFusing.UseVisualStyleBackColor = true;
            this.mBtnFusing.Click += new System.EventHandler(this.mBtnFusing_Click);
            // 
            // mBtnEmergencyStop
            // 
            this.mBtnEmergencyStop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mBtnEmergencyStop.Location = new System.Drawing.Point(32, 267);
            this.mBtnEmergencyStop.Name = "mBtnEmergencyStop";
            this.mBtnEmergencyStop.Size = new System.Drawing.Size(120, 30);
            this.mBtnEmergencyStop.TabIndex = 49;
            this.mBtnEmergencyStop.Text = "紧急制动";
            this.mBtnEmergencyStop.UseVisualStyleBackColor = true;
            this.mBtnEmergencyStop.Click += new System.EventHandler(this.mBtnEmergencyStop_Click);
            // 
            // mBtnStop
            // 
            this.mBtnStop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mBtnStop.Location = new System.Drawing.Point(212, 226);
            this.mBtnStop.Name = "mBtnStop";
            this.mBtnStop.Size = new System.Drawing.Size(75, 30);
            this.mBtnStop.TabIndex = 48;
            this.mBtnStop.Text = "停止";
            this.mBtnStop.UseVisualStyleBackColor = true;
            this.mBtnStop.Click += new System.EventHandler(this.mBtnStop_Click);
            // 
            // mBtnDecline
            // 
            this.mBtnDecline.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mBtnDecline.Location = new System.Drawing.Point(122, 226);
            this.mBtnDecline.Name = "mBtnDecline";
            this.mBtnDecline.Size = new System.Drawing.Size(75, 30);
            this.mBtnDecline.TabIndex = 47;
            this.mBtnDecline.Text = "下降";
            this.mBtnDecline.UseVisualStyleBackColor = true;
            this.mBtnDecline.Click += new System.EventHandler(this.mBtnDecline_Click);
            // 
            // mBtnRise
            // 
            this.mBtnRise.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mBtnRise.Location = new System.Drawing.Point(32, 226);
            this.mBtnRise.Name = "mBtnRise";
            this.mBtnRise.Size = new System.Drawing.Size(75, 30);
            this.mBtnRise.TabIndex = 46;
            this.mBtnRise.Text = "上升";
            this.mBtnRise.UseVisualStyleBackColor = true;
            this.mBtnRise.Click += new System.EventHandler(this.mBtnRise_Click);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label22.Location = new System.Drawing.Point(202, 61);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(65, 12);
            this.label22.TabIndex = 45;
            this.label22.Text = "m (0 - 30)";
            // 
            // mLengthEditText
            // 
            this.mLengthEditText.Location = new System.Drawing.Point(156, 54);
            this.mLengthEditText.MaxLength = 4;
            this.mLengthEditText.Name = "mLengthEditText";
            this.mLengthEditText.Size = new System.Drawing.Size(40, 21);
            this.mLengthEditText.TabIndex = 44;
            // 
            // label_targetLength
            // 
            this.label_targetLength.AutoSize = true;
            this.label_targetLength.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_targetLength.Location = new System.Drawing.Point(88, 61);
            this.label_targetLength.Name = "label_targetLength";
            this.label_targetLength.Size = new System.Drawing.Size(65, 12);
            this.label_targetLength.TabIndex = 43;
            this.label_targetLength.Text = "目标长度：";
            // 
            // radioButton_byLength
            // 
            this.radioButton_byLength.AutoSize = true;
            this.radioButton_byLength.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButton_byLength.Location = new System.Drawing.Point(12, 59);
            this.radioButton_byLength.Name = "radioButton_byLength";
            this.radioButton_byLength.Size = new System.Drawing.Size(59, 16);
            this.radioButton_byLength.TabIndex = 42;
            this.radioButton_byLength.TabStop = true;
            this.radioButton_byLength.Text = "按长度";
            this.radioButton_byLength.UseVisualStyleBackColor = true;
            this.radioButton_byLength.CheckedChanged += new System.EventHandler(this.radioButton_byLength_CheckedChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label20.Location = new System.Drawing.Point(138, 32);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(89, 12);
            this.label20.TabIndex = 41;
            this.label20.Text = "m/min (0 - 20)";
            // 
            // mSpeedEditText
            // 
            this.mSpeedEditText.Location = new System.Drawing.Point(92, 25);
            this.mSpeedEditText.MaxLength = 2;
            this.mSpeedEditText.Name = "mSpeedEditText";
            this.mSpeedEditText.Size = new System.Drawing.Size(40, 21);
            this.mSpeedEditText.TabIndex = 40;
            // 
            // radioButton_bySpeed
            // 
            this.radioButton_bySpeed.AutoSize = true;
            this.radioButton_bySpeed.Checked = true;
            this.radioButton_bySpeed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButton_bySpeed.Location = new System.Drawing.Point(12, 30);
            this.radioButton_bySpeed.Name = "radioButton_bySpeed";
            this.radioButton_bySpeed.Size = new System.Drawing.Size(59, 16);
            this.radioButton_bySpeed.TabIndex = 39;
            this.radioButton_bySpeed.TabStop = true;
            this.radioButton_bySpeed.Text = "按速度";
            this.radioButton_bySpeed.UseVisualStyleBackColor = true;
            this.radioButton_bySpeed.CheckedChanged += new System.EventHandler(this.radioButton_bySpeed_CheckedChanged);
            // 
            // currentLocation
            // 
            this.currentLocation.AutoSize = true;
            this.currentLocation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.currentLocation.Location = new System.Drawing.Point(88, 69);
            this.currentLocation.Name = "currentLocation";
            this.currentLocation.Size = new System.Drawing.Size(53, 12);
            this.currentLocation.TabIndex = 37;
            this.currentLocation.Text = "未到限位";
            // 
            // label_location
            // 
            this.label_location.AutoSize = true;
            this.label_location.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_location.Location = new System.Drawing.Point(10, 69);
            this.label_location.Name = "label_location";
            this.label_location.Size = new System.Drawing.Size(65, 12);
            this.label_location.TabIndex = 36;
            this.label_location.Text = "当前位置：";
            // 
            // currentLineLength
            // 
            this.currentLineLength.AutoSize = true;
            this.currentLineLength.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.currentLineLength.Location = new System.Drawing.Point(109, 42);
            this.currentLineLength.Name = "currentLineLength";
            this.currentLineLength.Size = new System.Drawing.Size(17, 12);
            this.currentLineLength.TabIndex = 35;
            this.currentLineLength.Text = "0m";
            // 
            // label_currentLength
            // 
            this.label_currentLength.AutoSize = true;
            this.label_currentLength.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_currentLength.Location = new System.Drawing.Point(10, 42);
            this.label_currentLength.Name = "label_currentLength";
            this.label_currentLength.Size = new System.Drawing.Size(89, 12);
            this.label_currentLength.TabIndex = 34;
            this.label_currentLength.Text = "当前放线长度：";
            // 
            // safetySwitch_slowDescent
            // 
            this.safetySwitch_slowDescent.AutoSize = true;
            this.safetySwitch_slowDescent.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.safetySwitch_slowDescent.Location = new System.Drawing.Point(12, 93);
            this.safetySwitch_slowDescent.Name = "safetySwitch_slowDescent";
            this.safetySwitch_slowDescent.Size = new System.Drawing.Size(72, 16);
            this.safetySwitch_slowDescent.TabIndex = 33;
            this.safetySwitch_slowDescent.Text = "安全开关";
            this.safetySwitch_slowDescent.UseVisualStyleBackColor = true;
            this.safetySwitch_slowDescent.Click += new System.EventHandler(this.safetySwitch_slowDescent_Click);
            // 
            // connectState
            // 
            this.connectState.AutoSize = true;
            this.connectState.ForeColor = System.Drawing.Color.Red;
            this.connectState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.connectState.Location = new System.Drawing.Point(81, 10);
            this.connectState.Name = "connectState";
            this.connectState.Size = new System.Drawing.Size(41, 12);
            this.connectState.TabIndex = 32;
            this.connectState.Text = "未连接";
            // 
            // label_connectionStatus
            // 
            this.label_connectionStatus.AutoSize = true;
            this.label_connectionStatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_connectionStatus.Location = new System.Drawing.Point(10, 10);
            this.label_connectionStatus.Name = "label_connectionStatus";
            this.label_connectionStatus.Size = new System.Drawing.Size(65, 12);
            this.label_connectionStatus.TabIndex = 31;
            this.label_connectionStatus.Text = "连接状态：";
            // 
            // groupBox_operatingMode
            // 
            this.groupBox_operatingMode.Controls.Add(this.label20);
            this.groupBox_operatingMode.Controls.Add(this.radioButton_bySpeed);
            this.groupBox_operatingMode.Controls.Add(this.mSpeedEditText);
            this.groupBox_operatingMode.Controls.Add(this.radioButton_byLength);
            this.groupBox_operatingMode.Controls.Add(this.label_targetLength);
            this.groupBox_operatingMode.Controls.Add(this.mLengthEditText);
            this.groupBox_operatingMode.Controls.Add(this.label22);
            this.groupBox_operatingMode.Location = new System.Drawing.Point(12, 120);
            this.groupBox_operatingMode.Name = "groupBox_operatingMode";
            this.groupBox_operatingMode.Size = new System.Drawing.Size(296, 97);
            this.groupBox_operatingMode.TabIndex = 53;
            this.groupBox_operatingMode.TabStop = false;
            this.groupBox_operatingMode.Text = "收放线方式";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 12);
            this.label1.TabIndex = 54;
            // 
            // SlowDescentDeviceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox_operatingMode);
            this.Controls.Add(this.emergent_contrl);
            this.Controls.Add(this.mBtnLengthContrl);
            this.Controls.Add(this.mBtnFusing);
            this.Controls.Add(this.mBtnEmergencyStop);
            this.Controls.Add(this.mBtnStop);
            this.Controls.Add(this.mBtnDecline);
            this.Controls.Add(this.mBtnRise);
            this.Controls.Add(this.currentLocation);
            this.Controls.Add(this.label_location);
            this.Controls.Add(this.currentLineLength);
            this.Controls.Add(this.label_currentLength);
            this.Controls.Add(this.safetySwitch_slowDescent);
            this.Controls.Add(this.connectState);
            this.Controls.Add(this.label_connectionStatus);
            this.Name = "SlowDescentDeviceControl";
            this.Size = new System.Drawing.Size(319, 440);
            this.Load += new System.EventHandler(this.SlowDescentDeviceControl_Load);
            this.emergent_contrl.ResumeLayout(false);
            this.mBtnLengthContrl.ResumeLayout(false);
            this.groupBox_operatingMode.ResumeLayout(false);
            this.groupBox_operatingMode.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
