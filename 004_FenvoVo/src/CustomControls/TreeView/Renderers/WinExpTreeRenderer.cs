/*
 * Draws tree nodes with triangular expand arrows and a clipped reveal of child rows, on top of the
 * base renderer. The constructor takes its selection and hover colours from the current theme. The
 * three expand-area hooks pass different outline and fill colours to DrawArrow. RenderChilds uses
 * the public animatedNode and introp fields, which the caller changes between repaints, to show
 * only part of one node's children. Several overrides are left empty so that idle borders and
 * control backgrounds or borders are not drawn.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace FenvoVo.CustomControls.TreeView.Renderers
{
    public class WinExpTreeRenderer : NormalTreeRenderer
    {
        private TreeView ownerTree;
        /// <summary>
        /// Share of the animated node's child height that is drawn; any value of 1 or more shows
        /// the children fully.
        /// </summary>
        public float introp = 1f;
        /// <summary>
        /// The only node whose children are clipped by introp; when this is null, every node
        /// renders normally.
        /// </summary>
        public CustomTreeNode animatedNode = null;
        public WinExpTreeRenderer(TreeView treeView) : base(treeView)
        {
            Utils.ValidateWindow();
            ownerTree = treeView;
            ownerTree.ExpandHandleWidth = 10;
            // Children are indented by exactly the handle width, so each level moves 10 pixels.
            ownerTree.ChildItemXShift = ownerTree.ExpandHandleWidth;
            BorderColor = Color.Transparent;
            SelectedBackColor = ObtaRia.Main.CurrentTheme.ListBox_SelectedItem_BackColor1;
            SelectedBorderColor = ObtaRia.Main.CurrentTheme.ListBox_SelectedItem_BorderColor;
            HoverBackColor = ObtaRia.Main.CurrentTheme.ListBox_HoverItem_BackColor2;
            HoverBorderColor = ObtaRia.Main.CurrentTheme.ListBox_SelectedItem_BorderColor;
            BorderColor = Color.Transparent;

            ExpandedBorderColor = Color.Transparent;
            // The expanded colours copy the normal ones, so an expanded row looks the same as a
            // collapsed one; only its arrow differs.
            ExpandedBackColor = BackColor;
            ExpandedBorderColor = BorderColor;
            ExpandedForeColor = ForeColor;
            ExpandedBackColor = BackColor;
        }
        /// <summary>
        /// Builds a triangle from fractions of rect. For a 10×10 rect at the origin in
        /// left-to-right mode, the points are (2,3), (2,7) and (6,5), which point right. It fills
        /// the triangle only when backColor is not Empty, then outlines it with color.
        /// </summary>
        protected void DrawArrow(Graphics g, CustomTreeNode node, Rectangle rect, Color color, Color backColor)
        {
            SmoothingMode oldMode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Only the expand handle turns for an expanded node; other arrows keep their direction.
            Matrix oldTransform = g.Transform;
            // The rotation is about the rect's centre, so the arrow turns in place and points down
            // instead of moving.
            if (node.IsExpanded && rect == node.ExpandRegionRect)
            {
                g.TranslateTransform(rect.X + rect.Width / 2f, rect.Y + rect.Height / 2f);
                g.RotateTransform(node.IsRightToLeft ? -90f : 90f);
                g.TranslateTransform(-(rect.X + rect.Width / 2f), -(rect.Y + rect.Height / 2f));
            }

            PointF[] arrowPoints = null;
            if (node.IsRightToLeft)
            {
                arrowPoints = new PointF[] {
                    new PointF(rect.X + rect.Width * 0.6f, rect.Y + rect.Height * 0.3f),
                    new PointF(rect.X + rect.Width * 0.6f, rect.Y + rect.Height * 0.7f),
                    new PointF(rect.X + rect.Width * 0.2f, rect.Y + rect.Height * 0.5f)
                };
            }
            else
            {
                arrowPoints = new PointF[] {
                    new PointF(rect.X + rect.Width * 0.2f, rect.Y + rect.Height * 0.3f),
                    new PointF(rect.X + rect.Width * 0.2f, rect.Y + rect.Height * 0.7f),
                    new PointF(rect.X + rect.Width * 0.6f, rect.Y + rect.Height * 0.5f)
                };
            }

            if (!backColor.IsEmpty)
            {
                using (SolidBrush brush = new SolidBrush(backColor))
                {
                    g.FillPolygon(brush, arrowPoints);
                }
            }
            using (Pen pen = new Pen(color))
            {
                g.DrawPolygon(pen, arrowPoints);
            }
            g.SmoothingMode = oldMode;

            // The transform only changes when the node is expanded, so a collapsed node has
            // nothing to restore.
            if (node.IsExpanded)
            {
                g.Transform = oldTransform;
            }
            oldTransform.Dispose();
        }

        /// <summary>
        /// When introp is 0.25 and the full height is 200, the clip is 50 pixels tall. The returned
        /// height shrinks the same way, so rows below the node move up as well.
        /// </summary>
        public override int RenderChilds(Graphics g, CustomTreeNode node)
        {
            float aopacity = 1f;
            if (animatedNode != null)
                if (node == animatedNode)
                    aopacity = introp;
            int dh;
            if (aopacity < 1)
            {
                int fh = MeasureFullRect(g, node);
                g.SetClip(new RectangleF(node.ClientRectangle.X, node.ClientRectangle.Y, node.ClientRectangle.Width, fh * aopacity));
            }
            dh = base.RenderChilds(g, node);
            if (aopacity < 1)
            {
                // The cast truncates, so for example 0.5 × 35 gives 17.
                dh = (int)(dh * aopacity);
                g.ResetClip();
            }
            return dh;
        }

        protected override void DrawHoverExpandArea(Graphics g, CustomTreeNode node)
        {
            DrawArrow(g, node, node.ExpandRegionRect, HoverHandleColor, HoverHandleColor);
        }

        protected override void DrawIdleExpandArea(Graphics g, CustomTreeNode node)
        {
            // A collapsed node gets only an outlined arrow; an expanded one is filled with the
            // same colour.
            DrawArrow(g, node, node.ExpandRegionRect,
                node.IsExpanded ? ExpandedHandleColor : HandleColor,
                node.IsExpanded ? ExpandedHandleColor : Color.Empty);
        }

        protected override void DrawSelectedExpandArea(Graphics g, CustomTreeNode node)
        {
            DrawArrow(g, node, node.ExpandRegionRect, SelectedHandleColor, Color.Empty);
        }

        protected override void DrawHoverBorder(Graphics g, CustomTreeNode node)
        {
            base.DrawHoverBorder(g, node);
        }

        /// <summary>
        /// Left empty so that idle rows have no border; hovered rows still get the base border.
        /// </summary>
        protected override void DrawIdleBorder(Graphics g, CustomTreeNode node)
        {
        }

        protected override void DrawControlIdleBackground(Graphics g, CustomTreeNodeControl node)
        {
        }

        protected override void DrawControlIdleBorder(Graphics g, CustomTreeNodeControl node)
        {
        }

        protected override void DrawControlCheckedBackground(Graphics g, CustomTreeNodeControl node)
        {
        }

        protected override void DrawControlCheckedBorder(Graphics g, CustomTreeNodeControl node)
        {
        }
    }
}
