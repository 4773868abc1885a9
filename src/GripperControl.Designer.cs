namespace payloadSDK_C__.control
{
    partial class GripperControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label connectState;
        private System.Windows.Forms.Label label_connectionStatus;
        private System.Windows.Forms.Button button_grap;
        private System.Windows.Forms.Button button_release;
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
            this.connectState = new System.Windows.Forms.Label();
            this.label_connectionStatus = new System.Windows.Forms.Label();
            this.button_grap = new System.Windows.Forms.Button();
            this.button_release = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // connectState
            // 
            this.connectState.AutoSize = true;
            this.connectState.ForeColor = System.Drawing.Color.Red;
            this.connectState.Location = new System.Drawing.Point(81, 10);
            this.connectState.Name = "connectState";
            this.connectState.Size = new System.Drawing.Size(41, 12);
            this.connectState.TabIndex = 8;
            this.connectState.Text = "未连接";
            // 
            // label_connectionStatus
            // 
            this.label_connectionStatus.AutoSize = true;
            this.label_connectionStatus.Location = new System.Drawing.Point(10, 10);
            this.label_connectionStatus.Name = "label_connectionStatus";
            this.label_connectionStatus.Size = new System.Drawing.Size(65, 12);
            this.label_connectionStatus.TabIndex = 7;
            this.label_connectionStatus.Text = "连接状态：";
            // 
            // button_grap
            // 
            this.button_grap.Location = new System.Drawing.Point(78, 53);
            this.button_grap.Name = "button_grap";
            this.button_grap.Size = new System.Drawing.Size(120, 30);
            this.button_grap.TabIndex = 9;
            this.button_grap.Text = "抓取";
            this.button_grap.UseVisualStyleBackColor = true;
            this.button_grap.Click += new System.EventHandler(this.button_grap_Click);
            // 
            // button_release
            // 
            this.button_release.Location = new System.Drawing.Point(78, 89);
            this.button_release.Name = "button_release";
            this.button_release.Size = new System.Drawing.Size(120, 30);
            this.button_release.TabIndex = 10;
            this.button_release.Text = "松开";
            this.button_release.UseVisualStyleBackColor = true;
            this.button_release.Click += new System.EventHandler(this.button_release_Click);
            // 
            // GripperControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.button_release);
            this.Controls.Add(this.button_grap);
            this.Controls.Add(this.connectState);
            this.Controls.Add(this.label_connectionStatus);
            this.Name = "GripperControl";
            this.Size = new System.Drawing.Size(276, 145);
            this.Load += new System.EventHandler(this.GripperControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
