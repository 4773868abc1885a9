namespace payloadSDK_C__.control
{
    partial class ExtinguisherControl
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
                ExtinguisherService_RegisterCallback(null);
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.checkBox_safetySwitch = new System.Windows.Forms.CheckBox();
            this.connectState = new System.Windows.Forms.Label();
            this.label_connectionStatus = new System.Windows.Forms.Label();
            this.label_state1 = new System.Windows.Forms.Label();
            this.label_extinguisher_state = new System.Windows.Forms.Label();
            this.button_open = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkBox_safetySwitch
            // 
            this.checkBox_safetySwitch.AutoSize = true;
            this.checkBox_safetySwitch.Location = new System.Drawing.Point(12, 34);
            this.checkBox_safetySwitch.Name = "checkBox_safetySwitch";
            this.checkBox_safetySwitch.Size = new System.Drawing.Size(72, 16);
            this.checkBox_safetySwitch.TabIndex = 11;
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
            this.connectState.TabIndex = 10;
            this.connectState.Text = "未连接";
            // 
            // label_connectionStatus
            // 
            this.label_connectionStatus.AutoSize = true;
            this.label_connectionStatus.Location = new System.Drawing.Point(10, 10);
            this.label_connectionStatus.Name = "label_connectionStatus";
            this.label_connectionStatus.Size = new System.Drawing.Size(65, 12);
            this.label_connectionStatus.TabIndex = 9;
            this.label_connectionStatus.Text = "连接状态：";
            // 
            // label_state1
            // 
            this.label_state1.AutoSize = true;
            this.label_state1.Location = new System.Drawing.Point(10, 62);
            this.label_state1.Name = "label_state1";
            this.label_state1.Size = new System.Drawing.Size(41, 12);
            this.label_state1.TabIndex = 12;
            this.label_state1.Text = "状态：";
            // 
            // label_extinguisher_state
            // 
            this.label_extinguisher_state.AutoSize = true;
            this.label_extinguisher_state.Location = new System.Drawing.Point(57, 62);
            this.label_extinguisher_state.Name = "label_extinguisher_state";
            this.label_extinguisher_state.Size = new System.Drawing.Size(41, 12);
            this.label_extinguisher_state.TabIndex = 13;
            this.label_extinguisher_state.Text = "已关闭";
            // 
            // button_open
            // 
            this.button_open.Location = new System.Drawing.Point(12, 94);
            this.button_open.Name = "button_open";
            this.button_open.Size = new System.Drawing.Size(75, 30);
            this.button_open.TabIndex = 14;
            this.button_open.Text = "打开";
            this.button_open.UseVisualStyleBackColor = true;
            this.button_open.Click += new System.EventHandler(this.button_open_Click);
            // 
            // ExtinguisherControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.button_open);
            this.Controls.Add(this.label_extinguisher_state);
            this.Controls.Add(this.label_state1);
            this.Controls.Add(this.checkBox_safetySwitch);
            this.Controls.Add(this.connectState);
            this.Controls.Add(this.label_connectionStatus);
            this.Name = "ExtinguisherControl";
            this.Size = new System.Drawing.Size(192, 155);
            this.Load += new System.EventHandler(this.ExtinguisherControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox checkBox_safetySwitch;
        private System.Windows.Forms.Label connectState;
        private System.Windows.Forms.Label label_connectionStatus;
        private System.Windows.Forms.Label label_state1;
        private System.Windows.Forms.Label label_extinguisher_state;
        private System.Windows.Forms.Button button_open;
    }
}
