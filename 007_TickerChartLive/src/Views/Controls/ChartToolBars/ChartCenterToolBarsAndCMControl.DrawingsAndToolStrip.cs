/*
 * Menu, toolbar and context-menu handlers for the chart center act on
 * chartCenter.ActiveChartScreen, most of them returning early when it is null or disposed. Many
 * first log a usage action whose type depends on whether the sender is a toolbar item or a
 * context-menu item, then forward the request to the active chart's control. Toggle states such as
 * magnet, cross-hair, drawing lock and drawing sync are kept on chartCenterToolbar._Toolbar and
 * mirrored onto charts, each in its own direction. The recent-pages and recent-templates lists in
 * ApplicationStateService are pruned of files missing from disk whenever their drop-downs open.
 * Replay-bars mode is gated by authorization, toggles the toolbar checkbox first and only then
 * enters or leaves the mode on the active chart.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ChartControl4;
using Common;
using Common.Market;
using Common.ServerLogger;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.Toolbar;
using TickerChartDocking.Docking;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.ChartCenter.ChartCenterWithSynchronizedCharts;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Screens.Chart;
using EventArgs = System.EventArgs;

#endregion

namespace TickerChartLive.Views.Controls.ChartToolBars
{
    public partial class ChartCenterToolBarsAndCMControl
    {
        #region MenuItems

        public void MBI_CompareWithCompanyIndex_Click(object sender, EventArgs e)
        {
            // Unlike most handlers here, this one catches and logs any exception rather than
            // letting it reach the WinForms click dispatcher.
            try
            {
                // A sender that is neither kind of sub-item logs nothing but still adds the
                // indicator below.
                if (sender is FlatToolbarSubItem)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.Tool_Adv_Tec_AddIndicator_CopmanyIndex, "", "");
                }
                else if (sender is FlatContextMenuSubItem)
                {
                    ServerLogger.Instance.LogAction(
                        ServerLogMessageType.ControlShortcuts_Adv_AddIndicator_CopmanyIndex,
                        "",
                        "");
                }

                if (chartCenter.ActiveChartScreen != null
                    && !chartCenter.ActiveChartScreen.IsDisposed)
                {
                    // The indicator type enum is cast to int because the indicators API takes a
                    // numeric type id; the same call is used for the sector-index comparison
                    // below.
                    chartCenter.ActiveChartScreen.tickerChartControl.TickerChartControl_Indicators.AddIndicatorDetectAreaAndShowPropertiesWindows(
                        (int)IndicatorTypes.indCompareToCompanyIndex);
                }
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
        }

        public void MBI_CompareWithSectorIndex_Click(object sender, EventArgs e)
        {
            // Mirrors MBI_CompareWithCompanyIndex_Click, differing only in the logged action types
            // and the indicator type passed on.
            try
            {
                if (sender is FlatToolbarSubItem)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.Tool_Adv_Tec_AddIndicator_SectorIndex, "", "");
                }
                else if (sender is FlatContextMenuSubItem)
                {
                    ServerLogger.Instance.LogAction(
                        ServerLogMessageType.ControlShortcuts_Adv_AddIndicator_SectorIndex,
                        "",
                        "");
                }

                if (chartCenter.ActiveChartScreen != null &&
                    !chartCenter.ActiveChartScreen.IsDisposed)
                {
                    chartCenter.ActiveChartScreen.tickerChartControl.TickerChartControl_Indicators.AddIndicatorDetectAreaAndShowPropertiesWindows(
                        (int)IndicatorTypes.indCompareToSectorIndex);
                }
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
        }

        public void MBI_SaveChartAsPicture_Click(object sender, EventArgs e)
        {
            // Here the toolbar sender is a FlatToolbarItem rather than a sub-item, so the type
            // check differs from the compare handlers.
            if (sender is FlatToolbarItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.Tool_Adv_Tec_Save, "", "");
            }
            else if (sender is FlatContextMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ControlShortcuts_Adv_Save, "", "");
            }

            if (chartCenter.ActiveChartScreen == null)
            {
                return;
            }

            if (chartCenter.ActiveChartScreen.IsDisposed)
            {
                return;
            }

            // Besides the null and disposed checks, a chart with no company symbol (null or empty)
            // is not saved as a picture.
            if (string.IsNullOrEmpty(chartCenter.ActiveChartScreen.CompanySymbol))
            {
                return;
            }

            chartCenter.ActiveChartScreen.SaveChartAsPicture();
        }

        public void MBI_PrintChart_Click(object sender, EventArgs e)
        {
            if (sender is FlatToolbarItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.Tool_Adv_Tec_Print, "", "");
            }
            else if (sender is FlatContextMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ControlShortcuts_Adv_Print, "", "");
            }

            // Print has no symbol check, unlike saving as a picture; it only needs a live active
            // screen.
            if (chartCenter.ActiveChartScreen != null &&
                !chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenter.ActiveChartScreen.Print();
            }
        }

        public void MBI_KeepDrawing_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.Tool_Adv_Tec_Drawing_Keep_Draw_Mode, "", "");
            KeepDrawing();
        }

        public void MBI_LockDrawing_Click(object sender, EventArgs e)
        {
            if (chartCenter.ActiveChartScreen == null)
            {
                return;
            }

            // The chart's own flag is the source of truth here: it is flipped first and the
            // toolbar is then set from it, the opposite direction from MBI_Magnet_Click.
            chartCenter.ActiveChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.DrawingsLocked =
                !chartCenter.ActiveChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.DrawingsLocked;

            chartCenterToolbar._Toolbar.LockDrawings =
                chartCenter.ActiveChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.DrawingsLocked;
        }

        public void MBI_HideDrawing_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.Tool_Adv_Tec_Drawing_Hide_In_This_Mode, "", "");
            HideDrawing();
        }

        public void MBI_RemoveDrawings_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.ControlShortcuts_Adv_RemoveDrawings, "", "");
            if (chartCenter.ActiveChartScreen == null)
            {
                return;
            }

            // With no drawing objects on the chart there is nothing to remove, so the confirmation
            // dialog is not shown at all.
            if (chartCenter.ActiveChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.Objects.Count == 0)
            {
                return;
            }

            // Removal only continues on an explicit Yes; No, or closing the dialog by any means
            // that does not return Yes, cancels.
            var answer =
                MessageBoxService.ShowMessageBox(
                    new YesNoQuestionMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("_Message_Title_Confirm_Remove_All_Drawings", 0),
                        "",
                        TcTextTranslation.ArabizingFormText(
                            "_Message_Confirm_Remove_All_Drawings_Click_Yes_To_Delete_All_Drawings_Or_Click_No_To_Cancel",
                            30)),
                    chartCenter,
                    false);

            if (answer != DialogResult.Yes)
            {
                return;
            }

            RemoveAllDrawings();
        }

        public void MBI_RemoveIndicators_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.ControlShortcuts_Adv_RemoveIndicators, "", "");
            if (chartCenter.ActiveChartScreen == null)
            {
                return;
            }

            // As with drawings, an empty indicator list skips the confirmation prompt.
            if (chartCenter.ActiveChartScreen.tickerChartControl.TickerChartControl_Indicators.GetIndicatorsCount() == 0)
            {
                return;
            }

            var answer =
                MessageBoxService.ShowMessageBox(
                    new YesNoQuestionMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("_Message_Title_Confirm_Remove_All_Indicators", 0),
                        "",
                        TcTextTranslation.ArabizingFormText(
                            "_Message_Confirm_Remove_all_Indicators_Click_Yes_To_Delete_All_Indicators_Or_Click_No_To_Cancel",
                            103)),
                    chartCenter,
                    false);

            if (answer != DialogResult.Yes)
            {
                return;
            }

            RemoveAllIndicators();
        }

        public void MBI_RemoveDrawingsAndIndicators_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.ControlShortcuts_Adv_RemoveIndicatorsDrawings, "", "");
            if (chartCenter.ActiveChartScreen == null)
            {
                return;
            }

            // Both counts are summed, so the prompt appears if either is non-zero; for example 0
            // indicators and 2 drawings gives 2 and the user is asked.
            if (chartCenter.ActiveChartScreen.tickerChartControl.TickerChartControl_Indicators.GetIndicatorsCount() +
                chartCenter.ActiveChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.Objects.Count == 0)
            {
                return;
            }

            var answer =
                MessageBoxService.ShowMessageBox(
                    new YesNoQuestionMessageBoxParams(
                        TcTextTranslation.ArabizingFormText(
                            "_Message_Title_Confirm_Remove_All_Indicators_And_Drawings",
                            0),
                        "",
                        TcTextTranslation.ArabizingFormText(
                            "_Message_Confirm_Remove_All_Indicators_And_Drawings_Click_Yes_To_Delete_All_Indicators_And_Drawings_Or_Click_No_To_Cancel",
                            104)),
                    chartCenter,
                    false);

            if (answer != DialogResult.Yes)
            {
                return;
            }

            // Drawings are removed before indicators, and both only after a single confirmation.
            RemoveAllDrawings();
            RemoveAllIndicators();
        }

        public void MBI_EraseDrawings_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.Tool_Adv_Tec_Drawing_RemoveAfterClick, "", "");
            EraseDrawings();
        }

        public void MBI_Magnet_Click(object sender, EventArgs e)
        {
            if (chartCenter.ActiveChartScreen == null)
            {
                return;
            }

            // The toolbar flag is toggled first and then copied onto the active chart control
            // only; other open charts keep their own magnet setting.
            chartCenterToolbar._Toolbar.MagnetActive = !chartCenterToolbar._Toolbar.MagnetActive;
            chartCenter.ActiveChartScreen.tickerChartControl.MagnetActive = chartCenterToolbar._Toolbar.MagnetActive;
            // The logged action type follows the new state: the down variant when magnet is now
            // on, the up variant when it is now off.
            if (chartCenterToolbar._Toolbar.MagnetActive)
            {
                ServerLogger.Instance.LogAction(
                    ServerLogMessageType.Tool_Adv_Tec_Drawing_Magnet_Add_Button_Down,
                    "",
                    "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.Tool_Adv_Tec_Drawing_Magnet_Add_Button_Up, "", "");
            }
        }

        public void MBI_SyncTechnicalDrawingsAndCrossHair_Click(object sender, EventArgs e)
        {
            // The early return needs an active screen even though the rest of the method only uses
            // the toolbar flag and the synchronization service.
            if (chartCenter.ActiveChartScreen == null)
            {
                return;
            }

            chartCenterToolbar._Toolbar.SyncTechnicalDrawingsAndCrossHair =
                !chartCenterToolbar._Toolbar.SyncTechnicalDrawingsAndCrossHair;

            if (chartCenterToolbar._Toolbar.SyncTechnicalDrawingsAndCrossHair)
            {
                ServerLogger.Instance.LogAction(
                    ServerLogMessageType.LikeSyncButnToolStripMenuItem_Click_SyncTechnical,
                    "",
                    "");
            }
            else
            {
                ServerLogger.Instance.LogAction(
                    ServerLogMessageType.MI_Sync_Technical_Drawing_And_Cross_Hair_Unchecked,
                    "",
                    "");
            }
            // The new toolbar state is handed to the synchronized-charts service, which spreads it
            // beyond the active chart.
            ChartCenterWithSynchronizedChartsService.SynchronizeTechnicalDrawingsAndCrossHairStateChanged(
                chartCenterToolbar._Toolbar.SyncTechnicalDrawingsAndCrossHair
                );
        }

        public void MBI_CrossHair_Click(object sender, EventArgs e)
        {
            // There is no active-screen check here, because the new state is applied to every
            // chart screen rather than just the active one.
            chartCenterToolbar._Toolbar.CrossHair = !chartCenterToolbar._Toolbar.CrossHair;
            if (chartCenterToolbar._Toolbar.CrossHair)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.LikeCrossHairToolStripMenuItem_Click_Checked, "", "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.MI_Show_Cross_Hair_Chart_Screen_Off, "", "");
            }

            CrossHairStateChanged(chartCenterToolbar._Toolbar.CrossHair);
        }

        /// <summary>
        /// Walks every docked content of DockPanel1 and pushes the cross-hair state onto each chart
        /// screen's control.
        /// </summary>
        private void CrossHairStateChanged(bool state)
        {
            foreach (IDockContent ch in chartCenter.DockPanel1.Contents)
            {
                // The exact type is compared, so docked contents of other types, including any
                // type derived from ChartScreen, are skipped.
                if (ch.GetType() != typeof(ChartScreen))
                {
                    continue;
                }

                var cs = (ChartScreen)ch;

                cs.tickerChartControl.Chart_CrossHair = state;
            }
        }

        #region ToolStrip

        public void MBI_IndicatorsBeforeOpening(object sender, EventArgs e)
        {
            // Runs as the indicators drop-down opens, so the favourites list is rebuilt each time
            // before the menu is shown.
            chartCenterToolbar.ReloadFavouriteIndicators();
        }

        #region Chart Toolbar

        #region Draw/drawing Actions

        public void MBI_PatternsHelpImage_Click(object sender, EventArgs eventArgs)
        {
            MediaLibrary.GetInstance.StartTutorialVideo(VideoTutorialID._6x_Video, true);
        }

        public void MBI_HarmonicsHelpImage_Click(object sender, EventArgs eventArgs)
        {
            MediaLibrary.GetInstance.StartTutorialVideo(VideoTutorialID._9x_Video, true);
        }

        public void MBI_XABCDHelpImage_Click(object sender, EventArgs eventArgs)
        {
            MediaLibrary.GetInstance.StartTutorialVideo(VideoTutorialID._10x_Video, true);
        }

        public void MBI_ABCDHelpImage_Click(object sender, EventArgs eventArgs)
        {
            MediaLibrary.GetInstance.StartTutorialVideo(VideoTutorialID._11x_Video, true);
        }

        public void MBI_DrawingPage_DropDownOpening(object sender, EventArgs e)
        {
            // The assert reports a null list, but the explicit check below still guards the loop
            // in case the assert does not stop execution.
            ValidatorUtils.TcAssert(ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.RecentPages != null, "Recently Used is NULL!");

            // The sub-menu is cleared before the null check so that an early return leaves no
            // stale entries from a previous opening.
            chartCenterToolbar._ImportExportPages.MenuItems.Clear();

            List<string> removeList = new List<string>();

            if (ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.RecentPages == null)
            { 
                return;            
            }

            // Each existing file becomes a sub-item showing a shortened path and carrying the full
            // path for LatestDrawingPage_Click; missing files are only collected here.
            foreach (string template in ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.RecentPages)
            {
                if (!File.Exists(template))
                {
                    removeList.Add(template);
                }
                else
                {
                    AddFlatMenuSubItem(chartCenterToolbar._ImportExportPages,
                        GetShortPath(template),
                        template,
                        LatestDrawingPage_Click);
                }
            }

            // Removals are deferred until enumeration has finished, so the list is not modified
            // while it is being iterated.
            foreach (string remove in removeList)
            {
                ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.RecentPages.Remove(remove);
            }

            // The sub-menu is enabled only when at least one recent page survived the pruning.
            chartCenterToolbar._ImportExportPages.Enabled =  ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.RecentPages.Count > 0;
        }

        public void MBI_DrawingPagesNew_HelpImage_Click(object sender, EventArgs eventArgs)
        {
            MediaLibrary.GetInstance.StartTutorialVideo(VideoTutorialID._General_Additional_52x, true);
        }

        #endregion Draw/drawing Actions

        #region Indicators

        public void MBI_CompareWithGeneralIndex_HelpImage_Click(object sender, EventArgs eventArgs)
        {
            MediaLibrary.GetInstance.StartTutorialVideo(VideoTutorialID._General_Additional_54x, true);
        }

        #endregion Indicators

        #region Page Template

        public void MBI_ChartTemplate_DropDownOpening(object sender, EventArgs e)
        {
            // Clearing the menu and disabling the add-as-standard item first means an early return
            // below leaves both in a reset state.
            chartCenterToolbar._ChartTemplatesMenu.MenuItems.Clear();
            chartCenterToolbar._AddAsStandardChartTemplate.Enabled = false;

            if (chartCenter.ActiveChartScreen == null || chartCenter.ActiveChartScreen.IsDisposed)
            {
                return;
            }

            // Adding the current template as standard is offered only when the active chart has a
            // non-empty template path.
            chartCenterToolbar._AddAsStandardChartTemplate.Enabled =
                !string.IsNullOrEmpty(chartCenter.ActiveChartScreen.CurrentChartTemplatePath);

            // Called before the list is read, so the recent-templates property is brought up to
            // date before menu items are built from it.
            ChartScreen.MaintainLastLoadedChartTemplatesProperty();

            AddChartTemplatesItems(false);

            // The count is read after AddChartTemplatesItems has dropped entries whose files no
            // longer exist, so a list of only missing files leaves the menu disabled.
            chartCenterToolbar._ChartTemplatesMenu.Enabled =
                ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.LastUsedTemplates.Count > 0;
        }

        /// <summary>
        /// Builds recent-template menu items either in the toolbar's templates menu (false) or in
        /// the chart context menu's recent submenu (true), pruning missing files from the shared
        /// list along the way.
        /// </summary>
        private void AddChartTemplatesItems(bool isParentContextMenu)
        {
            // Iterating a copy lets entries be removed from the original LastUsedTemplates list
            // inside the loop without invalidating the enumeration.
            var chartTemplateArray =
                new ArrayList(
                    ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.LastUsedTemplates);
            foreach (string template in chartTemplateArray)
            {
                if (!File.Exists(template))
                {
                    ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.LastUsedTemplates.Remove(template);
                }
                else
                {
                    // For a path such as C:\T\Weekly.tpl this yields Weekly, which is then shown
                    // as the item text; the full path is kept as the item's data.
                    string name = Path.GetFileNameWithoutExtension(template);
                    // A path with no file-name part produces an empty name and is skipped without
                    // being removed from the list.
                    if (string.IsNullOrEmpty(name))
                    {
                        continue;
                    }

                    // FileInfo is built from the bare name, so info.Name returns that same name;
                    // only the text is used, not the file on disk.
                    var info = new FileInfo(name);
                    if (!isParentContextMenu)
                    {
                        // Both branches tag the item as a chart-templates feature and wire it to
                        // MBI_ChartTemplateLastLoaded_Click; only the menu it is added to differs.
                        AddMenuSubItem(
                            chartCenterToolbar._ChartTemplatesMenu,
                            info.Name,
                            null,
                            template,
                            MBI_ChartTemplateLastLoaded_Click).FeatureType = FeatureType.CHART_TEMPLATES;
                    }
                    else
                    {
                        var menuItem = chartCenterContextMenu.ContextMenuChart.CreateMenuSubItemWithoutImage(
                            info.Name,
                            template,
                            MBI_ChartTemplateLastLoaded_Click);
                        menuItem.FeatureType = FeatureType.CHART_TEMPLATES;
                        chartCenterContextMenu.ContextMenuChart._MBI_ChartTemplates_Recent.MenuItems.Add(menuItem);
                    }
                }
            }
        }

        #endregion Page Template

        #region Symbols Viewer

        #region Chart Values/Databox

        public void MBI_ChartValues_Click(object sender, EventArgs e)
        {
            if (sender is FlatToolbarItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.Tool_Adv_ChartValues, "", "");
            }
            else if (sender is FlatContextMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ControlShortcuts_Adv_ChartValues, "", "");
            }

            // A null field means first use; a disposed one reaches this block too, but only the
            // layout restore below applies to it.
            if (chartValuesForm == null || chartValuesForm.IsDisposed)
            {
                // A form that was created and then disposed is not recreated, since chartValuesForm is never
                // reset to null. It only gets its location and size restored before being shown
                // again.
                if (chartValuesForm == null)
                {
                    chartValuesForm = new ChartValuesForm();

                    // Subscribing to the hide event lets the form's own close or hide action reset
                    // the toolbar checkbox and the saved visibility flag.
                    chartValuesForm.ChartValuesScreenHide += MBI_ChartValuesScreen_Hide;

                    // The form is bound to the active chart only at creation; with no live active
                    // chart at that moment it is created without a chart control.
                    if (chartCenter.ActiveChartScreen != null &&
                        !chartCenter.ActiveChartScreen.IsDisposed)
                    {
                        chartValuesForm.ChartControl =
                            chartCenter.ActiveChartScreen.tickerChartControl.ChartWinControl1;
                    }

                    chartValuesForm.Show(chartCenter);
                }

                // A saved location with both X and Y below 1 is treated as unset and replaced by
                // (5, 40); for example (0, 0) becomes (5, 40), while (0, 200) is kept as is.
                chartValuesForm.Location = (chartCenter._Properties.ChartValuesScreenLocation.X < 1 &&
                                chartCenter._Properties.ChartValuesScreenLocation.Y < 1)
                    ? new Point(5, 40)
                    : chartCenter._Properties.ChartValuesScreenLocation;

                // The saved size is applied only when both dimensions are positive, so a default
                // (0, 0) size leaves the form at its own size.
                if (chartCenter._Properties.ChartValuesScreenSize.Width > 0 &&
                    chartCenter._Properties.ChartValuesScreenSize.Height > 0)
                {
                    chartValuesForm.Size = chartCenter._Properties.ChartValuesScreenSize;
                }
            }

            chartValuesForm.BringToFront();
            chartValuesForm.Visible = true;

            // Recording visibility in the chart-center properties keeps the persisted state in
            // step with the form just shown.
            chartCenter._Properties.ChartValuesScreenVisible = true;
        }

        /// <summary>
        /// Reverses what MBI_ChartValues_Click sets: hides the form, unchecks the toolbar box and
        /// stores the hidden state.
        /// </summary>
        public void MBI_ChartValuesScreen_Hide(object sender, EventArgs e)
        {
            // The form is only hidden, not closed, so the same instance is reused the next time it
            // is shown.
            chartValuesForm.Visible = false;
            chartCenterToolbar._CbChartValues.Checked = false;

            chartCenter._Properties.ChartValuesScreenVisible = false;
        }

        public void MBI_DataBox_Click(object sender, EventArgs e)
        {
            if (sender is FlatToolbarItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.Tool_Adv_Databox, "", "");
            }
            else if (sender is FlatContextMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ControlShortcuts_Adv_Databox, "", "");
            }

            if (dataBoxForm == null || dataBoxForm.IsDisposed)
            {
                // A disposed form is not recreated here either, because dataBoxForm stays non-null. Only a
                // first-time open builds the form and wires its events.
                if (dataBoxForm == null)
                {
                    dataBoxForm = new DataBoxForm();
                    // Copy requests are forwarded to whichever chart screen is active when the
                    // request is raised, and are ignored while no chart screen is active.
                    dataBoxForm.CopyDataRequested += grid =>
                    {
                        if (chartCenter.ActiveChartScreen != null &&
                            !chartCenter.ActiveChartScreen.IsDisposed)
                        {
                            chartCenter.ActiveChartScreen.DataBoxScreen_CopyDataReuested(grid);
                        }
                    };
                    dataBoxForm.DataBoxScreenHide += MBI_DataBoxScreen_Hide;

                    if (chartCenter.ActiveChartScreen != null &&
                        !chartCenter.ActiveChartScreen.IsDisposed)
                    {
                        dataBoxForm.ChartControl =
                            chartCenter.ActiveChartScreen.tickerChartControl.ChartWinControl1;
                    }

                    dataBoxForm.Show(chartCenter);
                }

                // Uses the same placement rule as the chart values form: both coordinates below 1
                // fall back to (5, 40).
                dataBoxForm.Location = (chartCenter._Properties.DataBoxScreenLocation.X < 1 &&
                                chartCenter._Properties.DataBoxScreenLocation.Y < 1)
                    ? new Point(5, 40)
                    : chartCenter._Properties.DataBoxScreenLocation;

                if (chartCenter._Properties.DataBoxScreenSize.Width > 0 &&
                    chartCenter._Properties.DataBoxScreenSize.Height > 0)
                {
                    dataBoxForm.Size = chartCenter._Properties.DataBoxScreenSize;
                }
            }

            // Unlike the chart values handler, the visible flag is stored before the form is
            // brought forward and refreshed.
            chartCenter._Properties.DataBoxScreenVisible = true;

            dataBoxForm.BringToFront();
            dataBoxForm.Visible = true;
            // Refreshing after the form is made visible reloads its content each time it is shown,
            // including when it was already open.
            dataBoxForm.RefreshData();
        }

        public void MBI_DataBoxScreen_Hide(object sender, EventArgs e)
        {
            // Hides rather than closes, keeping the instance and its event wiring for later reuse.
            dataBoxForm.Visible = false;
            chartCenterToolbar._CbDataBox.Checked = false;

            chartCenter._Properties.DataBoxScreenVisible = false;
        }

        #endregion Chart Values/Databox

        public void MBI_RefreshChart_Click(object sender, EventArgs e)
        {
            if (sender is FlatToolbarItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.Tool_Adv_Tec_RefreshChart, "", "");
            }
            else if (sender is FlatContextMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ControlShortcuts_Adv_Refresh, "", "");
            }

            if (chartCenter.ActiveChartScreen != null &&
                !chartCenter.ActiveChartScreen.IsDisposed)
            {
                // False is passed to ResetChart; its effect depends on ChartScreen's
                // implementation.
                chartCenter.ActiveChartScreen.ResetChart(false);
            }
        }

        #endregion Symbols Viewer

        public void MBI_AutoComplete_ItemSelected(CompanyRowInfo company)
        {
            // Opens or shows a chart for the picked symbol; company is dereferenced, so a null
            // selection would throw here.
            chartCenter.ShowChart(company.Symbol);
        }

        #endregion Chart Toolbar

        #region Playback Toolbar

        /// <summary>
        /// Re-enables editing controls only while replay is paused, and marks the chart as
        /// replaying while it is not paused.
        /// </summary>
        private void PlayPauseReplayBarsStateChanged(object sender, EventArgs e)
        {
            if (chartCenter.ActiveChartScreen == null || chartCenter.ActiveChartScreen.IsDisposed)
            {
                return;
            }

            // Paused mode means the user may interact: it enables the toolbars below and clears
            // the replaying flag on the chart control.
            var shouldActivateFeature = chartCenter.ActiveChartScreen.tickerChartControl.ReplayBarsPanelControl.InPausedMode;

            // For example, while replay is running InPausedMode is false, so
            // IsCurrentlyReplayingBars becomes true and every control below is disabled.
            chartCenter.ActiveChartScreen.tickerChartControl.ChartWinControl1.IsCurrentlyReplayingBars = !shouldActivateFeature;

            chartCenterToolbar._Toolbar.Enabled = shouldActivateFeature;
            chartCenterToolbar.MBI_ChartTemplates.Enabled = shouldActivateFeature;
            chartCenterToolbar.MBI_ChartSettingsValues.Enabled = shouldActivateFeature;
            chartCenterToolbar.MBI_DrawingPage.Enabled = shouldActivateFeature;
            chartCenterToolbar.MBI_CompareWithGeneralIndex.Enabled = shouldActivateFeature;
            chartCenterToolbar.MBI_Indicators.Enabled = shouldActivateFeature;
        }

        #region ReplayBars Actions

        public void MBI_ReplayBars_Click(object sender, EventArgs e)
        {
            if (chartCenter.ActiveChartScreen == null || chartCenter.ActiveChartScreen.IsDisposed)
            {
                return;
            }

            // The reason is only filled by IsAuthorized and is used solely for the message shown
            // to an unauthorized user.
            UnAuthorizedFeatureReason reason = default(UnAuthorizedFeatureReason);

            // An unauthorized user gets a message and the checkbox and mode stay unchanged,
            // because the toggle happens only in the else branch.
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.CHART_REPLAY_WATCH, out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(
                FeatureType.CHART_REPLAY_WATCH,
                chartCenter.ActiveChartScreen,
                reason);
            }
            else
            {
                // This toggles the checkbox first, so the Checked value read next is already the
                // new mode; swapping these steps would enter when leaving and vice versa.
                HandleReplayBarsCheckedValueChanged();
                if (chartCenterToolbar._CbReplayBars.Checked)
                {
                    chartCenter.ActiveChartScreen.tickerChartControl.TickerChartChartControl_ReplayBars.EnterReplayBarsMode();
                }
                else
                {
                    // On leaving replay mode the chart data is updated again after the exit call.
                    chartCenter.ActiveChartScreen.tickerChartControl.TickerChartChartControl_ReplayBars.ExitReplayBarsMode();
                    chartCenter.ActiveChartScreen.UpdateChartData();
                }
            }
        }

        /// <summary>
        /// Flips the replay-bars checkbox and enables or disables the toolbar and chart controls to
        /// match, logging the direction; it expects a live active screen, which its caller checks.
        /// </summary>
        private void HandleReplayBarsCheckedValueChanged()
        {
            // The new mode is the inverse of the current checkbox state; entering replay disables
            // each control listed below.
            var replayBarsMode = !chartCenterToolbar._CbReplayBars.Checked;
            chartCenterToolbar._CbReplayBars.Checked = replayBarsMode;

            ServerLogger.Instance.LogAction(replayBarsMode
                                                ? ServerLogMessageType.Tool_Adv_Tec_Enter_Replay_Bars_Mode
                                                : ServerLogMessageType.Tool_Adv_Tec_Exit_Replay_Bars_Mode, "", "");

            // The replay panel is shown only while in replay mode.
            chartCenter.ActiveChartScreen.tickerChartControl.ReplayBarsPanelControl.Visible = replayBarsMode;
            chartCenterToolbar._CbDrawPage.Enabled = !replayBarsMode;
            chartCenterToolbar._ExportToExcelMenuItem.Enabled = !replayBarsMode;
            chartCenterToolbar._ISSuggestIndicator.Enabled = !replayBarsMode;
            chartCenterToolbar._CbTools.Enabled = !replayBarsMode;
            chartCenterToolbar._CbChartType.Enabled = !replayBarsMode;
            chartCenterToolbar._CbIndicators.Enabled = !replayBarsMode;
            chartCenterToolbar._CbCompare.Enabled = !replayBarsMode;
            chartCenterToolbar._CbSymbolsViewer.Enabled = !replayBarsMode;
            chartCenterToolbar._CbSession.Enabled = !replayBarsMode;
            // The extended-session control is touched only when that session is allowed, so when
            // it is not allowed its enabled state is left as it was.
            if (IsExtendedSessionAllowed())
            {
                chartCenterToolbar._CbExtendedSession.Enabled = !replayBarsMode;
            }
            chartCenterToolbar._CbPeriod.Enabled = !replayBarsMode;
            chartCenterToolbar._CbInterval.Enabled = !replayBarsMode;
            chartCenterToolbar._CbZoomPeriod.Enabled = !replayBarsMode;
            chartCenterToolbar._CbAdjustment.Enabled = !replayBarsMode;
            chartCenterToolbar._CbScale.Enabled = !replayBarsMode;
            chartCenterToolbar._CbChartStyle.Enabled = !replayBarsMode;
            chartCenterToolbar._CbTradingSystems.Enabled = !replayBarsMode;
            // The strategies control is changed only while visible, leaving a hidden one
            // untouched.
            if (chartCenterToolbar._CbStrategies.Visible)
            {
                chartCenterToolbar._CbStrategies.Enabled = !replayBarsMode;
            }
            chartCenterToolbar._CbScanner.Enabled = !replayBarsMode;
            chartCenterToolbar._CbChartValues.Enabled = !replayBarsMode;
            chartCenterToolbar._CbDataBox.Enabled = !replayBarsMode;
            chartCenterToolbar._CbVolume.Enabled = !replayBarsMode;
            chartCenterToolbar._CbGrid.Enabled = !replayBarsMode;
            chartCenterToolbar._CbLegend.Enabled = !replayBarsMode;
            chartCenterToolbar._CbTimeAndSales.Enabled = !replayBarsMode;
            chartCenterToolbar._CbLayout.Enabled = !replayBarsMode;
            chartCenterToolbar._CbTheme.Enabled = !replayBarsMode;
            chartCenterToolbar._CbSaveTemplate.Enabled = !replayBarsMode;
            // Spacing and zoom buttons on the active chart are disabled with the toolbar, so only
            // the active chart is affected, not other open charts.
            chartCenter.ActiveChartScreen.tickerChartControl.BtnRemoveSpace.Enabled = !replayBarsMode;
            chartCenter.ActiveChartScreen.tickerChartControl.BtnAddSpace.Enabled = !replayBarsMode;
            chartCenter.ActiveChartScreen.tickerChartControl.BtnZoom.Enabled = !replayBarsMode;
            chartCenter.ActiveChartScreen.tickerChartControl.BtnZoomReset.Enabled = !replayBarsMode;
            chartCenter.ActiveChartScreen.tickerChartControl.BtnZoomOut.Enabled = !replayBarsMode;
            chartCenter.ActiveChartScreen.tickerChartControl.BtnZoomIn.Enabled = !replayBarsMode;
            // The Y-axis plus sign is hidden during replay and shown again on exit.
            chartCenter.ActiveChartScreen.tickerChartControl.ChartWinControl1.ShowYAxisPlusSign = !replayBarsMode;
        }

        #endregion ReplayBars Actions

        #endregion Playback Toolbar

        #endregion ToolStrip

        /// <summary>
        /// Starts a technical drawing of the given type through AddTechnicalDrawing, passing the
        /// init method name, bitmap and optional tag unchanged.
        /// </summary>
        public void MBI_TechnicalDrawings_Click(
            Type obj,
            string initMethod,
            Bitmap drawingBitmap,
            string tag = null)
        {
            // The drawing type's name is logged as the action detail, so obj must not be null.
            ServerLogger.Instance.LogAction(ServerLogMessageType.Tool_Adv_Tec_Draw, obj.Name, "");
            AddTechnicalDrawing(obj, initMethod, drawingBitmap, tag);

            // When the active chart's remove-on-click flag is set, EraseDrawings is invoked right
            // after the drawing is added.
            if (chartCenter.ActiveChartScreen != null &&
                chartCenter.ActiveChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.RemoveOnClick)
            {
                EraseDrawings();
            }
        }

        #endregion MenuItems
    }
}
