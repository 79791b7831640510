/*
 * Builds and shows the live-view right-click menu for a published analysis, with AnalysisInfo
 * inherited from ctrl_AnalysisContextMenu. Besides the company and community items, it adds
 * open-in-screen, broker buy and sell, and alert entries. BuildContextMenu creates the menu once
 * and must run before ShowContextMenu. Each time the menu opens, the Opened handler uses the
 * signed-in user's publisher nickname to decide whether update and delete appear, then reloads the
 * watchlists.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.Community.PublishChart;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.ContextMenu;

namespace TickerChartLive.Views.Controls.Community.Analysis.ContextMenu
{
  public class LiveAnalysisContextMenuControl : ctrl_AnalysisContextMenu
  {
    /// <summary>
    /// Internal rather than private, so other code in the assembly can reach the menu and its
    /// separators.
    /// </summary>
    internal ContextMenuSymbolControl _contextMenu;
    internal FenvoVo.Menu.FlatMenu.FlatMenuStripSeparator _authorActionsSeparator;
    internal FenvoVo.Menu.FlatMenu.FlatMenuStripSeparator _actionsSeparator;

    protected override PublishedIdeaCompanyInfo _CompanyInfo
    {
      get
      {
        // Returns null while AnalysisInfo is unset, whereas Identifier and AuthorNickName read it
        // directly and need it set.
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
      if (this._contextMenu != null)
        return;
      this._contextMenu = new ContextMenuSymbolControl(175, this);
      // Subscribes to Opened rather than Opening, unlike the other menus, so the visibility and
      // label changes below are applied after the menu has been displayed.
      this._contextMenu.Opened += new System.EventHandler(this.ContextMenuOnOpened);
      this.AddCompanyNameItem(this._contextMenu);
      this.AddOpenInScreenItem(this._contextMenu);
      this.AddBrokerBuyAndSellItem(this._contextMenu);
      this.AddNormalAlertItem(this._contextMenu);
      this._actionsSeparator = ( this._contextMenu).AddSeparator();
      this.AddCompanyToWatchListItem(this._contextMenu);
      this.AddUpdateIdeaItem(this._contextMenu);
      this.AddDeleteIdeaItem(this._contextMenu);
      this._authorActionsSeparator = ( this._contextMenu).AddSeparator();
      this.AddOpenIdeaInTickerChartCommunityItem(this._contextMenu);
      this.AddOpenCompanyInTickerChartCommunityItem(this._contextMenu);
      this.AddOpenAuthorProfileInTickerChartCommunityItem(this._contextMenu);
    }

    /// <summary>
    /// Uses the same ownership test as the chart-center analysis menu: a publisher profile is
    /// required, and its nickname must match the author's, ignoring case. A match shows update,
    /// delete and their separator with self-profile text. Otherwise they are hidden and the
    /// author's name fills the profile text. Both branches set all three visibilities because the
    /// menu is reused.
    /// </summary>
    private void ContextMenuOnOpened(object sender, EventArgs e)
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

    public override void ShowContextMenu(Control control, Point location)
    {
      ( this._contextMenu).Show(control, location);
    }
  }
}
