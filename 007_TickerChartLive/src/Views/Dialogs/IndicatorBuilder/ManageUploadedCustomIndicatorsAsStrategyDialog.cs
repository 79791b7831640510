/*
 * Shows the custom indicators used as strategies in a tree with two head nodes, one for those
 * uploaded from this workspace and one for those available from other workspaces; each child node
 * carries its CustomIndicatorStrategyInfo and a remove control. The tree is built when the dialog
 * is first shown and rebuilt after each successful removal. The expandedNode field records the
 * head node that is open and is handed to ExpandNode whenever another head opens. Removal refuses
 * indicators still in use, asks for confirmation, deletes through
 * CustomIndicatorAsStrategyService, and closes the dialog with OK once the service reports no
 * server strategies left.
 */
namespace TickerChartLive.Views.Dialogs.IndicatorBuilder
{
    using Common;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.ChartDrawingProperty;
    using FenvoVo.CustomControls.CustomButton;
    using FenvoVo.CustomControls.TreeView;
    using FenvoVo.Forms.MessageBox.Service;
    using TickerChartLive.Services.CustomIndicatorStrategy;
    using TickerChartLive.Services.TextTranslation;

    public partial class ManageUploadedCustomIndicatorsAsStrategyDialog : CustomDialogBox
    {
        /// <summary>
        /// Head node last expanded, or null after the user collapses it. It survives rebuilds, so
        /// after a refresh it can still refer to a node from the cleared tree.
        /// </summary>
        private CustomTreeNode expandedNode;
        private IContainer components;

        /// <summary>
        /// InitializeComponent must run first: InitDesigner sizes the panel and places Close from
        /// the ClientSize it sets, and UpdateLayout reads the position InitDesigner gives the
        /// button.
        /// </summary>
        public ManageUploadedCustomIndicatorsAsStrategyDialog()
        {
            this.InitializeComponent();
            this.InitDesigner();
            base.IsResizable = false;
            base.ShowMaxButton = false;
            base.ShowMinButton = false;
            this.SetControlsDirection();
            this.SetControlsText();
            this.UpdateLayout();
            // The tree is filled on Shown, not in the constructor, so the service is queried only
            // once the dialog is displayed.
            this.Shown += this.frm_ManageUploadedCustomIndicatorsAsStrategy_Shown;
        }

        private void SetControlsDirection()
        {
            if (GlobalFlags.IsArabic == false)
            {
                return;
            }

            this.RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            base.TitleText = TcTextTranslation.ArabizingFormText("Custom Indicator As Strategy Manager", 0);
            this.btnClose.Text = TcTextTranslation.ArabizingFormText("Close", 5);
        }

        private void UpdateLayout()
        {
            if (GlobalFlags.IsArabic == false)
            {
                return;
            }

            // Mirrors the Close button so its left margin becomes its right margin; e.g. a form
            // 400 wide with the 80-wide button at x 10 moves it to 400 - 80 - 10 = 310.
            this.btnClose.Location = new Point(base.Width - this.btnClose.Size.Width - this.btnClose.Location.X, this.btnClose.Location.Y);
        }

        private void ctvUploadedCustomIndicator_Paint(Object sender, PaintEventArgs e)
        {
            // Paints the whole tree area in the theme's background color; disposing the brush in
            // finally releases it even if drawing throws.
            var brush = new SolidBrush(ObtaRia.Main.CurrentTheme.WinExp_BackColor);

            try
            {
                e.Graphics.FillRectangle(brush,this.ctvUploadedCustomIndicator.ClientRectangle);
            }
            finally
            {
                brush?.Dispose();
            }
        }

        private void frm_ManageUploadedCustomIndicatorsAsStrategy_Shown(Object sender, EventArgs e)
        {
            this.RefreshCustomIndicatorsCallBack();
        }

