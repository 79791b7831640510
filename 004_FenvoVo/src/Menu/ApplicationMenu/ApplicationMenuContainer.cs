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

        /// <summary>
        /// The host takes the menu's size whenever the menu resizes, as Windows Forms' host does;
        /// Mono's host only re-centres the menu in its old size, which cut the menu off.
        /// </summary>
        protected override void OnHostedControlResize(System.EventArgs e)
        {
            Size = Control.Size;
            base.OnHostedControlResize(e);
        }
    }
}
