/*
 * Opens each payload panel from the menu and checks the safety switch gate, the SDK commands
 * logged after a mark, and the labels and buttons driven by device reports. A refused action is
 * recognised by the prompt text returned from Ui.Click or Ui.MouseDown, and by the absence of its
 * command in the log. Several tests check timing: the water branch button's 3 s lock, the
 * extinguisher's opening text, and the water gun's held moves that stop at a boundary.
 * WaterGunInManualMode is shared by both water gun tests and presses the mode button until the
 * state label reads manual mode.
 */
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace payloadSDK_C__.Tests
{
    /// <summary>
    /// Jobs 7-10, 23, 27 and 28: the payload panels, each opened from the menu.
    /// </summary>
    public class PayloadPanelTests
    {
        [Fact]
        public void CaptureNet_launches_only_with_the_safety_switch()
        {
            // No other test opens the capture net, so its link comes up only some 7 s from here.
            var panel = Ui.Open("toolStripMenuItem_CaptureNet");
            long mark = SdkLog.Mark();
            // Without the switch the launch is refused before anything is sent.
            Assert.Equal("请先打开安全开关", Ui.Click(panel, "button_launch"));
            Ui.Check(panel, "checkBox_safetySwitch", true);
            // Before the link is up the launch is still logged but reported as not executed.
            Assert.Equal("发射命令未执行", Ui.Click(panel, "button_launch"));
            Ui.WaitConnected(panel);
            Assert.Equal("发射命令已执行", Ui.Click(panel, "button_launch"));
            // Three clicks, two logged launches: the refused first click sends nothing.
            Assert.Equal(2, SdkLog.Since(mark).Count(l => l == "[payloadSDK] CaptureNetService_Launch"));
        }

        [Fact]
        public void Gripper_grabs_and_releases()
        {
            var panel = Ui.Open("toolStripMenuItem_Gripper");
            Ui.WaitConnected(panel);
            long mark = SdkLog.Mark();
            Ui.Click(panel, "button_grap");
            Ui.Click(panel, "button_release");
            Assert.True(SdkLog.Has(mark, "GripperService_Grab"));
            Assert.True(SdkLog.Has(mark, "GripperService_Release"));
        }

        [Fact]
        public void Emitter_slot_buttons_follow_the_status_and_a_launch_unchecks_the_switch()
        {
            var panel = Ui.Open("toolStripMenuItem_Emitter");
            Ui.WaitConnected(panel);
            // A loaded slot shows the launch text.
            Ui.WaitText(panel, "button_launch_2", "发射");
            long mark = SdkLog.Mark();
            Assert.Equal("请先打开安全开关", Ui.Click(panel, "button_launch_2"));
            Ui.Check(panel, "checkBox_safetySwitch", true);
            Assert.Equal("发射命令已执行", Ui.Click(panel, "button_launch_2"));
            // A launch unchecks the safety switch again.
            Assert.False(Ui.Run(() => Ui.Get<CheckBox>(panel, "checkBox_safetySwitch").Checked));
            Assert.Single(SdkLog.Since(mark), l => l.StartsWith("[payloadSDK] EmitterService_Launch"));
            // Exactly one launch is sent, and slot button 2 is sent as Launch 1.
            Assert.True(SdkLog.Has(mark, "EmitterService_Launch 1"));
            Ui.WaitText(panel, "button_launch_2", "空");
            Assert.False(Ui.Run(() => Ui.Get<Button>(panel, "button_launch_2").Enabled));
            // Slot 2 turns to the empty text and is disabled, while slot 3 keeps its launch text.
            Assert.Equal("发射", Ui.Text(panel, "button_launch_3"));
        }

        [Fact]
        public void Extinguisher_opens_with_the_safety_switch_and_shows_its_state()
        {
            var panel = Ui.Open("toolStripMenuItem_Extinguisher");
            Ui.WaitConnected(panel);
            Ui.WaitText(panel, "label_extinguisher_state", "已关闭");
            long mark = SdkLog.Mark();
            Assert.Equal("请先打开安全开关", Ui.Click(panel, "button_open"));
            // The refused open must not reach the SDK.
            Assert.False(SdkLog.Has(mark, "ExtinguisherService_Operate 1"));
            Ui.Check(panel, "checkBox_safetySwitch", true);
            Ui.Click(panel, "button_open");
            // Straight after the click the button shows the opening text.
            Assert.Equal("正在打开", Ui.Text(panel, "button_open"));
            Assert.True(SdkLog.Has(mark, "ExtinguisherService_Operate 1"));
            Ui.WaitText(panel, "button_open", "打开", 3000);
            Ui.WaitText(panel, "label_extinguisher_state", "已打开");
            // Within 3 s the button text returns and the state shows opened, with the button
            // disabled.
            Assert.False(Ui.Run(() => Ui.Get<Button>(panel, "button_open").Enabled));
        }

        [Fact]
        public void WaterBranch_release_and_detach_need_the_switch_and_lock_the_button_for_3_s()
        {
            var panel = Ui.Open("toolStripMenuItem_WaterBranch");
            Ui.WaitConnected(panel);
            long mark = SdkLog.Mark();
            Assert.Equal("请先打开安全开关", Ui.Click(panel, "button_releaseHose"));
            Assert.Equal("请先打开安全开关", Ui.Click(panel, "button_detach"));
            Ui.Check(panel, "checkBox_safetySwitch", true);
            // Each tuple holds a button, the command it sends and the text it returns to.
            foreach (var (button, command, text) in new[] { ("button_releaseHose", "WaterBranchService_HoseRelease 1", "释放水带"), ("button_detach", "WaterBranchService_HoseDetachment 1", "水带脱困") })
            {
                Ui.Click(panel, button);
                // After the click the button shows the in-progress text.
                Assert.Equal("执行中", Ui.Text(panel, button));
                // A second click during the lock must send nothing, which the single logged
                // command below confirms.
                Ui.Click(panel, button);
                Thread.Sleep(2000);
                // At 2 s the button is still locked.
                Assert.False(Ui.Run(() => Ui.Get<Button>(panel, button).Enabled));
                Ui.WaitText(panel, button, text, 3000);
                // By 5 s at most it is enabled again with its own text.
                Assert.True(Ui.Run(() => Ui.Get<Button>(panel, button).Enabled));
                Assert.Single(SdkLog.Since(mark), l => l == "[payloadSDK] " + command);
            }
        }

        [Fact]
        public void WaterBranch_left_or_closed_within_3_s_of_a_release_unlocks_its_button_and_the_program_runs_on()
        {
            var panel = Ui.Open("toolStripMenuItem_WaterBranch");
            Ui.WaitConnected(panel);
            Ui.Check(panel, "checkBox_safetySwitch", true);
            MainForm window = Ui.Main;
            Button button = Ui.Get<Button>(panel, "button_releaseHose");
            Ui.Click(panel, "button_releaseHose");
            // Leaves the panel inside the 3 s lock.
            Ui.Open("toolStripMenuItem_Gripper");
            Thread.Sleep(3500);
            // After the lock would have ended, the same window is still running and the button has
            // its text back.
            Assert.Same(window, Ui.Main);
            Assert.Equal("释放水带", Ui.Run(() => button.Text));
            panel = Ui.Open("toolStripMenuItem_WaterBranch");
            Ui.Check(panel, "checkBox_safetySwitch", true);
            Ui.Click(panel, "button_detach");
            Assert.Empty(Ui.Uncaught(() =>
            {
                // Closing the window during the lock must raise nothing when the lock ends.
                Ui.Run(() => window.Close());
                Thread.Sleep(3500);
            }));
            Assert.NotSame(window, Ui.Main);
        }

        [Fact]
        public void Resqme_switch_shows_the_rounds_and_launches_them()
        {
            var panel = Ui.Open("toolStripMenuItem_Resqme");
            Ui.WaitConnected(panel);
            // Rounds show as not detected until the switch is on.
            Ui.WaitText(panel, "label_state_1", "未检测");
            long mark = SdkLog.Mark();
            Ui.Check(panel, "checkBox_safetySwitch", true);
            Assert.True(SdkLog.Has(mark, "ResqmeService_SafetySwitch 1"));
            // Turning the switch on sends SafetySwitch 1, and both rounds then show as in the bay.
            Ui.WaitText(panel, "label_state_1", "仓内");
            Ui.WaitText(panel, "label_state_2", "仓内");
            Ui.Click(panel, "button_launch_1");
            // Slot 1 is sent as Launch 1; only slot 1 empties and slot 2 stays in the bay.
            Assert.True(SdkLog.Has(mark, "ResqmeService_Launch 1"));
            Ui.WaitText(panel, "label_state_1", "空");
            Assert.Equal("仓内", Ui.Text(panel, "label_state_2"));
            Ui.Click(panel, "button_launch_all");
            // Launch all is sent as Launch 3.
            Assert.True(SdkLog.Has(mark, "ResqmeService_Launch 3"));
            Ui.WaitText(panel, "label_state_2", "空");
            // Rounds loaded again make launch-all usable again.
            ReportTests.Silenced(panel, Sdk.ResqmeService_RegisterCallback, () => ReportTests.Report(panel, new byte[] { 0xA5, 0x5A, 2, 0x00, 0x00 }));
            Assert.True(Ui.Run(() => Ui.Get<Button>(panel, "button_launch_all").Enabled));
            Ui.Check(panel, "checkBox_safetySwitch", false);
            Assert.True(SdkLog.Has(mark, "ResqmeService_SafetySwitch 0"));
            // Switching off sends SafetySwitch 0, and the rounds show as not detected again.
            Ui.WaitText(panel, "label_state_1", "未检测");
        }

        /// <summary>
        /// Brings the gun to manual mode (state 4) with the mode button.
        /// </summary>
        private static Control WaterGunInManualMode()
        {
            var panel = Ui.Open("toolStripMenuItem_WaterGun");
            Ui.WaitConnected(panel);
            Ui.Check(panel, "checkBox_safetySwitch", true);
            // At most six presses, stopping as soon as the label shows manual mode.
            for (int i = 0; i < 6 && Ui.Text(panel, "label_waterGun_state") != "手动模式"; i++)
            {
                // Waits until the button can be pressed or the state already reads manual mode.
                Ui.WaitUntil(() => Ui.Run(() => Ui.Get<Button>(panel, "button_modeSwitch").Enabled) || Ui.Text(panel, "label_waterGun_state") == "手动模式", "mode button");
                if (Ui.Text(panel, "label_waterGun_state") != "手动模式")
                {
                    Ui.Click(panel, "button_modeSwitch");
                    // The in-progress text lasts until a state report arrives, so the next check
                    // sees the new state.
                    Ui.WaitUntil(() => Ui.Text(panel, "button_modeSwitch") != "执行中", "a state report");
                }
            }
            Ui.WaitText(panel, "label_waterGun_state", "手动模式");
            return panel;
        }

        [Fact]
        public void WaterGun_switches_mode_and_aims_while_held_until_a_boundary()
        {
            var panel = Ui.Open("toolStripMenuItem_WaterGun");
            Ui.WaitConnected(panel);
            Ui.WaitUntil(() => Ui.Run(() => Ui.Get<Button>(panel, "button_modeSwitch").Enabled), "mode button");
            long mark = SdkLog.Mark();
            Assert.Equal("请先打开安全开关", Ui.Click(panel, "button_modeSwitch"));
            // The refused press must not send a mode switch.
            Assert.DoesNotContain(SdkLog.Since(mark), l => l.Contains("ModeSwitch"));
            panel = WaterGunInManualMode();
            Assert.True(Ui.Run(() => Ui.Get<Button>(panel, "button_toLeft").Enabled));
            mark = SdkLog.Mark();
            Ui.MouseDown(panel, "button_toLeft");
            // Holding left sends moves until the position reaches 0.
            SdkLog.WaitFor(mark, "WaterGunService_ToLeft position 0");
            Thread.Sleep(2500);
            int sent = SdkLog.Since(mark).Count(l => l.Contains("WaterGunService_ToLeft"));
            Thread.Sleep(1000);
            // The count stays the same for a further second while the button is still held, so no
            // move is sent past the boundary.
            Assert.Equal(sent, SdkLog.Since(mark).Count(l => l.Contains("WaterGunService_ToLeft")));
            Ui.MouseUp(panel, "button_toLeft");
            mark = SdkLog.Mark();
            Ui.MouseDown(panel, "button_toRight");
            SdkLog.WaitFor(mark, "WaterGunService_ToRight position 2");
            // Releasing as soon as position 2 is reached.
            Ui.MouseUp(panel, "button_toRight");
            Thread.Sleep(500);
            int right = SdkLog.Since(mark).Count(l => l.Contains("WaterGunService_ToRight"));
            Thread.Sleep(700);
            // The count stays flat after release, so moves stop when the button is let go.
            Assert.Equal(right, SdkLog.Since(mark).Count(l => l.Contains("WaterGunService_ToRight")));
            mark = SdkLog.Mark();
            Ui.Click(panel, "button_modeSwitch");
            // From manual mode (4) the mode button sends the switch to state 5, and the label then
            // shows stopped.
            Assert.True(SdkLog.Has(mark, "WaterGunService_ModeSwitch state 4 -> 5"));
            Ui.WaitText(panel, "label_waterGun_state", "已停止");
        }

        [Fact]
        public void WaterGun_second_press_without_the_switch_sends_nothing()
        {
            var panel = WaterGunInManualMode();
            Ui.MouseDown(panel, "button_toRight");
            Thread.Sleep(300);
            Ui.MouseUp(panel, "button_toRight");
            Ui.Check(panel, "checkBox_safetySwitch", false);
            long mark = SdkLog.Mark();
            // With the switch unchecked after an earlier hold, the second press is refused with
            // the prompt.
            Assert.Equal("请先打开安全开关", Ui.MouseDown(panel, "button_toRight"));
            Thread.Sleep(500);
            Ui.MouseUp(panel, "button_toRight");
            // The refused press sends no ToRight command.
            Assert.DoesNotContain(SdkLog.Since(mark), l => l.Contains("WaterGunService_ToRight"));
        }
    }
}
