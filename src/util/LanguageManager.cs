using System.Globalization;
using System.Resources;
using System.Windows.Forms;

namespace payloadSDK_C__.util
{
    /// <summary>
    /// Sets control texts from the payloadSDK_C__.Language resources, under the key
    /// "&lt;Name&gt;.Text".
    /// </summary>
    public static class LanguageManager
    {
        private static readonly ResourceManager resManager = new ResourceManager("payloadSDK_C__.Language", typeof(Properties.Resources).Assembly);

        /// <summary>
        /// Applies the culture's texts to the control, its children (recursively) and the items of
        /// any ToolStrip or MenuStrip among them. A control without a text of its own keeps its
        /// text.
        /// </summary>
        public static void ApplyLanguage(Control control, string cultureName)
        {
            ApplyControl(control, new CultureInfo(cultureName));
        }

        private static void ApplyControl(Control control, CultureInfo culture)
        {
            string text = resManager.GetString(control.Name + ".Text", culture);
            if (text != null)
            {
                control.Text = text;
            }
            if (control is ToolStrip toolStrip)
            {
                foreach (ToolStripItem item in toolStrip.Items)
                {
                    ApplyItem(item, culture);
                }
            }
            foreach (Control child in control.Controls)
            {
                ApplyControl(child, culture);
            }
        }

        private static void ApplyItem(ToolStripItem item, CultureInfo culture)
        {
            string text = resManager.GetString(item.Name + ".Text", culture);
            if (text != null)
            {
                item.Text = text;
            }
            if (item is ToolStripDropDownItem dropDownItem)
            {
                foreach (ToolStripItem child in dropDownItem.DropDownItems)
                {
                    ApplyItem(child, culture);
                }
            }
        }
    }
}
