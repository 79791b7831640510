/*
 * Builds and shows the chart-center right-click menu for a community notification held in the
 * inherited NotificationInfo. For a UserFollow notification the company and identifier properties
 * return null without touching AnalysisInfo, and the Opening handler leaves only the author
 * profile link visible. For every other type it shows the company, chart, watchlist and community
 * items and reloads the watchlists. BuildContextMenu creates the menu once and must come before
 * ShowContextMenu.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.ContextMenu;

namespace TickerChartLive.Views.Controls.Community.Analysis.ContextMenu
{
  public class ChartCenterNotificationContextMenuControl : cntrl_NotificationsContextMenu
  {
    private ContextMenuSymbolControl _contextMenu;
    private FenvoVo.Menu.FlatMenu.FlatMenuStripSeparator _companySeparator;

    protected override PublishedIdeaCompanyInfo _CompanyInfo
    {
      get
      {
        // NotificationInfo must be set before this is read; AnalysisInfo is reached only for types
        // other than UserFollow.
        return this.NotificationInfo.AnalysisNotificationType == AnalysisNotificationType.UserFollow ? null : this.NotificationInfo.AnalysisInfo.CompanyInfo;
      }
    }

    protected override string Identifier
    {
      get
      {
        return this.NotificationInfo.AnalysisNotificationType == AnalysisNotificationType.UserFollow ? null : this.NotificationInfo.AnalysisInfo.Name;
      }
    }

    protected override string AuthorNickName
    {
      get
      {
        return this.NotificationInfo.AuthorNickName;
      }
    }

    protected override void BuildContextMenu()
    {
      if (this._contextMenu != null)
        return;
      this._contextMenu = new ContextMenuSymbolControl(175, this);
      this._contextMenu.Opening += new CancelEventHandler(this.ContextMenu_Opening);
      this.AddCompanyNameItem(this._contextMenu);
      this.AddOpenChartItem(this._contextMenu);
      this.AddOpenChartInNewTabItem(this._contextMenu);
      // Kept in a field so the company group's separator can be hidden for UserFollow
      // notifications.
      this._companySeparator = ( this._contextMenu).AddSeparator();
      this.AddCompanyToWatchListItem(this._contextMenu);
      this.AddOpenIdeaInTickerChartCommunityItem(this._contextMenu);
      this.AddOpenAuthorProfileInTickerChartCommunityItem(this._contextMenu);
      this.AddOpenCompanyInTickerChartCommunityItem(this._contextMenu);
    }

    /// <summary>
    /// Every company and idea item is hidden first; then the handler returns early for UserFollow,
    /// or shows them all again for other types. Hiding first means a reused menu never keeps items
    /// left visible by an earlier notification of another type. The profile link always names the
    /// notification's author. Watchlists load only on the non-UserFollow path, after the watchlist
    /// item is visible again.
    /// </summary>
    private void ContextMenu_Opening(object sender, CancelEventArgs e)
    {
      this._contextMenu.ContextMenuSymbol_CompanyNameItem.Visible = false;
      this._OpenChartItem.Visible = false;
      this._OpenChartInNewTabItem.Visible = false;
      this._companySeparator.Visible = false;
      this._contextMenu.ContextMenuSymbol_AddCompanyToWatchList.Visible = false;
      this._contextMenu.ContextMenuSymbol_AddCompanyToWatchList_Separator.Visible = false;
      this._ContextMenuSymbol_OpenIdeaInTickerChartCommunity.Visible = false;
      this._ContextMenuSymbol_OpenCompanyInTickerChartCommunity.Visible = false;
      ( this._ContextMenuSymbol_OpenAuthorProfileInTickerChartCommunity).ItemText = string.Format(TcTextTranslation.ArabizingFormText("OpenXProfileInTickerChartCommunity", 14), this.NotificationInfo.AuthorName);
      if (this.NotificationInfo.AnalysisNotificationType == AnalysisNotificationType.UserFollow)
        return;
      this._contextMenu.ContextMenuSymbol_CompanyNameItem.Visible = true;
      this._OpenChartItem.Visible = true;
      this._OpenChartInNewTabItem.Visible = true;
      this._companySeparator.Visible = true;
      this._contextMenu.ContextMenuSymbol_AddCompanyToWatchList.Visible = true;
      this._contextMenu.ContextMenuSymbol_AddCompanyToWatchList_Separator.Visible = true;
      this._ContextMenuSymbol_OpenIdeaInTickerChartCommunity.Visible = true;
      this._ContextMenuSymbol_OpenCompanyInTickerChartCommunity.Visible = true;
      this._contextMenu.LoadAvailableWatchlists();
    }

    public override void ShowContextMenu(Control control, Point location)
    {
      ( this._contextMenu).Show(control, location);
    }
  }
}
