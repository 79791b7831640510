/*
 * Handles the chart screen's menu and toolbar commands: chart display options, the floating
 * chart-values and data-box panels, refresh, picture and print, comparison indicators, the company
 * summary bar and technical drawings. A typical handler inverts one flag and copies the new value
 * both to the chart control (or its ChartControlProperties) and to the matching toolbar button, so
 * the two show the same state. It then logs an enable or disable action with the server logger.
 * Settings stored in ChartControlProperties are followed by ReloadChartProperties, and by
 * NeedRedraw on the inner chart window where the picture must change at once. The two floating
 * panels are built once, hosted as child controls of this screen, and then shown or hidden by
 * z-order, with their visibility saved in _ChartLiveProperties. Many handlers catch exceptions and
 * pass them to the server logger so they do not reach the user.
 */
#region   using directives

using System;
using System.Drawing;
using System.Windows.Forms;

using ChartControl4;

using Common;
using Common.Market;
using Common.ServerLogger;
using Common.SessionTradingHours;

using Microsoft.VisualBasic.CompilerServices;


using FenvoVo;
using FenvoVo.Menu.ContextMenu;




using TickerChartInd;

using TickerChartLib;
using RalreVel.TickerDrawing.TechnicalDrawing;

using TickerChartLive.Services.Announcements;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.TechnicalDrawing;
using TickerChartLive.Views.Dialogs.ObjectTree;

using TickerChartLive_Properties;


using MiveDex;



using Newtonsoft.Json;

using NDde.Client;
#endregion

namespace TickerChartLive.Views.Screens.Chart
{
	    public partial class ChartLiveScreen : ChartScreen, IChartCustomIntervals {

        #region Windows Event Handlers

        #region Tools Menu

        /// <summary>
        /// Toggles chart dragging. Here the toolbar button holds the state: it is inverted first
        /// and then copied into AllowChartDrag. ReloadChartProperties is called before the cursor
        /// is applied again, so the control works from the new value.
        /// </summary>
        private void MBI_MoveChart_Click( System.Object sender,  System.EventArgs e)
		{
			try
			{
				    Toolbar_AdvanceOptions_MoveChart.Checked = ! Toolbar_AdvanceOptions_MoveChart.Checked;
				    if (Toolbar_AdvanceOptions_MoveChart.Checked)
				    {
					    ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsVisibilityEnableMoveChart,"","");
				    }
				    else
				    {
					    ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsVisibilityDisableMoveChart, "", "");

                }
				    tickerChartControl.AllowChartDrag = Toolbar_AdvanceOptions_MoveChart.Checked;
				    tickerChartControl.ReloadChartProperties();

                // The default cursor follows the new state: the move cursor when dragging was
                // switched on, the arrow when it was switched off.
                tickerChartControl.ApplyCurrentCursor(ChartCursor.Default);
			    
			}
			catch( Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}


