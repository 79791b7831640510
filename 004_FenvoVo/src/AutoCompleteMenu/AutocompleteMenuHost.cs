using System.Drawing;
using System.Windows.Forms;

namespace FenvoVo.AutoCompleteMenu
{
    /// <summary>
    /// Framed panel that carries the list view under the text box, laid over the text box's form;
    /// it never takes the focus, so the text box keeps the keys while the list is shown.
    /// </summary>
    public class AutocompleteMenuHost : UserControl
    {
        public AutocompleteMenuHost(AutocompleteListView listView)
        {
            SetStyle(ControlStyles.Selectable, false);
            Visible = false;
            Padding = new Padding(1);
            listView.Dock = DockStyle.Fill;
            Controls.Add(listView);
        }

        public Color BorderColor { get; set; }

        public void SetListSize(Size size)
        {
            Size = new Size(size.Width + Padding.Horizontal, size.Height + Padding.Vertical);
        }

        /// <summary>
        /// Shows the list at location, in client coordinates of control, on top of control's form.
        /// </summary>
        public void Show(Control control, Point location)
        {
            Control form = control.TopLevelControl ?? control.Parent;
            if (Parent != form)
                form.Controls.Add(this);

            Location = form.PointToClient(control.PointToScreen(location));
            BringToFront();
            Visible = true;
        }

        public void Close()
        {
            Visible = false;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            using (var pen = new Pen(BorderColor))
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        }
    }
}
