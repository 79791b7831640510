/*
 * Hosts a single dockable window for browsing shareholders and companies. A top toolbar switches
 * between two modes, a search box picks a company, and a split container holds a right list
 * control and a left report control. The constructor builds everything in a fixed order: it
 * creates the service, reads stored default properties, builds the layout, and then selects the
 * stored mode on the toolbar. Each mode switch goes through PerformClick, which records the mode
 * in the shared properties object before it asks the service and the left control to refresh.
 * Closing the window saves the current properties as the defaults for the next new instance.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using Common;
using Common.ServerLogger;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using TickerChartLive.Services.ShareHolders;
using TickerChartLive.Views.Controls.ShareHolders;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using Common.Market;
using TickerChartDocking.Docking;


namespace TickerChartLive.Views.Screens.ShareHolders
{
    public class ShareHoldersScreen : TCDockContent, IScreen
    {
        #region Members

        /// <summary>
        /// Holds the mode, splitter position, size and link settings. ShareHolderType reads it
        /// directly, so it must be set before InitFlatToolbar runs.
        /// </summary>
        private clsShareHoldersProperties _properties;       
        /// <summary>
        /// Holds the single live window. It is rebuilt only when it is null or has been disposed.
        /// </summary>
        private static ShareHoldersScreen _instance;                
        
        private ShareHoldersService _shareHoldersService;
        private ShareHoldersRightContentControl _rightContent;
        private ShareHoldersLeftContentControl _leftContent;

        internal System.Windows.Forms.Panel panel2;
        internal FenvoVo.AutoHideToolbar.CustomAutoHideToolbar customAutoHideToolbar1;
        internal SplitContainer splitContainer1;
        private FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem itemTitle;
        private FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem itemCompanies;
        private FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem itemShareHolders;
        private FenvoVo.AutoHideToolbar.FlatAutoHideToolbarSeprator itemSeparator;
        private FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem itemChooseCompany;
        private FenvoVo.CustomControls.AutoCompleteTextBox.CustomAutoCompleteTextBoxControl companySearchTextBox;
        /// <summary>
        /// Holds the toolbar item that is currently checked, so that PerformClick can uncheck it on
        /// the next switch. Only itemCompanies and itemShareHolders are ever stored here.
        /// </summary>
        private FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem selectedItem;
        private System.ComponentModel.Container components;

        #endregion

        #region Properties

        public override ScreenType Type
        {
            get
            {
                return ScreenType.ShareHolders;
            }
        }
        public override Size DefaultSize
        {
            get
            {
                return new Size(980, 750);
            }
        }
        public override string GetWatchlistID()
        {
            return null;
        }
        public override bool IsSingleInstance
        {
            get
            {
                return true; //no need to open more than single instance of a TickerChartDockContent window.
            }
        }
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                // Both checks must pass: the Market feature must be authorized and the open-screen
                // limit for this type must not be exceeded.
                if (AuthorizationService.Instance.IsAuthorized(Common.FeatureType.Market))
                {
                    if (!DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(Type))
                    {                       
                        return true;
                    }
                }

                return false;
            }
        }
        protected override string GetPersistString()
        {
            // Joins the full type name and the GUID with a comma, e.g.
            // "TickerChartLive.Views.Screens.ShareHolders.ShareHoldersScreen,<guid>".
            return this.GetType().ToString() + "," + base.WindowGUID;
        }
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            WindowTitleInfo r = new WindowTitleInfo();

            // A custom title takes precedence, and the translated default is used only when the
            // custom text is null or empty.
            r.Title = new WindowTitleTextItem(base.CustomTitle);
            if (String.IsNullOrEmpty(r.Title.Text))
                r.Title = new WindowTitleTextItem(GetWindowTitle());

            return r;
        }
        string GetWindowTitle()
        {
            try
            {
                return TcTextTranslation.ArabizingFormText("منافع", 0);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            // Returns an empty title if translation throws, after the error has been logged.
            return "";
        }

        #endregion

        #region PropertiesGetterSetter

        public EnumShareHolderOrCompany ShareHolderType
        {
            get
            {
                return _properties.ShareHolderOrCompany;
            }
        }
        public clsProperties Properties
        {
            get
            {
                return GetProperties();
            }
            set
            {
                // The cast sits outside SetProperties' try block, so an object of another
                // properties type throws InvalidCastException to the caller instead of being
                // logged.
                SetProperties((clsShareHoldersProperties)value);
            }
        }
        private void SetProperties(clsShareHoldersProperties properties)
        {
            try
            {
                // Each step below applies directly to the live window. If a later step throws, the
                // earlier ones stay applied and the rest are skipped.
                _properties = properties;

                base.AutoLink = _properties.AutoLink;
                base.WindowGUID = _properties.WindowGUID;

                if (base.IsFloat)
                    this.Parent.Parent.Size = _properties.ScreenSize;

                base.SetTabProperties(_properties);

                // Applied last. SplitContainer rejects a distance outside its current bounds, and
                // that exception is caught and logged here.
                splitContainer1.SplitterDistance = _properties.SplitterDistance;                                                       
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        private clsShareHoldersProperties GetProperties()
        {
            try
            {
                // Refreshes the stored object in place from the live window and returns that same
                // instance, so callers share it with the screen.
                _properties.WindowGUID = base.WindowGUID;
                _properties.AutoLink = base.AutoLink;

                if (base.IsFloat)
                    _properties.ScreenSize = this.Parent.Parent.Size;

                base.GetTabProperties(_properties);
                _properties.SplitterDistance = splitContainer1.SplitterDistance;   

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return _properties;
        }

        #endregion

        #region Opening Methods

        public static void Instance(DockState dockSituation)
        {
            try
            {
                if ((_instance == null) || (_instance.IsDisposed))
                {
                    ShareHoldersScreen shareHoldersScreen = new ShareHoldersScreen();
                    shareHoldersScreen.AutoLink = AutoLinkColor.None;
                    // Reading Properties runs GetProperties, which returns the defaults loaded in
                    // the constructor, synced with the new window, before it is docked.
                    Size screenSize = ((clsShareHoldersProperties)shareHoldersScreen.Properties).ScreenSize;
                    OpenDockableWindow(shareHoldersScreen, dockSituation, screenSize);

                    _instance = shareHoldersScreen;
                }

                // Runs on every call, so asking for the window again just brings the existing one
                // forward.
                _instance.FocusSingleInstanceWindow();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Unlike Instance, this creates the window without opening or focusing it, so the result
        /// may not be shown yet.
        /// </summary>
        public static ShareHoldersScreen InternalInstance()
        {
            try
            {
                if ((_instance == null) || (_instance.IsDisposed))
                    _instance = new ShareHoldersScreen();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return _instance;
        }

        #endregion

        #region Creation, Initialization and Destroying

        public ShareHoldersService ShareHoldersOperations
        {
            get
            {
                return _shareHoldersService;
            }
        }
        public ShareHoldersRightContentControl RightContent
        {
            get
            {
                return _rightContent; 
            }
        }
        public ShareHoldersLeftContentControl LeftContent
        {
            get
            {
                return _leftContent;
            }
        }

        private ShareHoldersScreen()
        {
            try
            {                            
                // Created first, because the toolbar setup near the end of the constructor calls
                // into this service.
                _shareHoldersService = new ShareHoldersService(this);

                SetStyle(ControlStyles.DoubleBuffer, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);

                InitializeComponent();
               
                // Loads the last saved defaults, which OnClosing writes, so a new window starts in
                // the previous mode and layout.
                _properties = (clsShareHoldersProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsShareHoldersProperties));
                // The order of these calls matters: InitDesigner creates panel2, LoadDesign places
                // the split container in it, and InitFlatToolbar then triggers a mode switch that
                // uses _leftContent and the service.
                InitDesigner();
                SetControlsDirections();
                UpdateWindowTitle();
                LoadDesign();
                InitFlatToolbar();

                // Handed to the base class only after all the toolbar items have been added.
                base.Toolbar = customAutoHideToolbar1;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void InitDesigner()
        {
            try
            {
                panel2 = new System.Windows.Forms.Panel();
                customAutoHideToolbar1 = new FenvoVo.AutoHideToolbar.CustomAutoHideToolbar();
                // Layout is suspended so that the two docked controls get arranged once, at
                // ResumeLayout.
                SuspendLayout();

                // 
                // panel2
                // 
                panel2.Dock = System.Windows.Forms.DockStyle.Fill;
                panel2.Location = new System.Drawing.Point(0, 30);
                panel2.Name = "panel2";
                panel2.TabIndex = 22;                
                // 
                // customAutoHideToolbar1
                // 
                customAutoHideToolbar1.Dock = DockStyle.Top;
                customAutoHideToolbar1.Location = new System.Drawing.Point(0, 0);
                customAutoHideToolbar1.Name = "customAutoHideToolbar1";
                customAutoHideToolbar1.Padding = new Padding(5);
                customAutoHideToolbar1.Size = new System.Drawing.Size(544, 30);
                customAutoHideToolbar1.TabIndex = 24;
                customAutoHideToolbar1.TabStop = true;          
                //
                // ShareHolderScreen                
                //
                Controls.Add(panel2);
                Controls.Add(customAutoHideToolbar1);
                ResumeLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        private void SetControlsDirections()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    this.RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        private void LoadDesign()
        {
            try
            {                       
                // Both contents get the screen itself, so they can call back into it through the
                // public methods below.
                _rightContent = new ShareHoldersRightContentControl(this);
                _rightContent.Text = "RightContent";
                _rightContent.BackColor = Color.Transparent;
                _rightContent.Location = new Point(0, 0);
                _rightContent.Name = "RightContent";                
                // With Dock set to Fill, each panel sizes its content, so the Size values set here
                // last only until the first layout.
                _rightContent.Dock = DockStyle.Fill;
                _rightContent.Size = new Size(260, 750);
                
                _leftContent = new ShareHoldersLeftContentControl(this);
                _leftContent.Text = "LeftContent";
                _leftContent.BackColor = Color.Transparent;
                _leftContent.Location = new Point(0, 0);
                _leftContent.Name = "LeftContent";                
                _leftContent.Dock = DockStyle.Fill;
                _leftContent.Size = new Size(720, 750);

                splitContainer1 = new System.Windows.Forms.SplitContainer();
                splitContainer1.Name = "splitContainer";
                splitContainer1.Orientation = Orientation.Vertical;
                splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
                splitContainer1.BackColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_Spliter_BackColor;

                splitContainer1.Panel1.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
                splitContainer1.Panel2.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;

                panel2.Controls.Add(splitContainer1);
                // The right content goes into Panel1 and the left content into Panel2.
                // SplitterDistance, saved in properties, sets how wide Panel1 is.
                splitContainer1.Panel1.Controls.Add(_rightContent);
                splitContainer1.Panel2.Controls.Add(_leftContent);                
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Flat Toolbar       
        private void InitFlatToolbar()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                    customAutoHideToolbar1.RightToLeft = RightToLeft.Yes;

                itemTitle = new FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem();                
                itemTitle.ItemText = TcTextTranslation.ArabizingFormText("منافع", 14);
                itemTitle.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                itemTitle.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
                // This item is a label only. Being non-selectable keeps it out of the checked-item
                // switching, as with itemChooseCompany below.
                itemTitle.Selectable = false;
                itemTitle.ItemImage = null;
                if (GlobalFlags.IsArabic)
                    itemTitle.RightToLeft = RightToLeft.Yes;
                customAutoHideToolbar1.Controls.Add(itemTitle);

                itemCompanies = new FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem();
                itemCompanies.RightToLeft = this.RightToLeft;
                itemCompanies.ItemText = TcTextTranslation.ArabizingFormText("شركات", 0);
                // The Tag holds the mode. PerformClick casts it to EnumShareHolderOrCompany, so
                // only the two mode items carry a Tag.
                itemCompanies.Tag = EnumShareHolderOrCompany.Companies;
                itemCompanies.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;                
                itemCompanies.ItemImage = null;
                // Both mode items share one handler, which tells them apart by the sender's Tag.
                itemCompanies.Click += new EventHandler(itemShareHolder_Click);                
                if (GlobalFlags.IsArabic)
                    itemCompanies.RightToLeft = RightToLeft.Yes;
                customAutoHideToolbar1.Controls.Add(itemCompanies);

                itemShareHolders = new FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem();
                itemShareHolders.RightToLeft = this.RightToLeft;
                itemShareHolders.ItemText = TcTextTranslation.ArabizingFormText("مساهمون", 1);
                itemShareHolders.Tag = EnumShareHolderOrCompany.ShareHolders;
                itemShareHolders.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;                
                itemShareHolders.ItemImage = null;
                itemShareHolders.Click += new EventHandler(itemShareHolder_Click);                
                if (GlobalFlags.IsArabic)
                    itemShareHolders.RightToLeft = RightToLeft.Yes;
                customAutoHideToolbar1.Controls.Add(itemShareHolders);

                itemSeparator = new FenvoVo.AutoHideToolbar.FlatAutoHideToolbarSeprator();
                customAutoHideToolbar1.Controls.Add(itemSeparator);

                itemChooseCompany = new FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem();
                itemChooseCompany.ItemText = TcTextTranslation.ArabizingFormText("اختر شركة", 26);
                itemChooseCompany.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                itemChooseCompany.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
                itemChooseCompany.Selectable = false;
                itemChooseCompany.ItemImage = null;
                if (GlobalFlags.IsArabic)
                    itemChooseCompany.RightToLeft = RightToLeft.Yes;
                customAutoHideToolbar1.Controls.Add(itemChooseCompany);

                // Picking an entry from this box raises ItemSelected, which TBI_Item_selected
                // handles.
                companySearchTextBox = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.CompaniesOrShareHolders);
                if (GlobalFlags.IsArabic)
                    companySearchTextBox.RightToLeft = RightToLeft.Yes;
                companySearchTextBox.Width = 220;
                companySearchTextBox.DefaultText = TcTextTranslation.ArabizingFormText("اكتب اسم شركة أو اختصارها", 46);
                companySearchTextBox.ItemSelected += new CustomAutoCompleteTextBoxControl.ItemSelectedEventHandler(TBI_Item_selected);
                customAutoHideToolbar1.Controls.Add(companySearchTextBox);

                // Restores the stored mode and checks its item. If the stored value matches
                // neither case, no item is checked and no data is loaded.
                switch (ShareHolderType)
                {
                    case EnumShareHolderOrCompany.Companies:
                        PerformClick(itemCompanies, "TBHIC2001");
                        break;
                    case EnumShareHolderOrCompany.ShareHolders:
                        PerformClick(itemShareHolders, "TBHSHAIRHSLDR");
                        break;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }       
        private void itemShareHolder_Click(object sender, EventArgs e)
        {
            try
            {
                // A manual switch always passes this fixed key, whichever mode item was clicked.
                PerformClick(sender, "TBSTIQO");
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }       
        private void PerformClick(object sender, string selectedRowKey)
        {
            try
            {
                // A sender that is not a toolbar item is ignored silently.
                if (sender is FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem)
                {                    
                    FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem item = sender as FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem;

                    if (this.selectedItem != null)
                        selectedItem.Checked = false;

                    selectedItem = item;
                    selectedItem.Checked = true;

                    // Stored before the calls below, so anything that reads ShareHolderType during
                    // those calls sees the new mode.
                    _properties.ShareHolderOrCompany = (EnumShareHolderOrCompany)item.Tag;

                    // The key is passed through as it comes: a fixed toolbar key, a company id
                    // from the search box, or an id sent back by the left content.
                    ShareHoldersOperations.UpdateShareHoldersAndCompaniesListData(selectedRowKey);
                    _leftContent.UpdateNavigationButtonText(_properties.ShareHolderOrCompany);
                    _leftContent.UpdateLabelsTexts(_properties.ShareHolderOrCompany);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        private void TBI_Item_selected(CompanyRowInfo company)
        {
            // Maps the chosen ticker, with its market abbreviation removed, to a company id
            // through the right list. An empty or null id means the ticker is not in the list, so
            // nothing changes.
            string companyId = _rightContent.GetCompanyIdByTicker(company.SymbolWithoutAbrv);
            if (string.IsNullOrEmpty(companyId))
                return;

            // A found company always switches to ShareHolders mode, using that company's id as the
            // key.
            PerformClick(itemShareHolders, companyId);
        }
        
        #endregion

        #region Actions Methods

        /// <summary>
        /// Runs on FormClosing, as wired in InitializeComponent. It writes the current settings as
        /// defaults for the next new window, then marks them for serialization.
        /// </summary>
        private void OnClosing(object sender, CancelEventArgs e)
        {           
            clsProperties properties = GetProperties();
            clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
            _properties.SetNeedSerializeDefaultProperties(true);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Called with the selected item, and refreshes both the report and the heading in the left
        /// control for the current mode.
        /// </summary>
        public void UpdateLeftControlContent(string itemID, string itemText)
        {
            try
            {
                // Any id that begins with "TB" counts as coming from a link, as the fixed toolbar
                // keys used in this file do. Any other id counts as a direct selection.
                bool fromLink = itemID.StartsWith("TB");

                _leftContent.UpdateReport(ShareHolderType, itemID, fromLink);
                _leftContent.UpdateCompanyOrShareHolderLabel(ShareHolderType, itemText, fromLink);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Lets the left control drive a switch. Any value other than ShareHolders falls through to
        /// the Companies item.
        /// </summary>
        public void UpdateDataFromLeftContent(string itemId, EnumShareHolderOrCompany shareHolderOrCompany)
        {
            try
            {
                if (shareHolderOrCompany == EnumShareHolderOrCompany.ShareHolders)
                    PerformClick(itemShareHolders, itemId);
                else
                    PerformClick(itemCompanies, itemId);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        public override bool NeedToShowPrintOptions() { return false; }
        public void PrintScreen(){}
        public void PrintPreviewScreen(){}        
        public void UpdateAutoLinkScreen(string symbol)
        {
        }
        /// <summary>
        /// Reloads the current mode through the click handler, so the fixed manual-switch key is
        /// used. A mode matching neither case does nothing.
        /// </summary>
        public void Reset()
        {
            switch (ShareHolderType)
            {
                case EnumShareHolderOrCompany.Companies:
                    itemShareHolder_Click(itemCompanies, null);
                    break;
                case EnumShareHolderOrCompany.ShareHolders:
                    itemShareHolder_Click(itemShareHolders, null);
                    break;
            }
        }
        public void OnMarketOpenReset(string marketAbrv){}        
        public void NotesUpdated(string symbol){}
        public string GetActiveSymbol()
        {
            return null;
        }

        #endregion
         
        #region Clean UP

        protected override void Dispose(bool disposing)
        {
            // Only components is released here, and the child controls are left to base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code
       
        /// <summary>
        /// The screen's client size is set here, which differs from DefaultSize, and the minimum
        /// size is 400 by 400. This method also hooks FormClosing to OnClosing, so the defaults get
        /// saved.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ShareHolderScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ShowInTaskbar = false;
            this.ClientSize = new System.Drawing.Size(1085, 750);
            this.MinimumSize = new System.Drawing.Size(400, 400);
            this.Name = "ShareHolderScreen";
            this.ShowIcon = false;
            this.Text = "ShareHolderScreen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(OnClosing);

            this.ResumeLayout(false);

        }
        #endregion

    }
}
