/*
 * Builds a tree of chart symbols and their technical drawings for the ChartScreen assigned to it,
 * and lets the user select, edit, lock, hide or remove a drawing from its row. LoadData rebuilds
 * the whole tree. Each symbol node's Tag holds an object array of the symbol and its
 * ObjectManager, and each drawing node's Tag holds the drawing, so the handlers walk Parent links
 * back to those tags. The symbol shown on the chart uses the live ObjectManager and is redrawn in
 * place. Other symbols use a manager from the TechnicalDrawingManager, which the handlers write
 * back with SetObjectManager after a change. ChartScreen must be set before LoadData lists
 * anything, and LoadData runs again after a drawing is removed and after MDI data updates.
 */
using ChartControl4;
using ChartControl4.TechnicalDrawings;
using ChartControl4.Views.Dialogs.TechnicalDrawings;
using Common;
using Common.ServerLogger;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls.TreeView;
using TickerChartLib;
using RalreVel.TickerDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using TickerChartLib.TickerForm;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Screens.Chart;
using ObtaRia;

namespace TickerChartLive.Views.Controls.ObjectTree
{
    /// <summary>
    /// A Panel whose only child is a CustomTreeView docked to fill it, so resizing the panel
    /// resizes the tree.
    /// </summary>
    public class ChartCompaniesControl : Panel
    {
        #region Fillders
        public Hashtable _elements;
        /// <summary>
        /// Keyed by FormulaArea; LoadData reads each entry as an ArrayList.
        /// </summary>
        public Hashtable _collectedDrawings;
        public delegate void InformTechnicalDrawingRemovedEventHandler(RalreVel.TickerDrawing.TechnicalDrawing.Bases.BaseObject obj, object sender);
        /// <summary>
        /// Raised only by RemoveDrawingRequested, and only for drawings of the symbol the chart
        /// shows, with this control as the sender.
        /// </summary>
        public event InformTechnicalDrawingRemovedEventHandler InformTechnicalDrawingRemoved;

        public delegate void SymbolChangedEventHandler(string symbol);
        /// <summary>
        /// Raised by MainNodeClicked after the chart has switched to a different symbol, with the
        /// new symbol.
        /// </summary>
        public event SymbolChangedEventHandler SymbolChanged;

        private bool _isCompact;
        /// <summary>
        /// The constructor reads this once to set the tree's spacing, while LoadData reads it on
        /// every rebuild for node and button padding. Setting it after construction therefore
        /// changes only the padding on the next rebuild.
        /// </summary>
        public bool IsCompact
        {
            get
            {
                return _isCompact;
            }
            set
            {
                _isCompact = value;
            }
        }

        CustomTreeView treeView;
        /// <summary>
        /// Stays null until assigned. LoadData then lists nothing but the placeholder, while the
        /// click handlers dereference it without a check.
        /// </summary>
        private ChartScreen _chartScreen;

        public ChartScreen ChartScreen
        {
            get
            {
                return this._chartScreen;
            }
            set
            {
                this._chartScreen = value;
            }
        }

        #endregion

        /// <summary>
        /// The hashtables are created before InitializeComponent, and the translated Text set below
        /// overrides the plain Text that InitializeComponent assigns.
        /// </summary>
        public ChartCompaniesControl(bool isCompact)
        {
            _elements = new Hashtable();
            _collectedDrawings = new Hashtable();
            InitializeComponent();

            IsCompact = isCompact;

            BackColor = Main.CurrentTheme.Community_AnalysisTicket_BackColor;
            Text = TcTextTranslation.ArabizingFormText("Chart Companies", 1);


            treeView = new CustomTreeView();

            // Compact mode tightens the tree's handle width, spacing and padding; otherwise the
            // CustomTreeView defaults apply.
            if (IsCompact)
            {
                treeView.ExpandHandleWidth = 10;
                treeView.ImageTextSpacing = 3;
                treeView.ItemPadding = 2;
                treeView.ChildSpacing = 5;
                treeView.FirstChildTopPadding = 5;
                treeView.ChildItemXShift = 0;

            }
            treeView.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
            // The user can neither expand nor collapse nodes, so expansion comes only from
            // IsExpanded set in LoadData.
            treeView.ExpandOnClick = false;
            treeView.CanUserExpand = false;
            treeView.BackColor = Color.Transparent;
            treeView.Location = new Point(0, 0);
            treeView.Name = "treeView";
            treeView.Dock = DockStyle.Fill;
            treeView.TabIndex = 6;
            this.Controls.Add(treeView);
        }

