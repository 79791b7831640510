/*
 * Draws a horizontal line as a tree node that the user can neither select nor hover, by default
 * one pixel thick in the theme's separator colour. Its measured height is the line thickness plus
 * the vertical padding, and its width is the base width minus the horizontal padding. DrawNode is
 * overridden empty, so OnPaint's line is the only drawing.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel.Design;
using ObtaRia;
using System.Drawing.Drawing2D;

namespace FenvoVo.CustomControls.TreeView.Controls
{
    public class TreeNodeSeparator : CustomTreeNode
    {
        private TreeNodesCollection _parentNodeCollection = null;
        private TreeNodesCollection ParentNodeCollection
        {
            get { return _parentNodeCollection; }
            set
            {
                _parentNodeCollection = value;
            }
        }

        int height;
        public int Height
        {
            get { return height; }
            set { height = value; }
        }

        Color color;
        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        Padding padding;
        public Padding Padding
        {
            get { return padding; }
            set { padding = value; }
        }

        public TreeNodeSeparator()
        {
            // With these defaults the measured height is 1 + 1 + 1 = 3 px.
            Height = 1;
            Color = ObtaRia.Main.CurrentTheme.VerticalSeparator_BackColor;
            Padding = new Padding(0, 1, 0, 1);
            Selectable = false;
            Hoverable = false;
        }

        protected internal override Size MeasureSize(Graphics g)
        {
            // For example, a base width of 200 with zero horizontal padding stays 200, and Height
            // 1 with 1 px above and below gives 3.
            return new Size(base.MeasureSize(g).Width - Padding.Left - Padding.Right, Height + Padding.Top + Padding.Bottom);
        }

        protected internal override void OnPaint(Graphics g)
        {
            // The pen width equals Height, and the line runs through the vertical centre of
            // ClientRectangle across its full width.
            using (Pen pen = new Pen(Color, Height))
            {
                g.DrawLine(pen, ClientRectangle.X, ClientRectangle.Y + ClientRectangle.Height / 2f, ClientRectangle.X + ClientRectangle.Width, ClientRectangle.Y + ClientRectangle.Height / 2f);
            }
        }

        protected override void DrawNode(Graphics g)
        {
            
        }

    }
}