        private void RefreshCustomIndicatorsCallBack()
        {
            try
            {
                // beginUpdate and the endUpdate in finally bracket the whole rebuild, and the
                // finally makes endUpdate run even if a service call throws.
                DrawingUtils.beginUpdate(this.ctvUploadedCustomIndicator);

                // Old nodes are cleared, so each call rebuilds both branches from the service's
                // current lists.
                this.ctvUploadedCustomIndicator.Nodes.Clear();
                List<CustomIndicatorStrategyInfo> serverCustomIndicatorsStrategies =
                    CustomIndicatorAsStrategyService.Instance.GetCustomIndicatorsAsStrategyFromThisWorkSpace();
                var indicatorAsStrategyuploadedHeadNode = new CustomTreeNode();
                indicatorAsStrategyuploadedHeadNode.isCompact = true;
                indicatorAsStrategyuploadedHeadNode.Text = TcTextTranslation.ArabizingFormText("Used as Strategy on server", 1);
                indicatorAsStrategyuploadedHeadNode.Hoverable = true;
                // Head nodes turn CanUserCollaps off and send their clicks to CategoryClicked,
                // which does the opening and closing.
                indicatorAsStrategyuploadedHeadNode.CanUserCollaps = false;
                indicatorAsStrategyuploadedHeadNode.Click += this.CategoryClicked;

                this.ctvUploadedCustomIndicator.Nodes.Add(indicatorAsStrategyuploadedHeadNode);

                if (serverCustomIndicatorsStrategies.Count > 0)
                {
                    foreach (CustomIndicatorStrategyInfo serverCustomIndicatorStrategy in serverCustomIndicatorsStrategies)
                    {
                        var indicatorNode = new CustomTreeNode();
                        indicatorNode.Text = serverCustomIndicatorStrategy.Caption;
                        indicatorNode.Tag = serverCustomIndicatorStrategy;
                        indicatorNode.Font = ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont;

                        // The remove control's Tag holds the same info as its node, which
                        // CustomIndicatorAsStrategy_RemoveClicked reads to get the ClientUniqueID.
                        var removeBtn = new CustomTreeNodeControl();
                        removeBtn.Tag = serverCustomIndicatorStrategy;
                        removeBtn.Image = ObtaRia.Main.CurrentTheme.Chart_MyDrawings_Remove;
                        removeBtn.Click += this.CustomIndicatorAsStrategy_RemoveClicked;


                        indicatorNode.Controls.Add(removeBtn);
                        indicatorAsStrategyuploadedHeadNode.ChildNodes.Add(indicatorNode);
                    }

                    // When this workspace has entries, its head is opened on every rebuild,
                    // replacing whatever expandedNode held.
                    this.ctvUploadedCustomIndicator.ExpandNode(indicatorAsStrategyuploadedHeadNode,this.expandedNode);
                    this.expandedNode = indicatorAsStrategyuploadedHeadNode;
                }
                else
                {
                    // An empty list gets a single placeholder child with no Tag and no remove
                    // control, and its head is not opened here.
                    var indicatorNode = new CustomTreeNode();
                    indicatorNode.Text = TcTextTranslation.ArabizingFormText("No custom Indicators uploaded as strategy", 6);
                    indicatorNode.Font= ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont;
                    indicatorAsStrategyuploadedHeadNode.ChildNodes.Add(indicatorNode);
                }

                List<CustomIndicatorStrategyInfo> serverCustomIndicatorsStrategiesFromOtherWorkspace =
                CustomIndicatorAsStrategyService.Instance.GetCustomIndicatorsAsStrategyFromOtherWorkSpaces();
                var indicatorAsStrategyAvailableHeadNode = new CustomTreeNode();
                indicatorAsStrategyAvailableHeadNode.isCompact = true;
                indicatorAsStrategyAvailableHeadNode.Text = TcTextTranslation.ArabizingFormText("Indicators used as Strategy available from other workspaces", 2);
                indicatorAsStrategyAvailableHeadNode.Hoverable = true;
                indicatorAsStrategyAvailableHeadNode.CanUserCollaps = false;
                indicatorAsStrategyAvailableHeadNode.Click += this.CategoryClicked;

                this.ctvUploadedCustomIndicator.Nodes.Add(indicatorAsStrategyAvailableHeadNode);

                if (serverCustomIndicatorsStrategiesFromOtherWorkspace.Count > 0)
                {
                    // Entries from other workspaces get the same remove control and handler as
                    // this workspace's entries.
                    foreach (CustomIndicatorStrategyInfo serverCustomIndicatorStrategy in serverCustomIndicatorsStrategiesFromOtherWorkspace)
                    {
                        var indicatorNode = new CustomTreeNode();
                        indicatorNode.Text = serverCustomIndicatorStrategy.Caption;
                        indicatorNode.Tag = serverCustomIndicatorStrategy;
                        indicatorNode.Font = ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont;

                        var removeBtn = new CustomTreeNodeControl();
                        removeBtn.Tag = serverCustomIndicatorStrategy;
                        removeBtn.Image = ObtaRia.Main.CurrentTheme.Chart_MyDrawings_Remove;
                        removeBtn.Click += this.CustomIndicatorAsStrategy_RemoveClicked;

                        indicatorNode.Controls.Add(removeBtn);
                        indicatorAsStrategyAvailableHeadNode.ChildNodes.Add(indicatorNode);
                    }
                    // This head opens only when no head is recorded as open; on the first fill
                    // that means this workspace's list was empty.
                    if (this.expandedNode == null)
                    {
                        this.ctvUploadedCustomIndicator.ExpandNode(indicatorAsStrategyAvailableHeadNode, this.expandedNode);
                        this.expandedNode = indicatorAsStrategyAvailableHeadNode;
                    }
                }
                else
                {
                    var indicatorNode = new CustomTreeNode();
                    indicatorNode.Text = TcTextTranslation.ArabizingFormText("No but you can activate indicator strategy from the full list", 7);
                    indicatorNode.Font = ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont;
                    indicatorAsStrategyAvailableHeadNode.ChildNodes.Add(indicatorNode);
                }
                // Fallback that opens this workspace's head, even if it only holds its
                // placeholder. Since expandedNode survives rebuilds, this check and the one above
                // pass only on the first fill or after the user collapsed the open head.
                if (this.expandedNode == null)
                {
                    this.ctvUploadedCustomIndicator.ExpandNode(indicatorAsStrategyuploadedHeadNode, this.expandedNode);
                    this.expandedNode = indicatorAsStrategyuploadedHeadNode;
                }
            }
            finally
            {
                DrawingUtils.endUpdate(this.ctvUploadedCustomIndicator);
            }
        }

