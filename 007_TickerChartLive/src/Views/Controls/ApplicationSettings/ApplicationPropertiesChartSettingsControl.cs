/*
 * Hosts the chart section of the application properties dialog: a list of three setting pages on
 * the left and a group box on the right that shows the page picked in the list. Each page control
 * is built on first access and kept in a field, so its check boxes keep their state while the user
 * switches pages. GetProperties is the commit step. It logs which toggles changed, writes the page
 * values into the static clsChartGlobaleProperties settings, copies them into the properties
 * object passed to the constructor, and resets open charts when the adjust-data choice changed.
 */
using System.Windows.Forms;
using ChartControl4;
using FenvoVo.CustomControls;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Controls.ApplicationSettings;

public partial class ApplicationPropertiesChartSettingsControl : UserControl
{
    /// <summary>
    /// Container docked to fill this control; it holds both the settings list and the group box,
    /// and it is the part mirrored for right-to-left layouts.
    /// </summary>
    internal cntrl_PanleEx Panel1;
    /// <summary>
    /// Page selector. Each item's Name is the untranslated key that LstSettings_ItemSelected
    /// switches on, and its Text is the translated caption.
    /// </summary>
    internal CustomListBox LstSettings;
    /// <summary>
    /// Host area for the selected page. Its Size is also given to every page control so each page
    /// fills it.
    /// </summary>
    internal CustomGroupBox GrpSettings;
    /// <summary>
    /// Backing fields for the lazily built page controls. They stay null until the matching
    /// property is first read, and that read may come from GetProperties even if the page was never
    /// shown.
    /// </summary>
    private ApplicationChartToolbarsPropertiesControl _chartToolbarsControl;
    private ApplicationChartDefaultValuesPropertiesControl _chartDefaultValuesPropertiesControl;
    private ApplicationChartOtherSettingsControl _chartOtherSettingsControl;

    /// <summary>
    /// The properties object is stored before anything else because the lazy page properties pass
    /// it to the default-values and other-settings pages. InitDesigner must run before
    /// FillChartDefaultSettingItems, since the latter adds items to the list that InitDesigner
    /// creates.
    /// </summary>
    public ApplicationPropertiesChartSettingsControl( clsApplicationProperties_ChartGlobaleSettings applicationChartGlobalProperties )
    {
        this.applicationChartGlobalProperties = applicationChartGlobalProperties;
        this.InitializeComponent();
        this.InitDesigner();
        this.FillChartDefaultSettingItems();
    }

    /// <summary>
    /// Builds the panel, list and group box in code, wrapped in SuspendLayout/ResumeLayout so the
    /// layout runs once after every property is set.
    /// </summary>
    private void InitDesigner()
    {
        Panel1 = new ();
        LstSettings = new ();
        GrpSettings = new ();

        Panel1.SuspendLayout();
        this.SuspendLayout();

        // Panel1
        Panel1.Dock = DockStyle.Fill;
        Panel1.Location = new( 0, 0 );
        Panel1.Mirrored = false;
        Panel1.Size = new( 580, 430 );

        // LstSettings
        LstSettings.BackColor = Main.CurrentTheme.ListBox_BackColor;
        LstSettings.BorderStyle = BorderStyle.None;
        LstSettings.ItemWidth = 0;
        LstSettings.Location = new( 30, 20 );
        LstSettings.MultiSelect = false;
        LstSettings.Padding = new Padding( 4 );
        // Starts with no selection; FillChartDefaultSettingItems later selects the first entry
        // once the items exist.
        LstSettings.SelectedIndex = -1;
        LstSettings.SelectedItem = default;
        LstSettings.ShowTick = false;
        LstSettings.ShowVerticalScroll = true;
        LstSettings.Size = new( 130, 400 );
        LstSettings.TickDisplayMode = TickDisplayMode.Transparent_Bkcolor;
        LstSettings.TickImage = default;
        LstSettings.NonResizableFont = true;
        // The handler is attached before any items are added, so it is already in place when
        // FillChartDefaultSettingItems sets the selection.
        LstSettings.ItemSelected +=LstSettings_ItemSelected;

        // GrpSettings
        GrpSettings.FlatStyle = FlatStyle.Flat;
        GrpSettings.Location = new( 167, 20 );
        GrpSettings.Size = new( 430, 400 );
        GrpSettings.TabStop = false;
        // A transparent border keeps the group box frame from drawing around the hosted page.
        GrpSettings.BorderColor = System.Drawing.Color.Transparent;

        // ApplicationPropertiesChartSettingsControl
        Panel1.Controls.Add( LstSettings );
        Panel1.Controls.Add( GrpSettings );
        this.Controls.Add( Panel1 );

        // The layout calls run in reverse order of the suspends: the inner panel first, then this
        // control.
        Panel1.ResumeLayout( false );
        Panel1.PerformLayout();
        this.ResumeLayout( false );
    }

