using Xunit;

namespace payloadSDK_C__.Tests
{
    /// <summary>
    /// Jobs 7-10 and 27: the payload panels that only send commands, each opened from the menu.
    /// </summary>
    public class PayloadPanelTests
    {
        [Fact]
        public void CaptureNet_launches_only_with_the_safety_switch()
        {
            var panel = Ui.Open("toolStripMenuItem_CaptureNet");
            Ui.WaitConnected(panel);
            long mark = SdkLog.Mark();
            Assert.Equal("请先打开安全开关", Ui.Click(panel, "button_launch"));
            Ui.Check(panel, "checkBox_safetySwitch", true);
            Assert.Equal("发射命令已执行", Ui.Click(panel, "button_launch"));
            Assert.Single(SdkLog.Since(mark), l => l == "[payloadSDK] CaptureNetService_Launch");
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
    }
}
