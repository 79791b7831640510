/*
 * A dockable screen that lists announcements for one company symbol, picked in its toolbar's
 * auto-complete box or pushed in through auto-link. Assigning Symbol runs RefreshAnnouncements,
 * which shows a loading image and asks AnnouncementsService for the selected page. The service
 * answers through FillAnnouncements, which caches the result in _lastAnnouncements and fills the
 * container control. The constructor registers the screen as a subscriber and FormClosing
 * unregisters it; in between, added, deleted and updated announcements are merged into that cache
 * and redrawn. Settings round-trip through GetProperties and SetProperties, which CloneScreen uses
 * to open a floating copy.
 */
namespace TickerChartLive.Views.Screens.CompanyAnnouncements
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using TickerChartDocking.Docking;
    using TickerChartLive.Loaders.Base;
    using TickerChartLive.Services.Announcements;
    using TickerChartLive.Services.AuthorizedFeatures;
    using TickerChartLive.Services.Screens;
    using TickerChartLive.Services.TextTranslation;
    using TickerChartLive.Views.Controls.Announcement;
    using TickerChartLive.Views.Controls.Announcement.ContextMenu;
    using TickerChartLive.Views.Screens.TickerChartDockContent;
    using TickerChartLive_Properties;
    using ObtaRia;
    using Common;
    using Common.Market;
    using Common.ServerLogger;
    using FenvoVo.AutoHideToolbar;
    using FenvoVo.CustomControls;
    
    public class CompanyAnnouncementsScreen : TCDockContent, IScreen, IAnnouncementsSubsrciber
    {
        
        private string _symbol;
        
        private clsAnnouncementCompanyProperties _properities;
        
        private AnnouncementContextMenusHandler _announcementContextMenusHandler;
        
        private CustomAutoHideToolbar _flatToolbar;
        
        private CustomLoadingPanel _loadingPanel;
        
        private Panel _announcementGridPanel;
        
        private AnnouncementContainerControl ctrlAnnouncements;
        
        /// <summary>
        /// Keyed by announcement ID; holds the page last returned by the service and is the source
        /// for every live redraw. Each fetch replaces it as a whole.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, AnnouncementInfo> _lastAnnouncements;
        
        public FenvoVo.CustomControls.AutoCompleteTextBox.CustomAutoCompleteTextBoxControl AutoCompleteTextBox;
        
        private System.ComponentModel.IContainer components;
        
        /// <summary>
        /// Also passed to DockableScreensService in CloneScreen to decide whether another copy may
        /// be opened.
        /// </summary>
        public override ScreenType Type
        {
            get
            {
                return ScreenType.CompanyAnnouncements;
            }
        }
        
        /// <summary>
        /// Matches the ClientSize set in InitializeComponent.
        /// </summary>
        public override System.Drawing.Size DefaultSize
        {
            get
            {
                return new System.Drawing.Size(350, 637);
            }
        }
        
        public override string GetWatchlistID()
        {
            return null;
        }
        
        /// <summary>
        /// Screen-specific features depend only on START_COMPANY_ANNOUNCEMENTS_FEATURE.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if ((Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.START_COMPANY_ANNOUNCEMENTS_FEATURE) == false))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        
        public string Symbol
        {
            get
            {
                return this._symbol;
            }
            // The text box is synced only for a non-empty value, but a refresh always follows, so
            // the constructor's empty assignment just shows and then hides the loading image.
            set
            {
                this._symbol = value;
                if ((string.IsNullOrEmpty(value) == false))
                {
                    this.AutoCompleteTextBox.SetSelectedItem(value);
                }
                this.RefreshAnnouncements();
            }
        }
        
        /// <summary>
        /// The result is the runtime type name, then a separator text, then WindowGUID, so each
        /// window of this screen type gets its own string.
        /// </summary>
        protected override string GetPersistString()
        {
            System.Type t = this.GetType();
            string value;
            if ((t == null))
            {
                value = null;
            }
            else
            {
                value = t.ToString();
            }
            return ((value 
                        + (bv.ajj.tE1kD1vbB(-2089833703 ^ -2089839383) 
                        + this.WindowGUID)));
        }
        
        /// <summary>
        /// A custom title, when set, is used alone; with no custom title the company info for
        /// Symbol is attached and a suffix built from two translated texts is appended.
        /// </summary>
        public override TickerChartDocking.Docking.IWindowTitleInfo GetWindowTitleInfo()
        {
            CompanyWindowTitleInfo windowTitleInfo = new CompanyWindowTitleInfo(Common.Market.AnnotationType.COMPANY_ANNOUNCEMENTS);
            windowTitleInfo.Title = new TickerChartDocking.Docking.WindowTitleTextItem(this.CustomTitle);
            if (string.IsNullOrEmpty(windowTitleInfo.Title.Text))
            {
                windowTitleInfo.CompanyInfo = TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(this.Symbol);
                windowTitleInfo.TitleEndExtraParams.Add(new TickerChartDocking.Docking.WindowTitleTextItem(string.Format(bv.ajj.tE1kD1vbB(-1536875249 ^ -1536854029), TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(102178807 ^ 102180307), 1), TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-370388556 ^ -370394512), 0))));
            }
            return windowTitleInfo;
        }
        
        public clsProperties Properties
        {
            get
            {
                return this.GetProperties();
            }
            set
            {
                this.SetProperties(((clsAnnouncementCompanyProperties)(value)));
            }
        }

        /// <summary>
        /// Writes current state into the same _properities object and returns that instance, so a
        /// caller changing the result changes the screen's stored settings; CloneScreen clones it
        /// first for that reason.
        /// </summary>
        private clsAnnouncementCompanyProperties GetProperties()
        {
            this._properities.WindowGUID = this.WindowGUID;
            this._properities.Title = this.CustomTitle;
            this.GetTabProperties(this._properities);
            this._properities.Symbol = this.Symbol;
            this._properities.AutoLink = this.AutoLink;
            if (this.IsFloat)
            {
                // When floating, the size is taken from the parent's parent, the host window, not
                // from this control.
                this._properities.ScreenSize = this.Parent.Parent.Size;
            }
            return this._properities;
        }
        
        /// <summary>
        /// Window identity, title, tab state, auto-link and size are applied before Symbol, so the
        /// refresh that the Symbol setter starts runs with the rest of the restored state in place.
        /// </summary>
        private void SetProperties(clsAnnouncementCompanyProperties properties)
        {
            this._properities = properties;
            this.WindowGUID = this._properities.WindowGUID;
            this.CustomTitle = this._properities.Title;
            this.SetTabProperties(this._properities);
            this.AutoLink = this._properities.AutoLink;
            if (this.IsFloat)
            {
                this.Parent.Parent.Size = this._properities.ScreenSize;
            }
            this.Symbol = properties.Symbol;
            this.UpdateWindowTitle();
            this.RefreshAnnouncements();
        }
        
        /// <summary>
        /// Order matters: default properties are loaded before any control exists; InitDesigner
        /// creates the toolbar and loading panel that InitFlatToolbar and the Symbol setter then
        /// use.
        /// </summary>
        public CompanyAnnouncementsScreen()
        {
            bw.ajz.adtl();
            this._properities = ((clsAnnouncementCompanyProperties)(clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsAnnouncementCompanyProperties))));
            this._announcementContextMenusHandler = new AnnouncementContextMenusHandler(false);
            this.InitializeComponent();
            this.InitDesigner();
            this.InitFlatToolbar();
            this.Toolbar = this._flatToolbar;
            this.Symbol = string.Empty;
            // Created before registering with the service, so an announcement callback never finds
            // this dictionary unset.
            this._lastAnnouncements = new System.Collections.Generic.Dictionary<string, AnnouncementInfo>();
            AnnouncementsService.Instance.RegisterSubscriber(this);
            this.RefreshAnnouncements();
        }
        
        private void InitDesigner()
        {
            this.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
            this._announcementGridPanel = new System.Windows.Forms.Panel();
            this._flatToolbar = new FenvoVo.AutoHideToolbar.CustomAutoHideToolbar();
            this._loadingPanel = new FenvoVo.CustomControls.CustomLoadingPanel();
            this.ctrlAnnouncements = new AnnouncementContainerControl();
            // 
            // _flatToolbar
            // 
            this._flatToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this._flatToolbar.Location = new System.Drawing.Point(0, 0);
            this._flatToolbar.Padding = new System.Windows.Forms.Padding(5);
            this._flatToolbar.TabStop = true;
            this._flatToolbar.RightToLeft = (Common.GlobalFlags.IsArabic ? System.Windows.Forms.RightToLeft.Yes : System.Windows.Forms.RightToLeft.No);
            // 
            // _loadingPanel
            // 
            this._loadingPanel.Location = new System.Drawing.Point(0, this._flatToolbar.Bottom);
            this._loadingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // ctrlAnnouncements
            // 
            this.ctrlAnnouncements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlAnnouncements.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
            // Context-menu opening for individual announcements is handled by the shared handler
            // created in the constructor.
            this.ctrlAnnouncements.AnnouncementContextMenuOnOpeningRequested += new TickerChartLive.Views.Controls.Announcement.AnnouncementContainerControl.AnnouncementContextMenuOnOpening(this._announcementContextMenusHandler.AnnouncementContextMenu_Opening);
            // Choosing a page runs a fresh fetch for that page rather than paging through a local
            // list.
            this.ctrlAnnouncements.ctrlPaginationBar.PageSelectedEventHandler += new System.EventHandler(this.PaginationBar_PageSelected);
            // Paging is done through the pagination bar only, with a fixed height inside the
            // filled panel.
            this.ctrlAnnouncements.ShowMoreAnnouncementsOption = false;
            this.ctrlAnnouncements.ShowPaginationBar = true;
            this.ctrlAnnouncements.AutoAdjustHeight = false;
            // 
            // _announcementGridPanel
            // 
            this._announcementGridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._announcementGridPanel.Location = new System.Drawing.Point(0, this._flatToolbar.Bottom);
            this._announcementGridPanel.BackColor = Color.Transparent;
            this._announcementGridPanel.Controls.Add(this.ctrlAnnouncements);
            // 
            // CompanyAnnouncementsScreen
            // 
            this.Controls.Add(this._loadingPanel);
            this.Controls.Add(this._announcementGridPanel);
            this.Controls.Add(this._flatToolbar);
        }

        /// <summary>
        /// Shows the loading image before any work. With no symbol it is hidden at once; otherwise
        /// it stays up until FillAnnouncements runs. The request uses the market abbreviation
        /// derived from the symbol and the selected page number as a string. Exceptions are logged
        /// and not rethrown.
        /// </summary>
        private void RefreshAnnouncements()
        {
            try
            {
                this._loadingPanel.ShowLoadingImage();
                if ((string.IsNullOrEmpty(this.Symbol) == false))
                {
                    AnnouncementsService.Instance.GetAnnouncementsByPage(Common.StringSearchUtil.GetMarketAbrvFromSymbol(this.Symbol), this.Symbol, Common.ConversionUtils.ToString(this.ctrlAnnouncements.ctrlPaginationBar.SelectedPage), new AnnouncementsService.DelegateGetAnnouncementsByPageCallBack(this.FillAnnouncements));
                    // Marks the company's announcements as viewed only when one of the two
                    // market-specific announcement features is authorized.
                    if ((Common.AuthorizationService.Instance.IsAuthorized(FeatureType.START_ANNOUNCEMENTS_FOR_EGYPT_AND_DFM_MARKETS_FEATURE) || Common.AuthorizationService.Instance.IsAuthorized(FeatureType.START_ANNOUNCEMENTS_FOR_SUADI_CAIRO_MARKETS_FEATURE)))
                    {
                        AnnouncementsService.Instance.SetCompanyAnnouncementsViewed(this.Symbol);
                    }
                }
                else
                {
                    this._loadingPanel.HideLoadingImage();
                }
                this.UpdateWindowTitle();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        
        /// <summary>
        /// Passes null as the second argument, unlike AnnouncementUpdated, which passes the changed
        /// item.
        /// </summary>
        private void FillAnnouncements(LoaderResponse<System.Collections.Generic.Dictionary<string, AnnouncementInfo>> response)
        {
            this._lastAnnouncements = response.Data;
            this.ctrlAnnouncements.FillAnnouncements(response.Data, null);
            this._loadingPanel.HideLoadingImage();
        }
        
        /// <summary>
        /// Passes only when Symbol is set and equals the announcement's symbol exactly;
        /// string.Equals compares ordinally, so a symbol differing only in letter case is rejected.
        /// </summary>
        private bool IsPassedFilterConditions(AnnouncementInfo announcement)
        {
            if (string.IsNullOrEmpty(this.Symbol))
            {
                return false;
            }
            if ((this.Symbol.Equals(announcement.Symbol) == false))
            {
                return false;
            }
            return true;
        }
        
        public override bool NeedToShowPrintOptions()
        {
            return false;
        }
        
        private void AutoCompleteTextBox_ItemSelected(CompanyRowInfo company)
        {
            this.Symbol = company.Symbol;
        }
        
        private void PaginationBar_PageSelected(object sender, System.EventArgs e)
        {
            this.RefreshAnnouncements();
        }
        
        /// <summary>
        /// Unregistering here ends live callbacks before the screen goes away; the properties
        /// object is also flagged to serialize its defaults.
        /// </summary>
        private void CompanyAnnouncementScreen_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            AnnouncementsService.Instance.UnRegisterSubscriber(this);
            this._properities.SetNeedSerializeDefaultProperties(true);
        }
        
        /// <summary>
        /// Released announcements are ignored, and new ones are merged only while page 1 is shown.
        /// The ID check skips duplicates, which also keeps Dictionary.Add from throwing on a
        /// repeated key.
        /// </summary>
        public void AnnouncementAdded(AnnouncementInfo announcementInfo)
        {
            if ((announcementInfo.AnnouncementsCategory == AnnouncementsCategory.Released))
            {
                return;
            }
            if ((this.ctrlAnnouncements.ctrlPaginationBar.SelectedPage != 1))
            {
                return;
            }
            if (this._lastAnnouncements.ContainsKey(announcementInfo.ID))
            {
                return;
            }
            if (this.IsPassedFilterConditions(announcementInfo))
            {
                this._lastAnnouncements.Add(announcementInfo.ID, announcementInfo);
                this.ctrlAnnouncements.FillAnnouncements(this._lastAnnouncements, null);
            }
        }
        
        /// <summary>
        /// Only announcements already in the cached page can be removed; others are ignored even if
        /// their symbol matches.
        /// </summary>
        public void AnnouncementDeleted(AnnouncementInfo announcementInfo)
        {
            if ((announcementInfo.AnnouncementsCategory == AnnouncementsCategory.Released))
            {
                return;
            }
            if ((this._lastAnnouncements.ContainsKey(announcementInfo.ID) == false))
            {
                return;
            }
            if (this.IsPassedFilterConditions(announcementInfo))
            {
                this._lastAnnouncements.Remove(announcementInfo.ID);
                this.ctrlAnnouncements.FillAnnouncements(this._lastAnnouncements, null);
            }
        }
        
        /// <summary>
        /// Unlike add and delete, there is no Released check here; any cached item with a matching
        /// symbol is replaced, and it is passed to the control with the whole page.
        /// </summary>
        public void AnnouncementUpdated(AnnouncementInfo announcementInfo)
        {
            if ((this._lastAnnouncements.ContainsKey(announcementInfo.ID) == false))
            {
                return;
            }
            if (this.IsPassedFilterConditions(announcementInfo))
            {
                this._lastAnnouncements[announcementInfo.ID] = announcementInfo;
                this.ctrlAnnouncements.FillAnnouncements(this._lastAnnouncements, announcementInfo);
            }
        }
        
        /// <summary>
        /// These notifications need no action on this screen.
        /// </summary>
        public void AnnouncementsDeleted()
        {
        }
        
        public void AnnoucemenentsViewed(string companySymbol)
        {
        }
        
        /// <summary>
        /// Repaints the container with its current content; no new fetch is made.
        /// </summary>
        public void AnnoucementsRefresh()
        {
            this.ctrlAnnouncements.Refresh();
        }
        
        public void PrintScreen()
        {
        }
        
        public void PrintPreviewScreen()
        {
        }
        
        /// <summary>
        /// Routes through the Symbol setter, so an auto-linked symbol change syncs the text box and
        /// fetches the selected page.
        /// </summary>
        public void UpdateAutoLinkScreen(string symbol)
        {
            this.Symbol = symbol;
        }
        
        /// <summary>
        /// Re-fetches the selected page for the current symbol.
        /// </summary>
        public void Reset()
        {
            this.RefreshAnnouncements();
        }
        
        public void OnMarketOpenReset(string marketAbrv)
        {
        }
        
        public void NotesUpdated(string symbol)
        {
        }
        
        /// <summary>
        /// Returns an empty string rather than Symbol.
        /// </summary>
        public string GetActiveSymbol()
        {
            return string.Empty;
        }
        
        /// <summary>
        /// Must run after InitDesigner, which creates _flatToolbar. Companies of the INDEX kind are
        /// excluded from the text box, and a selection from it is routed into the Symbol setter.
        /// </summary>
        private void InitFlatToolbar()
        {
            if (Common.GlobalFlags.IsArabic)
            {
                this._flatToolbar.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            }
            this.AutoCompleteTextBox = new FenvoVo.CustomControls.AutoCompleteTextBox.CustomAutoCompleteTextBoxControl(FenvoVo.CustomControls.AutoCompleteTextBox.ExcludedCompanies.INDEX);
            this.AutoCompleteTextBox.Width = 240;
            this.AutoCompleteTextBox.DefaultText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(72006433 ^ 71993423), 46);
            this.AutoCompleteTextBox.ItemSelected += new FenvoVo.CustomControls.AutoCompleteTextBox.CustomAutoCompleteTextBoxControl.ItemSelectedEventHandler(this.AutoCompleteTextBox_ItemSelected);
            if (Common.GlobalFlags.IsArabic)
            {
                this.AutoCompleteTextBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            }
            this._flatToolbar.Controls.Add(this.AutoCompleteTextBox);
        }

        public override bool ShowCloneScreenOption()
        {
            return true;
        }

        /// <summary>
        /// Checks authorization first and shows the unauthorized message with its reason, then
        /// checks whether another screen of this Type may be opened; either failing returns without
        /// creating anything.
        /// </summary>
        public override void CloneScreen()
        {
            Common.UnAuthorizedFeatureReason unautherizedReason = default(Common.UnAuthorizedFeatureReason);
            if ((Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.START_COMPANY_ANNOUNCEMENTS_FEATURE, out unautherizedReason) == false))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(Common.FeatureType.START_COMPANY_ANNOUNCEMENTS_FEATURE, this, unautherizedReason);
                return;
            }
            else
            {
                if ((DockableScreensService.Instance.IsAllowToOpenScreen(this.Type) == false))
                {
                    return;
                }
                else
                {
                    // Reading Properties first writes the live symbol, title, size and tab state
                    // into the stored object, so the clone starts from the current state.
                    clsAnnouncementCompanyProperties properties = ((clsAnnouncementCompanyProperties)(clsPropertiesReadWrite.CloneProperties(this.Properties)));
                    CompanyAnnouncementsScreen screen = new CompanyAnnouncementsScreen();
                    // Auto-link is cleared in the copied properties, so the setter applies no
                    // auto-link colour to the clone.
                    properties.AutoLink = TickerChartDocking.Docking.AutoLinkColor.NO_COLOR;
                    screen.Properties = properties;
                    // The copy always opens as a floating window, so SetProperties on it took the
                    // floating-size branch only if the copy was already floating when its
                    // properties were set.
                    TCDockContent.OpenDockableWindow(screen, TickerChartDocking.Docking.DockState.FLOAT);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Wires FormClosing, which is the only place the screen unregisters from
        /// AnnouncementsService.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CompanyAnnouncementScreen_FormClosing);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(350, 637);
            this.components = new System.ComponentModel.Container();
            this.ShowInTaskbar = false;
            this.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1097170182 ^ -1097144002), 0);
            this.ResumeLayout(false);
        }
    }
}
