/*
 * Supplies the inner scrollable panel of the list box, which paints the shared item collection. On
 * each paint it lays visible items out top to bottom, shifted by the vertical scroll value so item
 * locations are in view coordinates, which the parent's hit testing and scroll-into-view logic
 * rely on. It requires its Parent to be a CustomListBox and reads and writes that parent's fields
 * directly.
 */
using System;
using Common;
using System.Windows.Forms;
using System.Drawing;

namespace FenvoVo.CustomControls
{
    public partial class CustomListBox
    {
        public class ScrollsOwner : ScrollableControl, IPainter
        {
            /// <summary>
            /// Set by the parent to the collection it manages; painting needs it non-null.
            /// </summary>
            public ListViewItemsCollection Items;

            public ScrollsOwner()
            {
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            }

            protected override void OnLostFocus(System.EventArgs e)
            {
                base.OnLostFocus(e);
                // Stores the panel's vertical scroll offset in the parent when focus is lost,
                // keeping the stored X.
                Point p = ((CustomListBox)(this.Parent))._autoScrollPosition;

                ((CustomListBox)(this.Parent))._autoScrollPosition = new Point(p.X, this.AutoScrollPosition.Y);
               
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                DrawingUtils.paintMe(this, e);
            }

            public void DoPaintMe(PaintEventArgs e)
            {
                base.OnPaint(e);

                int cummY = 0;
                foreach (CustomListBoxItem item in Items)
                {
                    if (item.Visible)
                    {
                        item.NonResizableFont = ((CustomListBox)this.Parent)._nonResizableFont;
                        Point p = item.Location;
                        item.Location = new Point(p.X, cummY - VerticalScroll.Value);
                        // Content taller than the panel narrows rows by a scroll bar width, e.g.
                        // 198 - 10 - 17 = 171 instead of 188.
                        if (this.Height < this.AutoScrollMinSize.Height)
                        {
                            item.Width = this.Width - 10 - SystemInformation.VerticalScrollBarWidth;
                        }
                        else
                        {
                            item.Width = this.Width - 10;
                        }
                        item.Draw(e.Graphics);
                        cummY += item.Height;
                    }
                }
            }
        }
    }
}
