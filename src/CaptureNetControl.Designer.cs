namespace payloadSDK_C__.control
{
    partial class CaptureNetControl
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
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label_connectionStatus = new System.Windows.Forms.Label();
            this.connectState = new System.Windows.Forms.Label();
            this.checkBox_safetySwitch = new System.Windows.Forms.CheckBox();
            this.button_launch = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_connectionStatus
            // 
            this.label_connectionStatus.AutoSize = true;
            this.label_connectionStatus.Location = new System.Drawing.Point(10, 10);
            this.label_connectionStatus.Name = "label_connectionStatus";
            this.label_connectionStatus.Size = new System.Drawing.Size(65, 12);
            this.label_connectionStatus.TabIndex = 0;
            this.label_connectionStatus.Text = "连接状态：";
            // 
            // connectState
            // 
            this.connectState.AutoSize = true;
            this.connectState.ForeColor = System.Drawing.Color.Red;
            this.connectState.Location = new System.Drawing.Point(81, 10);
            this.connectState.Name = "connectState";
            this.connectState.Size = new System.Drawing.Size(41, 12);
            this.connectState.TabIndex = 1;
            this.connectState.Text = "未连接";
            // 
            // checkBox_safetySwitch
            // 
            this.checkBox_safetySwitch.AutoSize = true;
            this.checkBox_safetySwitch.Location = new System.Drawing.Point(53, 41);
            this.checkBox_safetySwitch.Name = "checkBox_safetySwitch";
            this.checkBox_safetySwitch.Size = new System.Drawing.Size(72, 16);
            this.checkBox_safetySwitch.TabIndex = 2;
            this.checkBox_safetySwitch.Text = "安全开关";
            this.checkBox_safetySwitch.UseVisualStyleBackColor = true;
            // 
            // button_launch
            // 
            this.button_launch.Location = new System.Drawing.Point(53, 74);
            this.button_launch.Name = "button_launch";
            this.button_launch.Size = new System.Drawing.Size(75, 30);
            this.button_launch.TabIndex = 3;
            this.button_launch.Text = "发射";
            this.button_launch.UseVisualStyleBackColor = true;
            this.button_launch.Click += new System.EventHandler(this.button_launch_Click);
            // 
            // CaptureNetControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.button_launch);
            this.Controls.Add(this.checkBox_safetySwitch);
            this.Controls.Add(this.connectState);
            this.Controls.Add(this.label_connectionStatus);
            this.Name = "CaptureNetControl";
            this.Size = new System.Drawing.Size(205, 127);
            this.Load += new System.EventHandler(this.CaptureNetControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_connectionStatus;
        private System.Windows.Forms.Label connectState;
        private System.Windows.Forms.CheckBox checkBox_safetySwitch;
        private System.Windows.Forms.Button button_launch;
    }
}