		/// <summary>
		/// Does nothing once the screen is disposed. Unlike the move-chart handler, ShowPriceLine
		/// on the control is inverted first and the button is set from it, so the button always
		/// reflects the control's value. Only a redraw follows. No ReloadChartProperties is called,
		/// because the flag is set directly on the control.
		/// </summary>
		private void MBI_PriceLine_Click( System.Object sender,  System.EventArgs e)
		{
			
			if(!IsDisposed)
			{
				tickerChartControl.ShowPriceLine = ! tickerChartControl.ShowPriceLine;
				tickerChartControl.ChartWinControl1.NeedRedraw();
				Toolbar_AdvanceOptions_PriceLine.Checked = tickerChartControl.ShowPriceLine;
				if ( Toolbar_AdvanceOptions_PriceLine.Checked)
				{
					ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsVisibilityEnablePriceLine,"","");
				}
				else
				{
					    ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsVisibilityDisablePriceLine, "", "");
				}
			}
			
		}

		/// <summary>
		/// Inverts Show_Session_Breaks in the chart properties. ReloadChartProperties runs before
		/// NeedRedraw, so the repaint uses the reloaded settings. The button and the log entry then
		/// follow the property's new value.
		/// </summary>
		private void MBI_SessionBreaks_Click( System.Object sender,  System.EventArgs e)
		{
			if(!IsDisposed)
			{
				tickerChartControl.ChartControlProperties.Show_Session_Breaks = ! tickerChartControl.ChartControlProperties.Show_Session_Breaks;
				tickerChartControl.ReloadChartProperties();
				tickerChartControl.ChartWinControl1.NeedRedraw();
				Toolbar_AdvanceOptions_SessionBreaks.Checked = tickerChartControl.ChartControlProperties.Show_Session_Breaks;
				if ( Toolbar_AdvanceOptions_SessionBreaks.Checked)
				{
					ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsVisibilityEnableSessionBreaks,"","");
				}
				else
				{
					    ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsVisibilityDisableSessionBreaks, "", "");
				}
			}
			
		}

		/// <summary>
		/// Switches between the two session types: Normal becomes Extended, and any other value
		/// becomes Normal. For example, from Normal the property becomes Extended and the button is
		/// checked; from Extended it returns to Normal and the button is cleared. After the
		/// properties are reloaded, UpdateChartData runs, so the chart data is refreshed as well as
		/// redrawn.
		/// </summary>
		private void MBI_ExtendedSession_Click( System.Object sender,  System.EventArgs e)
		{
			if(IsDisposed)
				return;
			
			tickerChartControl.ChartControlProperties.TradingSessionType = (tickerChartControl.ChartControlProperties.TradingSessionType == MarketTradingSessionType.Normal ? MarketTradingSessionType.Extended: MarketTradingSessionType.Normal);
			tickerChartControl.ReloadChartProperties();
			UpdateChartData();
			Toolbar_AdvanceOptions_ExtendedSession.Checked =(tickerChartControl.ChartControlProperties.TradingSessionType == MarketTradingSessionType.Extended);
			if ( Toolbar_AdvanceOptions_ExtendedSession.Checked)
			{
			    	ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsVisibilityEnableExtendedSession,"","");
			    }
			else
			{
			    ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsVisibilityDisableExtendedSession,"","");

                }
		}

		/// <summary>
		/// Same pattern as session breaks, applied to Show_Year_Breaks: invert the property, reload
		/// the properties, redraw, mirror the value on the button, then log by the new value.
		/// </summary>
		private void MBI_YearBreaks_Click( System.Object sender,  System.EventArgs e)
		{
			if(!IsDisposed)
			{
				tickerChartControl.ChartControlProperties.Show_Year_Breaks = ! tickerChartControl.ChartControlProperties.Show_Year_Breaks;
				tickerChartControl.ReloadChartProperties();
				tickerChartControl.ChartWinControl1.NeedRedraw();
				Toolbar_AdvanceOptions_YearBreaks.Checked = tickerChartControl.ChartControlProperties.Show_Year_Breaks;
				if ( Toolbar_AdvanceOptions_YearBreaks.Checked)
				{
					    ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsVisibilityEnableYearBreaks,"","");
				}
				else
				{
					    ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsVisibilityDisableYearBreaks, "", "");
				}
			}
			
		}

		/// <summary>
		/// The toolbar button holds the state: it is inverted first and copied into the
		/// announcements option. Turning it on asks the announcement service for the current
		/// symbol's announcements and passes this screen. Turning it off fetches nothing: it
		/// re-plots the chart's annotations and redraws.
		/// </summary>
		private void MBI_ShowCompanyAnnouncement_Click( System.Object sender,  System.EventArgs e)
		{
			try
			{
				if(IsDisposed)
					return;
					
				Toolbar_AdvanceOptions_ShowCompanyAnnouncement.Checked = ! Toolbar_AdvanceOptions_ShowCompanyAnnouncement.Checked;
				tickerChartControl.ChartControlProperties.Chart_Options_ShowAnnouncementsAnnoutation = Toolbar_AdvanceOptions_ShowCompanyAnnouncement.Checked;
				if ( Toolbar_AdvanceOptions_ShowCompanyAnnouncement.Checked)
				{
					ChartAnnouncementsService.Instance.GetCompanyAnnouncements(CompanySymbol, this);
					    ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsVisibilityEnableCompanyAnnouncement, "", "");
				}
				else
				{
					tickerChartControl.Annotations.PlotAnnotationToChart();
					tickerChartControl.ChartWinControl1.NeedRedraw();
					        ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsVisibilityDisableCompanyAnnouncement, "", "");
				}
			}
			catch( Exception ex)
			{
				ServerLogger.Instance.LogError(ex);

            }
		}

		/// <summary>
		/// The log call sits outside the try, so the action is recorded before the drawing tool
		/// starts, even if starting it throws. The candle-count drawing goes through the common
		/// technical-drawing entry with no bitmap.
		/// </summary>
		private void MBI_MeasureCandle_Click( System.Object sender,  System.EventArgs e)
		{
		    ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsVisibilityMeasureCandle, "", "");
			try
			{
                MBI_TechnicalDrawings_Click(typeof(CountCandlesObject), "technicalDrawingtoconnectdrawingobjectsswith]InitializeDrawingObjectsMethod".Decode(), null);
			}
			catch( Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// The screen's IsMarketDepthAnnotationShown flag holds the state. It is inverted, it
		/// decides whether the market-depth annotation is shown or hidden, and then the button and
		/// the log entry follow it.
		/// </summary>
		private void MBI_ShowHideMarketDepth_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				IsMarketDepthAnnotationShown = !IsMarketDepthAnnotationShown;

				if (IsMarketDepthAnnotationShown)
				{
					ShowMarketDepthAnnotation();
				}
				else
				{
					HideMarketDepthAnnotation();
				}

				Toolbar_AdvanceOptions_ShowHideMarketDepth.Checked = IsMarketDepthAnnotationShown;

				if (Toolbar_AdvanceOptions_ShowHideMarketDepth.Checked)
				{
					ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsVisibilityEnableMarketDepthToolTip, "", "");
				}
				else
				{
					ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsVisibilityDisableMarketDepthToolTip, "", "");
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// This handler and the three after it only invert a screen property. They do no logging,
		/// redraw or exception handling themselves.
		/// </summary>
		private void MBI_ShowHideTradingPositions_Click(System.Object sender, System.EventArgs e)
		{
			IsPositionsShown = !IsPositionsShown;
		}

		private void MBI_ShowHideTradingOrders_Click(System.Object sender, System.EventArgs e)
		{
			IsOrdersShown = !IsOrdersShown;
		}

		private void MBI_ShowHideTradingTransactions_Click(System.Object sender, System.EventArgs e)
		{
			IsTransactionShown = !IsTransactionShown;
		}

		private void MBI_ShowHideSmartOrders_Click( System.Object sender,  System.EventArgs e)
		{
			IsSmartOrdersOnChartShown = ! IsSmartOrdersOnChartShown;
		}

		/// <summary>
		/// The log type is chosen from the button's state before the toggle, so a checked button
		/// logs Disable. After that, ShowOverlayVolume on the control is inverted and the button is
		/// set from it.
		/// </summary>
		private void MBI_Volume_Click( System.Object sender,  System.EventArgs e)
		{
			try
			{
				if ( Toolbar_AdvanceOptions_OverlayVolume.Checked)
				{
					    ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsVisibilityDisableOverlayVolume,"","");
				}
				else
				{
					    ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsVisibilityEnableOverlayVolume, "", "");
				}
				tickerChartControl.ShowOverlayVolume = ! tickerChartControl.ShowOverlayVolume;
				Toolbar_AdvanceOptions_OverlayVolume.Checked = tickerChartControl.ShowOverlayVolume;
			}
			catch( Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		#endregion

		#region Preview Menu

		/// <summary>
		/// Toggles the floating chart-values panel using the button's current state. When the
		/// button is unchecked, the panel is built if it was never built, placed and brought to
		/// front. When the button is checked, the panel is sent behind the chart instead of closed,
		/// so the same instance is reused the next time it is shown.
		/// </summary>
		private void MBI_ChartValues_Click( System.Object sender,  System.EventArgs e)
		{
			ServerLogger.Instance.LogAction(ServerLogMessageType.WindowsMenuChartValues,"","");
			try
			{
				if(!Toolbar_ValuesScreen.Checked)
				{
					//Create Chart Values Form for the first time
					if(_ChartValuesScreen == null || _ChartValuesScreen.IsDisposed)
					{
						if(_ChartValuesScreen == null)
						{
							_ChartValuesScreen = new ChartControl4.ChartValuesForm();
							// The panel's hide event is routed to MBI_ChartValuesScreen_Hide,
							// which clears the button and the saved visibility when the panel
							// hides itself.
							_ChartValuesScreen.ChartValuesScreenHide +=new ChartControl4.ChartValuesForm.ChartValuesScreenHideEventHandler(this.MBI_ChartValuesScreen_Hide);
							_ChartValuesScreen.ChartControl = tickerChartControl.ChartWinControl1;
							// After Show, setting TopLevel to false and adding the form to
							// Controls makes the panel a child control of this screen rather than
							// a separate window.
							_ChartValuesScreen.Show();
							_ChartValuesScreen.TopLevel=false;
							Controls.Add(_ChartValuesScreen);
						}
						// A saved location is used only when both coordinates are at least 1.
						// Otherwise, for example with a location of (0,0) that was never saved,
						// the panel goes to (5,40).
						if(_ChartLiveProperties.ChartValuesScreenLocation.X>=1 && _ChartLiveProperties.ChartValuesScreenLocation.Y>=1)
							_ChartValuesScreen.Location = _ChartLiveProperties.ChartValuesScreenLocation;
						else
							_ChartValuesScreen.Location = new Point(5,40);

						// The saved size applies only when both width and height are positive.
						// Otherwise the form keeps its own size.
						if( _ChartLiveProperties.ChartValuesScreenSize.Width>0 && _ChartLiveProperties.ChartValuesScreenSize.Height>0)
							_ChartValuesScreen.Size = _ChartLiveProperties.ChartValuesScreenSize;
					}

					//show the chart values


					_ChartValuesScreen.BringToFront();
					Toolbar_ValuesScreen.Checked = true;
				}
				else
				{
					if(_ChartValuesScreen!=null && !_ChartValuesScreen.IsDisposed)
					{
						_ChartValuesScreen.SendToBack();
					}
					Toolbar_ValuesScreen.Checked = false;
				}

				// Saves the final button state on both branches, so the stored visibility always
				// matches what the toolbar shows.
				_ChartLiveProperties.ChartValuesScreenVisible = Toolbar_ValuesScreen.Checked;
			}
			catch( Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Runs when the panel hides itself. The panel is sent behind instead of closed, and the
		/// button and saved visibility are cleared to match.
		/// </summary>
		private void MBI_ChartValuesScreen_Hide(object sender, EventArgs e)
		{
			try
			{
				_ChartValuesScreen.SendToBack();
				Toolbar_ValuesScreen.Checked = false;
				_ChartLiveProperties.ChartValuesScreenVisible = false;
			}
			catch( Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Uses the same build-once, z-order show and hide scheme as the chart-values panel, with
		/// two additions. The box forwards copy-data requests to DataBoxScreen_CopyDataReuested,
		/// and RefreshData is called each time the box is brought to front.
		/// </summary>
		private void MBI_DataBox_Click( System.Object sender,  System.EventArgs e)
		{
			ServerLogger.Instance.LogAction(ServerLogMessageType.WindowsMenuDataBos,"","");
			try
			{
				if(! Toolbar_DataBoxScreen.Checked )
				{
					//Create DataBoxForm for the first time
					if(_DataBoxScreen == null || _DataBoxScreen.IsDisposed)
					{
						if(_DataBoxScreen == null)
						{
							_DataBoxScreen = new ChartControl4.DataBoxForm();
							_DataBoxScreen.CopyDataRequested += DataBoxScreen_CopyDataReuested;
							_DataBoxScreen.DataBoxScreenHide +=new ChartControl4.DataBoxForm.DataBoxScreenHideEventHandler(this.MBI_DataBoxScreen_Hide);
							_DataBoxScreen.ChartControl = tickerChartControl.ChartWinControl1;
							_DataBoxScreen.Show();
							_DataBoxScreen.TopLevel=false;
							Controls.Add(_DataBoxScreen);
						}
						// Same placement rule as the chart-values panel: the saved location is
						// used only when both coordinates are at least 1, otherwise (5,40) is
						// used; a saved size is used only when both dimensions are positive.
						if(_ChartLiveProperties.DataBoxScreenLocation.X>=1 && _ChartLiveProperties.DataBoxScreenLocation.Y>=1)
							_DataBoxScreen.Location = _ChartLiveProperties.DataBoxScreenLocation;
						else
							_DataBoxScreen.Location = new Point(5,40);


						if( _ChartLiveProperties.DataBoxScreenSize.Width>0 && _ChartLiveProperties.DataBoxScreenSize.Height>0)
							_DataBoxScreen.Size = _ChartLiveProperties.DataBoxScreenSize;
					}


					_DataBoxScreen.BringToFront();
					_DataBoxScreen.RefreshData();
					Toolbar_DataBoxScreen.Checked = true;
				}
				else
				{
					if(_DataBoxScreen!=null && !_DataBoxScreen.IsDisposed)
					{
						_DataBoxScreen.SendToBack();
					}
					Toolbar_DataBoxScreen.Checked = false;
				}

				// Saves the final button state on both branches, so the stored data-box visibility
				// matches the toolbar.
				_ChartLiveProperties.DataBoxScreenVisible = Toolbar_DataBoxScreen.Checked;
			}
			catch( Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Runs when the data box hides itself. It is sent behind, and the button and saved
		/// visibility are cleared so the next click shows it again.
		/// </summary>
		private void MBI_DataBoxScreen_Hide(object sender, EventArgs e)
		{
			try
			{
				_DataBoxScreen.SendToBack();
				Toolbar_DataBoxScreen.Checked = false;
				_ChartLiveProperties.DataBoxScreenVisible = false;
			}
			catch( Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		#endregion

		#region Settings Menu

		/// <summary>
		/// Logs the action and then resets the chart through ResetChart. Any exception is logged
		/// instead of shown.
		/// </summary>
		private void MBI_RefreshChart_Click( System.Object sender,  System.EventArgs e)
		{
			try
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsSettings,"","");
				ResetChart();
			}
			catch( Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// This handler and the print handler log their action inside the try and then call a
		/// screen method. An exception from that work is sent to the server logger.
		/// </summary>
		private void MBI_SaveChartAsPicture_Click( System.Object sender,  System.EventArgs e)
		{
			try
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsSaveAsPicture,"","");
				SaveChartAsPicture();
			}
			catch( Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void MBI_PrintChart_Click( System.Object sender,  System.EventArgs e)
		{
			try
			{
				    ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsPrint, "", "");
                Print();
			}
			catch( Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		#endregion

		#region Indicator Menu

		/// <summary>
		/// Feature authorization is checked before anything else. If it is denied, the reason
		/// returned by IsAuthorized is shown to the user and nothing is logged or added. If it is
		/// granted, the action is logged and the comparison indicator is passed to the indicators
		/// component.
		/// </summary>
		private void MBI_CompareWithGeneralIndex_Click( System.Object sender,  System.EventArgs e)
		{

            const FeatureType fingerprint = FeatureType.Chart_Indicator_ComparisonGeneral;
            UnAuthorizedFeatureReason reason;
            bool res = AuthorizationService.Instance.IsAuthorized(fingerprint, out reason);
            if (!res)
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(fingerprint, this, reason);
                return;
            }

            try
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsIndicatorComparisonGeneral,"","");
				tickerChartControl.TickerChartControl_Indicators.AddIndicatorDetectAreaAndShowPropertiesWindows("TickCompare".Decode());
			}
			catch( Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Same authorize-then-add pattern, checked against the company-index comparison feature.
		/// </summary>
		private void MBI_CompareWithCompanyIndex_Click( System.Object sender,  System.EventArgs e)
		{
            const FeatureType fingerprint = FeatureType.Chart_Indicator_ComparisonCompanyIndex;
            UnAuthorizedFeatureReason reason;
            bool res = AuthorizationService.Instance.IsAuthorized(fingerprint, out reason);
            if (!res)
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(fingerprint, this, reason);
                return;
            }

            try
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsIndicatorComparisonCompanyIndex,"","");
                tickerChartControl.TickerChartControl_Indicators.AddIndicatorDetectAreaAndShowPropertiesWindows("TickCompare".Decode());
            }
            catch( Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Same authorize-then-add pattern, checked against the sector-index comparison feature.
		/// </summary>
		private void MBI_CompareWithSectorIndex_Click( System.Object sender,  System.EventArgs e)
		{
            const FeatureType fingerprint = FeatureType.Chart_Indicator_ComparisonSectorIndex;
            UnAuthorizedFeatureReason reason;
            bool res = AuthorizationService.Instance.IsAuthorized(fingerprint, out reason);
            if (!res)
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(fingerprint, this, reason);
                return;
            }

            try
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsIndicatorComparisonSectorIndex,"","");
                tickerChartControl.TickerChartControl_Indicators.AddIndicatorDetectAreaAndShowPropertiesWindows("TickCompare".Decode());
			}
			catch( Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

        /// <summary>
        /// Picking a company switches the chart to its symbol and reloads the data. Auto-linked
        /// screens are then notified with this screen and the symbol. The symbol is assigned first
        /// so that the linked-screen update receives the new value.
        /// </summary>
        private void MBI_AutoCompleteTextBox_ItemSelected(CompanyRowInfo company)
        {
            CompanySymbol = company.Symbol;
            UpdateChartData();
            Services.ApplicationsSharedMethods.TcAppSharedMethods.UpdateAutoLinkedScreen(new object[] { this, CompanySymbol });
        }

        #endregion

    



        #region ShowHideCompanySummary 
        //Request show/hide company summary bar
        private void MBI_ShowCompanySummaryBar_Click(object sender, EventArgs eventArgs)
        {
            try
            {
                // The summary bar's property holds the state. The bar control's visibility follows
                // it, and the log type is chosen from that new visibility.
                ChartControlProperties.ShowCompanySummaryBar = !ChartControlProperties.ShowCompanySummaryBar;
                companySummaryBarControl.Visible = ChartControlProperties.ShowCompanySummaryBar;
                if (companySummaryBarControl.Visible)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsSummaryDisplayShow, nameof(MBI_ShowCompanySummaryBar_Click), "");
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsSummaryDisplayHide, nameof(MBI_ShowCompanySummaryBar_Click), "");
                }
                // ResetChart runs on both branches, after the bar's visibility has changed.
                ResetChart();
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }


        #endregion


        #endregion

        #region Technical Drwings Events
        /// <summary>
        /// Common entry for starting a drawing tool. It logs the drawing type's name, then passes
        /// the type, init method name, bitmap and optional tag to AddTechnicalDrawing. If the
        /// drawings component is in remove-on-click mode at that point, EraseDrawings is called
        /// after the drawing has been added.
        /// </summary>
        private void MBI_TechnicalDrawings_Click(Type obj, String initMethod, Bitmap drawingBitmap, string tag = null) {
            try {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsTechDrawingsDrawingsSelected, obj.Name, "");

                AddTechnicalDrawing(obj, initMethod, drawingBitmap, tag);
                if (tickerChartControl.TickerChartControl_TechnicalDrawings.RemoveOnClick) {
                    EraseDrawings();
                }
            } catch (Exception ex) {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Logs the keep-drawing action and calls KeepDrawing. Any exception is sent to the server
        /// logger.
        /// </summary>
        private void MBI_KeepDrawing_Click( System.Object sender,  System.EventArgs e)
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsTechDrawingsDrawingsKeepDrawing,"","");
                KeepDrawing();
            }
            catch( Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The LockDrawings flag on the drawings toolbar control is inverted and copied to
        /// DrawingsLocked on the chart's drawings component. No log entry is written for this
        /// toggle.
        /// </summary>
        private void MBI_LockDrawing_Click( System.Object sender,  System.EventArgs e)
        {
            try
            {
                _TechnicalDrawingsToolbarControl.LockDrawings = !_TechnicalDrawingsToolbarControl.LockDrawings;
                tickerChartControl.TickerChartControl_TechnicalDrawings.DrawingsLocked =  _TechnicalDrawingsToolbarControl.LockDrawings;
            }
            catch( Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Logs and then calls HideDrawing. There is no try here, so an exception from HideDrawing
        /// propagates to the caller.
        /// </summary>
        private void MBI_HideDrawing_Click( System.Object sender,  System.EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsTechDrawingsDrawingsHide,"","");
            HideDrawing();
        }

        /// <summary>
        /// Before the current operation is cancelled, remove-on-click mode is passed to
        /// EraseDrawings and the keep-drawing lock is passed to KeepDrawing, each only when its
        /// flag is set. CancelCurrentDrawingOperation is called last, after both checks.
        /// </summary>
        private void MBI_CancelDrawingOperation_Click( System.Object sender,  System.EventArgs e)
        {
            try
            {
                if (tickerChartControl.TickerChartControl_TechnicalDrawings.RemoveOnClick)
                {
                    EraseDrawings();
                }
                if (tickerChartControl.TickerChartControl_TechnicalDrawings.TechnicalDrawing_LockDrawing)
                {
                    KeepDrawing();
                }

                tickerChartControl.TickerChartControl_TechnicalDrawings.CancelCurrentDrawingOperation();
            }
            catch( Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Logs first. It then returns without a prompt when there are no drawing objects.
        /// Otherwise all drawings are removed only if the user answers Yes to the translated
        /// question.
        /// </summary>
        private void MBI_RemoveDrawings_Click( System.Object sender,  System.EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsTechDrawingsDrawingsRemove,"","");
            if(tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.Objects.Count == 0)
                return;

            if( FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("QuestionMessageReallyWantToDeleteTech".Decode(), 0), "", TcTextTranslation.ArabizingFormText("TechnicalDrawingsVisibilityRemoveDrawings".Decode(), 30)), this) != DialogResult.Yes)
                return;

            RemoveAllDrawings();
        }

        /// <summary>
        /// Same log, empty-check and confirm sequence as removing drawings, counted and removed
        /// through the indicators component.
        /// </summary>
        private void MBI_RemoveIndicators_Click( System.Object sender,  System.EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsTechDrawingsDrawingsRemoveAllIndicator,"","");
            if(tickerChartControl.TickerChartControl_Indicators.GetIndicatorsCount() == 0)
                return;

            if( FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("TechincalDrawingSubToolBarReallyWantToDeleteTechDoudrit".Decode(), 0), "", TcTextTranslation.ArabizingFormText("TechincalDrawingSubToolBarRibbonShowIndicator".Decode(), 103)), this) != DialogResult.Yes)
                return;

            RemoveAllIndicators();
        }

        private void MBI_RemoveDrawingsAndIndicators_Click( System.Object sender,  System.EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsTechDrawingsDrawingsRemoveAll,"","");
            // The sum is zero only when there are no indicators and no drawings, so the prompt
            // appears if either exists. For example, 2 indicators and 0 drawings still lead to the
            // question.
            if(tickerChartControl.TickerChartControl_Indicators.GetIndicatorsCount() + tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.Objects.Count == 0)
                return;

            if( FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("TechnicalDrawingsSubLanguageDeleteAllTech".Decode(), 0), "", TcTextTranslation.ArabizingFormText("TechincalDrawingSubToolBarRibbonShowIndicator".Decode(), 104)), this) != DialogResult.Yes)
                return;

            // After a Yes, drawings are removed first and then indicators.
            RemoveAllDrawings();
            RemoveAllIndicators();

        }

        /// <summary>
        /// Opens the object tree dialog modally, with this screen as both its constructor argument
        /// and its owner. The handler does not return until the dialog closes.
        /// </summary>
        private void MBI_objectTree_Click( System.Object sender,  System.EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsTechDrawingsDrawingsObjectsTree,"","");
            ObjectTreePropertiesDialog objectTreePropertiesDialog = new ObjectTreePropertiesDialog(this);
            objectTreePropertiesDialog.ShowDialog(this);
        }
        /// <summary>
        /// Logs the erase action and calls EraseDrawings, the same method used by the drawing-start
        /// and cancel handlers.
        /// </summary>
        private void MBI_EraseDrawings_Click( System.Object sender,  System.EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsTechDrawingsDrawingsErase,"","");
            EraseDrawings();
        }

        /// <summary>
        /// The magnet flag is inverted on the drawings toolbar control and copied to the chart
        /// control. The log entry is then chosen from the new value.
        /// </summary>
        private void MBI_Magnet_Click( System.Object sender,  System.EventArgs e)
        {
            _TechnicalDrawingsToolbarControl.MagnetActive = ! _TechnicalDrawingsToolbarControl.MagnetActive;
            tickerChartControl.MagnetActive = _TechnicalDrawingsToolbarControl.MagnetActive;
            if(_TechnicalDrawingsToolbarControl.MagnetActive)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsTechDrawingsDrawingsMagnetActive,"","");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsTechDrawingsDrawingsMagnetInactive,"","");
            }
        }

        /// <summary>
        /// Same toggle pattern as the magnet: the crosshair flag is inverted on the toolbar
        /// control, copied to Chart_CrossHair, and logged as active or inactive from the new value.
        /// </summary>
        private void MBI_CrossHair_Click( System.Object sender,  System.EventArgs e)
        {
            _TechnicalDrawingsToolbarControl.CrossHair = ! _TechnicalDrawingsToolbarControl.CrossHair;
            tickerChartControl.Chart_CrossHair = _TechnicalDrawingsToolbarControl.CrossHair;
            if(_TechnicalDrawingsToolbarControl.CrossHair)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsTechDrawingsDrawingsCrossHairActive,"","");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ToolsTechDrawingsDrawingsCrossHairInactive,"","");
            }
        }

        #endregion


      

    }
}
