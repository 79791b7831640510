/*
 * Wraps a TreeView inside a scrolling panel, adds a loading overlay, and passes most settings
 * straight through to the inner tree. Key presses on the inner tree drive navigation: Up and Down
 * move focus through siblings, the children of expanded nodes and parents, and the horizontal
 * arrows expand or collapse when AllKeyboardExpanding is on. With that flag off, Return clicks the
 * focused node instead. ExpandNode keeps the expanded node at the same place on screen by
 * correcting the scroll position after the layout changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.TreeView.Renderers;


namespace FenvoVo.CustomControls.TreeView
{
    public class CustomTreeView : CustomPanel
    {
        #region Private Members
        private TreeView treeView;
        public CustomLoadingPanel LoadingPanel;
        #endregion Private Members

        #region Properties
        public TreeView TreeView
        {
            get { return treeView; }
        }

        #endregion Properties

        #region Constructors
        public CustomTreeView()
        {
            // The tree gets the panel's starting size and is anchored to the top, left and right,
            // so it widens with the panel but keeps its own height.
            treeView            = new TreeView();
            
            Size                = new System.Drawing.Size(20, 20);
            treeView.Size       = this.Size;
            treeView.Anchor     = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            AllKeyboardExpanding = false;
            
            LoadingPanel = new CustomLoadingPanel();
            LoadingPanel.Dock = DockStyle.Fill;
            
            Controls.Add(treeView);
            // Added after the tree and docked to fill the panel, so it covers the whole area
            // whenever it is shown.
            Controls.Add(LoadingPanel);

            // Navigation reacts to KeyUp on the inner tree, not on the panel.
            treeView.KeyUp += containerMouseDown;
        }
        #endregion Constructors

        #region Methods
        private bool allKeyboardExpanding;

        public bool AllKeyboardExpanding
        {
            get { return allKeyboardExpanding; }
            set { allKeyboardExpanding = value; }
        }
        /// <summary>
        /// Up and Down are always handled. Left and Right are handled only while
        /// AllKeyboardExpanding is true, and Return only while it is false.
        /// </summary>
        private void containerMouseDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                // With nothing focused, focus moves to the first top-level node whose Y is
                // strictly greater than the current scroll value, that is, the first one starting
                // below the top of the view, and the move is then made from there.
                if (treeView.FocusedNode == null)
                {
                    foreach (CustomTreeNode n in Nodes)
                    {
                        if (n.ClientRectangle.Y > ContentContainer.VerticalScroll.Value)
                        {
                            treeView.SetNodeFocused(n, true);
                            break;
                        }
                    }
                }
                if (treeView.FocusedNode == null)
                    return;
                // The node's index among its siblings tells SelectPrevious whether it is the first
                // child.
                if (SelectPrevious(treeView.FocusedNode, treeView.FocusedNode.Parent.ChildNodes.IndexOf(treeView.FocusedNode)))
                {
                    this.Refresh();
                }
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (treeView.FocusedNode == null)
                {
                    foreach (CustomTreeNode n in Nodes)
                    {
                        if (n.ClientRectangle.Y > ContentContainer.VerticalScroll.Value)
                        {
                            treeView.SetNodeFocused(n, true);
                            break;
                        }
                    }
                }
                if (treeView.FocusedNode == null)
                    return;
                if (SelectNext(treeView.FocusedNode, treeView.FocusedNode.Parent.ChildNodes.IndexOf(treeView.FocusedNode)))
                {
                    this.Refresh();
                }
            }
            else if (AllKeyboardExpanding)
            {
                // && binds tighter than ||, so expanding means Right in a left-to-right layout or
                // Left in a right-to-left one; the other arrow collapses.
                if (e.KeyCode == Keys.Left && RightToLeft == RightToLeft.Yes || e.KeyCode == Keys.Right && RightToLeft == RightToLeft.No)
                    //expand
                {
                    // Records the first expanded top-level node so that ExpandNode can close it
                    // when the newly expanded node has a different Tag.
                    CustomTreeNode savedNode = null;
                    foreach (CustomTreeNode n in Nodes)
                    {
                        if (n.IsExpanded)
                        {
                            savedNode = n;
                            break;
                        }
                    }

                    // Only a collapsed node that has children can be expanded.
                    if (treeView.FocusedNode != null && !treeView.FocusedNode.IsExpanded && treeView.FocusedNode.ChildNodes.Count > 0)
                    {
                        ExpandNode(treeView.FocusedNode, savedNode);
                    }
                }
                else if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right) //collapse
                {
                    if (treeView.FocusedNode != null && treeView.FocusedNode.IsExpanded)
                    {
                        treeView.FocusedNode.IsExpanded = false;
                        this.Refresh();
                    }
                    else if (treeView.FocusedNode != null && treeView.FocusedNode.Parent.IsExpanded && treeView.FocusedNode.Parent.Parent != null)
                    {
                        treeView.FocusedNode.Parent.IsExpanded = false;
                        treeView.SetNodeFocused(treeView.FocusedNode.Parent, false);
                        this.Refresh();
                    }

                }
            }
            else
            {
                if (e.KeyCode == Keys.Return)
                {
                    // Return acts as a single left click at (0, 0) on the focused node.
                    if (treeView.FocusedNode != null)
                        treeView.FocusedNode.OnClick(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                }
            }
        }

        /// <summary>
        /// Returns true when focus moved. At index 0 focus goes to the parent, unless the parent is
        /// the root; in that case nothing moves and the view is not refreshed.
        /// </summary>
        private bool SelectPrevious(CustomTreeNode node, int index)
        {
            if (index == 0)
            {
                if (node.Parent.Parent != null)
                {
                    treeView.SetNodeFocused(node.Parent, false);
                    return true;
                }
                return false;
            }
            CustomTreeNode soon = node.Parent.ChildNodes[index - 1];
            // If the sibling before this one is expanded, focus lands on its last direct child
            // rather than the sibling itself.
            if (soon.IsExpanded && soon.ChildNodes.Count > 0)
            {
                treeView.SetNodeFocused(soon.ChildNodes[soon.ChildNodes.Count - 1], true);
                return true;
            }
            treeView.SetNodeFocused(soon, true);
            return true;
            
        }

        /// <summary>
        /// Focus goes down into the first child of an expanded node, otherwise to the next sibling,
        /// and after a last child to the parent's next sibling. It returns false only when none of
        /// these exist.
        /// </summary>
        private bool SelectNext(CustomTreeNode node, int index)
        {
            if (node.IsExpanded && node.ChildNodes.Count > 0)
            {
                treeView.SetNodeFocused(node.ChildNodes[0], true);
                return true;
            }
            // Example: with three siblings the last has index 2 = Count - 1, so focus leaves this
            // level for the parent's next sibling.
            if (index == node.Parent.ChildNodes.Count - 1)
            {
                if (node.Parent.Parent != null)
                {
                    int parentIndex = node.Parent.Parent.ChildNodes.IndexOf(node.Parent);
                    if (parentIndex < node.Parent.Parent.ChildNodes.Count - 1)
                    {
                        treeView.SetNodeFocused(node.Parent.Parent.ChildNodes[parentIndex + 1], false);
                        return true;
                    }
                }
                return false;
            }
            treeView.SetNodeFocused(node.Parent.ChildNodes[index + 1], true);
            return true;
        }
        public void ReCalculate()
        {
            treeView.ReCalculate();
        }
        #endregion Methods

        #region Wraped Properties
        /// <summary>
        /// Hides the panel's Font and forwards to the inner tree. Like the other wrapped properties
        /// below, it keeps no state of its own.
        /// </summary>
        public new Font Font
        {
            get { return treeView.Font; }
            set { treeView.Font = value; }
        }

        public bool CanUserExpand
        {
            get { return treeView.CanUserExpand; }
            set { treeView.CanUserExpand = value; }
        }

        public TreeNodesCollection Nodes
        {
            get { return treeView.Nodes; }
        }

        public ITreeRenderer TreeRenderer
        {
            get { return treeView.TreeRenderer; }
            set { treeView.TreeRenderer = value; }
        }

        public int ChildItemXShift
        {
            get { return treeView.ChildItemXShift; }
            set { treeView.ChildItemXShift = value; }
        }

        public int ChildSpacing
        {
            get { return treeView.ChildSpacing; }
            set { treeView.ChildSpacing = value; }
        }

        public int ExpandHandleWidth
        {
            get { return treeView.ExpandHandleWidth; }
            set { treeView.ExpandHandleWidth = value; }
        }

        public bool ExpandOnClick
        {
            get { return treeView.ExpandOnClick; }
            set { treeView.ExpandOnClick = value; }
        }

        public int FirstChildTopPadding
        {
            get { return treeView.FirstChildTopPadding; }
            set { treeView.FirstChildTopPadding = value; }
        }

        /// <summary>
        /// ShowLoading and HideLoading keep the overlay and the tree's ShowLoading flag in step.
        /// </summary>
        public void ShowLoading()
        {
            LoadingPanel.ShowLoadingImage();
            treeView.ShowLoading = true;
        }

        public void HideLoading()
        {
            LoadingPanel.HideLoadingImage();
            treeView.ShowLoading = false;
        }
        #endregion Wraped Properties

        public bool Clickable
        {
            get { return treeView.Clickable; }
            set { treeView.Clickable = value; }
        }

        public int ItemPadding
        {
            get { return treeView.ItemPadding; }
            set { treeView.ItemPadding = value; }
        }

        public int ImageTextSpacing
        {
            get { return treeView.ImageTextSpacing; }
            set { treeView.ImageTextSpacing = value; }
        }

        public void ExpandNode(CustomTreeNode node, CustomTreeNode oldNode)
        {
            // The node's distance from the top of the visible area, taken before expanding changes
            // the layout.
            int prevScroll = node.ClientRectangle.Y - ContentContainer.VerticalScroll.Value;
            // The old node is collapsed only when both nodes are given, the new node has a
            // non-null Tag, and the two Tags differ.
            if (oldNode != null &&
                node.Tag != null && 
                !node.Tag.Equals(oldNode.Tag))
                oldNode.IsExpanded = false;
            node.IsExpanded = true;
            this.Refresh();
            // The node keeps its on-screen place: if Y was 300 with scroll 100 (offset 200) and
            // the refresh moves it to 350, scroll becomes 150.
            VerticalScroll.Value = node.ClientRectangle.Y - prevScroll;
            VerticalScroll.LoadValuesFromOwner();
            VerticalScroll.Invalidate();
        } 

        public void GiveFocus(CustomTreeNode node)
        {
            treeView.SetNodeFocused(node,true);
        }
    }
}
