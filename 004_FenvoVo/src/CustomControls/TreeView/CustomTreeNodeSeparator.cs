/*
 * Draws a node as a plain horizontal line of a set colour and thickness across the full width of
 * its parent, padded above, below and at both ends.
 */
using System.Drawing;

namespace FenvoVo.CustomControls.TreeView
{

    public class CustomTreeNodeSeparator : CustomTreeNode
    {
        #region Properties

        private Color separatorColor;
        private int currentSeparatorSize;

        public Color SeparatorColor
        {
            get { return separatorColor; }
            set { separatorColor = value; }
        }

        public int SeparatorSize
        {
            get { return currentSeparatorSize; }
            set { currentSeparatorSize = value; }
        }
        #endregion Properties

        #region Constructor
        public CustomTreeNodeSeparator()
        {
            SeparatorColor = Color.Black;
            SeparatorSize = 1;
        }

        public CustomTreeNodeSeparator(Color separatorColor, int separatorSize)
        {
            SeparatorColor = separatorColor;
            SeparatorSize = separatorSize;
        }
        #endregion Constructor

        protected internal override Size MeasureSize(Graphics g)
        {
            // The height is the line plus padding on both sides; with size 1 and padding 3 the row
            // is 7 pixels tall. Parent must be set or this throws.
            return new Size(Parent.ClientRectangle.Width, SeparatorSize + (Padding * 2));
        }

        protected internal override void OnPaint(Graphics g)
        {
            // Both ends sit at the vertical centre minus half the line width, using integer
            // division: for height 7 and size 1, the line is drawn at Y + 3 - 0.
            PointF startPoint = new PointF(ClientRectangle.X + Padding, ClientRectangle.Y + (ClientRectangle.Height / 2) - (SeparatorSize / 2));
            PointF endPoint = new PointF(ClientRectangle.X + ClientRectangle.Width - Padding, ClientRectangle.Y + (ClientRectangle.Height / 2) - (SeparatorSize / 2));

            using (Pen seperatorPen = new Pen(SeparatorColor, SeparatorSize))
            {
                g.DrawLine(seperatorPen, startPoint, endPoint);
            }
        }

        /// <summary>
        /// Left empty so that DrawNode puts nothing on a separator row; all of its drawing happens
        /// in OnPaint.
        /// </summary>
        protected override void DrawNode(Graphics g)
        {
            
        }
    }
}
