/*
 * Builds and shows a right-click menu for a company's analysis in the chart-center view, holding
 * its own AnalysisInfo instead of inheriting one from ctrl_AnalysisContextMenu. Unlike the general
 * chart-center analysis menu, it offers only opening the chart in a new tab, not in the current
 * one. BuildContextMenu creates the menu once and must run before ShowContextMenu. Each time the
 * menu opens, the Opening handler adjusts the author-only items and reloads the watchlists.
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
  public class ChartCenterCompanyAnalysisContextMenuControl : IdeaContextMenuControl
  {
    /// <summary>
    /// Set by the caller before the menu is built or opened; the company, identifier and author
    /// properties all read it directly, so it has to be set before they are used.
    /// </summary>
    private AnalysisInfo _analysisInfo;
    private ContextMenuSymbolControl _contextMenu;
    private FenvoVo.Menu.FlatMenu.FlatMenuStripSeparator _authorActionsSeparator;

    public AnalysisInfo AnalysisInfo
    {
      get
      {
        return this._analysisInfo;
      }
      set
      {
        this._analysisInfo = value;
      }
    }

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
      // Builds only once; later calls keep the first menu and its single Opening subscription.
      if (this._contextMenu != null)
        return;
      this._contextMenu = new ContextMenuSymbolControl(175, this);
      this._contextMenu.Opening += new CancelEventHandler(this.ContextMenu_Opening);
      this.AddCompanyNameItem(this._contextMenu);
      this.AddOpenChartInNewTabItem(this._contextMenu);
      ( this._contextMenu).AddSeparator();
      this.AddCompanyToWatchListItem(this._contextMenu);
      this.AddUpdateIdeaItem(this._contextMenu);
      this.AddDeleteIdeaItem(this._contextMenu);
      // Kept in a field so it can be hidden along with the update and delete items when the user
      // is not the author.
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
    /// The user must have a publisher profile, and its nickname must equal the analysis author's
    /// nickname, ignoring case under the invariant culture. A match shows update, delete and their
    /// separator and labels the profile link as the user's own. Otherwise those items are hidden
    /// and the link text is formatted with the author's display name. Both branches reset all three
    /// visibilities, since the menu object persists between openings.
    /// </summary>
    private void ContextMenu_Opening(object sender, CancelEventArgs e)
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
