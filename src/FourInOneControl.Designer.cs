namespace payloadSDK_C__.control
{
    partial class FourInOneControl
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
                FourInOneService_RegisterCallback(null);
                FourInOneService_RegisterOtherCallback(null);
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.connectState_FourInOne = new System.Windows.Forms.Label();
            this.label_connectionStatus = new System.Windows.Forms.Label();
            this.groupBox_alarm = new System.Windows.Forms.GroupBox();
            this.button_stopPlayAlarm = new System.Windows.Forms.Button();
            this.button_playAlarm = new System.Windows.Forms.Button();
            this.groupBox_textToSpeech = new System.Windows.Forms.GroupBox();
            this.button_playText = new System.Windows.Forms.Button();
            this.checkBox_loopPlayback = new System.Windows.Forms.CheckBox();
            this.radioButton_femaleVoice = new System.Windows.Forms.RadioButton();
            this.radioButton_maleVoice = new System.Windows.Forms.RadioButton();
            this.richTextBox_tts = new System.Windows.Forms.RichTextBox();
            this.groupBox_audioFiles = new System.Windows.Forms.GroupBox();
            this.button_uploadFile = new System.Windows.Forms.Button();
            this.button_deleteFile = new System.Windows.Forms.Button();
            this.button_refreshList = new System.Windows.Forms.Button();
            this.button_stopPlayFile = new System.Windows.Forms.Button();
            this.button_loopPlayFile = new System.Windows.Forms.Button();
            this.button_playFile = new System.Windows.Forms.Button();
            this.checkedListBox_fileList = new System.Windows.Forms.CheckedListBox();
            this.groupBox_realTimeShouting = new System.Windows.Forms.GroupBox();
            this.button_radio = new System.Windows.Forms.Button();
            this.button_shout = new System.Windows.Forms.Button();
            this.trackBar_pitchControl = new System.Windows.Forms.TrackBar();
            this.label_pitchControl = new System.Windows.Forms.Label();
            this.trackBar_volume = new System.Windows.Forms.TrackBar();
            this.label_volumeSetting = new System.Windows.Forms.Label();
            this.comboBox_devices = new System.Windows.Forms.ComboBox();
            this.label_selectDevice = new System.Windows.Forms.Label();
            this.groupBox_lightingLampControl = new System.Windows.Forms.GroupBox();
            this.trackBar_lightPitch = new System.Windows.Forms.TrackBar();
            this.label_lightPitchControl = new System.Windows.Forms.Label();
            this.button_turnOffFlash = new System.Windows.Forms.Button();
            this.button_turnOnFlash = new System.Windows.Forms.Button();
            this.button_turnOffLight = new System.Windows.Forms.Button();
            this.button_turnOnLight = new System.Windows.Forms.Button();
            this.trackBar_luminance = new System.Windows.Forms.TrackBar();
            this.label_brightnessAdjust = new System.Windows.Forms.Label();
            this.groupBox_redBlueControl = new System.Windows.Forms.GroupBox();
            this.label_mode = new System.Windows.Forms.Label();
            this.label_redBlueMode = new System.Windows.Forms.Label();
            this.button_switchMode = new System.Windows.Forms.Button();
            this.button_close_redAndBlue = new System.Windows.Forms.Button();
            this.button_open_redAndBlue = new System.Windows.Forms.Button();
            this.temperature_state = new System.Windows.Forms.Label();
            this.temperature = new System.Windows.Forms.Label();
            this.label_temperature = new System.Windows.Forms.Label();
            this.groupBox_alarm.SuspendLayout();
            this.groupBox_textToSpeech.SuspendLayout();
            this.groupBox_audioFiles.SuspendLayout();
            this.groupBox_realTimeShouting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_pitchControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_volume)).BeginInit();
            this.groupBox_lightingLampControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_lightPitch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_luminance)).BeginInit();
            this.groupBox_redBlueControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // connectState_FourInOne
            // 
            this.connectState_FourInOne.AutoSize = true;
            this.connectState_FourInOne.ForeColor = System.Drawing.Color.Red;
            this.connectState_FourInOne.Location = new System.Drawing.Point(74, 10);
            this.connectState_FourInOne.Name = "connectState_FourInOne";
            this.connectState_FourInOne.Size = new System.Drawing.Size(41, 12);
            this.connectState_FourInOne.TabIndex = 12;
            this.connectState_FourInOne.Text = "未连接";
            // 
            // label_connectionStatus
            // 
            this.label_connectionStatus.AutoSize = true;
            this.label_connectionStatus.Location = new System.Drawing.Point(3, 10);
            this.label_connectionStatus.Name = "label_connectionStatus";
            this.label_connectionStatus.Size = new System.Drawing.Size(65, 12);
            this.label_connectionStatus.TabIndex = 11;
            this.label_connectionStatus.Text = "连接状态：";
            // 
            // groupBox_alarm
            // 
            this.groupBox_alarm.Controls.Add(this.button_stopPlayAlarm);
            this.groupBox_alarm.Controls.Add(this.button_playAlarm);
            this.groupBox_alarm.Location = new System.Drawing.Point(263, 350);
            this.groupBox_alarm.Name = "groupBox_alarm";
            this.groupBox_alarm.Size = new System.Drawing.Size(310, 85);
            this.groupBox_alarm.TabIndex = 10;
            this.groupBox_alarm.TabStop = false;
            this.groupBox_alarm.Text = "警报";
            // 
            // button_stopPlayAlarm
            // 
            this.button_stopPlayAlarm.Location = new System.Drawing.Point(187, 33);
            this.button_stopPlayAlarm.Name = "button_stopPlayAlarm";
            this.button_stopPlayAlarm.Size = new System.Drawing.Size(90, 30);
            this.button_stopPlayAlarm.TabIndex = 1;
            this.button_stopPlayAlarm.Text = "停止播放";
            this.button_stopPlayAlarm.UseVisualStyleBackColor = true;
            this.button_stopPlayAlarm.Click += new System.EventHandler(this.button_stopPlayAlarm_Click);
            // 
            // button_playAlarm
            // 
            this.button_playAlarm.Location = new System.Drawing.Point(31, 33);
            this.button_playAlarm.Name = "button_playAlarm";
            this.button_playAlarm.Size = new System.Drawing.Size(90, 30);
            this.button_playAlarm.TabIndex = 0;
            this.button_playAlarm.Text = "播放警报";
            this.button_playAlarm.UseVisualStyleBackColor = true;
            this.button_playAlarm.Click += new System.EventHandler(this.button_playAlarm_Click);
            // 
            // groupBox_textToSpeech
            // 
            this.groupBox_textToSpeech.Controls.Add(this.button_playText);
            this.groupBox_textToSpeech.Controls.Add(this.checkBox_loopPlayback);
            this.groupBox_textToSpeech.Controls.Add(this.radioButton_femaleVoice);
            this.groupBox_textToSpeech.Controls.Add(this.radioButton_maleVoice);
            this.groupBox_textToSpeech.Controls.Add(this.richTextBox_tts);
            this.groupBox_textToSpeech.Location = new System.Drawing.Point(5, 255);
            this.groupBox_textToSpeech.Name = "groupBox_textToSpeech";
            this.groupBox_textToSpeech.Size = new System.Drawing.Size(254, 180);
            this.groupBox_textToSpeech.TabIndex = 9;
            this.groupBox_textToSpeech.TabStop = false;
            this.groupBox_textToSpeech.Text = "文字转语音";
            // 
            // button_playText
            // 
            this.button_playText.Location = new System.Drawing.Point(33, 141);
            this.button_playText.Name = "button_playText";
            this.button_playText.Size = new System.Drawing.Size(181, 30);
            this.button_playText.TabIndex = 4;
            this.button_playText.Text = "开始播放";
            this.button_playText.UseVisualStyleBackColor = true;
            this.button_playText.Click += new System.EventHandler(this.button_playText_Click);
            // 
            // checkBox_loopPlayback
            // 
            this.checkBox_loopPlayback.AutoSize = true;
            this.checkBox_loopPlayback.Location = new System.Drawing.Point(10, 119);
            this.checkBox_loopPlayback.Name = "checkBox_loopPlayback";
            this.checkBox_loopPlayback.Size = new System.Drawing.Size(72, 16);
            this.checkBox_loopPlayback.TabIndex = 3;
            this.checkBox_loopPlayback.Text = "循环播放";
            this.checkBox_loopPlayback.UseVisualStyleBackColor = true;
            // 
            // radioButton_femaleVoice
            // 
            this.radioButton_femaleVoice.AutoSize = true;
            this.radioButton_femaleVoice.Location = new System.Drawing.Point(130, 97);
            this.radioButton_femaleVoice.Name = "radioButton_femaleVoice";
            this.radioButton_femaleVoice.Size = new System.Drawing.Size(47, 16);
            this.radioButton_femaleVoice.TabIndex = 2;
            this.radioButton_femaleVoice.Text = "女声";
            this.radioButton_femaleVoice.UseVisualStyleBackColor = true;
            // 
            // radioButton_maleVoice
            // 
            this.radioButton_maleVoice.AutoSize = true;
            this.radioButton_maleVoice.Checked = true;
            this.radioButton_maleVoice.Location = new System.Drawing.Point(10, 97);
            this.radioButton_maleVoice.Name = "radioButton_maleVoice";
            this.radioButton_maleVoice.Size = new System.Drawing.Size(47, 16);
            this.radioButton_maleVoice.TabIndex = 1;
            this.radioButton_maleVoice.TabStop = true;
            this.radioButton_maleVoice.Text = "男声";
            this.radioButton_maleVoice.UseVisualStyleBackColor = true;
            // 
            // richTextBox_tts
            // 
            this.richTextBox_tts.Location = new System.Drawing.Point(10, 20);
            this.richTextBox_tts.Name = "richTextBox_tts";
            this.richTextBox_tts.Size = new System.Drawing.Size(236, 71);
            this.richTextBox_tts.TabIndex = 0;
            this.richTextBox_tts.Text = "";
            // 
            // groupBox_audioFiles
            // 
            this.groupBox_audioFiles.Controls.Add(this.button_uploadFile);
            this.groupBox_audioFiles.Controls.Add(this.button_deleteFile);
            this.groupBox_audioFiles.Controls.Add(this.button_refreshList);
            this.groupBox_audioFiles.Controls.Add(this.button_stopPlayFile);
            this.groupBox_audioFiles.Controls.Add(this.button_loopPlayFile);
            this.groupBox_audioFiles.Controls.Add(this.button_playFile);
            this.groupBox_audioFiles.Controls.Add(this.checkedListBox_fileList);
            this.groupBox_audioFiles.Location = new System.Drawing.Point(263, 38);
            this.groupBox_audioFiles.Name = "groupBox_audioFiles";
            this.groupBox_audioFiles.Size = new System.Drawing.Size(310, 306);
            this.groupBox_audioFiles.TabIndex = 8;
            this.groupBox_audioFiles.TabStop = false;
            this.groupBox_audioFiles.Text = "音频文件";
            // 
            // button_uploadFile
            // 
            this.button_uploadFile.Location = new System.Drawing.Point(214, 266);
            this.button_uploadFile.Name = "button_uploadFile";
            this.button_uploadFile.Size = new System.Drawing.Size(90, 30);
            this.button_uploadFile.TabIndex = 6;
            this.button_uploadFile.Text = "上传文件";
            this.button_uploadFile.UseVisualStyleBackColor = true;
            this.button_uploadFile.Click += new System.EventHandler(this.button_uploadFile_Click);
            // 
            // button_deleteFile
            // 
            this.button_deleteFile.Location = new System.Drawing.Point(110, 266);
            this.button_deleteFile.Name = "button_deleteFile";
            this.button_deleteFile.Size = new System.Drawing.Size(90, 30);
            this.button_deleteFile.TabIndex = 5;
            this.button_deleteFile.Text = "删除文件";
            this.button_deleteFile.UseVisualStyleBackColor = true;
            this.button_deleteFile.Click += new System.EventHandler(this.button_deleteFile_Click);
            // 
            // button_refreshList
            // 
            this.button_refreshList.Location = new System.Drawing.Point(6, 266);
            this.button_refreshList.Name = "button_refreshList";
            this.button_refreshList.Size = new System.Drawing.Size(90, 30);
            this.button_refreshList.TabIndex = 4;
            this.button_refreshList.Text = "刷新列表";
            this.button_refreshList.UseVisualStyleBackColor = true;
            this.button_refreshList.Click += new System.EventHandler(this.button_refreshList_Click);
            // 
            // button_stopPlayFile
            // 
            this.button_stopPlayFile.Location = new System.Drawing.Point(214, 228);
            this.button_stopPlayFile.Name = "button_stopPlayFile";
            this.button_stopPlayFile.Size = new System.Drawing.Size(90, 30);
            this.button_stopPlayFile.TabIndex = 3;
            this.button_stopPlayFile.Text = "停止播放";
            this.button_stopPlayFile.UseVisualStyleBackColor = true;
            this.button_stopPlayFile.Click += new System.EventHandler(this.button_stopPlayFile_Click);
            // 
            // button_loopPlayFile
            // 
            this.button_loopPlayFile.Location = new System.Drawing.Point(110, 228);
            this.button_loopPlayFile.Name = "button_loopPlayFile";
            this.button_loopPlayFile.Size = new System.Drawing.Size(90, 30);
            this.button_loopPlayFile.TabIndex = 2;
            this.button_loopPlayFile.Text = "循环播放";
            this.button_loopPlayFile.UseVisualStyleBackColor = true;
            this.button_loopPlayFile.Click += new System.EventHandler(this.button_loopPlayFile_Click);
            // 
            // button_playFile
            // 
            this.button_playFile.Location = new System.Drawing.Point(6, 228);
            this.button_playFile.Name = "button_playFile";
            this.button_playFile.Size = new System.Drawing.Size(90, 30);
            this.button_playFile.TabIndex = 1;
            this.button_playFile.Text = "播放";
            this.button_playFile.UseVisualStyleBackColor = true;
            this.button_playFile.Click += new System.EventHandler(this.button_playFile_Click);
            // 
            // checkedListBox_fileList
            // 
            this.checkedListBox_fileList.CheckOnClick = true;
            this.checkedListBox_fileList.FormattingEnabled = true;
            this.checkedListBox_fileList.Location = new System.Drawing.Point(6, 18);
            this.checkedListBox_fileList.Name = "checkedListBox_fileList";
            this.checkedListBox_fileList.Size = new System.Drawing.Size(298, 196);
            this.checkedListBox_fileList.TabIndex = 0;
            // 
            // groupBox_realTimeShouting
            // 
            this.groupBox_realTimeShouting.Controls.Add(this.button_radio);
            this.groupBox_realTimeShouting.Controls.Add(this.button_shout);
            this.groupBox_realTimeShouting.Controls.Add(this.trackBar_pitchControl);
            this.groupBox_realTimeShouting.Controls.Add(this.label_pitchControl);
            this.groupBox_realTimeShouting.Controls.Add(this.trackBar_volume);
            this.groupBox_realTimeShouting.Controls.Add(this.label_volumeSetting);
            this.groupBox_realTimeShouting.Controls.Add(this.comboBox_devices);
            this.groupBox_realTimeShouting.Controls.Add(this.label_selectDevice);
            this.groupBox_realTimeShouting.Location = new System.Drawing.Point(5, 38);
            this.groupBox_realTimeShouting.Name = "groupBox_realTimeShouting";
            this.groupBox_realTimeShouting.Size = new System.Drawing.Size(254, 212);
            this.groupBox_realTimeShouting.TabIndex = 7;
            this.groupBox_realTimeShouting.TabStop = false;
            this.groupBox_realTimeShouting.Text = "实时喊话";
            // 
            // button_radio
            // 
            this.button_radio.Location = new System.Drawing.Point(134, 176);
            this.button_radio.Name = "button_radio";
            this.button_radio.Size = new System.Drawing.Size(110, 30);
            this.button_radio.TabIndex = 7;
            this.button_radio.Text = "开始收音";
            this.button_radio.UseVisualStyleBackColor = true;
            this.button_radio.Click += new System.EventHandler(this.button_radio_Click);
            // 
            // button_shout
            // 
            this.button_shout.Location = new System.Drawing.Point(10, 176);
            this.button_shout.Name = "button_shout";
            this.button_shout.Size = new System.Drawing.Size(110, 30);
            this.button_shout.TabIndex = 6;
            this.button_shout.Text = "开始喊话";
            this.button_shout.UseVisualStyleBackColor = true;
            this.button_shout.Click += new System.EventHandler(this.button_shout_Click);
            // 
            // trackBar_pitchControl
            // 
            this.trackBar_pitchControl.Location = new System.Drawing.Point(10, 128);
            this.trackBar_pitchControl.Maximum = 120;
            this.trackBar_pitchControl.Name = "trackBar_pitchControl";
            this.trackBar_pitchControl.Size = new System.Drawing.Size(236, 45);
            this.trackBar_pitchControl.TabIndex = 5;
            this.trackBar_pitchControl.Scroll += new System.EventHandler(this.trackBar_pitchControl_Scroll);
            // 
            // label_pitchControl
            // 
            this.label_pitchControl.AutoSize = true;
            this.label_pitchControl.Location = new System.Drawing.Point(8, 111);
            this.label_pitchControl.Name = "label_pitchControl";
            this.label_pitchControl.Size = new System.Drawing.Size(65, 12);
            this.label_pitchControl.TabIndex = 4;
            this.label_pitchControl.Text = "俯仰控制：";
            // 
            // trackBar_volume
            // 
            this.trackBar_volume.Location = new System.Drawing.Point(8, 69);
            this.trackBar_volume.Maximum = 100;
            this.trackBar_volume.Name = "trackBar_volume";
            this.trackBar_volume.Size = new System.Drawing.Size(238, 45);
            this.trackBar_volume.TabIndex = 3;
            this.trackBar_volume.Value = 30;
            this.trackBar_volume.Scroll += new System.EventHandler(this.trackBar_volume_Scroll);
            this.trackBar_volume.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBar_volume_MouseDown);
            this.trackBar_volume.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBar_volume_MouseUp);
            // 
            // label_volumeSetting
            // 
            this.label_volumeSetting.AutoSize = true;
            this.label_volumeSetting.Location = new System.Drawing.Point(8, 52);
            this.label_volumeSetting.Name = "label_volumeSetting";
            this.label_volumeSetting.Size = new System.Drawing.Size(65, 12);
            this.label_volumeSetting.TabIndex = 2;
            this.label_volumeSetting.Text = "音量设置：";
            // 
            // comboBox_devices
            // 
            this.comboBox_devices.FormattingEnabled = true;
            this.comboBox_devices.Location = new System.Drawing.Point(77, 23);
            this.comboBox_devices.Name = "comboBox_devices";
            this.comboBox_devices.Size = new System.Drawing.Size(169, 20);
            this.comboBox_devices.TabIndex = 1;
            // 
            // label_selectDevice
            // 
            this.label_selectDevice.AutoSize = true;
            this.label_selectDevice.Location = new System.Drawing.Point(6, 26);
            this.label_selectDevice.Name = "label_selectDevice";
            this.label_selectDevice.Size = new System.Drawing.Size(65, 12);
            this.label_selectDevice.TabIndex = 0;
            this.label_selectDevice.Text = "选择设备：";
            // 
            // groupBox_lightingLampControl
            // 
            this.groupBox_lightingLampControl.Controls.Add(this.trackBar_lightPitch);
            this.groupBox_lightingLampControl.Controls.Add(this.label_lightPitchControl);
            this.groupBox_lightingLampControl.Controls.Add(this.button_turnOffFlash);
            this.groupBox_lightingLampControl.Controls.Add(this.button_turnOnFlash);
            this.groupBox_lightingLampControl.Controls.Add(this.button_turnOffLight);
            this.groupBox_lightingLampControl.Controls.Add(this.button_turnOnLight);
            this.groupBox_lightingLampControl.Controls.Add(this.trackBar_luminance);
            this.groupBox_lightingLampControl.Controls.Add(this.label_brightnessAdjust);
            this.groupBox_lightingLampControl.Location = new System.Drawing.Point(577, 38);
            this.groupBox_lightingLampControl.Name = "groupBox_lightingLampControl";
            this.groupBox_lightingLampControl.Size = new System.Drawing.Size(200, 258);
            this.groupBox_lightingLampControl.TabIndex = 13;
            this.groupBox_lightingLampControl.TabStop = false;
            this.groupBox_lightingLampControl.Text = "照明灯控制";
            // 
            // trackBar_lightPitch
            // 
            this.trackBar_lightPitch.Location = new System.Drawing.Point(8, 115);
            this.trackBar_lightPitch.Maximum = 100;
            this.trackBar_lightPitch.Name = "trackBar_lightPitch";
            this.trackBar_lightPitch.Size = new System.Drawing.Size(186, 45);
            this.trackBar_lightPitch.TabIndex = 7;
            this.trackBar_lightPitch.Scroll += new System.EventHandler(this.trackBar_lightPitch_Scroll);
            // 
            // label_lightPitchControl
            // 
            this.label_lightPitchControl.AutoSize = true;
            this.label_lightPitchControl.Location = new System.Drawing.Point(6, 94);
            this.label_lightPitchControl.Name = "label_lightPitchControl";
            this.label_lightPitchControl.Size = new System.Drawing.Size(65, 12);
            this.label_lightPitchControl.TabIndex = 6;
            this.label_lightPitchControl.Text = "俯仰控制：";
            // 
            // button_turnOffFlash
            // 
            this.button_turnOffFlash.Location = new System.Drawing.Point(117, 216);
            this.button_turnOffFlash.Name = "button_turnOffFlash";
            this.button_turnOffFlash.Size = new System.Drawing.Size(75, 30);
            this.button_turnOffFlash.TabIndex = 5;
            this.button_turnOffFlash.Text = "关爆闪";
            this.button_turnOffFlash.UseVisualStyleBackColor = true;
            this.button_turnOffFlash.Click += new System.EventHandler(this.button_turnOffFlash_Click);
            // 
            // button_turnOnFlash
            // 
            this.button_turnOnFlash.Location = new System.Drawing.Point(8, 216);
            this.button_turnOnFlash.Name = "button_turnOnFlash";
            this.button_turnOnFlash.Size = new System.Drawing.Size(75, 30);
            this.button_turnOnFlash.TabIndex = 4;
            this.button_turnOnFlash.Text = "开爆闪";
            this.button_turnOnFlash.UseVisualStyleBackColor = true;
            this.button_turnOnFlash.Click += new System.EventHandler(this.button_turnOnFlash_Click);
            // 
            // button_turnOffLight
            // 
            this.button_turnOffLight.Location = new System.Drawing.Point(117, 166);
            this.button_turnOffLight.Name = "button_turnOffLight";
            this.button_turnOffLight.Size = new System.Drawing.Size(75, 30);
            this.button_turnOffLight.TabIndex = 3;
            this.button_turnOffLight.Text = "关灯";
            this.button_turnOffLight.UseVisualStyleBackColor = true;
            this.button_turnOffLight.Click += new System.EventHandler(this.button_turnOffLight_Click);
            // 
            // button_turnOnLight
            // 
            this.button_turnOnLight.Location = new System.Drawing.Point(8, 166);
            this.button_turnOnLight.Name = "button_turnOnLight";
            this.button_turnOnLight.Size = new System.Drawing.Size(75, 30);
            this.button_turnOnLight.TabIndex = 2;
            this.button_turnOnLight.Text = "开灯";
            this.button_turnOnLight.UseVisualStyleBackColor = true;
            this.button_turnOnLight.Click += new System.EventHandler(this.button_turnOnLight_Click);
            // 
            // trackBar_luminance
            // 
            this.trackBar_luminance.LargeChange = 1;
            this.trackBar_luminance.Location = new System.Drawing.Point(6, 46);
            this.trackBar_luminance.Maximum = 25;
            this.trackBar_luminance.Name = "trackBar_luminance";
            this.trackBar_luminance.Size = new System.Drawing.Size(188, 45);
            this.trackBar_luminance.TabIndex = 1;
            this.trackBar_luminance.Scroll += new System.EventHandler(this.trackBar_luminance_Scroll);
            // 
            // label_brightnessAdjust
            // 
            this.label_brightnessAdjust.AutoSize = true;
            this.label_brightnessAdjust.Location = new System.Drawing.Point(6, 26);
            this.label_brightnessAdjust.Name = "label_brightnessAdjust";
            this.label_brightnessAdjust.Size = new System.Drawing.Size(65, 12);
            this.label_brightnessAdjust.TabIndex = 0;
            this.label_brightnessAdjust.Text = "亮度调节：";
            // 
            // groupBox_redBlueControl
            // 
            this.groupBox_redBlueControl.Controls.Add(this.label_mode);
            this.groupBox_redBlueControl.Controls.Add(this.label_redBlueMode);
            this.groupBox_redBlueControl.Controls.Add(this.button_switchMode);
            this.groupBox_redBlueControl.Controls.Add(this.button_close_redAndBlue);
            this.groupBox_redBlueControl.Controls.Add(this.button_open_redAndBlue);
            this.groupBox_redBlueControl.Location = new System.Drawing.Point(577, 304);
            this.groupBox_redBlueControl.Name = "groupBox_redBlueControl";
            this.groupBox_redBlueControl.Size = new System.Drawing.Size(200, 131);
            this.groupBox_redBlueControl.TabIndex = 14;
            this.groupBox_redBlueControl.TabStop = false;
            this.groupBox_redBlueControl.Text = "红蓝控制";
            // 
            // label_mode
            // 
            this.label_mode.AutoSize = true;
            this.label_mode.Location = new System.Drawing.Point(53, 28);
            this.label_mode.Name = "label_mode";
            this.label_mode.Size = new System.Drawing.Size(41, 12);
            this.label_mode.TabIndex = 4;
            this.label_mode.Text = "已关闭";
            // 
            // label_redBlueMode
            // 
            this.label_redBlueMode.AutoSize = true;
            this.label_redBlueMode.Location = new System.Drawing.Point(6, 28);
            this.label_redBlueMode.Name = "label_redBlueMode";
            this.label_redBlueMode.Size = new System.Drawing.Size(41, 12);
            this.label_redBlueMode.TabIndex = 3;
            this.label_redBlueMode.Text = "模式：";
            // 
            // button_switchMode
            // 
            this.button_switchMode.Location = new System.Drawing.Point(8, 92);
            this.button_switchMode.Name = "button_switchMode";
            this.button_switchMode.Size = new System.Drawing.Size(184, 30);
            this.button_switchMode.TabIndex = 2;
            this.button_switchMode.Text = "模式切换";
            this.button_switchMode.UseVisualStyleBackColor = true;
            this.button_switchMode.Click += new System.EventHandler(this.button_switchMode_Click);
            // 
            // button_close_redAndBlue
            // 
            this.button_close_redAndBlue.Location = new System.Drawing.Point(117, 51);
            this.button_close_redAndBlue.Name = "button_close_redAndBlue";
            this.button_close_redAndBlue.Size = new System.Drawing.Size(75, 30);
            this.button_close_redAndBlue.TabIndex = 1;
            this.button_close_redAndBlue.Text = "关闭";
            this.button_close_redAndBlue.UseVisualStyleBackColor = true;
            this.button_close_redAndBlue.Click += new System.EventHandler(this.button_close_redAndBlue_Click);
            // 
            // button_open_redAndBlue
            // 
            this.button_open_redAndBlue.Location = new System.Drawing.Point(8, 51);
            this.button_open_redAndBlue.Name = "button_open_redAndBlue";
            this.button_open_redAndBlue.Size = new System.Drawing.Size(75, 30);
            this.button_open_redAndBlue.TabIndex = 0;
            this.button_open_redAndBlue.Text = "打开";
            this.button_open_redAndBlue.UseVisualStyleBackColor = true;
            this.button_open_redAndBlue.Click += new System.EventHandler(this.button_open_redAndBlue_Click);
            // 
            // temperature_state
            // 
            this.temperature_state.AutoSize = true;
            this.temperature_state.Location = new System.Drawing.Point(410, 10);
            this.temperature_state.Name = "temperature_state";
            this.temperature_state.Size = new System.Drawing.Size(53, 12);
            this.temperature_state.TabIndex = 17;
            this.temperature_state.Text = "温度正常";
            // 
            // temperature
            // 
            this.temperature.AutoSize = true;
            this.temperature.Location = new System.Drawing.Point(324, 10);
            this.temperature.Name = "temperature";
            this.temperature.Size = new System.Drawing.Size(23, 12);
            this.temperature.TabIndex = 16;
            this.temperature.Text = "0℃";
            // 
            // label_temperature
            // 
            this.label_temperature.Location = new System.Drawing.Point(218, 10);
            this.label_temperature.Name = "label_temperature";
            this.label_temperature.Size = new System.Drawing.Size(100, 12);
            this.label_temperature.TabIndex = 15;
            this.label_temperature.Text = "温度：";
            this.label_temperature.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // FourInOneControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.temperature_state);
            this.Controls.Add(this.temperature);
            this.Controls.Add(this.label_temperature);
            this.Controls.Add(this.groupBox_redBlueControl);
            this.Controls.Add(this.groupBox_lightingLampControl);
            this.Controls.Add(this.connectState_FourInOne);
            this.Controls.Add(this.label_connectionStatus);
            this.Controls.Add(this.groupBox_alarm);
            this.Controls.Add(this.groupBox_textToSpeech);
            this.Controls.Add(this.groupBox_audioFiles);
            this.Controls.Add(this.groupBox_realTimeShouting);
            this.Name = "FourInOneControl";
            this.Size = new System.Drawing.Size(782, 440);
            this.Load += new System.EventHandler(this.FourInOneControl_Load);
            this.groupBox_alarm.ResumeLayout(false);
            this.groupBox_textToSpeech.ResumeLayout(false);
            this.groupBox_textToSpeech.PerformLayout();
            this.groupBox_audioFiles.ResumeLayout(false);
            this.groupBox_realTimeShouting.ResumeLayout(false);
            this.groupBox_realTimeShouting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_pitchControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_volume)).EndInit();
            this.groupBox_lightingLampControl.ResumeLayout(false);
            this.groupBox_lightingLampControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_lightPitch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_luminance)).EndInit();
            this.groupBox_redBlueControl.ResumeLayout(false);
            this.groupBox_redBlueControl.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label connectState_FourInOne;
        private System.Windows.Forms.Label label_connectionStatus;
        private System.Windows.Forms.GroupBox groupBox_alarm;
        private System.Windows.Forms.Button button_stopPlayAlarm;
        private System.Windows.Forms.Button button_playAlarm;
        private System.Windows.Forms.GroupBox groupBox_textToSpeech;
        private System.Windows.Forms.Button button_playText;
        private System.Windows.Forms.CheckBox checkBox_loopPlayback;
        private System.Windows.Forms.RadioButton radioButton_femaleVoice;
        private System.Windows.Forms.RadioButton radioButton_maleVoice;
        private System.Windows.Forms.RichTextBox richTextBox_tts;
        private System.Windows.Forms.GroupBox groupBox_audioFiles;
        private System.Windows.Forms.Button button_uploadFile;
        private System.Windows.Forms.Button button_deleteFile;
        private System.Windows.Forms.Button button_refreshList;
        private System.Windows.Forms.Button button_stopPlayFile;
        private System.Windows.Forms.Button button_loopPlayFile;
        private System.Windows.Forms.Button button_playFile;
        private System.Windows.Forms.CheckedListBox checkedListBox_fileList;
        private System.Windows.Forms.GroupBox groupBox_realTimeShouting;
        private System.Windows.Forms.Button button_shout;
        private System.Windows.Forms.TrackBar trackBar_pitchControl;
        private System.Windows.Forms.Label label_pitchControl;
        private System.Windows.Forms.TrackBar trackBar_volume;
        private System.Windows.Forms.Label label_volumeSetting;
        private System.Windows.Forms.ComboBox comboBox_devices;
        private System.Windows.Forms.Label label_selectDevice;
        private System.Windows.Forms.Button button_radio;
        private System.Windows.Forms.GroupBox groupBox_lightingLampControl;
        private System.Windows.Forms.TrackBar trackBar_lightPitch;
        private System.Windows.Forms.Label label_lightPitchControl;
        private System.Windows.Forms.Button button_turnOffFlash;
        private System.Windows.Forms.Button button_turnOnFlash;
        private System.Windows.Forms.Button button_turnOffLight;
        private System.Windows.Forms.Button button_turnOnLight;
        private System.Windows.Forms.TrackBar trackBar_luminance;
        private System.Windows.Forms.Label label_brightnessAdjust;
        private System.Windows.Forms.GroupBox groupBox_redBlueControl;
        private System.Windows.Forms.Button button_switchMode;
        private System.Windows.Forms.Button button_close_redAndBlue;
        private System.Windows.Forms.Button button_open_redAndBlue;
        private System.Windows.Forms.Label label_mode;
        private System.Windows.Forms.Label label_redBlueMode;
        private System.Windows.Forms.Label temperature_state;
        private System.Windows.Forms.Label temperature;
        private System.Windows.Forms.Label label_temperature;
    }
}
