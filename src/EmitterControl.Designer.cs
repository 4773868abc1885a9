namespace payloadSDK_C__.control
{
    partial class EmitterControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // The SDK no longer calls back into a disposed panel.
                EmitterService_RegisterCallback(null);
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.checkBox_safetySwitch = new System.Windows.Forms.CheckBox();
            this.connectState = new System.Windows.Forms.Label();
            this.label_connectionStatus = new System.Windows.Forms.Label();
            this.button_launch_1 = new System.Windows.Forms.Button();
            this.label_number_1 = new System.Windows.Forms.Label();
            this.label_number_2 = new System.Windows.Forms.Label();
            this.button_launch_2 = new System.Windows.Forms.Button();
            this.label_number_3 = new System.Windows.Forms.Label();
            this.button_launch_3 = new System.Windows.Forms.Button();
            this.label_number_4 = new System.Windows.Forms.Label();
            this.button_launch_4 = new System.Windows.Forms.Button();
            this.label_number_5 = new System.Windows.Forms.Label();
            this.button_launch_5 = new System.Windows.Forms.Button();
            this.label_number_6 = new System.Windows.Forms.Label();
            this.button_launch_6 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkBox_safetySwitch
            // 
            this.checkBox_safetySwitch.AutoSize = true;
            this.checkBox_safetySwitch.Location = new System.Drawing.Point(12, 38);
            this.checkBox_safetySwitch.Name = "checkBox_safetySwitch";
            this.checkBox_safetySwitch.Size = new System.Drawing.Size(72, 16);
            this.checkBox_safetySwitch.TabIndex = 5;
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
            this.connectState.TabIndex = 4;
            this.connectState.Text = "未连接";
            // 
            // label_connectionStatus
            // 
            this.label_connectionStatus.AutoSize = true;
            this.label_connectionStatus.Location = new System.Drawing.Point(10, 10);
            this.label_connectionStatus.Name = "label_connectionStatus";
            this.label_connectionStatus.Size = new System.Drawing.Size(65, 12);
            this.label_connectionStatus.TabIndex = 3;
            this.label_connectionStatus.Text = "连接状态：";
            // 
            // button_launch_1
            // 
            this.button_launch_1.Location = new System.Drawing.Point(12, 83);
            this.button_launch_1.Name = "button_launch_1";
            this.button_launch_1.Size = new System.Drawing.Size(75, 30);
            this.button_launch_1.TabIndex = 6;
            this.button_launch_1.Text = "发射";
            this.button_launch_1.UseVisualStyleBackColor = true;
            this.button_launch_1.Click += new System.EventHandler(this.button_launch_1_Click);
            // 
            // label_number_1
            // 
            this.label_number_1.AutoSize = true;
            this.label_number_1.Location = new System.Drawing.Point(10, 68);
            this.label_number_1.Name = "label_number_1";
            this.label_number_1.Size = new System.Drawing.Size(35, 12);
            this.label_number_1.TabIndex = 7;
            this.label_number_1.Text = "1号：";
            // 
            // label_number_2
            // 
            this.label_number_2.AutoSize = true;
            this.label_number_2.Location = new System.Drawing.Point(10, 132);
            this.label_number_2.Name = "label_number_2";
            this.label_number_2.Size = new System.Drawing.Size(35, 12);
            this.label_number_2.TabIndex = 9;
            this.label_number_2.Text = "2号：";
            // 
            // button_launch_2
            // 
            this.button_launch_2.Location = new System.Drawing.Point(12, 147);
            this.button_launch_2.Name = "button_launch_2";
            this.button_launch_2.Size = new System.Drawing.Size(75, 30);
            this.button_launch_2.TabIndex = 8;
            this.button_launch_2.Text = "发射";
            this.button_launch_2.UseVisualStyleBackColor = true;
            this.button_launch_2.Click += new System.EventHandler(this.button_launch_2_Click);
            // 
            // label_number_3
            // 
            this.label_number_3.AutoSize = true;
            this.label_number_3.Location = new System.Drawing.Point(91, 68);
            this.label_number_3.Name = "label_number_3";
            this.label_number_3.Size = new System.Drawing.Size(35, 12);
            this.label_number_3.TabIndex = 11;
            this.label_number_3.Text = "3号：";
            // 
            // button_launch_3
            // 
            this.button_launch_3.Location = new System.Drawing.Point(93, 83);
            this.button_launch_3.Name = "button_launch_3";
            this.button_launch_3.Size = new System.Drawing.Size(75, 30);
            this.button_launch_3.TabIndex = 10;
            this.button_launch_3.Text = "发射";
            this.button_launch_3.UseVisualStyleBackColor = true;
            this.button_launch_3.Click += new System.EventHandler(this.button_launch_3_Click);
            // 
            // label_number_4
            // 
            this.label_number_4.AutoSize = true;
            this.label_number_4.Location = new System.Drawing.Point(91, 132);
            this.label_number_4.Name = "label_number_4";
            this.label_number_4.Size = new System.Drawing.Size(35, 12);
            this.label_number_4.TabIndex = 13;
            this.label_number_4.Text = "4号：";
            // 
            // button_launch_4
            // 
            this.button_launch_4.Location = new System.Drawing.Point(93, 147);
            this.button_launch_4.Name = "button_launch_4";
            this.button_launch_4.Size = new System.Drawing.Size(75, 30);
            this.button_launch_4.TabIndex = 12;
            this.button_launch_4.Text = "发射";
            this.button_launch_4.UseVisualStyleBackColor = true;
            this.button_launch_4.Click += new System.EventHandler(this.button_launch_4_Click);
            // 
            // label_number_5
            // 
            this.label_number_5.AutoSize = true;
            this.label_number_5.Location = new System.Drawing.Point(172, 68);
            this.label_number_5.Name = "label_number_5";
            this.label_number_5.Size = new System.Drawing.Size(35, 12);
            this.label_number_5.TabIndex = 15;
            this.label_number_5.Text = "5号：";
            // 
            // button_launch_5
            // 
            this.button_launch_5.Location = new System.Drawing.Point(174, 83);
            this.button_launch_5.Name = "button_launch_5";
            this.button_launch_5.Size = new System.Drawing.Size(75, 30);
            this.button_launch_5.TabIndex = 14;
            this.button_launch_5.Text = "发射";
            this.button_launch_5.UseVisualStyleBackColor = true;
            this.button_launch_5.Click += new System.EventHandler(this.button_launch_5_Click);
            // 
            // label_number_6
            // 
            this.label_number_6.AutoSize = true;
            this.label_number_6.Location = new System.Drawing.Point(172, 132);
            this.label_number_6.Name = "label_number_6";
            this.label_number_6.Size = new System.Drawing.Size(35, 12);
            this.label_number_6.TabIndex = 17;
            this.label_number_6.Text = "6号：";
            // 
            // button_launch_6
            // 
            this.button_launch_6.Location = new System.Drawing.Point(174, 147);
            this.button_launch_6.Name = "button_launch_6";
            this.button_launch_6.Size = new System.Drawing.Size(75, 30);
            this.button_launch_6.TabIndex = 16;
            this.button_launch_6.Text = "发射";
            this.button_launch_6.UseVisualStyleBackColor = true;
            this.button_launch_6.Click += new System.EventHandler(this.button_launch_6_Click);
            // 
            // EmitterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label_number_6);
            this.Controls.Add(this.button_launch_6);
            this.Controls.Add(this.label_number_5);
            this.Controls.Add(this.button_launch_5);
            this.Controls.Add(this.label_number_4);
            this.Controls.Add(this.button_launch_4);
            this.Controls.Add(this.label_number_3);
            this.Controls.Add(this.button_launch_3);
            this.Controls.Add(this.label_number_2);
            this.Controls.Add(this.button_launch_2);
            this.Controls.Add(this.label_number_1);
            this.Controls.Add(this.button_launch_1);
            this.Controls.Add(this.checkBox_safetySwitch);
            this.Controls.Add(this.connectState);
            this.Controls.Add(this.label_connectionStatus);
            this.Name = "EmitterControl";
            this.Size = new System.Drawing.Size(258, 191);
            this.Load += new System.EventHandler(this.EmitterControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox checkBox_safetySwitch;
        private System.Windows.Forms.Label connectState;
        private System.Windows.Forms.Label label_connectionStatus;
        private System.Windows.Forms.Button button_launch_1;
        private System.Windows.Forms.Label label_number_1;
        private System.Windows.Forms.Label label_number_2;
        private System.Windows.Forms.Button button_launch_2;
        private System.Windows.Forms.Label label_number_3;
        private System.Windows.Forms.Button button_launch_3;
        private System.Windows.Forms.Label label_number_4;
        private System.Windows.Forms.Button button_launch_4;
        private System.Windows.Forms.Label label_number_5;
        private System.Windows.Forms.Button button_launch_5;
        private System.Windows.Forms.Label label_number_6;
        private System.Windows.Forms.Button button_launch_6;
    }
}
