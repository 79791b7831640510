using System.Windows.Forms;

namespace FenvoVo.Menu.FlatMenu
{
    /// <summary>
    /// A flat drop-down that shows one control (a grid of drawings or icons) whole. Given the
    /// item that opens it, it becomes that item's drop-down; otherwise its owner shows it.
    /// </summary>
    public class FlatMenuControlHostDropDown : ToolStripDropDown
    {
        public FlatMenuControlHostDropDown(ToolStripItem owner, Control content)
        {
            this.Padding = Padding.Empty;
            this.AutoSize = true;

            ToolStripControlHost host = new ToolStripControlHost(content);
            host.AutoSize = false;
            host.Size = content.Size;
            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;
            this.Items.Add(host);

            ToolStripDropDownItem ownerItem = owner as ToolStripDropDownItem;
            if (ownerItem != null)
            {
                this.RightToLeft = ownerItem.RightToLeft;
                ownerItem.DropDown = this;
            }
        }
    }
}
