using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using payloadSDK_C__.control;
using payloadSDK_C__.util;

namespace payloadSDK_C__
{
    /// <summary>
    /// 主窗口：菜单选择载荷面板，切换语言
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// The panel shown now, or null before the first choice.
        /// </summary>
        private MyUserControl currentControl;

        /// <summary>
        /// The SDK keeps calling the callbacks that a panel registered until a new panel of the same
        /// type registers its own, so the last panel of each type stays referenced and its
        /// delegates are not collected.
        /// </summary>
        private readonly Dictionary<Type, MyUserControl> lastControls = new Dictionary<Type, MyUserControl>();

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Cleans and removes the open panel, then shows the new one; adding it runs its Load, which
        /// applies the language. The focus moves out of the open panel first, or the keys would
        /// still go to it. The removed panel is not disposed: its own threads end after clean() and
        /// may still Invoke on it until then.
        /// </summary>
        private void showControl(MyUserControl control)
        {
            if (currentControl != null)
            {
                currentControl.clean();
                panel_content.Focus();
                panel_content.Controls.Remove(currentControl);
            }
            currentControl = control;
            lastControls[control.GetType()] = control;
            panel_content.Controls.Add(control);
        }

        /// <summary>
        /// Saves the language, sets it on the UI thread and applies it to the window and the open
        /// panel.
        /// </summary>
        private void switchLanguage(string cultureName)
        {
            Properties.Settings.Default.UserLanguage = cultureName;
            Properties.Settings.Default.Save();
            CultureInfo culture = new CultureInfo(cultureName);
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
            LanguageManager.ApplyLanguage(this, cultureName);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            LanguageManager.ApplyLanguage(this, Thread.CurrentThread.CurrentCulture.ToString());
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            currentControl?.clean();
        }

        private void toolStripMenuItem_Megaphone_Click(object sender, EventArgs e)
        {
            showControl(new MegaphoneControl());
        }

        private void toolStripMenuItem_Light_Click(object sender, EventArgs e)
        {
            showControl(new LightControl());
        }

        private void toolStripMenuItem_PLLight_Click(object sender, EventArgs e)
        {
            showControl(new PLLightControl());
        }

        private void toolStripMenuItem_FourInOne_Click(object sender, EventArgs e)
        {
            showControl(new FourInOneControl());
        }

        private void toolStripMenuItem_CaptureNet_Click(object sender, EventArgs e)
        {
            showControl(new CaptureNetControl());
        }

        private void toolStripMenuItem_Emitter_Click(object sender, EventArgs e)
        {
            showControl(new EmitterControl());
        }

        private void toolStripMenuItem_Gripper_Click(object sender, EventArgs e)
        {
            showControl(new GripperControl());
        }

        private void toolStripMenuItem_Resqme_Click(object sender, EventArgs e)
        {
            showControl(new ResqmeControl());
        }

        private void toolStripMenuItem_Extinguisher_Click(object sender, EventArgs e)
        {
            showControl(new ExtinguisherControl());
        }

        private void toolStripMenuItem_WaterGun_Click(object sender, EventArgs e)
        {
            showControl(new WaterGunControl());
        }

        private void toolStripMenuItem_WaterBranch_Click(object sender, EventArgs e)
        {
            showControl(new WaterBranchControl());
        }

        private void toolStripMenuItem_SlowDescentDevice_Click(object sender, EventArgs e)
        {
            showControl(new SlowDescentDeviceControl());
        }

        private void toolStripMenuItem_Setting_Click(object sender, EventArgs e)
        {
            showControl(new SettingControl());
        }

        private void toolStripMenuItem_Chinese_Click(object sender, EventArgs e)
        {
            switchLanguage("zh-CN");
        }

        private void toolStripMenuItem_English_Click(object sender, EventArgs e)
        {
            switchLanguage("en-US");
        }
    }
}
