/*
 * Builds and runs a modal properties dialog for one ChartScreen: a list of setting pages on the
 * left and a panel on the right that shows the selected page. The constructor must call
 * InitDesigner before the other setup steps, because each later step uses the list, panel, combo
 * and buttons that InitDesigner creates. Selecting a list item swaps a page control into
 * pnlSettins; each page is created once, cached in a field and reused, and pushes edits back to
 * the chart through its ApplyChartPropertiesRequested event, which runs ApplyChartProperties. The
 * combo records in ApplyProperties how widely the caller should apply the result, and its third
 * entry can reset the chart to default properties and close the dialog with OK.
 */
namespace TickerChartLive.Views.Dialogs.ChartProperties
{
  using Common;
  using Common.ServerLogger;
  using Services.TextTranslation;
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using FenvoVo.CustomControls;
  using FenvoVo.CustomControls.CustomButton;
  using FenvoVo.CustomControls.ComboBox;
  using TickerChartLive_Properties;
  using TickerChartLive.Services.Trading;
  using TickerChartLive.Views.Controls.ChartProperties;
  using TickerChartLive.Views.Dialogs.RestoreScreenPropertiesToDefault;
  using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Services.TextTranslation;

  public class ChartPropertiesDialog : CustomDialogBox
  {
    private Container components = null;
    /// <summary>
    /// Scope chosen in the combo; the constructor starts it at CurrentSymbol, and the combo handler
    /// updates it on each selection change.
    /// </summary>
    private ApplyPropertiesTo _ApplyProperties;
    private ChartScreen _Chart;
    internal CustomGroupBox pnlSettins;
    internal CustomButton btnCancel;
    internal CustomButton btnOK;
    internal CustomListBox lstSettings;
    internal CustomComboBox cmboApplyPropertiesTo;
    /// <summary>
    /// Page controls stay null until their page is first shown, and are then kept so edits survive
    /// switching between pages.
    /// </summary>
    ChartPropertiesChartSettingsControl ChartSetting;
    ChartPropertiesPriceStylesControl PriceStyleSettings;
    ChartPropertiesGridColorsControl ChartGridAndNetColors;
    ChartPropertiesXAxisControl ChartXAxisSettings;
    ChartPropertiesYAxisControl ChartYAxisSettings;
    ChartPropertiesTradingDrawingSettingsControl TradingDrawingSettings;
    ChartPropertiesAlertOnChartSettingsControl AlertOnChartSettings;
    ChartPropertiesSessionSettingsControl TradingSessionSettings;

#region Dispose
    /// <summary>
    /// base.Dispose sits in finally so the form is still disposed if disposing the components
    /// container throws.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      try
      {
        if (disposing && this.components != null)
          this.components.Dispose();
      }
      finally
      {
        base.Dispose(disposing);
      }
    }
#endregion

#region CodeForDesigner
    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // ChartPropertiesDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(660, 523);
      this.MaximumSize = new System.Drawing.Size(1920, 1080);
      this.Name = "ChartPropertiesDialog";
      this.Text = "";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
#endregion

#region properties
    public ApplyPropertiesTo ApplyProperties
    {
      get { return _ApplyProperties; }
      set { _ApplyProperties = value; }
    }
    /// <summary>
    /// Set only in the constructor, before InitializeComponent, so every later step and the
    /// ChartControlProperties getter can reach the chart.
    /// </summary>
    public ChartScreen Chart
    {
      get { return this._Chart; }
      private set { this._Chart = value; }
    }
    /// <summary>
    /// Not a copy: it reads the chart control's live properties object, so pages that edit it
    /// change what the chart holds.
    /// </summary>
    public clsChartControlProperties ChartControlProperties
    {
      get { return Chart.ChartControl.ChartControlProperties; }
    }
    /// <summary>
    /// Matches on the item's Name, which holds the setting key and not the translated text; the
    /// first match is selected, and an unknown key leaves the current selection as it was.
    /// </summary>
    public string CurrentTab
    {
      set
      {
        foreach (CustomListBoxItem item in this.lstSettings.Items)
        {
          if (item.Name == value)
          {
            this.lstSettings.SelectedItem = item;
            break;
          }
        }
      }
    }
#endregion

#region constructors
    /// <summary>
    /// The call order matters: FillCmboApplySettings needs the combo, SetControlsProperties needs
    /// the list, and UpdateLayout mirrors positions only after all of them are computed.
    /// </summary>
    public ChartPropertiesDialog(ChartScreen chartScreen)
    {
      this.AutoScaleMode = AutoScaleMode.None;
      this.Chart = chartScreen;
      InitializeComponent();
      InitDesigner();
      IsResizable = false;
      ShowMaxButton = false;
      ShowMinButton = false;
      ApplyProperties = ApplyPropertiesTo.CurrentSymbol;
      FillCmboApplySettings();
      SetControlsDirection();
      SetControlsText();
      SetControlsProperties();
      UpdateLayout();
      // Enter then triggers btnOK and Esc triggers btnCancel.
      this.AcceptButton = btnOK;
      this.CancelButton = btnCancel;
    }
#endregion

#region Set Controls' Properties
    /// <summary>
    /// Lays out the controls by hand relative to ClientRect and wires their events; any exception
    /// is logged, and whatever was built up to that point stays in place.
    /// </summary>
    private void InitDesigner()
    {
      try
      {
        pnlSettins = new CustomGroupBox();
        btnCancel = new CustomButton();
        btnCancel.Click += new System.EventHandler(btnCancel_Click);
        btnOK = new CustomButton();
        btnOK.Click += new System.EventHandler(btnOK_Click);
        lstSettings = new CustomListBox();
        lstSettings.ItemSelected += new CustomListBox.ItemActionEventHandler(LstSettings_ItemSelected);
        cmboApplyPropertiesTo = new CustomComboBox(null);
        this.SuspendLayout();

        // lstSettings
        this.lstSettings.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
        this.lstSettings.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.lstSettings.ItemWidth = 0;
        // For example, if ClientRect.X is 0 the list covers x from 5 to 179.
        this.lstSettings.Location = new Point(this.ClientRect.X + 5, 36);
        this.lstSettings.MultiSelect = false;
        this.lstSettings.Name = "lstSettings";
        this.lstSettings.Padding = new Padding(4);
        this.lstSettings.SelectedIndex = -1;
        this.lstSettings.SelectedItem = null;
        this.lstSettings.ShowTick = false;
        this.lstSettings.ShowVerticalScroll = true;
        this.lstSettings.Size = new Size(174, 435);
        this.lstSettings.TabIndex = 8;
        this.lstSettings.TickDisplayMode = TickDisplayMode.SelectedOnly;
        this.lstSettings.TickImage = null;
        this.lstSettings.NonResizableFont = true;

        // pnlSettins
        this.pnlSettins.BackColor = System.Drawing.Color.Transparent;
        this.pnlSettins.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        // The panel starts 5 px right of the list. If ClientRect.X is 0 and ClientRect.Width is
        // 660, Left is 184 and Width is 0 + 660 - 184 - 5 = 471, leaving a 5 px right margin.
        this.pnlSettins.Location = new System.Drawing.Point(this.lstSettings.Right + 5, 36);
        this.pnlSettins.Name = "pnlSettins";
        this.pnlSettins.Size = new Size(this.ClientRect.X + this.ClientRect.Width - this.pnlSettins.Left - 5, 435);
        this.pnlSettins.TabIndex = 5;
        this.pnlSettins.TabStop = false;

        // btnCancel
        this.btnCancel.Text = "";
        this.btnCancel.Size = new System.Drawing.Size(75, 22);
        // Cancel's right edge is 5 px inside the client area; OK is then placed 10 px to its left.
        // Both depend on the button width being set first.
        this.btnCancel.Location = new System.Drawing.Point(this.ClientRect.X + this.ClientRect.Width - this.btnCancel.Width - 5, 487);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.TabIndex = 6;
        this.btnCancel.NonResizableFont = true;

        // btnOK
        this.btnOK.Size = new System.Drawing.Size(75, 22);
        this.btnOK.Location = new System.Drawing.Point(this.btnCancel.Left - this.btnOK.Width - 10, 487);
        this.btnOK.Name = "btnOK";
        this.btnOK.TabIndex = 7;
        this.btnOK.NonResizableFont = true;

        // cmboApplyPropertiesTo
        this.cmboApplyPropertiesTo.BackColor = System.Drawing.Color.Transparent;
        this.cmboApplyPropertiesTo.ImeMode = ImeMode.Off;
        this.cmboApplyPropertiesTo.Location = new System.Drawing.Point(7, 489);
        this.cmboApplyPropertiesTo.Margin = new System.Windows.Forms.Padding(48, 89, 48, 89);
        this.cmboApplyPropertiesTo.Name = "cmboApplyPropertiesTo";
        this.cmboApplyPropertiesTo.Padding = new System.Windows.Forms.Padding(72, 0, 72, 0);
        this.cmboApplyPropertiesTo.SelectedIndex = -1;
        this.cmboApplyPropertiesTo.SelectedItem = null;
        this.cmboApplyPropertiesTo.Size = new Size(288, 24);
        this.cmboApplyPropertiesTo.TabIndex = 12;
        this.cmboApplyPropertiesTo.NonResizableFont = true;
        this.cmboApplyPropertiesTo.ComboBox_SelectedIndexChanged +=
            new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(cmboApplyPropertiesTo_SelectedIndexChanged);

        this.Controls.Add(this.cmboApplyPropertiesTo);
        this.Controls.Add(this.lstSettings);
        this.Controls.Add(this.btnOK);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.pnlSettins);

        this.ResumeLayout(false);
        this.PerformLayout();
        // Moves the combo after layout has run, using the dialog's Bottom and the combo's own
        // height, so it sits 12 px above the bottom and replaces the fixed y of 489 set above.
        cmboApplyPropertiesTo.Location = new System.Drawing.Point(7, this.Bottom - this.cmboApplyPropertiesTo.Height - 12);
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }
    private void SetControlsDirection()
    {
      try
      {
        // Only flips the form's direction; the control positions are mirrored separately in
        // UpdateLayout.
        if (GlobalFlags.IsArabic)
          this.RightToLeft = RightToLeft.Yes;
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }
    private void SetControlsText()
    {
      try
      {
        base.TitleText = TcTextTranslation.ArabizingFormText("Chart Properties", 0);
        btnOK.Text = TcTextTranslation.ArabizingFormText("OK", 55);
        btnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", 56);
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }
    /// <summary>
    /// The order of these items fixes the index mapping used by
    /// cmboApplyPropertiesTo_SelectedIndexChanged (0 current symbol, 1 all symbols, anything else
    /// restore defaults), so reordering them changes what each choice does. This method has no
    /// try/catch, so an exception here reaches the constructor.
    /// </summary>
    private void FillCmboApplySettings()
    {
      this.cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(Common.ConversionUtils.ToString(ApplyPropertiesTo.CurrentSymbol), (TcTextTranslation.ArabizingFormText("Only current symbol", 73))));
      this.cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(Common.ConversionUtils.ToString(ApplyPropertiesTo.AllSymbols), (TcTextTranslation.ArabizingFormText("All opened symbols", 74))));
      this.cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ChartScreenRestoreProperties.ApplyToNewChartScreens.ToString(), (TcTextTranslation.ArabizingFormText("New/Existing chart screens", 157))));
      // This selection matches the CurrentSymbol default that the constructor has already set.
      this.cmboApplyPropertiesTo.SelectedIndex = 0;
    }
    private void SetControlsProperties()
    {
      try
      {
        // The order of these calls is the order of the list, and the first page added becomes the
        // initial selection.
        AddNewWatchListToAvailableWatchlist(ChartScreenProperties.ChartSettings,
            TcTextTranslation.ArabizingFormText("Chart Elements", 1),
            ObtaRia.Main.CurrentTheme.Chart_Properties_ChartSettings_Icon);

        AddNewWatchListToAvailableWatchlist(ChartScreenProperties.PriceStyleSettings,
            TcTextTranslation.ArabizingFormText("Chart Style", 5),
            ObtaRia.Main.CurrentTheme.Chart_Properties_PriceStyleSettings_Icon);

        AddNewWatchListToAvailableWatchlist(ChartScreenProperties.GridAndNetColors,
            TcTextTranslation.ArabizingFormText("Grid & Net", 23),
            ObtaRia.Main.CurrentTheme.Chart_Properties_NetSettings_Icon);

        AddNewWatchListToAvailableWatchlist(ChartScreenProperties.ChartXAxisContSettings,
            TcTextTranslation.ArabizingFormText("X Axis", 2),
            ObtaRia.Main.CurrentTheme.Chart_Properties_XAxisSettings_Icon);

        AddNewWatchListToAvailableWatchlist(ChartScreenProperties.ChartYAxisContSettings,
            TcTextTranslation.ArabizingFormText("Y Axis", 3),
            ObtaRia.Main.CurrentTheme.Chart_Properties_YAxisChartSettings_Icon);

        AddNewWatchListToAvailableWatchlist(ChartScreenProperties.ChartTradingSettings,
            TcTextTranslation.ArabizingFormText("Trading Drawing", 148),
            ObtaRia.Main.CurrentTheme.Chart_Properties_ChartSettings_Icon);

        // Trading Session Settings
        if (BrokersController.IsConnectedWithBroker() 
            && BrokersController.ShowPositionsAndOrdersOnChart())
        {
          AddNewWatchListToAvailableWatchlist(ChartScreenProperties.ChartTradingSessionSettings,
                                              TcTextTranslation.ArabizingFormText("Trading Session", 0),
                                              ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_Trading_ChartProperties);
        }

        AddNewWatchListToAvailableWatchlist(ChartScreenProperties.AlertOnChartSettings,
            TcTextTranslation.ArabizingFormText("Alert On Chart", 122),
            ObtaRia.Main.CurrentTheme.Grid_Alert_Hdr);

      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }
    private void UpdateLayout()
    {
      try
      {
        // Mirrors the five top-level controls after their positions are final; the page controls
        // are not in this array.
        if (GlobalFlags.IsArabic)
          ControlMirroringUtils.MirrorControls(new Control[] { lstSettings, pnlSettins, cmboApplyPropertiesTo, btnOK, btnCancel }, false, false);
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }
#endregion
#region Methods
    /// <summary>
    /// The key goes into item.Name, which LstSettings_ItemSelected and CurrentTab later compare
    /// against the ChartScreenProperties constants.
    /// </summary>
    private void AddNewWatchListToAvailableWatchlist(string settingKey, string settingName, Image img)
    {
      try
      {
        CustomListBoxItem item = new CustomListBoxItem();
        item.Name = settingKey;
        item.Text = settingName;
        item.Image = img;
        this.lstSettings.Items.Add(item);
        // Only the first item added is selected, because every later call finds SelectedItem
        // already set.
        if (this.lstSettings.SelectedItem == null)
        {
          this.lstSettings.SelectedItem = item;
        }
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }
    /// <summary>
    /// Clears the panel and adds the cached page whose key matches the selected item's Name. If
    /// nothing is selected, reading Name throws and the exception is logged. A key that matches no
    /// branch leaves newControl null.
    /// </summary>
    private void LstSettings_ItemSelected(object sender, CustomListBox.ItemActionEventArgs e)
    {
      try
      {
        string selectedText = lstSettings.SelectedItem.Name;
        // Clearing removes the old page from the panel but keeps it in its field, so its state is
        // reused when it is selected again.
        pnlSettins.Controls.Clear();
        pnlSettins.Padding = new Padding(0);
        pnlSettins.Margin = new Padding(0);
        Control newControl = null;

        if (selectedText == ChartScreenProperties.ChartSettings)
        {
          newControl = GetChartSetting();
        }
        else if (selectedText == ChartScreenProperties.PriceStyleSettings)
        {
          newControl = GetPriceStyleSettings();
        }
        else if (selectedText == ChartScreenProperties.GridAndNetColors)
        {
          newControl = GetChartGridAndNetColors();
        }
        else if (selectedText == ChartScreenProperties.ChartXAxisContSettings)
        {
          newControl = GetChartXAxisSettings();
        }
        else if (selectedText == ChartScreenProperties.ChartYAxisContSettings)
        {
          newControl = GetChartYAxisSettings();
        }
        else if (selectedText == ChartScreenProperties.ChartTradingSettings)
        {
          newControl = GetTradingDrawingSettings();
        }
        else if (selectedText == ChartScreenProperties.AlertOnChartSettings)
        {
          newControl = GetAlertOnChartSettings();
        }
        else if (selectedText == ChartScreenProperties.ChartTradingSessionSettings)
        {
          newControl = GetTradingSessionSettings();
        }

        pnlSettins.Controls.Add(newControl);
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }
    /// <summary>
    /// Not wrapped in try/catch, unlike most handlers in this class.
    /// </summary>
    private void cmboApplyPropertiesTo_SelectedIndexChanged(object sender, EventArgs e)
    {

      if (cmboApplyPropertiesTo.SelectedIndex == 0)
      {
        this.ApplyProperties = ApplyPropertiesTo.CurrentSymbol;
      }
      else if (cmboApplyPropertiesTo.SelectedIndex == 1)
      {
        this.ApplyProperties = ApplyPropertiesTo.AllSymbols;
      }
      else
      {
        RestorePropertiestoDefaultDialog restorePropertiestoDefaultDialog = new RestorePropertiestoDefaultDialog();
        if (restorePropertiestoDefaultDialog.ShowDialog() != DialogResult.OK)
        {
          // If the user cancels the restore prompt, the scope goes back to CurrentSymbol and the
          // combo is reset to its first entry to match.
          this.ApplyProperties = ApplyPropertiesTo.CurrentSymbol;
          // Back to CurrentSymbol
          this.cmboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
          this.cmboApplyPropertiesTo.Refresh();
        }
        else
        {
          // Puts a fresh properties object on the chart control, which discards the current
          // settings, then takes the scope from the restore dialog and closes this dialog with OK
          // so the caller can act on that scope.
          clsChartControlProperties defaultChartProperties = new clsChartControlProperties();
          this.Chart.ChartControl.ChartControlProperties = defaultChartProperties;
          ApplyProperties = restorePropertiestoDefaultDialog.ApplyProperties;
          DialogResult = DialogResult.OK;
          base.Close();
        }
      }
    }
    /// <summary>
    /// Handles ApplyChartPropertiesRequested from every page. It writes the chart control's current
    /// properties back through its setter, syncs the company summary bar's visibility and symbol,
    /// and raises the chart's properties-updated notification. It reloads chart data only when the
    /// page passes true. Exceptions are logged.
    /// </summary>
    private void ApplyChartProperties(bool needToUpdateChartData)
    {
      try
      {
        this.Chart.ChartControl.ChartControlProperties = this.ChartControlProperties;
        this.Chart.CompanySummaryBar.Visible = this.ChartControlProperties.ShowCompanySummaryBar;
        this.Chart.CompanySummaryBar.CompanySymbol = this.Chart.CompanySymbol;
        this.Chart.OnChartPropertiesUpdated(EventArgs.Empty);
        if (needToUpdateChartData)
        {
          this.Chart.UpdateChartData();
        }
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }
#region Controls
    /// <summary>
    /// Each Get method below follows the same pattern: it creates its page once, sized to the panel
    /// as it is at that moment, wires the apply event, and returns the cached page on later calls.
    /// </summary>
    ChartPropertiesChartSettingsControl GetChartSetting()
    {
      if (ChartSetting == null)
      {
        ChartSetting = new ChartPropertiesChartSettingsControl(this, pnlSettins.Size);
        ChartSetting.ApplyChartPropertiesRequested += new ChartPropertiesChartSettingsControl.ApplyChartPropertiesRequestedParameters(ApplyChartProperties);
      }
      return ChartSetting;
    }
    ChartPropertiesPriceStylesControl GetPriceStyleSettings()
    {
      if (PriceStyleSettings == null)
      {
        PriceStyleSettings = new ChartPropertiesPriceStylesControl(this, pnlSettins.Size);
        PriceStyleSettings.ApplyChartPropertiesRequested += new ChartPropertiesPriceStylesControl.ApplyChartPropertiesRequestedParameters(ApplyChartProperties);
      }
      return PriceStyleSettings;
    }
    ChartPropertiesGridColorsControl GetChartGridAndNetColors()
    {
      if (ChartGridAndNetColors == null)
      {
        ChartGridAndNetColors = new ChartPropertiesGridColorsControl(this, pnlSettins.Size);
        ChartGridAndNetColors.ApplyChartPropertiesRequested += new ChartPropertiesGridColorsControl.ApplyChartPropertiesRequestedParameters(ApplyChartProperties);
      }
      return ChartGridAndNetColors;
    }
    ChartPropertiesXAxisControl GetChartXAxisSettings()
    {
      if (ChartXAxisSettings == null)
      {
        ChartXAxisSettings = new ChartPropertiesXAxisControl(this, pnlSettins.Size);
        ChartXAxisSettings.ApplyChartPropertiesRequested += new ChartPropertiesXAxisControl.ApplyChartPropertiesRequestedParameters(ApplyChartProperties);
      }
      return ChartXAxisSettings;
    }
    ChartPropertiesYAxisControl GetChartYAxisSettings()
    {
      if (ChartYAxisSettings == null)
      {
        ChartYAxisSettings = new ChartPropertiesYAxisControl(this, pnlSettins.Size);
        ChartYAxisSettings.ApplyChartPropertiesRequested += new ChartPropertiesYAxisControl.ApplyChartPropertiesRequestedParameters(ApplyChartProperties);
      }
      return ChartYAxisSettings;
    }
    ChartPropertiesTradingDrawingSettingsControl GetTradingDrawingSettings()
    {
      if (TradingDrawingSettings == null)
      {
        TradingDrawingSettings = new ChartPropertiesTradingDrawingSettingsControl(this, pnlSettins.Size);
        TradingDrawingSettings.ApplyChartPropertiesRequested += new ChartPropertiesTradingDrawingSettingsControl.ApplyChartPropertiesRequestedParameters(ApplyChartProperties);
      }
      return TradingDrawingSettings;
    }
    ChartPropertiesAlertOnChartSettingsControl GetAlertOnChartSettings()
    {
      if (AlertOnChartSettings == null)
      {
        AlertOnChartSettings = new ChartPropertiesAlertOnChartSettingsControl(this, pnlSettins.Size);
        AlertOnChartSettings.ApplyChartPropertiesRequested += new ChartPropertiesAlertOnChartSettingsControl.ApplyChartPropertiesRequestedParameters(ApplyChartProperties);
      }
      return AlertOnChartSettings;
    }
    ChartPropertiesSessionSettingsControl GetTradingSessionSettings()
    {
      if (TradingSessionSettings == null)
      {
        TradingSessionSettings = new ChartPropertiesSessionSettingsControl(this, pnlSettins.Size);
        TradingSessionSettings.ApplyChartPropertiesRequested += new ChartPropertiesSessionSettingsControl.ApplyChartPropertiesRequestedParameters(ApplyChartProperties);
        // Only this page raises a cross-page notification, which the dialog passes on to the
        // Y-axis page.
        TradingSessionSettings.YAxisPrePostLabelStateChanged += new ChartPropertiesSessionSettingsControl.YAxisPrePostLabelStateChangedEventHandler(TradingSessionSettings_YAxisPrePostLabelStateChanged);
      }
      return TradingSessionSettings;
    }
#endregion

    /// <summary>
    /// If the Y-axis page has not been created yet, there is nothing to reload.
    /// </summary>
    private void TradingSessionSettings_YAxisPrePostLabelStateChanged()
    {
      if (ChartYAxisSettings != null)
      {
        ChartYAxisSettings.LoadProperties();
      }
    }
    /// <summary>
    /// Setting DialogResult on a modal form closes it and returns this value to ShowDialog's
    /// caller.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.OK;
    }
    private void btnCancel_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.Cancel;
    }
#endregion
  }
}