        private void CategoryClicked(Object sender, MouseEventArgs e)
        {
            try
            {
                DrawingUtils.beginUpdate(this.ctvUploadedCustomIndicator);
                CustomTreeNode node = (CustomTreeNode)sender;

                // Clicking the head that is already open collapses it and records no head as open;
                // the return still runs the finally.
                if (Object.Equals(this.expandedNode, sender))
                {
                    this.expandedNode.IsExpanded = false;
                    this.expandedNode = null;
                    return;
                }

                // Any other head is opened, with the previously open head passed along, and
                // becomes the recorded one.
                this.ctvUploadedCustomIndicator.ExpandNode(node, this.expandedNode);
                this.expandedNode = node;
            }
            finally
            {
                DrawingUtils.endUpdate(this.ctvUploadedCustomIndicator);
            }
        }

        private void CustomIndicatorAsStrategy_RemoveClicked(Object sender, EventArgs e)
        {
            CustomIndicatorStrategyInfo customIndicatorUploaded = (CustomIndicatorStrategyInfo)((CustomTreeNodeControl)sender).Tag;
            // An indicator the service reports as in use is not deleted; an error box tells the
            // user to unload it first.
            if (CustomIndicatorAsStrategyService.Instance.IsCustomIndicatorIsUsedAsStrategy(customIndicatorUploaded.ClientUniqueID))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0),
                    "", TcTextTranslation.ArabizingFormText(
                        "Unable to delete custom indicator since its being used in the workspace. " +
                        Environment.NewLine + " unload it" +
                        " then remove it", 3)), this);

                return;
            }

            // Any answer other than Yes cancels the removal.
            if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Question", 0),
                "", TcTextTranslation.ArabizingFormText("Do you really want to delete this custom indicator uploaded?", 4)), this) != DialogResult.Yes)
            {
                return;
            }

            // A failed delete leaves the tree as it is.
            bool deleteResult = CustomIndicatorAsStrategyService.Instance.DeleteCustomIndicator(this, customIndicatorUploaded.ClientUniqueID);
            
            if (!deleteResult)
            {
                return;
            }
            // When GetAllServerCustomIndicatorStrategy comes back empty, the dialog closes with OK
            // instead of rebuilding an empty tree.
            if (CustomIndicatorAsStrategyService.Instance.GetAllServerCustomIndicatorStrategy().Count == 0)
            {
                base.DialogResult = DialogResult.OK;
                base.Close();
                return;
            }
            // Otherwise the tree is rebuilt so the removed entry disappears.
            this.RefreshCustomIndicatorsCallBack();
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Generated Code"
        private delegate void RefreshCallBackDelegate();

        private void InitializeComponent()
        {
            this.components = new Container();
            base.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "Manage Custom Indicators Uploaded";
            base.ClientSize = new Size(400, 400);
        }

        /// <summary>
        /// The tree of uploaded indicators in a panel filling the dialog above the Close button.
        /// </summary>
        private void InitDesigner()
        {
            // Layout from the 400x400 client area: the panel is at x 10, y 40, 380 wide and 310
            // high, ending at y 350, so the Close button at y 360 sits below it.
            this.pnlUploadedCustomIndicator = new CustomPanel();
            this.ctvUploadedCustomIndicator = new CustomTreeView();
            this.btnClose = new CustomButton();
            this.SuspendLayout();

            this.pnlUploadedCustomIndicator.BackColor = Color.Transparent;
            this.pnlUploadedCustomIndicator.Location = new Point(10, 40);
            this.pnlUploadedCustomIndicator.Name = "pnlUploadedCustomIndicator";
            this.pnlUploadedCustomIndicator.Size = new Size(base.ClientSize.Width - 20, base.ClientSize.Height - 90);

            this.ctvUploadedCustomIndicator.Dock = DockStyle.Fill;
            this.ctvUploadedCustomIndicator.Name = "ctvUploadedCustomIndicator";
            this.ctvUploadedCustomIndicator.Paint += this.ctvUploadedCustomIndicator_Paint;
            this.pnlUploadedCustomIndicator.Controls.Add(this.ctvUploadedCustomIndicator);

            // Close carries a Cancel result, unlike the OK result set when the last server
            // strategy is removed.
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(10, base.ClientSize.Height - 40);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(80, 28);
            this.btnClose.NonResizableFont = true;

            this.Controls.Add(this.pnlUploadedCustomIndicator);
            this.Controls.Add(this.btnClose);
            this.ResumeLayout(false);
        }

        #endregion

        internal CustomTreeView ctvUploadedCustomIndicator;
        internal CustomPanel pnlUploadedCustomIndicator;
        internal CustomButton btnClose;
    }
}