    /// <summary>
    /// Adds the three pages in display order and selects the first. Each item's key is passed both
    /// as the item Name and as the text given to the translator.
    /// </summary>
    private void FillChartDefaultSettingItems()
    {
        this.AddNewSettingItem( "ToolBar Settings", TcTextTranslation.ArabizingFormText( "ToolBar Settings", 104 ) );
        this.AddNewSettingItem( "Chart Default Values Settings", TcTextTranslation.ArabizingFormText( "Chart Default Values Settings", 105 ) );
        this.AddNewSettingItem( "Other Settings", TcTextTranslation.ArabizingFormText( "Other Settings", 106 ) );
        // With index 0 selected, "ToolBar Settings" becomes the selected entry.
        this.LstSettings.SelectedIndex = 0;
    }

    /// <summary>
    /// settingKey must match a case label in LstSettings_ItemSelected exactly. An item whose key
    /// matches no case leaves the group box empty when it is picked, because the box is cleared
    /// before the switch.
    /// </summary>
    private void AddNewSettingItem( string settingKey, string settingName )
    {
        var item = new CustomListBoxItem();
        item.Name = settingKey;
        item.Text = settingName;
        item.Image = default;
        this.LstSettings.Items.Add( item );
    }

    /// <summary>
    /// Runs the base handling first, then sets Panel1 to mirrored.
    /// </summary>
    protected override void OnRightToLeftChanged( System.EventArgs e )
    {
        base.OnRightToLeftChanged( e );
        this.Panel1.Mirrored = true;
    }

    /// <summary>
    /// Does nothing unless needToResetAllCharts is true. When it is true, it resets every
    /// ChartScreen docked in the main form's dock panel, unless the TrendPlus flag is set. It also
    /// resets the chart center's charts whenever that screen has been initialized, whatever the
    /// flag.
    /// </summary>
    private void UpdateChartProperties( bool needToResetAllCharts )
    {
        if( needToResetAllCharts )
        {
            if( Common.GlobalFlags.IsTrendPlus == false )
            {
                foreach(var dockContent in TcAppSharedMethods.MainForm_DockPanel.Contents )
                {
                    // Dock contents can be of many screen types; only ChartScreen instances are
                    // reset. Each is reached through IScreen to call Reset.
                    if( dockContent is ChartScreen )
                        ( ( TickerChartLive.Services.Screens.IScreen ) dockContent ).Reset();
                }
            }

            // The IsInitialized check avoids touching ChartCenterScreen.Instance when that screen
            // was never created.
            if( ( ChartCenterScreen.IsInitialized ) )
                ChartCenterScreen.Instance.ResetCharts( false );
        }
    }

