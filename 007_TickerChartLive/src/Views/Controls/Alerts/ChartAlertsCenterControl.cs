/*
 * Shows, inside one chart window, a tree of the active technical and trend alerts that belong to
 * that chart, grouped under one parent node per symbol. The constructor builds the tree view and,
 * when the charting alert feature is authorized, registers the control with the alerts service as
 * a listener; the Disposed handler undoes that registration. LoadData rebuilds the whole tree from
 * the alerts service, and both listener callbacks simply rerun it. Each alert node keeps its alert
 * in Tag, and its three buttons keep the node in their Tag, so the edit, log and remove handlers
 * walk from button to node to alert. Alert nodes are only built when ChartScreen has been set, and
 * the click handlers then read that chart's symbol and drawings directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls.TreeView;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.SmartOrder;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.Alerts;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive_Properties;
using static ObtaRia.Main;

namespace TickerChartLive.Views.Controls.Alerts
{
    public class ChartAlertsCenterControl : Panel, IAlertsListeners
    {
        /// <summary>
        /// Set to the most recently constructed instance and set back to null by OnClosed.
        /// </summary>
        private static ChartAlertsCenterControl _chartAlertsCenterControl;

        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose(bool).
        /// </summary>
        private IContainer components = null;

        public delegate void SymbolChangedEventHandler(string symbol);

        /// <summary>
        /// Raised by MainNodeClicked only after the chart has switched to a different symbol and
        /// its data reload has been started.
        /// </summary>
        public event SymbolChangedEventHandler SymbolChanged;

        private CustomTreeView _cTreeView;

        public ChartScreen ChartScreen
        {
            get { return _chartScreen; }
            set
            {
                _chartScreen = value;
            }
        }

        private ChartScreen _chartScreen = null;

        public ChartAlertsCenterControl()
        {
            _chartAlertsCenterControl = this;

            InitializeComponent();

            this.BackColor = CurrentTheme.Community_AnalysisTicket_BackColor;
            // ExpandOnClick and CanUserExpand are off, so which group is open is decided only by
            // the IsExpanded value LoadData gives each symbol node.
            _cTreeView = new CustomTreeView();
            _cTreeView.Font = CurrentTheme.NormalFont.NonResizableFont;
            _cTreeView.ExpandOnClick = false;
            _cTreeView.CanUserExpand = false;
            _cTreeView.BackColor = Color.Transparent;
            _cTreeView.Location = new Point(0, 0);
            _cTreeView.Name = "_clstChartAlertsCenter";
            _cTreeView.Dock = DockStyle.Fill;
            _cTreeView.TabIndex = 6;
            this.Controls.Add(_cTreeView);


            // The same authorization check guards the unregister call in the Disposed handler, so
            // the two calls pair up as long as authorization does not change while the control
            // lives.
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.ChartingAlertSystem))
                AlertsService.Instance.RegisterAlertsListenerScreen(this);

            this.Disposed += new EventHandler(cntrl_ChartAlertsCenter_Disposed);
        }

        /// <summary>
        /// Runs from base.Dispose. Exceptions are logged rather than rethrown, so disposal of the
        /// panel carries on.
        /// </summary>
        void cntrl_ChartAlertsCenter_Disposed(object sender, EventArgs eventArgs)
        {
            try
            {
                if (AuthorizationService.Instance.IsAuthorized(FeatureType.ChartingAlertSystem))
                    AlertsService.Instance.UnRegisterAlertsListenerScreen(this);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

        }

        /// <summary>
        /// Clears and rebuilds every node on each call. If ChartScreen is null or the feature is
        /// not authorized, the tree is left empty without even the "no results" node. The finally
        /// block hides the loading overlay even when an exception is logged.
        /// </summary>
        public void LoadData()
        {

            try
            {
                _cTreeView.ShowLoading();
                _cTreeView.Nodes.Clear();

                // RightToLeft is only ever switched to Yes here, never back to No.
                if (GlobalFlags.IsArabic)
                {
                    _cTreeView.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                }

                if (ChartScreen != null && AuthorizationService.Instance.IsAuthorized(FeatureType.ChartingAlertSystem))
                {
                    // The outer loop yields symbols and the inner loop yields that symbol's active
                    // technical and trend alerts. A symbol gets a group only if at least one of
                    // its alerts belongs to this chart.
                    foreach (string symbol in AlertsService.Instance.Alerts.TechnicalAndTrendAlertsWithExpiryDateDidNotComeYet())
                    {
                        // The group node is built lazily on the first alert that passes the chart
                        // filter. The placeholder node created here has no children, so the count
                        // check after the inner loop drops it when nothing matched.
                        bool firstAdded = false;
                        CustomTreeNode mainNode = new CustomTreeNode();
                        foreach (clsAlertInfo alertInfo in AlertsService.Instance.Alerts.GetAllActiveTechnicalAndTrendAlertsForSymbol(symbol))
                        {
                            string title = null;
                            Image icon = null;

                            if (alertInfo.AlertType == AlertType.TREND)
                            {
                                TrendAlertEquation trendAlertEquation = (TrendAlertEquation)alertInfo.EquationDescriptionInfo;

                                // Trend alerts drawn on another chart window are skipped by
                                // comparing the equation's ChartGuid with this window's GUID.
                                if (trendAlertEquation.ChartGuid != ChartScreen.WindowGUID)
                                    continue;
                                title = string.Format(TcTextTranslation.ArabizingFormText("Trend", 20), AlertsService.GetTrendDrawingName(trendAlertEquation.DrawingType, trendAlertEquation.DrawingInitMethod));
                                icon = CurrentTheme.TrendAlert_12;
                            }
                            else
                            {
                                TechnicalAlertEquation alertEquationInfo = (TechnicalAlertEquation)alertInfo.EquationDescriptionInfo;

                                if (alertEquationInfo.ChartGuid != ChartScreen.WindowGUID)
                                    continue;
                                title = TcTextTranslation.ArabizingFormText("Technical", 8);
                                // The suffix is added unless exactly one symbol is listed: a
                                // Symbols array of length 1 gives plain "Technical", while null,
                                // length 0 or length 3 add " (Multi Symbol)".
                                if (alertInfo.Symbols == null || alertInfo.Symbols.Length == 0 || alertInfo.Symbols.Length > 1)
                                {
                                    title += TcTextTranslation.ArabizingFormText(" (Multi Symbol)", 23);
                                }

                                icon = CurrentTheme.ChartAlert_12;
                            }

                            if (!firstAdded)
                            {
                                mainNode = new CustomTreeNode();
                                mainNode.Text = MarketsInfoService.Instance.GetCompanyNameOrSymbol(symbol);
                                mainNode.Hoverable = true;
                                mainNode.CanUserCollaps = false;
                                mainNode.Click += new MouseEventHandler(MainNodeClicked);
                                // The group's Tag is a two-slot array holding the symbol at index
                                // 0, with the second slot left null. MainNodeClicked and
                                // drawingNodeClicked both read index 0.
                                object[] symbo = new object[2];
                                symbo[0] = symbol;
                                // Only the group for the symbol the chart currently shows starts
                                // expanded. The comparison is a case-sensitive ordinal
                                // string.Equals.
                                mainNode.IsExpanded = !string.IsNullOrEmpty(ChartScreen.CompanySymbol) && ChartScreen.CompanySymbol.Equals(symbol);
                                mainNode.Tag = symbo;

                                firstAdded = true;


                            }

                            // A single click on this node selects the alert in the chart's drawing
                            // UI, and a double click opens the editor. Both handlers recover the
                            // alert from Tag.
                            CustomTreeNode titleNode = new CustomTreeNode();
                            titleNode.Text = title;
                            titleNode.Image = icon;
                            titleNode.Tag = alertInfo;
                            titleNode.Click += new MouseEventHandler(drawingNodeClicked);
                            titleNode.DoubleClicked += new MouseEventHandler(EditAlertRequested);
                            mainNode.ChildNodes.Add(titleNode);
                            // Three buttons are added in this order: settings, which edits;
                            // history, which opens the alert log; and close, which deletes. Each
                            // button's Tag is the alert node, not the alert.
                            CustomTreeNodeControl cTwingButton = new CustomTreeNodeControl();
                            cTwingButton.Image = CurrentTheme.Chart_ObjectTree_Settings;
                            cTwingButton.Tag = titleNode;
                            cTwingButton.Click += new MouseEventHandler(EditAlertRequested);

                            CustomTreeNodeControl cTwingButton1 = new CustomTreeNodeControl();
                            cTwingButton1.Tag = titleNode;
                            cTwingButton1.Image = CurrentTheme.AlertCenterTab_AlertHistory;
                            cTwingButton1.Click += new MouseEventHandler(OpenAlertLogRequested);


                            CustomTreeNodeControl cTwingButton2 = new CustomTreeNodeControl();
                            cTwingButton2.Tag = titleNode;
                            cTwingButton2.Image = CurrentTheme.Chart_Mini_Toolbar_Close_Image;
                            cTwingButton2.Click += new MouseEventHandler(RemoveAlertRequested);

                            titleNode.Controls.Add(cTwingButton);
                            titleNode.Controls.Add(cTwingButton1);
                            titleNode.Controls.Add(cTwingButton2);
                        }
                        if (mainNode.ChildNodes.Count > 0)
                        {
                            _cTreeView.Nodes.Add(mainNode);
                        }
                    }
                    // This placeholder sits at root level with no Tag and no click handlers.
                    // drawingNodeClicked's parent check would ignore it.
                    if (_cTreeView.Nodes.Count == 0)
                    {
                        CustomTreeNode titleNode = new CustomTreeNode();
                        titleNode.Text = TcTextTranslation.ArabizingFormText("No matching results found", 0);
                        titleNode.Hoverable = false;

                        _cTreeView.Nodes.Add(titleNode);
                    }
                }

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                _cTreeView.HideLoading();
                _cTreeView.Refresh();
            }

        }

        private void RemoveAlertRequested(object sender, MouseEventArgs e)
        {
            // Deleting needs a connection. Without one, an error box is shown over the chart and
            // nothing else happens.
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Connection error", 0), "", TcTextTranslation.ArabizingFormText("You must connect to the Internet to perform this action.", 171)), ChartScreen, false);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.DeleteAlertButton, "", "");
            TickerChartLive_Properties.clsAlertInfo alert = (TickerChartLive_Properties.clsAlertInfo)((CustomTreeNode)((CustomTreeNodeControl)sender).Tag).Tag;
            // The confirmation text warns about linked orders only when a smart order is found for
            // this alert's ID.
            string str = SmartOrdersService.Instance.GetSmartOrderByAlertId(alert.ID) != null ? TcTextTranslation.ArabizingFormText("Deleting this alert will delete the linked orders. Are you sure you want to delete this alert?", 176) : TcTextTranslation.ArabizingFormText(("Delete this alert?"), 64);

            if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Question", 0), "", str), ChartScreen, false) == DialogResult.Yes)
            {
                // Trend alerts go through the delayed delete and all other types through
                // DeleteAlert. This method does not touch the tree itself.
                if (alert.AlertType == AlertType.TREND)
                    AlertsService.Instance.DelayedDeleteForTrendAlert(alert.ID);
                else
                    AlertsService.Instance.DeleteAlert(alert.ID);
            }
        }

        private void OpenAlertLogRequested(object sender, MouseEventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.OpenAlertLogButton, "", "");
            clsAlertInfo alert = (clsAlertInfo)((CustomTreeNode)((CustomTreeNodeControl)sender).Tag).Tag;

            AlertsLogDialog alertsLogDialog = new AlertsLogDialog();
            alertsLogDialog.AlertId = alert.ID;
            // Modal, owned by this control. Execution waits here until the log dialog closes.
            alertsLogDialog.ShowDialog(this);
        }

        private void EditAlertRequested(object sender, MouseEventArgs e)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Connection error", 0), "", TcTextTranslation.ArabizingFormText("You must connect to the Internet to perform this action.", 171)), ChartScreen, false);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.EditAlertButton, "", "");
            clsAlertInfo alertInfo = null;

            // The sender is either the settings button, whose Tag is the alert node, or the alert
            // node itself raising DoubleClicked. The check is an exact type match, so a subclass
            // of the button type would take the else branch.
            if (sender.GetType() == typeof(CustomTreeNodeControl))
                alertInfo = (TickerChartLive_Properties.clsAlertInfo)((CustomTreeNode)((CustomTreeNodeControl)sender).Tag).Tag;
            else
                alertInfo = (TickerChartLive_Properties.clsAlertInfo)((CustomTreeNode)sender).Tag;

            AlertsService.Instance.EditAlert(ChartScreen, alertInfo.ID);
        }

        void MainNodeClicked(object sender, MouseEventArgs e)
        {
            //to avoid right click crash
            if (e.Button == MouseButtons.Right)
                return;

            // The symbol comes from index 0 of the group's Tag array set in LoadData.
            string newSymbol = ConversionUtils.ToString(((object[])((CustomTreeNode)sender).Tag)[0]);

            // Clicking the group of the symbol already shown does nothing. Otherwise the chart
            // symbol is set before UpdateChartData, so the reload uses the new symbol, and
            // listeners are told afterwards.
            if (!newSymbol.Equals(ChartScreen.CompanySymbol))
            {
                ChartScreen.CompanySymbol = newSymbol;
                _cTreeView.ShowLoading();
                // Halves the tree's current height on every switch, for example from 400 to 200
                // pixels.
                _cTreeView.Height = _cTreeView.Height / 2;

                ChartScreen.UpdateChartData();

                if (SymbolChanged != null)
                    SymbolChanged(newSymbol);
            }
        }

        void drawingNodeClicked(object sender, MouseEventArgs e)
        {
            //to avoid right click crash
            if (e.Button == MouseButtons.Right)
                return;

            CustomTreeNode node = (CustomTreeNode)sender;

            // Root-level nodes have no parent group, so there is no symbol to read and the click
            // is ignored.
            if (node.Parent == null)
                return;

            clsAlertInfo alert = (clsAlertInfo)node.Tag;
            string newSymbol = ConversionUtils.ToString(((object[])(node.Parent.Tag))[0]);

            //if this node is not in the current symbol then return
            if (!newSymbol.Equals(ChartScreen.CompanySymbol))
                return;

            if (node.Selected)
                node.Selected = false;

            // The chart's selected drawing is cleared and redrawn, and settings-changed is fired.
            // Then every sibling is deselected, this node alone is selected, and the event fires
            // again after the new selection is in place.
            ChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.SelectedObject = null;
            ChartScreen.tickerChartControl.ChartWinControl1.NeedRedraw();
            ChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.DrawingSettingsChangedFire(sender, e);

            foreach (CustomTreeNode childNode in node.Parent.ChildNodes)
            {
                childNode.Selected = false;
            }

            node.Selected = true;
            ChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.DrawingSettingsChangedFire(sender, e);
        }

        public void OnLoad()
        {            
        }

        /// <summary>
        /// Clears the static instance and hides the loading overlay if it is still up, for example
        /// after MainNodeClicked showed it during a symbol switch.
        /// </summary>
        public void OnClosed()
        {
            _chartAlertsCenterControl = null;
            if (_cTreeView.LoadingPanel.Visible)
            {
                _cTreeView.HideLoading();
            }
        }
        /// <summary>
        /// Invalidates the panel so the whole surface repaints after a resize, not just the newly
        /// exposed area.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.Invalidate();
        }


        /// <summary>
        /// Each refresh notification from the alerts service rebuilds the whole tree rather than
        /// patching single nodes.
        /// </summary>
        public void AlertsListeners_AlertsRefreshed()
        {
            LoadData();
        }

        public void PopulateAlerts()
        {
            LoadData();
        }

        public void ShowLoadingImage()
        {

        }

        public void HideLoadingImage()
        {

        }

        /// <summary>
        /// base.Dispose raises the Disposed event, which is where the control unregisters from the
        /// alerts service.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs in the constructor before the tree view is added. It docks the panel to fill its
        /// parent and caps it at 1920 by 1040 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            this.SuspendLayout();
            this.Dock = DockStyle.Fill;
            this.MaximumSize = new Size(1920, 1040);
            this.Name = "ChartAlertsCenterControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
