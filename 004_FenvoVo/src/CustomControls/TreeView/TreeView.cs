/*
 * Hosts a tree of CustomTreeNode items under a root node that is forced expanded, exposing its
 * children as Nodes and forwarding layout settings to it. Clicks, double clicks and mouse moves
 * are passed to the root, which dispatches them into the tree. Each paint lays the tree out from
 * the root across the control's width. With AutoSize on, the paint then resizes the control to the
 * tree's full height. ShowLoading suppresses both painting and input, while Clickable only
 * suppresses input.
 */
#region usings

using System;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls.TreeView.Renderers;

#endregion

namespace FenvoVo.CustomControls.TreeView
{
    public class TreeView : UserControl
    {
        #region Fields

        private int scrollAdjustmentValue;
        private ITreeRenderer treeRenderer;
        private CustomTreeNode rootNode;
        private bool expandOnClick;
        private bool canUserExpand;
        private CustomTreeNode focusedNode;
        private bool showLoading;
        private bool clickable;
        private bool alwaysCalculateHandle;

        #endregion

        #region Properties

        public int ScrollAdjustmentValue
        {
            get => scrollAdjustmentValue;
            set => scrollAdjustmentValue = value;
        }

        /// <summary>
        /// Comes from the root's FullRectangle, which is the same value OnPaint uses for the
        /// AutoSize height.
        /// </summary>
        public int TotalTreeHeight => rootNode.FullRectangle.Height;

        public ITreeRenderer TreeRenderer
        {
            get => treeRenderer;
            set => treeRenderer = value;
        }

        public bool ExpandOnClick
        {
            get => expandOnClick;
            set => expandOnClick = value;
        }

        public bool CanUserExpand
        {
            get => canUserExpand;
            set => canUserExpand = value;
        }

        public TreeNodesCollection Nodes => rootNode.ChildNodes;

        public CustomTreeNode FocusedNode => focusedNode;

        public bool ShowLoading
        {
            get => showLoading;
            set => showLoading = value;
        }

        public bool Clickable
        {
            get => clickable;
            set => clickable = value;
        }

        #endregion

        #region C'tor

        public TreeView()
        {
            Utils.ValidateWindow();
            // The root must exist before the renderer is created, because the WinExpTreeRenderer
            // constructor writes ExpandHandleWidth and ChildItemXShift, which forward to the root.
            rootNode = new CustomTreeNode();
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            rootNode.Owner = this;
            rootNode.Parent = null;
            // This value is overwritten to 10 by the renderer created below, which sets
            // ChildItemXShift to its handle width.
            rootNode.ChildItemXShift = 1;
            ScrollAdjustmentValue = 0;
            AutoSize = true;
            Clickable = true;

            TreeRenderer = new WinExpTreeRenderer(this);
        }

        #endregion

        #region Methods

        protected override void OnDoubleClick(EventArgs e)
        {
            if (ShowLoading)
                return;
            if (!Clickable)
                return;

            base.OnDoubleClick(e);
            // EventArgs carries no position, so the current pointer position is converted to
            // client coordinates. It is then sent to the root as a single left-button click.
            Point mousePostionWithOffset = PointToClient(MousePosition);
            MouseEventArgs args = new MouseEventArgs(MouseButtons.Left, 1, mousePostionWithOffset.X, mousePostionWithOffset.Y, 0);
            rootNode.OnDoubleClick(args);
        }

        protected override void OnClick(EventArgs e)
        {
            if (ShowLoading)
                return;

            if (!Clickable)
                return;
            base.OnClick(e);
            Point mousePostionWithOffset = PointToClient(MousePosition);
            // The button comes from the incoming event cast to MouseEventArgs, while the location
            // is read again from the pointer rather than taken from the event.
            MouseEventArgs args = new MouseEventArgs((e as MouseEventArgs).Button, 1, mousePostionWithOffset.X, mousePostionWithOffset.Y, 0);
            rootNode.OnMouseClick(args);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (ShowLoading)
                return;

            if (!Clickable)
                return;
            base.OnMouseMove(e);
            // Passed on with the event's own coordinates, unlike clicks, which re-read the pointer
            // position.
            rootNode.OnMouseMove(e);
        }

