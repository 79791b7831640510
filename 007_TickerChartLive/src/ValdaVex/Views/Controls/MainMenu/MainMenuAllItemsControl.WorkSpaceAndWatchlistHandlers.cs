/*
 * Handles the main menu's workspace, page, watchlist and toolbar commands, and rebuilds the
 * market-watch and market-summary submenus. The workspace handlers first check the
 * AllowOpenWorkspaces feature and stop with a message when it is denied, then hand the work to
 * WorkSpaceService.Manager. The page handlers go to ChartCenterScreen when GlobalFlags.IsTrendPlus
 * is set and to the MDI page manager otherwise. They keep MainFormSettings.SelectedPage as the
 * path of the current page, and MBI_SavePage_Activate reads it to choose between save and save-as.
 * Submenu items carry a watchlist ID or market abbreviation in Tag, which the shared click
 * handlers read back, and most handlers log any exception through ServerLogger instead of letting
 * it reach the UI.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu.ApplicationMenu;
using FenvoVo.Menu.FlatMenu;
using Common;
using Common.Market;
using Common.ServerLogger;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.AutoSave;
using TickerChartLive.Services.CloudWorkSpaces;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Services.WorkSpace;
using TickerChartLive.Views.Dialogs.Watchlist;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.Screens.TickerChartMDI;

#endregion

namespace TickerChartLive.Views.Controls.MainMenu
{
  public abstract partial class MainMenuAllItemsControl : FlatMenu
  {
    #region Event Handlers

    /// <summary>
    /// Starts a blank page: in TrendPlus mode the chart center creates it; otherwise every opened
    /// MDI screen is closed and the current page path is forgotten.
    /// </summary>
    private void MBI_NewPage_Activate(object sender, EventArgs e)
    {
      ServerLogger.Instance.LogAction(ServerLogMessageType.NewLivePage_MenuItem_ItemClick);
      try
      {
        if (GlobalFlags.IsTrendPlus)
        {
          ChartCenterScreen _chartCenter = ChartCenterScreen.Instance;
          _chartCenter.NewChartCenterPage();
          return;
        }

        MDI _mdiScreen = MDI.Instance;
        _mdiScreen.PageManager.CloseAll_OpenedScreens();
        // An empty SelectedPage tells MBI_SavePage_Activate that the page has no file yet, so the
        // next Save goes through MBI_SavePageAs_Activate instead of overwriting the previously
        // opened file.
        ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.SelectedPage = string.Empty;
        // The autosave timer is restarted after each page change in this file: new, open and save.
        AutoSaveService.Instance.ReStartAutoSaveTimer();
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    /// Creates a new workspace after saving the current one. It has no try/catch, so exceptions
    /// from the workspace manager propagate to the caller.
    /// </summary>
    private void MBI_NewWorkSpace_Activate(object sender, EventArgs e)
    {
      #region Condition[AuthorizationFeatures]
      UnAuthorizedFeatureReason _reason;
      // IsAuthorized reports the denial reason through the out parameter, and that reason is
      // handed on to ShowUnAuthorizedMessage; the same guard opens every workspace handler.
      if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AllowOpenWorkspaces, out _reason))
      {
        FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AllowOpenWorkspaces,
          TcAppSharedMethods.MainForm, _reason);
        return;
      }
      #endregion Condition[AuthorizationFeatures]

      ServerLogger.Instance.LogAction(ServerLogMessageType.MainMenu_WorkSpace_New_ItemClick);

      // Save first, then HandleSavingWorkSpaceTarIfNeeded; if that call reports it showed a
      // dialog, the handler stops and no new workspace is created. MBI_OpenWorkSpace_Activate uses
      // the same sequence before opening a file.
      WorkSpaceService.Manager.SaveCurrentWorkSpace();
      bool _hadShownredDialog;
      WorkSpaceService.Manager.HandleSavingWorkSpaceTarIfNeeded(out _hadShownredDialog);
      if (_hadShownredDialog)
        return;

      WorkSpaceService.Manager.CreateNewWorkSpace();
    }

    /// <summary>
    /// Reloads the current workspace only after a Yes/No confirmation, and refuses outright when a
    /// cloud workspace is open.
    /// </summary>
    private void MBI_ReloadWorkSpace_Activate(object sender, EventArgs e)
    {
      #region Condition[AuthorizationFeatures]
      UnAuthorizedFeatureReason _reason;
      if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AllowOpenWorkspaces, out _reason))
      {
        FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AllowOpenWorkspaces,
          TcAppSharedMethods.MainForm, _reason);
        return;
      }
      #endregion Condition[AuthorizationFeatures]

      ServerLogger.Instance.LogAction(ServerLogMessageType.MainMenu_WorkSpace_Reload_ItemClick);
      try
      {
        // The application drop-down is hidden before any message box or manager call, so it does
        // not stay open behind the dialog.
        _MainMenuApplicationItem.HideDropDown();

        #region Condition[CloudWorkSpaceOpened]
        // Both conditions must hold: the CloudWorkSpace feature is authorized and
        // ReadCloudWorkSpaceInfoFile returns a non-null value. Only then is the reload blocked
        // with an error box; any other case falls through to the confirmation.
        if (AuthorizationService.Instance.IsAuthorized(FeatureType.CloudWorkSpace)
            && WorkSpaceOnCloudService.Instance.ReadCloudWorkSpaceInfoFile() != null)
        {
          MessageBoxService.ShowMessageBox(
            new ErrorMessageBoxParams(title: TcTextTranslation.ArabizingFormText(text: "Reloading CloudWorkSpace is not supported"), note: string.Empty,
              message: string.Empty, acceptButtonText: TcTextTranslation.ArabizingFormText(text: "OK")),
            owner: TcAppSharedMethods.MainForm);
          return;
        }
        #endregion Condition[CloudWorkSpaceOpened]

        // Any answer other than Yes, including closing the box, leaves the workspace untouched.
        if (MessageBoxService.ShowMessageBox(
              new YesNoQuestionMessageBoxParams(title: TcTextTranslation.ArabizingFormText(text: "Reload WorkSpace Confirm"),
                note: string.Empty, message: TcTextTranslation.ArabizingFormText(text: "Are you sure to reload workspace?")),
              owner: TcAppSharedMethods.MainForm) == DialogResult.Yes)
        {
          WorkSpaceService.Manager.ReloadWorkSpace();
        }
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    /// Opens either a workspace or a single page from one file dialog; the chosen file's extension
    /// decides which path is taken.
    /// </summary>
    private void MBI_OpenWorkSpace_Activate(object sender, EventArgs e)
    {
      #region Condition[AuthorizationFeatures]
      UnAuthorizedFeatureReason _reason;
      if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AllowOpenWorkspaces, out _reason))
      {
        FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AllowOpenWorkspaces,
          TcAppSharedMethods.MainForm, _reason);
        return;
      }
      #endregion Condition[AuthorizationFeatures]

      ServerLogger.Instance.LogAction(ServerLogMessageType.MainMenu_WorkSpace_Open_ItemClick);
      try
      {
        _MainMenuApplicationItem.HideDropDown();

        string _workSpacePath;

        string _openFileDialog_Title = TcTextTranslation.ArabizingFormText("Select Work Space or Page to Open", 113);
        string _openFileDialog_Filter = string.Format("Workspace File |*{0}|Page File |*{1}|All Files |*.*",
          FilesPaths.WORKSPACE_EXTENSION, FilesPaths.LIVE_PAGE_EXTENSION);
        // The dialog starts in the last workspace directory, or on the desktop when none has been
        // stored yet.
        string _openFileDialog_InitialLocation = AppConfiguration.GetInstance.MdiWorkSpaceDir
                                                 ?? FilesPaths.UserDeskTopPath;
        // A cancelled dialog ends the handler with nothing changed.
        if (!FileUtils.TryOpenFileUsingOpenFileDialog(this, _openFileDialog_Title, _openFileDialog_InitialLocation,
          _openFileDialog_Filter, out _workSpacePath))
          return;

        FileInfo _fileInfo = new FileInfo(_workSpacePath);
        // A path that no longer exists is ignored silently, without any message.
        if (!_fileInfo.Exists)
          return;

        // The extension comparison ignores case, so ".X" and ".x" both match. Anything that is not
        // a page file, including files picked through "All Files", is treated as a workspace.
        if (_fileInfo.Extension.Equals(FilesPaths.LIVE_PAGE_EXTENSION, StringComparison.InvariantCultureIgnoreCase))
        {
          // Storing the folder in MdiPageSaveDir makes MBI_OpenPage_Activate start its dialog
          // there next time.
          AppConfiguration.GetInstance.MdiPageSaveDir = Path.GetDirectoryName(_workSpacePath);

          MDI _mdiScreen = MDI.Instance;
          _mdiScreen.PageManager.OpenPage(_workSpacePath);
          // Recording the path makes a later Save write back to this same file.
          ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.SelectedPage =
            _workSpacePath;
          AutoSaveService.Instance.ReStartAutoSaveTimer();
        }
        else
        {
          // The workspace folder is stored before the save check, so it is remembered even if
          // HandleSavingWorkSpaceTarIfNeeded stops the open.
          AppConfiguration.GetInstance.MdiWorkSpaceDir = Path.GetDirectoryName(_workSpacePath);

          WorkSpaceService.Manager.SaveCurrentWorkSpace();
          bool _hadShownredDialog;
          WorkSpaceService.Manager.HandleSavingWorkSpaceTarIfNeeded(out _hadShownredDialog);
          if (_hadShownredDialog)
            return;

          WorkSpaceService.Manager.OpenTarWorkSpace(_workSpacePath, true);
        }
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    /// Saves the current workspace. The authorization check sits inside the try block, so an
    /// exception from the check itself is logged as well.
    /// </summary>
    private void MBI_SaveWorkSpace_Activate(object sender, EventArgs e)
    {
      #region Condition[AuthorizationFeatures]
      UnAuthorizedFeatureReason _reason;
      try
      {
        if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AllowOpenWorkspaces, out _reason))
        {
          FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AllowOpenWorkspaces,
            TcAppSharedMethods.MainForm, _reason);
          return;
        }
      #endregion Condition[AuthorizationFeatures]

        ServerLogger.Instance.LogAction(ServerLogMessageType.MainMenu_WorkSpace_Save_ItemClick);

        _MainMenuApplicationItem.HideDropDown();
        WorkSpaceService.Manager.SaveWorkSpace();
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    /// Same guard and flow as MBI_SaveWorkSpace_Activate, but calls SaveWorkSpaceAs on the manager.
    /// </summary>
    private void MBI_SaveWorkSpaceAs_Activate(object sender, EventArgs e)
    {
      #region Condition[AuthorizationFeatures]
      UnAuthorizedFeatureReason _reason;
      try
      {
        if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AllowOpenWorkspaces, out _reason))
        {
          FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AllowOpenWorkspaces,
            TcAppSharedMethods.MainForm, _reason);
          return;
        }
      #endregion Condition[AuthorizationFeatures]

        ServerLogger.Instance.LogAction(ServerLogMessageType.MainMenu_WorkSpace_SaveAs_ItemClick);

        _MainMenuApplicationItem.HideDropDown();
        WorkSpaceService.Manager.SaveWorkSpaceAs();
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    /// Opens a live page. In TrendPlus mode the chart center handles it and no file dialog is shown
    /// here.
    /// </summary>
    private void MBI_OpenPage_Activate(object sender, EventArgs e)
    {
      ServerLogger.Instance.LogAction(ServerLogMessageType.OpenLivePage_MenuItem_ItemClick);
      string _livePageFilePath;

      try
      {
        if (GlobalFlags.IsTrendPlus)
        {
          ChartCenterScreen _chartCenter = ChartCenterScreen.Instance;
          _chartCenter.OpenChartCenterPage();
          return;
        }
        _MainMenuApplicationItem.HideDropDown();

        string _openFileDialog_Title = TcTextTranslation.ArabizingFormText("Select Live Page to Open", 113);
        // The filter offers only the page extension, unlike the workspace dialog, which also
        // accepts workspace files.
        string _openFileDialog_Filter = string.Format("All Files |*{0}", FilesPaths.LIVE_PAGE_EXTENSION);
        string _openFileDialog_InitialLocation = AppConfiguration.GetInstance.MdiPageSaveDir
                                                 ?? FilesPaths.UserDeskTopPath;
        if (!FileUtils.TryOpenFileUsingOpenFileDialog(this, _openFileDialog_Title, _openFileDialog_InitialLocation,
          _openFileDialog_Filter, out _livePageFilePath))
          return;

        // The folder is stored before OpenPage runs, so it is remembered even if opening the page
        // throws.
        AppConfiguration.GetInstance.MdiPageSaveDir = Path.GetDirectoryName(_livePageFilePath);

        MDI _mdiScreen = MDI.Instance;
        _mdiScreen.PageManager.OpenPage(_livePageFilePath);
        ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.SelectedPage =
          _livePageFilePath;
        AutoSaveService.Instance.ReStartAutoSaveTimer();
        return;
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    /// Saves the current page: in TrendPlus mode through the chart center; otherwise to
    /// SelectedPage, or through save-as when no file is known yet.
    /// </summary>
    private void MBI_SavePage_Activate(object sender, EventArgs e)
    {
      try
      {
        if (GlobalFlags.IsTrendPlus)
        {
          ChartCenterScreen _chartCenter = ChartCenterScreen.Instance;
          _chartCenter.SaveChartCenterPage();
        }
        else
        {
          // An empty or null SelectedPage, as left by MBI_NewPage_Activate, forwards the same
          // sender and arguments to MBI_SavePageAs_Activate. The confirmation text and the
          // SaveLivePage log below belong only to the direct-save branch.
          if (string.IsNullOrEmpty(ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.SelectedPage))
            MBI_SavePageAs_Activate(sender, e);
          else
          {
            MDI _mdiScreen = MDI.Instance;
            _mdiScreen.PageManager.SavePage(ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.SelectedPage);
            // The status bar receives the translated confirmation text after the page is written.
            _mdiScreen.pnlStatusBar.StartAutoSaveTimer(TcTextTranslation.ArabizingFormText("Page successfully saved", 94));
            ServerLogger.Instance.LogAction(ServerLogMessageType.SaveLivePage);
          }

          // Runs after both the direct save and the save-as branch, but not in TrendPlus mode.
          AutoSaveService.Instance.ReStartAutoSaveTimer();
        }
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    /// Shows the predefined-watchlists dialog modally. It requires the Watchlist feature and an
    /// internet connection; either failing ends the handler with a message.
    /// </summary>
    private void MainMenuMyAccountItem_FollowingMarkets_Click(object sender, EventArgs e)
    {
      #region Condition[AuthorizationFeatures]
      UnAuthorizedFeatureReason _reason;
      if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Watchlist, out _reason))
      {
        FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Watchlist,
          TcAppSharedMethods.MainForm, _reason);
        return;
      }
      #endregion Condition[AuthorizationFeatures]

      if (!ApplicationStateService.Instance.IsConnectedToInternet)
      {
        MessageBoxService.ShowMessageBox(
          new ErrorMessageBoxParams(title: TcTextTranslation.ArabizingFormText("Critical Error"), note: string.Empty,
            message: TcTextTranslation.ArabizingFormText("login failed, no internet connection")),
          owner: this);
        return;
      }

      new PredefinedWatchlistsDialog().ShowDialog();
    }

    #endregion Event Handlers

    /// <summary>
    /// Rebuilds the market-watch submenu from scratch on every call: followed predefined watchlists
    /// first, then user watchlists nested under a header, then a fixed Markets entry. Each
    /// watchlist item's Tag holds its ID for MarketSelect_Activated; the Markets item gets no Tag.
    /// </summary>
    public void FillMainMenuWatchListSubMenu()
    {
      try
      {
        _MainMenuAddtem_MarketWatch.MenuItems.Clear();
        // Added the Predefined watchlist
        bool _isFirst = false;
        foreach (PredefinedWatchlistInfo _watchlist in (WatchlistsService.Instance
          .GetPredefinedWatchlists()).IgnoreUnFollowed())
        {
          FlatMenuSubItem _item = new FlatMenuSubItem { ItemText = _watchlist.Name };
          _item.Tag = _watchlist.ID;
          _item.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
          _item.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
          _item.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
          _item.ItemImage = null;
          _item.ItemHoverImage = null;
          _item.Click += MarketSelect_Activated;
          _MainMenuAddtem_MarketWatch.MenuItems.Add(_item);

          if (_isFirst == false)
          {
            AddShortcutTextToMenu(_item, "F4");
            _isFirst = true;
          }
        }

        // Added the user watchlist
        UserWatchlistInfo[] _userWatchlists = WatchlistsService.Instance.GetUserWatchlists();
        // The separator and "Watchlist" header appear only when at least one user watchlist
        // exists. The user lists become children of that header, which itself has no Tag or click
        // handler.
        if (_userWatchlists.Length != 0)
        {
          _MainMenuAddtem_MarketWatch.AddSeparator();
          FlatMenuSubItem _item = new FlatMenuSubItem { ItemText = TcTextTranslation.ArabizingFormText("Watchlist", 169) };
          _item.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
          _item.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
          _MainMenuAddtem_MarketWatch.MenuItems.Add(_item);
          foreach (UserWatchlistInfo _watchlist in _userWatchlists)
          {
            FlatMenuSubItem _item2 = new FlatMenuSubItem { ItemText = _watchlist.Name };
            _item2.Tag = _watchlist.ID;
            _item2.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _item2.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _item2.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _item2.Click += MarketSelect_Activated;
            _item.MenuItems.Add(_item2);
          }
        }

        // The separator and Markets entry are added even when no watchlists were listed above.
        _MainMenuAddtem_MarketWatch.AddSeparator();
        FlatMenuSubItem _item3 = new FlatMenuSubItem { ItemText = TcTextTranslation.ArabizingFormText("Markets", 23) };
        _item3.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
        _item3.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
        _item3.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
        _item3.ItemImage = null;
        _item3.ItemHoverImage = null;
        _item3.Click += MarketSelect_Activated;
        _MainMenuAddtem_MarketWatch.MenuItems.Add(_item3);
      }
      catch (Exception e)
      {
        ServerLogger.Instance.LogError(e);
      }
    }

    /// <summary>
    /// Rebuilds the market-summary toolbar submenu with one item per market. The toolbar image
    /// doubles as the mark for markets whose summary toolbar is visible, matched by abbreviation.
    /// </summary>
    private void FillAvailableMarketSummaries()
    {
      _MainMenuSettingsItem_Toolbars_MarketSummary.MenuItems.Clear();
      List<MarketRowInfo> _markets = WatchlistsService.Instance.GetAllMarkets();

      HashSet<string> _visibleMarkets = MDI.Instance.GetVisibleMarketSummaryToolbars();

      foreach (MarketRowInfo _curMarket in _markets)
      {
        bool _isVisible = _visibleMarkets.Contains(_curMarket.Abrv);

        FlatMenuSubItem _item = new FlatMenuSubItem { ItemText = _curMarket.Name };
        // The abbreviation in Tag is what MarketSummaryVisibilityStateChanged reads back to show
        // or hide the toolbar.
        _item.Tag = _curMarket.Abrv;
        _item.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
        _item.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
        _item.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
        _item.ItemImage = _isVisible ? ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars : null;
        _item.ItemHoverImage = _isVisible ? ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars_MouseEnter : null;
        _item.Click += MarketSummaryVisibilityStateChanged;

        _MainMenuSettingsItem_Toolbars_MarketSummary.MenuItems.Add(_item);
      }

      // Forces a repaint so the rebuilt items and their marks are drawn.
      _MainMenuSettingsItem_Toolbars_MarketSummary.Invalidate();
    }

    /// <summary>
    /// Sets an item's shortcut text, skipping the assignment when it already matches. On Mac every
    /// "Ctrl" becomes "Cmd", for example "Ctrl+S" becomes "Cmd+S", while "F4" is unchanged.
    /// </summary>
    public void AddShortcutTextToMenu(FlatMenuSubItem item, string txt)
    {
      // The comparison uses the text as passed in, before the Mac replacement.
      if (!string.IsNullOrEmpty(item.ShortCutText) && item.ShortCutText.Equals(txt))
        return;

      if (GlobalFlags.IsMac)
      {
        if (txt.Contains("Ctrl"))
          txt = txt.Replace("Ctrl", "Cmd");
      }
      item.ShortCutText = txt;
    }

    /// <summary>
    /// Toggles one market's summary toolbar. It checks the abbreviation from Tag against the MDI's
    /// current visible set, then switches both the toolbar and the item's image, so the image stays
    /// in step with FillAvailableMarketSummaries.
    /// </summary>
    private void MarketSummaryVisibilityStateChanged(object sender, EventArgs e)
    {
      FlatMenuSubItem _item = (FlatMenuSubItem)sender;
      string _marketAbr = Common.ConversionUtils.ToString(_item.Tag);

      // The visible set is fetched again on each click rather than cached, so the toggle follows
      // the toolbar's current state.
      if (MDI.Instance.GetVisibleMarketSummaryToolbars().Contains(_marketAbr))
      {
        _item.ItemImage = null;
        _item.ItemHoverImage = null;

        MDI.Instance.HideMarketSummary(_marketAbr);
      }
      else
      {
        _item.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
        _item.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars_MouseEnter;
        MDI.Instance.ShowMarketSummary(_marketAbr);
      }
    }
  }
}
