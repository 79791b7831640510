/*
 * Routes chart commands from the toolbar, main menu and context menu to the chart screen that is
 * currently active in chartCenter. Most handlers first record the action with ServerLogger,
 * picking the message type from the runtime type of the sender. They then check that
 * ActiveChartScreen exists and is not disposed before forwarding the click. Moving-average
 * handlers pass a fixed indicator name to TickerChartControl_Indicators. Price-style handlers
 * relabel the shared dropDownButton_AddStick on chartCenterToolbar and change the render type,
 * while scale handlers write ChartControlProperties and then call ReloadChartProperties. The
 * handlers read chartCenter and chartCenterToolbar but never reassign them.
 */
using System;
using System.Windows.Forms;
using Common.ServerLogger;
using TickerChartLib;
using FenvoVo.Menu.Toolbar;
using FenvoVo.Menu.ContextMenu;
using TickerChartLive.Services.Trading.PaperTrading;
using TickerChartLive.Views;
using TickerChartLive.Views.Controls;
using TickerChartLive.Views.Controls.ChartToolBars;
using TickerChartLive.Views.Dialogs;
using TickerChartLive.Views.Dialogs.Alerts;
using TickerChartLive.Views.Dialogs.ObjectTree;
using TickerChartLive.Views.Screens;
using TickerChartLive.Views.Screens.ChartCenter;
using FenvoVo;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.ChartToolBars
{
    public partial class ChartCenterToolBarsAndCMControl
    {
        #region Methods

        #region public    ================================================

        #region add indicator

        #region Simple Moving Average: -----------------------------------------

        /// <summary>
        /// Adds the indicator named "Simple 50" through AddIndicatorOnMainArea. The Custom handlers
        /// in this file call AddIndicatorDetectAreaAndShowPropertiesWindows instead.
        /// </summary>
        public void MBI_Simple50_Activate(
            object sender,
            EventArgs e
            )
        {
            // The sender type decides the log category. A FlatToolbarItem is logged as
            // ToolbarClick_AddIndicator, and every other sender, whatever its type, falls through
            // to MainMenu_AddIndicator. The indicator name is the log detail and the third
            // argument is empty.
            if (sender is FlatToolbarItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ToolbarClick_AddIndicator, "Simple 50", "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.MainMenu_AddIndicator, "Simple 50", "");
            }

            // Logging has already happened, so a click with no usable screen is still recorded but
            // adds nothing. The null test prevents a NullReferenceException on the member access,
            // and the IsDisposed test keeps the call off a screen that has been disposed. Both
            // checks must stay in this order, because IsDisposed is only read once the reference
            // is known to be non-null.
            if (chartCenter.ActiveChartScreen != null && !
            chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenter.ActiveChartScreen.tickerChartControl.TickerChartControl_Indicators.AddIndicatorOnMainArea("Simple 50");
            }
        }

        /// <summary>
        /// Same sequence as MBI_Simple50_Activate; only the indicator name "Simple 100" differs,
        /// and it is used both for the log detail and for the add call.
        /// </summary>
        public void MBI_Simple100_Activate(
            object sender,
            EventArgs e
            )
        {
            if (sender is FlatToolbarItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ToolbarClick_AddIndicator, "Simple 100", "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.MainMenu_AddIndicator, "Simple 100", "");
            }

            if (chartCenter.ActiveChartScreen != null && !
            chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenter.ActiveChartScreen.tickerChartControl.TickerChartControl_Indicators.AddIndicatorOnMainArea("Simple 100");
            }
        }

        /// <summary>
        /// Same sequence again, with "Simple 200" as both log detail and indicator name.
        /// </summary>
        public void MBI_Simple200_Activate(
            object sender,
            EventArgs e
            )
        {
            if (sender is FlatToolbarItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ToolbarClick_AddIndicator, "Simple 200", "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.MainMenu_AddIndicator, "Simple 200", "");
            }

            if (chartCenter.ActiveChartScreen != null && !
            chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenter.ActiveChartScreen.tickerChartControl.TickerChartControl_Indicators.AddIndicatorOnMainArea("Simple 200");
            }
        }

        /// <summary>
        /// Calls AddIndicatorDetectAreaAndShowPropertiesWindows rather than AddIndicatorOnMainArea,
        /// so that method decides where the indicator goes instead of forcing the main area.
        /// </summary>
        public void MBI_SimpleCustom_Activate(
            object sender,
            EventArgs e
            )
        {
            if (sender is FlatToolbarItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ToolbarClick_AddIndicator, "Simple Custom", "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.MainMenu_AddIndicator, "Simple Custom", "");
            }

            if (chartCenter.ActiveChartScreen != null && !
            chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenter.ActiveChartScreen.tickerChartControl.TickerChartControl_Indicators.AddIndicatorDetectAreaAndShowPropertiesWindows("Simple Custom");
            }
        }

        #endregion

        #region Exponential Moving Average: ------------------------------------

        /// <summary>
        /// The exponential group repeats the simple pattern: a fixed name, a toolbar-or-menu log
        /// entry, then a guarded add on the main area.
        /// </summary>
        public void MBI_Exponential10_Activate(
            object sender,
            EventArgs e
            )
        {
            if (sender is FlatToolbarItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ToolbarClick_AddIndicator, "Exponential 10", "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.MainMenu_AddIndicator, "Exponential 10", "");
            }

            if (chartCenter.ActiveChartScreen != null && !
            chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenter.ActiveChartScreen.tickerChartControl.TickerChartControl_Indicators.AddIndicatorOnMainArea("Exponential 10");
            }
        }

        /// <summary>
        /// Same pattern with "Exponential 20" for both the log detail and the indicator name.
        /// </summary>
        public void MBI_Exponential20_Activate(
            object sender,
            EventArgs e
            )
        {
            if (sender is FlatToolbarItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ToolbarClick_AddIndicator, "Exponential 20", "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.MainMenu_AddIndicator, "Exponential 20", "");
            }

            if (chartCenter.ActiveChartScreen != null && !
            chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenter.ActiveChartScreen.tickerChartControl.TickerChartControl_Indicators.AddIndicatorOnMainArea("Exponential 20");
            }
        }

        /// <summary>
        /// Same pattern with "Exponential 35".
        /// </summary>
        public void MBI_Exponential35_Activate(
            object sender,
            EventArgs e
            )
        {
            if (sender is FlatToolbarItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ToolbarClick_AddIndicator, "Exponential 35", "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.MainMenu_AddIndicator, "Exponential 35", "");
            }

            if (chartCenter.ActiveChartScreen != null && !
            chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenter.ActiveChartScreen.tickerChartControl.TickerChartControl_Indicators.AddIndicatorOnMainArea("Exponential 35");
            }
        }

        /// <summary>
        /// Same pattern with "Exponential 50".
        /// </summary>
        public void MBI_Exponential50_Activate(
            object sender,
            EventArgs e
            )
        {
            if (sender is FlatToolbarItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ToolbarClick_AddIndicator, "Exponential 50", "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.MainMenu_AddIndicator, "Exponential 50", "");
            }

            if (chartCenter.ActiveChartScreen != null && !
            chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenter.ActiveChartScreen.tickerChartControl.TickerChartControl_Indicators.AddIndicatorOnMainArea("Exponential 50");
            }
        }

        /// <summary>
        /// Same pattern with "Exponential 100".
        /// </summary>
        public void MBI_Exponential100_Activate(
            object sender,
            EventArgs e
            )
        {
            if (sender is FlatToolbarItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ToolbarClick_AddIndicator, "Exponential 100", "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.MainMenu_AddIndicator, "Exponential 100", "");
            }

            if (chartCenter.ActiveChartScreen != null && !
            chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenter.ActiveChartScreen.tickerChartControl.TickerChartControl_Indicators.AddIndicatorOnMainArea("Exponential 100");
            }
        }

        /// <summary>
        /// Same pattern with "Exponential 200".
        /// </summary>
        public void MBI_Exponential200_Activate(
            object sender,
            EventArgs e
            )
        {
            if (sender is FlatToolbarItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ToolbarClick_AddIndicator, "Exponential 200", "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.MainMenu_AddIndicator, "Exponential 200", "");
            }

            if (chartCenter.ActiveChartScreen != null && !
            chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenter.ActiveChartScreen.tickerChartControl.TickerChartControl_Indicators.AddIndicatorOnMainArea("Exponential 200");
            }
        }

        /// <summary>
        /// Like MBI_SimpleCustom_Activate, this routes through
        /// AddIndicatorDetectAreaAndShowPropertiesWindows rather than AddIndicatorOnMainArea.
        /// </summary>
        public void MBI_ExponentialCustom_Activate(
            object sender,
            EventArgs e
            )
        {
            if (sender is FlatToolbarItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ToolbarClick_AddIndicator, "", "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.MainMenu_AddIndicator, "", "");
            }

            if (chartCenter.ActiveChartScreen != null && !
            chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenter.ActiveChartScreen.tickerChartControl.TickerChartControl_Indicators.AddIndicatorDetectAreaAndShowPropertiesWindows("Exponential 10");
            }
        }

        #endregion


        #endregion

        #region Add Stick

        /// <summary>
        /// Switches the active screen's price series to StockRenderType.L and changes the shared
        /// style drop-down caption to match.
        /// </summary>
        public void MBI_Line_Activate(
            object sender,
            EventArgs e
            )
        {
            // Enum ToString yields the member name, so sl is "L" here. That short name, not the
            // translated caption, is what the log receives.
            var sl = StockRenderType.L.ToString();

            // This handler tests for FlatToolbarItem, while the other style handlers below test
            // for FlatToolbarSubItem. In each of them, a sender that fails the test is logged as
            // MainMenu_LineStick.
            if (sender is FlatToolbarItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ToolbarClick_LineStick, sl, "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.MainMenu_LineStick, sl, "");
            }

            // The caption is changed before the screen guard, so the toolbar shows the chosen
            // style even when no live screen receives it. ArabizingFormText takes the English text
            // and a numeric argument and returns the text to display.
            chartCenterToolbar.dropDownButton_AddStick.Text = TcTextTranslation.ArabizingFormText("Line", 142);
            // Captions differ in length, for example "Line" against "Price Bar (OHLC)", so the
            // button is asked to recompute its size after each text change. Calling this before
            // setting Text would size the button for the old caption.
            chartCenterToolbar.dropDownButton_AddStick.RequestCalcaulteSize();
            if (chartCenter.ActiveChartScreen != null
                && !chartCenter.ActiveChartScreen.IsDisposed)
            {
               // UpdatePriceLineType receives the same enum value whose name was logged, so the
               // log entry and the chart always refer to the same style.
               chartCenter.ActiveChartScreen.UpdatePriceLineType(StockRenderType.L);
            }
        }


        /// <summary>
        /// Maps the HLC command to StockRenderType.StockBar, with the caption "Line Bar"; the log
        /// detail becomes "StockBar".
        /// </summary>
        public void MBI_HLC_Activate(
            object sender,
            EventArgs e
            )
        {
            var sl = StockRenderType.StockBar.ToString();

            // Only a FlatToolbarSubItem counts as a toolbar click here. A FlatToolbarItem, or any
            // other sender, is logged as MainMenu_LineStick.
            if (sender is FlatToolbarSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ToolbarClick_LineStick, sl, "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.MainMenu_LineStick, sl, "");
            }

            chartCenterToolbar.dropDownButton_AddStick.Text = TcTextTranslation.ArabizingFormText("Line Bar", 141);
            chartCenterToolbar.dropDownButton_AddStick.RequestCalcaulteSize();
            if (chartCenter.ActiveChartScreen != null
                && !chartCenter.ActiveChartScreen.IsDisposed)
            {
               chartCenter.ActiveChartScreen.UpdatePriceLineType(StockRenderType.StockBar);
            }
        }

        /// <summary>
        /// Maps the OHLC command to StockRenderType.Bar, so the log detail is "Bar" and the caption
        /// is "Price Bar (OHLC)".
        /// </summary>
        public void MBI_OHLC_Activate(
            object sender,
            EventArgs e
            )
        {
            var sl = StockRenderType.Bar.ToString();

            if (sender is FlatToolbarSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ToolbarClick_LineStick, sl, "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.MainMenu_LineStick, sl, "");
            }

            chartCenterToolbar.dropDownButton_AddStick.Text = TcTextTranslation.ArabizingFormText("Price Bar (OHLC)", 140);
            chartCenterToolbar.dropDownButton_AddStick.RequestCalcaulteSize();
            if (chartCenter.ActiveChartScreen != null
                && !chartCenter.ActiveChartScreen.IsDisposed)
            {
               chartCenter.ActiveChartScreen.UpdatePriceLineType(StockRenderType.Bar);
            }
        }

        /// <summary>
        /// The candle stick command uses StockRenderType.HighLowBar, so "HighLowBar" is the detail
        /// string written to the log.
        /// </summary>
        public void MBI_CandleStick_Activate(
            object sender,
            EventArgs e
            )
        {
            var sl = StockRenderType.HighLowBar.ToString();

            if (sender is FlatToolbarSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ToolbarClick_LineStick, sl, "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.MainMenu_LineStick, sl, "");
            }

            chartCenterToolbar.dropDownButton_AddStick.Text = TcTextTranslation.ArabizingFormText("Candle Stick", 139);
            chartCenterToolbar.dropDownButton_AddStick.RequestCalcaulteSize();
            if (chartCenter.ActiveChartScreen != null
                && !chartCenter.ActiveChartScreen.IsDisposed)
            {
               chartCenter.ActiveChartScreen.UpdatePriceLineType(StockRenderType.HighLowBar);
            }
        }

        /// <summary>
        /// Maps the Renko command to StockRenderType.RK, which gives the log detail "RK".
        /// </summary>
        public void MBI_RenkoStick_Activate(
            object sender,
            EventArgs e
            )
        {
            var sl = StockRenderType.RK.ToString();

            if (sender is FlatToolbarSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ToolbarClick_LineStick, sl, "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.MainMenu_LineStick, sl, "");
            }

            chartCenterToolbar.dropDownButton_AddStick.Text = TcTextTranslation.ArabizingFormText("Renko", 99);
            chartCenterToolbar.dropDownButton_AddStick.RequestCalcaulteSize();
            if (chartCenter.ActiveChartScreen != null
                && !chartCenter.ActiveChartScreen.IsDisposed)
            {
               chartCenter.ActiveChartScreen.UpdatePriceLineType(StockRenderType.RK);
            }
        }

        /// <summary>
        /// Maps the point-and-figure command to StockRenderType.PF, with the caption "P&amp;F
        /// Chart".
        /// </summary>
        public void MBI_PointAndFigureStick_Activate(
            object sender,
            EventArgs e
            )
        {
            var sl = StockRenderType.PF.ToString();

            if (sender is FlatToolbarSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ToolbarClick_LineStick, sl, "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.MainMenu_LineStick, sl, "");
            }

            chartCenterToolbar.dropDownButton_AddStick.Text = TcTextTranslation.ArabizingFormText("P&F Chart", 129);
            chartCenterToolbar.dropDownButton_AddStick.RequestCalcaulteSize();
            if (chartCenter.ActiveChartScreen != null
                && !chartCenter.ActiveChartScreen.IsDisposed)
            {
               chartCenter.ActiveChartScreen.UpdatePriceLineType(StockRenderType.PF);
            }
        }

        /// <summary>
        /// Maps the Kagi command to StockRenderType.KGKW, with the caption "Kagi Chart".
        /// </summary>
        public void MBI_KagiStick_Activate(
            object sender,
            EventArgs e
            )
        {
            var sl = StockRenderType.KGKW.ToString();

            if (sender is FlatToolbarSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ToolbarClick_LineStick, sl, "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.MainMenu_LineStick, sl, "");
            }

            chartCenterToolbar.dropDownButton_AddStick.Text = TcTextTranslation.ArabizingFormText("Kagi Chart", 132);
            chartCenterToolbar.dropDownButton_AddStick.RequestCalcaulteSize();
            if (chartCenter.ActiveChartScreen != null
                && !chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenter.ActiveChartScreen.UpdatePriceLineType(StockRenderType.KGKW);
            }
        }

        /// <summary>
        /// Maps the line-break command to StockRenderType.LB, with the caption "Line Break".
        /// </summary>
        public void MBI_LineBreakStick_Activate(
            object sender,
            EventArgs e
            )
        {
            var sl = StockRenderType.LB.ToString();

            if (sender is FlatToolbarSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ToolbarClick_LineStick, sl, "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.MainMenu_LineStick, sl, "");
            }

            chartCenterToolbar.dropDownButton_AddStick.Text = TcTextTranslation.ArabizingFormText("Line Break", 136);
            chartCenterToolbar.dropDownButton_AddStick.RequestCalcaulteSize();
            if (chartCenter.ActiveChartScreen != null
                && !chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenter.ActiveChartScreen.UpdatePriceLineType(StockRenderType.LB);
            }
        }
        
        /// <summary>
        /// Maps the hollow-candle command to StockRenderType.HC, with the caption "Hollow Candle".
        /// </summary>
        public void MBI_HollowCandleStick_Activate(
            object sender,
            EventArgs e
            )
        {
            var sl = StockRenderType.HC.ToString();

            if (sender is FlatToolbarSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ToolbarClick_LineStick, sl, "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.MainMenu_LineStick, sl, "");
            }

            chartCenterToolbar.dropDownButton_AddStick.Text = TcTextTranslation.ArabizingFormText("Hollow Candle", 76);
            chartCenterToolbar.dropDownButton_AddStick.RequestCalcaulteSize();
            if (chartCenter.ActiveChartScreen != null
                && !chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenter.ActiveChartScreen.UpdatePriceLineType(StockRenderType.HC);
            }
        }

        /// <summary>
        /// Maps the Heikin-Ashi command to StockRenderType.OhlcBarWithUpDownHighlights. Its name
        /// lacks the MBI_..._Activate underscores of its siblings, so any code that refers to it
        /// must use this exact spelling.
        /// </summary>
        public void MbiHeikinAshiStickActivate(
            object sender,
            EventArgs e
            )
        {
            var sl = StockRenderType.OhlcBarWithUpDownHighlights.ToString();

            if (sender is FlatToolbarSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ToolbarClick_LineStick, sl, "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.MainMenu_LineStick, sl, "");
            }

            chartCenterToolbar.dropDownButton_AddStick.Text = TcTextTranslation.ArabizingFormText("Heikin-Ashi", 75);
            chartCenterToolbar.dropDownButton_AddStick.RequestCalcaulteSize();
            if (chartCenter.ActiveChartScreen != null
                && !chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenter.ActiveChartScreen.UpdatePriceLineType(StockRenderType.OhlcBarWithUpDownHighlights);
            }
        }

        #endregion

        /// <summary>
        /// Opens the chart template.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void MBI_OpenChartTemplate_Activate(
            object sender,
            EventArgs e
            )
        {
            // Returns early when there is no live screen. Otherwise the click is forwarded
            // unchanged, so the screen's handler sees the original sender and event arguments.
            // Unlike the indicator handlers, the template handlers write no log entry.
            if (chartCenter.ActiveChartScreen == null || chartCenter.ActiveChartScreen.IsDisposed)
            {
                return;
            }

            // The method called on the screen is named MPI_OpenChartTemplate_Activate, with an
            // MPI_ prefix rather than MBI_.
            chartCenter.ActiveChartScreen.MPI_OpenChartTemplate_Activate(sender, e);
        }


        /// <summary>
        /// Saves the chart template.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void MBI_SaveChartTemplate_Activate(
            object sender,
            EventArgs e
            )
        {
            // Uses the same early-return guard as the open handler. Both the null and the disposed
            // cases end the call without any effect.
            if (chartCenter.ActiveChartScreen == null || chartCenter.ActiveChartScreen.IsDisposed)
            {
                return;
            }

            // Forwards to the screen method of the same name; the sender and event arguments pass
            // through untouched.
            chartCenter.ActiveChartScreen.MBI_SaveChartTemplate_Activate(sender, e);
        }

        /// <summary>
        /// Saves the chart template as.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void MBI_SaveChartTemplateAs_Activate(
            object sender,
            EventArgs e
            )
        {
            // Uses the positive form of the guard instead of an early return, with the same
            // effect: only a non-null, undisposed screen receives the call.
            if (chartCenter.ActiveChartScreen != null && !chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenter.ActiveChartScreen.MBI_SaveChartTemplateAs_Activate(sender, e);
            }
        }

      
        #region chart property

        /// <summary>
        /// Handles the Click event of the MBI_Linear control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void MBI_Linear_Click(
            object sender,
            EventArgs e
            )
        {
            // Y_Axis_Options_Scale is assigned before ReloadChartProperties so the reload picks up
            // the new scale type. Choosing Linear when the axis is already linear still triggers a
            // full reload.
            if (chartCenter.ActiveChartScreen != null && !
            chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenter.ActiveChartScreen.tickerChartControl.ChartControlProperties.Y_Axis_Options_Scale = ScaleType.Linear;
                // set property in the other classes
                chartCenter.ActiveChartScreen.tickerChartControl.ReloadChartProperties();
            }
        }

        /// <summary>
        /// Handles the Click event of the MBI_Logarithmic control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void MBI_Logarithmic_Click(
            object sender,
            EventArgs e
            )
        {
            // Same write-then-reload order, this time selecting ScaleType.Log.
            if (chartCenter.ActiveChartScreen != null && !
            chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenter.ActiveChartScreen.tickerChartControl.ChartControlProperties.Y_Axis_Options_Scale = ScaleType.Log;

                // set property in the other classes
                chartCenter.ActiveChartScreen.tickerChartControl.ReloadChartProperties();
            }
        }

        /// <summary>
        /// Handles the Click event of the MBI_SquareRoot control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void MBI_SquareRoot_Click(
            object sender,
            EventArgs e
            )
        {
            // Same write-then-reload order, selecting ScaleType.SquareRoot.
            if (chartCenter.ActiveChartScreen != null && !
            chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenter.ActiveChartScreen.tickerChartControl.ChartControlProperties.Y_Axis_Options_Scale = ScaleType.SquareRoot;

                // set property in the other classes
                chartCenter.ActiveChartScreen.tickerChartControl.ReloadChartProperties();
            }
        }

        /// <summary>
        /// Handles the Click event of the MBI_RescaleYAxis control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void MBI_RescaleYAxis_Click(
            object sender,
            EventArgs e
            )
        {
            // Rescaling leaves ChartControlProperties unchanged. It only calls Chart_ZoomReset on
            // the zoom helper, so no reload follows.
            if (chartCenter.ActiveChartScreen != null && !
            chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenter.ActiveChartScreen.tickerChartControl.TickerChartControl_Zoom.Chart_ZoomReset();
            }
        }

        /// <summary>
        /// Handles the Click event of the MBI_InvertScale control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void MBI_InvertScale_Click(
            object sender,
            EventArgs e
            )
        {
            // Flipping the scale touches three places in a fixed order: the property flag, the
            // chart data, and finally the reload.
            if (chartCenter.ActiveChartScreen != null && !
            chartCenter.ActiveChartScreen.IsDisposed)
            {
                // The flag is toggled rather than set. The current value is read and negated, so
                // false becomes true, and a second click returns it to false.
                chartCenter.ActiveChartScreen.tickerChartControl.ChartControlProperties.Y_Axis_Invert_Scale = !chartCenter.ActiveChartScreen.tickerChartControl.ChartControlProperties.Y_Axis_Invert_Scale;

                // set property in the other classes
                chartCenter.ActiveChartScreen.tickerChartControl.TickerChartControl_Data.InvertScale();
                // The reload runs last, after both the flag and
                // TickerChartControl_Data.InvertScale have been applied.
                chartCenter.ActiveChartScreen.tickerChartControl.ReloadChartProperties();
            }
        }

        /// <summary>
        /// Expects a FlatContextMenuSubItem sender whose Tag carries the object passed to
        /// AddEditAlert.
        /// </summary>
        public void MBI_AddTrendAlert_Click(object sender, EventArgs e)
        {
            try
            {
                // The cast is explicit, so a sender of any other type throws InvalidCastException,
                // which the catch block logs. The Tag value is passed on as it is, without
                // inspection.
                var info = ((FenvoVo.Menu.ContextMenu.FlatContextMenuSubItem)sender).Tag;
                // The active screen is not checked here. A null screen raises
                // NullReferenceException, which is also caught and logged, and the exception is
                // not rethrown.
                chartCenter.ActiveChartScreen.AddEditAlert(info);
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        #endregion

        #region alert

        /// <summary>
        /// Handles the Click event of the Toolbar_AddAlert control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void Toolbar_AddAlert_Click(
            object sender,
            EventArgs e
            )
        {
            // The toolbar click is logged first, whether or not a screen is active.
            ServerLogger.Instance.LogAction(ServerLogMessageType.ToolbarClick_AddAlert, "", "");
            // Only null is tested here; the IsDisposed check used by the indicator handlers is
            // absent.
            if (chartCenter.ActiveChartScreen != null)
            {
                // Passes this handler's own name as the argument. MBI_AddAlert_Click passes null,
                // so the two entry points differ only in log type and in this value.
                chartCenter.ActiveChartScreen.AddAlert("Toolbar_AddAlert_Click");
            }
        }

        /// <summary>
        /// Handles the Click event of the MBI_AddAlert control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void MBI_AddAlert_Click(
            object sender,
            EventArgs e
            )
        {
            // Logged as the main-menu variant of adding an alert.
            ServerLogger.Instance.LogAction(ServerLogMessageType.MainMenu_AddAlert, "", "");
            if (chartCenter.ActiveChartScreen != null)
            {
                chartCenter.ActiveChartScreen.AddAlert(null);
            }
        }

        /// <summary>
        /// Handles the Click event of the MBI_MyDrawings control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void MBI_MyDrawings_Click(
            object sender,
            EventArgs e
            )
        {
            // As with the alert handlers, only a null screen is skipped before the drawings dialog
            // is requested.
            if (chartCenter.ActiveChartScreen != null)
            {
                chartCenter.ActiveChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.ShowMyDrawingsDialog();
            }
        }


        #endregion

        #region chart option

        public void MBI_Properties_Click(
            object sender,
            EventArgs e
            )
        {
            // The try block stops any exception from the properties form from reaching the event
            // caller; the exception is logged instead.
            try
            {
                if (chartCenter.ActiveChartScreen != null && !
                chartCenter.ActiveChartScreen.IsDisposed)
                {
                    // Passes false to ShowPropertiesForm. The other indicator calls in this file
                    // pass a name instead.
                    chartCenter.ActiveChartScreen.tickerChartControl.TickerChartControl_Indicators.ShowPropertiesForm(false);
                }
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }




        #endregion



        /// <summary>
        /// Handles the Click event of the MBI_PaperTradingProperties control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void MBI_PaperTradingProperties_Click(object sender, EventArgs e)
        {
            // Does not check the active screen. chartCenter and a fixed string are handed to the
            // paper-trading service singleton.
            PaperTradingService.Instance.OpenSettings(chartCenter, "PaperTradingMenuItem");
        }

        public void MBI_AddExtraSpace_Click(
            object sender,
            EventArgs e
            )
        {
            // This is a three-way test: toolbar item, context-menu sub-item, or neither. A sender
            // of any other type writes no log entry at all, unlike the indicator handlers, whose
            // else branch always logs.
            if (sender is FlatToolbarItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ToolbarClick_AddExtraSpace, "", "");
            }
            else if (sender is FlatContextMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ContextMenu_AddExtraSpace, "", "");
            }

            // Exceptions from expanding the chart are logged here and not rethrown.
            try
            {
                if (chartCenter.ActiveChartScreen != null && !
            chartCenter.ActiveChartScreen.IsDisposed)
                {
                    // The original sender and event arguments are passed through to ExpandChart.
                    chartCenter.ActiveChartScreen.tickerChartControl.ExpandChart(sender, e);
                }
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        public void MBI_RemoveExtraSpace_Click(
            object sender,
            EventArgs e
            )
        {
            // Mirrors the add-space handler but uses the ShrinkChart log types, with the same
            // no-log case for other senders.
            if (sender is FlatToolbarItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ToolbarClick_ShrinkChart, "", "");
            }
            else if (sender is FlatContextMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ContextMenu_ShrinkChart, "", "");
            }

            try
            {
                if (chartCenter.ActiveChartScreen != null && !
            chartCenter.ActiveChartScreen.IsDisposed)
                {
                    // ShrinkChart receives the original sender and event arguments, as ExpandChart
                    // does.
                    chartCenter.ActiveChartScreen.tickerChartControl.ShrinkChart(sender, e);
                }
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        public void MBI_ObjectTree_Click(
            object sender,
            EventArgs e
            )
        {
            // Uses the same three-way sender test; a sender of any other type is not logged.
            if (sender is FlatToolbarItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ToolbarClick_ObjectTreeProperties, "", "");
            }
            else if (sender is FlatContextMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ContextMenu_ObjectTreeProperties, "", "");
            }

            if (chartCenter.ActiveChartScreen != null && !
            chartCenter.ActiveChartScreen.IsDisposed)
            {
                // A new dialog is built on each click and bound to the screen that is active at
                // that moment.
                ObjectTreePropertiesDialog objectTreeProperties = new ObjectTreePropertiesDialog(
                    chartCenter.ActiveChartScreen
                    );

                // ShowDialog opens the dialog modally with chartCenter as its owner, and this
                // handler blocks until the dialog closes.
                objectTreeProperties.ShowDialog(chartCenter);
            }
        }

        #region custom indicator

        public void MBI_IndicatorBuilder_Click(
            object sender,
            EventArgs e
            )
        {
            // Always calls OpenIndicatorBuilder with an empty string, whatever the sender.
            OpenIndicatorBuilder("");
        }
   
        #endregion

        public void MBI_AlertsCenter_Click(
            object sender,
            EventArgs e
            )
        {
            // The same toolbar-or-context-menu logging applies; other senders are not logged.
            if (sender is FlatToolbarItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ToolbarClick_AlertsManager, "", "");
            }
            else if (sender is FlatContextMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ContextMenu_AlertsManager, "", "");
            }

            // Shows the shared AlertsCenterDialog.Instance modally, owned by chartCenter. No
            // active screen is required, so it opens even when no chart is live.
            AlertsCenterDialog.Instance.ShowDialog(chartCenter);
        }

        #endregion
        #endregion
    }
}
