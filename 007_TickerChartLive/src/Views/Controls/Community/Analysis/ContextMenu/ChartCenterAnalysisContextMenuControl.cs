/*
 * Builds and shows a right-click menu for a published analysis in the chart-center view, reading
 * company, name and author from the AnalysisInfo inherited from ctrl_AnalysisContextMenu.
 * BuildContextMenu creates the menu once and must run before ShowContextMenu, which uses the
 * stored instance. The same menu object is reused, so the Opening handler works out again on every
 * opening which items appear and how the author profile item is labelled, then reloads the
 * watchlists.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.Community.PublishChart;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.ContextMenu;

namespace TickerChartLive.Views.Controls.Community.Analysis.ContextMenu
{
  public class ChartCenterAnalysisContextMenuControl : ctrl_AnalysisContextMenu
  {
    private ContextMenuSymbolControl _contextMenu;
    private FenvoVo.Menu.FlatMenu.FlatMenuStripSeparator _authorActionsSeparator;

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
      // Repeated calls return here, so the items and the Opening subscription are added only once;
      // without it a later call would replace the menu and subscribe the handler again.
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
      // Kept in a field so the Opening handler can hide this separator together with the update
      // and delete items.
      this._authorActionsSeparator = ( this._contextMenu).AddSeparator();
      this.AddOpenIdeaInTickerChartCommunityItem(this._contextMenu);
      this.AddOpenCompanyInTickerChartCommunityItem(this._contextMenu);
      this.AddOpenAuthorProfileInTickerChartCommunityItem(this._contextMenu);
    }

    public override void ShowContextMenu(Control parent, Point location)
    {
      ( this._contextMenu).Show(parent, location);
    }

    /// <summary>
    /// Update, delete and their separator are shown only when the signed-in user has a publisher
    /// profile whose nickname matches the author's, compared case-insensitively under the invariant
    /// culture, so "Trader1" and "trader1" count as the same author. On a match the profile item
    /// reads as the user's own profile; otherwise it names the author. Both branches set all three
    /// visibilities because an earlier opening may have changed them. The handler is virtual and is
    /// bound through this, so a subclass override is the one that runs.
    /// </summary>
    public virtual void ContextMenu_Opening(object sender, CancelEventArgs e)
    {
      if (PublishChartService.IsUserHavePublisherProfile && PublishChartService.PublisherProfileNickName.Equals(this.AnalysisInfo.AuthorNickName, StringComparison.InvariantCultureIgnoreCase))
      {
        ( this._ContextMenuSymbol_OpenAuthorProfileInTickerChartCommunity).ItemText = TcTextTranslation.ArabizingFormText("OpenYourProfileInTickerChartCommunity", 125);
        this._ContextMenuSymbol_UpdateIdea.Visible = true;
        this._ContextMenuSymbol_DeleteIdea.Visible = true;
        this._authorActionsSeparator.Visible = true;
      }
      else
      {
        ( this._ContextMenuSymbol_OpenAuthorProfileInTickerChartCommunity).ItemText = string.Format(TcTextTranslation.ArabizingFormText("OpenXProfileInTickerChartCommunity", 14), this.AnalysisInfo.AuthorName);
        this._ContextMenuSymbol_UpdateIdea.Visible = false;
        this._ContextMenuSymbol_DeleteIdea.Visible = false;
        this._authorActionsSeparator.Visible = false;
      }
      this._contextMenu.LoadAvailableWatchlists();
    }
  }
}