    /// <summary>
    /// Logs one server action for each toggle whose check box differs from the value currently
    /// stored. It must run before GetProperties overwrites the stored values, or every comparison
    /// would find them equal and nothing would be logged. Each else binds to the inner if, so an
    /// unchanged toggle logs nothing.
    /// </summary>
    private void TrackSelection()
    {
        // Reading ChartToolbarsControl here creates that page if it was never shown. A fresh
        // page's check box state then depends on how that control fills itself.
        if (this.ChartToolbarsControl.chkQuickEditor.Checked
            != clsChartGlobaleProperties.ShowQuickDrawingsEditToolbar)
            if (this.ChartToolbarsControl.chkQuickEditor.Checked)
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.
                    UCMain_Ticker_ApplicationProperties_GChart_ShowEdit_Checked,"","");
            else
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.
                    UCMain_Ticker_ApplicationProperties_GChart_ShowEdit_Not_Checked, "", "");

        if (this.ChartToolbarsControl.chkShowAreaPanel.Checked != clsChartGlobaleProperties.ShowAreaToolbar)
            if (this.ChartToolbarsControl.chkShowAreaPanel.Checked)
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.
                    UCMain_Ticker_ApplicationProperties_GChart_ShowAreaToolbar_Checked,"","");
            else
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.
                    UCMain_Ticker_ApplicationProperties_GChart_ShowAreaToolbar_Not_Checked, "", "");

        if( this.ChartToolbarsControl.chkShowMyDrawings.Checked != clsChartGlobaleProperties.ShowMyDrawingsButton )
            if( this.ChartToolbarsControl.chkShowMyDrawings.Checked )
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.
                    UCMain_Ticker_ApplicationProperties_GChart_ShowMyDrawing_Checked,"","");
            else
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.
                    UCMain_Ticker_ApplicationProperties_GChart_ShowMyDrawing_Not_Checked, "", "");

        if( this.ChartToolbarsControl.chkShowMyTrades.Checked != clsChartGlobaleProperties.ShowMyTradesButton )
            if( this.ChartToolbarsControl.chkShowMyTrades.Checked )
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.
                    UCMain_Ticker_ApplicationProperties_GChart_ShowMyTrade_Checked,"","");
            else
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.
                    UCMain_Ticker_ApplicationProperties_GChart_ShowMyTrade_Not_Checked, "", "");

        if( this.ChartToolbarsControl.chkPublishChart.Checked != clsChartGlobaleProperties.ShowPublishChartButton )
            if( this.ChartToolbarsControl.chkPublishChart.Checked )
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.
                    UCMain_Ticker_ApplicationProperties_GChart_ShowPublishChartButton_Checked,"","");
            else
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.
                    UCMain_Ticker_ApplicationProperties_GChart_ShowPublishChartButton_Not_Checked, "", "");

        if (this.ChartOtherSettingsControl.chkDrawingCursorAppear.Checked != clsChartGlobaleProperties.ShowDrawingIconWithCursor)
            if( this.ChartOtherSettingsControl.chkDrawingCursorAppear.Checked )
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.
                    UCMain_Ticker_ApplicationProperties_GChart_ShowDrawingsIconWithCursor_Checked, "", "");
            else
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.
                    UCMain_Ticker_ApplicationProperties_GChart_ShowDrawingsIconWithCursor_Not_Checked, "", "");

        // The signature toggle is compared with the instance properties object rather than the
        // static settings, because ShowSignature is kept only on that object in GetProperties.
        if( this.ChartOtherSettingsControl.chkShowAppSignature.Checked != this.applicationChartGlobalProperties.ShowSignature )
            if( this.ChartOtherSettingsControl.chkShowAppSignature.Checked )
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.
                    UCMain_Ticker_ApplicationProperties_GChart_ShowSignature_Checked, "", "");
            else
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.
                    UCMain_Ticker_ApplicationProperties_GChart_ShowSignature_Not_Checked, "", "");

        if( this.ChartOtherSettingsControl.chkShowYAxisPlusSign.Checked != clsChartGlobaleProperties.ShowPlusSign )
            if( this.ChartOtherSettingsControl.chkShowYAxisPlusSign.Checked )
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.
                    UCMain_Ticker_ApplicationProperties_GChart_ShowPlusIcon_Checked, "", "");
            else
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.
                    UCMain_Ticker_ApplicationProperties_GChart_ShowPlusIcon_Not_Checked, "", "");

        if( this.ChartOtherSettingsControl.chkAdjustData.Checked != clsChartGlobaleProperties.AdjustData )
            if( this.ChartOtherSettingsControl.chkAdjustData.Checked )
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.
                    UCMain_Ticker_ApplicationProperties_GChart_AdjustData_Checked, "", "");
            else
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.
                    UCMain_Ticker_ApplicationProperties_GChart_AdjustData_Not_Checked, "", "");
    }

    /// <summary>
    /// Swaps the displayed page. The group box is emptied and its spacing zeroed, then the cached
    /// page for the selected key is added. Controls.Clear removes but does not dispose the old
    /// page, so the cached instance can be added again later with its edits intact.
    /// </summary>
    private void LstSettings_ItemSelected(object sender, CustomListBox.ItemActionEventArgs e)
    {
        var selectedKey = this.LstSettings.SelectedItem.Name;
        this.GrpSettings.Controls.Clear();
        this.GrpSettings.Padding = new( 0 );
        this.GrpSettings.Margin = new( 0 );

        switch( selectedKey )
        {
            case "ToolBar Settings":
                this.GrpSettings.Controls.Add( this.ChartToolbarsControl );
                break;

            case "Chart Default Values Settings":
                this.GrpSettings.Controls.Add( this.ChartDefaultValuesControl );
                break;

            case "Other Settings":
                this.GrpSettings.Controls.Add( this.ChartOtherSettingsControl );
                break;
        }
    }

    /// <summary>
    /// Creates the toolbar page once and returns the same instance afterwards. It is placed at the
    /// group box origin and sized to the group box, currently 430 by 400.
    /// </summary>
    private ApplicationChartToolbarsPropertiesControl ChartToolbarsControl {
        get {
            if (_chartToolbarsControl is not null)
                return _chartToolbarsControl;

            _chartToolbarsControl = new ApplicationChartToolbarsPropertiesControl();
            _chartToolbarsControl.Padding = new( 0 );
            _chartToolbarsControl.Margin = new( 0 );
            _chartToolbarsControl.Location = new( 0, 0 );
            _chartToolbarsControl.Size = GrpSettings.Size;
            _chartToolbarsControl.BackColor = System.Drawing.Color.Transparent;
            return _chartToolbarsControl;
        }
    }

    /// <summary>
    /// Same lazy pattern as ChartToolbarsControl. This page also receives the properties object
    /// passed to the constructor.
    /// </summary>
    private ApplicationChartDefaultValuesPropertiesControl ChartDefaultValuesControl {
        get {
            if (_chartDefaultValuesPropertiesControl is not null)
                return _chartDefaultValuesPropertiesControl;

            _chartDefaultValuesPropertiesControl = new ApplicationChartDefaultValuesPropertiesControl( applicationChartGlobalProperties );
            _chartDefaultValuesPropertiesControl.Padding = new( 0 );
            _chartDefaultValuesPropertiesControl.Margin = new( 0 );
            _chartDefaultValuesPropertiesControl.Location = new( 0, 0 );
            _chartDefaultValuesPropertiesControl.Size = GrpSettings.Size;
            _chartDefaultValuesPropertiesControl.BackColor = System.Drawing.Color.Transparent;
            return _chartDefaultValuesPropertiesControl;
        }
    }

    /// <summary>
    /// Same lazy pattern again; this page also receives the constructor's properties object.
    /// </summary>
    private ApplicationChartOtherSettingsControl ChartOtherSettingsControl {
        get {
            if (_chartOtherSettingsControl is not null)
                return _chartOtherSettingsControl;

            _chartOtherSettingsControl = new ApplicationChartOtherSettingsControl( applicationChartGlobalProperties );
            _chartOtherSettingsControl.Padding = new( 0 );
            _chartOtherSettingsControl.Margin = new( 0 );
            _chartOtherSettingsControl.Location = new( 0, 0 );
            _chartOtherSettingsControl.Size = GrpSettings.Size;
            _chartOtherSettingsControl.BackColor = System.Drawing.Color.Transparent;
            return _chartOtherSettingsControl;
        }
    }

    /// <summary>
    /// Commits the pages into the settings. The order matters: the dirty check and TrackSelection
    /// both read the old values, the static settings are written next, and the instance object is
    /// then copied from them. Every page property is read, so any page not yet shown is created
    /// here.
    /// </summary>
    public void GetProperties()
    {
        // True only when the adjust-data box differs from the instance object's AdjustData. For
        // example, a stored true with the box unchecked gives true, and the charts are reset at
        // the end.
        var DirtyAdjusteData = !(applicationChartGlobalProperties.AdjustData == ChartOtherSettingsControl.chkAdjustData.Checked);

        TrackSelection();

        clsChartGlobaleProperties.ShowQuickDrawingsEditToolbar = this.ChartToolbarsControl.chkQuickEditor.Checked;
        clsChartGlobaleProperties.ShowAreaToolbar = this.ChartToolbarsControl.chkShowAreaPanel.Checked;
        clsChartGlobaleProperties.ShowMyDrawingsButton = this.ChartToolbarsControl.chkShowMyDrawings.Checked;
        clsChartGlobaleProperties.ShowMyTradesButton = this.ChartToolbarsControl.chkShowMyTrades.Checked;
        clsChartGlobaleProperties.ShowPublishChartButton = this.ChartToolbarsControl.chkPublishChart.Checked;
        clsChartGlobaleProperties.AdjustData = ChartOtherSettingsControl.chkAdjustData.Checked;
        clsChartGlobaleProperties.ShowPlusSign = this.ChartOtherSettingsControl.chkShowYAxisPlusSign.Checked;

        clsChartGlobaleProperties.ShowDrawingIconWithCursor = this.ChartOtherSettingsControl.chkDrawingCursorAppear.Checked;
        // The volume option is written only to the static settings; it is not copied into the
        // instance object below.
        clsChartGlobaleProperties.UseValueOfSharesInCalculatingVolume = ChartDefaultValuesControl.ckboxUseValueOfSharesInCalculatingVolume.Checked;
        clsChartGlobaleProperties.PreserveZoom = this.ChartOtherSettingsControl.chkPreserveZoom.Checked;
        // The explicit int cast drops any fractional part of NumValue, so 2.7 would be stored as
        // 2.
        clsChartGlobaleProperties.NumberOfDigitsInChart = (int)ChartDefaultValuesControl.nudRoundValue.NumValue;

        // Both combos must have a selection whose Tag is the expected type. A null SelectedItem or
        // a Tag of another type throws here, before any interval or period is stored.
        var selectedInterval = ( IntervalInfo ) ( ( CustomListBoxItem ) this.ChartDefaultValuesControl.cmboDefaultInterval.SelectedItem ).Tag;
        clsChartGlobaleProperties .DefaultInterval = selectedInterval .Interval;
        clsChartGlobaleProperties.IntervalRepeat = selectedInterval.IntervalRepeat;
        clsChartGlobaleProperties.DefaultPeriod = ( EnumPeriods ) ( ( CustomListBoxItem ) this.ChartDefaultValuesControl.cmboDefaultPeriod.SelectedItem ).Tag;

        // Mirrors the static values into the properties object passed to the constructor, so the
        // two hold the same toolbar, interval, period, digit, zoom and adjust-data choices.
        this.applicationChartGlobalProperties.ShowAreaToolbar = clsChartGlobaleProperties.ShowAreaToolbar;
        this.applicationChartGlobalProperties.ShowDrawingIconWithCursor = clsChartGlobaleProperties.ShowDrawingIconWithCursor;
        this.applicationChartGlobalProperties.ShowMyDrawingsButton = clsChartGlobaleProperties.ShowMyDrawingsButton;
        this.applicationChartGlobalProperties.ShowMyTradesButton = clsChartGlobaleProperties.ShowMyTradesButton;
        this.applicationChartGlobalProperties.ShowPublishChartButton = clsChartGlobaleProperties.ShowPublishChartButton;
        this.applicationChartGlobalProperties.ShowQuickDrawingsEditToolbar = clsChartGlobaleProperties.ShowQuickDrawingsEditToolbar;
        this.applicationChartGlobalProperties.IntervalRepeat = clsChartGlobaleProperties.IntervalRepeat;
        this.applicationChartGlobalProperties.DefaultInterval = clsChartGlobaleProperties.DefaultInterval;
        this.applicationChartGlobalProperties.DefaultPeriod = clsChartGlobaleProperties.DefaultPeriod;
        this.applicationChartGlobalProperties.NumberOfDigitsInChart = clsChartGlobaleProperties.NumberOfDigitsInChart;
        this.applicationChartGlobalProperties.PreserveZoom = clsChartGlobaleProperties.PreserveZoom;
        this.applicationChartGlobalProperties.AdjustData = clsChartGlobaleProperties.AdjustData;
        // ShowSignature comes straight from its check box because the static settings have no copy
        // of it.
        this.applicationChartGlobalProperties.ShowSignature = this.ChartOtherSettingsControl.chkShowAppSignature.Checked;
        this.applicationChartGlobalProperties.ShowPlusSign = clsChartGlobaleProperties.ShowPlusSign;
        // This runs last, so any chart reset happens only after both settings stores hold the new
        // values.
        this.UpdateChartProperties( DirtyAdjusteData );
    }
}
