using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace payloadSDK_C__.Tests
{
    /// <summary>
    /// Runs the program's main window on its own UI thread, as Program.Main does, and drives it:
    /// menu choices, clicks and events go through the panels' own handlers. A message box is closed
    /// and its text returned.
    /// </summary>
    public static class Ui
    {
        private static MainForm main;
        private static Thread thread;

        static Ui()
        {
            // The stand-ins append each line to this file.
            Environment.SetEnvironmentVariable("PAYLOADSDK_LOG", Path.Combine(Path.GetTempPath(), "payloadSDK-tests-" + Process.GetCurrentProcess().Id + ".log"));
        }

        /// <summary>
        /// The main window; started (again, after the program exited) when needed.
        /// </summary>
        public static MainForm Main
        {
            get
            {
                if (main == null || !thread.IsAlive || main.IsDisposed)
                {
                    Start();
                }
                return main;
            }
        }

        public static void Start()
        {
            var ready = new ManualResetEventSlim();
            thread = new Thread(() =>
            {
                CultureInfo culture = new CultureInfo(Properties.Settings.Default.UserLanguage);
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
                main = new MainForm();
                main.Shown += (s, e) => ready.Set();
                Application.Run(main);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(ready.Wait(20000), "the main window did not open");
        }

        /// <summary>
        /// Runs on the UI thread without the test thread's context, so the UI thread's own culture
        /// applies there, as for a user's click.
        /// </summary>
        public static T Run<T>(Func<T> f)
        {
            MainForm window = Main;
            if (!window.InvokeRequired)
            {
                return f();
            }
            using (ExecutionContext.SuppressFlow())
            {
                return (T)window.Invoke(f);
            }
        }

        public static void Run(Action a) => Run(() => { a(); return 0; });

        /// <summary>
        /// Runs the action on the UI thread and returns the text of the message box it showed (it
        /// is closed), or null.
        /// </summary>
        public static string Do(Action a)
        {
            var done = new ManualResetEventSlim();
            Exception error = null;
            MainForm window = Main;
            using (ExecutionContext.SuppressFlow())
            {
                window.BeginInvoke(new Action(() =>
                {
                    try { a(); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                }));
            }
            string text = null;
            var watch = Stopwatch.StartNew();
            while (!done.Wait(50))
            {
                // An action that closes the program (Save restarts it) ends the polling: once the
                // window's handle is gone, no message box can come and the window takes no Invoke.
                try
                {
                    text = window.IsHandleCreated ? CloseMessage() ?? text : text;
                }
                catch (InvalidOperationException) when (!window.IsHandleCreated)
                {
                }
                Assert.True(watch.ElapsedMilliseconds < 30000, "the action did not end");
            }
            if (error != null)
            {
                throw new TargetInvocationException(error);
            }
            return text;
        }

        /// <summary>
        /// Starts the program as `mono payloadSDK_C__.exe` does, in its own AppDomain with its own
        /// configuration, chooses the menu item (if any) and closes it. Returns the window's title
        /// at the start, which shows the language that the start read.
        /// </summary>
        public static string StartProgram(string menuItem)
        {
            string dir = Path.GetDirectoryName(typeof(Ui).Assembly.Location);
            AppDomain domain = AppDomain.CreateDomain("payloadSDK_C__.exe", null, new AppDomainSetup { ApplicationBase = dir, ConfigurationFile = Path.Combine(dir, "payloadSDK_C__.exe.config") });
            var program = new Thread(() => domain.ExecuteAssembly(Path.Combine(dir, "payloadSDK_C__.exe")));
            program.Start();
            domain.SetData("menuItem", menuItem);
            domain.DoCallBack(ChooseAndClose);
            Assert.True(program.Join(20000), "the program did not exit");
            string title = (string)domain.GetData("title");
            AppDomain.Unload(domain);
            return title;
        }

        /// <summary>
        /// Runs in the program's AppDomain: waits until its window has finished loading (Mono may
        /// run an Invoke inside Load; Shown comes after it), then chooses and closes.
        /// </summary>
        private static void ChooseAndClose()
        {
            FieldInfo shown = typeof(Form).GetField("shown_raised", BindingFlags.Instance | BindingFlags.NonPublic);
            WaitUntil(() => Application.OpenForms.Count > 0 && (bool)shown.GetValue(Application.OpenForms[0]), "the program's window");
            Form window = Application.OpenForms[0];
            window.Invoke(new Action(() =>
            {
                AppDomain.CurrentDomain.SetData("title", window.Text);
                string menuItem = (string)AppDomain.CurrentDomain.GetData("menuItem");
                if (menuItem != null)
                {
                    FindItem(window.MainMenuStrip.Items, menuItem).PerformClick();
                }
                window.Close();
            }));
        }

        /// <summary>
        /// Waits for a message box shown later (from a panel's thread), closes it and returns its
        /// text, or null when none came.
        /// </summary>
        public static string WaitMessage(int milliseconds = 5000)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                string text = CloseMessage();
                if (text != null)
                {
                    return text;
                }
                Thread.Sleep(50);
            }
            return null;
        }

        private static string CloseMessage()
        {
            return Run(() =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                if (box == null)
                {
                    return null;
                }
                FieldInfo field = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                string text = field != null ? (string)field.GetValue(box) : box.Text;
                box.Close();
                return text;
            });
        }

        /// <summary>
        /// Chooses the menu item and returns the panel that the window then shows.
        /// </summary>
        public static Control Open(string menuItem)
        {
            return Run(() =>
            {
                ToolStripMenuItem item = FindItem(Main.MainMenuStrip.Items, menuItem);
                item.PerformClick();
                return Main.Controls.Find("panel_content", true)[0].Controls[0];
            });
        }

        public static ToolStripMenuItem FindItem(ToolStripItemCollection items, string name)
        {
            foreach (ToolStripItem item in items)
            {
                if (item.Name == name)
                {
                    return (ToolStripMenuItem)item;
                }
                if (item is ToolStripMenuItem menu && FindItem(menu.DropDownItems, name) is ToolStripMenuItem found)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// The named control of the panel (or of the window).
        /// </summary>
        public static T Get<T>(Control root, string name) where T : Control
        {
            return Run(() => (T)root.Controls.Find(name, true).Single());
        }

        public static string Text(Control root, string name) => Run(() => Get<Control>(root, name).Text);

        /// <summary>
        /// Clicks the named button as a user does (nothing happens while it is disabled), and
        /// returns the text of a message box it showed.
        /// </summary>
        public static string Click(Control root, string name)
        {
            Control control = Get<Control>(root, name);
            return Do(() =>
            {
                if (control is Button button)
                {
                    button.PerformClick();
                }
                else
                {
                    Raise(control, "OnClick", EventArgs.Empty);
                }
            });
        }

        /// <summary>
        /// Calls the control's protected On&lt;Event&gt; method, which raises the event to the
        /// panel's handler.
        /// </summary>
        public static void Raise(Control control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        public static string MouseDown(Control root, string name) => Do(() => Raise(Get<Control>(root, name), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));

        public static void MouseUp(Control root, string name) => Do(() => Raise(Get<Control>(root, name), "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));

        /// <summary>
        /// Moves the track bar to the value, as dragging it does.
        /// </summary>
        public static void Scroll(Control root, string name, int value)
        {
            TrackBar bar = Get<TrackBar>(root, name);
            Do(() =>
            {
                bar.Value = value;
                Raise(bar, "OnScroll", EventArgs.Empty);
            });
        }

        public static void Check(Control root, string name, bool value) => Do(() => Get<CheckBox>(root, name).Checked = value);

        public static void SetText(Control root, string name, string value) => Do(() => Get<Control>(root, name).Text = value);

        public static void WaitUntil(Func<bool> condition, string what, int milliseconds = 20000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < milliseconds, "timed out waiting for " + what);
                Thread.Sleep(50);
            }
        }

        public static void WaitText(Control root, string name, string text, int milliseconds = 20000)
        {
            WaitUntil(() => Text(root, name) == text, name + " = " + text + " (is " + Text(root, name) + ")", milliseconds);
        }

        /// <summary>
        /// Waits until the panel's link label shows green "connected".
        /// </summary>
        public static void WaitConnected(Control panel, string label = "connectState")
        {
            WaitUntil(() => Run(() => Get<Control>(panel, label).Text == "已连接" && Get<Control>(panel, label).ForeColor == Color.Green), "connected");
        }

        /// <summary>
        /// Runs the steps and returns the exceptions that nothing caught meanwhile, on any thread:
        /// the test host runs on after them, where the program would end.
        /// </summary>
        public static object[] Uncaught(Action steps)
        {
            var uncaught = new System.Collections.Concurrent.ConcurrentQueue<object>();
            UnhandledExceptionEventHandler handler = (s, e) => uncaught.Enqueue(e.ExceptionObject);
            AppDomain.CurrentDomain.UnhandledException += handler;
            try
            {
                steps();
            }
            finally
            {
                AppDomain.CurrentDomain.UnhandledException -= handler;
            }
            return uncaught.ToArray();
        }

        public static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }
    }

    /// <summary>
    /// What the stand-ins printed, read from the file in PAYLOADSDK_LOG.
    /// </summary>
    public static class SdkLog
    {
        private static string Path => Environment.GetEnvironmentVariable("PAYLOADSDK_LOG");

        public static long Mark()
        {
            return File.Exists(Path) ? new FileInfo(Path).Length : 0;
        }

        public static string[] Since(long mark)
        {
            if (!File.Exists(Path))
            {
                return new string[0];
            }
            using (var stream = new FileStream(Path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                stream.Seek(mark, SeekOrigin.Begin);
                return new StreamReader(stream).ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        public static bool Has(long mark, string line) => Since(mark).Contains("[payloadSDK] " + line);

        public static void WaitFor(long mark, string line, int milliseconds = 10000)
        {
            Ui.WaitUntil(() => Since(mark).Any(l => l.Contains(line)), line, milliseconds);
        }
    }
}

namespace payloadSDK_C__.Tests
{
    /// <summary>
    /// Calls into the SDK stand-in that a test makes itself, to stand for a device that drops the
    /// link or goes silent.
    /// </summary>
    public static class Sdk
    {
        [System.Runtime.InteropServices.DllImport("payloadSDK.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern bool MegaphoneService_Reboot();

        [System.Runtime.InteropServices.DllImport("payloadSDK.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern bool WaterBranchService_DisConnected();

        [System.Runtime.InteropServices.DllImport("payloadSDK.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void ExtinguisherService_RegisterCallback(IntPtr callback);

        [System.Runtime.InteropServices.DllImport("payloadSDK.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void EmitterService_RegisterCallback(IntPtr callback);

        [System.Runtime.InteropServices.DllImport("payloadSDK.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void ResqmeService_RegisterCallback(IntPtr callback);

        [System.Runtime.InteropServices.DllImport("payloadSDK.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void SlowDescentDeviceService_RegisterCallback(IntPtr callback);

        [System.Runtime.InteropServices.DllImport("payloadSDK.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void WaterGunService_RegisterCallback(IntPtr callback);

        [System.Runtime.InteropServices.DllImport("payloadSDK.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void MegaphoneService_RegisterCallback(IntPtr callback);
    }

    public static class FileDialogs
    {
        /// <summary>
        /// Clicks the named button, answers the file dialog it opens with the path, and waits for
        /// the click to end.
        /// </summary>
        public static void ClickAndChoose(Control root, string button, string path)
        {
            Button b = Ui.Get<Button>(root, button);
            var done = new ManualResetEventSlim();
            Ui.Main.BeginInvoke(new Action(() => { try { b.PerformClick(); } finally { done.Set(); } }));
            Ui.WaitUntil(() => Ui.Run(() =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible);
                if (dialog == null)
                {
                    return false;
                }
                object owner = Ui.Field(dialog, "owner");
                var name = (ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
                var open = (Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
                name.Text = path;
                open.PerformClick();
                return true;
            }), "the file dialog");
            Assert.True(done.Wait(20000), "the upload did not end");
        }
    }
}
