/*
 * Builds and shows the chart-center right-click menu for an analysis belonging to the current
 * user, with AnalysisInfo inherited from MyAnalysisContextMenuControl. BuildContextMenu creates it
 * once, and it must run before ShowContextMenu is called. No author check is made: update and
 * delete stay visible, and each opening only relabels the profile link as the user's own and
 * reloads the watchlists.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.Community.PublishChart;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.ContextMenu;

namespace TickerChartLive.Views.Controls.Community.Analysis.ContextMenu
{
  public class ChartCenterMyAnalysisContextMenuControl : MyAnalysisContextMenuControl
  {
    private ContextMenuSymbolControl _contextMenu;

    protected override PublishedIdeaCompanyInfo _CompanyInfo
    {
      get
      {
        return this.AnalysisInfo.CompanyInfo;
      }
    }

    protected override string Identifier
    {
      get
      {
        return this.AnalysisInfo.Name;
      }
    }

    protected override string AuthorNickName
    {
      get
      {
        return this.AnalysisInfo.AuthorNickName;
      }
    }

    protected override void BuildContextMenu()
    {
      // Repeated calls return here, so the items and the Opening handler are added just once.
      if (this._contextMenu != null)
        return;
      this._contextMenu = new ContextMenuSymbolControl(175, this);
      this._contextMenu.Opening += new CancelEventHandler(this.ContextMenu_Opening);
      this.AddCompanyNameItem(this._contextMenu);
      this.AddOpenChartItem(this._contextMenu);
      this.AddOpenChartInNewTabItem(this._contextMenu);
      ( this._contextMenu).AddSeparator();
      this.AddCompanyToWatchListItem(this._contextMenu);
      this.AddUpdateIdeaItem(this._contextMenu);
      this.AddDeleteIdeaItem(this._contextMenu);
      ( this._contextMenu).AddSeparator();
      this.AddOpenIdeaInTickerChartCommunityItem(this._contextMenu);
      this.AddOpenCompanyInTickerChartCommunityItem(this._contextMenu);
      this.AddOpenAuthorProfileInTickerChartCommunityItem(this._contextMenu);
    }

    public override void ShowContextMenu(Control parent, Point location)
    {
      ( this._contextMenu).Show(parent, location);
    }

    /// <summary>
    /// Sets the same self-profile text on every opening without comparing nicknames, then refreshes
    /// the watchlist entries.
    /// </summary>
    private void ContextMenu_Opening(object sender, CancelEventArgs e)
    {
      ( this._ContextMenuSymbol_OpenAuthorProfileInTickerChartCommunity).ItemText = TcTextTranslation.ArabizingFormText("OpenYourProfileInTickerChartCommunity", 125);
      this._contextMenu.LoadAvailableWatchlists();
    }
  }
}
