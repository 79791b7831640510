using System.Drawing;
using System.Windows.Forms;

namespace FenvoVo.AutoCompleteMenu
{
    /// <summary>
    /// Drop-down window that carries the list view under the text box without taking the focus
    /// from it; the menu closes it itself.
    /// </summary>
    public class AutocompleteMenuHost : ToolStripDropDown
    {
        private readonly ToolStripControlHost controlHost;

        public AutocompleteMenuHost(AutocompleteListView listView)
        {
            AutoClose = false;
            AutoSize = false;
            DropShadowEnabled = false;
            Margin = Padding.Empty;
            Padding = new Padding(1);
            controlHost = new ToolStripControlHost(listView);
            controlHost.Margin = Padding.Empty;
            controlHost.Padding = Padding.Empty;
            controlHost.AutoSize = false;
            Items.Add(controlHost);
        }

        public Color BorderColor { get; set; }

        public void SetListSize(Size size)
        {
            controlHost.Size = size;
            Size = new Size(size.Width + Padding.Horizontal, size.Height + Padding.Vertical);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            using (var pen = new Pen(BorderColor))
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        }
    }
}
