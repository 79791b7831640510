/*
 * Builds and shows the live-view right-click menu for a community notification from the inherited
 * NotificationInfo. The company and identifier properties return null when no notification is set
 * or when it is a UserFollow type, and the author nickname is read null-safely too. On each
 * opening the handler hides the alert, company separator, watchlist and community idea and company
 * items, and labels the profile link with the author. For types other than UserFollow it then
 * shows the watchlist and community items again and reloads the watchlists.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.ContextMenu;

namespace TickerChartLive.Views.Controls.Community.Analysis.ContextMenu
{
  public class LiveNotificationContextMenuControl : cntrl_NotificationsContextMenu
  {
    private ContextMenuSymbolControl _contextMenu;
    private FenvoVo.Menu.FlatMenu.FlatMenuStripSeparator _companySeparator;

    protected override PublishedIdeaCompanyInfo _CompanyInfo
    {
      get
      {
        // With no notification assigned, the company comes back as null instead of failing on
        // NotificationInfo.
        if (this.NotificationInfo == null)
          return null;
        return this.NotificationInfo.AnalysisNotificationType == AnalysisNotificationType.UserFollow ? null : this.NotificationInfo.AnalysisInfo.CompanyInfo;
      }
    }

    protected override string Identifier
    {
      get
      {
        if (this.NotificationInfo == null)
          return null;
        return this.NotificationInfo.AnalysisNotificationType == AnalysisNotificationType.UserFollow ? null : this.NotificationInfo.AnalysisInfo.Name;
      }
    }

    protected override string AuthorNickName
    {
      get
      {
        return this.NotificationInfo?.AuthorNickName;
      }
    }

    protected override void BuildContextMenu()
    {
      if (this._contextMenu != null)
        return;
      this._contextMenu = new ContextMenuSymbolControl(175, this);
      this._contextMenu.Opening += new CancelEventHandler(this.ContextMenu_Opening);
      this.AddCompanyNameItem(this._contextMenu);
      this.AddOpenInScreenItem(this._contextMenu);
      this.AddBrokerBuyAndSellItem(this._contextMenu);
      this.AddNormalAlertItem(this._contextMenu);
      // Kept in a field so the Opening handler can hide it.
      this._companySeparator = ( this._contextMenu).AddSeparator();
      this.AddCompanyToWatchListItem(this._contextMenu);
      this.AddOpenIdeaInTickerChartCommunityItem(this._contextMenu);
      this.AddOpenAuthorProfileInTickerChartCommunityItem(this._contextMenu);
      this.AddOpenCompanyInTickerChartCommunityItem(this._contextMenu);
    }

    /// <summary>
    /// Unlike the chart-center notification menu, this handler never touches the company name,
    /// open-in-screen or broker items. It hides the alert item and the company separator on each
    /// opening, and no later step shows them again. The early return for UserFollow leaves only the
    /// profile link and the untouched items; other types get the watchlist and community links back
    /// before the watchlists load. NotificationInfo must be set by then, since its author name is
    /// read directly.
    /// </summary>
    private void ContextMenu_Opening(object sender, CancelEventArgs e)
    {
      this._ContextMenuSymbol_NormalAlertItem.Visible = false;
      this._companySeparator.Visible = false;
      this._contextMenu.ContextMenuSymbol_AddCompanyToWatchList.Visible = false;
      this._contextMenu.ContextMenuSymbol_AddCompanyToWatchList_Separator.Visible = false;
      this._ContextMenuSymbol_OpenIdeaInTickerChartCommunity.Visible = false;
      this._ContextMenuSymbol_OpenCompanyInTickerChartCommunity.Visible = false;
      ( this._ContextMenuSymbol_OpenAuthorProfileInTickerChartCommunity).ItemText = string.Format(TcTextTranslation.ArabizingFormText("OpenXProfileInTickerChartCommunity", 14), this.NotificationInfo.AuthorName);
      if (this.NotificationInfo.AnalysisNotificationType == AnalysisNotificationType.UserFollow)
        return;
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