        #region OnPaint

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            // The smoothing mode is set before this check, but while loading nothing is drawn and
            // the height is not updated.
            if (ShowLoading)
                return;

            // The root is forced expanded so its children are always laid out. Its width is the
            // client width less ChildItemXShift, and its height starts at 0. The tree's full
            // extent is then read from FullRectangle.
            rootNode.IsExpanded = true;
            rootNode.IsRightToLeft = RightToLeft == RightToLeft.Yes;
            rootNode.ClientRectangle = new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - rootNode.ChildItemXShift, 0);
            rootNode.OnPaint(g);
            // Height never drops below 1, so an empty tree keeps a one-pixel-high control.
            if (AutoSize)
                Height = Math.Max(rootNode.FullRectangle.Height, 1);
        }
        #endregion

        public void ReCalculate()
        {
            // Runs the paint path against a 1x1 bitmap, so layout and the AutoSize height are
            // updated without drawing to the screen.
            Bitmap bmp = new Bitmap(1, 1);
            Graphics g = Graphics.FromImage(bmp);
            OnPaint(new PaintEventArgs(g, ClientRectangle));
            g.Dispose();
            bmp.Dispose();
        }

        public void ResetFocus()
        {
            focusedNode = null;
            Refresh();
        }

        public void SetNodeFocused(CustomTreeNode node, bool scrollToNode = false)
        {
            // The focus is only stored here and no repaint is requested, unlike ResetFocus.
            // Scrolling happens only when the parent is a Panel.
            focusedNode = node;
            if (scrollToNode && Parent is Panel)
            {
                int myVerticleTop = (Parent as Panel).VerticalScroll.Value;
                int myVerticleBottom = (Parent as Panel).VerticalScroll.Value + (Parent as Panel).Height;

                // Compares the node's tree coordinates against the visible window from Value to
                // Value plus the panel height. A node fully inside leaves the scroll position
                // unchanged.
                if (node.ClientRectangle.Y >= myVerticleTop && node.ClientRectangle.Y + node.ClientRectangle.Height <= myVerticleBottom)
                {
                    // it's inside the parent diplay
                    return;
                }
                else
                {
                    int newScrollTop = myVerticleTop;
                    // Example: a panel of height 100 scrolled to 50 shows 50 to 150. A node at Y
                    // 180 with height 20 lies below, so the new top is 180 - (100 - 20) = 100,
                    // which aligns its bottom with the panel's bottom. A node above the window is
                    // aligned to the top instead.
                    if (node.ClientRectangle.Y < myVerticleTop)
                    {
                        newScrollTop = node.ClientRectangle.Y;
                    }
                    else
                    {
                        newScrollTop = node.ClientRectangle.Y - ((Parent as Panel).Height - node.ClientRectangle.Height);
                    }
                    (Parent as Panel).VerticalScroll.Value = newScrollTop;
                }
            }
        }

        #endregion

        #region Renderers

        /// <summary>
        /// These layout settings are stored on the root node rather than kept on the control
        /// itself.
        /// </summary>
        public int ChildItemXShift
        {
            get => rootNode.ChildItemXShift;
            set => rootNode.ChildItemXShift = value;
        }

        public int FirstChildTopPadding
        {
            get => rootNode.FirstChildTopPadding;
            set => rootNode.FirstChildTopPadding = value;
        }

        public int ChildSpacing
        {
            get => rootNode.ChildSpacing;
            set => rootNode.ChildSpacing = value;
        }

        public int ItemPadding
        {
            get => rootNode.Padding;
            set => rootNode.Padding = value;
        }

        public int ImageTextSpacing
        {
            get => rootNode.ImageTextSpacing;
            set => rootNode.ImageTextSpacing = value;
        }

        public int ExpandHandleWidth
        {
            get => rootNode.ExpandHandleWidth;
            set => rootNode.ExpandHandleWidth = value;
        }
        public bool AlwaysCalculateHandle
        {
            get => alwaysCalculateHandle;
            set => alwaysCalculateHandle = value;
        }
        #endregion
    }
}
