/*
 * Builds and shows the live-view right-click menu for the current user's own analysis, with
 * AnalysisInfo inherited from MyAnalysisContextMenuControl. It places the live actions (open in
 * screen, broker buy and sell, alert) above the watchlist, update, delete and community items.
 * BuildContextMenu creates it once, before ShowContextMenu is used. Every opening relabels the
 * profile link as the user's own and reloads the watchlists, with no author check.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.ContextMenu;

namespace TickerChartLive.Views.Controls.Community.Analysis.ContextMenu
{
  public class LiveMyAnalysisContextMenuControl : MyAnalysisContextMenuControl
  {
    internal ContextMenuSymbolControl _contextMenu;
    internal FenvoVo.Menu.FlatMenu.FlatMenuStripSeparator _actionsSeparator;

    protected override PublishedIdeaCompanyInfo _CompanyInfo
    {
      get
      {
        // Returns null while AnalysisInfo is unset; Identifier and AuthorNickName need it set.
        return this.AnalysisInfo?.CompanyInfo;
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
      // Keeps a single menu and a single Opening subscription however often building is requested.
      if (this._contextMenu != null)
        return;
      this._contextMenu = new ContextMenuSymbolControl(175, this);
      this._contextMenu.Opening += new CancelEventHandler(this.ContextMenu_Opening);
      this.AddCompanyNameItem(this._contextMenu);
      this.AddOpenInScreenItem(this._contextMenu);
      this.AddBrokerBuyAndSellItem(this._contextMenu);
      this.AddNormalAlertItem(this._contextMenu);
      this._actionsSeparator = ( this._contextMenu).AddSeparator();
      this.AddCompanyToWatchListItem(this._contextMenu);
      this.AddUpdateIdeaItem(this._contextMenu);
      this.AddDeleteIdeaItem(this._contextMenu);
      ( this._contextMenu).AddSeparator();
      this.AddOpenIdeaInTickerChartCommunityItem(this._contextMenu);
      this.AddOpenCompanyInTickerChartCommunityItem(this._contextMenu);
      this.AddOpenAuthorProfileInTickerChartCommunityItem(this._contextMenu);
    }

    private void ContextMenu_Opening(object sender, CancelEventArgs e)
    {
      ( this._ContextMenuSymbol_OpenAuthorProfileInTickerChartCommunity).ItemText = TcTextTranslation.ArabizingFormText("OpenYourProfileInTickerChartCommunity", 125);
      this._contextMenu.LoadAvailableWatchlists();
    }

    public override void ShowContextMenu(Control control, Point location)
    {
      ( this._contextMenu).Show(control, location);
    }
  }
}
