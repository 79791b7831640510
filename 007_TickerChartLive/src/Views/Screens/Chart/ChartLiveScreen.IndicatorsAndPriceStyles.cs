/*
 * Event handlers for the chart screen's menus and toolbars. They show or hide the technical
 * drawings toolbar, start drawing tools, add indicators and moving averages, open the indicator
 * dialogs, run undo and redo, switch the price style and the Y-axis scale, and open alert, drawing
 * and object tree actions. Most handlers log a ServerLogger action and then forward to the shared
 * tickerChartControl or to helpers of the screen. Many wrap their work in try/catch, which logs
 * the error and swallows it. The BeforeOpening handlers set the menus' check marks from the
 * current chart state each time a menu opens.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ChartControl4.TechnicalDrawings;
using Common;
using Common.ServerLogger;
using FenvoVo.Forms;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.Toolbar;
using TickerChartInd;
using RalreVel.TickerDrawing.TechnicalDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Others.VolumeProfile;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.ChartIndicators;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.ChartPeriods;
using TickerChartLive.Services.TechnicalDrawings;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.ObjectTree;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive_Properties;
using FenvoVo.Menu.FlatMenu;

namespace TickerChartLive.Views.Screens.Chart
{
    public partial class ChartLiveScreen
    {
        #region Events (17)

        /// <summary>
        /// The Checked flag is flipped first, and both the logged show/hide action and the toolbar
        /// holder's Visible state are then read from the new value. This keeps the button's check
        /// mark and the toolbar's visibility in step: a click on a checked button unchecks it and
        /// hides the holder.
        /// </summary>
        private void MBI_TechnicalDrawingsShowHide_Click(object sender, EventArgs e)
        {
            try
            {
                Toolbar_TechnicalDrawings.Checked = !Toolbar_TechnicalDrawings.Checked;
                if (Toolbar_TechnicalDrawings.Checked)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.TechnicalDrawingsShowBtnClicked);
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.TechnicalDrawingsHideBtnClicked);
                }
                _ToolBarManager.GetHolder(_TechnicalDrawingsToolbarControl).Visible = Toolbar_TechnicalDrawings.Checked;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The drawing menu item carries its settings as a clsTechnicalDrawingParams in its Tag. A
        /// null sender or a null Tag returns without doing anything. A sender of another type, or a
        /// Tag of another type, throws on the cast, and the catch below logs it. The icon is looked
        /// up from TechnicalDrawingsConfigurations and handed, with the object type, init method
        /// and object tag, to the overload that starts the drawing.
        /// </summary>
        private void MBI_TechnicalDrawings_Click(object sender, EventArgs e)
        {
            try
            {
                if (sender == null || ((FlatMenuSubItem)sender).Tag == null)
                {
                    return;
                }
                clsTechnicalDrawingParams technicalDrawingParams = (clsTechnicalDrawingParams)(((FlatMenuSubItem)sender).Tag);
                ServerLogger.Instance.LogAction(ServerLogMessageType.TechnicalDrawingClick, ConversionUtils.ToString(technicalDrawingParams.ObjectType));
                // GetDrawingInfo is keyed by the whole params object. Its Image is cast to Bitmap
                // for the overload, so an image of another Image subtype throws here and is
                // logged.
                Image drawingIcon = TechnicalDrawingsConfigurations.Instance.GetDrawingInfo(technicalDrawingParams).Image;
                MBI_TechnicalDrawings_Click(technicalDrawingParams.ObjectType, technicalDrawingParams.InitMethod, (Bitmap)drawingIcon, technicalDrawingParams.ObjectTag);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The indicator name is the sender's Tag turned into a string. It must be checked against
        /// authorization before any other rule runs.
        /// </summary>
        private void MBI_Indicator_Activate(object sender, EventArgs e)
        {

            var IndicatorName = ConversionUtils.ToString(((ToolStripItem)sender).Tag);
            // --------------------------- Check Authorization
            var featureTypeerr = ChartIndicatorsService.Instance.IsAuthorizedIndicator(IndicatorName).Item2;
            UnAuthorizedFeatureReason reason;
            // When the feature is refused, the message explains the reason and the indicator is
            // never added.
            if (!AuthorizationService.Instance.IsAuthorized(featureTypeerr, out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(featureTypeerr, this, reason);
                return;
            }



            // The name test is an exact, case-sensitive match on "Cloud". Because it runs after
            // the authorization check, an unauthorized user sees the authorization message and not
            // this interval error.
            if (IndicatorName == "Cloud" && CompanyInterval == EnumIntervals.Intraday)
            {

                // ErrorMessageBoxParams takes a title, an empty second text and the message body.
                // Both texts go through TcTextTranslation with a numeric text id.
                MessageBoxParams messageBoxParams = new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("Error", 0),
                        "",
                        TcTextTranslation.ArabizingFormText("This indicator is not supported in Intraday inteval", 304)
                        );

                MessageBoxService.ShowMessageBox(messageBoxParams, this, false);
                return;
            }


            // AddIndicatorDetectArea is called only once both checks have passed. Going by its
            // name, it lets the chart control choose the area for the indicator, while the fixed
            // moving averages below go straight to the main area.
            tickerChartControl.TickerChartControl_Indicators.AddIndicatorDetectArea(IndicatorName);


            // Substring(13) logs the sender's ToString text without its first 13 characters. The
            // indicator has already been added by this point, and a text shorter than 13
            // characters makes Substring throw ArgumentOutOfRangeException.
            ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorToolbar_Indicator, ConversionUtils.ToString(sender).Substring(13));
        }

        /// <summary>
        /// The four category handlers differ only in the ChartIndicatorCategory they pass to
        /// ShowIndicatorsDialog. Any error from the dialog is logged, not shown.
        /// </summary>
        private void MBI_TechnicalIndicators_Activate(object sender, EventArgs e)
        {

            try
            {
                ShowIndicatorsDialog(ChartIndicatorCategory.Technicals);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void MBI_FinancialIndicators_Activate(object sender, EventArgs e)
        {
            try
            {
                ShowIndicatorsDialog(ChartIndicatorCategory.Financials);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void MBI_ComparisonIndicators_Activate(object sender, EventArgs e)
        {
            try
            {
                ShowIndicatorsDialog(ChartIndicatorCategory.Comparisons);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The "Other" indicators handler opens the Favourite category, not a category of its own.
        /// </summary>
        private void MBI_OtherIndicators_Activate(object sender, EventArgs e)
        {
            try
            {
                ShowIndicatorsDialog(ChartIndicatorCategory.Favourite);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Each preset moving-average handler logs a label such as "Simple_10" and adds the
        /// indicator by a fixed key on the main area. The key must match the indicator's registered
        /// name exactly. For example, the 10-period item passes "SimpleMoving10", not "Simple_10".
        /// </summary>
        private void MBI_Simple10_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorToolbar_MovingAverage, "Simple_10");
            tickerChartControl.TickerChartControl_Indicators.AddIndicatorOnMainArea("SimpleMoving10");
        }

        private void MBI_Simple20_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorToolbar_MovingAverage, "Simple_20");
            tickerChartControl.TickerChartControl_Indicators.AddIndicatorOnMainArea("SimpleMoving20");
        }

        private void MBI_Simple35_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorToolbar_MovingAverage, "Simple_35");
            tickerChartControl.TickerChartControl_Indicators.AddIndicatorOnMainArea("SimpleMoving35");
        }

        private void MBI_Simple50_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorToolbar_MovingAverage, "Simple_50");
            tickerChartControl.TickerChartControl_Indicators.AddIndicatorOnMainArea("SimpleMoving50");
        }

        private void MBI_Simple100_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorToolbar_MovingAverage, "Simple_100");
            tickerChartControl.TickerChartControl_Indicators.AddIndicatorOnMainArea("SimpleMoving100");
        }

        private void MBI_Simple200_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorToolbar_MovingAverage, "Simple_200");
            tickerChartControl.TickerChartControl_Indicators.AddIndicatorOnMainArea("SimpleMoving200");
        }

        /// <summary>
        /// The custom entry passes the base key "SimpleMoving" without a period. It uses the method
        /// that also opens the properties window, so the user sets the period before the indicator
        /// is used.
        /// </summary>
        private void MBI_SimpleCustom_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorToolbar_MovingAverage, "Simple_Custom");

            tickerChartControl.TickerChartControl_Indicators.AddIndicatorDetectAreaAndShowPropertiesWindows("SimpleMoving");
        }

        /// <summary>
        /// The exponential keys are spelled "ExponetialMoving…" and are passed as they stand.
        /// Changing the spelling here alone would stop the lookup from matching.
        /// </summary>
        private void MBI_Exponential10_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorToolbar_MovingAverage, "Exponential_10");

            tickerChartControl.TickerChartControl_Indicators.AddIndicatorOnMainArea("ExponetialMoving10");
        }

        private void MBI_Exponential20_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorToolbar_MovingAverage, "Exponential_20");

            tickerChartControl.TickerChartControl_Indicators.AddIndicatorOnMainArea("ExponetialMoving20");
        }

        private void MBI_Exponential35_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorToolbar_MovingAverage, "Exponential_35");

            tickerChartControl.TickerChartControl_Indicators.AddIndicatorOnMainArea("ExponetialMoving35");
        }

        private void MBI_Exponential50_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorToolbar_MovingAverage, "Exponential_50");

            tickerChartControl.TickerChartControl_Indicators.AddIndicatorOnMainArea("ExponetialMoving50");
        }

        private void MBI_Exponential100_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorToolbar_MovingAverage, "Exponential_100");

            tickerChartControl.TickerChartControl_Indicators.AddIndicatorOnMainArea("ExponetialMoving100");
        }

        private void MBI_Exponential200_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorToolbar_MovingAverage, "Exponential_200");

            tickerChartControl.TickerChartControl_Indicators.AddIndicatorOnMainArea("ExponetialMoving200");
        }

        /// <summary>
        /// Like the simple custom entry, this passes the base key and opens the properties window
        /// so the user picks the period.
        /// </summary>
        private void MBI_ExponentialCustom_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorToolbar_MovingAverage, "Exponential_Custom");

            tickerChartControl.TickerChartControl_Indicators.AddIndicatorDetectAreaAndShowPropertiesWindows("ExponetialMoving");
        }

        /// <summary>
        /// A fixed-range volume profile is started through the same overload as the technical
        /// drawings. It passes the VolumeProfileObject type, the init method name
        /// "StartDrawingVolumeProfile", the current theme's icon and a null object tag.
        /// </summary>
        public void MBI_VolumeProfileFixedRange_Clicked(System.Object sender, System.EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.VolumeProfileFixedRange_Clicked);

            Bitmap image = (Bitmap)ObtaRia.Main.CurrentTheme.VolumeProfile_FixedRange;
            MBI_TechnicalDrawings_Click(typeof(VolumeProfileObject), "StartDrawingVolumeProfile", image, null);
        }

        /// <summary>
        /// The visible-range and intraday-session handlers only log their own action and pass the
        /// same sender and event args to the screen's matching handlers.
        /// </summary>
        public void MBI_VolumeProfileVisibleRange_Clicked(System.Object sender, System.EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.VolumeProfileVisibleRange_Clicked);

            VolumeProfileVisibleRange_Clicked(sender, e);
        }

        public void MBI_VolumeProfileIntradaySession_Clicked(System.Object sender, System.EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.VolumeProfileIntradaySession_Clicked);

            VolumeProfileIntradaySession_Clicked(sender, e);
        }

        /// <summary>
        /// After Undo, both buttons are refreshed from the control, because one undo can make Redo
        /// possible and can use up the last Undo step. With no chart control, nothing happens and
        /// the buttons keep their state.
        /// </summary>
        private void MBI_Undo_Activate(object sender, EventArgs e)
        {
            if (tickerChartControl != null)
            {
                tickerChartControl.Undo();
                Toolbar_Redo.Enabled = tickerChartControl.CanRedo();
                Toolbar_Undo.Enabled = tickerChartControl.CanUndo();
            }
        }

        /// <summary>
        /// Mirrors undo: after Redo, both Enabled flags are read back so the toolbar matches the
        /// control's history.
        /// </summary>
        private void MBI_Redo_Activate(object sender, EventArgs e)
        {
            if (tickerChartControl != null)
            {
                tickerChartControl.Redo();
                Toolbar_Redo.Enabled = tickerChartControl.CanRedo();
                Toolbar_Undo.Enabled = tickerChartControl.CanUndo();
            }
        }

        /// <summary>
        /// All ten price-style items are cleared first, and then at most one is checked from
        /// ChartControlProperties.Chart_PriceStyle_Type. Running on every opening keeps the marks
        /// right even when the style was changed from another menu.
        /// </summary>
        private void MBI_PriceStype_BeforeOpening(object sender, EventArgs e)
        {
            try
            {
                Toolbar_PriceStyle_HLC.Checked = false;
                Toolbar_PriceStyle_OHLC.Checked = false;
                Toolbar_PriceStyle_Line.Checked = false;
                Toolbar_PriceStyle_Candle.Checked = false;
                Toolbar_PriceStyle_HeikinAshi.Checked = false;
                Toolbar_PriceStyle_HollowCandles.Checked = false;
                Toolbar_PriceStyle_Renko.Checked = false;
                Toolbar_PriceStyle_PointAndFigure.Checked = false;
                Toolbar_PriceStyle_Kagi.Checked = false;
                Toolbar_PriceStyle_LineBreak.Checked = false;

                switch (ChartControlProperties.Chart_PriceStyle_Type)
                {
                    case TickerChartLib.StockRenderType.HLC:
                        Toolbar_PriceStyle_HLC.Checked = true;
                        break;
                    case TickerChartLib.StockRenderType.OHLC:
                        Toolbar_PriceStyle_OHLC.Checked = true;
                        break;
                    case TickerChartLib.StockRenderType.Line:
                        Toolbar_PriceStyle_Line.Checked = true;
                        break;
                    case TickerChartLib.StockRenderType.Candle:
                        Toolbar_PriceStyle_Candle.Checked = true;
                        break;
                    // ColumnHighLow has no menu item, so in that style every item stays unchecked.
                    // Any value not listed falls to default with the same result.
                    case TickerChartLib.StockRenderType.ColumnHighLow:
                        break;
                    case TickerChartLib.StockRenderType.HeikinAshi:
                        Toolbar_PriceStyle_HeikinAshi.Checked = true;
                        break;
                    case TickerChartLib.StockRenderType.HollowCandle:
                        Toolbar_PriceStyle_HollowCandles.Checked = true;
                        break;
                    case TickerChartLib.StockRenderType.Renko:
                        Toolbar_PriceStyle_Renko.Checked = true;
                        break;
                    case TickerChartLib.StockRenderType.PointAndFigure:
                        Toolbar_PriceStyle_PointAndFigure.Checked = true;
                        break;
                    case TickerChartLib.StockRenderType.Kagi:
                        Toolbar_PriceStyle_Kagi.Checked = true;
                        break;
                    case TickerChartLib.StockRenderType.LineBreak:
                        Toolbar_PriceStyle_LineBreak.Checked = true;
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {

                ServerLogger.Instance.LogError(ex);
            }


        }

        #region Interval & Period

        /// <summary>
        /// FillIntervalsItems rebuilds the interval items before the check marks are set, so the
        /// loop always works on the fresh list.
        /// </summary>
        private void Toolbar_Interval_BeforeOpening(object sender, EventArgs e)
        {
            FillIntervalsItems();
            foreach (var item in Toolbar_Interval.MenuItems)
            {
                // Separators are skipped by an exact type test. Every other item is cast to
                // FlatToolbarSubItem, so an item of any other type would throw here.
                if (item.GetType() != typeof(FlatMenuStripSeparator))
                {
                    FlatToolbarSubItem subItem = (FlatToolbarSubItem)item;
                    subItem.Checked = false;
                    var intervalInfo = (IntervalInfo)subItem.Tag;
                    // An item is checked only when both its Interval and its IntervalRepeat equal
                    // the company's current values. For example, two items with the same Interval
                    // and repeats 1 and 5 can't both be checked: only the one whose repeat equals
                    // CompanyIntervalRepeat is. Items with a null Tag stay unchecked.
                    if (intervalInfo != null
                        && intervalInfo.Interval == CompanyInterval
                        && intervalInfo.IntervalRepeat == CompanyIntervalRepeat
                        )
                    {
                        subItem.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the interval menu, the period items are not rebuilt. The existing items are only
        /// re-marked.
        /// </summary>
        private void Toolbar_Period_BeforOpening(object sender, EventArgs e)
        {
            foreach (var item in Toolbar_Period.MenuItems)
            {
                // The is test skips separators and any other non-FlatToolbarSubItem entry without
                // throwing.
                if (item is FlatToolbarSubItem)
                {
                    FlatToolbarSubItem subItem = (FlatToolbarSubItem)item;
                    subItem.Checked = false;
                    // The Tag is cast to PeriodInfo and matched only on Period against the current
                    // PeriodInfo.Period. Each matching item is checked.
                    if (subItem.Tag != null && ((PeriodInfo)subItem.Tag).Period == PeriodInfo.Period)
                    {
                        subItem.Checked = true;
                    }
                }
            }
        }

        #endregion Interval & Period

        #region Price Style

        /// <summary>
        /// Each price-style handler logs the enum name of its render type. A FlatToolbarSubItem
        /// sender counts as a toolbar click (ChartPriceStyle_Clicked), and any other sender, such
        /// as a context menu item, is logged as ChartPriceStyle_R_Clicked. All the handlers end in
        /// UpdatePriceLineType, which does the actual switch.
        /// </summary>
        private void MBI_Line_Activate(object sender, EventArgs e)
        {
            var renderType = TickerChartLib.StockRenderType.Line.ToString();
            if (sender is FlatToolbarSubItem)
                ServerLogger.Instance.LogAction(ServerLogMessageType.ChartPriceStyle_Clicked, renderType);
            else
                ServerLogger.Instance.LogAction(ServerLogMessageType.ChartPriceStyle_R_Clicked, renderType);
            // Logging happens before the update, so the click is recorded even if
            // UpdatePriceLineType throws. That exception is not caught in this handler.
            UpdatePriceLineType(TickerChartLib.StockRenderType.Line);
        }

        private void MBI_HLC_Activate(object sender, EventArgs e)
        {
            var renderType = TickerChartLib.StockRenderType.HLC.ToString();
            if (sender is FlatToolbarSubItem)
                ServerLogger.Instance.LogAction(ServerLogMessageType.ChartPriceStyle_Clicked, renderType);
            else
                ServerLogger.Instance.LogAction(ServerLogMessageType.ChartPriceStyle_R_Clicked, renderType);
            UpdatePriceLineType(TickerChartLib.StockRenderType.HLC);
        }

        private void MBI_OHLC_Activate(object sender, EventArgs e)
        {
            var renderType = TickerChartLib.StockRenderType.OHLC.ToString();
            if (sender is FlatToolbarSubItem)
                ServerLogger.Instance.LogAction(ServerLogMessageType.ChartPriceStyle_Clicked, renderType);
            else
                ServerLogger.Instance.LogAction(ServerLogMessageType.ChartPriceStyle_R_Clicked, renderType);
            UpdatePriceLineType(TickerChartLib.StockRenderType.OHLC);
        }

        private void MBI_CandleStick_Activate(object sender, EventArgs e)
        {
            var renderType = TickerChartLib.StockRenderType.Candle.ToString();
            if (sender is FlatToolbarSubItem)
                ServerLogger.Instance.LogAction(ServerLogMessageType.ChartPriceStyle_Clicked, renderType);
            else
                ServerLogger.Instance.LogAction(ServerLogMessageType.ChartPriceStyle_R_Clicked, renderType);
            UpdatePriceLineType(TickerChartLib.StockRenderType.Candle);
        }

        private void MBI_RenkoStick_Activate(object sender, EventArgs e)
        {
            var renderType = TickerChartLib.StockRenderType.Renko.ToString();
            if (sender is FlatToolbarSubItem)
                ServerLogger.Instance.LogAction(ServerLogMessageType.ChartPriceStyle_Clicked, renderType);
            else
                ServerLogger.Instance.LogAction(ServerLogMessageType.ChartPriceStyle_R_Clicked, renderType);
            UpdatePriceLineType(TickerChartLib.StockRenderType.Renko);
        }

        private void MBI_HollowCandleStick_Activate(object sender, EventArgs e)
        {
            var renderType = TickerChartLib.StockRenderType.HollowCandle.ToString();
            if (sender is FlatToolbarSubItem)
                ServerLogger.Instance.LogAction(ServerLogMessageType.ChartPriceStyle_Clicked, renderType);
            else
                ServerLogger.Instance.LogAction(ServerLogMessageType.ChartPriceStyle_R_Clicked, renderType);
            UpdatePriceLineType(TickerChartLib.StockRenderType.HollowCandle);
        }

        private void MBI_HeikinAshiStick_Activate(object sender, EventArgs e)
        {
            var renderType = TickerChartLib.StockRenderType.HeikinAshi.ToString();
            if (sender is FlatToolbarSubItem)
                ServerLogger.Instance.LogAction(ServerLogMessageType.ChartPriceStyle_Clicked, renderType);
            else
                ServerLogger.Instance.LogAction(ServerLogMessageType.ChartPriceStyle_R_Clicked, renderType);
            UpdatePriceLineType(TickerChartLib.StockRenderType.HeikinAshi);
        }

        private void MBI_PointAndFigureStick_Activate(object sender, EventArgs e)
        {
            var renderType = TickerChartLib.StockRenderType.PointAndFigure.ToString();
            if (sender is FlatToolbarSubItem)
                ServerLogger.Instance.LogAction(ServerLogMessageType.ChartPriceStyle_Clicked, renderType);
            else
                ServerLogger.Instance.LogAction(ServerLogMessageType.ChartPriceStyle_R_Clicked, renderType);
            UpdatePriceLineType(TickerChartLib.StockRenderType.PointAndFigure);
        }

        private void MBI_KagiStick_Activate(object sender, EventArgs e)
        {
            var renderType = TickerChartLib.StockRenderType.Kagi.ToString();
            if (sender is FlatToolbarSubItem)
                ServerLogger.Instance.LogAction(ServerLogMessageType.ChartPriceStyle_Clicked, renderType);
            else
                ServerLogger.Instance.LogAction(ServerLogMessageType.ChartPriceStyle_R_Clicked, renderType);
            UpdatePriceLineType(TickerChartLib.StockRenderType.Kagi);
        }

        private void MBI_LineBreakStick_Activate(object sender, EventArgs e)
        {
            var renderType = TickerChartLib.StockRenderType.LineBreak.ToString();
            if (sender is FlatToolbarSubItem)
                ServerLogger.Instance.LogAction(ServerLogMessageType.ChartPriceStyle_Clicked, renderType);
            else
                ServerLogger.Instance.LogAction(ServerLogMessageType.ChartPriceStyle_R_Clicked, renderType);
            UpdatePriceLineType(TickerChartLib.StockRenderType.LineBreak);
        }

        #endregion Price Style

        #region Scale Row
        /// <summary>
        /// The three scale handlers write the same Y_Axis_Options_Scale property, so only one scale
        /// can be active at a time. ReloadChartProperties follows each change so the control
        /// re-reads its properties.
        /// </summary>
        void MBI_Linear_Click(object sender, EventArgs e)
        {
            try
            {
                tickerChartControl.ChartControlProperties.Y_Axis_Options_Scale = TickerChartLib.ScaleType.Linear;
                tickerChartControl.ReloadChartProperties();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        void MBI_Logarithmic_Click(object sender, EventArgs e)
        {
            try
            {
                tickerChartControl.ChartControlProperties.Y_Axis_Options_Scale = TickerChartLib.ScaleType.Log;
                tickerChartControl.ReloadChartProperties();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        void MBI_SquareRoot_Click(object sender, EventArgs e)
        {
            try
            {
                tickerChartControl.ChartControlProperties.Y_Axis_Options_Scale = TickerChartLib.ScaleType.SquareRoot;
                tickerChartControl.ReloadChartProperties();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Rescaling does not touch any property. It resets the zoom so the axis range is worked
        /// out again.
        /// </summary>
        void MBI_RescaleYAxis_Click(object sender, EventArgs e)
        {
            try
            {
                tickerChartControl.TickerChartControl_Zoom.Chart_ZoomReset();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The invert flag is toggled from its own current value, so two clicks bring back the
        /// original orientation.
        /// </summary>
        void MBI_InvertScale_Click(object sender, EventArgs e)
        {
            try
            {
                tickerChartControl.ChartControlProperties.Y_Axis_Invert_Scale = !tickerChartControl.ChartControlProperties.Y_Axis_Invert_Scale;
                tickerChartControl.ReloadChartProperties();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion Scale Row

        #region Others Toolbar

        /// <summary>
        /// Any error from ShowPropertiesForm is logged and not shown to the user.
        /// </summary>
        private void MBI_Properties_Click(object sender, EventArgs e)
        {
            try
            {
                tickerChartControl.TickerChartControl_Indicators.ShowPropertiesForm(false);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }


        /// <summary>
        /// A FlatToolbarItem sender counts as the Others toolbar button. Any other sender is logged
        /// as the satellite button. Both then run the same publish handler.
        /// </summary>
        void MBI_PublishIdea_Click(object sender, EventArgs e)
        {
            if (sender is FlatToolbarItem)
                ServerLogger.Instance.LogAction(ServerLogMessageType.Others_Toolbar_PublishIdeaButtonClicked);
            else
                ServerLogger.Instance.LogAction(ServerLogMessageType.Others_Sattelite_PublishIdeaButtonClicked);
            HandlePublishChartIconClicked();
        }

        /// <summary>
        /// The alert target travels in the context menu item's Tag. It is passed to
        /// ChartScreen.ActiveChartScreen, the active chart screen, not explicitly to this instance.
        /// A sender of another type throws on the cast and is only logged.
        /// </summary>
        private void MBI_AddTrendAlert_Click(object sender, EventArgs e)
        {
            try
            {
                object tag = ((FlatContextMenuSubItem)sender).Tag;
                ChartScreen.ActiveChartScreen.AddEditAlert(tag);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The click is logged even when there is no connection. When the internet is down, a
        /// warning is shown and AddAlert is never reached.
        /// </summary>
        void MBI_AddAlert_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.ChartAlertClicked);

            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                var messageBoxParams = new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Warning", 0)
                 , ""
                 , TcTextTranslation.ArabizingFormText("Sorry, You don't have internet connection.", 130));

                MessageBoxService.ShowMessageBox(messageBoxParams, this, false);
                return;
            }

            // Passing null asks AddAlert to create a new alert, not to edit an existing one as the
            // trend-alert path does with its Tag.
            AddAlert(null);
        }

        void MBI_MyDrawings_Click(object sender, EventArgs e)
        {
            try
            {
                HandleMyDrawingsIconClicked();
            }
            catch (Exception ex)
            {

                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Adding space logs UnselectStatic_Clicked and removing it logs SelectStatic_Clicked. Both
        /// forward the original sender and event args to the control's ExpandChart or ShrinkChart.
        /// </summary>
        private void MBI_AddExtraSpace_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.UnselectStatic_Clicked);
            try
            {
                tickerChartControl.ExpandChart(sender, e);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void MBI_RemoveExtraSpace_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.SelectStatic_Clicked);
            try
            {
                tickerChartControl.ShrinkChart(sender, e);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The object tree dialog gets this screen in its constructor and as the owner of
        /// ShowDialog. ShowDialog is modal, so the handler returns only after the dialog closes.
        /// </summary>
        void MBI_ObjectTreeClick(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.ObjectTree_Clicked);
            var objectTreeDialog = new ObjectTreePropertiesDialog(this);
            objectTreeDialog.ShowDialog(this);
        }

        #endregion Others Toolbar

        #endregion UI Events
    }
}
