/*
 * Hosts a two-pane settings page: a list of tabs on the left and a group box on the right that
 * shows the page for the chosen tab. Each tab is a list item whose Name is an
 * ApplicationSettingsTab name; selecting one parses that name back and makes only the matching
 * page visible. The ticker tape and market summary pages are built lazily on the first selection
 * from sub-objects of the application properties, and GetProperties forwards to whichever pages
 * exist.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ChartControl4;
using FenvoVo.CustomControls;
using TickerChartLive.Views.Dialogs.ApplicationSettings;
using ObtaRia;

namespace TickerChartLive.Views.Controls.ApplicationSettings
{
   public class ApplicationToolBarsSettingsControl:UserControl
   {

	  /// <summary>
	  /// Selects the list item whose Name equals the tab converted by
	  /// Common.ConversionUtils.ToString; items are named with the enum's ToString in
	  /// AddSettingsTab, so both must yield the same text. When no item matches, the selection
	  /// stays as it was.
	  /// </summary>
	  public TickerChartLive.Views.Dialogs.ApplicationSettings.ApplicationSettingsTab SelectedTab
	  {
		 set
		 {
			foreach (CustomListBoxItem customListBoxitem in this.lstSettings.Items)
			{
			   if (customListBoxitem.Name == Common.ConversionUtils.ToString(value))
			   {
				  this.lstSettings.SelectedItem = customListBoxitem;
				  break;
			   }
			}
		 }
	  }

	  /// <summary>
	  /// Only its TickerTapeProperties and MarketsSummariesSettings are passed on, one to each
	  /// page.
	  /// </summary>
	  private TickerChartLive_Properties.clsApplicationProperties myApplicationProperties;
	  private cntrl_PanleEx panSettingsTable;
	  private CustomListBox lstSettings;
	  private CustomGroupBox grpTabContainer;
	  /// <summary>
	  /// Set once the pages are in the group box, so later selections only toggle visibility
	  /// instead of adding them again.
	  /// </summary>
	  private bool myTickerTapeAlreadyAdded;
	  private ApplicationTickerTapeSettingsControl ticker_TapeSettingsControl;
	  private ApplicationMarketSummaySettingControl marketSummaryControl;
	  private System.ComponentModel.IContainer components;
	  public ApplicationToolBarsSettingsControl(TickerChartLive_Properties.clsApplicationProperties properties)
	  {
		 this.myApplicationProperties = properties;

		 this.InitializeComponent();
		 this.InitDesigner();
		 // PrepareSettingTabs fills lstSettings, so it must follow InitDesigner.
		 this.PrepareSettingTabs();
	  }

	  private void InitDesigner()
	  {
		 this.panSettingsTable = new ChartControl4.cntrl_PanleEx();
		 this.lstSettings = new FenvoVo.CustomControls.CustomListBox();
		 this.grpTabContainer = new FenvoVo.CustomControls.CustomGroupBox();
		 this.SuspendLayout();


		 this.panSettingsTable.Dock = System.Windows.Forms.DockStyle.Fill;
		 this.panSettingsTable.Location = new System.Drawing.Point(0, 0);
		 this.panSettingsTable.Mirrored = false;
		 this.panSettingsTable.Size = new System.Drawing.Size(580, 430);

		 this.lstSettings.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
		 this.lstSettings.BorderStyle = System.Windows.Forms.BorderStyle.None;
		 this.lstSettings.ItemWidth = 0;
		 // The list spans x 30 to 160 and the group box starts at 167, leaving a 7-pixel gap; both
		 // are 400 high.
		 this.lstSettings.Location = new System.Drawing.Point(30, 20);
		 this.lstSettings.MultiSelect = false;
		 this.lstSettings.Padding = new System.Windows.Forms.Padding(4);
		 this.lstSettings.ShowTick = false;
		 this.lstSettings.ShowVerticalScroll = true;
		 this.lstSettings.Size = new System.Drawing.Size(130, 400);
		 this.lstSettings.TickDisplayMode = FenvoVo.CustomControls.TickDisplayMode.Image;
		 this.lstSettings.TickImage = null;
		 this.lstSettings.NonResizableFont = true;
		 this.lstSettings.ItemSelected += new FenvoVo.CustomControls.CustomListBox.ItemActionEventHandler(this.LstSettings_ItemSelected);


		 this.grpTabContainer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		 this.grpTabContainer.Location = new System.Drawing.Point(167, 20);
		 this.grpTabContainer.Size = new System.Drawing.Size(420, 400);
		 this.grpTabContainer.TabStop = false;
		 this.grpTabContainer.BorderColor = System.Drawing.Color.Transparent;

		 this.panSettingsTable.Controls.Add(this.lstSettings);
		 this.panSettingsTable.Controls.Add(this.grpTabContainer);

		 this.Controls.Add(this.panSettingsTable);
		 this.panSettingsTable.ResumeLayout(false);
		 this.panSettingsTable.PerformLayout();
		 this.ResumeLayout(false);
	  }
	  private void PrepareSettingTabs()
	  {
		 // The ticker tape tab is added only when authorized for TickerTapeCategoriesControl; the
		 // market summary tab is always added.
		 if (Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.TickerTapeCategoriesControl))
			this.AddSettingsTab(ApplicationSettingsTab.ApplicationToolbarsTickerTapeSettings, 
			   Services.TextTranslation.TcTextTranslation.ArabizingFormText("Ticker Tape", 78));

		 this.AddSettingsTab(ApplicationSettingsTab.ApplicationToolbarsMarketSummarySettings,
			Services.TextTranslation.TcTextTranslation.ArabizingFormText("Market Summaries", 84));
		 // Index 0 is the ticker tape tab when it was added, and the market summary tab otherwise.
		 this.lstSettings.SelectedIndex = 0;
	  }
	  private void AddSettingsTab(ApplicationSettingsTab toolBarType, string tabCaption)
	  {
		 FenvoVo.CustomControls.CustomListBoxItem cc = new FenvoVo.CustomControls.CustomListBoxItem();
		 // Storing the enum name lets LstSettings_ItemSelected and SelectedTab map the item back
		 // to its tab.
		 cc.Name = toolBarType.ToString();
		 cc.Text = tabCaption;
		 cc.Image = null;
		 this.lstSettings.Items.Add(cc);
	  }
	  private void LstSettings_ItemSelected(object sender, FenvoVo.CustomControls.CustomListBox.ItemActionEventArgs e)
	  {
		 // Enum.Parse converts the item Name back into the tab value; this holds because every
		 // item was named from that enum.
		 ApplicationSettingsTab selectedSettingsTab = (ApplicationSettingsTab)Enum.Parse(typeof(ApplicationSettingsTab), this.lstSettings.SelectedItem.Name);
		 this.grpTabContainer.Padding = new Padding(0);
		 this.grpTabContainer.Margin = new Padding(0);
		 // On the first selection the pages are created through the lazy properties and added; the
		 // ticker tape page is added only when authorized for TickerTapeSettings, a separate
		 // feature from the one that adds its tab.
		 if (!myTickerTapeAlreadyAdded)
		 {
			if (Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.TickerTapeSettings))
			{
			   this.grpTabContainer.Controls.Add(this.TickerTapeSettingsControl);
			}
			this.grpTabContainer.Controls.Add(this.MarketSummaryControl);
			myTickerTapeAlreadyAdded = true;
		 }
		 // Both pages are hidden before the switch so that at most one is visible afterwards; the
		 // ticker tape page may never have been created, hence the null check.
		 if (this.ticker_TapeSettingsControl != null)
		 {
			this.ticker_TapeSettingsControl.Visible = false;
		 }
		 this.marketSummaryControl.Visible = false;
		 switch (selectedSettingsTab)
		 {
		 case ApplicationSettingsTab.ApplicationToolbarsTickerTapeSettings:
				this.ticker_TapeSettingsControl.Visible = true;
				break;
		 case ApplicationSettingsTab.ApplicationToolbarsMarketSummarySettings:
				this.marketSummaryControl.Visible = true;
				break;
		 }
	  }
	  /// <summary>
	  /// Pages exist only after the first selection, so a page never created is skipped and its
	  /// options stay unchanged.
	  /// </summary>
	  public void GetProperties()
	  {
		 if (this.ticker_TapeSettingsControl != null)
		 {
			this.ticker_TapeSettingsControl.GetProperties();
		 }
		 if (this.marketSummaryControl != null)
		 {
			this.marketSummaryControl.GetProperties();
		 }
	  }
	  /// <summary>
	  /// Creates the ticker tape page once, at (0, 0) with the group box's 420x400 size and a
	  /// transparent background, and returns the same instance on every later call.
	  /// </summary>
	  private ApplicationTickerTapeSettingsControl TickerTapeSettingsControl
	  {
		 get
		 {
			if (this.ticker_TapeSettingsControl != null)
			   return this.ticker_TapeSettingsControl;
			this.ticker_TapeSettingsControl = new ApplicationTickerTapeSettingsControl(this.myApplicationProperties.TickerTapeProperties);
			this.ticker_TapeSettingsControl.Padding = new Padding(0);
			this.ticker_TapeSettingsControl.Margin = new Padding(0);
			this.ticker_TapeSettingsControl.Location = new System.Drawing.Point(0, 0);
			this.ticker_TapeSettingsControl.Size = this.grpTabContainer.Size;
			this.ticker_TapeSettingsControl.BackColor = System.Drawing.Color.Transparent;
			return this.ticker_TapeSettingsControl;
		 }
	  }
	  /// <summary>
	  /// Same lazy creation for the market summary page, bound to MarketsSummariesSettings.
	  /// </summary>
	  private ApplicationMarketSummaySettingControl MarketSummaryControl
	  {
		 get
		 {
			if (this.marketSummaryControl != null)
			   return this.marketSummaryControl;
			this.marketSummaryControl = new ApplicationMarketSummaySettingControl(this.myApplicationProperties.MarketsSummariesSettings);
			this.marketSummaryControl.Padding = new Padding(0);
			this.marketSummaryControl.Margin = new Padding(0);
			this.marketSummaryControl.Location = new System.Drawing.Point(0, 0);
			this.marketSummaryControl.Size = this.grpTabContainer.Size;
			this.marketSummaryControl.BackColor = System.Drawing.Color.Transparent;
			return this.marketSummaryControl;
		 }
	  }

	  /// <summary>
	  /// Any RightToLeft change, whatever its new value, sets the panel's Mirrored to true.
	  /// </summary>
	  protected override void OnRightToLeftChanged(EventArgs e)
	  {
		 base.OnRightToLeftChanged(e);
		 this.panSettingsTable.Mirrored = true;
	  }
	  protected override void Dispose(bool disposing)
	  {
		 if(disposing && components != null)
			components.Dispose();
		 base.Dispose(disposing);
	  }
	  private void InitializeComponent()
	  {
		 this.components = new System.ComponentModel.Container();
		 this.AutoScaleMode = AutoScaleMode.Font;
	  }
   }
}