        /// <summary>
        /// Clears the tree and rebuilds one node per symbol that has drawings, each with a child
        /// per drawing and four row buttons. It remembers the chart's selected drawing and marks
        /// its node selected in the finally block after the refresh, so the selection shows even
        /// when a later step fails.
        /// </summary>
        public void LoadData()
        {
            BaseObject selectedObject = null;
            CustomTreeNode selectedNode = null;
            try
            {
                // Paired with HideLoading in the finally block, so an exception still removes the
                // loading indicator.
                treeView.ShowLoading();
                treeView.Nodes.Clear();

                // Right-to-left is only switched on here and is never reset to No in this method.
                if (GlobalFlags.IsArabic)
                {
                    treeView.RightToLeft = RightToLeft.Yes;
                }

                if (ChartScreen != null)
                {
                    //Load Symbols
                    var symbols = new List<string>(ChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.TechnicalDrawingManager.GetAllSymbols());
                    // Adds the chart's current symbol when the manager does not list it. For
                    // example, GetAllSymbols returning A and B while the chart shows C gives A, B,
                    // C, and C's drawings come from the live ObjectManager below.
                    if (!symbols.Contains(ChartScreen.tickerChartControl.CompanySymbol) &&
                        !string.IsNullOrEmpty(ChartScreen.tickerChartControl.CompanySymbol))
                    {
                        symbols.Add(ChartScreen.tickerChartControl.CompanySymbol);
                    }

                    foreach (var symbol in symbols)
                    {

                        // Index 0 holds the symbol and index 1 its ObjectManager. Every handler
                        // casts these two slots back out of the symbol node's Tag.
                        var tupleVar = new object[2];

                        CustomTreeNode mainNode = new CustomTreeNode();
                        mainNode.isCompact = IsCompact;
                        mainNode.Text = MarketsInfoService.Instance.GetCompanyNameOrSymbol(symbol);
                        mainNode.Hoverable = true;
                        mainNode.CanUserCollaps = false;
                        mainNode.DoubleClicked += new MouseEventHandler(MainNodeDoubleClicked);
                        mainNode.Click += new MouseEventHandler(MainNodeClicked);
                        mainNode.Expand += new System.EventHandler(NodeExpanded);
                        tupleVar[0] = symbol;

                        bool isSelected = (!string.IsNullOrEmpty(ChartScreen.CompanySymbol)) && ChartScreen.CompanySymbol.Equals(symbol);
                        ObjectCollection drawings = null;
                        // The chart's own symbol reads drawings and the selected object from the
                        // live ObjectManager. Every other symbol gets its manager from the
                        // TechnicalDrawingManager, and the node keeps that manager for the
                        // handlers.
                        if (isSelected)
                        {
                            mainNode.Selected = true;
                            drawings = ChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.Objects;
                            tupleVar[1] = ChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager;
                            selectedObject = ChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.SelectedObject;
                        }
                        else
                        {
                            var objectManager = ChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.TechnicalDrawingManager.GetObjectManager(symbol);
                            drawings = objectManager.Objects;
                            tupleVar[1] = objectManager;
                        }
                        // Only the chart's symbol starts expanded, and since the user cannot
                        // expand nodes, the others stay collapsed.
                        mainNode.IsExpanded = isSelected;
                        mainNode.Tag = tupleVar;
                        foreach (BaseObject drawing in drawings)
                        {
                            // CountCandlesObject drawings get no node at all.
                            if (drawing.GetType() == typeof(CountCandlesObject))
                                continue;

                            var drawingNode = new CustomTreeNode();
                            drawingNode.Text = DrawingConfigurations.GetDrawingName(drawing);
                            drawingNode.Image = DrawingConfigurations.GetDrawingIcon(drawing);

                            drawingNode.Tag = drawing;
                            drawingNode.isCompact = IsCompact;

                            drawingNode.Click += new MouseEventHandler(drawingNodeClicked);
                            drawingNode.DoubleClicked += new MouseEventHandler(drawingNodeDoubleClicked);
                            mainNode.ChildNodes.Add(drawingNode);

                            // Reference comparison against the chart's selected object; only the
                            // current symbol ever sets selectedObject, so only its nodes can
                            // match.
                            if (selectedObject == drawing)
                                selectedNode = drawingNode;



                            // Each button's Tag is the symbol node, but the handlers find the
                            // drawing through sender.Parent and the symbol through
                            // sender.Parent.Parent instead.
                            var edit = new CustomTreeNodeControl();
                            edit.Image = Main.CurrentTheme.Chart_ObjectTree_Settings;
                            edit.Tag = mainNode;
                            edit.Click += new MouseEventHandler(EditDrawingRequested);

                            var hide = new CustomTreeNodeControl();
                            hide.Tag = mainNode;
                            hide.Image = Main.CurrentTheme.Chart_ObjectTree_ShowObject;
                            hide.ImageChecked = Main.CurrentTheme.Chart_ObjectTree_HideObject;
                            // Checked means hidden, so a hidden drawing shows the ImageChecked
                            // hide icon.
                            hide.Checked = !drawing.Visible;
                            hide.Click += new MouseEventHandler(HideDrawingRequested);

                            var lockks = new CustomTreeNodeControl();
                            lockks.Tag = mainNode;
                            lockks.Checked = drawing.IsLocked;
                            lockks.Image = Main.CurrentTheme.Chart_ObjectTree_UnLockObject;
                            lockks.ImageChecked = Main.CurrentTheme.Chart_ObjectTree_LockObject;
                            lockks.Click += new MouseEventHandler(LockDrawingRequested);

                            var remove = new CustomTreeNodeControl();
                            remove.Tag = mainNode;
                            remove.Image = Main.CurrentTheme.Chart_Mini_Toolbar_Close_Image;
                            remove.Click += new MouseEventHandler(RemoveDrawingRequested);

                            if (IsCompact)
                            {
                                edit.Padding = 1;
                                lockks.Padding = 1;
                                remove.Padding = 1;
                                hide.Padding = 1;
                            }

                            drawingNode.Controls.Add(edit);
                            drawingNode.Controls.Add(lockks);
                            drawingNode.Controls.Add(hide);
                            drawingNode.Controls.Add(remove);
                        }
                        // A symbol whose drawings were all skipped, or that has none, gets no
                        // node; the chart's current symbol is no exception.
                        if (mainNode.ChildNodes.Count > 0)
                            treeView.Nodes.Add(mainNode);
                    }

                    foreach (FormulaArea area in this.ChartScreen.tickerChartControl.ChartWinControl1.Chart.Areas)
                    {
                        ArrayList drawings = (ArrayList)this._collectedDrawings[area];
                    }


                }




                // With no symbol nodes, a single placeholder is shown. It has no Tag and no
                // handlers, so clicks on it do nothing.
                if (treeView.Nodes.Count == 0)
                {
                    CustomTreeNode treeNode = new CustomTreeNode();
                    treeNode.Text = TcTextTranslation.ArabizingFormText("<< No Added Objects: Draw Something On Chart >>", 2);
                    treeNode.Hoverable = false;
                    treeView.Nodes.Add(treeNode);
                }

            }
            catch (System.Exception exc)
            {
                // Exceptions are logged and not rethrown, so the tree may be left partly built.
                ServerLogger.Instance.LogError(exc);
            }
            finally
            {
                treeView.HideLoading();
                treeView.Refresh();
                if (selectedNode != null)
                {
                    selectedNode.Selected = true;
                }
            }
        }

