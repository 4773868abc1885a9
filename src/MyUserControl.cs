/*
 * Base user control that adds a virtual clean hook, which does nothing here.
 */
using System.Windows.Forms;

namespace payloadSDK_C__.control
{
    public class MyUserControl : UserControl
    {
        public virtual void clean()
        {
            // 清理资源
        }
    }
}
