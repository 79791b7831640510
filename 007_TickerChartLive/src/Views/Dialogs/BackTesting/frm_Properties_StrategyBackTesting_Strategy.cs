/*
 * A modal dialog for editing a back-testing strategy grid's properties across three pages: visible
 * columns, column colors and advanced formatting. The constructor builds the controls, mirrors
 * them for Arabic, and fills the page list and the apply-to combo. The page-selection handler
 * creates each editor once and stacks all three in the group box, showing only the chosen one.
 * Both a page switch and OK copy each existing editor's values into the edited properties object.
 * The caller reads Properties and ApplyProperties after the dialog returns.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using Microsoft.VisualBasic.CompilerServices;
using FenvoVo.CustomControls;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.BackTesting;

#nullable disable
namespace TickerChartLive.Views.Dialogs.BackTesting;

/// <summary>
/// Dialog holding the edited properties object, a defaults object and three editors that share the
/// group box.
/// </summary>
[DesignerGenerated]
public class frm_Properties_StrategyBackTesting_Strategy : CustomDialogBox
{
  /// <summary>
  /// Reference values handed to the column and color editors; this form only reads them.
  /// </summary>
  private TickerChartLive_Properties.clsBackTesting_Screen_Strategy_Properties m_defaultProperties;
  /// <summary>
  /// The object being edited; page switches and OK write into it, and Properties exposes it to the
  /// caller.
  /// </summary>
  private TickerChartLive_Properties.clsBackTesting_Screen_Strategy_Properties m_Properties;
  internal FenvoVo.CustomControls.CustomListBox lstSettings;
  internal FenvoVo.CustomControls.CustomGroupBox grpContent;
  internal FenvoVo.CustomControls.CustomButton.CustomButton btnReset;
  internal FenvoVo.CustomControls.CustomButton.CustomButton btnOK;
  internal FenvoVo.CustomControls.CustomLabel lblApplyTo;
  internal FenvoVo.CustomControls.ComboBox.CustomComboBox comboApplyTo;
  /// <summary>
  /// Stays null until first built by its getter; the handlers check for null before reading values
  /// from it.
  /// </summary>
  private StrategyBackTesting_EditSelectedColumns m_ucEditColumns;
  private StrategyBackTestingEditColumnsColorsControl m_ucEditColumnsColorsControl;
  private StrategyBackTestingStrategyGridAdvanceFormatControl ucAdvanceFormatControl;
  private IContainer components;

  /// <summary>
  /// Turns the selected combo item back into the enum by parsing its ItemValue, which
  /// setControlsProperties fills with the enum member's name. With no selected item the cast gives
  /// null and reading ItemValue throws; setControlsProperties selects index 0 so that there is a
  /// selection after construction.
  /// </summary>
  public TickerChartLive_Properties.ApplyPropertiesTo ApplyProperties
  {
    get
    {
      return (TickerChartLive_Properties.ApplyPropertiesTo) Enum.Parse(typeof (TickerChartLive_Properties.ApplyPropertiesTo), ((ExtendedComboBoxItem) this.comboApplyTo.SelectedItem).ItemValue);
    }
  }

  /// <summary>
  /// Forwards to the color editor and builds it first if needed; a color editor built here is not
  /// yet in grpContent until a page is selected.
  /// </summary>
  public string CurrentColumn
  {
    set
    {
      this.getControls_uc_EditColumn().CurrentColumn = value;
    }
  }

  public TickerChartLive_Properties.clsBackTesting_Screen_Strategy_Properties Properties => this.m_Properties;

  /// <summary>The names of the pages in the settings list, for CurrentTab.</summary>
  public static class strEnumPCRTabs
  {
    /// <summary>
    /// Must equal the key of the columns page in setControlsProperties and in the selection
    /// handler, otherwise CurrentTab ignores it.
    /// </summary>
    public const string tp_Columns = "الأعمدة";
  }

  /// <summary>
  /// Matches on the item's Name (the page key), not on its translated text; an unknown name leaves
  /// the selection unchanged.
  /// </summary>
  public string CurrentTab
  {
    set
    {
      if (!this.lstSettings.Items.ContainsName(value))
        return;
      this.lstSettings.SelectedItem = this.lstSettings.Items[value];
    }
  }

  /// <summary>
  /// Order matters: the controls exist before any setter touches them, and the properties are
  /// stored before setControlsProperties selects the first page. UpdateLayout runs last so it
  /// mirrors the final positions. Any exception is logged and swallowed, so the caller still gets
  /// the dialog.
  /// </summary>
  public frm_Properties_StrategyBackTesting_Strategy(
    TickerChartLive_Properties.clsBackTesting_Screen_Strategy_Properties properties,
    TickerChartLive_Properties.clsBackTesting_Screen_Strategy_Properties defaultProperties)
  {
    try
    {
      this.InitializeComponent();
      this.InitDesigner();
      this.AutoScaleMode = AutoScaleMode.None;
      this.IsResizable = false;
      this.ShowMaxButton = false;
      this.ShowMinButton = false;
      this.m_Properties = properties;
      this.m_defaultProperties = defaultProperties;
      this.SetControlsDirection();
      this.SetControlsText();
      this.setControlsProperties();
      this.UpdateLayout();
    }
    catch (Exception ex)
    {
      ServerLogger.Instance.LogError(ex);
    }
  }

  /// <summary>
  /// Creates and positions the controls in left-to-right coordinates, which UpdateLayout mirrors
  /// for Arabic. The reset button is wired to btnCancel_Click, so it acts as Cancel.
  /// </summary>
  private void InitDesigner()
  {
    this.lstSettings = new FenvoVo.CustomControls.CustomListBox();
    this.lstSettings.ItemSelected += new FenvoVo.CustomControls.CustomListBox.ItemActionEventHandler(this.lstSettings_CurCellChanged);
    this.grpContent = new FenvoVo.CustomControls.CustomGroupBox();
    this.btnReset = new FenvoVo.CustomControls.CustomButton.CustomButton();
    this.btnReset.Click += new EventHandler(this.btnCancel_Click);
    this.btnOK = new FenvoVo.CustomControls.CustomButton.CustomButton();
    this.btnOK.Click += new EventHandler(this.btnOK_Click);
    this.lblApplyTo = new FenvoVo.CustomControls.CustomLabel();
    this.comboApplyTo = new FenvoVo.CustomControls.ComboBox.CustomComboBox(null);
    this.SuspendLayout();
    this.lstSettings.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
    this.lstSettings.BorderStyle = BorderStyle.None;
    this.lstSettings.ItemWidth = 0;
    this.lstSettings.Location = new Point(10, 39);
    this.lstSettings.MultiSelect = false;
    this.lstSettings.Name = "lstSettings";
    this.lstSettings.Padding = new Padding(4);
    this.lstSettings.SelectedIndex = -1;
    this.lstSettings.SelectedItem = null;
    this.lstSettings.ShowTick = false;
    this.lstSettings.ShowVerticalScroll = true;
    this.lstSettings.Size = new Size(175, 530);
    this.lstSettings.TabIndex = 4;
    this.lstSettings.TickDisplayMode = FenvoVo.CustomControls.TickDisplayMode.Always;
    this.lstSettings.TickImage = null;
    this.lstSettings.NonResizableFont = true;
    this.grpContent.BackColor = Color.Transparent;
    this.grpContent.FlatStyle = FlatStyle.Flat;
    this.grpContent.Location = new Point(191, 39);
    this.grpContent.Margin = new Padding(0);
    this.grpContent.Name = "grpContent";
    this.grpContent.Padding = new Padding(0);
    this.grpContent.Size = new Size(511, 530);
    this.grpContent.TabIndex = 5;
    this.grpContent.TabStop = false;
    this.grpContent.Text = "حجز";
    this.btnReset.Location = new Point(627, 585);
    this.btnReset.Name = "btnReset";
    this.btnReset.Size = new Size(75, 22);
    this.btnReset.TabIndex = 6;
    this.btnReset.NonResizableFont = true;
    this.btnOK.Location = new Point(546, 585);
    this.btnOK.Name = "BtnOk";
    this.btnOK.Size = new Size(75, 22);
    this.btnOK.TabIndex = 7;
    this.btnOK.NonResizableFont = true;
    this.lblApplyTo.AutoSize = true;
    this.lblApplyTo.BackColor = Color.Transparent;
    this.lblApplyTo.Location = new Point(7, 588);
    this.lblApplyTo.Name = "lblApplyTo";
    this.lblApplyTo.Size = new Size(128, 18);
    this.lblApplyTo.TabIndex = 8;
    this.lblApplyTo.Text = "ApplyTo";
    this.lblApplyTo.NonResizableFont = true;
    this.comboApplyTo.BackColor = Color.Transparent;
    this.comboApplyTo.Location = new Point(141, 584);
    this.comboApplyTo.Name = "comboApplyTo";
    this.comboApplyTo.SelectedIndex = -1;
    this.comboApplyTo.SelectedItem = null;
    this.comboApplyTo.Size = new Size(288, 24);
    this.comboApplyTo.TabIndex = 9;
    this.comboApplyTo.NonResizableFont = true;
    this.Controls.Add( this.comboApplyTo);
    this.Controls.Add( this.lblApplyTo);
    this.Controls.Add( this.btnOK);
    this.Controls.Add( this.btnReset);
    this.Controls.Add( this.grpContent);
    this.Controls.Add( this.lstSettings);
    this.ResumeLayout(false);
    this.PerformLayout();
  }

  private void SetControlsDirection()
  {
    if (!GlobalFlags.IsArabic)
      return;
    this.RightToLeft = RightToLeft.Yes;
  }

  private void SetControlsText()
  {
    // Each caption goes through the translation service together with a numeric argument.
    this.TitleText = TcTextTranslation.ArabizingFormText("مقاسات الحجز", 0);
    this.lblApplyTo.Text = TcTextTranslation.ArabizingFormText("Apply To", 38);
    this.btnOK.Text = TcTextTranslation.ArabizingFormText("موافق", 29);
    this.btnReset.Text = TcTextTranslation.ArabizingFormText("إلغاء", 30);
  }

  private void setControlsProperties()
  {
    this.lstSettings.Width = this.lstSettings.Width;
    // The first argument is the fixed page key that the selection handler and CurrentTab match on.
    // The displayed name is translated separately, so the keys stay the same in every language.
    this.AddNewWatchListToAvailableWatchlist("الأعمدة", TcTextTranslation.ArabizingFormText("تحرير الاعمدة", 37), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_EditColumns);
    this.AddNewWatchListToAvailableWatchlist("ألوان الأعمدة", TcTextTranslation.ArabizingFormText("ألوان الاعمدة", 66), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_ColumnsColor);
    this.AddNewWatchListToAvailableWatchlist("تنسيق متقدم", TcTextTranslation.ArabizingFormText("تنسيق متقدم", 35), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_Advanced_Setting);
    // Selects the first page, the columns editor.
    this.lstSettings.SelectedIndex = 0;
    // Each ItemValue is the enum member's name so that ApplyProperties can parse it back. All is
    // index 0 and is the default.
    this.comboApplyTo.Items.Add(new ExtendedComboBoxItem(TickerChartLive_Properties.ApplyPropertiesTo.All.ToString(), TcTextTranslation.ArabizingFormText("كل", 39)));
    this.comboApplyTo.Items.Add(new ExtendedComboBoxItem(TickerChartLive_Properties.ApplyPropertiesTo.CurrentTab.ToString(), TcTextTranslation.ArabizingFormText("الحالية", 40)));
    this.comboApplyTo.SelectedIndex = 0;
  }

  /// <summary>
  /// Mirrors each control horizontally with newX = Width - width - x. For example, with a Width of
  /// 710, lstSettings at x 10 and 175 wide moves to 710 - 175 - 10 = 525, and grpContent at 191 and
  /// 511 wide moves to 8.
  /// </summary>
  private void UpdateLayout()
  {
    if (!GlobalFlags.IsArabic)
      return;
    this.lstSettings.Location = new Point(this.Width - this.lstSettings.Size.Width - this.lstSettings.Location.X, this.lstSettings.Location.Y);
    this.grpContent.Location = new Point(this.Width - this.grpContent.Size.Width - this.grpContent.Location.X, this.grpContent.Location.Y);
    this.lblApplyTo.Location = new Point(this.Width - this.lblApplyTo.Size.Width - this.lblApplyTo.Location.X, this.lblApplyTo.Location.Y);
    this.comboApplyTo.Location = new Point(this.Width - this.comboApplyTo.Size.Width - this.comboApplyTo.Location.X, this.comboApplyTo.Location.Y);
    this.btnOK.Location = new Point(this.Width - this.btnOK.Size.Width - this.btnOK.Location.X, this.btnOK.Location.Y);
    this.btnReset.Location = new Point(this.Width - this.btnReset.Size.Width - this.btnReset.Location.X, this.btnReset.Location.Y);
  }

  /// <summary>
  /// Adds one page entry to the settings list. Name holds the key and Text holds the caption.
  /// </summary>
  private void AddNewWatchListToAvailableWatchlist(
    string settingKey,
    string settingName,
    Image img)
  {
    CustomListBoxItem customListBoxItem = new CustomListBoxItem();
    customListBoxItem.Name = settingKey;
    customListBoxItem.Text = settingName;
    customListBoxItem.Image = img;
    this.lstSettings.Items.Add(customListBoxItem);
  }

  /// <summary>
  /// First saves the values from every existing editor into m_Properties, so edits made on the page
  /// being left are kept. It then makes sure all three editors exist inside grpContent and reloads
  /// them, hides them all, and shows and reloads only the chosen one. For a key matching no page,
  /// all three stay hidden.
  /// </summary>
  private void lstSettings_CurCellChanged(
    object sender,
    FenvoVo.CustomControls.CustomListBox.ItemActionEventArgs e)
  {
    string name = e.Item.Name;
    this.grpContent.Padding = new Padding(0);
    this.grpContent.Margin = new Padding(0);
    // Visible columns are saved before the color editor is refreshed with
    // m_Properties.VisibleColumns below, so the color page sees the column list just edited.
    if (this.m_ucEditColumns != null)
      this.m_Properties.VisibleColumns = this.m_ucEditColumns.GetProperties();
    if (this.m_ucEditColumnsColorsControl != null)
    {
      // The return value is ignored; the colors are then read from the editor's _columnsColors
      // field.
      this.m_ucEditColumnsColorsControl.GetProperties();
      this.m_Properties.ColumnsColors = this.m_ucEditColumnsColorsControl._columnsColors;
    }
    if (this.ucAdvanceFormatControl != null)
      this.ucAdvanceFormatControl.GetProperties();
    // Each editor fills the whole group box at (0,0), so they overlap and only Visible decides
    // which one shows.
    this.m_ucEditColumns = this.Init_UC_Design_Columns();
    ( this.grpContent).Controls.Add( this.m_ucEditColumns);
    this.m_ucEditColumns.ReloadProperties();
    this.m_ucEditColumnsColorsControl = this.getControls_uc_EditColumn();
    ( this.grpContent).Controls.Add( this.m_ucEditColumnsColorsControl);
    this.m_ucEditColumnsColorsControl.SetProperties(this.m_Properties.VisibleColumns);
    this.ucAdvanceFormatControl = this.getControlsucAdvancedFormat();
    ( this.grpContent).Controls.Add( this.ucAdvanceFormatControl);
    this.ucAdvanceFormatControl.SetProperties();
    this.m_ucEditColumns.Visible = false;
    this.m_ucEditColumnsColorsControl.Visible = false;
    this.ucAdvanceFormatControl.Visible = false;
    // Picks the page by its key, as set in setControlsProperties.
    if (name != "الأعمدة")
    {
      if (name != "ألوان الأعمدة")
      {
        if (name != "تنسيق متقدم")
          return;
        this.ucAdvanceFormatControl.Visible = true;
        this.ucAdvanceFormatControl.SetProperties();
      }
      else
      {
        this.m_ucEditColumnsColorsControl.Visible = true;
        this.m_ucEditColumnsColorsControl.SetProperties(this.m_Properties.VisibleColumns);
      }
    }
    else
    {
      this.m_ucEditColumns.Visible = true;
      this.m_ucEditColumns.ReloadProperties();
    }
  }

  /// <summary>
  /// Builds the columns editor once and returns the cached one afterwards. It is given every
  /// available column for the strategy back-testing owner with no category filter, plus the default
  /// and current visible columns.
  /// </summary>
  private StrategyBackTesting_EditSelectedColumns Init_UC_Design_Columns()
  {
    if (this.m_ucEditColumns != null)
      return this.m_ucEditColumns;
    StrategyBackTesting_EditSelectedColumns editSelectedColumns = new StrategyBackTesting_EditSelectedColumns(AvailableColumnsService.Instance.GetAllColumnsInfo(ColumnOwner.StrategyBackTestingStrategy, AvailableColumnCategory.None), this.m_defaultProperties.VisibleColumns, this.m_Properties.VisibleColumns);
    this.m_ucEditColumns = editSelectedColumns;
    ( this.m_ucEditColumns).Padding = new Padding(0);
    ( this.m_ucEditColumns).Margin = new Padding(0);
    ( this.m_ucEditColumns).Location = new Point(0, 0);
    ( this.m_ucEditColumns).Size = ( this.grpContent).Size;
    ( this.m_ucEditColumns).BackColor = Color.Transparent;
    return this.m_ucEditColumns;
  }

  /// <summary>
  /// Builds the color editor once from the current visible columns and from the current and default
  /// colors. Later column changes reach it through SetProperties in the selection handler.
  /// </summary>
  private StrategyBackTestingEditColumnsColorsControl getControls_uc_EditColumn()
  {
    if (this.m_ucEditColumnsColorsControl != null)
      return this.m_ucEditColumnsColorsControl;
    StrategyBackTestingEditColumnsColorsControl columnsColorsControl = new StrategyBackTestingEditColumnsColorsControl(this.m_Properties.VisibleColumns, this.m_Properties.ColumnsColors, this.m_defaultProperties.ColumnsColors);
    this.m_ucEditColumnsColorsControl = columnsColorsControl;
    ( this.m_ucEditColumnsColorsControl).Padding = new Padding(0);
    ( this.m_ucEditColumnsColorsControl).Margin = new Padding(0);
    ( this.m_ucEditColumnsColorsControl).Location = new Point(0, 0);
    ( this.m_ucEditColumnsColorsControl).Size = ( this.grpContent).Size;
    ( this.m_ucEditColumnsColorsControl).BackColor = Color.Transparent;
    return this.m_ucEditColumnsColorsControl;
  }

  /// <summary>
  /// Builds the advanced-format editor once and gives it the edited properties object itself rather
  /// than separate lists.
  /// </summary>
  private StrategyBackTestingStrategyGridAdvanceFormatControl getControlsucAdvancedFormat()
  {
    if (this.ucAdvanceFormatControl != null)
      return this.ucAdvanceFormatControl;
    StrategyBackTestingStrategyGridAdvanceFormatControl advanceFormatControl = new StrategyBackTestingStrategyGridAdvanceFormatControl(this.Properties);
    this.ucAdvanceFormatControl = advanceFormatControl;
    ( this.ucAdvanceFormatControl).Padding = new Padding(0);
    ( this.ucAdvanceFormatControl).Margin = new Padding(0);
    ( this.ucAdvanceFormatControl).Location = new Point(0, 0);
    ( this.ucAdvanceFormatControl).Size = ( this.grpContent).Size;
    ( this.ucAdvanceFormatControl).BackColor = Color.Transparent;
    return this.ucAdvanceFormatControl;
  }

  /// <summary>
  /// Saves the editors' values the same way a page switch does, so edits on the page still showing
  /// are kept. An editor that was never built is skipped, and that part of m_Properties stays as it
  /// was. For a dialog shown modally, setting DialogResult closes it.
  /// </summary>
  private void btnOK_Click(object sender, EventArgs e)
  {
    if (this.m_ucEditColumns != null)
      this.m_Properties.VisibleColumns = this.m_ucEditColumns.GetProperties();
    if (this.m_ucEditColumnsColorsControl != null)
    {
      this.m_ucEditColumnsColorsControl.GetProperties();
      this.m_Properties.ColumnsColors = this.m_ucEditColumnsColorsControl._columnsColors;
    }
    if (this.ucAdvanceFormatControl != null)
      this.ucAdvanceFormatControl.GetProperties();
    this.DialogResult = DialogResult.OK;
  }

  /// <summary>
  /// Only sets the result; values already written into m_Properties by earlier page switches stay
  /// there.
  /// </summary>
  private void btnCancel_Click(object sender, EventArgs e)
  {
    this.DialogResult = DialogResult.Cancel;
  }

  /// <summary>
  /// Disposes the designer container, then lets the base form dispose the rest.
  /// </summary>
  [DebuggerNonUserCode]
  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  /// <summary>
  /// Sets a 710 by 620 client area. The controls placed in InitDesigner fit inside it; for example,
  /// the buttons at y 585 with height 22 end at 607.
  /// </summary>
  [DebuggerStepThrough]
  private void InitializeComponent()
  {
    this.SuspendLayout();
    this.AutoScaleDimensions = new SizeF(6f, 13f);
    this.ClientSize = new Size(710, 620);
    this.MaximumSize = new Size(1920, 1040);
    this.Name = "frm_Properties_StrategyBackTesting";
    this.ResumeLayout(false);
    this.PerformLayout();
  }
}
