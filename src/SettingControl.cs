/*
 * Builds a settings panel for fourteen device IP addresses kept in the "device" section of
 * config.ini. The constructor reads each key into its text box, passing a per-device default
 * address. Saving writes the trimmed text of every box back under the same keys and then restarts
 * the application. A separate button asks the native payloadSDK.dll to reboot the megaphone, but
 * only when that library reports it connected; otherwise it shows a localized message. On load,
 * the control's texts are localized for the current thread culture.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using payloadSDK_C__.util;

namespace payloadSDK_C__.control
{
    public partial class SettingControl : MyUserControl
    {
        /// <summary>
        /// Shared by the constructor, which reads from it, and button_save_Click, which writes
        /// through it; it is created once per control.
        /// </summary>
        IniFile iniFile;
        public SettingControl()
        {
            // Must run before the text boxes are filled below, because it is what creates them.
            InitializeComponent();

            iniFile = new IniFile("config.ini");

            // Each default is passed as the third argument; they run from .23 to .36, one per key,
            // in the same order as the text-box assignments that follow.
            string megaphone_ip = iniFile.ReadValue("device", "megaphone_ip", "192.168.144.23");
            string light_ip = iniFile.ReadValue("device", "light_ip", "192.168.144.24");
            string captureNet_ip = iniFile.ReadValue("device", "captureNet_ip", "192.168.144.25");
            string emitter_ip = iniFile.ReadValue("device", "emitter_ip", "192.168.144.26");
            string fourInOne_ip = iniFile.ReadValue("device", "fourInOne_ip", "192.168.144.27");
            string thrower_ip = iniFile.ReadValue("device", "thrower_ip", "192.168.144.28");
            string slowDescentDevice_ip = iniFile.ReadValue("device", "slowDescentDevice_ip", "192.168.144.29");
            string gripper_ip = iniFile.ReadValue("device", "gripper_ip", "192.168.144.30");
            string resqme_ip = iniFile.ReadValue("device", "resqme_ip", "192.168.144.31");
            string extinguisher_ip = iniFile.ReadValue("device", "extinguisher_ip", "192.168.144.32");
            string waterGun_ip = iniFile.ReadValue("device", "waterGun_ip", "192.168.144.33");
            string bucket_ip = iniFile.ReadValue("device", "bucket_ip", "192.168.144.34");
            string waterBranch_ip = iniFile.ReadValue("device", "waterBranch_ip", "192.168.144.35");
            string plLight_ip = iniFile.ReadValue("device", "plLight_ip", "192.168.144.36");
            textBox_ip_Megaphone.Text = megaphone_ip;
            textBox_ip_Light.Text = light_ip;
            textBox_ip_CaptureNet.Text = captureNet_ip;
            textBox_ip_Emitter.Text = emitter_ip;
            textBox_ip_FourInOne.Text = fourInOne_ip;
            textBox_ip_Thrower.Text = thrower_ip;
            textBox_ip_SlowDescentDevice.Text = slowDescentDevice_ip;
            textBox_ip_Gripper.Text = gripper_ip;
            textBox_ip_Resqme.Text = resqme_ip;
            textBox_ip_Extinguisher.Text = extinguisher_ip;
            textBox_ip_WaterGun.Text = waterGun_ip;
            textBox_ip_Bucket.Text = bucket_ip;
            textBox_ip_WaterBranch.Text = waterBranch_ip;
            textBox_ip_PLLight.Text = plLight_ip;
        }

        private void button_save_Click(object sender, EventArgs e)
        {
            // Only surrounding whitespace is removed before writing; the text is not checked as an
            // address, so a blank box writes an empty string.
            string megaphone_ip = textBox_ip_Megaphone.Text.Trim();
            iniFile.WriteValue("device", "megaphone_ip", megaphone_ip);
            string light_ip = textBox_ip_Light.Text.Trim();
            iniFile.WriteValue("device", "light_ip", light_ip);

            string captureNet_ip = textBox_ip_CaptureNet.Text.Trim();
            iniFile.WriteValue("device", "captureNet_ip", captureNet_ip);
            string emitter_ip = textBox_ip_Emitter.Text.Trim();
            iniFile.WriteValue("device", "emitter_ip", emitter_ip);

            string fourInOne_ip = textBox_ip_FourInOne.Text.Trim();
            iniFile.WriteValue("device", "fourInOne_ip", fourInOne_ip);

            string thrower_ip = textBox_ip_Thrower.Text.Trim();
            iniFile.WriteValue("device", "thrower_ip", thrower_ip);

            string slowDescentDevice_ip = textBox_ip_SlowDescentDevice.Text.Trim();
            iniFile.WriteValue("device", "slowDescentDevice_ip", slowDescentDevice_ip);

            string gripper_ip = textBox_ip_Gripper.Text.Trim();
            iniFile.WriteValue("device", "gripper_ip", gripper_ip);

            string resqme_ip = textBox_ip_Resqme.Text.Trim();
            iniFile.WriteValue("device", "resqme_ip", resqme_ip);

            string extinguisher_ip = textBox_ip_Extinguisher.Text.Trim();
            iniFile.WriteValue("device", "extinguisher_ip", extinguisher_ip);

            string waterGun_ip = textBox_ip_WaterGun.Text.Trim();
            iniFile.WriteValue("device", "waterGun_ip", waterGun_ip);

            string bucket_ip = textBox_ip_Bucket.Text.Trim();
            iniFile.WriteValue("device", "bucket_ip", bucket_ip);

            string waterBranch_ip = textBox_ip_WaterBranch.Text.Trim();
            iniFile.WriteValue("device", "waterBranch_ip", waterBranch_ip);

            string plLight_ip = textBox_ip_PLLight.Text.Trim();
            iniFile.WriteValue("device", "plLight_ip", plLight_ip);

            // Called only after all fourteen writes, so exiting cannot cut off a later key.
            RestartApplication();
        }

        /// <summary>
        /// Skip(1) drops the executable path that GetCommandLineArgs returns first. Arguments
        /// containing a space are wrapped in quotes so they stay single arguments, e.g. C:\my dir
        /// becomes "C:\my dir". The new process is started before Application.Exit, so both
        /// instances briefly exist.
        /// </summary>
        public void RestartApplication()
        {
            // 获取当前进程的参数
            var arguments = Environment.GetCommandLineArgs().Skip(1)
                .Select(arg => arg.Contains(" ") ? $"\"{arg}\"" : arg);

            // 创建启动新进程的信息
            var startInfo = new ProcessStartInfo
            {
                FileName = Application.ExecutablePath, // 当前可执行文件路径
                Arguments = string.Join(" ", arguments), // 参数
                UseShellExecute = true // 使用操作系统 shell 启动
            };

            // 启动新进程
            Process.Start(startInfo);

            // 关闭当前应用程序
            Application.Exit();
        }

        private void SettingControl_Load(object sender, EventArgs e)
        {
            // CultureInfo.ToString yields the culture name, such as "zh-CN", which is passed on as
            // the language key.
            LanguageManager.ApplyLanguage(this, Thread.CurrentThread.CurrentCulture.ToString());
        }

        /// <summary>
        /// Native export from payloadSDK.dll with the cdecl calling convention, queried before any
        /// reboot attempt.
        /// </summary>
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool MegaphoneService_IsConnected();

        /// <summary>
        /// Its return value is not read by the click handler.
        /// </summary>
        [DllImport("payloadSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool MegaphoneService_Reboot();
        private void reboot_Megaphone_btn_Click(object sender, EventArgs e)
        {
            try
            {
                // The reboot is sent only when the library reports a connection; otherwise the
                // user gets a message instead.
                if (MegaphoneService_IsConnected())
                {
                    Thread.Sleep(10);

                    MegaphoneService_Reboot();
                }
                else
                {

                    // Reads from the "payloadSDK_C__.Language" resources in the assembly that
                    // holds Properties.Resources.
                    ResourceManager resManager = new ResourceManager("payloadSDK_C__.Language", typeof(payloadSDK_C__.Properties.Resources).Assembly);

                    // The text joins the "unconnected" entry and the megaphone menu item's text
                    // with a space.
                    MessageBox.Show(resManager.GetString("unconnected") + " " + resManager.GetString("toolStripMenuItem_Megaphone.Text"));
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a missing or unloadable DLL, goes only to the console,
                // so nothing is shown in the UI.
                Console.WriteLine("喊话器重启: " + ex);
            }
        }
    }
}
