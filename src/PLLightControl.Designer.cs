namespace payloadSDK_C__
{
    partial class PLLightControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // The SDK no longer calls back into a disposed panel.
                PLLightService_RegisterCallback(null);
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.connectState_Light = new System.Windows.Forms.Label();
            this.label_connectionStatus = new System.Windows.Forms.Label();
            this.groupBox_lightControl = new System.Windows.Forms.GroupBox();
            this.label_luminanceText = new System.Windows.Forms.Label();
            this.comboBox_frequency = new System.Windows.Forms.ComboBox();
            this.label_frequency = new System.Windows.Forms.Label();
            this.button_turnOffFlash = new System.Windows.Forms.Button();
            this.button_turnOnFlash = new System.Windows.Forms.Button();
            this.button_turnOffLight = new System.Windows.Forms.Button();
            this.button_turnOnLight = new System.Windows.Forms.Button();
            this.trackBar_luminance = new System.Windows.Forms.TrackBar();
            this.label_brightnessAdjust = new System.Windows.Forms.Label();
            this.groupBox_PTZ = new System.Windows.Forms.GroupBox();
            this.label_rotatingSpeedText = new System.Windows.Forms.Label();
            this.trackBar_rotatingSpeed = new System.Windows.Forms.TrackBar();
            this.label_rotatingSpeed = new System.Windows.Forms.Label();
            this.label_outOfRange = new System.Windows.Forms.Label();
            this.button_toBottom = new System.Windows.Forms.Button();
            this.button_toCenter = new System.Windows.Forms.Button();
            this.button_down = new System.Windows.Forms.Button();
            this.button_up = new System.Windows.Forms.Button();
            this.button_turnRight = new System.Windows.Forms.Button();
            this.button_turnLeft = new System.Windows.Forms.Button();
            this.groupBox_lightControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_luminance)).BeginInit();
            this.groupBox_PTZ.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_rotatingSpeed)).BeginInit();
            this.SuspendLayout();
            // 
            // connectState_Light
            // 
            this.connectState_Light.AutoSize = true;
            this.connectState_Light.ForeColor = System.Drawing.Color.Red;
            this.connectState_Light.Location = new System.Drawing.Point(74, 9);
            this.connectState_Light.Name = "connectState_Light";
            this.connectState_Light.Size = new System.Drawing.Size(41, 12);
            this.connectState_Light.TabIndex = 3;
            this.connectState_Light.Text = "未连接";
            // 
            // label_connectionStatus
            // 
            this.label_connectionStatus.AutoSize = true;
            this.label_connectionStatus.Location = new System.Drawing.Point(3, 9);
            this.label_connectionStatus.Name = "label_connectionStatus";
            this.label_connectionStatus.Size = new System.Drawing.Size(65, 12);
            this.label_connectionStatus.TabIndex = 2;
            this.label_connectionStatus.Text = "连接状态：";
            // 
            // groupBox_lightControl
            // 
            this.groupBox_lightControl.Controls.Add(this.label_luminanceText);
            this.groupBox_lightControl.Controls.Add(this.comboBox_frequency);
            this.groupBox_lightControl.Controls.Add(this.label_frequency);
            this.groupBox_lightControl.Controls.Add(this.button_turnOffFlash);
            this.groupBox_lightControl.Controls.Add(this.button_turnOnFlash);
            this.groupBox_lightControl.Controls.Add(this.button_turnOffLight);
            this.groupBox_lightControl.Controls.Add(this.button_turnOnLight);
            this.groupBox_lightControl.Controls.Add(this.trackBar_luminance);
            this.groupBox_lightControl.Controls.Add(this.label_brightnessAdjust);
            this.groupBox_lightControl.Location = new System.Drawing.Point(5, 38);
            this.groupBox_lightControl.Name = "groupBox_lightControl";
            this.groupBox_lightControl.Size = new System.Drawing.Size(200, 269);
            this.groupBox_lightControl.TabIndex = 7;
            this.groupBox_lightControl.TabStop = false;
            this.groupBox_lightControl.Text = "灯光控制";
            // 
            // label_luminanceText
            // 
            this.label_luminanceText.AutoSize = true;
            this.label_luminanceText.Location = new System.Drawing.Point(151, 32);
            this.label_luminanceText.Name = "label_luminanceText";
            this.label_luminanceText.Size = new System.Drawing.Size(17, 12);
            this.label_luminanceText.TabIndex = 8;
            this.label_luminanceText.Text = "0%";
            // 
            // comboBox_frequency
            // 
            this.comboBox_frequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_frequency.FormattingEnabled = true;
            this.comboBox_frequency.Items.AddRange(new object[] {
            "2Hz",
            "5Hz",
            "10Hz",
            "15Hz"});
            this.comboBox_frequency.Location = new System.Drawing.Point(117, 162);
            this.comboBox_frequency.Name = "comboBox_frequency";
            this.comboBox_frequency.Size = new System.Drawing.Size(75, 20);
            this.comboBox_frequency.TabIndex = 7;
            this.comboBox_frequency.SelectedIndexChanged += new System.EventHandler(this.comboBox_frequency_SelectedIndexChanged);
            // 
            // label_frequency
            // 
            this.label_frequency.AutoSize = true;
            this.label_frequency.Location = new System.Drawing.Point(6, 165);
            this.label_frequency.Name = "label_frequency";
            this.label_frequency.Size = new System.Drawing.Size(65, 12);
            this.label_frequency.TabIndex = 6;
            this.label_frequency.Text = "闪烁频率：";
            // 
            // button_turnOffFlash
            // 
            this.button_turnOffFlash.Location = new System.Drawing.Point(117, 223);
            this.button_turnOffFlash.Name = "button_turnOffFlash";
            this.button_turnOffFlash.Size = new System.Drawing.Size(75, 30);
            this.button_turnOffFlash.TabIndex = 5;
            this.button_turnOffFlash.Text = "关爆闪";
            this.button_turnOffFlash.UseVisualStyleBackColor = true;
            this.button_turnOffFlash.Click += new System.EventHandler(this.button_turnOffFlash_Click);
            // 
            // button_turnOnFlash
            // 
            this.button_turnOnFlash.Location = new System.Drawing.Point(8, 223);
            this.button_turnOnFlash.Name = "button_turnOnFlash";
            this.button_turnOnFlash.Size = new System.Drawing.Size(75, 30);
            this.button_turnOnFlash.TabIndex = 4;
            this.button_turnOnFlash.Text = "开爆闪";
            this.button_turnOnFlash.UseVisualStyleBackColor = true;
            this.button_turnOnFlash.Click += new System.EventHandler(this.button_turnOnFlash_Click);
            // 
            // button_turnOffLight
            // 
            this.button_turnOffLight.Location = new System.Drawing.Point(117, 98);
            this.button_turnOffLight.Name = "button_turnOffLight";
            this.button_turnOffLight.Size = new System.Drawing.Size(75, 30);
            this.button_turnOffLight.TabIndex = 3;
            this.button_turnOffLight.Text = "关灯";
            this.button_turnOffLight.UseVisualStyleBackColor = true;
            this.button_turnOffLight.Click += new System.EventHandler(this.button_turnOffLight_Click);
            // 
            // button_turnOnLight
            // 
            this.button_turnOnLight.Location = new System.Drawing.Point(8, 98);
            this.button_turnOnLight.Name = "button_turnOnLight";
            this.button_turnOnLight.Size = new System.Drawing.Size(75, 30);
            this.button_turnOnLight.TabIndex = 2;
            this.button_turnOnLight.Text = "开灯";
            this.button_turnOnLight.UseVisualStyleBackColor = true;
            this.button_turnOnLight.Click += new System.EventHandler(this.button_turnOnLight_Click);
            // 
            // trackBar_luminance
            // 
            this.trackBar_luminance.Location = new System.Drawing.Point(6, 52);
            this.trackBar_luminance.Maximum = 100;
            this.trackBar_luminance.Name = "trackBar_luminance";
            this.trackBar_luminance.Size = new System.Drawing.Size(188, 45);
            this.trackBar_luminance.TabIndex = 1;
            this.trackBar_luminance.Scroll += new System.EventHandler(this.trackBar_luminance_Scroll);
            // 
            // label_brightnessAdjust
            // 
            this.label_brightnessAdjust.AutoSize = true;
            this.label_brightnessAdjust.Location = new System.Drawing.Point(6, 32);
            this.label_brightnessAdjust.Name = "label_brightnessAdjust";
            this.label_brightnessAdjust.Size = new System.Drawing.Size(65, 12);
            this.label_brightnessAdjust.TabIndex = 0;
            this.label_brightnessAdjust.Text = "亮度调节：";
            // 
            // groupBox_PTZ
            // 
            this.groupBox_PTZ.Controls.Add(this.label_rotatingSpeedText);
            this.groupBox_PTZ.Controls.Add(this.trackBar_rotatingSpeed);
            this.groupBox_PTZ.Controls.Add(this.label_rotatingSpeed);
            this.groupBox_PTZ.Controls.Add(this.label_outOfRange);
            this.groupBox_PTZ.Controls.Add(this.button_toBottom);
            this.groupBox_PTZ.Controls.Add(this.button_toCenter);
            this.groupBox_PTZ.Controls.Add(this.button_down);
            this.groupBox_PTZ.Controls.Add(this.button_up);
            this.groupBox_PTZ.Controls.Add(this.button_turnRight);
            this.groupBox_PTZ.Controls.Add(this.button_turnLeft);
            this.groupBox_PTZ.Location = new System.Drawing.Point(216, 38);
            this.groupBox_PTZ.Name = "groupBox_PTZ";
            this.groupBox_PTZ.Size = new System.Drawing.Size(200, 269);
            this.groupBox_PTZ.TabIndex = 8;
            this.groupBox_PTZ.TabStop = false;
            this.groupBox_PTZ.Text = "云台控制";
            // 
            // label_rotatingSpeedText
            // 
            this.label_rotatingSpeedText.AutoSize = true;
            this.label_rotatingSpeedText.Location = new System.Drawing.Point(153, 32);
            this.label_rotatingSpeedText.Name = "label_rotatingSpeedText";
            this.label_rotatingSpeedText.Size = new System.Drawing.Size(41, 12);
            this.label_rotatingSpeedText.TabIndex = 9;
            this.label_rotatingSpeedText.Text = "30°/s";
            // 
            // trackBar_rotatingSpeed
            // 
            this.trackBar_rotatingSpeed.Location = new System.Drawing.Point(6, 52);
            this.trackBar_rotatingSpeed.Maximum = 90;
            this.trackBar_rotatingSpeed.Name = "trackBar_rotatingSpeed";
            this.trackBar_rotatingSpeed.Size = new System.Drawing.Size(188, 45);
            this.trackBar_rotatingSpeed.TabIndex = 8;
            this.trackBar_rotatingSpeed.Value = 30;
            this.trackBar_rotatingSpeed.Scroll += new System.EventHandler(this.trackBar_rotatingSpeed_Scroll);
            // 
            // label_rotatingSpeed
            // 
            this.label_rotatingSpeed.AutoSize = true;
            this.label_rotatingSpeed.Location = new System.Drawing.Point(6, 32);
            this.label_rotatingSpeed.Name = "label_rotatingSpeed";
            this.label_rotatingSpeed.Size = new System.Drawing.Size(65, 12);
            this.label_rotatingSpeed.TabIndex = 7;
            this.label_rotatingSpeed.Text = "旋转速度：";
            // 
            // label_outOfRange
            // 
            this.label_outOfRange.AutoSize = true;
            this.label_outOfRange.Location = new System.Drawing.Point(6, 145);
            this.label_outOfRange.Name = "label_outOfRange";
            this.label_outOfRange.Size = new System.Drawing.Size(0, 12);
            this.label_outOfRange.TabIndex = 6;
            // 
            // button_toBottom
            // 
            this.button_toBottom.Location = new System.Drawing.Point(119, 223);
            this.button_toBottom.Name = "button_toBottom";
            this.button_toBottom.Size = new System.Drawing.Size(75, 30);
            this.button_toBottom.TabIndex = 5;
            this.button_toBottom.Text = "一键向下";
            this.button_toBottom.UseVisualStyleBackColor = true;
            this.button_toBottom.Click += new System.EventHandler(this.button_toBottom_Click);
            // 
            // button_toCenter
            // 
            this.button_toCenter.Location = new System.Drawing.Point(6, 223);
            this.button_toCenter.Name = "button_toCenter";
            this.button_toCenter.Size = new System.Drawing.Size(75, 30);
            this.button_toCenter.TabIndex = 4;
            this.button_toCenter.Text = "一键回中";
            this.button_toCenter.UseVisualStyleBackColor = true;
            this.button_toCenter.Click += new System.EventHandler(this.button_toCenter_Click);
            // 
            // button_down
            // 
            this.button_down.Location = new System.Drawing.Point(70, 178);
            this.button_down.Name = "button_down";
            this.button_down.Size = new System.Drawing.Size(60, 30);
            this.button_down.TabIndex = 3;
            this.button_down.Text = "↓";
            this.button_down.UseVisualStyleBackColor = true;
            this.button_down.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_down_MouseDown);
            this.button_down.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_down_MouseUp);
            // 
            // button_up
            // 
            this.button_up.Location = new System.Drawing.Point(70, 98);
            this.button_up.Name = "button_up";
            this.button_up.Size = new System.Drawing.Size(60, 30);
            this.button_up.TabIndex = 2;
            this.button_up.Text = "↑";
            this.button_up.UseVisualStyleBackColor = true;
            this.button_up.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_up_MouseDown);
            this.button_up.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_up_MouseUp);
            // 
            // button_turnRight
            // 
            this.button_turnRight.Location = new System.Drawing.Point(134, 138);
            this.button_turnRight.Name = "button_turnRight";
            this.button_turnRight.Size = new System.Drawing.Size(60, 30);
            this.button_turnRight.TabIndex = 1;
            this.button_turnRight.Text = "→";
            this.button_turnRight.UseVisualStyleBackColor = true;
            this.button_turnRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_right_MouseDown);
            this.button_turnRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_right_MouseUp);
            // 
            // button_turnLeft
            // 
            this.button_turnLeft.Location = new System.Drawing.Point(6, 138);
            this.button_turnLeft.Name = "button_turnLeft";
            this.button_turnLeft.Size = new System.Drawing.Size(60, 30);
            this.button_turnLeft.TabIndex = 0;
            this.button_turnLeft.Text = "←";
            this.button_turnLeft.UseVisualStyleBackColor = true;
            this.button_turnLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_left_MouseDown);
            this.button_turnLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_left_MouseUp);
            // 
            // PLLightControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox_PTZ);
            this.Controls.Add(this.groupBox_lightControl);
            this.Controls.Add(this.connectState_Light);
            this.Controls.Add(this.label_connectionStatus);
            this.Name = "PLLightControl";
            this.Size = new System.Drawing.Size(425, 321);
            this.Load += new System.EventHandler(this.PLLightControl_Load);
            this.groupBox_lightControl.ResumeLayout(false);
            this.groupBox_lightControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_luminance)).EndInit();
            this.groupBox_PTZ.ResumeLayout(false);
            this.groupBox_PTZ.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_rotatingSpeed)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label connectState_Light;
        private System.Windows.Forms.Label label_connectionStatus;
        private System.Windows.Forms.GroupBox groupBox_lightControl;
        private System.Windows.Forms.Button button_turnOffFlash;
        private System.Windows.Forms.Button button_turnOnFlash;
        private System.Windows.Forms.Button button_turnOffLight;
        private System.Windows.Forms.Button button_turnOnLight;
        private System.Windows.Forms.TrackBar trackBar_luminance;
        private System.Windows.Forms.Label label_brightnessAdjust;
        private System.Windows.Forms.GroupBox groupBox_PTZ;
        private System.Windows.Forms.TrackBar trackBar_rotatingSpeed;
        private System.Windows.Forms.Label label_rotatingSpeed;
        private System.Windows.Forms.Label label_outOfRange;
        private System.Windows.Forms.Button button_toBottom;
        private System.Windows.Forms.Button button_toCenter;
        private System.Windows.Forms.Button button_down;
        private System.Windows.Forms.Button button_up;
        private System.Windows.Forms.Button button_turnRight;
        private System.Windows.Forms.Button button_turnLeft;
        private System.Windows.Forms.ComboBox comboBox_frequency;
        private System.Windows.Forms.Label label_frequency;
        private System.Windows.Forms.Label label_luminanceText;
        private System.Windows.Forms.Label label_rotatingSpeedText;
    }
}
