namespace payloadSDK_C__.control
{
    partial class SettingControl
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
            this.label_megaphone_ip = new System.Windows.Forms.Label();
            this.textBox_ip_Megaphone = new System.Windows.Forms.TextBox();
            this.label_300WSearchlight_ip = new System.Windows.Forms.Label();
            this.label_fourInOne_ip = new System.Windows.Forms.Label();
            this.label_captureNet_ip = new System.Windows.Forms.Label();
            this.label_emitter_ip = new System.Windows.Forms.Label();
            this.label_SlowDescentDevice_ip = new System.Windows.Forms.Label();
            this.label_gripper_ip = new System.Windows.Forms.Label();
            this.label_thrower_ip = new System.Windows.Forms.Label();
            this.label_resqme_ip = new System.Windows.Forms.Label();
            this.label_extinguisher_ip = new System.Windows.Forms.Label();
            this.label_waterGun_ip = new System.Windows.Forms.Label();
            this.textBox_ip_Light = new System.Windows.Forms.TextBox();
            this.textBox_ip_FourInOne = new System.Windows.Forms.TextBox();
            this.textBox_ip_CaptureNet = new System.Windows.Forms.TextBox();
            this.textBox_ip_Emitter = new System.Windows.Forms.TextBox();
            this.textBox_ip_Extinguisher = new System.Windows.Forms.TextBox();
            this.textBox_ip_Resqme = new System.Windows.Forms.TextBox();
            this.textBox_ip_Thrower = new System.Windows.Forms.TextBox();
            this.textBox_ip_Gripper = new System.Windows.Forms.TextBox();
            this.textBox_ip_SlowDescentDevice = new System.Windows.Forms.TextBox();
            this.textBox_ip_WaterGun = new System.Windows.Forms.TextBox();
            this.button_save = new System.Windows.Forms.Button();
            this.textBox_ip_WaterBranch = new System.Windows.Forms.TextBox();
            this.textBox_ip_Bucket = new System.Windows.Forms.TextBox();
            this.label_waterBranch_ip = new System.Windows.Forms.Label();
            this.label_bucket_ip = new System.Windows.Forms.Label();
            this.textBox_ip_PLLight = new System.Windows.Forms.TextBox();
            this.label_plLight_ip = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.reboot_Megaphone_btn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_megaphone_ip
            // 
            this.label_megaphone_ip.AutoSize = true;
            this.label_megaphone_ip.Location = new System.Drawing.Point(16, 19);
            this.label_megaphone_ip.Name = "label_megaphone_ip";
            this.label_megaphone_ip.Size = new System.Drawing.Size(65, 12);
            this.label_megaphone_ip.TabIndex = 0;
            this.label_megaphone_ip.Text = "喊话器IP：";
            // 
            // textBox_ip_Megaphone
            // 
            this.textBox_ip_Megaphone.Location = new System.Drawing.Point(182, 16);
            this.textBox_ip_Megaphone.Name = "textBox_ip_Megaphone";
            this.textBox_ip_Megaphone.Size = new System.Drawing.Size(122, 21);
            this.textBox_ip_Megaphone.TabIndex = 1;
            // 
            // label_300WSearchlight_ip
            // 
            this.label_300WSearchlight_ip.AutoSize = true;
            this.label_300WSearchlight_ip.Location = new System.Drawing.Point(16, 46);
            this.label_300WSearchlight_ip.Name = "label_300WSearchlight_ip";
            this.label_300WSearchlight_ip.Size = new System.Drawing.Size(65, 12);
            this.label_300WSearchlight_ip.TabIndex = 2;
            this.label_300WSearchlight_ip.Text = "探照灯IP：";
            // 
            // label_fourInOne_ip
            // 
            this.label_fourInOne_ip.AutoSize = true;
            this.label_fourInOne_ip.Location = new System.Drawing.Point(16, 127);
            this.label_fourInOne_ip.Name = "label_fourInOne_ip";
            this.label_fourInOne_ip.Size = new System.Drawing.Size(65, 12);
            this.label_fourInOne_ip.TabIndex = 3;
            this.label_fourInOne_ip.Text = "四合一IP：";
            // 
            // label_captureNet_ip
            // 
            this.label_captureNet_ip.AutoSize = true;
            this.label_captureNet_ip.Location = new System.Drawing.Point(16, 73);
            this.label_captureNet_ip.Name = "label_captureNet_ip";
            this.label_captureNet_ip.Size = new System.Drawing.Size(65, 12);
            this.label_captureNet_ip.TabIndex = 4;
            this.label_captureNet_ip.Text = "捕捉网IP：";
            // 
            // label_emitter_ip
            // 
            this.label_emitter_ip.AutoSize = true;
            this.label_emitter_ip.Location = new System.Drawing.Point(16, 100);
            this.label_emitter_ip.Name = "label_emitter_ip";
            this.label_emitter_ip.Size = new System.Drawing.Size(89, 12);
            this.label_emitter_ip.TabIndex = 5;
            this.label_emitter_ip.Text = "38mm发射器IP：";
            // 
            // label_SlowDescentDevice_ip
            // 
            this.label_SlowDescentDevice_ip.AutoSize = true;
            this.label_SlowDescentDevice_ip.Location = new System.Drawing.Point(16, 181);
            this.label_SlowDescentDevice_ip.Name = "label_SlowDescentDevice_ip";
            this.label_SlowDescentDevice_ip.Size = new System.Drawing.Size(65, 12);
            this.label_SlowDescentDevice_ip.TabIndex = 6;
            this.label_SlowDescentDevice_ip.Text = "缓降器IP：";
            // 
            // label_gripper_ip
            // 
            this.label_gripper_ip.AutoSize = true;
            this.label_gripper_ip.Location = new System.Drawing.Point(16, 208);
            this.label_gripper_ip.Name = "label_gripper_ip";
            this.label_gripper_ip.Size = new System.Drawing.Size(65, 12);
            this.label_gripper_ip.TabIndex = 7;
            this.label_gripper_ip.Text = "机械爪IP：";
            // 
            // label_thrower_ip
            // 
            this.label_thrower_ip.AutoSize = true;
            this.label_thrower_ip.Location = new System.Drawing.Point(16, 154);
            this.label_thrower_ip.Name = "label_thrower_ip";
            this.label_thrower_ip.Size = new System.Drawing.Size(53, 12);
            this.label_thrower_ip.TabIndex = 8;
            this.label_thrower_ip.Text = "抛投IP：";
            // 
            // label_resqme_ip
            // 
            this.label_resqme_ip.AutoSize = true;
            this.label_resqme_ip.Location = new System.Drawing.Point(16, 235);
            this.label_resqme_ip.Name = "label_resqme_ip";
            this.label_resqme_ip.Size = new System.Drawing.Size(89, 12);
            this.label_resqme_ip.TabIndex = 9;
            this.label_resqme_ip.Text = "破窗发射器IP：";
            // 
            // label_extinguisher_ip
            // 
            this.label_extinguisher_ip.AutoSize = true;
            this.label_extinguisher_ip.Location = new System.Drawing.Point(16, 262);
            this.label_extinguisher_ip.Name = "label_extinguisher_ip";
            this.label_extinguisher_ip.Size = new System.Drawing.Size(65, 12);
            this.label_extinguisher_ip.TabIndex = 10;
            this.label_extinguisher_ip.Text = "灭火罐IP：";
            // 
            // label_waterGun_ip
            // 
            this.label_waterGun_ip.AutoSize = true;
            this.label_waterGun_ip.Location = new System.Drawing.Point(16, 289);
            this.label_waterGun_ip.Name = "label_waterGun_ip";
            this.label_waterGun_ip.Size = new System.Drawing.Size(53, 12);
            this.label_waterGun_ip.TabIndex = 11;
            this.label_waterGun_ip.Text = "水枪IP：";
            // 
            // textBox_ip_Light
            // 
            this.textBox_ip_Light.Location = new System.Drawing.Point(182, 43);
            this.textBox_ip_Light.Name = "textBox_ip_Light";
            this.textBox_ip_Light.Size = new System.Drawing.Size(203, 21);
            this.textBox_ip_Light.TabIndex = 12;
            // 
            // textBox_ip_FourInOne
            // 
            this.textBox_ip_FourInOne.Location = new System.Drawing.Point(182, 124);
            this.textBox_ip_FourInOne.Name = "textBox_ip_FourInOne";
            this.textBox_ip_FourInOne.Size = new System.Drawing.Size(203, 21);
            this.textBox_ip_FourInOne.TabIndex = 13;
            // 
            // textBox_ip_CaptureNet
            // 
            this.textBox_ip_CaptureNet.Location = new System.Drawing.Point(182, 70);
            this.textBox_ip_CaptureNet.Name = "textBox_ip_CaptureNet";
            this.textBox_ip_CaptureNet.Size = new System.Drawing.Size(203, 21);
            this.textBox_ip_CaptureNet.TabIndex = 14;
            // 
            // textBox_ip_Emitter
            // 
            this.textBox_ip_Emitter.Location = new System.Drawing.Point(182, 97);
            this.textBox_ip_Emitter.Name = "textBox_ip_Emitter";
            this.textBox_ip_Emitter.Size = new System.Drawing.Size(203, 21);
            this.textBox_ip_Emitter.TabIndex = 15;
            // 
            // textBox_ip_Extinguisher
            // 
            this.textBox_ip_Extinguisher.Location = new System.Drawing.Point(182, 259);
            this.textBox_ip_Extinguisher.Name = "textBox_ip_Extinguisher";
            this.textBox_ip_Extinguisher.Size = new System.Drawing.Size(203, 21);
            this.textBox_ip_Extinguisher.TabIndex = 20;
            // 
            // textBox_ip_Resqme
            // 
            this.textBox_ip_Resqme.Location = new System.Drawing.Point(182, 232);
            this.textBox_ip_Resqme.Name = "textBox_ip_Resqme";
            this.textBox_ip_Resqme.Size = new System.Drawing.Size(203, 21);
            this.textBox_ip_Resqme.TabIndex = 19;
            // 
            // textBox_ip_Thrower
            // 
            this.textBox_ip_Thrower.Location = new System.Drawing.Point(182, 151);
            this.textBox_ip_Thrower.Name = "textBox_ip_Thrower";
            this.textBox_ip_Thrower.Size = new System.Drawing.Size(203, 21);
            this.textBox_ip_Thrower.TabIndex = 18;
            // 
            // textBox_ip_Gripper
            // 
            this.textBox_ip_Gripper.Location = new System.Drawing.Point(182, 205);
            this.textBox_ip_Gripper.Name = "textBox_ip_Gripper";
            this.textBox_ip_Gripper.Size = new System.Drawing.Size(203, 21);
            this.textBox_ip_Gripper.TabIndex = 17;
            // 
            // textBox_ip_SlowDescentDevice
            // 
            this.textBox_ip_SlowDescentDevice.Location = new System.Drawing.Point(182, 178);
            this.textBox_ip_SlowDescentDevice.Name = "textBox_ip_SlowDescentDevice";
            this.textBox_ip_SlowDescentDevice.Size = new System.Drawing.Size(203, 21);
            this.textBox_ip_SlowDescentDevice.TabIndex = 16;
            // 
            // textBox_ip_WaterGun
            // 
            this.textBox_ip_WaterGun.Location = new System.Drawing.Point(182, 286);
            this.textBox_ip_WaterGun.Name = "textBox_ip_WaterGun";
            this.textBox_ip_WaterGun.Size = new System.Drawing.Size(203, 21);
            this.textBox_ip_WaterGun.TabIndex = 21;
            // 
            // button_save
            // 
            this.button_save.Location = new System.Drawing.Point(167, 405);
            this.button_save.Name = "button_save";
            this.button_save.Size = new System.Drawing.Size(75, 30);
            this.button_save.TabIndex = 22;
            this.button_save.Text = "保存";
            this.button_save.UseVisualStyleBackColor = true;
            this.button_save.Click += new System.EventHandler(this.button_save_Click);
            // 
            // textBox_ip_WaterBranch
            // 
            this.textBox_ip_WaterBranch.Location = new System.Drawing.Point(182, 340);
            this.textBox_ip_WaterBranch.Name = "textBox_ip_WaterBranch";
            this.textBox_ip_WaterBranch.Size = new System.Drawing.Size(203, 21);
            this.textBox_ip_WaterBranch.TabIndex = 26;
            // 
            // textBox_ip_Bucket
            // 
            this.textBox_ip_Bucket.Location = new System.Drawing.Point(182, 313);
            this.textBox_ip_Bucket.Name = "textBox_ip_Bucket";
            this.textBox_ip_Bucket.Size = new System.Drawing.Size(203, 21);
            this.textBox_ip_Bucket.TabIndex = 25;
            // 
            // label_waterBranch_ip
            // 
            this.label_waterBranch_ip.AutoSize = true;
            this.label_waterBranch_ip.Location = new System.Drawing.Point(16, 343);
            this.label_waterBranch_ip.Name = "label_waterBranch_ip";
            this.label_waterBranch_ip.Size = new System.Drawing.Size(77, 12);
            this.label_waterBranch_ip.TabIndex = 24;
            this.label_waterBranch_ip.Text = "消防水枪IP：";
            // 
            // label_bucket_ip
            // 
            this.label_bucket_ip.AutoSize = true;
            this.label_bucket_ip.Location = new System.Drawing.Point(16, 316);
            this.label_bucket_ip.Name = "label_bucket_ip";
            this.label_bucket_ip.Size = new System.Drawing.Size(53, 12);
            this.label_bucket_ip.TabIndex = 23;
            this.label_bucket_ip.Text = "吊桶IP：";
            // 
            // textBox_ip_PLLight
            // 
            this.textBox_ip_PLLight.Location = new System.Drawing.Point(182, 367);
            this.textBox_ip_PLLight.Name = "textBox_ip_PLLight";
            this.textBox_ip_PLLight.Size = new System.Drawing.Size(203, 21);
            this.textBox_ip_PLLight.TabIndex = 28;
            // 
            // label_plLight_ip
            // 
            this.label_plLight_ip.AutoSize = true;
            this.label_plLight_ip.Location = new System.Drawing.Point(16, 370);
            this.label_plLight_ip.Name = "label_plLight_ip";
            this.label_plLight_ip.Size = new System.Drawing.Size(89, 12);
            this.label_plLight_ip.TabIndex = 27;
            this.label_plLight_ip.Text = "品灵探照灯IP：";
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(133, 441);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(146, 18);
            this.panel1.TabIndex = 29;
            // 
            // reboot_Megaphone_btn
            // 
            this.reboot_Megaphone_btn.Location = new System.Drawing.Point(310, 14);
            this.reboot_Megaphone_btn.Name = "reboot_Megaphone_btn";
            this.reboot_Megaphone_btn.Size = new System.Drawing.Size(75, 23);
            this.reboot_Megaphone_btn.TabIndex = 30;
            this.reboot_Megaphone_btn.Text = "重启";
            this.reboot_Megaphone_btn.UseVisualStyleBackColor = true;
            this.reboot_Megaphone_btn.Click += new System.EventHandler(this.reboot_Megaphone_btn_Click);
            // 
            // SettingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.reboot_Megaphone_btn);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.textBox_ip_PLLight);
            this.Controls.Add(this.label_plLight_ip);
            this.Controls.Add(this.textBox_ip_WaterBranch);
            this.Controls.Add(this.textBox_ip_Bucket);
            this.Controls.Add(this.label_waterBranch_ip);
            this.Controls.Add(this.label_bucket_ip);
            this.Controls.Add(this.button_save);
            this.Controls.Add(this.textBox_ip_WaterGun);
            this.Controls.Add(this.textBox_ip_Extinguisher);
            this.Controls.Add(this.textBox_ip_Resqme);
            this.Controls.Add(this.textBox_ip_Thrower);
            this.Controls.Add(this.textBox_ip_Gripper);
            this.Controls.Add(this.textBox_ip_SlowDescentDevice);
            this.Controls.Add(this.textBox_ip_Emitter);
            this.Controls.Add(this.textBox_ip_CaptureNet);
            this.Controls.Add(this.textBox_ip_FourInOne);
            this.Controls.Add(this.textBox_ip_Light);
            this.Controls.Add(this.label_waterGun_ip);
            this.Controls.Add(this.label_extinguisher_ip);
            this.Controls.Add(this.label_resqme_ip);
            this.Controls.Add(this.label_thrower_ip);
            this.Controls.Add(this.label_gripper_ip);
            this.Controls.Add(this.label_SlowDescentDevice_ip);
            this.Controls.Add(this.label_emitter_ip);
            this.Controls.Add(this.label_captureNet_ip);
            this.Controls.Add(this.label_fourInOne_ip);
            this.Controls.Add(this.label_300WSearchlight_ip);
            this.Controls.Add(this.textBox_ip_Megaphone);
            this.Controls.Add(this.label_megaphone_ip);
            this.Name = "SettingControl";
            this.Size = new System.Drawing.Size(410, 465);
            this.Load += new System.EventHandler(this.SettingControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private global::System.Windows.Forms.Label label_megaphone_ip;
        private global::System.Windows.Forms.TextBox textBox_ip_Megaphone;
        private global::System.Windows.Forms.Label label_300WSearchlight_ip;
        private global::System.Windows.Forms.Label label_fourInOne_ip;
        private global::System.Windows.Forms.Label label_captureNet_ip;
        private global::System.Windows.Forms.Label label_emitter_ip;
        private global::System.Windows.Forms.Label label_SlowDescentDevice_ip;
        private global::System.Windows.Forms.Label label_gripper_ip;
        private global::System.Windows.Forms.Label label_thrower_ip;
        private global::System.Windows.Forms.Label label_resqme_ip;
        private global::System.Windows.Forms.Label label_extinguisher_ip;
        private global::System.Windows.Forms.Label label_waterGun_ip;
        private global::System.Windows.Forms.TextBox textBox_ip_Light;
        private global::System.Windows.Forms.TextBox textBox_ip_FourInOne;
        private global::System.Windows.Forms.TextBox textBox_ip_CaptureNet;
        private global::System.Windows.Forms.TextBox textBox_ip_Emitter;
        private global::System.Windows.Forms.TextBox textBox_ip_Extinguisher;
        private global::System.Windows.Forms.TextBox textBox_ip_Resqme;
        private global::System.Windows.Forms.TextBox textBox_ip_Thrower;
        private global::System.Windows.Forms.TextBox textBox_ip_Gripper;
        private global::System.Windows.Forms.TextBox textBox_ip_SlowDescentDevice;
        private global::System.Windows.Forms.TextBox textBox_ip_WaterGun;
        private global::System.Windows.Forms.Button button_save;
        private global::System.Windows.Forms.TextBox textBox_ip_WaterBranch;
        private global::System.Windows.Forms.TextBox textBox_ip_Bucket;
        private global::System.Windows.Forms.Label label_waterBranch_ip;
        private global::System.Windows.Forms.Label label_bucket_ip;
        private global::System.Windows.Forms.TextBox textBox_ip_PLLight;
        private global::System.Windows.Forms.Label label_plLight_ip;
        private global::System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button reboot_Megaphone_btn;
    }
}
