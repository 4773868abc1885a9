namespace payloadSDK_C__
{
    partial class MainForm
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip_main = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem_Megaphone = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Light = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_PLLight = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_FourInOne = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_CaptureNet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Emitter = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Gripper = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Resqme = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Extinguisher = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_WaterGun = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_WaterBranch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_SlowDescentDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Setting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Language = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Chinese = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_English = new System.Windows.Forms.ToolStripMenuItem();
            this.panel_content = new System.Windows.Forms.Panel();
            this.menuStrip_main.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip_main
            // 
            this.menuStrip_main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Megaphone,
            this.toolStripMenuItem_Light,
            this.toolStripMenuItem_PLLight,
            this.toolStripMenuItem_FourInOne,
            this.toolStripMenuItem_CaptureNet,
            this.toolStripMenuItem_Emitter,
            this.toolStripMenuItem_Gripper,
            this.toolStripMenuItem_Resqme,
            this.toolStripMenuItem_Extinguisher,
            this.toolStripMenuItem_WaterGun,
            this.toolStripMenuItem_WaterBranch,
            this.toolStripMenuItem_SlowDescentDevice,
            this.toolStripMenuItem_Setting,
            this.toolStripMenuItem_Language});
            this.menuStrip_main.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.menuStrip_main.Location = new System.Drawing.Point(0, 0);
            this.menuStrip_main.Name = "menuStrip_main";
            this.menuStrip_main.Size = new System.Drawing.Size(800, 25);
            this.menuStrip_main.TabIndex = 0;
            this.menuStrip_main.Text = "menuStrip_main";
            // 
            // toolStripMenuItem_Megaphone
            // 
            this.toolStripMenuItem_Megaphone.Name = "toolStripMenuItem_Megaphone";
            this.toolStripMenuItem_Megaphone.Text = "喊话器";
            this.toolStripMenuItem_Megaphone.Click += new System.EventHandler(this.toolStripMenuItem_Megaphone_Click);
            // 
            // toolStripMenuItem_Light
            // 
            this.toolStripMenuItem_Light.Name = "toolStripMenuItem_Light";
            this.toolStripMenuItem_Light.Text = "探照灯";
            this.toolStripMenuItem_Light.Click += new System.EventHandler(this.toolStripMenuItem_Light_Click);
            // 
            // toolStripMenuItem_PLLight
            // 
            this.toolStripMenuItem_PLLight.Name = "toolStripMenuItem_PLLight";
            this.toolStripMenuItem_PLLight.Text = "品灵探照灯";
            this.toolStripMenuItem_PLLight.Click += new System.EventHandler(this.toolStripMenuItem_PLLight_Click);
            // 
            // toolStripMenuItem_FourInOne
            // 
            this.toolStripMenuItem_FourInOne.Name = "toolStripMenuItem_FourInOne";
            this.toolStripMenuItem_FourInOne.Text = "四合一";
            this.toolStripMenuItem_FourInOne.Click += new System.EventHandler(this.toolStripMenuItem_FourInOne_Click);
            // 
            // toolStripMenuItem_CaptureNet
            // 
            this.toolStripMenuItem_CaptureNet.Name = "toolStripMenuItem_CaptureNet";
            this.toolStripMenuItem_CaptureNet.Text = "捕捉网";
            this.toolStripMenuItem_CaptureNet.Click += new System.EventHandler(this.toolStripMenuItem_CaptureNet_Click);
            // 
            // toolStripMenuItem_Emitter
            // 
            this.toolStripMenuItem_Emitter.Name = "toolStripMenuItem_Emitter";
            this.toolStripMenuItem_Emitter.Text = "38mm发射器";
            this.toolStripMenuItem_Emitter.Click += new System.EventHandler(this.toolStripMenuItem_Emitter_Click);
            // 
            // toolStripMenuItem_Gripper
            // 
            this.toolStripMenuItem_Gripper.Name = "toolStripMenuItem_Gripper";
            this.toolStripMenuItem_Gripper.Text = "机械爪";
            this.toolStripMenuItem_Gripper.Click += new System.EventHandler(this.toolStripMenuItem_Gripper_Click);
            // 
            // toolStripMenuItem_Resqme
            // 
            this.toolStripMenuItem_Resqme.Name = "toolStripMenuItem_Resqme";
            this.toolStripMenuItem_Resqme.Text = "破窗发射器";
            this.toolStripMenuItem_Resqme.Click += new System.EventHandler(this.toolStripMenuItem_Resqme_Click);
            // 
            // toolStripMenuItem_Extinguisher
            // 
            this.toolStripMenuItem_Extinguisher.Name = "toolStripMenuItem_Extinguisher";
            this.toolStripMenuItem_Extinguisher.Text = "灭火罐";
            this.toolStripMenuItem_Extinguisher.Click += new System.EventHandler(this.toolStripMenuItem_Extinguisher_Click);
            // 
            // toolStripMenuItem_WaterGun
            // 
            this.toolStripMenuItem_WaterGun.Name = "toolStripMenuItem_WaterGun";
            this.toolStripMenuItem_WaterGun.Text = "水枪";
            this.toolStripMenuItem_WaterGun.Click += new System.EventHandler(this.toolStripMenuItem_WaterGun_Click);
            // 
            // toolStripMenuItem_WaterBranch
            // 
            this.toolStripMenuItem_WaterBranch.Name = "toolStripMenuItem_WaterBranch";
            this.toolStripMenuItem_WaterBranch.Text = "消防水枪";
            this.toolStripMenuItem_WaterBranch.Click += new System.EventHandler(this.toolStripMenuItem_WaterBranch_Click);
            // 
            // toolStripMenuItem_SlowDescentDevice
            // 
            this.toolStripMenuItem_SlowDescentDevice.Name = "toolStripMenuItem_SlowDescentDevice";
            this.toolStripMenuItem_SlowDescentDevice.Text = "缓降器";
            this.toolStripMenuItem_SlowDescentDevice.Click += new System.EventHandler(this.toolStripMenuItem_SlowDescentDevice_Click);
            // 
            // toolStripMenuItem_Setting
            // 
            this.toolStripMenuItem_Setting.Name = "toolStripMenuItem_Setting";
            this.toolStripMenuItem_Setting.Text = "设置";
            this.toolStripMenuItem_Setting.Click += new System.EventHandler(this.toolStripMenuItem_Setting_Click);
            // 
            // toolStripMenuItem_Language
            // 
            this.toolStripMenuItem_Language.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Chinese,
            this.toolStripMenuItem_English});
            this.toolStripMenuItem_Language.Name = "toolStripMenuItem_Language";
            this.toolStripMenuItem_Language.Text = "语言";
            // 
            // toolStripMenuItem_Chinese
            // 
            this.toolStripMenuItem_Chinese.Name = "toolStripMenuItem_Chinese";
            this.toolStripMenuItem_Chinese.Text = "中文";
            this.toolStripMenuItem_Chinese.Click += new System.EventHandler(this.toolStripMenuItem_Chinese_Click);
            // 
            // toolStripMenuItem_English
            // 
            this.toolStripMenuItem_English.Name = "toolStripMenuItem_English";
            this.toolStripMenuItem_English.Text = "English";
            this.toolStripMenuItem_English.Click += new System.EventHandler(this.toolStripMenuItem_English_Click);
            // 
            // panel_content
            // 
            this.panel_content.AutoScroll = true;
            this.panel_content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_content.Location = new System.Drawing.Point(0, 25);
            this.panel_content.Name = "panel_content";
            this.panel_content.Size = new System.Drawing.Size(800, 475);
            this.panel_content.TabIndex = 1;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 520);
            this.Controls.Add(this.panel_content);
            this.Controls.Add(this.menuStrip_main);
            this.MainMenuStrip = this.menuStrip_main;
            this.Name = "MainForm";
            this.Text = "载荷控制";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuStrip_main.ResumeLayout(false);
            this.menuStrip_main.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip_main;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Megaphone;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Light;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_PLLight;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_FourInOne;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_CaptureNet;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Emitter;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Gripper;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Resqme;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Extinguisher;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_WaterGun;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_WaterBranch;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_SlowDescentDevice;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Setting;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Language;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Chinese;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_English;
        private System.Windows.Forms.Panel panel_content;
    }
}
