/*
 * Ties the chart-center toolbar and context menu to whichever chart screen is active, and keeps
 * the two in step. When a chart becomes active, HandleNewActiveChart subscribes to that chart's
 * events, copies its drawing, magnet, crosshair and display states into the toolbar, and points
 * any open floating window at it. UnHookChartEvents removes every handler that
 * HandleNewActiveChart adds with +=, so the two calls must be paired per screen or handlers pile
 * up. CollectProperties and ApplyProperties save and restore the floating screens and the
 * quick-drawings layout through the center's properties. The hide, keep and erase drawing toggles
 * switch each other off before changing their own state.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using ChartControl4;
using ChartControl4.RecognitionEngine;
using Common;

using FenvoVo.Menu;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.Menu.Toolbar;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.ChartPeriods;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive_Properties;
using TickerChartLib;
using ObtaRia;

namespace TickerChartLive.Views.Controls.ChartToolBars
{
	public partial class ChartCenterToolBarsAndCMControl
	{
		// form contariants
		private DataBoxForm dataBoxForm;
		/// <summary>
		/// These window fields stay null until the windows are opened; most code here checks for
		/// null and IsDisposed first, but CollectProperties reads them whenever the matching
		/// Visible property is set.
		/// </summary>
		private ChartValuesForm chartValuesForm;
		private CollectHarmonicsForm collectHarmonicsForm;
		private SearchChartForm searchChartForm;
		private ChartCenterToolbar chartCenterToolbar;
		private ChartCenterContextMenu chartCenterContextMenu;
		private ChartCenterScreen chartCenter;
		private bool isStockInfoExpanded;

		public ChartCenterToolBarsAndCMControl(ChartCenterScreen chartCenter)
		{
			this.chartCenter = chartCenter;

            // The toolbar receives both the center screen and this object, while the context menu
            // only receives this object.
            chartCenterToolbar = new ChartCenterToolbar(this.chartCenter, this);
			chartCenterContextMenu = new ChartCenterContextMenu(this);
		}

		public void CollectProperties()
		{
			//Chart Values screen
			if (chartCenter._Properties.ChartValuesScreenVisible)
			{
				// Location and size are stored only while the screen is flagged visible, so a
				// hidden screen keeps the values saved last time.
				chartCenter._Properties.ChartValuesScreenLocation = chartValuesForm.Location;
				chartCenter._Properties.ChartValuesScreenSize = chartValuesForm.Size;
			}

			//Data Box screen
			if (chartCenter._Properties.DataBoxScreenVisible)
			{
				chartCenter._Properties.DataBoxScreenLocation = dataBoxForm.Location;
				chartCenter._Properties.DataBoxScreenSize = dataBoxForm.Size;
			}

			chartCenter._Properties.QuickTechnicalDrawingsToolbarUsageString = chartCenterToolbar.QuickTechDrawings.LayoutString;
            chartCenter._Properties.IsFavoriteToolbarShown = chartCenterToolbar.QuickTechDrawings.IsFavoriteToolbarShown;
		}

		public void ApplyProperties(clsChartCenterProperties properties)
		{
			#region Chart Values screen

			if (chartCenter._Properties.ChartValuesScreenVisible)
			{
				// The menu click handler is called directly with a null sender and null args, so
				// that handler must not rely on either argument.
				MBI_ChartValues_Click(null, null);
			}

			#endregion

			#region Data Box screen

			if (properties.DataBoxScreenVisible)
			{
				MBI_DataBox_Click(null, null);
			}

			#endregion

			#region Quick Drawings

			ChartScreen.MaintainLastLoadedChartTemplatesProperty();
			// The saved layout string is applied straight to the quick-drawings toolbar, which
			// rebuilds its layout from it.
			chartCenterToolbar.QuickTechDrawings.LayoutString = chartCenter._Properties.QuickTechnicalDrawingsToolbarUsageString;

			#endregion
	
			// Refreshes the toolbar captions and checks from the active chart once the saved state
			// has been restored.
			UpdateChartData();
		}

		public void UnHookChartEvents(ChartScreen chartScreen)
		{
			// The context menu is detached here as well, so a screen that is no longer active does
			// not keep showing this control's menu.
			chartScreen.TickerChartChartControl1.ContextMenuStrip = null;
			chartScreen.BeforeUpdateData -= (ChartScreen_BeforeUpdateData);
			chartScreen.AfterUpdateData -= (ChartScreen_AfterUpdateData);
			chartScreen.ChartPropertiesUpdated -= ChartPropertiesUpdated;
			chartScreen.TickerChartChartControl1.OverlayVolumeRemoved -= OverlayVolumeRemoved;
			chartScreen.TickerChartChartControl1.TickerChartControl_TechnicalDrawings.DrawingsLoaded -= DrawingsLoaded;

			chartScreen.TickerChartChartControl1.CreateUndoRedoStateChanged -= TickerChartChartControl1_UndoRedoStateChanged;
			chartScreen.TickerChartChartControl1.RightMouseButtonClicked -= RightMouseButtonClicked;
			chartScreen.TickerChartChartControl1.ReplayBarsPanelControl.CloseReplayBarsRequested -= MBI_ReplayBars_Click;
			chartScreen.TickerChartChartControl1.ReplayBarsPanelControl.PlayPauseReplayBarsStateChanged -= PlayPauseReplayBarsStateChanged;
		}

		public void CloseHarmonicsAndPatternsForms()
		{
			if (collectHarmonicsForm != null && !collectHarmonicsForm.IsDisposed && collectHarmonicsForm.Visible)
			{
				collectHarmonicsForm.Close();
			}

			if (searchChartForm != null && !searchChartForm.IsDisposed && searchChartForm.Visible)
			{
				searchChartForm.Close();
			}
		}

		public void BuildFavoriteToolbar()
		{
            chartCenterToolbar.BuildFavoriteToolbar();
		}

		public void HandleNewActiveChart()
		{
			chartCenter.ActiveChartScreen.BeforeUpdateData += (ChartScreen_BeforeUpdateData);
			chartCenter.ActiveChartScreen.AfterUpdateData += (ChartScreen_AfterUpdateData);

			chartCenter.ActiveChartScreen.TickerChartChartControl1.OverlayVolumeRemoved += OverlayVolumeRemoved;
			chartCenter.ActiveChartScreen.ChartPropertiesUpdated += ChartPropertiesUpdated;


			chartCenter.ActiveChartScreen.TickerChartChartControl1.TickerChartControl_TechnicalDrawings.DrawingsLoaded += DrawingsLoaded;
			chartCenter.ActiveChartScreen.TickerChartChartControl1.CreateUndoRedoStateChanged += TickerChartChartControl1_UndoRedoStateChanged;
			// These two callbacks are assigned rather than added, so each call replaces any
			// earlier delegate. UnHookChartEvents leaves them in place.
			chartCenter.ActiveChartScreen.TickerChartChartControl1.UpdateChartStateRequested = TickerChartChartControl1_UpdateChartRequested;
			chartCenter.ActiveChartScreen.TickerChartChartControl1.UpdateChartPeriodInfoRequested = TickerChartChartControl1_UpdateChartPeriodInfoRequested;
			
			chartCenter.ActiveChartScreen.TickerChartChartControl1.RightMouseButtonClicked += RightMouseButtonClicked;

			chartCenter.ActiveChartScreen.TickerChartChartControl1.ReplayBarsPanelControl.PlayPauseReplayBarsStateChanged += PlayPauseReplayBarsStateChanged;
			
			// register ReplayBarsPanelControl close request event for the new chart
			chartCenter.ActiveChartScreen.TickerChartChartControl1.ReplayBarsPanelControl.CloseReplayBarsRequested += MBI_ReplayBars_Click;

			#region Quick Access

			if (chartCenterToolbar.QuickTechDrawings != null)
			{
				// Copies the new chart's drawing modes into the quick-drawings buttons, so the
				// buttons show that chart's state rather than the previous chart's.
				chartCenterToolbar.QuickTechDrawings.HideDrawings = chartCenter.ActiveChartScreen.TickerChartChartControl1.TickerChartControl_TechnicalDrawings.ToolBarEyeChecked;
				chartCenterToolbar.QuickTechDrawings.KeepDrawings = chartCenter.ActiveChartScreen.TickerChartChartControl1.TickerChartControl_TechnicalDrawings.TechnicalDrawing_LockDrawing;
				chartCenterToolbar.QuickTechDrawings.EraseDrawings = chartCenter.ActiveChartScreen.TickerChartChartControl1.TickerChartControl_TechnicalDrawings.RemoveOnClick;
				chartCenterToolbar.QuickTechDrawings.LockDrawings = chartCenter.ActiveChartScreen.TickerChartChartControl1.TickerChartControl_TechnicalDrawings.DrawingsLocked;
			}

			#endregion

			#region Chart Values

			if (chartValuesForm != null && !chartValuesForm.IsDisposed)
			{
				// Open floating windows are retargeted to the new chart's inner control instead of
				// being closed and reopened.
				chartValuesForm.ChartControl = chartCenter.ActiveChartScreen.TickerChartChartControl1.ChartWinControl1;
			}

			#endregion

			#region Data Box

			if (dataBoxForm != null && !dataBoxForm.IsDisposed)
			{
				dataBoxForm.ChartControl = chartCenter.ActiveChartScreen.TickerChartChartControl1.ChartWinControl1;
			}

			#endregion

			#region Quick Access - Magnet - Syncronize Tools - Tracker

			if (chartCenterToolbar.QuickTechDrawings != null)
			{
				chartCenterToolbar.QuickTechDrawings.MagnetActive = chartCenter.ActiveChartScreen.TickerChartChartControl1.MagnetActive;
				chartCenterToolbar.QuickTechDrawings.SyncTechnicalDrawingsAndCrossHair = chartCenter.ActiveChartScreen.TickerChartChartControl1.SyncTechnicalDrawingsAndCrossHair;
				chartCenterToolbar.QuickTechDrawings.CrossHair = chartCenter.ActiveChartScreen.TickerChartChartControl1.Chart_CrossHair;
			}

			#endregion

			// Runs before the period and price-line checks, because those checks read the interval
			// and price style of the chart that has just become active.
			UpdateChartData();
			
			ValidatePeriodItemsEnableState();
			
			ValidatePriceLineText();

			chartCenter.ActiveChartScreen.TickerChartChartControl1.ChartControlProperties.Chart_Options_ShowAnnouncementsAnnoutation = chartCenterToolbar.TBDDI_Show_Announcements.Checked;
			chartCenter.ActiveChartScreen.TickerChartChartControl1.ChartControlProperties.Show_Session_Breaks = chartCenterToolbar.TBDDI_Show_Session_Breaks.Checked;
			chartCenter.ActiveChartScreen.TickerChartChartControl1.ChartControlProperties.Show_Year_Breaks = chartCenterToolbar.TBDDI_Show_Year_Breaks.Checked;
			// UpdateChartData does not read the extended-session check from the chart, so the
			// toolbar's setting is imposed on the new chart. An unchecked item selects Regular and
			// a checked item selects Extended.
			chartCenter.ActiveChartScreen.TickerChartChartControl1.ChartControlProperties.TradingSessionType = !chartCenterToolbar.TBDDI_Show_ExtendedSession.Checked 
								? Common.SessionTradingHours.MarketTradingSessionType.Regular : Common.SessionTradingHours.MarketTradingSessionType.Extended;

			// The undo and redo buttons are re-evaluated because each chart keeps its own undo
			// history.
			chartCenterToolbar.TBFBTN_Redo.Enabled = chartCenter.ActiveChartScreen.TickerChartChartControl1.CanRedo();
			chartCenterToolbar.TBFBTN_Undo.Enabled = chartCenter.ActiveChartScreen.TickerChartChartControl1.CanUndo();

			if (searchChartForm != null && !searchChartForm.IsDisposed && searchChartForm.Visible)
			{
				searchChartForm.SetChart(chartCenter.ActiveChartScreen.TickerChartChartControl1);
			}

			if (collectHarmonicsForm != null && !collectHarmonicsForm.IsDisposed && collectHarmonicsForm.Visible)
			{
			    collectHarmonicsForm.SetChart(chartCenter.ActiveChartScreen.TickerChartChartControl1);
			}
		}

		public void RefreshConnectToolBarItem()
		{
			if (ApplicationStateService.Instance.IsConnectedToInternet)
			{
				// The tooltip and image describe the action a click would perform: Disconnect
				// while connected and Connect while offline.
				chartCenterToolbar.TBDDI_Connect.ItemTooltip = TcTextTranslation.ArabizingFormText("Disconnect", 36);
				chartCenterToolbar.TBDDI_Connect.ItemImage = Main.CurrentTheme.MainMenu_Toolbar_Tools_Disconnect;
			}
			else
			{
				chartCenterToolbar.TBDDI_Connect.ItemTooltip = TcTextTranslation.ArabizingFormText("Connect", 35);
				chartCenterToolbar.TBDDI_Connect.ItemImage = Main.CurrentTheme.MainMenu_Toolbar_Tools_Connect;
			}
		}

	    private void UpdateChartData()
		{
			// Does nothing when there is no active chart or it has been disposed, so callers may
			// invoke it at any time.
			if (chartCenter.ActiveChartScreen == null || chartCenter.ActiveChartScreen.IsDisposed)
				return;

			chartCenter.ActiveChartScreen.ChartStateService.CompanySymbol = chartCenter.ActiveChartScreen.CompanySymbol;

			// Only the part after the '[' in the caption changes. For example, the interval
			// caption becomes the prefix followed by the text that MapIntervalToText returns for
			// the interval and its repeat count.
			UpdateValueInMenuItemText(chartCenterToolbar.TBFBTN_ChartSetting,
				IntervalPeriodMapper.MapIntervalToText(chartCenter.ActiveChartScreen.CompanyInterval,
					chartCenter.ActiveChartScreen.CompanyIntervalRepeat));

			UpdateValueInMenuItemText(chartCenterToolbar.TBFBTN_Period, chartCenter.ActiveChartScreen.PeriodInfo.PeriodCaption);
			chartCenterToolbar.TBDDI_DragMode.Checked = chartCenter.ActiveChartScreen.TickerChartChartControl1.AllowChartDrag;
			chartCenterToolbar.TBDDI_OverlayVol.Checked = chartCenter.ActiveChartScreen.TickerChartChartControl1.ShowOverlayVolume;
			chartCenterToolbar.TBDDI_ShowMarketDepthBox.Checked = chartCenter.ActiveChartScreen.IsMarketDepthAnnotationShown;

			chartCenterToolbar.TBDDI_Show_Announcements.Checked = chartCenter.ActiveChartScreen.TickerChartChartControl1.ChartControlProperties.Chart_Options_ShowAnnouncementsAnnoutation;
			chartCenterToolbar.TBDDI_ShowPriceLine.Checked = chartCenter.ActiveChartScreen.TickerChartChartControl1.ShowPriceLine;
			chartCenterToolbar.TBDDI_Show_Session_Breaks.Checked = chartCenter.ActiveChartScreen.TickerChartChartControl1.ChartControlProperties.Show_Session_Breaks;
			chartCenterToolbar.TBDDI_Show_Year_Breaks.Checked = chartCenter.ActiveChartScreen.TickerChartChartControl1.ChartControlProperties.Show_Year_Breaks;
			
			ValidateExtendedSessionToolBarItem();
		}

		/// <summary>
		/// Toggles the lock-drawing mode. Erase mode is switched off first, so locking and erasing
		/// are never left on together by this path.
		/// </summary>
		private void KeepDrawing()
		{
			if (chartCenter.ActiveChartScreen == null)
			{
				return;
			}

			if (chartCenter.ActiveChartScreen.TickerChartChartControl1.TickerChartControl_TechnicalDrawings.RemoveOnClick)
			{
				EraseDrawings();
			}

			chartCenter.ActiveChartScreen.TickerChartChartControl1.TickerChartControl_TechnicalDrawings.TechnicalDrawing_LockDrawing = !chartCenter.ActiveChartScreen.TickerChartChartControl1.TickerChartControl_TechnicalDrawings.TechnicalDrawing_LockDrawing;
			chartCenterToolbar.QuickTechDrawings.KeepDrawings = chartCenter.ActiveChartScreen.TickerChartChartControl1.TickerChartControl_TechnicalDrawings.TechnicalDrawing_LockDrawing;
		}

		private void HideDrawing()
		{
			if (chartCenter.ActiveChartScreen == null)
			{
				return;
			}

			if (chartCenter.ActiveChartScreen.TickerChartChartControl1.TickerChartControl_TechnicalDrawings.RemoveOnClick) 
			{
				EraseDrawings();
			}

			// Turns off an active keep mode through KeepDrawing before visibility is toggled, so
			// that mode's toolbar button is updated as well.
			if (chartCenter.ActiveChartScreen.TickerChartChartControl1.TickerChartControl_TechnicalDrawings.TechnicalDrawing_LockDrawing &&
				chartCenterToolbar.QuickTechDrawings.KeepDrawings) 
			{
				KeepDrawing();
			}


			// Visibility flips, and the eye check is then set to the opposite of the new
			// visibility. Hiding the drawings therefore shows the eye as checked.
			chartCenter.ActiveChartScreen.TickerChartChartControl1.TickerChartControl_TechnicalDrawings.DrawingsVisibility = !chartCenter.ActiveChartScreen.TickerChartChartControl1.TickerChartControl_TechnicalDrawings.DrawingsVisibility;
			chartCenter.ActiveChartScreen.TickerChartChartControl1.TickerChartControl_TechnicalDrawings.ToolBarEyeChecked = !chartCenter.ActiveChartScreen.TickerChartChartControl1.TickerChartControl_TechnicalDrawings.DrawingsVisibility;

			chartCenterToolbar.QuickTechDrawings.HideDrawings = chartCenter.ActiveChartScreen.TickerChartChartControl1.TickerChartControl_TechnicalDrawings.ToolBarEyeChecked;
		}

		/// <summary>
		/// Toggles erase-on-click mode. Any active hide or keep mode is turned off first through
		/// its own toggle, so each affected toolbar button is also updated.
		/// </summary>
		private void EraseDrawings()
		{
			if (chartCenter.ActiveChartScreen == null)
			{
				return;
			}

			if (chartCenter.ActiveChartScreen.TickerChartChartControl1.TickerChartControl_TechnicalDrawings.ToolBarEyeChecked && 
				chartCenterToolbar.QuickTechDrawings.HideDrawings)
			{
				HideDrawing();
			}

			if (chartCenter.ActiveChartScreen.TickerChartChartControl1.TickerChartControl_TechnicalDrawings.TechnicalDrawing_LockDrawing &&
				chartCenterToolbar.QuickTechDrawings.KeepDrawings)
			{
				KeepDrawing();
			}


			if (chartCenter.ActiveChartScreen.TickerChartChartControl1.TickerChartControl_TechnicalDrawings.RemoveOnClick) 
			{
				// Leaving erase mode restores the hand cursor for the object manager.
				chartCenter.ActiveChartScreen.TickerChartChartControl1.TickerChartControl_TechnicalDrawings.RemoveOnClick = false;
				chartCenter.ActiveChartScreen.TickerChartChartControl1.TickerChartControl_TechnicalDrawings.ObjectManagerCursor = Cursors.Hand;
				chartCenterToolbar.QuickTechDrawings.EraseDrawings = false;
			}
			else
			{
				chartCenterToolbar.QuickTechDrawings.EraseDrawings = true;
				chartCenter.ActiveChartScreen.TickerChartChartControl1.TickerChartControl_TechnicalDrawings.RemoveOnClick = true;
				chartCenter.ActiveChartScreen.TickerChartChartControl1.TickerChartControl_TechnicalDrawings.ObjectManagerCursor = chartCenter.ActiveChartScreen.TickerChartChartControl1.EraserHoverCursor;
				// Entering erase mode focuses the chart and cancels any drawing still in progress,
				// so the next click erases an object instead of finishing a drawing.
				chartCenter.ActiveChartScreen.TickerChartChartControl1.Focus();
				chartCenter.ActiveChartScreen.TickerChartChartControl1.TickerChartControl_TechnicalDrawings.ObjectManager.CancelCurrentDrawingOperation();
			}

			// Applies the default chart cursor after either branch, so the cursor shown matches
			// the mode just set.
			chartCenter.ActiveChartScreen.TickerChartChartControl1.ApplyCurrentCursor(ChartCursor.Default);
		}

		private void ValidatePeriodItemsEnableState()
		{
			// Enables only the period choices that IntervalPeriodMapper accepts for the active
			// chart's interval and repeat count.
			foreach (ToolStripItem item in chartCenterToolbar.TBFBTN_Period.DropDownItems)
			{
				// Items without a Tag are left unchanged. Every other item's Tag must be a
				// PeriodInfo, or the cast throws.
				if (item.Tag == null)
					continue;

				var pi = (PeriodInfo)item.Tag;
				item.Enabled = IntervalPeriodMapper.IsValidPeriodForCurrentInterval(pi, chartCenter.ActiveChartScreen.CompanyInterval,
					chartCenter.ActiveChartScreen.CompanyIntervalRepeat);
			}
		}

		public void ValidatePriceLineText()
		{
			// Chooses the price-line item caption from the chart's price style. Styles not listed
			// keep whatever caption was set before.
			switch (chartCenter.ActiveChartScreen.TickerChartChartControl1.ChartControlProperties.Chart_PriceStyle_Type)
			{
				case StockRenderType.ClassicBar:
					{
						chartCenterToolbar.TBFBTN_Show_Price_Line.Text = TcTextTranslation.ArabizingFormText("[Last High Low Open]", 141);
						break;
					}
				case StockRenderType.HLOCBar:
					{
						chartCenterToolbar.TBFBTN_Show_Price_Line.Text = TcTextTranslation.ArabizingFormText("Last HLOC", 140);
						break;
					}
				case StockRenderType.HollowCandleBar:
					{
						chartCenterToolbar.TBFBTN_Show_Price_Line.Text = TcTextTranslation.ArabizingFormText("Last Hollow HLOC", 142);
						break;
					}
				case StockRenderType.CandleBar:
					{
						chartCenterToolbar.TBFBTN_Show_Price_Line.Text = TcTextTranslation.ArabizingFormText("Open / Previous Day Close Price", 139);
						break;
					}
				case StockRenderType.LineBreak:
					{
						chartCenterToolbar.TBFBTN_Show_Price_Line.Text = TcTextTranslation.ArabizingFormText("Price", 75);
						break;
					}
				case StockRenderType.Point_Figure:
					{
						chartCenterToolbar.TBFBTN_Show_Price_Line.Text = TcTextTranslation.ArabizingFormText("Price", 76);
						break;
					}
				case StockRenderType.Renko:
					{
						chartCenterToolbar.TBFBTN_Show_Price_Line.Text = TcTextTranslation.ArabizingFormText("Brick Open Price", 99);
						break;
					}
				case StockRenderType.HeikenAshiClassicBar:
					{
						chartCenterToolbar.TBFBTN_Show_Price_Line.Text = TcTextTranslation.ArabizingFormText("Heiken Ashi Last High Low Open", 129);
						break;
					}
				case StockRenderType.HeikenAshiHLOC:
					{
						chartCenterToolbar.TBFBTN_Show_Price_Line.Text = TcTextTranslation.ArabizingFormText("Heiken Ashi Last HLOC", 132);
						break;
					}
				case StockRenderType.HeikenAshiHollowCandle:
					{
						chartCenterToolbar.TBFBTN_Show_Price_Line.Text = TcTextTranslation.ArabizingFormText("Heiken Ashi Last Hollow HLOC", 136);
						break;
					}
			}

			// The caption length varies with the style, so the item is asked to recalculate its
			// size after the text changes.
			chartCenterToolbar.TBFBTN_Show_Price_Line.RequestCalcaulteSize();
		}

		public void ValidateExtendedSessionToolBarItem()
		{
			// Enabled only when IsExtendedSessionAllowed returns true for the active symbol; the
			// check state itself is not changed here.
			chartCenterToolbar.TBDDI_Show_ExtendedSession.Enabled = IsExtendedSessionAllowed();
		}

		/// <summary>
		/// Shortens a path to its first three characters, then "...", then the parent folder and
		/// the file name. With a backslash separator, "C:\a\b\c\f.txt" splits into five parts and
		/// becomes "C:\...\c\f.txt", while "C:\f.txt" has two parts and stays "C:\f.txt". The path
		/// must have at least three characters, or Substring throws.
		/// </summary>
		static string GetShortPath(string path)
		{
			var sb = new StringBuilder();
			string driveWithoutSlash = path.Substring(0, 3);
			string[] pathParts = path.Split(Path.DirectorySeparatorChar);
			sb.Append(driveWithoutSlash);

			if (pathParts.Length > 2)
			{
				sb.Append("...");
				sb.Append(Path.DirectorySeparatorChar);
				sb.Append(pathParts[pathParts.Length - 2]);
				sb.Append(Path.DirectorySeparatorChar);
			}

			sb.Append(Path.GetFileName(path));

			return sb.ToString();
		}

		public void Handle_Ctrl_Z_ShortCut()
		{
			// Undo runs only when the active docked content is a chart screen and that screen's
			// inner chart control has focus, so Ctrl+Z typed elsewhere is ignored.
			if (chartCenter.ChartsDockPanel.ActiveContent == null)
			{
				return;
			}

			if (!(chartCenter.ChartsDockPanel.ActiveContent is ChartScreen))
			{
				return;
			}

			if (((ChartScreen)chartCenter.ChartsDockPanel.ActiveContent).TickerChartChartControl1.ChartWinControl1.Focused == false)
			{
				return;
			}

			((ChartScreen)chartCenter.ChartsDockPanel.ActiveContent).PostUndo();
			// After the undo, both buttons are re-evaluated, because undoing can make redo
			// available and can use up the undo history.
			chartCenterToolbar.TBFBTN_Redo.Enabled = chartCenter.ActiveChartScreen.TickerChartChartControl1.CanRedo();
			chartCenterToolbar.TBFBTN_Undo.Enabled = chartCenter.ActiveChartScreen.TickerChartChartControl1.CanUndo();
		}

		public void Handle_Ctrl_Y_ShortCut()
		{
			if (chartCenter.ChartsDockPanel.ActiveContent == null)
			{
				return;
			}

			if (!(chartCenter.ChartsDockPanel.ActiveContent is ChartScreen))
			{
				return;
			}

			// Same gate as the undo shortcut: the chart control must hold focus before redo is
			// posted.
			if (((ChartScreen)chartCenter.ChartsDockPanel.ActiveContent).TickerChartChartControl1.ChartWinControl1.Focused == false)
			{
				return;
			}

			((ChartScreen)chartCenter.ChartsDockPanel.ActiveContent).PostRedo();

			chartCenterToolbar.TBFBTN_Redo.Enabled = chartCenter.ActiveChartScreen.TickerChartChartControl1.CanRedo();
			chartCenterToolbar.TBFBTN_Undo.Enabled = chartCenter.ActiveChartScreen.TickerChartChartControl1.CanUndo();
		}

		public void RefreshToolbars()
		{
			// Both toolbars are resized before the visibility of the extra items is refreshed.
			chartCenterToolbar.HeaderBar.RecalculateSize();

			chartCenterToolbar.TBC_ToolbarPro.RecalculateSize();

			RefreshExtraToolbarItemsVisibility();
		}

		public void RefreshExtraToolbarItemsVisibility()
		{
			if (chartCenterToolbar.TBB_ViewTabsAsPositions != null)
			{
				// The positions button is shown only when a broker is connected and the broker
				// controller allows positions and orders on the chart; with no broker it is always
				// hidden.
				chartCenterToolbar.TBB_ViewTabsAsPositions.Visible = (BrokersController.IsConnectedWithBroker())
																		? BrokersController.ShowPositionsAndOrdersOnChart()
																		: false;
			}

			// Heat map and hot lists visibility are set only under the IsTrendPlus flag; otherwise
			// their current visibility is left unchanged.
			if (GlobalFlags.IsTrendPlus)
			{
				if (chartCenterToolbar.TBB_Heat_Map != null)
				{
					chartCenterToolbar.TBB_Heat_Map.Visible = AuthorizationService.Instance.IsAuthorized(FeatureType.TechnicalScreenerHeatMap_Trend_Plus);
				}
			}

			if (GlobalFlags.IsTrendPlus)
			{
				if (chartCenterToolbar.TBB_Hot_Lists != null)
				{
					chartCenterToolbar.TBB_Hot_Lists.Visible = AuthorizationService.Instance.IsAuthorized(FeatureType.HotLists_Perform);
				}
			}
		}

	    private void OpenIndicatorBuilder(string formulaName)
		{
			if (chartCenter.ActiveChartScreen == null || chartCenter.ActiveChartScreen.IsDisposed)
				return;

			chartCenter.ActiveChartScreen.OpenIndicatorBuilderScreen(this, formulaName, false);
		}

		/// <summary>
		/// Keeps the caption up to and including the first '[' found in Text and appends the new
		/// value. For "Period [1Y" and new value "5Y", the result is "Period [5Y". With no '[',
		/// IndexOf gives -1, the kept prefix is empty, and the whole caption is replaced.
		/// </summary>
		public void UpdateValueInMenuItemText(FlatToolbarItem menuItem, string newValue)
		{
			var basicString = menuItem.ItemText.Substring(0, menuItem.Text.IndexOf("[") + 1);

			menuItem.ItemText = basicString + newValue;
			// The parent toolbar is refreshed so the changed caption is redrawn.
			menuItem.ItemParent.Refresh();
		}

	    private void AddTechnicalDrawing(Type obj, string initMethod, Bitmap drawingBitmap, string tag = null)
		{
			if (chartCenter.ActiveChartScreen == null || chartCenter.ActiveChartScreen.IsDisposed)
				return;

			chartCenter.ActiveChartScreen.AddTechnicalDrawing(obj, initMethod, drawingBitmap, tag);
		}

	    #region Interval And Period handling

		/// <summary>
		/// Called when a custom interval is deleted. The given chart reloads only if it currently
		/// uses exactly that interval and repeat count.
		/// </summary>
		public void HandleRemovingCustomInterval(ChartScreen chartScreen, IntervalInfo intervalInfo)
		{
			// Handle if it's the active chart
			if (chartScreen.CompanyInterval == intervalInfo.Interval && chartScreen.CompanyIntervalRepeat == intervalInfo.IntervalRepeat)
			{
				chartScreen.UpdateChartData();
				// This sets the whole caption, unlike UpdateChartData, which replaces only the
				// part after the '['.
				chartCenterToolbar.TBFBTN_ChartSetting.ItemText = IntervalPeriodMapper.MapIntervalToText(chartScreen.CompanyInterval, chartScreen.CompanyIntervalRepeat);
			}

			// remove from menu items
			foreach (object item in chartCenterToolbar.TBFBTN_ChartSetting.MenuItems.getDropDownItems())
			{
				// Matches the exact item type, so items of other types, including any subclasses,
				// are skipped.
				if (item.GetType() != typeof(FlatToolBarItemWithRemoveOption)) continue;
				var barItemWithRemoveOption = (FlatToolBarItemWithRemoveOption)item;
				if (((IntervalInfo)barItemWithRemoveOption.Tag).Equals(intervalInfo))
				{
					// Only the first matching item is removed, and the loop stops right after the
					// removal.
					chartCenterToolbar.TBFBTN_ChartSetting.DropDownItems.Remove(barItemWithRemoveOption);
					break;
				}
			}
		}

		#endregion

		/// <summary>
		/// Creates a toolbar sub-item with its click handler already wired. A null parent returns
		/// the item unattached, leaving the caller to add it.
		/// </summary>
		private FlatToolbarSubItem AddFlatMenuSubItem(FlatMenuSubItem parent, string text, object pTag, EventHandler eventH)
		{
			var menuItem = new FlatToolbarSubItem { ItemText = text, Tag = pTag };
			menuItem.Click += eventH;

			if (parent != null)
			{
				parent.MenuItems.Add(menuItem);
			}

			return menuItem;
		}

		/// <summary>
		/// Styles the item from the theme current at creation time, so a later theme change does
		/// not restyle it. A null parent returns the item unattached.
		/// </summary>
		private FlatMenuSubItem AddMenuSubItem(FlatMenuSubItem parent, string text, Image img, object pTag, EventHandler eventH)
		{
			var menuItem = new FlatMenuSubItem
			{
				ItemText = text,
				TextColor = Main.CurrentTheme.MainMenu_Toolbar_ForeColor,
				HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
				TextFont = Main.CurrentTheme.NormalFont,
				ItemImage = img,
				Tag = pTag
			};

			menuItem.Click += eventH;

			if (parent != null)
			{
				parent.MenuItems.Add(menuItem);
			}

			return menuItem;
		}

		#region HandleResetCharts

		public void HandleResetCharts()
		{
			// The reset button follows the Reset_Chart authorization, and the header bar is
			// refreshed to redraw the change.
			chartCenterToolbar.TBB_ResetCharts.Visible = AuthorizationService.Instance.IsAuthorized(FeatureType.Reset_Chart);
			chartCenterToolbar.HeaderBar.Refresh();
		}

		#endregion

		#region Extended Trading Sessions

		/// <summary>
		/// Three checks in order: index symbols are never allowed, then the user must be authorized
		/// for extended hours on the symbol's market, and finally that market must define an
		/// extended session.
		/// </summary>
		private bool IsExtendedSessionAllowed()
		{
			if (MarketsInfoService.Instance.IsIndex(chartCenter.ActiveChartScreen.CompanySymbol))
				return false;

			string marketAbrv = StringSearchUtil.GetMarketAbrvFromSymbol(chartCenter.ActiveChartScreen.CompanySymbol);
			if (!AuthorizationService.Instance.IsAuthorized(FeatureType.ShowExtendedSessionTradingHours, marketAbrv))
				return false;

			var marketInfo = MarketsInfoService.Instance.GetMarketInfoByAbrv(marketAbrv);
			return marketInfo.TradingSessions.HasExtendedSession;
		}
		#endregion
	}
}
