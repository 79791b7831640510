using System.Windows.Forms;

namespace FenvoVo.Menu.ApplicationMenu
{
    public class ApplicationMenuContainer : ToolStripControlHost
    {
        /// <summary>
        /// Hosts the flat menu inside a ToolStripDropDown. Margins and padding are zero and
        /// AutoSize is off so the host matches the menu's pixel size exactly.
        /// </summary>
        public ApplicationMenuContainer(Control menu): base(menu)
        {
            DebugLogger.LogConstructor();

            Anchor = AnchorStyles.None;
            AutoSize = false;      
            Margin = Padding.Empty;
            Padding = Padding.Empty;
        }
    }
}
