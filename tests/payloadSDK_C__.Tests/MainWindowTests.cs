/*
 * Checks the main window: the starting language, panel switching, language switching with the
 * LanguageManager rules, the IniFile rules, the settings save that restarts the program, the
 * megaphone reboot, link loss, early-built panels and the silence timeouts. Several tests change
 * shared state: the UserLanguage setting, the current directory, the window itself or a device's
 * SDK callback. Each one puts that state back in a finally block or at its end, so that later
 * tests again start from a Chinese window with live links. Ui and SdkLog carry all interaction
 * with the window and with the SDK's command log.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using payloadSDK_C__.control;
using payloadSDK_C__.util;
using Xunit;

namespace payloadSDK_C__.Tests
{
    /// <summary>
    /// Jobs 1-3 (the main window and its languages), 5-6 (the settings panel), and the rules of
    /// LanguageManager and IniFile that they rest on.
    /// </summary>
    public class MainWindowTests
    {
        /// <summary>
        /// Closes the window on the UI thread and starts a new one, so a setting changed just
        /// before is read again at construction.
        /// </summary>
        private static void Restart()
        {
            Ui.Run(() => Ui.Main.Close());
            Ui.Start();
        }

        [Fact]
        public void Starts_in_the_language_of_the_UserLanguage_setting()
        {
            try
            {
                // The setting is read only when a window is built, which is why a restart follows.
                Properties.Settings.Default.UserLanguage = "en-US";
                Restart();
                Assert.Equal("Megaphone", Ui.Run(() => Ui.FindItem(Ui.Main.MainMenuStrip.Items, "toolStripMenuItem_Megaphone").Text));
                Assert.Equal("Payload control", Ui.Run(() => Ui.Main.Text));
            }
            finally
            {
                // Runs even when an assertion fails, so later tests get a Chinese window again.
                Properties.Settings.Default.UserLanguage = "zh-CN";
                Restart();
            }
            // Checked after the finally block, so it proves the restore itself worked.
            Assert.Equal("喊话器", Ui.Run(() => Ui.FindItem(Ui.Main.MainMenuStrip.Items, "toolStripMenuItem_Megaphone").Text));
        }

        [Fact]
        public void Choosing_a_panel_cleans_and_removes_the_open_one_and_shows_the_chosen_one()
        {
            var first = (MyUserControl)Ui.Open("toolStripMenuItem_Gripper");
            // Puts focus inside the first panel, so the test can then show that switching panels
            // takes focus away from it.
            Ui.WaitUntil(() => Ui.Run(() => Ui.Get<Control>(first, "button_grap").Focus() && first.ContainsFocus), "the focus in the first panel");
            var second = Ui.Open("toolStripMenuItem_Emitter");
            Assert.False(Ui.Run(() => first.ContainsFocus));
            Assert.IsType<EmitterControl>(second);
            // The private isCleaning flag, read by reflection, must be set on the panel that was
            // replaced.
            Assert.True((bool)Ui.Field(first, "isCleaning"));
            // panel_content must hold only the new panel, so the old one is removed and not just
            // hidden.
            Assert.Equal(new Control[] { second }, Ui.Run(() => Ui.Main.Controls.Find("panel_content", true)[0].Controls.Cast<Control>().ToArray()));
            Assert.True(Ui.Run(() => second.Visible && second.IsHandleCreated));
        }

        [Fact]
        public void Switching_the_language_saves_it_and_changes_the_window_and_the_open_panel()
        {
            var panel = Ui.Open("toolStripMenuItem_Gripper");
            Ui.WaitConnected(panel);
            try
            {
                // English must reach the menu, the already open panel's buttons and connection
                // label, and panels opened afterwards.
                Ui.Run(() => Ui.FindItem(Ui.Main.MainMenuStrip.Items, "toolStripMenuItem_English").PerformClick());
                Assert.Equal("Settings", Ui.Run(() => Ui.FindItem(Ui.Main.MainMenuStrip.Items, "toolStripMenuItem_Setting").Text));
                Assert.Equal("Grab", Ui.Text(panel, "button_grap"));
                Ui.WaitText(panel, "connectState", "Connected");
                var other = Ui.Open("toolStripMenuItem_Extinguisher");
                Ui.WaitText(other, "checkBox_safetySwitch", "Safety switch", 5000);
            }
            finally
            {
                // Returns to Chinese whatever happened, because other tests compare Chinese texts.
                Ui.Run(() => Ui.FindItem(Ui.Main.MainMenuStrip.Items, "toolStripMenuItem_Chinese").PerformClick());
            }
            Assert.Equal("设置", Ui.Run(() => Ui.FindItem(Ui.Main.MainMenuStrip.Items, "toolStripMenuItem_Setting").Text));
            // The program itself, under its own configuration: each start shows the language that
            // the one before chose.
            Ui.StartProgram("toolStripMenuItem_English");
            // Continuing the trace: the run after English starts with the English title and
            // chooses Chinese, so a run with no choice starts in Chinese.
            Assert.Equal("Payload control", Ui.StartProgram("toolStripMenuItem_Chinese"));
            Assert.Equal("载荷控制", Ui.StartProgram(null));
        }

        [Fact]
        public void LanguageManager_sets_named_texts_menu_items_and_keeps_other_texts()
        {
            var panel = new Panel { Name = "panel_x" };
            var grab = new Button { Name = "button_grap", Text = "抓取" };
            var other = new Label { Name = "label_unknown", Text = "keep" };
            var menu = new MenuStrip();
            var language = new ToolStripMenuItem { Name = "toolStripMenuItem_Language" };
            var setting = new ToolStripMenuItem { Name = "toolStripMenuItem_Setting" };
            language.DropDownItems.Add(setting);
            menu.Items.Add(language);
            var inner = new GroupBox();
            inner.Controls.Add(grab);
            // The button sits inside a GroupBox, so a translation there proves nested controls are
            // reached. The label has a name with no entry, and the menu item owns a drop-down
            // item.
            panel.Controls.AddRange(new Control[] { inner, other, menu });
            LanguageManager.ApplyLanguage(panel, "en-US");
            // Known names are translated, including drop-down menu items, while an unknown name
            // keeps its own text.
            Assert.Equal(new[] { "Grab", "keep", "Language", "Settings" }, new[] { grab.Text, other.Text, language.Text, setting.Text });
            LanguageManager.ApplyLanguage(panel, "zh-CN");
            // Applying zh-CN brings every translated text back, and the unknown label is still
            // untouched.
            Assert.Equal(new[] { "抓取", "keep", "语言", "设置" }, new[] { grab.Text, other.Text, language.Text, setting.Text });
        }

        [Fact]
        public void IniFile_gives_defaults_for_what_is_missing_and_writes_without_losing_lines()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, "config.ini");
            var ini = new IniFile(path);
            // The file does not exist yet, so the default comes back.
            Assert.Equal("d", ini.ReadValue("device", "light_ip", "d"));
            File.WriteAllText(path, "; comment\n[other]\nlight_ip=9\n\n[device]\nmegaphone_ip = 127.0.0.11 \n");
            // light_ip exists only under [other], so lookups are per section and [device] still
            // gives the default.
            Assert.Equal("d", ini.ReadValue("device", "light_ip", "d"));
            Assert.Equal("d", ini.ReadValue("missing", "light_ip", "d"));
            // Spaces around "=" and after the value are trimmed on reading.
            Assert.Equal("127.0.0.11", ini.ReadValue("device", "megaphone_ip", "d"));
            ini.WriteValue("device", "megaphone_ip", "127.0.0.12");
            ini.WriteValue("device", "light_ip", "");
            ini.WriteValue("new", "key", "v");
            // Writing keeps comments, blank lines and other sections. An existing key is rewritten
            // in place as key=value with no spaces, a new key goes at the end of its section, and
            // a new section is appended at the end of the file.
            Assert.Equal(new[] { "; comment", "[other]", "light_ip=9", "", "[device]", "megaphone_ip=127.0.0.12", "light_ip=", "[new]", "key=v" }, File.ReadAllLines(path));
            // An empty value that is present is returned as "" instead of the default.
            Assert.Equal("", ini.ReadValue("device", "light_ip", "d"));
        }

        [Fact]
        public void Settings_load_the_addresses_and_save_restarts_with_the_saved_ones()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "config.ini"), "[other]\nkey=1\n[device]\nmegaphone_ip=127.0.0.3\n");
            string old = Environment.CurrentDirectory;
            // The settings panel reads and writes config.ini in the current directory, so the test
            // points it at a scratch copy and restores it in finally.
            Environment.CurrentDirectory = dir;
            try
            {
                var panel = Ui.Open("toolStripMenuItem_Setting");
                Assert.Equal("127.0.0.3", Ui.Text(panel, "textBox_ip_Megaphone"));
                // Light and Thrower are missing from the file, so their default addresses show.
                Assert.Equal("192.168.144.24", Ui.Text(panel, "textBox_ip_Light"));
                Assert.Equal("192.168.144.28", Ui.Text(panel, "textBox_ip_Thrower"));
                // The surrounding spaces are there to show that the saved value is trimmed.
                Ui.SetText(panel, "textBox_ip_Light", " 127.0.0.9 ");
                MainForm window = Ui.Main;
                Ui.Click(panel, "button_save");
                // Saving closes the program, so the old window must become disposed.
                Ui.WaitUntil(() => window.IsDisposed, "the program to exit");
                string[] lines = File.ReadAllLines(Path.Combine(dir, "config.ini"));
                // The lines already in the file stay first and unchanged.
                Assert.Equal(new[] { "[other]", "key=1", "[device]", "megaphone_ip=127.0.0.3" }, lines.Take(4));
                Assert.Contains("light_ip=127.0.0.9", lines);
                // Values that were only defaults, such as plLight_ip, are written out as well.
                Assert.Contains("plLight_ip=192.168.144.36", lines);
                var again = Ui.Open("toolStripMenuItem_Setting");
                Assert.Equal("127.0.0.9", Ui.Text(again, "textBox_ip_Light"));
            }
            finally
            {
                Environment.CurrentDirectory = old;
            }
        }

        [Fact]
        public void Megaphone_reboot_is_sent_when_connected_and_otherwise_named_unconnected()
        {
            Ui.WaitConnected(Ui.Open("toolStripMenuItem_Megaphone"), "connectState_Megaphone");
            var panel = Ui.Open("toolStripMenuItem_Setting");
            long mark = SdkLog.Mark();
            // While connected, reboot is sent with no prompt.
            Assert.Null(Ui.Click(panel, "reboot_Megaphone_btn"));
            Assert.True(SdkLog.Has(mark, "MegaphoneService_Reboot"));
            mark = SdkLog.Mark();
            // The reboot drops the link, so an immediate second press gets the "not connected:
            // megaphone" prompt and sends nothing.
            Assert.Equal("未连接 喊话器", Ui.Click(panel, "reboot_Megaphone_btn"));
            Assert.False(SdkLog.Has(mark, "MegaphoneService_Reboot"));
        }

        [Fact]
        public void A_lost_link_shows_red_and_reconnects()
        {
            var panel = Ui.Open("toolStripMenuItem_Megaphone");
            Ui.WaitConnected(panel, "connectState_Megaphone");
            // The link is dropped only once the panel's first reconnect loop has ended, so that
            // its next tick sees the loss.
            Ui.WaitUntil(() => !(bool)Ui.Field(panel, "isConnecting"), "the reconnect loop to end");
            long mark = SdkLog.Mark();
            // Calls the SDK reboot directly, outside the UI, to drop the link.
            Sdk.MegaphoneService_Reboot();
            Ui.WaitUntil(() => Ui.Text(panel, "connectState_Megaphone") == "未连接", "red", 5000);
            // Reconnection is seen as a Connection call carrying megaphone_ip=.
            SdkLog.WaitFor(mark, "MegaphoneService_Connection megaphone_ip=");
            Ui.WaitConnected(panel, "connectState_Megaphone");
        }

        [Fact]
        public void Panels_built_before_their_window_take_reports_and_reconnect()
        {
            Ui.WaitConnected(Ui.Open("toolStripMenuItem_Resqme"));
            Ui.WaitConnected(Ui.Open("toolStripMenuItem_SlowDescentDevice"));
            // The water branch link is dropped, so the panel shown later must reconnect on its
            // own.
            Sdk.WaterBranchService_DisConnected();
            // Built as the menu builds them, but not yet shown: the devices' reports and the
            // first ticks come before the window handles exist.
            MyUserControl[] early = null;
            // Uncaught returns the exceptions raised while the action runs, so an empty result
            // means no report or tick failed before the panels had handles.
            Assert.Empty(Ui.Uncaught(() =>
            {
                early = Ui.Run(() => new MyUserControl[] { new ResqmeControl(), new SlowDescentDeviceControl(), new WaterBranchControl() });
                Thread.Sleep(2500);
            }));
            // showControl is private, so it is called through reflection to place the panel as the
            // menu would.
            MethodInfo show = typeof(MainForm).GetMethod("showControl", BindingFlags.Instance | BindingFlags.NonPublic);
            Ui.Run(() => show.Invoke(Ui.Main, new object[] { early[2] }));
            Ui.WaitConnected(early[2]);
            // The other two panels were never shown, so they are disposed here.
            Ui.Run(() => { early[0].Dispose(); early[1].Dispose(); });
        }

        [Fact]
        public void A_silent_device_turns_red_after_3_s_and_is_dropped_after_10_s()
        {
            var panel = Ui.Open("toolStripMenuItem_Extinguisher");
            Ui.WaitConnected(panel);
            long mark = SdkLog.Mark();
            var watch = System.Diagnostics.Stopwatch.StartNew();
            // A null callback stops the device's reports reaching the panel.
            Sdk.ExtinguisherService_RegisterCallback(IntPtr.Zero);
            Ui.WaitUntil(() => Ui.Text(panel, "connectState") == "未连接", "red", 6000);
            // Silence turns the label red after about 3 s, so between 2.9 s and 5 s.
            Assert.InRange(watch.ElapsedMilliseconds, 2900, 5000);
            SdkLog.WaitFor(mark, "ExtinguisherService_DisConnected", 14000);
            // After about 10 s of silence the device is disconnected, allowed here between 9.9 s
            // and 13 s.
            Assert.InRange(watch.ElapsedMilliseconds, 9900, 13000);
            SdkLog.WaitFor(mark, "ExtinguisherService_Connection", 10000);
            // Hands the SDK back the panel's own callback from its private _callback field, so
            // reports and the link return for later tests.
            Sdk.ExtinguisherService_RegisterCallback(System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate((Delegate)Ui.Field(panel, "_callback")));
            Ui.WaitConnected(panel);
        }
    }
}
