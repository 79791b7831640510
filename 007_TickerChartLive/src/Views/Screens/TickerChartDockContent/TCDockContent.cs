/*
 * Supplies the shared behaviour of the application's dockable screens. Each window gets a lazily
 * created GUID and reports itself to BrokersController when activated. It builds the overflow tab
 * menu that lists the given windows and activates the one clicked. Renaming, recoloring,
 * recording, detaching, closing and opening in the chart center are gated by AuthorizationService,
 * with a message on refusal. It also sends the selected symbol to colour-linked screens and
 * provides static helpers that open a screen in the main dock panel and log any failure.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.Menu.ContextMenu;
using TickerChartDocking.Docking;
using Common;
using Common.ServerLogger;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.Trading;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Views.Dialogs.Tab;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Screens.TickerChartDockContent
{
    public abstract class TCDockContent : DockContent
    {
        /// <summary>
        /// Empty until WindowGUID is first read, which creates the value.
        /// </summary>
        string windowGuid;
        /// <summary>
        /// Replaced with a new menu on every overflow request.
        /// </summary>
        FlatContextMenu overFlowContextMenu;
        /// <summary>
        /// Readonly and not assigned by the constructor, so it stays false; IsSingleInstance is
        /// true only where a subclass overrides it.
        /// </summary>
        readonly bool isSingleInstance;

        /// <summary>
        /// Created on the first read while empty and then kept. Assigning an empty string makes the
        /// next read generate a new GUID.
        /// </summary>
        public string WindowGUID
        {
            get
            {
                if (string.IsNullOrEmpty(windowGuid))
                {
                    windowGuid = ConversionUtils.ToString(Guid.NewGuid());
                }
                return windowGuid;
            }
            set
            {
                windowGuid = value;
            }
        }
        public TCDockContent() : base()
        {
            windowGuid = "";

            // The overflow event is inherited from the docking base, which raises it with the
            // contents to list and a location in this control's coordinates.
            Activated += TCDockContent_Activated;
            OverFlowContextMenuRequested += TCDockContent_OverFlowContextMenuRequested;
        }
        void TCDockContent_Activated(object sender, EventArgs e)
        {
            // Each activation records this window in BrokersController as the target for floating
            // buy and sell.
            BrokersController.SetFloatingBuyAndSellActivateWindow(this);
        }
        /// <summary>
        /// Builds a new flat menu with one entry per content, checks the entry of the activated
        /// one, and shows the menu at location converted to screen coordinates.
        /// </summary>
        void TCDockContent_OverFlowContextMenuRequested(List<IDockContent> contents, Point location)
        {
            overFlowContextMenu = new FlatContextMenu();
            overFlowContextMenu.RightToLeft = DockPanel.RightToLeft;

            List<DockableWindowFlatContextMenuSubItem> overFlowContextMenuSubItems =
                new List<DockableWindowFlatContextMenuSubItem>();
            foreach (IDockContent content in contents)
            {
                // Contents without title info are left out of the menu.
                IWindowTitleInfo curWindowTitle = content.DockHandler.TitleInfo;
                if (curWindowTitle == null)
                {
                    continue;
                }
                DockableWindowFlatContextMenuSubItem flatContextMenuSubItem =
                    new DockableWindowFlatContextMenuSubItem(((WindowTitleInfo)curWindowTitle));
                // The tag carries the content so that the click handler can activate it.
                flatContextMenuSubItem.Tag = content;
                flatContextMenuSubItem.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
                flatContextMenuSubItem.Checked = content.DockHandler.IsActivated;
                flatContextMenuSubItem.Click += OverFlowContextMenuItem_Click;
                overFlowContextMenuSubItems.Add(flatContextMenuSubItem);
            }

            for (int i = 0; i < overFlowContextMenuSubItems.Count; i++)
            {
                overFlowContextMenu.MenuItems.Add(overFlowContextMenuSubItems[i]);
            }

            overFlowContextMenu.Show(PointToScreen(location));
        }
        void OverFlowContextMenuItem_Click(object sender, EventArgs e)
        {
            DockableWindowFlatContextMenuSubItem overFlowContextMenuItem = ((DockableWindowFlatContextMenuSubItem)sender);
            if (overFlowContextMenuItem == null)
            {
                return;
            }
            // The tag holds the content stored when the menu was built; it is cast to DockContent
            // and activated.
            if (overFlowContextMenuItem.Tag == null)
            {
                return;
            }

            ((DockContent)overFlowContextMenuItem.Tag).DockHandler.Activate();
        }
        /// <summary>
        /// Each Is...Allowed check asks AuthorizationService about one feature. On refusal it shows
        /// the standard unauthorized message for that feature and reason, owned by this window, and
        /// returns false so the caller drops the action.
        /// </summary>
        public override bool IsChangeTitleAllowed()
        {
            UnAuthorizedFeatureReason unAuthReason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.ChangingScreenTitle, out unAuthReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.ChangingScreenTitle, this, unAuthReason);
                return false;
            }

            return true;
        }
        public override bool IsChangeTabColorAllowed()
        {
            UnAuthorizedFeatureReason unAuthReason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.ChangeScreenTabColor, out unAuthReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.ChangeScreenTabColor, this, unAuthReason);
                return false;
            }

            return true;
        }
        public override bool IsOpenChartInChartCenterAllowed()
        {
            UnAuthorizedFeatureReason unAuthReason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.OpenChartInChartCenter, out unAuthReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.OpenChartInChartCenter, this, unAuthReason);
                return false;
            }

            return true;
        }
        public override bool IsRecordAllowed()
        {
            UnAuthorizedFeatureReason unAuthReason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Recording, out unAuthReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Recording, this, unAuthReason);
                return false;
            }

            return true;
        }
        public override bool IsDeatchAllowed()
        {
            UnAuthorizedFeatureReason unAuthReason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.DeattachingDockableWindow, out unAuthReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.DeattachingDockableWindow, this, unAuthReason);
                return false;
            }

            return true;
        }
        public override bool IsClosingAllowed()
        {
            UnAuthorizedFeatureReason unAuthReason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.ClosingWindow, out unAuthReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.ClosingWindow, this, unAuthReason);
                return false;
            }

            return true;
        }
        public abstract ScreenType Type { get; }
        /// <summary>
        /// Used as the float-window size when opening a screen, and as the fallback when a
        /// requested size does not fit the screen.
        /// </summary>
        public abstract Size DefaultSize { get; }
        public virtual bool IsSingleInstance
        {
            get
            {
                return isSingleInstance;
            }
        }

        /// <summary>
        /// A screen is authorized only if its tab customizations are allowed and the subclass's own
        /// features are allowed; the tab check runs first.
        /// </summary>
        public virtual bool IsAuthorized
        {
            get
            {
                if (!IsTabSettingsAreAuthorized())
                {
                    return false;
                }

                return IsScreenSpecificFeaturesAreAuthorized;
            }
        }

        /// <summary>
        /// Checks without showing a message. Any non-empty tab color needs ChangeScreenTabColor,
        /// and a non-empty CustomTitle needs ChangingScreenTitle. Colors are compared by ARGB value
        /// and Color.Empty has ARGB 0, so a fully transparent black color also counts as unset.
        /// </summary>
        bool IsTabSettingsAreAuthorized()
        {
            if (ActiveFocusedBackgroundColor.ToArgb() != Color.Empty.ToArgb()
                || ActiveUnfocusedBackgroundColor.ToArgb() != Color.Empty.ToArgb()
                || InactiveBackgroundColor.ToArgb() != Color.Empty.ToArgb()
                || InactiveBackgroundWithHoverColor.ToArgb() != Color.Empty.ToArgb()
                || InactiveBackgroundWithHoverColor.ToArgb() != Color.Empty.ToArgb()
                || ActiveForeColor.ToArgb() != Color.Empty.ToArgb()
                || InactiveForeColor.ToArgb() != Color.Empty.ToArgb()
                || ActiveUnfocusedForeColor.ToArgb() != Color.Empty.ToArgb())
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.ChangeScreenTabColor))
                {
                    return false;
                }
            }

            if (!string.IsNullOrEmpty(CustomTitle) && !AuthorizationService.Instance.IsAuthorized(FeatureType.ChangingScreenTitle))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Opens the color dialog filled with the custom unfocused colors, or with the dock panel's
        /// active tab colors when no custom colors are set.
        /// </summary>
        public override void EditTabColor()
        {
            Color backColor;
            Color foreColor;
            if (ActiveUnfocusedBackgroundColor.ToArgb() != Color.Empty.ToArgb())
            {
                backColor = this.ActiveUnfocusedBackgroundColor;
                foreColor = this.ActiveUnfocusedForeColor;
            }
            else
            {
                backColor = DockPanel.DockPanel_Document_ToolStrip_Tab_ActiveFocused_BackColor;
                foreColor = DockPanel.DockPanel_Document_ToolStrip_Tab_Active_ForeColor;
            }
            TabColorDialog frm = new TabColorDialog(backColor, foreColor);
            frm.StartPosition = FormStartPosition.CenterScreen;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // If both chosen colors are Empty, every tab color is reset to Empty, and the tab
                // then no longer counts as customized in IsTabSettingsAreAuthorized. Otherwise the
                // back color fills all four background slots and the font color fills all three
                // foreground slots.
                if (frm.TabBackColor.ToArgb() == Color.Empty.ToArgb()
                    && frm.TabFontColor.ToArgb() == Color.Empty.ToArgb())
                {
                    this.ActiveFocusedBackgroundColor = Color.Empty;
                    this.ActiveUnfocusedBackgroundColor = Color.Empty;
                    this.InactiveBackgroundColor = Color.Empty;
                    this.InactiveBackgroundWithHoverColor = Color.Empty;
                    this.ActiveForeColor = Color.Empty;
                    this.InactiveForeColor = Color.Empty;
                    this.ActiveUnfocusedForeColor = Color.Empty;
                }
                else
                {
                    this.ActiveFocusedBackgroundColor = frm.TabBackColor;
                    this.ActiveUnfocusedBackgroundColor = frm.TabBackColor;
                    this.InactiveBackgroundColor = frm.TabBackColor;
                    this.InactiveBackgroundWithHoverColor = frm.TabBackColor;
                    this.ActiveForeColor = frm.TabFontColor;
                    this.InactiveForeColor = frm.TabFontColor;
                    this.ActiveUnfocusedForeColor = frm.TabFontColor;
                }
                // Repaints the pane so the new colors show at once.
                Pane.Refresh();
            }
        }
        /// <summary>
        /// Spreads the stored back and font colors over all seven slots, the same way EditTabColor
        /// does.
        /// </summary>
        public void SetTabProperties(clsTabProperties tabProperties)
        {
            this.ActiveFocusedBackgroundColor = tabProperties.TabBackColor;
            this.ActiveUnfocusedBackgroundColor = tabProperties.TabBackColor;
            this.InactiveBackgroundColor = tabProperties.TabBackColor;
            this.InactiveBackgroundWithHoverColor = tabProperties.TabBackColor;
            this.ActiveForeColor = tabProperties.TabFontColor;
            this.InactiveForeColor = tabProperties.TabFontColor;
            this.ActiveUnfocusedForeColor = tabProperties.TabFontColor;
        }
        /// <summary>
        /// Reads back only the focused background and the active fore color. That is enough because
        /// SetTabProperties and EditTabColor always write one value to every slot.
        /// </summary>
        public void GetTabProperties(clsTabProperties tabProperties)
        {
            tabProperties.TabBackColor = this.ActiveFocusedBackgroundColor;
            tabProperties.TabFontColor = this.ActiveForeColor;
        }
        /// <summary>
        /// Edits CustomTitle in the market watch title dialog. On OK the new title is stored and
        /// UpdateWindowTitle refreshes the display; Cancel leaves the title unchanged.
        /// </summary>
        public override void EditWindowTitle()
        {
            TickerChartLive.Views.Dialogs.MarketWatch.MarketWatchTitleDialog frm = new TickerChartLive.Views.Dialogs.MarketWatch.MarketWatchTitleDialog();
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.Title = CustomTitle;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                CustomTitle = frm.Title;
                UpdateWindowTitle();
            }
        }
        /// <summary>
        /// The subclass part of IsAuthorized, evaluated only after the tab settings pass.
        /// </summary>
        protected abstract bool IsScreenSpecificFeaturesAreAuthorized { get; }
        public override void RecordCurrentScreen()
        {
            // Records this window through the shared helper, passing null for the other two
            // arguments.
            TcAppSharedMethods.RecordSpecificWindow(this, null, null);
        }
        public abstract string GetWatchlistID();
        /// <summary>
        /// Sends the symbol to the screens linked to this one by colour.
        /// </summary>
        public void PerformAutoLink(string symbol)
        {
            // A screen embedded in the company center only follows; it sends nothing on.
            if (CompanyCenterLinkingMode == ShowCompanyCenterLinkingMode.ReceiverOnly)
            {
                return;
            }
            // The screen and the symbol go to the shared helper as one object array, in that
            // order.
            TcAppSharedMethods.UpdateAutoLinkedScreen(new object[] { this, symbol });
        }

        public ShowCompanyCenterLinkingMode CompanyCenterLinkingMode { get; set; }

        /// <summary>
        /// Runs when the user moves to another row of the screen's grid: the screens linked to
        /// this one by colour follow the symbol of the row now selected.
        /// </summary>
        protected void ChangedRow()
        {
            // A screen that does not implement IScreen has no active symbol, so nothing is sent.
            IScreen screen = this as IScreen;
            if (screen == null)
            {
                return;
            }
            PerformAutoLink(screen.GetActiveSymbol());
        }

        /// <summary>
        /// Brings the one window of a single-instance screen to the front: shows it again where it
        /// was hidden and makes it the active content.
        /// </summary>
        public void FocusSingleInstanceWindow()
        {
            // A hidden window is shown first; Activate then runs in every case.
            if (DockState == DockState.Hidden)
            {
                Show();
            }
            Activate();
        }
        /// <summary>
        /// Sets the panel's default float size to this screen's DefaultSize before showing it, so a
        /// window opened as Float gets that size. Exceptions are logged and not rethrown, so the
        /// caller gets no signal of failure.
        /// </summary>
        public static void OpenDockableWindow(TCDockContent childWindow, DockState dockSituation = DockState.Document)
        {
            try
            {
                TcAppSharedMethods.MainForm_DockPanel.DefaultFloatWindowSize = childWindow.DefaultSize;
                childWindow.Show(TcAppSharedMethods.MainForm_DockPanel, dockSituation);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Works like the first overload, but with a requested size that InsureSizeFitsScreenSize
        /// replaces with DefaultSize when it does not fit the screen holding the main form.
        /// </summary>
        public static void OpenDockableWindow(TCDockContent childWindow, DockState dockSituation, Size size)
        {
            try
            {
                TcAppSharedMethods.MainForm_DockPanel.DefaultFloatWindowSize =
                    InsureSizeFitsScreenSize(TcAppSharedMethods.MainForm, size, childWindow.DefaultSize);
                childWindow.Show(TcAppSharedMethods.MainForm_DockPanel, dockSituation);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Docks the window against parentDockPane on the given side, taking the given proportion.
        /// The default float size is left unchanged, and failures are only logged.
        /// </summary>
        public static void OpenDockableWindow(TCDockContent childWindow, DockPane parentDockPane, DockAlignment alignment,
                                              float proprtion)
        {
            try
            {
                childWindow.Show(parentDockPane, alignment, proprtion);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Returns size unless it is wider or taller than the working area of the screen holding
        /// parent, or its width is 1, or its height is 0. In those cases defaultSize is returned
        /// without being checked. Example: with a working area of 1920 by 1040, a request of 2000
        /// by 800 gives defaultSize, while 800 by 600 is kept.
        /// </summary>
        static Size InsureSizeFitsScreenSize(Control parent, Size size, Size defaultSize)
        {
            Screen mainFormScreen = Screen.FromControl(parent);
            if (size.Width > mainFormScreen.WorkingArea.Width ||
                size.Height > mainFormScreen.WorkingArea.Height ||
                size.Width == 1 || size.Height == 0)
            {
                size = defaultSize;
            }

            return size;
        }
    }
}
