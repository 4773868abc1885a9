/*
 * Feeds hand-made device reports to the callback a panel registered with the SDK, then checks what
 * the panel shows. Silenced registers a zero pointer for the duration of the steps. Afterwards it
 * registers a pointer made from the panel's own `_callback` delegate again, so that during the
 * steps only the reports sent through Report reach the panel. Report reads that same delegate by
 * reflection and invokes it on a new thread, joining that thread before returning. The byte-array
 * overload pins the array so the callback gets a stable address and a length.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace payloadSDK_C__.Tests
{
    /// <summary>
    /// Device reports that the stand-in does not send (stuck or launching slots, limits, the
    /// emergency byte, a broken JSON report), handed to the callback a panel registered, from a
    /// thread of its own as the SDK does.
    /// </summary>
    public class ReportTests
    {
        /// <summary>
        /// Runs the steps while the stand-in's own reports to the panel are held back.
        /// </summary>
        internal static void Silenced(Control panel, Action<IntPtr> register, Action steps)
        {
            // A zero pointer holds back the device's own reports, so they cannot replace the
            // values the steps check.
            register(IntPtr.Zero);
            try
            {
                steps();
            }
            finally
            {
                // This sits in finally so the panel is registered again even when an assertion
                // inside the steps throws.
                register(Marshal.GetFunctionPointerForDelegate((Delegate)Ui.Field(panel, "_callback")));
            }
        }

        internal static void Report(Control panel, params object[] arguments)
        {
            var callback = (Delegate)Ui.Field(panel, "_callback");
            // The arguments go to DynamicInvoke unchanged, so their count and types must match the
            // delegate's parameters.
            var thread = new Thread(() => callback.DynamicInvoke(arguments));
            thread.Start();
            // Join means the callback has returned on its own thread before the caller's next
            // assertion runs.
            thread.Join();
        }

        internal static void Report(Control panel, byte[] data)
        {
            // Pinning stops the garbage collector from moving the array while the callback reads
            // it through the raw address.
            GCHandle handle = GCHandle.Alloc(data, GCHandleType.Pinned);
            try
            {
                // The length passed is the whole array, for example 9 for the emitter report and
                // 11 for the slow-descent one.
                Report(panel, handle.AddrOfPinnedObject(), data.Length);
            }
            finally
            {
                handle.Free();
            }
        }

        [Fact]
        public void Emitter_and_Resqme_show_launching_and_stuck_rounds()
        {
            var emitter = Ui.Open("toolStripMenuItem_Emitter");
            Silenced(emitter, Sdk.EmitterService_RegisterCallback, () =>
            {
                Report(emitter, new byte[] { 0xA5, 0x5A, 6, 2, 3, 1, 0, 7, 1 });
                Assert.Equal(new[] { "发射中", "卡住", "发射", "空" }, Ui.Run(() => new[] { Ui.Text(emitter, "button_launch_1"), Ui.Text(emitter, "button_launch_2"), Ui.Text(emitter, "button_launch_3"), Ui.Text(emitter, "button_launch_4") }));
                // The second slot, shown as stuck, must also have its launch button disabled.
                Assert.False(Ui.Run(() => Ui.Get<Button>(emitter, "button_launch_2").Enabled));
            });
            var resqme = Ui.Open("toolStripMenuItem_Resqme");
            Ui.Check(resqme, "checkBox_safetySwitch", true);
            Silenced(resqme, Sdk.ResqmeService_RegisterCallback, () =>
            {
                Report(resqme, new byte[] { 0xA5, 0x5A, 2, 0x02, 0x00 });
                Assert.Equal("卡住", Ui.Text(resqme, "label_state_1"));
                Assert.Equal("仓内", Ui.Text(resqme, "label_state_2"));
                Assert.False(Ui.Run(() => Ui.Get<Button>(resqme, "button_launch_1").Enabled));
            });
            // The safety switch is turned off again, so the panel is left as this test found it.
            Ui.Check(resqme, "checkBox_safetySwitch", false);
        }

        [Fact]
        public void SlowDescent_reads_length_limit_and_emergency_bytes()
        {
            var panel = Ui.Open("toolStripMenuItem_SlowDescentDevice");
            Silenced(panel, Sdk.SlowDescentDeviceService_RegisterCallback, () =>
            {
                Report(panel, new byte[] { 0xA5, 0x5A, 8, 1, 0, 0, 0x00, 0x7D, 0, 0, 1 });
                Assert.Equal(new[] { "12.5m", "未到限位" }, new[] { Ui.Text(panel, "currentLineLength"), Ui.Text(panel, "currentLocation") });
                Assert.True(Ui.Run(() => Ui.Get<Control>(panel, "emergent_contrl").Visible && Ui.Get<CheckBox>(panel, "safetySwitch_slowDescent").Checked));
                Report(panel, new byte[] { 0xA5, 0x5A, 8, 0, 0, 0, 0x00, 0x00, 7, 0, 0 });
                Assert.Equal(new[] { "12.5m", "已到达底部" }, new[] { Ui.Text(panel, "currentLineLength"), Ui.Text(panel, "currentLocation") });
                // A second report with different values must hide the emergency control and
                // uncheck the safety switch that the first report showed and checked.
                Assert.False(Ui.Run(() => Ui.Get<Control>(panel, "emergent_contrl").Visible || Ui.Get<CheckBox>(panel, "safetySwitch_slowDescent").Checked));
            });
        }

        [Fact]
        public void WaterGun_states_lock_the_buttons_and_a_boundary_stops_aiming()
        {
            var panel = Ui.Open("toolStripMenuItem_WaterGun");
            Silenced(panel, Sdk.WaterGunService_RegisterCallback, () =>
            {
                Report(panel, 0, 3);
                Assert.Equal("正在准备", Ui.Text(panel, "label_waterGun_state"));
                Assert.False(Ui.Run(() => Ui.Get<Button>(panel, "button_modeSwitch").Enabled || Ui.Get<Button>(panel, "button_toLeft").Enabled));
                // A different first value unlocks the buttons, so the safety switch and the
                // mouse-down can start the left-aim timer.
                Report(panel, 4, 3);
                Ui.Check(panel, "checkBox_safetySwitch", true);
                Ui.MouseDown(panel, "button_toLeft");
                var timer = (System.Windows.Forms.Timer)Ui.Field(panel, "timer_left");
                Assert.True(Ui.Run(() => timer.Enabled));
                // Changing only the second value stops that timer, while the button is still held
                // down.
                Report(panel, 4, 1);
                Assert.False(Ui.Run(() => timer.Enabled));
                // Releasing the button ends the press that MouseDown began.
                Ui.MouseUp(panel, "button_toLeft");
            });
        }

        [Fact]
        public void Megaphone_skips_a_report_without_its_numbers()
        {
            var panel = Ui.Open("toolStripMenuItem_Megaphone");
            // Waiting for a real report first means `shown` holds a value the broken reports must
            // leave unchanged.
            Ui.WaitUntil(() => Ui.Text(panel, "temperature") != "0℃", "a report");
            string shown = Ui.Text(panel, "temperature");
            byte[] json = Encoding.ASCII.GetBytes("{\"temperature\":\"99\"}");
            // For the 20-byte JSON the array is 26 bytes: the bracket prefix takes 0 to 3, byte 4
            // stays zero, the JSON takes 5 to 24, and one zero byte follows.
            byte[] data = new byte[json.Length + 6];
            Encoding.ASCII.GetBytes("[99]").CopyTo(data, 0);
            json.CopyTo(data, 5);
            Silenced(panel, Sdk.MegaphoneService_RegisterCallback, () =>
            {
                Report(panel, data);
                Assert.Equal(shown, Ui.Text(panel, "temperature"));
                // Only the prefix changes, and the shown temperature must still stay the same.
                Encoding.ASCII.GetBytes("[98]").CopyTo(data, 0);
                Report(panel, data);
                Assert.Equal(shown, Ui.Text(panel, "temperature"));
            });
        }
    }
}
