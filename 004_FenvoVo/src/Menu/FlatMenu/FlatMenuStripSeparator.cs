using System.Drawing;
using System.Windows.Forms;
using ObtaRia;

namespace FenvoVo.Menu.FlatMenu
{
    /// <summary>
    /// Separator of the flat menus: one line in the theme's separator colour, across a drop-down
    /// or down a horizontal bar, inset by Indent at both ends.
    /// </summary>
    public class FlatMenuStripSeparator : ToolStripSeparator
    {
        private Color _LineColor;
        private int _Indent;

        public FlatMenuStripSeparator()
        {
            _LineColor = Main.CurrentTheme.Menu_SeparatorColor;
            _Indent = 5;
            this.AutoSize = false;
            this.Height = 7;
            this.Margin = new Padding(0);
        }

        public Color LineColor
        {
            get { return _LineColor; }
            set { _LineColor = value; this.Invalidate(); }
        }

        public int Indent
        {
            get { return _Indent; }
            set { _Indent = value; }
        }

        /// <summary>
        /// On a horizontal bar the line runs top to bottom in the middle of the item, elsewhere
        /// left to right.
        /// </summary>
        protected bool IsVerticalLine
        {
            get
            {
                return this.Owner != null && !this.IsOnDropDown && this.Owner.LayoutStyle != ToolStripLayoutStyle.VerticalStackWithOverflow
                    && this.Owner.Orientation == Orientation.Horizontal;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawSeparator(e.Graphics, new Rectangle(0, 0, this.Width, this.Height));
        }

        public virtual void DrawSeparator(Graphics g, Rectangle ClientRect)
        {
            using (Pen pen = new Pen(_LineColor))
            {
                if (IsVerticalLine)
                {
                    int x = ClientRect.X + ClientRect.Width / 2;
                    g.DrawLine(pen, x, ClientRect.Y + _Indent, x, ClientRect.Bottom - _Indent);
                }
                else
                {
                    int y = ClientRect.Y + ClientRect.Height / 2;
                    g.DrawLine(pen, ClientRect.X + _Indent, y, ClientRect.Right - _Indent, y);
                }
            }
        }
    }
}
