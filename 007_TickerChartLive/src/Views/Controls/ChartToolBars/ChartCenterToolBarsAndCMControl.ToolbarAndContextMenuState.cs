/*
 * Handles the chart center's toolbar and context-menu commands and keeps their check, enabled and
 * caption state in step with the active chart screen. Command handlers act through
 * chartCenter.ActiveChartScreen and its tickerChartControl, or delegate page and indicator work to
 * chartCenter. Event handlers raised by the chart afterwards read values back from that screen
 * into chartCenterToolbar, so the toolbar reflects whichever screen is active.
 * HandleContextMenuItemsState refreshes the main context menu from the same screen and then calls
 * one helper per submenu. The dataBoxForm, searchChartForm and collectHarmonicsForm fields are
 * shared with the rest of the class and are refreshed after each data update.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

using Common;
using Common.ServerLogger;

using ChartControl4;
using ChartControl4.RecognitionEngine;

using TickerChartLib;
using ObtaRia;

using TickerChartLive.Views.Dailogs.Chart;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.ChartPeriods;
using TickerChartLive.Services.ChartIndicators;
using TickerChartLive.Services.ChartSignature;

namespace TickerChartLive.Views.Controls.ChartToolBars {
	public partial class ChartCenterToolBarsAndCMControl {

		#region *** For Toolbar	***

		#region *** File	***

		/// <summary>
		/// Ends the drawing operation in progress on the active screen. Before the cancel, it calls
		/// EraseDrawings if remove-on-click is set and KeepDrawing if lock-drawing is set. The two
		/// flags are checked independently, so both calls can run.
		/// </summary>
		public void MBI_CancelDrawingOperation_Click(object sender, EventArgs e) {
			if(chartCenter.ActiveChartScreen!=null){
				if(chartCenter.ActiveChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.RemoveOnClick) {
					this.EraseDrawings();
				}
				if(chartCenter.ActiveChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.TechnicalDrawing_LockDrawing) {
					this.KeepDrawing();
				}
				chartCenter.ActiveChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.CancelCurrentDrawingOperation();
			}
		}

		/// <summary>
		/// Lets the user pick a chart file with the open dialog and opens it in the chart center.
		/// The dialog starts in the remembered MdiChartDir and falls back to the desktop when that
		/// setting is null or empty.
		/// </summary>
		public void MBI_ChartFromFile_Click(object sender, EventArgs e) {
			string oldPath = null;
			string strName = TcTextTranslation.ArabizingFormText(TextResourceKeys.Text_CaptionOpenICHRFile, 113);
			string strFilterPreString = string.Format(TextResourceKeys.Text_OPenFileDialogFilter_ICHRFile, FilesPaths.ICHR_EXTENSION);
			string strStartPath = AppConfiguration.GetInstance.MdiChartDir;
			if (string.IsNullOrEmpty(strStartPath)) strStartPath = FilesPaths.UserDeskTopPath;
			// The handler stops silently if the dialog is cancelled. It also stops if the chosen
			// file no longer exists or its extension does not match.
			if (!FileUtils.TryOpenFileUsingOpenFileDialog(chartCenter, strName, strStartPath, strFilterPreString, out oldPath)) return;
			FileInfo _nFI = new FileInfo(oldPath);
			if (!_nFI.Exists) return;
			// FileInfo.Extension includes the leading dot and is compared with != against
			// ICHR_EXTENSION, so the case must match exactly.
			if (_nFI.Extension != (FilesPaths.ICHR_EXTENSION)) return;
			chartCenterToolbar.mbiToolbarChartExtra.HideDropDown();
			// The folder is remembered only after the file has passed every check, so a rejected
			// pick leaves the start folder unchanged. For example, choosing a file in C:\Charts
			// stores C:\Charts for the next dialog.
			AppConfiguration.GetInstance.MdiChartDir = Path.GetDirectoryName(oldPath);
			chartCenter.OpenICHRFile(oldPath);
		}

		public void MBI_NewDrawingPage_Click(object sender, EventArgs e) {
			// Logs the action with empty detail strings before the new page is created.
			ServerLogger.Instance.LogAction(ServerLogMessageType.NEW_CHART_CENTER,String.Empty,String.Empty);
			chartCenter.NewChartCenterPage();
		}

		/// <summary>
		/// Any exception from opening a page is logged here and does not propagate out of the menu
		/// event.
		/// </summary>
		public void MBI_OpenDrawingPage_Click(object sender, EventArgs e) {
			try {
				chartCenter.OpenChartCenterPage();
			} catch (Exception ex) {
				ServerLogger.Instance.LogError(ex);
			}
		}

		public void MBI_SaveDrawingPage_Click(object sender, EventArgs e) {
			ServerLogger.Instance.LogAction(ServerLogMessageType.SAVE_CHART_CENTER,String.Empty,String.Empty);
			chartCenter.SaveChartCenterPage();
		}

		public void MBI_SaveAsDrawingsPage_Click(object sender, EventArgs e) {
			ServerLogger.Instance.LogAction(ServerLogMessageType.SAVE_AS_CHART_CENTER,String.Empty,String.Empty);
			chartCenter.SaveAsChartCenterPage();
		}

		#endregion	// File

		#region *** Template	***

		public void MBI_ChartTemplateLastLoaded_Click(object sender, EventArgs e) {
			// Does nothing when no screen is active or the active screen is disposed. Otherwise it
			// forwards the same sender and arguments to the screen's own handler.
			if (chartCenter.ActiveChartScreen == null || chartCenter.ActiveChartScreen.IsDisposed) return;
			chartCenter.ActiveChartScreen.MBI_ChartTemplateLastLoaded_Click(sender, e);
		}

		#endregion	// Template

		#region *** Tools	***

		/// <summary>
		/// Undoes one change on the active screen. It then recomputes both toolbar buttons from the
		/// control, so after an undo the Redo button becomes enabled and Undo stays enabled only
		/// while more history remains.
		/// </summary>
		public void MBI_UndoChanges_Click(object sender, EventArgs e) {
			if(chartCenter.ActiveChartScreen!=null) {
				chartCenter.ActiveChartScreen.tickerChartControl.Undo();
				chartCenterToolbar.mbiToolbarChartExtra_Redo.Enabled = chartCenter.ActiveChartScreen.tickerChartControl.CanRedo();
				chartCenterToolbar.mbiToolbarChartExtra_Undo.Enabled = chartCenter.ActiveChartScreen.tickerChartControl.CanUndo();
			}
		}
		/// <summary>
		/// Mirrors the undo handler: after Redo it re-reads CanRedo and CanUndo to set both
		/// buttons.
		/// </summary>
		public void MBI_RedoChanges_Click(object sender, EventArgs e) {
			if(chartCenter.ActiveChartScreen!=null) {
				chartCenter.ActiveChartScreen.tickerChartControl.Redo();
				chartCenterToolbar.mbiToolbarChartExtra_Redo.Enabled = chartCenter.ActiveChartScreen.tickerChartControl.CanRedo();
				chartCenterToolbar.mbiToolbarChartExtra_Undo.Enabled = chartCenter.ActiveChartScreen.tickerChartControl.CanUndo();
			}
		}

		public void MBI_SignSettings_Click(object sender, EventArgs e) {

			// Requires a live active screen with a non-empty company symbol; otherwise the
			// signature dialog is not shown.
			if (this.chartCenter.ActiveChartScreen == null || this.chartCenter.ActiveChartScreen.IsDisposed || string.IsNullOrEmpty(this.chartCenter.ActiveChartScreen.CompanySymbol)) return;

			// Starts from a default signature and overlays the saved format only when one exists.
			ChartSignature signature = new ChartSignature();
			if (!string.IsNullOrEmpty(ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.SignatureFormat)) {
				signature.FromFormat(ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.SignatureFormat);
			}

			// The company name, interval text and daily change percent feed the title drawn on the
			// preview image.
			string companyName = MarketsInfoService.Instance.GetCompanyName(this.chartCenter.ActiveChartScreen.CompanySymbol);
			string chartInterval = IntervalPeriodMapper.MapIntervalToScreenShotText(this.chartCenter.ActiveChartScreen.CompanyInterval, this.chartCenter.ActiveChartScreen.CompanyIntervalRepeat);
			double changePercent = QuotesTopicService.Instance.GetCompanyDailyChangePercent(this.chartCenter.ActiveChartScreen.CompanySymbol);

			#region screenshot image

			Bitmap chartImage = null;
			RectangleF chartAxisRect = RectangleF.Empty;

			int chartsCount = 0;
			// Documents is only enumerated, so the open chart documents are counted by iterating
			// over it.
			foreach (var c in this.chartCenter.DockPanel1.Documents) chartsCount++;

			// With no documents the dialog receives a null image and RectangleF.Empty in place of
			// a preview.
			if (chartsCount > 0) {
				chartImage = this.chartCenter.ActiveChartScreen.tickerChartControl.TickerChartChartControlPrint.GetChartBitmapWithTitle(companyName, this.chartCenter.ActiveChartScreen.CompanySymbol, chartInterval, changePercent);
				chartAxisRect = this.chartCenter.ActiveChartScreen.tickerChartControl.TickerChartChartControlPrint.GetChartNoAxisRect(0f, 35f);
			}

			#endregion

			// On OK, the edited signature is saved back as a format string and display is switched
			// on. Any other result leaves the global properties untouched.
			if (new ChartSignatureDialog(signature, chartImage, chartAxisRect).ShowDialog(this.chartCenter) == System.Windows.Forms.DialogResult.OK) {
				ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.SignatureFormat = signature.ToFormat();
				ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ShowSignature = true;
			}
		}

		#endregion // Tools

		#region *** Favorite	***

		public void MBI_FavoriteToolbar_Close(object sender, System.EventArgs eventArgs) {
			// Closing the favorite toolbar only clears its shown flag on the drawings toolbar
			// control.
			chartCenterToolbar.TechnicalDrawingsToolbarCtr.IsFavoriteToolbarShown = false;
		}

		#endregion	// Favorite

		#region *** Indicators	***

		public void MBI_TechnicalIndicators_Activate(Object sender, EventArgs e) {
			chartCenter.OpenOtherIndicators(ChartIndicatorCategory.Technicals);
		}

		public void MBI_FinancialIndicators_Activate(Object sender, EventArgs e) {
			chartCenter.OpenOtherIndicators(ChartIndicatorCategory.Financials);
		}

		public void MBI_ComparisonIndicators_Activate(Object sender, EventArgs e) {
			chartCenter.OpenOtherIndicators(ChartIndicatorCategory.Comparisons);
		}

		/// <summary>
		/// The "other indicators" entry opens the Favourite category.
		/// </summary>
		public void MBI_OtherIndicators_Activate(Object sender, EventArgs e) {
			chartCenter.OpenOtherIndicators(ChartIndicatorCategory.Favourite);
		}

		#endregion	// Indicators

		#endregion	// For Toolbar

		#region *** For Main ContextMenu	***

		#region ** Events Handlers **

		/// <summary>
		/// Re-syncs the toolbar after the active screen's chart properties change. Extended-session
		/// validation runs first, then the session, announcement and break checks are copied. The
		/// price-style buttons are updated last, followed by the price-line text.
		/// </summary>
		public void ChartPropertiesUpdated(Object sender, EventArgs e) {

			ValidateExtendedSessionToolBarItem();

			// Session toolbar
			chartCenterToolbar.mbiToolbarChartExtra_ExtendedSession.Checked = chartCenter.ActiveChartScreen.tickerChartControl.ChartControlProperties.TradingSessionType == Common.SessionTradingHours.MarketTradingSessionType.Extended;

			chartCenterToolbar.mbiToolbarChartExtra_ShowCompanyAnnouncement.Checked = chartCenter.ActiveChartScreen.ChartControlProperties.Chart_Options_ShowAnnouncementsAnnoutation;
			chartCenterToolbar.mbiToolbarChartExtra_SessionBreaks.Checked = chartCenter.ActiveChartScreen.ChartControlProperties.Show_Session_Breaks;
			chartCenterToolbar.mbiToolbarChartExtra_YearBreaks.Checked = chartCenter.ActiveChartScreen.ChartControlProperties.Show_Year_Breaks;

			// Toolbar
			chartCenterToolbar.mbiToolbarChart_PS_OHLC.Checked = false;
			chartCenterToolbar.mbiToolbarChart_PS_HLC.Checked = false;
			chartCenterToolbar.mbiToolbarChart_PS_HollowCandle.Checked = false;
			chartCenterToolbar.mbiToolbarChart_PS_Renko.Checked = false;
			chartCenterToolbar.mbiToolbarChart_PS_PointAndFigure.Checked = false;

			StockRenderType type = chartCenter.ActiveChartScreen.ChartControlProperties.Chart_PriceStyle_Type;

			// Every style button is cleared first, so at most one ends up checked. A render type
			// not listed below leaves all five unchecked.
			switch (type) {
				case StockRenderType.BarPriceStyleOHLC:
					chartCenterToolbar.mbiToolbarChart_PS_OHLC.Checked = true;
					break;

				case StockRenderType.BarPriceStyle_CTLC:
					chartCenterToolbar.mbiToolbarChart_PS_HLC.Checked = true;
					break;

				case StockRenderType.CandlestickReversal:
					chartCenterToolbar.mbiToolbarChart_PS_HollowCandle.Checked = true;
					break;

				case StockRenderType.CandlestickRenko:
					chartCenterToolbar.mbiToolbarChart_PS_Renko.Checked = true;
					break;

				case StockRenderType.PointAndFigure:
					chartCenterToolbar.mbiToolbarChart_PS_PointAndFigure.Checked = true;
					break;
			}

			ValidatePriceLineText();
		}

		public void LatestDrawingPage_Click(object sender, System.EventArgs e) {
			try {
				ServerLogger.Instance.LogAction(ServerLogMessageType.OPEN_RECENT_CHART_CENTER, String.Empty, String.Empty);
				// The recent page's full name is carried in the clicked item's Tag. A sender of
				// another type or a failed open throws, and the exception is logged by the catch
				// below.
				var pageFullName = Common.ConversionUtils.ToString(((FenvoVo.Menu.FlatMenu.FlatMenuSubItem)sender).Tag);
				chartCenter.OpenRecentChartCenterPage(pageFullName);
			} catch (Exception ex) {
				ServerLogger.Instance.LogError(ex);
			}
		}

		public void DrawingsLoaded(Object sender, EventArgs e) {
			// HideDrawings is the inverse of the control's visibility flag, while LockDrawings
			// copies the locked flag directly.
			chartCenterToolbar.TechnicalDrawingsToolbarCtr.HideDrawings = !chartCenter.ActiveChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.DrawingsVisibility;
			chartCenterToolbar.TechnicalDrawingsToolbarCtr.LockDrawings = chartCenter.ActiveChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.DrawingsLocked;
		}

		/// <summary>
		/// Before new data is loaded into a screen that is replaying bars, the replay toolbar state
		/// is handled and replay mode is exited, in that order. Exceptions are logged and not
		/// rethrown to the event raiser.
		/// </summary>
		private void ChartScreen_BeforeUpdateData(Object sender, EventArgs e) {
			try {
				if (chartCenter.ActiveChartScreen != null && chartCenter.ActiveChartScreen.tickerChartControl.ChartWinControl1.InReplayingMode) {
					HandleReplayBarsCheckedValueChanged();
					// Reset replaying mode.
					this.chartCenter.ActiveChartScreen.tickerChartControl.TickerChartChartControl_ReplayBars.ExitReplayBarsMode();
				}
			} catch (Exception exception) {
				ServerLogger.Instance.LogError(exception);
			}
		}

		public void ChartScreen_AfterUpdateData(Object sender, EventArgs e) {
			// The data box refreshes whenever it exists and is not disposed, even when hidden. The
			// two search forms re-run only while visible.
			if (dataBoxForm != null && !dataBoxForm.IsDisposed) {
				dataBoxForm.RefreshData();
			}
			if (searchChartForm != null && !searchChartForm.IsDisposed && searchChartForm.Visible) {
				searchChartForm.SearchChart();
			}
			if (collectHarmonicsForm != null && !collectHarmonicsForm.IsDisposed && collectHarmonicsForm.Visible) {
				collectHarmonicsForm.SearchChart();
			}
		}

		public void OverlayVolumeRemoved(Object sender, EventArgs eventArgs) {
			// Overlay volume is switched off on the control, and the toolbar check is then read
			// back from the control rather than set to false directly.
			chartCenter.ActiveChartScreen.tickerChartControl.ShowOverlayVolume = false;
			chartCenterToolbar.mbiToolbarChartExtra_Volume.Checked = chartCenter.ActiveChartScreen.tickerChartControl.ShowOverlayVolume;
		}

		public void TickerChartChartControl1_UndoRedoStateChanged(Object sender, EventArgs e) {
			// Guards against events that arrive while no screen is active, then sets both buttons
			// from the control's undo and redo history.
			if (chartCenter.ActiveChartScreen == null) return;
			chartCenterToolbar.mbiToolbarChartExtra_Redo.Enabled = chartCenter.ActiveChartScreen.tickerChartControl.CanRedo();
			chartCenterToolbar.mbiToolbarChartExtra_Undo.Enabled = chartCenter.ActiveChartScreen.tickerChartControl.CanUndo();
		}

		public void TickerChartChartControl1_UpdateChartRequested(Object sender, EventArgs e) {
			// Copies the interval, repeat and period chosen inside the chart control onto the
			// screen. These copies must happen first, because the captions below and
			// UpdateChartData read the screen's values, not the control's.
			chartCenter.ActiveChartScreen.CompanyInterval = chartCenter.ActiveChartScreen.tickerChartControl.CompanyInterval;
			chartCenter.ActiveChartScreen.CompanyIntervalRepeat = chartCenter.ActiveChartScreen.tickerChartControl.CompanyIntervalRepeat;
			chartCenter.ActiveChartScreen.PeriodInfo = new PeriodInfo(chartCenter.ActiveChartScreen.tickerChartControl.CompanyPeriod, chartCenter.ActiveChartScreen.tickerChartControl.CustomPeriodStartDate, chartCenter.ActiveChartScreen.tickerChartControl.CustomPeriodEndDate);

			UpdateValueInMenuItemText(chartCenterToolbar.mbiToolbarChart_Interval, IntervalPeriodMapper.MapIntervalToText(chartCenter.ActiveChartScreen.CompanyInterval, chartCenter.ActiveChartScreen.CompanyIntervalRepeat));
			UpdateValueInMenuItemText(chartCenterToolbar.mbiToolbarChart_Period, chartCenter.ActiveChartScreen.PeriodInfo.PeriodCaption);

			chartCenter.ActiveChartScreen.UpdateChartData();
		}

		/// <summary>
		/// Refreshes only the screen's period information from the control's period and custom
		/// start and end dates; interval and data are left as they are.
		/// </summary>
		public void TickerChartChartControl1_UpdateChartPeriodInfoRequested(Object sender, EventArgs e) {
			if (chartCenter.ActiveChartScreen != null) {
				chartCenter.ActiveChartScreen.PeriodInfo = new PeriodInfo(chartCenter.ActiveChartScreen.tickerChartControl.CompanyPeriod, chartCenter.ActiveChartScreen.tickerChartControl.CustomPeriodStartDate, chartCenter.ActiveChartScreen.tickerChartControl.CustomPeriodEndDate);
			}
		}

		#endregion

		#region ** Main Functions **

		/// <summary>
		/// Rebuilds the context menu's state from the active screen just before it is used. The
		/// simple toggles are set first, then each submenu helper runs.
		/// </summary>
		private void HandleContextMenuItemsState() {
			chartCenterContextMenu.ContextMenuChart._MBI_DataBoxScreen.Checked = this.chartCenter._Properties.DataBoxScreenVisible;
			chartCenterContextMenu.ContextMenuChart._MBI_ChartValuesScreen.Checked = this.chartCenter._Properties.ChartValuesScreenVisible;

			chartCenterContextMenu.ContextMenuChart._MBI_AdvanceOptions_PriceLine.Checked = chartCenter.ActiveChartScreen.tickerChartControl.ShowPriceLine;
			chartCenterContextMenu.ContextMenuChart._MBI_AdvanceOptions_SessionBreaks.Checked = chartCenter.ActiveChartScreen.tickerChartControl.ChartControlProperties.Show_Session_Breaks;
			chartCenterContextMenu.ContextMenuChart._MBI_AdvanceOptions_YearBreaks.Checked = chartCenter.ActiveChartScreen.tickerChartControl.ChartControlProperties.Show_Year_Breaks;
			chartCenterContextMenu.ContextMenuChart._MBI_AdvanceOptions_ShowHideMarketDepth.Checked = chartCenter.ActiveChartScreen.IsMarketDepthAnnotationShown;
			chartCenterContextMenu.ContextMenuChart._MBI_AdvanceOptions_OverlayVolume.Checked = chartCenter.ActiveChartScreen.tickerChartControl.ShowOverlayVolume;
			chartCenterContextMenu.ContextMenuChart._MBI_AdvanceOptions_ShowCompanyAnnouncement.Checked = chartCenter.ActiveChartScreen.tickerChartControl.ChartControlProperties.Chart_Options_ShowAnnouncementsAnnoutation;
			chartCenterContextMenu.ContextMenuChart._MBI_AdvanceOptions_MoveChart.Checked = chartCenter.ActiveChartScreen.tickerChartControl.AllowChartDrag;
			chartCenterContextMenu.ContextMenuChart._MBI_ChartTemplates_Save.Enabled = !string.IsNullOrEmpty(chartCenter.ActiveChartScreen.CurrentChartTemplatePath);
			chartCenterContextMenu.ContextMenuChart._MBI_InvertScale.Checked = chartCenter.ActiveChartScreen.tickerChartControl.ChartControlProperties.Y_Axis_Invert_Scale;

			// Recent templates are enabled only when at least one template has been recorded.
			chartCenterContextMenu.ContextMenuChart._MBI_ChartTemplates_Recent.Enabled = ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.LastUsedTemplates.Count > 0;
			// The separator shows when either the sound-alert or the message-box feature is
			// authorized.
			chartCenterContextMenu.ContextMenuChart._MBI_AlertAndPublishIdea_Separator.Visible = AuthorizationService.Instance.IsAuthorized(FeatureType.SoundAlert) || AuthorizationService.Instance.IsAuthorized(FeatureType.MsgBox);
			chartCenterContextMenu.ContextMenuChart._MBI_SmartTools.Visible = true;
			chartCenterContextMenu.ContextMenuChart._MBI_IndicatorsBuilder.Visible = true;
			bool visible = chartCenter.ActiveChartScreen.ChartControlProperties.ShowCompanySummaryBar;
			// The company summary bar item shows state with a tick image rather than Checked: the
			// image is set while the bar is visible and cleared otherwise.
			chartCenterContextMenu.ContextMenuChart._MBI_ShowCompanySummaryBar.ItemImage = !visible ? null : ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage;
			chartCenterContextMenu.ContextMenuChart._MBI_ShowCompanySummaryBar.ItemHoverImage = !visible ? null : ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage;

			HandleContextMenuIntervalItemsState();
			HandleContextMenuPeriodItemState();
			HandleContextMenuPriceStylesItemsState();
			HandleContextMenuYAxisScalesItemsState();
			HandleContextMenuTradingItemsState();
			HandleContextMenuMagentItemsState();
			HandleContextMenuAlertItemsState();
			HandleContextMenuCompareWithItemsState();
			HandleContextMenuChartTemplatesItemsState();
			HandleContextMenuTradingSessionItemState();
		}

		/// <summary>
		/// Clears the compare-with drop-down and refills it with the general, sector and company
		/// items. A newly created separator sits before the company item on every call.
		/// </summary>
		private void HandleContextMenuCompareWithItemsState() {
			chartCenterContextMenu.ContextMenuChart._MBI_AdvanceOptions_CompareWith.DropDownItems.Clear();
			chartCenterContextMenu.ContextMenuChart._MBI_AdvanceOptions_CompareWith.MenuItems.AddRange(new ToolStripItem[] {
				chartCenterContextMenu.ContextMenuChart._MBI_AdvanceOptions_CompareWith_GeneralIndex,
				chartCenterContextMenu.ContextMenuChart._MBI_AdvanceOptions_CompareWith_SectorIndex,
				new FenvoVo.Menu.FlatMenu.FlatMenuStripSeparator(),
				chartCenterContextMenu.ContextMenuChart._MBI_AdvanceOptions_CompareWith_CompanyIndex
			});
		}

		/// <summary>
		/// Unchecks every sub-item, then checks one whose IntervalInfo tag matches both the
		/// screen's interval and repeat. For example, with a repeat of 5, an item with the same
		/// interval but a repeat of 1 stays unchecked. Items with a null Tag, or that are not
		/// sub-items such as separators, are skipped. A non-null Tag must be an IntervalInfo or the
		/// cast throws.
		/// </summary>
		private void HandleContextMenuIntervalItemsState() {
			foreach (object item in chartCenterContextMenu.ContextMenuChart._MBI_Interval.DropDownItems) {
				if (item is FenvoVo.Menu.ContextMenu.FlatContextMenuSubItem) {
					FenvoVo.Menu.ContextMenu.FlatContextMenuSubItem op = (FenvoVo.Menu.ContextMenu.FlatContextMenuSubItem)item;
					op.Checked = false;
					if (op.Tag != null) {
						IntervalInfo opInfo = (IntervalInfo)op.Tag;
						if (this.chartCenter.ActiveChartScreen != null && !this.chartCenter.ActiveChartScreen.IsDisposed) {
							if(opInfo.Interval == this.chartCenter.ActiveChartScreen.CompanyInterval && opInfo.IntervalRepeat == this.chartCenter.ActiveChartScreen.CompanyIntervalRepeat) {
								op.Checked = true;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// For a live screen, each period item is enabled only when it is valid for the current
		/// interval and repeat. An item is checked when its Period equals the screen's, and custom
		/// start and end dates play no part in the match. For a missing or disposed screen, items
		/// are unchecked and Enabled keeps its previous value.
		/// </summary>
		private void HandleContextMenuPeriodItemState() {
			foreach (object item in chartCenterContextMenu.ContextMenuChart._MBI_Period.DropDownItems) {
				if (item is FenvoVo.Menu.ContextMenu.FlatContextMenuSubItem) {
					FenvoVo.Menu.ContextMenu.FlatContextMenuSubItem op = (FenvoVo.Menu.ContextMenu.FlatContextMenuSubItem)item;
					op.Checked = false;
					if (op.Tag != null) {
						PeriodInfo opInfo = (PeriodInfo)op.Tag;
						if (this.chartCenter.ActiveChartScreen != null && !this.chartCenter.ActiveChartScreen.IsDisposed) {
							op.Enabled = IntervalPeriodMapper.IsValidPeriodForCurrentInterval(opInfo, this.chartCenter.ActiveChartScreen.CompanyInterval, this.chartCenter.ActiveChartScreen.CompanyIntervalRepeat);
							if (opInfo.Period == this.chartCenter.ActiveChartScreen.PeriodInfo.Period) {
								op.Checked = true;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Checks the single price-style item whose StockRenderType tag equals the screen's price
		/// style type; every other item is unchecked.
		/// </summary>
		private void HandleContextMenuPriceStylesItemsState() {
			foreach (object item in chartCenterContextMenu.ContextMenuChart._MBI_PriceStyle.DropDownItems) {
				if (item is FenvoVo.Menu.ContextMenu.FlatContextMenuSubItem) {
					FenvoVo.Menu.ContextMenu.FlatContextMenuSubItem op = (FenvoVo.Menu.ContextMenu.FlatContextMenuSubItem)item;
					op.Checked = false;
					if (op.Tag != null) {
						StockRenderType opInfo = (StockRenderType)op.Tag;
						if (this.chartCenter.ActiveChartScreen != null && !this.chartCenter.ActiveChartScreen.IsDisposed) {
							if (opInfo == this.chartCenter.ActiveChartScreen.ChartControlProperties.Chart_PriceStyle_Type) {
								op.Checked = true;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Checks the y-axis item whose ScaleType tag equals the control's scale option. This
		/// helper tests the screen only for null and reads the scale through tickerChartControl.
		/// </summary>
		private void HandleContextMenuYAxisScalesItemsState() {
			foreach (object item in chartCenterContextMenu.ContextMenuChart._MBI_YAxisScale.DropDownItems) {
				if (item is FenvoVo.Menu.ContextMenu.FlatContextMenuSubItem) {
					FenvoVo.Menu.ContextMenu.FlatContextMenuSubItem op = (FenvoVo.Menu.ContextMenu.FlatContextMenuSubItem)item;
					op.Checked = false;
					if (op.Tag != null) {
						ScaleType opInfo = (ScaleType)op.Tag;
						if (this.chartCenter.ActiveChartScreen != null) {
							if (opInfo == this.chartCenter.ActiveChartScreen.tickerChartControl.ChartControlProperties.Y_Axis_Options_Scale) {
								op.Checked = true;
							}
						}
					}
				}
			}
		}

		#endregion

		#endregion	// For Main ContextMenu

	}
}
