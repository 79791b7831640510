/*
 * Builds a form control for defining one free column: its caption, whether its values are numeric
 * (percent) or text, an optional conditional format, and one value per company. The constructor
 * creates every child control, fills the grid with one row per company, and fills the market and
 * sector filters; later filtering only hides and shows those rows. Each company's value lives in
 * the value column cell: Value is what gets drawn, and AuxValue is the committed value that
 * saving, resetting and removing read. A caller can load an existing column with
 * LoadFreeColumnInfo, which also switches the numeric/text mode. It then calls TrySaveFreeColumn,
 * which checks the input and returns a FreeColumnInfo built from the visible and hidden rows
 * alike.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.Market;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu.ContextMenu;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.FreeColumns;
using TickerChartLive.Services.Grid;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.NameValidator;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Dialogs.ConditionalFormatting;
using ObtaRia;

namespace TickerChartLive.Views.Controls.FreeColumns
{
  /// <summary>
  /// user control used to create new or edit a free column.
  /// </summary>
  public partial class NewFreeColumnControl : UserControl
  {
    #region "Private fields"
    /// <summary>
    /// Sort helper bound to the fields grid in the constructor. SortFreeColumnFields and
    /// LoadFreeColumnInfo change the sort criteria through its SortGrid.SortObject and sort through
    /// it.
    /// </summary>
    private NoRealTimeSort _freeColumnFieldsGrid_SortPool_Object;
    /// <summary>
    /// Translated "N/A" text. It is drawn in value cells whose Value is null, and BeforeCommitEdit
    /// quietly cancels any edit whose new text equals this translation.
    /// </summary>
    private readonly string _NA_Text;
    /// <summary>
    /// Theme grid fore color, read once in the constructor. CustomDrawCellForeground uses it for
    /// every string in the value column, both real values and the N/A placeholder.
    /// </summary>
    private readonly Color _freeColumnFieldsGrid_NA_Cell_ForeColor;

    /// <summary>
    /// Last key seen by the grid's edit text box. AfterCommitEdit reads it to decide whether
    /// editing moves on to the next row, and each commit or cancel path resets it to Keys.None so
    /// an old key cannot affect a later commit.
    /// </summary>
    private Keys _freeColumnFieldsGrid_TextBox_KeyDown_Data;
    /// <summary>
    /// True for a numeric (percent) column and false for a text column. It chooses the value column
    /// key, the key filter in the editor, the check in BeforeCommitEdit, the message for a save
    /// with no fields, and whether conditional formatting is offered. The constructor starts it as
    /// true.
    /// </summary>
    private bool _IsNumeric;
    /// <summary>
    /// Fields of the column passed to LoadFreeColumnInfo, which stores the caller's dictionary as
    /// it is. It stays null until that call, so the constructor's own call to LoadFreeColumnsFields
    /// writes no values.
    /// </summary>
    private Dictionary<string, FreeColumnFieldInfo> _freeColumnInfo_Fields;
    #endregion

    #region "Private gui fields"
    private CustomGroupBox groupBoxColumnProperties;
    internal CustomLoadingPanel panel_LoadingImage;
    private CustomLabel lblConditionalFormattingDecreasing;
    private CustomTextBox textBoxColumnName;
    private FreeColumnTypeControl freeColumnType;
    private CustomHeadline headline_NewFreeColumnControl;
    private CustomLabel lblFilter_CompanySector;
    private CustomComboBox comboMarkets;
    private CustomLabel lblFilter_MarketSector;
    private CustomComboBox comboSector;
    private CustomLabel lblFilter_SearchCompany;
    private CustomTextBox txtSearch_TextBox;
    private CustomButton btnCancelSearch_TextBox;
    private CustomGroupBox groupBoxColumnFields;
    private CustomLabel lblValueFieldsCaption;
    private Panel panelColumnFields;
    private CustomGrid GridFreeColumnFields;
    private CustomCheckBox chkAddConditionalFormat;
    private CustomComboBox comboConditionalFormat;
    private CustomButton btnAddConditionFormat;
    #endregion

    #region "Private gui context menu fields"
    // gui context menu fields.
    private InternalFlatContextMenu contextMenu;
    private FlatContextMenuSubItem miContextMenu_FieldCaption;
    private FlatContextMenuSubItem miContextMenu_RemoveField;
    private FlatContextMenuSubItem miContextMenu_EditField;
    #endregion

    /// <summary>
    /// Container created in InitializeComponent and disposed in Dispose.
    /// </summary>
    private IContainer components;

    /// <summary>
    /// the key of the value column in the fields grid.
    /// </summary>
    private string GridFreeColumnFields_Field_ColKey
    {
      get
      {
        // Every read and write of a company's value goes through this key. When _IsNumeric
        // changes, the grid column must be re-keyed to match, which LoadFreeColumnInfo does for
        // column 2; otherwise lookups by this key would not find the value column.
        if (!this._IsNumeric)
        {
          return "FreeColumnTextCol";
        }
        return "FreeColumnPercentCol";
      }
    }

    /// <summary>
    /// constructor.
    /// </summary>
    public NewFreeColumnControl()
    {
      // initial values for control properties.
      this._IsNumeric = true;

      // Set before any child control exists, so the transparent background is the starting state
      // for the whole control.
      this.BackColor = Color.Transparent;
      // The order of the steps below matters. Child controls must exist before their text,
      // mirroring and grid setup. The grid columns must exist before the sort helper is bound and
      // the rows are filled. The markets must be filled before LoadCompanies, which reads the
      // selected items of both the market and the sector combo boxes.
      InitializeComponent();
      // set the control design properties.
      InitDesigner();
      // set the controls text.
      SetControlsText();
      // update control layout.
      UpdateLayout();
      // initialize the grid.
      InitFreeColumnsGrid();
      // initialize grid context menu.
      InitFreeColumnsGridContextMenu();
      // load available conditional formats.
      LoadAvailableConditionalFormats();
      // init grid sortPool object.
      this._freeColumnFieldsGrid_SortPool_Object = new NoRealTimeSort(this.GridFreeColumnFields);

      // initialize private fields.
      this._NA_Text = TcTextTranslation.ArabizingFormText("N/A", 65);
      // Read after the theme-dependent grid and menu setup above, and used only when value cells
      // are drawn.
      this._freeColumnFieldsGrid_NA_Cell_ForeColor = ObtaRia.Main.CurrentTheme.Grid_ForeColor;

      // init available markets and the sectors of the current market.
      FillGridCompanies();
      // FillGridCompanies has just created one row per company, keyed by full symbol. The market
      // selection made here and the LoadCompanies call that follows only set row visibility, so
      // those rows must exist first.
      FillAvailableMarkets();
      LoadCompanies();
      // load the fields saved for free column.
      LoadFreeColumnsFields();
      // ChangeCancelSearchButtonEnableState and LoadCompanies treat text equal to this DefaultText
      // as an empty search box.
      this.txtSearch_TextBox.DefaultText =
        TcTextTranslation.ArabizingFormText("Type here to search the symbols", 59);
    }

    /// <summary>
    /// sets the controls text.
    /// </summary>
    private void SetControlsText()
    {
      // set the controls text.
      this.lblConditionalFormattingDecreasing.Text = TcTextTranslation.ArabizingFormText("Conditional Formatting", 3);
      // The second argument of each ArabizingFormText call is passed through as given. Only the
      // English text identifies which caption each control gets.
      this.headline_NewFreeColumnControl.HeadlineText =
        TcTextTranslation.ArabizingFormText("Create Field", 10);
      this.lblFilter_CompanySector.Text =
        TcTextTranslation.ArabizingFormText("Select Filter (Market/Country):", 59);
      this.lblFilter_MarketSector.Text = TcTextTranslation.ArabizingFormText("Market Sector (Country Sector):", 60);
      this.lblFilter_SearchCompany.Text = TcTextTranslation.ArabizingFormText("Search Company:", 12);
      this.btnCancelSearch_TextBox.Text =
        TcTextTranslation.ArabizingFormText("Cancel Search", 57);
      this.btnAddConditionFormat.Text =
        TcTextTranslation.ArabizingFormText("Select", 12);
      this.chkAddConditionalFormat.Text = TcTextTranslation.ArabizingFormText("Add Conditional Formatting", 11);
    }

    /// <summary>
    /// update the controls layout properties.
    /// </summary>
    private void UpdateLayout()
    {
      // Only the right-to-left (Arabic) mode changes anything. In any other mode the positions set
      // in InitDesigner stay as they are.
      if (!GlobalFlags.IsArabic)
      {
        return;
      }
      // RightToLeft affects how each control renders its own content. The loops below mirror the
      // controls' positions, which RightToLeft alone does not move.
      this.RightToLeft = RightToLeft.Yes;

      // Mirrors the box horizontally: new X = control width − box width − old X. With the 844-wide
      // control, the 824-wide box at X 10 gets 844 − 824 − 10 = 10, so it stays in place because
      // it is already centred.
      this.groupBoxColumnProperties.Location = new Point(this.Width -
        this.groupBoxColumnProperties.Size.Width -
        this.groupBoxColumnProperties.Location.X,
        this.groupBoxColumnProperties.Location.Y);
      // Mirrors each direct child within the properties box. For example, the 250-wide name box at
      // X 10 inside the 824-wide box moves to 824 − 10 − 250 = 564. Controls nested deeper, such
      // as those inside freeColumnType, are not moved by this loop.
      foreach (Control control in this.groupBoxColumnProperties.Controls)
      {
        control.Location = new Point(this.groupBoxColumnProperties.Width - control.Location.X - control.Width,
          control.Location.Y);
      }
      // The children here include panelColumnFields itself. The controls inside that panel are
      // mirrored by the next loop, against the panel's own width.
      foreach (Control control in this.groupBoxColumnFields.Controls)
      {
        control.Location = new Point(this.groupBoxColumnFields.Width - control.Location.X - control.Width,
          control.Location.Y);
      }
      // The panel's only child is the grid, docked to fill the panel.
      foreach (Control control in this.panelColumnFields.Controls)
      {
        control.Location = new Point(this.panelColumnFields.Width - control.Location.X - control.Width,
          control.Location.Y);
      }
    }
    /// <summary>
    /// initializes the free columns grid.
    /// </summary>
    private void InitFreeColumnsGrid()
    {
      // add the column headers.
      AvailableColumnInfo symbolAvailableColumnInfo =
        AvailableColumnsService.Instance.GetColumnInfo("SymbolCol", true);
      // Columns are added in a fixed order that sets their indices: 0 symbol, 1 company, 2 value,
      // 3 edit, 4 delete. GridFreeColumnFields_VScrollBarVisibleChanged and LoadFreeColumnInfo use
      // these indices directly, which is why sizing and moving are turned off for every column.
      // The caption and number font come from the column catalogue, and the width is then fixed at
      // 180.
      iGCol symbolIGCol = this.GridFreeColumnFields.AddDefaultColumn("SymbolCol",
      symbolAvailableColumnInfo.Caption,
      symbolAvailableColumnInfo.Width, symbolAvailableColumnInfo.NeedNumbersFont,
      false, false);
      symbolIGCol.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
      symbolIGCol.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
      symbolIGCol.AllowSizing = false;
      symbolIGCol.AllowMoving = false;
      symbolIGCol.Width = 180;

      // add the column headers.
      AvailableColumnInfo companyAvailableColumnInfo =
        AvailableColumnsService.Instance.GetColumnInfo("CompanyCol", true);
      // The company column starts at 286 pixels but is the only column whose width is recomputed
      // when the vertical scroll bar appears or disappears.
      iGCol companyIGCol = this.GridFreeColumnFields.AddDefaultColumn("CompanyCol",
      companyAvailableColumnInfo.Caption,
      companyAvailableColumnInfo.Width, companyAvailableColumnInfo.NeedNumbersFont,
      false, false);
      companyIGCol.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
      companyIGCol.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
      companyIGCol.AllowSizing = false;
      companyIGCol.AllowMoving = false;
      companyIGCol.Width = 286;

      // add the column headers.
      AvailableColumnInfo fieldAvailableColumnInfo =
        AvailableColumnsService.Instance.GetColumnInfo(this.GridFreeColumnFields_Field_ColKey, true);
      // Keyed by the value column key that is current at construction time. Since _IsNumeric
      // starts as true, that is the percent key. Its foreground is custom drawn so that an empty
      // cell shows the translated N/A text.
      iGCol fieldIGCol = this.GridFreeColumnFields.AddDefaultColumn(this.GridFreeColumnFields_Field_ColKey,
      fieldAvailableColumnInfo.Caption,
      fieldAvailableColumnInfo.Width, fieldAvailableColumnInfo.NeedNumbersFont,
      true, false);
      fieldIGCol.AllowSizing = false;
      fieldIGCol.AllowMoving = false;
      fieldIGCol.Width = 120;
      fieldIGCol.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;

      // add the column headers.
      iGCol editIGCol = this.GridFreeColumnFields.AddDefaultColumn("EditCol", "", 35, false, false, false);
      editIGCol.SortType = iGSortType.None;
      editIGCol.AllowSizing = false;
      editIGCol.AllowMoving = false;
      editIGCol.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;

      // add the column headers.
      iGCol deleteIGCol = this.GridFreeColumnFields.AddDefaultColumn("DeleteCol", "", 35, false, false, false);
      // SortType None keeps clicks on this header from sorting by a column that holds no data.
      deleteIGCol.SortType = iGSortType.None;
      deleteIGCol.AllowSizing = false;
      deleteIGCol.AllowMoving = false;
      deleteIGCol.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;

      // set the grid settings.
      this.GridFreeColumnFields.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
      // Vertical gridlines follow the application's grid color settings.
      this.GridFreeColumnFields.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;

      // Horizontal gridlines are always shown, whatever the application setting; only their color
      // comes from the settings.
      this.GridFreeColumnFields.ShowHorizontalGridlines = true;
      this.GridFreeColumnFields.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;

      // Selection colors come from the same application grid settings, so this grid matches the
      // other grids.
      this.GridFreeColumnFields.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
      this.GridFreeColumnFields.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
      this.GridFreeColumnFields.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
      this.GridFreeColumnFields.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
    }

    /// <summary>
    /// initializes the free columns grid context menu.
    /// </summary>
    private void InitFreeColumnsGridContextMenu()
    {
      // set the context menu style.
      this.contextMenu = new InternalFlatContextMenu();
      // set the grid context menu.
      this.contextMenu.Opening += this.ContextMenu_Opening;
      // The menu opens over the grid. ContextMenu_Opening cancels it outside data cells and sets
      // the caption item to the company of the row under the mouse.
      this.GridFreeColumnFields.ContextMenuStrip = this.contextMenu;

      // init the context menu items.

      // add caption menu item.
      this.miContextMenu_FieldCaption = new FlatContextMenuSubItemHeader();
      // The header item has no click handler. It only shows the company name that
      // ContextMenu_Opening puts into it.
      this.miContextMenu_FieldCaption.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
      this.miContextMenu_FieldCaption.HoverTextColor =
        ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
      this.miContextMenu_FieldCaption.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
      this.contextMenu.MenuItems.Add(this.miContextMenu_FieldCaption);
      // edit field menu item.
      this.miContextMenu_EditField = this.contextMenu.AddMenuItem(
        TcTextTranslation.ArabizingFormText("Edit Value", 60), ObtaRia.Main.CurrentTheme.EditImage, null,
        ContextMenu_EditField_Click);

      // The separator keeps the remove item apart from the edit item. Both items act on the row
      // under the grid's MouseLocation at click time, not on the current cell.
      this.contextMenu.AddSeparator();
      // remove field menu item.
      this.miContextMenu_RemoveField = this.contextMenu.AddMenuItem(
        TcTextTranslation.ArabizingFormText("Remove Value", 15), ObtaRia.Main.CurrentTheme.DeleteImage, null,
        ContextMenu_RemoveField_Click);
    }

    /// <summary>
    /// shows the loading panel
    /// </summary>
    public void ShowLoadingImage()
    {
      // Shown over the other controls because the docked loading panel is the first control added
      // to this control.
      this.panel_LoadingImage.ShowLoadingImage();
    }

    /// <summary>
    /// hide the loading image.
    /// </summary>
    public void HideLoadingImage()
    {
      this.panel_LoadingImage.HideLoadingImage();
      // Refreshes the whole control after the panel is hidden, so the controls that were under it
      // get repainted.
      this.Refresh();
    }

    /// <summary>
    /// selects the conditional format it the exist.
    /// </summary>
    /// <param name="conditionalFormatID">the conditional format ID</param>
    private void SelectConditionalFormat(string conditionalFormatID)
    {
      // validate the conditionalFormatID parameter.
      if (string.IsNullOrEmpty(conditionalFormatID))
      {
        // With no ID, nothing is selected and the checkbox keeps its state.
        return;
      }

      // check that the condition format is exist.
      if (!ConditionalFormattingService.Instance.IsConditionalFormatExist(conditionalFormatID))
      {
        // An ID that the service does not report as existing is ignored, even if the combo still
        // lists it.
        return;
      }

      // select the conditional format.
      foreach (ExtendedComboBoxItem comboItem in this.comboConditionalFormat.Items)
      {
        // Items match on ItemValue, which holds the format ID. A match checks the checkbox, and
        // its CheckedChanged handler enables the combo when the checkbox is enabled. The loop does
        // not stop at the first match, so if two items share an ID the last one is selected.
        if (comboItem.ItemValue == conditionalFormatID)
        {
          this.chkAddConditionalFormat.Checked = true;
          this.comboConditionalFormat.SelectedItem = comboItem;
        }
      }
    }

    /// <summary>
    /// change cancel search button enable state
    /// </summary>
    private void ChangeCancelSearchButtonEnableState()
    {
      // Enabled only when the search box holds real text. An empty box and the placeholder
      // DefaultText both count as no search.
      this.btnCancelSearch_TextBox.Enabled = !string.IsNullOrEmpty(txtSearch_TextBox.Text) &&
                                             !txtSearch_TextBox.Text.Equals(this.txtSearch_TextBox.DefaultText);
    }

    #region "Grid event handlers"
    /// <summary>
    /// handle the text change of the filter textbox.
    /// </summary>
    private void TxtSearch_TextBox_TextChanged(object sender, EventArgs e)
    {
      // Every text change reruns the full filter for the current market and sector, and also runs
      // when the text is cleared.
      ChangeCancelSearchButtonEnableState();
      LoadCompanies();
    }

    /// <summary>
    /// handle the key press on the grid.
    /// </summary>
    private void GridFreeColumnFields_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Typing a digit while any cell of a row is current starts editing that row's value cell.
      if (this.GridFreeColumnFields.CurCell == null)
      {
        return;
      }

      int value;
      // Only a single character that parses as an int gets past this check, that is the digits 0
      // to 9. Other keys, including '.' and '-', do not start an edit from here.
      if (!int.TryParse(e.KeyChar.ToString(), out value))
      {
        return;
      }
      // Moves the current cell to the value column of the same row, found through the row key (the
      // company's full symbol).
      this.GridFreeColumnFields.CurCell = GridFreeColumnFields.Rows[GridFreeColumnFields.CurCell.RowKey].Cells[GridFreeColumnFields_Field_ColKey];
      this.GridFreeColumnFields.RequestEditCurCell();
      // After the editor opens, its text is replaced with the typed digit, with the caret at the
      // end. So typing 7 over a cell holding 12.5 starts the edit with "7", and the old value is
      // not appended to.
      this.GridFreeColumnFields.TextBox.Text = value.ToString();
      this.GridFreeColumnFields.TextBox.SelectionStart = this.GridFreeColumnFields.TextBox.Text.Length;
      this.GridFreeColumnFields.TextBox.SelectionLength = 0;
    }

    /// <summary>
    /// handle the text box key down on the grid.
    /// </summary>
    private void GridFreeColumnFields_TextBoxKeyDown(object sender, iGTextBoxKeyDownEventArgs e)
    {
      // Stored because AfterCommitEdit runs after the editor has closed and has no key of its own
      // to check.
      this._freeColumnFieldsGrid_TextBox_KeyDown_Data = e.KeyData;
    }

    /// <summary>
    /// handle the text box key press on the grid.
    /// </summary>
    private void GridFreeColumnFields_TextBoxKeyPress(object sender, iGTextBoxKeyPressEventArgs e)
    {
      // Text columns accept any character. Their only limit is the maximum length checked in
      // BeforeCommitEdit.
      if (!this._IsNumeric)
      {
        return;
      }

      iGCell cell = this.GridFreeColumnFields.Cells[e.RowIndex, e.ColIndex];
      iGTextBox textBox = this.GridFreeColumnFields.TextBox;

      // A numeric column accepts only control characters (such as backspace), digits, '.' and '-'.
      // Any other key is dropped by setting DoDefault to false.
      if (!char.IsControl(e.KeyChar) &&
          !char.IsDigit(e.KeyChar) &&
          e.KeyChar != '.' &&
          e.KeyChar != '-')
      {
        e.DoDefault = false;
      }

      // When all of the text is selected, the next key replaces it, so the "already contains"
      // checks below do not apply. With "1.5" fully selected, '.' is accepted; with only a caret
      // in "1.5", a second '.' is blocked.
      bool isSelectedAllText = textBox.SelectionLength == textBox.Text.Length;
      if (e.KeyChar == '.' && textBox.Text.Contains(".") && !isSelectedAllText)
      {
        e.DoDefault = false;
      }

      // A minus sign is accepted only into empty or fully selected text, and never when the text
      // already has one. With "" it is accepted; with "12" and the caret at position 0 it is still
      // blocked, because the caret position is not checked.
      if (e.KeyChar == '-')
      {
        if (textBox.Text.Contains("-") || textBox.Text.Length > 0 && !isSelectedAllText)
        {
          e.DoDefault = false;
        }
      }
    }

    /// <summary>
    /// handle the change in vscrollbar visiblity in the grid.
    /// </summary>
    private void GridFreeColumnFields_VScrollBarVisibleChanged(object sender, EventArgs e)
    {
      // The company column takes whatever width the other columns leave. For example, with the
      // grid 804 wide and a 17-pixel scroll bar visible: 804 − 17 − 180 − 120 − 35 − 35 = 417.
      // When the scroll bar hides, the company column widens by the scroll bar's width.
      int newWidth = this.GridFreeColumnFields.Width;
      if (this.GridFreeColumnFields.VScrollBar.Visible)
      {
        newWidth -= this.GridFreeColumnFields.VScrollBar.Width;
      }
      newWidth -= this.GridFreeColumnFields.Cols[0].Width;
      newWidth -= this.GridFreeColumnFields.Cols[2].Width;
      newWidth -= this.GridFreeColumnFields.Cols[3].Width;
      newWidth -= this.GridFreeColumnFields.Cols[4].Width;
      this.GridFreeColumnFields.Cols[1].Width = newWidth;
    }

    /// <summary>
    /// handle the grid CustomDrawCellForeground event.
    /// </summary>
    private void GridFreeColumnFields_CustomDrawCellForeground(object sender,
      iGCustomDrawCellEventArgs e)
    {
      // In the value column, the cell's Value is drawn as text, or the translated N/A when Value
      // is null. The text uses the theme color captured in the constructor and the column font,
      // does not wrap, and runs right to left in Arabic mode.
      iGCell cell = this.GridFreeColumnFields.Cells[e.RowIndex, e.ColIndex];
      if (cell.ColKey == GridFreeColumnFields_Field_ColKey)
      {
        string drawString = ConversionUtils.ToString(cell.Value ?? this._NA_Text);
        Rectangle gridCellBounds = cell.Bounds;

        var stringFormat = StringFormatUtil.GetStringFormat(
          StringFormatUtil.StringFormatType.LeftCenter,
          StringAlignment.Center,
          StringAlignment.Center,
          GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);
        using (var foreColor = new SolidBrush(this._freeColumnFieldsGrid_NA_Cell_ForeColor))
        {
          TextUtils.DrawString(e.Graphics, drawString, this.GridFreeColumnFields.GetColumnFont(e.RowIndex, e.ColIndex, false),
            foreColor, gridCellBounds, stringFormat, false);
        }
      }
      else
      {
        // Any custom-drawn column other than the value column gets an image: "EditCol" gets the
        // edit image and every other column the delete image. The image is centred: a 35-wide cell
        // with a 16-wide image gives an offset of (35 − 16) / 2 = 9 with integer division.
        Image cellImage = cell.ColKey == "EditCol" ? ObtaRia.Main.CurrentTheme.EditImage : ObtaRia.Main.CurrentTheme.DeleteImage;
        Rectangle cellImageBounds = new Rectangle(
          cell.Bounds.X + (cell.Bounds.Width - cellImage.Width) / 2,
          cell.Bounds.Y + (cell.Bounds.Height - cellImage.Height) / 2,
          cellImage.Width, cellImage.Height);
        cellImageBounds = DrawingUtils.rtl(this.RightToLeft == RightToLeft.Yes, cellImageBounds, e.Bounds);

        // Draws the image at its own size, clipped to the computed rectangle.
        e.Graphics.DrawImageUnscaledAndClipped(cellImage, cellImageBounds);
      }
    }

    /// <summary>
    /// handle the mouse double click event of the free column fields grid
    /// </summary>
    private void GridFreeColumnFieldsOnMouseDoubleClick(object sender, MouseEventArgs e)
    {
      // Double-clicks on the header are ignored.
      iGHdrRow header = this.GridFreeColumnFields.Header.Rows.FromY(e.Y);
      if (header != null)
      {
        return;
      }

      iGCell cell = this.GridFreeColumnFields.Cells.FromPoint(e.X, e.Y);
      if (cell == null)
      {
        return;
      }

      // The edit and delete columns are left to the single-click handler, so a double-click there
      // does not start a second action.
      if (cell.ColKey.Equals("DeleteCol") ||
          cell.ColKey.Equals("EditCol"))
      {
        return;
      }
      // A double-click anywhere else in a row opens the value editor of that row.
      this.GridFreeColumnFields.CurCell = GridFreeColumnFields.Rows[cell.RowIndex].Cells[GridFreeColumnFields_Field_ColKey];
      this.GridFreeColumnFields.RequestEditCurCell();
    }

    /// <summary>
    /// handle the mouse click event in the free column free when selecting delete.
    /// </summary>
    private void GridFreeColumnFields_MouseClick(object sender, MouseEventArgs e)
    {
      // Clicks on the header or outside every cell do nothing.
      iGHdrRow header = this.GridFreeColumnFields.Header.Rows.FromY(e.Y);
      if (header != null)
      {
        return;
      }
      iGCell cell = this.GridFreeColumnFields.Cells.FromPoint(e.X, e.Y);
      if (cell == null)
      {
        return;
      }

      if (cell.ColKey.Equals("DeleteCol"))
      {
        // Clearing both Value and AuxValue removes the company from GetCurrentFreeColumnFields and
        // shows N/A again. The grid is then sorted again so the row's position reflects its now
        // empty value.
        this.GridFreeColumnFields.Rows[cell.RowIndex].Cells[GridFreeColumnFields_Field_ColKey].Value = null;
        this.GridFreeColumnFields.Rows[cell.RowIndex].Cells[GridFreeColumnFields_Field_ColKey].AuxValue = null;
        SortFreeColumnFields();
      }
      else if (cell.ColKey.Equals("EditCol"))
      {
        // The edit column opens the row's value editor, just as a double-click or a digit key
        // does.
        this.GridFreeColumnFields.CurCell = GridFreeColumnFields.Rows[cell.RowIndex].Cells[GridFreeColumnFields_Field_ColKey];
        this.GridFreeColumnFields.RequestEditCurCell();
      }
    }

    #region "Grid cells"
    /// <summary>
    /// handle the grid cells dynamic formatting.
    /// </summary>
    private void GridFreeColumnFields_CellDynamicFormatting(object sender,
      iGCellDynamicFormattingEventArgs e)
    {
      // Stripe colors follow the row's position on screen, not its index in the collection. This
      // keeps them alternating when the filters hide rows or the grid is sorted.
      int rowIndex = GetVisibleRowIndex(e.RowIndex);
      e.BackColor = ((rowIndex % 2) != 0)
        ? ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor2
        : ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor1;
    }

    /// <summary>
    /// handle the grid AfterCommitEdit event.
    /// </summary>
    private void GridFreeColumnFields_AfterCommitEdit(object sender, iGAfterCommitEditEventArgs e)
    {
      // Copies the committed Value into AuxValue. AuxValue is the field's stored value, read by
      // GetCurrentFreeColumnFields and cleared by ResetGridValues, while Value is what gets drawn.
      iGCell cell = this.GridFreeColumnFields.Cells[e.RowIndex, e.ColIndex];
      cell.AuxValue = cell.Value;

      // When Return or Tab ended the edit, editing moves on to the value cell of the next row in
      // collection order. On the last row it stops.
      if (this._freeColumnFieldsGrid_TextBox_KeyDown_Data == Keys.Return ||
          this._freeColumnFieldsGrid_TextBox_KeyDown_Data == Keys.Tab)
      {
        if (e.RowIndex < this.GridFreeColumnFields.Rows.Count - 1)
        {
          this.GridFreeColumnFields.CurCell = GridFreeColumnFields.Rows[e.RowIndex + 1].Cells[GridFreeColumnFields_Field_ColKey];
          this.GridFreeColumnFields.RequestEditCurCell();
        }
      }
      // Reset so that a later commit ended by the mouse or the focus does not also move on to the
      // next row.
      this._freeColumnFieldsGrid_TextBox_KeyDown_Data = Keys.None;
      // Sorts again after every commit. When no other criteria exist, the sort is by the value
      // column in descending order.
      SortFreeColumnFields();
    }

    /// <summary>
    /// handle the grid BeforeCommitEdit.
    /// </summary>
    private void GridFreeColumnFields_BeforeCommitEdit(object sender,
      iGBeforeCommitEditEventArgs e)
    {
      iGCell cell = this.GridFreeColumnFields.Cells[e.RowIndex, e.ColIndex];
      // The new value is turned into a string once, and every check below compares or measures
      // that string.
      string textContent = ConversionUtils.ToString(e.NewValue);
      // Committing the N/A text itself is cancelled without a message, so the cell keeps its
      // previous value.
      if (textContent.Equals(TcTextTranslation.ArabizingFormText("N/A", 65)))
      {
        this._freeColumnFieldsGrid_TextBox_KeyDown_Data = Keys.None;
        e.Result = iGEditResult.Cancel;
        return;
      }

      // An empty value is rejected with a message, so editing cannot clear a value. The delete
      // column and the Remove Value menu item are the ways to clear one.
      if (string.IsNullOrEmpty(textContent))
      {
        MessageBoxService.ShowMessageBox(
          new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Invalid Value", 0), "",
            TcTextTranslation.ArabizingFormText("Not a valid value", 42)), TcAppSharedMethods.MainForm);
        this._freeColumnFieldsGrid_TextBox_KeyDown_Data = Keys.None;
        e.Result = iGEditResult.Cancel;
        return;
      }
      // In a numeric column, the text must parse through ConversionUtils.TryParseDouble, or the
      // edit is cancelled with a message.
      if (this._IsNumeric)
      {
        double doubleValue = 0;
        if (!ConversionUtils.TryParseDouble(textContent, out doubleValue))
        {
          MessageBoxService.ShowMessageBox(
            new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Numeric Error", 0), "",
              TcTextTranslation.ArabizingFormText("Not a numeric value", 42)), TcAppSharedMethods.MainForm);
          this._freeColumnFieldsGrid_TextBox_KeyDown_Data = Keys.None;
          e.Result = iGEditResult.Cancel;
          return;
        }
      }
      else
      {
        // In a text column, the only check is the maximum length from FreeColumnsService, and the
        // message shows that limit.
        if (textContent.Length > FreeColumnsService.Instance.FieldValueMaximumCharacterLength)
        {
          MessageBoxService.ShowMessageBox(
            new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Test Length Error", 0), "",
              string.Format(TcTextTranslation.ArabizingFormText("The maximum length is ({0}", 69),
                FreeColumnsService.Instance.FieldValueMaximumCharacterLength)), TcAppSharedMethods.MainForm);
          this._freeColumnFieldsGrid_TextBox_KeyDown_Data = Keys.None;
          e.Result = iGEditResult.Cancel;
          return;
        }
      }
    }
    #endregion

    #region "free columns properties event handlers"
    /// <summary>
    /// handle the checked change on the "addConditionalFormat" checkbox.
    /// </summary>
    private void ChkAddConditionalFormat_CheckedChanged(object sender, EventArgs e)
    {
      // The combo is usable only while the checkbox is both enabled and checked.
      // LoadAvailableConditionalFormats disables the checkbox when there are no formats, and
      // LoadFreeColumnInfo disables it for text columns.
      this.comboConditionalFormat.Enabled = this.chkAddConditionalFormat.Enabled &&
                                            this.chkAddConditionalFormat.Checked;
    }

    /// <summary>
    /// handle the click event on the add or edit conditional format button.
    /// </summary>
    private void BtnAddConditionFormat_Click(object sender, EventArgs e)
    {
      // Opens the dialog modally with this control as owner, passing false to its constructor.
      AddNewConditionalFormattingDialog dialogForm = new AddNewConditionalFormattingDialog(false);

      dialogForm.ShowDialog(this);

      // Only DialogResult.Yes counts as a new format. The list is reloaded so the new ID is
      // present, then that ID is selected, which also checks the checkbox. Any other result leaves
      // the list and the selection as they were.
      if (dialogForm.DialogResult == DialogResult.Yes)
      {
        string conditionalFormatID = dialogForm.ConditionalFormatID;

        LoadAvailableConditionalFormats();

        // select the conditional format id.
        SelectConditionalFormat(conditionalFormatID);
      }
    }
    #endregion

    #region "filter event handlers"
    /// <summary>
    /// handle the click event on the cancel search button.
    /// </summary>
    private void BtnCancelSearch_Click(object sender, EventArgs e)
    {
      // Setting the text raises TextChanged, which reruns LoadCompanies and disables this button
      // again.
      this.txtSearch_TextBox.Text = string.Empty;
    }

    /// <summary>
    /// handle the selected index change for the available markets conbobox.
    /// </summary>
    private void ComboMarkets_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The sector combo is rebuilt for the market held in the selected item's ItemValue. The
      // search is then cleared and the companies reloaded.
      ExtendedComboBoxItem marketItem = (ExtendedComboBoxItem)this.comboMarkets.SelectedItem;

      // fill the market sectors combobox.
      FillMarketSectors(marketItem.ItemValue);

      // clear the search text.
      this.txtSearch_TextBox.Text = "";

      // load relevent companies.
      LoadCompanies();

      // Sorts again after the market's rows have been shown.
      this.SortFreeColumnFields();
    }

    /// <summary>
    /// handle the selected index change for the available markets sectors conbobox.
    /// </summary>
    private void ComboSectors_SelectedIndexChanged(object sender, EventArgs e)
    {
      // clear the search text.
      this.txtSearch_TextBox.Text = "";

      // load the companies.
      LoadCompanies();

      // LoadCompanies may have run twice by now: clearing a non-empty search box already runs it
      // through TextChanged, and the explicit call covers a box that was already empty. The grid
      // is then sorted again.
      this.SortFreeColumnFields();
    }
    #endregion
    #endregion

    #region "Context menu event handlers"
    /// <summary>
    /// handle the click on the edit field context menu item.
    /// </summary>
    private void ContextMenu_EditField_Click(object sender, EventArgs e)
    {
      // Uses the row under the mouse location. ContextMenu_Opening has already cancelled the menu
      // when no row was there.
      iGRow row = this.GridFreeColumnFields.Rows.FromY(this.GridFreeColumnFields.MouseLocation.Y);
      this.GridFreeColumnFields.CurCell = this.GridFreeColumnFields.Rows[row.Index].Cells[GridFreeColumnFields_Field_ColKey];
      this.GridFreeColumnFields.RequestEditCurCell();
    }

    /// <summary>
    /// handle the click on the remove field context menu item.
    /// </summary>
    private void ContextMenu_RemoveField_Click(object sender, EventArgs e)
    {
      iGRow row = this.GridFreeColumnFields.Rows.FromY(this.GridFreeColumnFields.MouseLocation.Y);
      // Clearing both Value and AuxValue removes the company from the saved fields. The grid is
      // then sorted again, as the delete column does.
      row.Cells[GridFreeColumnFields_Field_ColKey].Value = null;
      row.Cells[GridFreeColumnFields_Field_ColKey].AuxValue = null;
      SortFreeColumnFields();
    }

    /// <summary>
    /// handle the opening of the grid context menu.
    /// </summary>
    private void ContextMenu_Opening(object sender, CancelEventArgs e)
    {
      // The menu opens only over a data cell of a row. It is cancelled when there is no row or
      // column under the mouse, or when the column is the edit or delete column.
      iGRow row = this.GridFreeColumnFields.Rows.FromY(this.GridFreeColumnFields.MouseLocation.Y);
      iGCol col = this.GridFreeColumnFields.Cols.FromX(this.GridFreeColumnFields.MouseLocation.X);

      if (row == null)
      {
        e.Cancel = true;
        return;
      }

      if (col == null)
      {
        e.Cancel = true;
        return;
      }

      // After these checks, the caption item shows the company name found from the full symbol
      // kept in the symbol cell's AuxValue. The cell's displayed Value holds the symbol without
      // its market abbreviation.
      if (col.Key == "DeleteCol" || col.Key == "EditCol")
      {
        e.Cancel = true;
        return;
      }

      // show the company name as the menu caption.
      this.miContextMenu_FieldCaption.ItemText =
        MarketsInfoService.Instance.GetCompanyName(ConversionUtils.ToString(row.Cells["SymbolCol"].AuxValue));
    }
    #endregion

    #region "Grid sorting"
    /// <summary>
    /// get the vasible row index.
    /// </summary>
    /// <param name="rowIndex">the row index</param>
    /// <returns>the visible row index.</returns>
    private int GetVisibleRowIndex(int rowIndex)
    {
      // The row's screen position is (scroll offset + row Y) / default row height − 1, using
      // integer division. For example, with an offset of 40, a Y of 60 and a height of 20: (40 +
      // 60) / 20 − 1 = 4, an even row. Only the parity of the result is used.
      return (this.GridFreeColumnFields.VScrollBar.Value + this.GridFreeColumnFields.Rows[rowIndex].Y) /
             this.GridFreeColumnFields.DefaultRow.Height - 1;
    }
    #endregion

    #region "free columns properties"
    /// <summary>
    /// init available conditional formats.
    /// </summary>
    private void LoadAvailableConditionalFormats()
    {
      // Layout is suspended while the items are rebuilt, and resumed at the end.
      this.comboConditionalFormat.SuspendLayout();

      // Rebuilds the list from the service on every call, so formats created in the dialog appear
      // afterwards.
      this.comboConditionalFormat.Items.Clear();

      // The checkbox stays disabled unless at least one format is found.
      this.chkAddConditionalFormat.Enabled = false;
      foreach (ConditionalFormattingInfo conditionalFormatInfo in ConditionalFormattingService.Instance
      .GetAllConditionalFormats(true))
      {
        this.comboConditionalFormat.Items.Add(
          new ExtendedComboBoxItem(conditionalFormatInfo.ID, conditionalFormatInfo.Name));
      }
      // When formats exist, the first one is selected without raising the combo's events.
      if (this.comboConditionalFormat.Items.Count > 0)
      {
        this.chkAddConditionalFormat.Enabled = true;
        this.comboConditionalFormat.Enabled = true;
        this.comboConditionalFormat.SelectedIndexWithoutEvetns = 0;
      }
      // The final enabled state of the combo depends only on the checkbox being both enabled and
      // checked, whatever was set just above. So the combo stays disabled while the checkbox is
      // unchecked.
      this.comboConditionalFormat.Enabled = this.chkAddConditionalFormat.Enabled &&
                                            this.chkAddConditionalFormat.Checked;

      this.comboConditionalFormat.ResumeLayout();
    }

    /// <summary>
    /// init available markets.
    /// </summary>
    private void FillAvailableMarkets()
    {
      // Each item carries the market abbreviation as its value and the market name as its text.
      // LoadCompanies and FillMarketSectors both read that abbreviation.
      this.comboMarkets.Items.Clear();

      List<MarketRowInfo> availableMarkets = WatchlistsService.Instance.GetAllMarkets();
      foreach (MarketRowInfo market in availableMarkets)
      {
        string marketAbrv = market.Abrv;
        string marketName = market.Name;
        this.comboMarkets.Items.Add(new ExtendedComboBoxItem(marketAbrv, marketName));
      }
      // The first market is selected only when there is one. This uses SelectedIndex, unlike the
      // sector combo, which is set through SelectedIndexWithoutEvetns.
      if (availableMarkets.Count > 0)
      {
        this.comboMarkets.SelectedIndex = 0;
      }
    }

    /// <summary>
    /// set the sector list.
    /// </summary>
    private void FillMarketSectors(string marketAbrv)
    {
      // The sector list is rebuilt on every market change.
      this.comboSector.Items.Clear();

      // for world markets, add only the "All" item.
      if (marketAbrv == "WM")
      {
        // For "WM", the list holds only the "All" item with ID "-1", and the categories lookup is
        // skipped.
        this.comboSector.Items.Add(new ExtendedComboBoxItem("-1", TcTextTranslation.ArabizingFormText("All", 19)));

        return;
      }

      // The "All" item with ID "-1" always comes first, followed by one item per category of the
      // market (ID as value, name as text).
      this.comboSector.Items.Add(new ExtendedComboBoxItem("-1", TcTextTranslation.ArabizingFormText("All", 19)));

      foreach (CategoryRowInfo category in MarketsInfoService.Instance.GetMarketCategories(marketAbrv))
      {
        string categoryId = category.ID;
        string categoryDefaultLanguageName = category.Name;
        this.comboSector.Items.Add(new ExtendedComboBoxItem(categoryId, categoryDefaultLanguageName));
      }
      // The first item is selected without raising events, so ComboSectors_SelectedIndexChanged
      // does not run while the list is being refilled.
      this.comboSector.SelectedIndexWithoutEvetns = 0;
    }
    #endregion
    #region "free columns fields"
    /// <summary>
    /// fill the grid with all the companies.
    /// </summary>
    private void FillGridCompanies()
    {
      // Rows are created only here, one per company. Later filtering only changes row visibility.
      this.GridFreeColumnFields.Rows.Clear();

      List<CompanyRowInfo> companies =
        MarketsInfoService.Instance.GetAllCompaniesList();
      // The row count is set first and each row is then filled by its index.
      this.GridFreeColumnFields.Rows.Count = companies.Count;
      for (int rowIndex = 0; rowIndex < companies.Count; rowIndex++)
      {
        var rowInfo = companies[rowIndex];
        var row = this.GridFreeColumnFields.Rows[rowIndex];
        // The row key is the full symbol. LoadCompanies and LoadFreeColumnsFields find rows
        // through this key, and the keyboard handler moves the current cell through it.
        row.Key = rowInfo.Symbol;

        row.Tag = rowInfo.Name;

        // The symbol without its market abbreviation is displayed, and the full symbol is kept in
        // AuxValue for the company lookups.
        row.Cells["SymbolCol"].Value = rowInfo.SymbolWithoutAbrv;
        row.Cells["SymbolCol"].AuxValue = rowInfo.Symbol;

        row.Cells["CompanyCol"].Value = rowInfo.Name;

        row.Cells[GridFreeColumnFields_Field_ColKey].Value = null;
        row.Cells[GridFreeColumnFields_Field_ColKey].AuxValue = null;
      }
    }

    /// <summary>
    /// clears the values for the grid rows.
    /// </summary>
    private void ResetGridValues()
    {
      // Clears only rows that have a committed AuxValue. A row with a Value but a null AuxValue
      // keeps its Value.
      foreach (iGRow row in this.GridFreeColumnFields.Rows)
      {
        if (row.Cells[GridFreeColumnFields_Field_ColKey].AuxValue != null)
        {
          row.Cells[GridFreeColumnFields_Field_ColKey].Value = null;
          row.Cells[GridFreeColumnFields_Field_ColKey].AuxValue = null;
        }
      }
    }

    /// <summary>
    /// load the companies that are satisfy the selected filter.
    /// </summary>
    private void LoadCompanies()
    {
      // hide all rows.
      foreach (iGRow row in this.GridFreeColumnFields.Rows)
      {
        // Every row is hidden first, and only the rows that pass the filter below are shown again.
        row.Visible = false;
      }

      // init the selected market.
      string marketAbrv = ((ExtendedComboBoxItem)this.comboMarkets.SelectedItem).ItemValue;

      // init the selected sector.
      string marketCategoryId = ((ExtendedComboBoxItem)this.comboSector.SelectedItem).ItemValue;

      // load relevent companies.
      List<CompanyRowInfo> companyIdsList =
        WatchlistsService.Instance.GetWatchlist(marketAbrv).GetSector(marketCategoryId);

      // filter the list by the search text.
      string searchText = this.txtSearch_TextBox.Text;
      // A search applies only when the box holds real text rather than the placeholder. Matching
      // is a case-insensitive search for the text anywhere in "Symbol/Name". For symbol "ABC" and
      // name "Alpha Bank", "c/al" matches because the search spans the slash.
      if (!string.IsNullOrEmpty(searchText) && !searchText.Equals(this.txtSearch_TextBox.DefaultText))
      {
        List<CompanyRowInfo> filteredCompanies = new List<CompanyRowInfo>();

        // lookup for companies.
        foreach (CompanyRowInfo companyRowInfo in companyIdsList)
        {
          // make sure the filteredCompanies has maximum 100 records.
          if (filteredCompanies.Count >= 100)
          {
            // No more than 100 matches are kept, in the watchlist's order. Companies after the
            // hundredth match stay hidden.
            break;
          }

          // check is the search text is present.
          if ((companyRowInfo.Symbol + "/" + companyRowInfo.Name).IndexOf(searchText, StringComparison.OrdinalIgnoreCase) > -1)
          {
            filteredCompanies.Add(companyRowInfo);
          }
        }

        companyIdsList = filteredCompanies;
      }

      // show the companies according to the filter.
      foreach (CompanyRowInfo company in companyIdsList)
      {
        // Each company is found by its full symbol, the same key FillGridCompanies gives the rows.
        this.GridFreeColumnFields.Rows[company.Symbol].Visible = true;
      }

      // select the first row.
      if (!string.IsNullOrEmpty(this.txtSearch_TextBox.Text) && this.GridFreeColumnFields.Rows.Count > 0)
      {
        // When the search box holds any text, the row at index 0 of the collection is selected.
        this.GridFreeColumnFields.Rows[0].Selected = true;
      }
    }

    /// <summary>
    /// get the current free column fields.
    /// </summary>
    public Dictionary<string, FreeColumnFieldInfo> GetCurrentFreeColumnFields()
    {
      // A new dictionary is built on every call. Rows hidden by the filters are included, so
      // values entered under one market are kept when the filter changes.
      Dictionary<string, FreeColumnFieldInfo> freeColumnFields = new Dictionary<string, FreeColumnFieldInfo>();

      // init the fields dictionary.
      foreach (iGRow row in this.GridFreeColumnFields.Rows)
      {
        // Only committed values (a non-null AuxValue) become fields. A cell with only a Value is
        // skipped.
        if (row.Cells[GridFreeColumnFields_Field_ColKey].AuxValue != null)
        {
          FreeColumnFieldInfo freeColumnField = new FreeColumnFieldInfo();

          string symbol = ConversionUtils.ToString(row.Cells["SymbolCol"].AuxValue);
          // The company is looked up by the full symbol in the symbol cell's AuxValue. Symbols the
          // service does not resolve are skipped.
          CompanyRowInfo companyRowInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
          if (companyRowInfo != null)
          {
            freeColumnField.CompanyID = companyRowInfo.CompanyID;
            freeColumnField.Value = ConversionUtils.ToString(row.Cells[GridFreeColumnFields_Field_ColKey].AuxValue);

            // Fields are keyed by CompanyID. Dictionary.Add throws if two rows resolve to the same
            // CompanyID.
            freeColumnFields.Add(freeColumnField.CompanyID, freeColumnField);
          }
        }
      }

      return freeColumnFields;
    }

    /// <summary>
    /// try to save the free column fields.
    /// </summary>
    /// <param name="freeColumnID">the free column fields</param>
    /// <param name="freeColumnInfo">the free column info if succeed to save.</param>
    /// <returns>true/false</returns>
    public bool TrySaveFreeColumn(string freeColumnID, out FreeColumnInfo freeColumnInfo)
    {
      // freeColumnInfo stays null on every path that returns false. The checks below stop at the
      // first failure, show a message and return false.
      freeColumnInfo = null;

      // The caption is trimmed, so a name of only spaces counts as empty, and a valid name is
      // stored without its outer spaces.
      string freeColumnCaption = this.textBoxColumnName.Text.Trim();
      // Collected before the name checks, but only used by the field-count check and the result.
      Dictionary<string, FreeColumnFieldInfo> freeColumnFields = GetCurrentFreeColumnFields();

      // make sure the column name is not empty.
      if (string.IsNullOrEmpty(freeColumnCaption))
      {
        MessageBoxService.ShowMessageBox(
          new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Wrong Name!", 0), "",
            TcTextTranslation.ArabizingFormText("You have to enter a column name", 24)), TcAppSharedMethods.MainForm);
        return false;
      }

      // make sure the column name is valid.
      string validationMessage;
      // NameValidatorService decides whether the name is valid and supplies the message shown.
      if (!NameValidatorService.Instance.IsValidName(freeColumnCaption, out validationMessage))
      {
        MessageBoxService.ShowMessageBox(
          new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Wrong Name", 0), "", validationMessage), TcAppSharedMethods.MainForm);
        return false;
      }

      // validate the caption is not used.
      string errorMessage;
      // The column's own ID is passed along with the caption, and the service reports whether the
      // name is already in use by FreeColumnsService's columns.
      if (NameValidatorService.Instance.IsNameUsed(FreeColumnsService.Instance, freeColumnID, freeColumnCaption, out errorMessage))
      {
        MessageBoxService.ShowMessageBox(
        new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Name already exist!", 0), "", errorMessage),
        TcAppSharedMethods.MainForm);
        return false;
      }

      // make sure the free column has at least one field.
      if (freeColumnFields.Count == 0)
      {
        // The message for a numeric column differs from the one for a text column. In both cases
        // at least one committed value is required.
        string message = (this._IsNumeric)
        ? TcTextTranslation.ArabizingFormText("No fields were defined for this group", 34)
        : TcTextTranslation.ArabizingFormText(
        "You have to enter at least one non-empty company field in order to save this text field.", 72);

        MessageBoxService.ShowMessageBox(
          new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Warning!", 0), "", message),
          TcAppSharedMethods.MainForm);
        return false;
      }

      // init free column info.
      freeColumnInfo = new FreeColumnInfo();
      // This method only checks the input and builds the object. Nothing here writes it to
      // FreeColumnsService.
      freeColumnInfo.IsNumeric = this._IsNumeric;
      freeColumnInfo.Id = freeColumnID;
      freeColumnInfo.Caption = freeColumnCaption;
      freeColumnInfo.Fields = freeColumnFields;
      // A conditional format ID is set only while the checkbox is checked, taken from the combo's
      // selected item. Otherwise the property keeps its default.
      if (this.chkAddConditionalFormat.Checked)
      {
        freeColumnInfo.ConditionalFormatId = ((ExtendedComboBoxItem)this.comboConditionalFormat.SelectedItem).ItemValue;
      }

      return true;
    }

    /// <summary>
    /// init controls values using the free column info object.
    /// </summary>
    /// <param name="curFreeColumnInfo">the free column info</param>
    public void LoadFreeColumnInfo(FreeColumnInfo curFreeColumnInfo)
    {
      // if the curFreeColumnInfo is null. don't do anything.
      if (curFreeColumnInfo == null)
      {
        // A null column is ignored and the control keeps its current state.
        return;
      }

      // set the fields.
      this._IsNumeric = curFreeColumnInfo.IsNumeric;
      // Keeps a reference to the caller's dictionary, which LoadFreeColumnsFields reads below.
      this._freeColumnInfo_Fields = curFreeColumnInfo.Fields;

      // set the grid column caption.
      this.GridFreeColumnFields.Cols[2].Key = GridFreeColumnFields_Field_ColKey;
      // Column 2 was just re-keyed to the key for the new mode, so
      // GridFreeColumnFields_Field_ColKey finds it again. Its caption is set to match the mode.
      this.GridFreeColumnFields.Cols[2].Text = this._IsNumeric ? TcTextTranslation.ArabizingFormText("Value (%)", 10) : TcTextTranslation.ArabizingFormText("Text Value", 74);

      // set the free column name (caption).
      this.textBoxColumnName.Text = curFreeColumnInfo.Caption;

      // set the free column type.
      this.freeColumnType.comboFreeColumnDataType.SelectedIndex = (curFreeColumnInfo.IsNumeric) ? 0 : 1;

      // set the free column values label caption.
      this.lblValueFieldsCaption.Text = (this._IsNumeric)
      ? TcTextTranslation.ArabizingFormText("Please Define Value (in Percent) for Each Symbol in the Group", 58)
      : TcTextTranslation.ArabizingFormText("Please Insert a Value for each Symbol in the Group", 73);

      // unchecked the add conditional format checkbox (in default state).
      this.chkAddConditionalFormat.Checked = false;
      // Conditional formatting starts unchecked with the button enabled. The saved format, if any,
      // is selected again at the end.
      this.btnAddConditionFormat.Enabled = true;

      // load available conditional fromats.
      LoadAvailableConditionalFormats();
      // A text column offers no conditional formatting, so the checkbox, the combo and the button
      // are all disabled.
      if (!this._IsNumeric)
      {
        this.chkAddConditionalFormat.Enabled = false;
        this.comboConditionalFormat.Enabled = false;
        this.btnAddConditionFormat.Enabled = false;
      }

      // clear the grid sort.
      this._freeColumnFieldsGrid_SortPool_Object.SortGrid.SortObject.Clear();
      // clear past values.
      ResetGridValues();

      // load the available markets.
      FillAvailableMarkets();
      // load the companies that are satisfy the selected filter.
      LoadCompanies();

      // load saved free column fields.
      LoadFreeColumnsFields();

      // sort the grid fields
      SortFreeColumnFields();

      // select conditional fromat if exist.
      string conditionalFormatID = curFreeColumnInfo.ConditionalFormatId;
      // By now the grid has been rebuilt for this column: the sort cleared, old values reset,
      // markets refilled (the filter goes back to the first market), rows shown, saved values
      // loaded and sorted. The reset must come before the load, or values from a previously loaded
      // column would stay. SelectConditionalFormat repeats the existence check made below.
      if (string.IsNullOrEmpty(conditionalFormatID))
      {
        return;
      }

      // select the conditional format if exist.
      if (ConditionalFormattingService.Instance.IsConditionalFormatExist(conditionalFormatID))
      {
        SelectConditionalFormat(conditionalFormatID);
      }
    }

    /// <summary>
    /// load the saved free column fields into the grid.
    /// </summary>
    private void LoadFreeColumnsFields()
    {
      // check if the free column has defined fields.
      if (this._freeColumnInfo_Fields != null)
        // init the values.
      {
        // Each saved field is placed in the row of its company, found through CompanyID and then
        // the full symbol.
        foreach (var freeColumnInfoField in this._freeColumnInfo_Fields.Values)
        {
          var companyRowInfo = MarketsInfoService.Instance.GetCompanyInfoById(freeColumnInfoField.CompanyID);

          // Fields whose symbol has no row in the grid are skipped.
          if (this.GridFreeColumnFields.Rows.KeyExists(companyRowInfo.Symbol))
          {
            var fieldRow = this.GridFreeColumnFields.Rows[companyRowInfo.Symbol];
            // The value is written to both Value and AuxValue as a string, so it is drawn and also
            // counts as committed for GetCurrentFreeColumnFields.
            fieldRow.Cells[GridFreeColumnFields_Field_ColKey].Value = ConversionUtils.ToString(freeColumnInfoField.Value);
            fieldRow.Cells[GridFreeColumnFields_Field_ColKey].AuxValue = ConversionUtils.ToString(freeColumnInfoField.Value);
          }
        }

        // sort the fields after the dictionary has been updated.
        SortFreeColumnFields();
      }
    }

    /// <summary>
    /// reset the controls for new free column.
    /// </summary>
    public void ResetControlsProperties()
    {
      // Clears only the name, the search and the conditional format check. Clearing the search
      // reruns LoadCompanies through TextChanged. Grid values, the mode and the stored fields are
      // not touched.
      this.textBoxColumnName.Text = string.Empty;
      this.txtSearch_TextBox.Text = string.Empty;
      this.chkAddConditionalFormat.Checked = false;
    }

    /// <summary>
    /// sort the fields grid.
    /// </summary>
    private void SortFreeColumnFields()
    {
      // When the grid has no sort criteria, the value column is added in descending order.
      // Otherwise the existing criteria are kept.
      if (this.GridFreeColumnFields.SortObject.Count < 1)
      {
        this._freeColumnFieldsGrid_SortPool_Object.SortGrid.SortObject.Add(GridFreeColumnFields_Field_ColKey);
        this._freeColumnFieldsGrid_SortPool_Object.SortGrid.SortObject[0].SortOrder = iGSortOrder.Descending;
      }
      // Every caller sorts through this helper after changing values or visibility.
      _freeColumnFieldsGrid_SortPool_Object.SortGrid.Sort();
    }
    #endregion

    /// <summary>
    /// clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Only the components container is disposed here. base.Dispose disposes the child controls
      // in the Controls collection.
      if (disposing && this.components != null)
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the components container, sets font-based autoscaling and the 844 × 517 design size
    /// that UpdateLayout mirrors against.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Size = new Size(844, 517);
    }

    /// <summary>
    /// creates the controls: the headline, the column properties box (name, type and conditional
    /// format) and the column fields box (market, sector and search filters over the fields grid),
    /// with the loading panel over them.
    /// </summary>
    private void InitDesigner()
    {
      // Every child control is created first, then positioned, wired and added while layout is
      // suspended.
      this.panel_LoadingImage = new CustomLoadingPanel();
      this.headline_NewFreeColumnControl = new CustomHeadline();
      this.groupBoxColumnProperties = new CustomGroupBox();
      this.textBoxColumnName = new CustomTextBox();
      this.freeColumnType = new FreeColumnTypeControl();
      this.lblConditionalFormattingDecreasing = new CustomLabel();
      this.chkAddConditionalFormat = new CustomCheckBox();
      this.comboConditionalFormat = new CustomComboBox();
      this.btnAddConditionFormat = new CustomButton();
      this.groupBoxColumnFields = new CustomGroupBox();
      this.lblFilter_CompanySector = new CustomLabel();
      this.comboMarkets = new CustomComboBox();
      this.lblFilter_MarketSector = new CustomLabel();
      this.comboSector = new CustomComboBox();
      this.lblFilter_SearchCompany = new CustomLabel();
      this.txtSearch_TextBox = new CustomTextBox();
      this.btnCancelSearch_TextBox = new CustomButton();
      this.lblValueFieldsCaption = new CustomLabel();
      this.panelColumnFields = new Panel();
      this.GridFreeColumnFields = new CustomGrid();
      ((ISupportInitialize)this.GridFreeColumnFields).BeginInit();
      // Each SuspendLayout here, and the grid's BeginInit, is matched at the end of the method.
      this.groupBoxColumnProperties.SuspendLayout();
      this.groupBoxColumnFields.SuspendLayout();
      this.panelColumnFields.SuspendLayout();
      this.SuspendLayout();

      // Docked to fill the whole control so that, when shown, it covers everything below it.
      this.panel_LoadingImage.Dock = DockStyle.Fill;

      this.headline_NewFreeColumnControl.Location = new Point(0, 0);
      this.headline_NewFreeColumnControl.Size = new Size(844, 30);

      // column properties: name and type, then the conditional format.
      this.groupBoxColumnProperties.Location = new Point(10, 35);
      // Child positions are relative to the box. UpdateLayout mirrors them against the box width
      // in Arabic mode.
      this.groupBoxColumnProperties.Size = new Size(824, 90);
      this.textBoxColumnName.Location = new Point(10, 22);
      this.textBoxColumnName.Size = new Size(250, 23);
      this.freeColumnType.Location = new Point(280, 22);
      this.freeColumnType.Size = new Size(270, 25);
      this.lblConditionalFormattingDecreasing.BackColor = Color.Transparent;
      this.lblConditionalFormattingDecreasing.Location = new Point(10, 57);
      this.lblConditionalFormattingDecreasing.Size = new Size(150, 20);
      this.chkAddConditionalFormat.Location = new Point(170, 55);
      this.chkAddConditionalFormat.Size = new Size(200, 22);
      // Wired here, so the checkbox changes made later by SelectConditionalFormat,
      // LoadFreeColumnInfo and ResetControlsProperties update the combo's enabled state.
      this.chkAddConditionalFormat.CheckedChanged += this.ChkAddConditionalFormat_CheckedChanged;
      this.comboConditionalFormat.Location = new Point(380, 53);
      this.comboConditionalFormat.Size = new Size(200, 23);
      this.btnAddConditionFormat.Location = new Point(590, 52);
      this.btnAddConditionFormat.Size = new Size(80, 25);
      this.btnAddConditionFormat.Click += this.BtnAddConditionFormat_Click;
      this.groupBoxColumnProperties.Controls.Add(this.textBoxColumnName);
      this.groupBoxColumnProperties.Controls.Add(this.freeColumnType);
      this.groupBoxColumnProperties.Controls.Add(this.lblConditionalFormattingDecreasing);
      this.groupBoxColumnProperties.Controls.Add(this.chkAddConditionalFormat);
      this.groupBoxColumnProperties.Controls.Add(this.comboConditionalFormat);
      this.groupBoxColumnProperties.Controls.Add(this.btnAddConditionFormat);

      // column fields: the filters, then the grid of the symbols' values.
      this.groupBoxColumnFields.Location = new Point(10, 130);
      // The fields box takes the rest of the height under the properties box: 130 + 377 = 507,
      // which leaves 10 pixels of the 517-high control.
      this.groupBoxColumnFields.Size = new Size(824, 377);
      this.lblFilter_CompanySector.BackColor = Color.Transparent;
      this.lblFilter_CompanySector.Location = new Point(10, 22);
      this.lblFilter_CompanySector.Size = new Size(200, 20);
      this.comboMarkets.Location = new Point(215, 20);
      this.comboMarkets.Size = new Size(180, 23);
      // Wired before the constructor fills the combo, so a selection made by FillAvailableMarkets
      // can reach ComboMarkets_SelectedIndexChanged.
      this.comboMarkets.ComboBox_SelectedIndexChanged += this.ComboMarkets_SelectedIndexChanged;
      this.lblFilter_MarketSector.BackColor = Color.Transparent;
      this.lblFilter_MarketSector.Location = new Point(410, 22);
      this.lblFilter_MarketSector.Size = new Size(200, 20);
      this.comboSector.Location = new Point(615, 20);
      this.comboSector.Size = new Size(180, 23);
      this.comboSector.ComboBox_SelectedIndexChanged += this.ComboSectors_SelectedIndexChanged;
      this.lblFilter_SearchCompany.BackColor = Color.Transparent;
      this.lblFilter_SearchCompany.Location = new Point(10, 52);
      this.lblFilter_SearchCompany.Size = new Size(200, 20);
      this.txtSearch_TextBox.Location = new Point(215, 50);
      this.txtSearch_TextBox.Size = new Size(300, 23);
      // Wired before the constructor sets the text, so every later text change, including those
      // from BtnCancelSearch_Click and ResetControlsProperties, reruns the filter.
      this.txtSearch_TextBox.TextChanged += this.TxtSearch_TextBox_TextChanged;
      this.btnCancelSearch_TextBox.Location = new Point(525, 49);
      this.btnCancelSearch_TextBox.Size = new Size(110, 25);
      this.btnCancelSearch_TextBox.Click += this.BtnCancelSearch_Click;
      this.lblValueFieldsCaption.BackColor = Color.Transparent;
      this.lblValueFieldsCaption.Location = new Point(10, 80);
      this.lblValueFieldsCaption.Size = new Size(780, 20);
      this.panelColumnFields.Location = new Point(10, 105);
      this.panelColumnFields.Size = new Size(804, 262);
      // Filling the panel makes the grid's width 804 here.
      // GridFreeColumnFields_VScrollBarVisibleChanged starts from that width.
      this.GridFreeColumnFields.Dock = DockStyle.Fill;
      this.GridFreeColumnFields.RowHeader.Visible = false;
      // Together these grid handlers provide editing by key, click and double-click, input
      // filtering, checking and committing values, custom drawing, row striping and the company
      // column's width.
      this.GridFreeColumnFields.KeyPress += this.GridFreeColumnFields_KeyPress;
      this.GridFreeColumnFields.TextBoxKeyDown += this.GridFreeColumnFields_TextBoxKeyDown;
      this.GridFreeColumnFields.TextBoxKeyPress += this.GridFreeColumnFields_TextBoxKeyPress;
      this.GridFreeColumnFields.VScrollBarVisibleChanged += this.GridFreeColumnFields_VScrollBarVisibleChanged;
      this.GridFreeColumnFields.CustomDrawCellForeground += this.GridFreeColumnFields_CustomDrawCellForeground;
      this.GridFreeColumnFields.MouseDoubleClick += this.GridFreeColumnFieldsOnMouseDoubleClick;
      this.GridFreeColumnFields.MouseClick += this.GridFreeColumnFields_MouseClick;
      this.GridFreeColumnFields.CellDynamicFormatting += this.GridFreeColumnFields_CellDynamicFormatting;
      this.GridFreeColumnFields.BeforeCommitEdit += this.GridFreeColumnFields_BeforeCommitEdit;
      this.GridFreeColumnFields.AfterCommitEdit += this.GridFreeColumnFields_AfterCommitEdit;
      this.panelColumnFields.Controls.Add(this.GridFreeColumnFields);
      this.groupBoxColumnFields.Controls.Add(this.lblFilter_CompanySector);
      this.groupBoxColumnFields.Controls.Add(this.comboMarkets);
      this.groupBoxColumnFields.Controls.Add(this.lblFilter_MarketSector);
      this.groupBoxColumnFields.Controls.Add(this.comboSector);
      this.groupBoxColumnFields.Controls.Add(this.lblFilter_SearchCompany);
      this.groupBoxColumnFields.Controls.Add(this.txtSearch_TextBox);
      this.groupBoxColumnFields.Controls.Add(this.btnCancelSearch_TextBox);
      this.groupBoxColumnFields.Controls.Add(this.lblValueFieldsCaption);
      this.groupBoxColumnFields.Controls.Add(this.panelColumnFields);

      // Added first, the loading panel is first in the Controls collection and therefore on top,
      // so when shown it covers the headline and both boxes.
      this.Controls.Add(this.panel_LoadingImage);
      this.Controls.Add(this.headline_NewFreeColumnControl);
      this.Controls.Add(this.groupBoxColumnProperties);
      this.Controls.Add(this.groupBoxColumnFields);
      ((ISupportInitialize)this.GridFreeColumnFields).EndInit();
      // Layout resumes from the innermost container outward, without forcing an immediate layout
      // pass.
      this.panelColumnFields.ResumeLayout(false);
      this.groupBoxColumnFields.ResumeLayout(false);
      this.groupBoxColumnProperties.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
