using System;
using System.Windows.Forms;
using System.Timers;
using System.Resources;

namespace payloadSDK_C__.control
{
    partial class WaterBranchControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Button button_detach;
        private Button button_releaseHose;
        private CheckBox checkBox_safetySwitch;
        private Label connectState;
        private Label label_connectionStatus;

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
                WaterBranchService_RegisterCallback(null);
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
            this.button_detach = new System.Windows.Forms.Button();
            this.button_releaseHose = new System.Windows.Forms.Button();
            this.checkBox_safetySwitch = new System.Windows.Forms.CheckBox();
            this.connectState = new System.Windows.Forms.Label();
            this.label_connectionStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button_detach
            // 
            this.button_detach.Location = new System.Drawing.Point(122, 60);
            this.button_detach.Name = "button_detach";
            this.button_detach.Size = new System.Drawing.Size(90, 30);
            this.button_detach.TabIndex = 38;
            this.button_detach.Text = "水带脱困";
            this.button_detach.UseVisualStyleBackColor = true;
            this.button_detach.Click += new System.EventHandler(this.button_detach_Click);
            // 
            // button_releaseHose
            // 
            this.button_releaseHose.Location = new System.Drawing.Point(12, 60);
            this.button_releaseHose.Name = "button_releaseHose";
            this.button_releaseHose.Size = new System.Drawing.Size(90, 30);
            this.button_releaseHose.TabIndex = 35;
            this.button_releaseHose.Text = "释放水带";
            this.button_releaseHose.UseVisualStyleBackColor = true;
            this.button_releaseHose.Click += new System.EventHandler(this.button_releaseHose_Click);
            // 
            // checkBox_safetySwitch
            // 
            this.checkBox_safetySwitch.AutoSize = true;
            this.checkBox_safetySwitch.Location = new System.Drawing.Point(12, 36);
            this.checkBox_safetySwitch.Name = "checkBox_safetySwitch";
            this.checkBox_safetySwitch.Size = new System.Drawing.Size(72, 16);
            this.checkBox_safetySwitch.TabIndex = 33;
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
            this.connectState.TabIndex = 32;
            this.connectState.Text = "未连接";
            // 
            // label_connectionStatus
            // 
            this.label_connectionStatus.AutoSize = true;
            this.label_connectionStatus.Location = new System.Drawing.Point(10, 10);
            this.label_connectionStatus.Name = "label_connectionStatus";
            this.label_connectionStatus.Size = new System.Drawing.Size(65, 12);
            this.label_connectionStatus.TabIndex = 31;
            this.label_connectionStatus.Text = "连接状态：";
            // 
            // WaterBranchControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.button_detach);
            this.Controls.Add(this.button_releaseHose);
            this.Controls.Add(this.checkBox_safetySwitch);
            this.Controls.Add(this.connectState);
            this.Controls.Add(this.label_connectionStatus);
            this.Name = "WaterBranchControl";
            this.Size = new System.Drawing.Size(228, 108);
            this.Load += new System.EventHandler(this.WaterBranchControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