        /// <summary>
        /// Opens the properties dialog for the double-clicked drawing. The chart control is passed
        /// only when the drawing belongs to the chart's symbol, and the dialog's alert, smart-order
        /// and update requests are routed to the ticker chart control.
        /// </summary>
        private void drawingNodeDoubleClicked(object sender, MouseEventArgs e)
        {
            try
            {
                var symbol = ConversionUtils.ToString(((object[])((CustomTreeNode)sender).Parent.Tag)[0]);
                var tempObjectManager = (ObjectManager)((object[])((CustomTreeNode)sender).Parent.Tag)[1];
                var obj = (BaseObject)((CustomTreeNode)sender).Tag;

                // Compared with tickerChartControl.CompanySymbol, while drawingNodeClicked and MainNodeClicked
                // compare with ChartScreen.CompanySymbol.
                var isCurrent = symbol.Equals(this.ChartScreen.tickerChartControl.CompanySymbol);
                // Drawings of other symbols are edited without a chart, so null is passed.
                ChartWinControl newChart = isCurrent ? this.ChartScreen.tickerChartControl.ChartWinControl1 : null;

                var test = new TechnicalDrawingPropertiesDialog(ref obj, newChart);
                test.ShowAddEditTrendAlertRequested += new TechnicalDrawingPropertiesDialog.ShowAddEditTrendAlertEventHandler(this.ChartScreen.tickerChartControl.ShowAddEditTrendAlert);
                test.ShowAddEditSmartOrderRequested += new TechnicalDrawingPropertiesDialog.ShowAddEditSmartOrderEventHandler(this.ChartScreen.tickerChartControl.ShowAddEditSmartOrder);
                test.TechnicalDrawingSmartOrderRequested += new TechnicalDrawingSmartOrderEventHandler(this.ChartScreen.tickerChartControl.TechnicalDrawingSmartOrder);
                test.TechnicalDrawingPropertiesUpdated += new TechnicalDrawingPropertiesDialog.TechnicalDrawingPropertiesUpdatedEventHandler(this.ChartScreen.tickerChartControl.TechnicalDrawingPropertiesUpdated);

                // For a symbol the chart does not show, OK writes the node's ObjectManager back to
                // the TechnicalDrawingManager; the current symbol's drawing lives in the live
                // manager and needs no write-back.
                if (test.ShowDialog() == DialogResult.OK && !isCurrent)
                {
                    this.ChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.TechnicalDrawingManager.SetObjectManager(symbol, tempObjectManager);
                }
            }
            catch (System.Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// Toggles selection of a drawing, but only for the symbol that ChartScreen shows. Drawings
        /// of other symbols ignore clicks.
        /// </summary>
        private void drawingNodeClicked(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right) return;
            var temp = (CustomTreeNode)sender;
            // Top-level nodes such as the placeholder have no parent and so no symbol tag to read.
            if (temp.Parent == null)
                return;
            var clickedObj = (BaseObject)temp.Tag;
            if (ConversionUtils.ToString(((object[])temp.Parent.Tag)[0]).Equals(this.ChartScreen.CompanySymbol))
            {
                // A second click on the selected drawing clears the chart selection, so a click
                // toggles between selected and not selected.
                if (temp.Selected)
                {
                    this.ChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.SelectedObject = null;
                    temp.Selected = false;
                    this.ChartScreen.tickerChartControl.ChartWinControl1.NeedRedraw();
                    ChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.DrawingSettingsChangedFire(sender, e);

                }
                else
                {
                    this.ChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.SelectedObject = clickedObj;
                    this.ChartScreen.tickerChartControl.ChartWinControl1.NeedRedraw();

                    // Clears the sibling nodes first, so at most one drawing of this symbol
                    // appears selected, matching the single SelectedObject.
                    foreach (CustomTreeNode node in temp.Parent.ChildNodes)
                    {
                        node.Selected = false;
                    }

                    temp.Selected = true;
                    ChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.DrawingSettingsChangedFire(sender, e);

                }
            }
        }

        private void NodeExpanded(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Switches the chart to the clicked symbol. A click on the symbol already shown does
        /// nothing, and right clicks are ignored.
        /// </summary>
        private void MainNodeClicked(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right) return;
            string newCompanySymbol = ConversionUtils.ToString(((object[])((CustomTreeNode)sender).Tag)[0]);
            if (!newCompanySymbol.Equals(ChartScreen.CompanySymbol))
            {
                ChartScreen.CompanySymbol = newCompanySymbol;

                // The loading indicator stays up until a later LoadData or OnClosed hides it; this
                // handler does not hide it.
                treeView.ShowLoading();

                treeView.Height = (treeView.Height / 2);

                // The chart data is updated before SymbolChanged fires, so listeners see the new
                // symbol already applied.
                ChartScreen.UpdateChartData();

                if (SymbolChanged != null)
                    SymbolChanged(newCompanySymbol);
            }
        }

        private void MainNodeDoubleClicked(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Does the same as drawingNodeDoubleClicked, but the sender is a row button. Its Parent is
        /// the drawing node and Parent.Parent the symbol node.
        /// </summary>
        private void EditDrawingRequested(object sender, MouseEventArgs e)
        {
            try
            {
                CustomTreeNodeControl temp = (CustomTreeNodeControl)sender;
                var symbol = ConversionUtils.ToString(((object[])temp.Parent.Parent.Tag)[0]);
                var tempObjectManager = (ObjectManager)((object[])temp.Parent.Parent.Tag)[1];
                var obj = (BaseObject)temp.Parent.Tag;

                var isCurrent = symbol.Equals(this.ChartScreen.tickerChartControl.CompanySymbol);
                ChartWinControl newChart = isCurrent ? this.ChartScreen.tickerChartControl.ChartWinControl1 : null;


                var test = new TechnicalDrawingPropertiesDialog(ref obj, newChart);
                test.ShowAddEditTrendAlertRequested += new TechnicalDrawingPropertiesDialog.ShowAddEditTrendAlertEventHandler(this.ChartScreen.tickerChartControl.ShowAddEditTrendAlert);
                test.ShowAddEditSmartOrderRequested += new TechnicalDrawingPropertiesDialog.ShowAddEditSmartOrderEventHandler(this.ChartScreen.tickerChartControl.ShowAddEditSmartOrder);
                test.TechnicalDrawingSmartOrderRequested += new TechnicalDrawingSmartOrderEventHandler(this.ChartScreen.tickerChartControl.TechnicalDrawingSmartOrder);
                test.TechnicalDrawingPropertiesUpdated += new TechnicalDrawingPropertiesDialog.TechnicalDrawingPropertiesUpdatedEventHandler(this.ChartScreen.tickerChartControl.TechnicalDrawingPropertiesUpdated);

                if (test.ShowDialog() == DialogResult.OK && !isCurrent)
                {
                    this.ChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.TechnicalDrawingManager.SetObjectManager(symbol, tempObjectManager);
                }
            }
            catch (System.Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// Deletes the drawing and then removes its node locally, without a full rebuild.
        /// </summary>
        private void RemoveDrawingRequested(object sender, MouseEventArgs e)
        {
            CustomTreeNodeControl temp = (CustomTreeNodeControl)sender;
            var symbol = ConversionUtils.ToString(((object[])temp.Parent.Parent.Tag)[0]);
            var tempObjectManager = (ObjectManager)((object[])temp.Parent.Parent.Tag)[1];
            var obj = (BaseObject)temp.Parent.Tag;

            // Drawings on the shown chart go through the chart control's own removal, listeners
            // are notified, and InformTechnicalDrawingRemoved fires.
            if (symbol.Equals(this.ChartScreen.tickerChartControl.CompanySymbol))
            {
                this.ChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.RemoveTechnicalDrawingObject(obj);
                ChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.DrawingSettingsChangedFire(sender, e);

                if (this.InformTechnicalDrawingRemoved != null)
                    this.InformTechnicalDrawingRemoved(obj, this);
            }
            else
            {
                // Delete takes no argument, so the drawing is first made the manager's selection
                // and the manager is then written back.
                tempObjectManager.SelectedObject = obj;
                tempObjectManager.Delete();
                this.ChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.TechnicalDrawingManager.SetObjectManager(symbol, tempObjectManager);
            }
            // When this was the symbol's last drawing, the whole symbol node goes. For example,
            // with one child the symbol node is removed, and with three only the clicked drawing
            // node is removed.
            if (temp.Parent.Parent.ChildNodes.Count <= 1)
                treeView.Nodes.Remove(temp.Parent.Parent);
            else
                temp.Parent.Parent.ChildNodes.Remove(temp.Parent);
            treeView.Refresh();
        }

        /// <summary>
        /// Flips the drawing's lock state. The shown chart is redrawn, while another symbol's
        /// manager is written back to the TechnicalDrawingManager.
        /// </summary>
        private void LockDrawingRequested(object sender, MouseEventArgs e)
        {
            CustomTreeNodeControl temp = (CustomTreeNodeControl)sender;
            var symbol = ConversionUtils.ToString(((object[])temp.Parent.Parent.Tag)[0]);
            var tempObjectManager = (ObjectManager)((object[])temp.Parent.Parent.Tag)[1];
            var obj = (BaseObject)temp.Parent.Tag;

            var isCurrent = symbol.Equals(this.ChartScreen.tickerChartControl.CompanySymbol);

            obj.IsLocked = !obj.IsLocked;

            if (isCurrent)
            {
                this.ChartScreen.tickerChartControl.ChartNeedRedraw();
            }
            else
            {
                this.ChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.TechnicalDrawingManager.SetObjectManager(symbol, tempObjectManager);
            }
            // The quick properties editor gets the drawing again only when it is showing and holds
            // this same drawing; an editor on another drawing is left alone.
            if (ChartControl4.GaldaTix.CustomControls.QuickDrawingsPropertiesEditorDialog.IsShown && ChartControl4.GaldaTix.CustomControls.QuickDrawingsPropertiesEditorDialog.GlobalForm.Drawing == obj)
                ChartControl4.GaldaTix.CustomControls.QuickDrawingsPropertiesEditorDialog.GlobalForm.Drawing = obj;

            // Both notifications run for any symbol, whether or not the chart shows it.
            ChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.DrawingSettingsChangedFire(sender, e);
            ChartScreen.tickerChartControl.TechnicalDrawingPropertiesUpdated(obj);
        }

        /// <summary>
        /// Mirrors LockDrawingRequested, flipping Visible instead of IsLocked.
        /// </summary>
        private void HideDrawingRequested(object sender, MouseEventArgs e)
        {
            CustomTreeNodeControl temp = (CustomTreeNodeControl)sender;
            var symbol = ConversionUtils.ToString(((object[])temp.Parent.Parent.Tag)[0]);
            var tempObjectManager = (ObjectManager)((object[])temp.Parent.Parent.Tag)[1];
            var obj = (BaseObject)temp.Parent.Tag;
            var isCurrent = symbol.Equals(this.ChartScreen.tickerChartControl.CompanySymbol);

            obj.Visible = !obj.Visible;

            if (isCurrent)
            {
                this.ChartScreen.tickerChartControl.ChartNeedRedraw();
            }
            else
            {
                this.ChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.TechnicalDrawingManager.SetObjectManager(symbol, tempObjectManager);
            }
            if (ChartControl4.GaldaTix.CustomControls.QuickDrawingsPropertiesEditorDialog.IsShown && ChartControl4.GaldaTix.CustomControls.QuickDrawingsPropertiesEditorDialog.GlobalForm.Drawing == obj)
                ChartControl4.GaldaTix.CustomControls.QuickDrawingsPropertiesEditorDialog.GlobalForm.Drawing = obj;

            ChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.DrawingSettingsChangedFire(sender, e);
            ChartScreen.tickerChartControl.TechnicalDrawingPropertiesUpdated(obj);
        }

        #region Base Class Methods
        public void OnLoad()
        {

        }

        /// <summary>
        /// Hides a loading indicator left up, for example by MainNodeClicked.
        /// </summary>
        public void OnClosed()
        {
            if (treeView.LoadingPanel.Visible)
                treeView.HideLoading();
        }

        /// <summary>
        /// The removed object is not used; the tree is rebuilt from the managers.
        /// </summary>
        public void OnRemoveTechnicalDrawing(BaseObject obj)
        {
            LoadData();
        }

        /// <summary>
        /// Rebuilds the tree from the chart screen's current state after MDI data updates.
        /// </summary>
        public void AfterMdiDataUpdated(object sender, EventArgs e)
        {
            LoadData();
        }

        #endregion

        /// <summary>
        /// Invalidate repaints the panel after each resize.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.Invalidate();
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container when disposing, and then runs the Panel's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docks the panel to fill its parent and caps its size at 1920 by 1040. The Text set here
        /// is replaced by the translated title in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            // 
            // ChartCompaniesControl
            // 
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.Name = "ChartCompaniesControl";
            this.Text = "Chart Companies";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
