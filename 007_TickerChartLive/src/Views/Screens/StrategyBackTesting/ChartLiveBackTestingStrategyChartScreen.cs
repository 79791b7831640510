/*
 * Hosts a back-testing chart screen that shows the buy and sell actions of one chosen strategy on
 * the current symbol and interval. The constructor loads default properties, adds the strategy
 * toolbar items and registers the screen with the shared strategy operation singleton, and the
 * Disposed handler removes that registration again. Picking a strategy runs EmptyScreen, then
 * SetStrategyIndicators, then LoadReport, which refreshes the toolbar and queues GetDataForChart
 * on the async worker. GetDataForChart fetches the actions and always hands them back to the UI
 * thread through SetActions. The singleton's callbacks (StrategyIdChanged, StrategyDeleted) keep
 * the shown strategy id consistent with renames and deletions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common.AsyncWorker;
using Common.ServerLogger;
using FenvoVo.AutoHideToolbar;
using FenvoVo.Menu.ContextMenu;
using TickerChartDocking.Docking;
using TickerChartInd;
using RalreVel.TickerDrawing;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Views.Dialogs.BackTesting;
using TickerChartLive_Properties;
using ObtaRia;
using TextTranslation = TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Screens.StrategyBackTesting
{
    public class ChartLiveBackTestingStrategyChartScreen : ChartLiveBackTestingScreen, IStrategyBackTesting_Strategy
    {
        #region Members

        /// <summary>
        /// Holds the screen's full property object. The base screen only ever receives a copy of
        /// it, made in LoadDefaultProperties.
        /// </summary>
        private clsBackTesting_Screen_ChartLiveBackTesting_StrategyChart_Properties _StrategyChartProperties;

        protected FlatAutoHideToolbarItem _Toolbar_Live_Chart_Strategy;
        protected FlatAutoHideToolbarSeprator _Toolbar_Live_Chart_Strategy_Seperator;
        protected FlatAutoHideToolbarItem _Toolbar_Live_Chart_EditStrategy;
        protected FlatAutoHideToolbarSeprator _Toolbar_Live_Chart_EditStrategy_Seperator;
        protected FlatContextMenuSubItem _Toolbar_Live_StrategyActions;
        private clsRequestInfo _GetDataRequest;

        protected FlatContextMenuSubItem _ContextMenu_StrategyActions;

        #endregion

        #region Properties

        public new clsProperties Properties
        {
            get { return GetProperties(); }
            set { SetProperties(value); }
        }

        /// <summary>
        /// Refreshes the field from the base screen's current properties, then returns that same
        /// field instance. If the copy throws, the error is logged and the field is returned with
        /// its earlier values.
        /// </summary>
        public override clsProperties GetProperties()
        {
            try
            {
                clsPropertiesReadWrite.CopyObject(base.GetProperties(),
                                                        _StrategyChartProperties);
            }
            catch (Exception lError)
            {
                ServerLogger.Instance.LogError(lError);
            }

            return _StrategyChartProperties;
        }

        /// <summary>
        /// The argument must be the strategy-chart properties type. Any other type throws on the
        /// cast, which is caught and logged, so the field and the base screen keep their previous
        /// values.
        /// </summary>
        public override void SetProperties(clsProperties lProperties)
        {
            try
            {
                // The theme colours are reapplied on the incoming object only when the screen's
                // stored theme differs from the application's current theme. This way a screen
                // reloaded after a theme change does not keep stale colours.
                if (ApplicationStateService.Instance.ApplicationProperties.ScreenTheme != ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentTheme)
                {
                    //if user reload the screen then set the old colors, if colors have been changed and user was in other screen, so
                    //reload -> set the old colors
                    ((clsBackTesting_Screen_ChartLiveBackTesting_StrategyChart_Properties)lProperties).SetThemeColors();
                }

                // The incoming object is kept by reference, so later reads through GetProperties
                // write into the caller's object.
                _StrategyChartProperties = (clsBackTesting_Screen_ChartLiveBackTesting_StrategyChart_Properties)lProperties;

                LoadDefaultProperties(_StrategyChartProperties);
            }
            catch (Exception lError)
            {
                ServerLogger.Instance.LogError(lError);
            }
        }

        #endregion

        #region Constructors

        public ChartLiveBackTestingStrategyChartScreen()
        {
            try
            {
                InitializeComponent();

                // The defaults are read as the derived properties type, so the cast holds. They
                // are then pushed to the base screen before any control is configured.
                _StrategyChartProperties = (clsBackTesting_Screen_ChartLiveBackTesting_StrategyChart_Properties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsBackTesting_Screen_ChartLiveBackTesting_StrategyChart_Properties));

                LoadDefaultProperties(_StrategyChartProperties);

                DockAreas = DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom | DockAreas.Document;

                SetControlsProperties();

                // The registration lets the singleton call StrategyIdChanged and StrategyDeleted.
                // OnDisposed undoes it, so each screen must reach Dispose to be dropped from the
                // subscriber list.
                cls_StrategyBackTesting_Operation.Instance.RegisterStrategySubscriber(this);
            }
            catch (Exception lError)
            {
                ServerLogger.Instance.LogError(lError);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The base SetProperties is given a new object of the base properties type, filled by
        /// copying from the derived object, rather than the derived object itself. The base screen
        /// therefore never holds a reference to _StrategyChartProperties.
        /// </summary>
        private void LoadDefaultProperties(clsProperties properties)
        {
            var mProperties = new clsBackTesting_Screen_ChartLiveBackTesting_Properties();
            clsPropertiesReadWrite.CopyObject(properties, mProperties);
            base.SetProperties(mProperties);
        }
        /// <summary>
        /// Each control is added and then moved to child index 0, so the control placed last ends
        /// up first. The resulting collection order is: strategy selector, its separator, edit
        /// item, edit separator. The edit item and its separator start hidden, and LoadReport and
        /// StrategyChanged decide when they show.
        /// </summary>
        private void SetControlsProperties()
        {
            try
            {
                _Toolbar_Live_Chart_EditStrategy_Seperator = new FlatAutoHideToolbarSeprator();
                _Toolbar_Live_Chart_EditStrategy_Seperator.Visible = false;
                CustomAutoHideToolbar1.Controls.Add(_Toolbar_Live_Chart_EditStrategy_Seperator);
                CustomAutoHideToolbar1.Controls.SetChildIndex(_Toolbar_Live_Chart_EditStrategy_Seperator, 0);

                _Toolbar_Live_Chart_EditStrategy = CustomAutoHideToolbar1.AddMenuItem(TextTranslation.TcTextTranslation.ArabizingFormText("Edit Strategy",2), "", null, null, Toolbar_Live_Chart_EditStrategy_Click);
                _Toolbar_Live_Chart_EditStrategy.Visible = false;
                CustomAutoHideToolbar1.Controls.SetChildIndex(_Toolbar_Live_Chart_EditStrategy, 0);

                _Toolbar_Live_Chart_Strategy_Seperator = new FlatAutoHideToolbarSeprator();
                CustomAutoHideToolbar1.Controls.Add(_Toolbar_Live_Chart_Strategy_Seperator);
                CustomAutoHideToolbar1.Controls.SetChildIndex(_Toolbar_Live_Chart_Strategy_Seperator, 0);

                _Toolbar_Live_Chart_Strategy = CustomAutoHideToolbar1.AddMenuItem(TextTranslation.TcTextTranslation.ArabizingFormText("Select Strategy ...", 0), "", ObtaRia.Main.CurrentTheme.AutoHideToolbar_SelectStrategy_Image, null, Toolbar_Strategy_Click);
                CustomAutoHideToolbar1.Controls.SetChildIndex(_Toolbar_Live_Chart_Strategy, 0);



                _Toolbar_Live_StrategyActions = AddMenuSubItem(null, TextTranslation.TcTextTranslation.ArabizingFormText("Strategy Actions...", 1), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_DataBox, null, StrategyActions_Click);
                _Toolbar_Live_StrategyActions.RightToLeft = Toolbar_AdvanceOptions.RightToLeft;
                // Places the actions entry directly after the data-box entry. If the data-box item
                // is not in the menu, IndexOf returns -1 and the entry is inserted at position 0.
                var mDataBoxIndex = Toolbar_AdvanceOptions.MenuItems.IndexOf(Toolbar_DataBoxScreen);
                Toolbar_AdvanceOptions.MenuItems.Insert(mDataBoxIndex + 1, _Toolbar_Live_StrategyActions);
            }
            catch (Exception lError)
            {
                ServerLogger.Instance.LogError(lError);
            }
        }

        void StrategyActions_Click(object sender, EventArgs e)
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.StrategyBackTestingChartActionsClick);

                // The dialog gets the list of actions currently plotted. After EmptyScreen, or
                // while no strategy is loaded, that list is empty.
                StrategyBackTestingActionsDialog mStrategyBackTestingActionDialog = new StrategyBackTestingActionsDialog(_CurrentActions);
                mStrategyBackTestingActionDialog.ShowDialog(this);
            }
            catch (Exception lError)
            {
                ServerLogger.Instance.LogError(lError);
            }
        }

        private void Toolbar_Strategy_Click(object sender, EventArgs e)
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.StrategyBackTestingChartSelectStrategyClick);

                SelectBackTestingStrategyDialog mSelectBackTestingStrategyDialog = new SelectBackTestingStrategyDialog();
                // The dialog is given the screen's own interval as a fixed value, so the user can
                // only pick strategies for the interval already on the chart.
                mSelectBackTestingStrategyDialog.ReadOnlyInterval = cls_StrategyBackTesting_Operation.IntervalToString(CompanyInterval, CompanyIntervalRepeat);
                if (mSelectBackTestingStrategyDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The old actions and extra chart areas are cleared first, so nothing from the
                    // previous strategy is left when the new indicators and report are loaded.
                    EmptyScreen(mSelectBackTestingStrategyDialog.StrategyId);
                    SetStrategyIndicators(mSelectBackTestingStrategyDialog.StrategyId);
                    LoadReport();
                }
            }
            catch (Exception lError)
            {
                ServerLogger.Instance.LogError(lError);
            }
        }
        private void Toolbar_Live_Chart_EditStrategy_Click(object sender, EventArgs e)
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.StrategyBackTestingChartEditStrategyClick);

                // If no strategy matches _StrategyId, GetStrategy's result is dereferenced here,
                // and the exception is caught and logged. Guide strategies never open the editor.
                if (cls_StrategyBackTesting_Operation.Instance.GetStrategy(_StrategyId).StrategyType != StrategyType.Guide)
                {
                    AddEditStrategyBackTestingStrategiesDialog mStrategyBackTestingDialog = new AddEditStrategyBackTestingStrategiesDialog();
                    mStrategyBackTestingDialog.SelectedID = _StrategyId;
                    mStrategyBackTestingDialog.ShowDialog(this);

                    // An edit that needs a refresh restarts every open screen, which rebuilds this
                    // one as well.
                    if (mStrategyBackTestingDialog.NeedRefresh)
                        TcAppSharedMethods.RestartAllOpenedScreens(false);
                }
            }
            catch (Exception lError)
            {
                ServerLogger.Instance.LogError(lError);
            }
        }

        #region Chart Actions

        public void LoadReport()
        {
            try
            {
                // The edit item and its separator are hidden first, so they stay hidden when the
                // id matches no strategy. They are shown only for user strategies that are neither
                // followed nor secured.
                _Toolbar_Live_Chart_EditStrategy.Visible = false;
                _Toolbar_Live_Chart_EditStrategy_Seperator.Visible = false;

                var mStrategy = cls_StrategyBackTesting_Operation.Instance.GetStrategy(StrategyId);
                if (mStrategy != null)
                {
                    _Toolbar_Live_Chart_EditStrategy.Visible = (mStrategy.StrategyType == StrategyType.User && !mStrategy.IsFollowedStrategy && !mStrategy.IsSecured);
                    _Toolbar_Live_Chart_EditStrategy_Seperator.Visible = (mStrategy.StrategyType == StrategyType.User && !mStrategy.IsFollowedStrategy && !mStrategy.IsSecured);
                }

                var mStrategyTitle = cls_StrategyBackTesting_Operation.Instance.GetStrategyTitle(StrategyId);
                _Toolbar_Live_Chart_Strategy.ItemText = !string.IsNullOrEmpty(mStrategyTitle) ? mStrategyTitle : TextTranslation.TcTextTranslation.ArabizingFormText("Select Strategy ...", 0);
                CustomAutoHideToolbar1.Refresh();

                // The request key is built from this window's GUID, so each screen instance queues
                // its own data request under a separate key.
                var mGuid = WindowGUID + "_ChartLiveBackTestingStrategyChartScreen_GetData";
                _GetDataRequest = new clsRequestInfo(mGuid);
                _GetDataRequest.MethodName = GetDataForChart;
                _GetDataRequest.Parameters = new object[] { this };
                AsyncWorker.GetInstance.AddRequest(mGuid, _GetDataRequest);
            }
            catch (Exception lError)
            {
                ServerLogger.Instance.LogError(lError);
            }
        }
        /// <summary>
        /// Runs through the async worker. If the strategy is missing or the server call throws, the
        /// list stays empty. The finally block still posts SetActions to the main form, so the
        /// chart is always updated. The interval string is computed at the start, but the delegate
        /// reads CompanySymbol and PeriodInfo.Period only when it runs on the UI thread.
        /// </summary>
        private void GetDataForChart(object[] parameters)
        {
            var mIntervalString = cls_StrategyBackTesting_Operation.IntervalToString(CompanyInterval, CompanyIntervalRepeat);

            List<cls_StrategyAction_Info> mStrategyActions = new List<cls_StrategyAction_Info>();

            try
            {
                if (cls_StrategyBackTesting_Operation.Instance.GetStrategy(StrategyId) != null)
                    mStrategyActions = cls_StrategyBackTesting_Operation.Instance.GetActionsFromServer(CompanySymbol, StrategyId, mIntervalString, PeriodInfo.Period);
            }
            catch (Exception lError)
            {
                ServerLogger.Instance.LogError(lError);
            }
            finally
            {
                TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate { SetActions(CompanySymbol, mIntervalString, PeriodInfo.Period, mStrategyActions); });
            }
        }
        /// <summary>
        /// Resets the screen to a blank chart. It clears StrategyId, removes every area except the
        /// main one, gives the annotation an empty action list, clears the data packets and rebinds
        /// the chart. The strategyId argument is not read here.
        /// </summary>
        public override void EmptyScreen(string strategyId)
        {
            StrategyId = null;
            RemoveAllAreasExceptTheMainArea();

            _CurrentActions = new List<cls_StrategyAction_Info>();

            _ActionAnnotation.SetActions(_CurrentActions);
            _DataPackets.Clear();
            tickerChartControl.ChartWinControl1.BindData();
            UpdateChartData();
        }

        #endregion

        /// <summary>
        /// If no strategy matches the id, the screen is cleared the same way EmptyScreen clears it,
        /// except that StrategyId is left unchanged. Otherwise only the edit item's visibility is
        /// updated. In both cases the selector text falls back to the prompt when there is no
        /// title.
        /// </summary>
        protected override void StrategyChanged()
        {
            try
            {
                var mStrategy = cls_StrategyBackTesting_Operation.Instance.GetStrategy(StrategyId);

                if (mStrategy == null)
                {
                    _Toolbar_Live_Chart_EditStrategy.Visible = false;
                    _Toolbar_Live_Chart_EditStrategy_Seperator.Visible = false;

                    RemoveAllAreasExceptTheMainArea();

                    _CurrentActions = new List<cls_StrategyAction_Info>();

                    _ActionAnnotation.SetActions(_CurrentActions);
                    _DataPackets.Clear();
                    tickerChartControl.ChartWinControl1.BindData();
                    UpdateChartData();
                }
                else
                {
                    _Toolbar_Live_Chart_EditStrategy.Visible = (mStrategy.StrategyType == StrategyType.User && !mStrategy.IsFollowedStrategy && !mStrategy.IsSecured);
                    _Toolbar_Live_Chart_EditStrategy_Seperator.Visible = (mStrategy.StrategyType == StrategyType.User && !mStrategy.IsFollowedStrategy && !mStrategy.IsSecured);
                }

                var mStrategyTitle = cls_StrategyBackTesting_Operation.Instance.GetStrategyTitle(StrategyId);
                _Toolbar_Live_Chart_Strategy.ItemText = !string.IsNullOrEmpty(mStrategyTitle) ? mStrategyTitle : TextTranslation.TcTextTranslation.ArabizingFormText("Select Strategy ...", 0);
                CustomAutoHideToolbar1.Refresh();
            }
            catch (Exception lError)
            {
                ServerLogger.Instance.LogError(lError);
            }
        }

        #region IStrategyBackTesting_Strategy Members

        /// <summary>
        /// These interface members take no action for this screen.
        /// </summary>
        public void LoadDefault(clsBackTesting_Screen_Strategy_Properties properties)
        {

        }
        public void RefreshAlerts()
        {

        }
        /// <summary>
        /// Reacts only when this screen shows oldId. string.Equals also matches when both ids are
        /// null. The new id is kept only if that strategy's DataInterval equals the screen's
        /// interval string, otherwise the screen drops it. Both branches write the _StrategyId
        /// field directly rather than the StrategyId property. If newId matches no strategy, the
        /// exception is caught and _StrategyId keeps oldId.
        /// </summary>
        public void StrategyIdChanged(string oldId, string newId)
        {
            try
            {
                if (string.Equals(_StrategyId, oldId))
                {
                    var mInterval = cls_StrategyBackTesting_Operation.IntervalToString(CompanyInterval, CompanyIntervalRepeat);

                    if (cls_StrategyBackTesting_Operation.Instance.GetStrategy(newId).DataInterval == mInterval)
                        _StrategyId = newId;
                    else
                        _StrategyId = null;
                }
            }
            catch (Exception lError)
            {
                ServerLogger.Instance.LogError(lError);
            }
        }
        /// <summary>
        /// Unlike StrategyIdChanged, this callback clears the id through the StrategyId property.
        /// </summary>
        public void StrategyDeleted(string id)
        {
            try
            {
                if (string.Equals(_StrategyId, id))
                    StrategyId = null;
            }
            catch (Exception lError)
            {
                ServerLogger.Instance.LogError(lError);
            }
        }

        #endregion

        /// <summary>
        /// The base menu is built first. The context-menu entry created afterwards shares
        /// StrategyActions_Click with the toolbar entry and copies its right-to-left setting.
        /// </summary>
        protected override void OnChartContextMenuCreated()
        {
            base.OnChartContextMenuCreated();

            _ContextMenu_StrategyActions = AddMenuSubItem(null, TextTranslation.TcTextTranslation.ArabizingFormText("Strategy Actions...", 1), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_DataBox, null, StrategyActions_Click);
            _ContextMenu_StrategyActions.RightToLeft = Toolbar_AdvanceOptions.RightToLeft;

        }

        #endregion

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Hooks Disposed so that disposing the screen removes it from the strategy subscriber
        /// list.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "sxf";

            this.Disposed += OnDisposed;
        }

        private void OnDisposed(object sender, EventArgs eventArgs)
        {
            cls_StrategyBackTesting_Operation.Instance.RemoverStrategySubscriber(this);
        }
    }
}
