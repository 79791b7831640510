/*
 * A list entry that cannot be selected or hovered: it draws one horizontal line in the theme's
 * separator colour, reports its Size as is without measuring, and never reports a hit.
 */
using System.Drawing;
using ObtaRia;

namespace FenvoVo.CustomControls
{
    public class CustomListBoxSeprator : CustomListBoxItem
    {
        #region Constructor
        public CustomListBoxSeprator() : base()
        {
            this.Selectable = false;
            this.IsHover = false;
        }
        #endregion  

        #region Overrides
        public override Size CalculateSize()
        {
            return this.Size;
        }

        public override void Draw(Graphics g)
        {
            using (Pen seperatorPen = new Pen(Main.CurrentTheme.VerticalSeparator_BackColor, 1))
            {
                // The line runs across the vertical middle of the row, from the left content
                // padding to Width.
                g.DrawLine(seperatorPen, this.ContentPadding.Left, (this.Location.Y + this.Height / 2), this.Width, (this.Location.Y + this.Height / 2));
            }
        }

        public override bool ContainsPoint(Point point)
        {
            return false;
        }
        #endregion
    }
}
