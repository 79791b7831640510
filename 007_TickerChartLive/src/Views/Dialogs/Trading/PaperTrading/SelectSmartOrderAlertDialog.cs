/*
 * Shows a dialog where the user picks one of their alerts that can back a smart order, and returns
 * its ID through AlertId. The constructor throws when SmartOrdersService reports no such alerts.
 * Otherwise it builds and wires the controls, applies right-to-left mirroring and translated
 * texts, and fills the two combo boxes, alert type first and company second. A change in either
 * combo refills the grid through FillComboAlert, which lists the selected company's allowed alerts
 * filtered by the chosen type and keys each row by alert ID. A double-click on a data row, or the
 * OK button while a row is selected, copies that key into AlertId and sets DialogResult.OK.
 */
using Common;
using Common.ServerLogger;
using System;
using System.ComponentModel;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.CustomGridControl;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.SmartOrder;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using ObtaRia;
using EvteRio.Windows.iGridLib;

namespace TickerChartLive.Views.Dialogs.Trading.PaperTrading
{
    /// <summary>
    /// Dialog for choosing one alert; callers should read AlertId only after a modal show returns
    /// DialogResult.OK.
    /// </summary>
    public class SelectSmartOrderAlertDialog : FenvoVo.CustomControls.CustomDialogBox
    {
        internal CustomHeadline lblHeader;
        internal CustomLabel lblCompany;
        internal CustomComboBox cmboCompany;
        internal CustomLabel lblAlertType;
        internal CustomComboBox cmboAlertType;
        internal CustomHeadline lbl_Alert_List_Result;
        internal CustomLabel lblAllowedAlerts;
        /// <summary>
        /// Grid of alerts for the selected company and type; FillComboAlert sets each data row's
        /// key to the alert ID, and that key becomes AlertId.
        /// </summary>
        internal CustomGrid CustomIGrid;
        internal CustomButton btnOk;
        /// <summary>
        /// Container created in InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Stays null, the default for a string property, until a double-click or the OK button
        /// stores the key of the chosen row.
        /// </summary>
        public string AlertId { get; private set; }

        public SelectSmartOrderAlertDialog()
        {
            // The check runs before any control exists, so a user without qualifying alerts gets
            // an exception instead of an empty dialog.
            if (!SmartOrdersService.Instance.UserHaveAlertsThatAllowsSmartOrder())
            {
                throw new Exception("User does not have alerts that allow smart orders.");
            }
            InitializeComponent();
            InitDesigner();

            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;

            // The order matters: InitDesigner must set the base positions before UpdateLayout
            // mirrors them, and SetControlsProperties must create the grid columns before any fill
            // writes cells by column key.
            SetControlsDirection();
            SetControlsText();
            SetControlsProperties();
            UpdateLayout();

            // Alert types are filled before companies because selecting a company can set
            // cmboAlertType.SelectedIndex to 0, which needs the items to exist already.
            FillComboAlertType();
            // FillComboCompany selects the first company, and cmboCompany_SelectedIndexChanged
            // then causes the first grid fill.
            FillComboCompany();
        }

        #region "Event Handlers"

        /// <summary>
        /// Gets one grid refill per company change. On the first change no alert type is selected
        /// yet, so it selects index 0 ("ALL") and lets cmboAlertType_SelectedIndexChanged do the
        /// fill. Later changes call FillComboAlert directly.
        /// </summary>
        private void cmboCompany_SelectedIndexChanged(object sender, EventArgs e)
        {
            var symbol = ((ExtendedComboBoxItem)cmboCompany.SelectedItem).ItemValue;
            if (cmboAlertType.SelectedIndex == -1)
            {
                cmboAlertType.SelectedIndex = 0;
            }
            else
            {
                FillComboAlert(symbol);
            }
        }

        /// <summary>
        /// Refills the grid for the currently selected company with the newly chosen type; it needs
        /// a company to be selected when it runs.
        /// </summary>
        private void cmboAlertType_SelectedIndexChanged(object sender, EventArgs e)
        {
            var symbol = ((ExtendedComboBoxItem)cmboCompany.SelectedItem).ItemValue;
            FillComboAlert(symbol);
        }

        /// <summary>
        /// Chooses an alert by double-click. Clicks on the column header, on empty space or on the
        /// placeholder row are ignored, and any exception is logged instead of thrown.
        /// </summary>
        private void CustomIGrid_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (CustomIGrid.Header.Rows.FromY(e.Y) != null)
                {
                    return;
                }
                var mouseGridCell = CustomIGrid.Cells.FromPoint(e.X, e.Y);
                // A null cell means the click fell below the last row or outside any cell. The
                // placeholder text row is never returned as an alert.
                if (mouseGridCell == null || mouseGridCell.Row.Type == iGRowType.TextRow)
                {
                    return;
                }
                
                // The row key is the alert ID that FillComboAlert assigned.
                AlertId = mouseGridCell.RowKey;
                // Setting DialogResult on a form shown with ShowDialog ends the modal loop, so
                // this both chooses the alert and closes the dialog.
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Paints rows in alternating colours from the application's grid settings. Even row
        /// indexes get DefaultColumnColor1 and odd ones get DefaultColumnColor2, so row 0 uses
        /// Color1 and row 1 uses Color2. All rows use the same font colour.
        /// </summary>
        private void CustomIGrid_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                var dataCell = CustomIGrid.Cells[e.RowIndex, e.ColIndex];

                e.BackColor = e.RowIndex % 2 != 0 
                    ? ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2 
                    : ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
                e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Keeps OK enabled only while at least one row is selected, which btnOk_Click relies on
        /// when it reads SelectedRows[0].
        /// </summary>
        private void CustomIGrid_CurRowChanged(object sender, EventArgs eventArgs)
        {
            // InitDesigner attaches this handler before it creates btnOk, so a row change raised
            // in between would find btnOk still null.
            if (btnOk == null || CustomIGrid == null)
            {
                return;
            }

            if (CustomIGrid.SelectedRows == null || CustomIGrid.SelectedRows.Count < 1)
            {
                btnOk.Enabled = false;
                return;
            }

            btnOk.Enabled = true;
        }

        /// <summary>
        /// Takes the first selected row's key as the alert ID. The placeholder text row is not
        /// selectable, so the button's enabled state means a real alert row is selected.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs eventArgs)
        {
            AlertId = CustomIGrid.SelectedRows[0].Key;
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// Creates the controls and attaches their event handlers, then sets fixed positions and
        /// sizes in pixels for the left-to-right layout. UpdateLayout later mirrors these positions
        /// for Arabic.
        /// </summary>
        private void InitDesigner()
        {
            lblHeader = new CustomHeadline();
            lblCompany = new CustomLabel();
            cmboCompany = new CustomComboBox();
            cmboCompany.ComboBox_SelectedIndexChanged += cmboCompany_SelectedIndexChanged;
            lblAlertType = new CustomLabel();
            cmboAlertType = new CustomComboBox();
            cmboAlertType.ComboBox_SelectedIndexChanged += cmboAlertType_SelectedIndexChanged;
            lbl_Alert_List_Result = new CustomHeadline();
            lblAllowedAlerts = new CustomLabel();
            CustomIGrid = new CustomGrid();
            CustomIGrid.MouseDoubleClick += CustomIGrid_MouseDoubleClick;
            CustomIGrid.CellDynamicFormatting += CustomIGrid_CellDynamicFormatting;
            CustomIGrid.CurRowChanged += CustomIGrid_CurRowChanged;
            btnOk = new CustomButton();
            btnOk.Click += btnOk_Click;
            ((ISupportInitialize)CustomIGrid).BeginInit();
            SuspendLayout();
            // 
            // lblHeader
            // 
            lblHeader.BackColor = System.Drawing.Color.Transparent;
            lblHeader.Location = new System.Drawing.Point(8, 48);
            lblHeader.Size = new System.Drawing.Size(464, 19);
            lblHeader.NonResizableFont = true;
            // 
            // lblCompany
            // 
            lblCompany.BackColor = System.Drawing.Color.Transparent;
            lblCompany.Location = new System.Drawing.Point(25, 78);
            lblCompany.Size = new System.Drawing.Size(120, 18);
            lblCompany.NonResizableFont = true;
            // 
            // cmboCompany
            // 
            cmboCompany.BackColor = System.Drawing.Color.Transparent;
            cmboCompany.Location = new System.Drawing.Point(160, 78);
            cmboCompany.SelectedIndex = -1;
            cmboCompany.SelectedItem = null;
            cmboCompany.Size = new System.Drawing.Size(185, 23);
            cmboCompany.TabIndex = 0;
            cmboCompany.NonResizableFont = true;
            // 
            // lblAlertType
            // 
            lblAlertType.BackColor = System.Drawing.Color.Transparent;
            lblAlertType.Location = new System.Drawing.Point(25, 115);
            lblAlertType.Size = new System.Drawing.Size(100, 18);
            lblAlertType.NonResizableFont = true;
            // 
            // cmboAlertType
            // 
            cmboAlertType.BackColor = System.Drawing.Color.Transparent;
            cmboAlertType.Location = new System.Drawing.Point(160, 115);
            cmboAlertType.Size = new System.Drawing.Size(185, 23);
            cmboAlertType.SelectedIndex = -1;
            cmboAlertType.SelectedItem = null;
            cmboAlertType.TabIndex = 1;
            cmboAlertType.NonResizableFont = true;
            // 
            // lbl_Alert_List_Result
            // 
            this.lbl_Alert_List_Result.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Alert_List_Result.Location = new System.Drawing.Point(8, 154);
            this.lbl_Alert_List_Result.Name = "lbl_Alert_List_Result";
            this.lbl_Alert_List_Result.Size = new System.Drawing.Size(464, 19);
            this.lbl_Alert_List_Result.NonResizableFont = true;
            // 
            // lblAllowedAlerts
            // 
            this.lblAllowedAlerts.BackColor = System.Drawing.Color.Transparent;
            this.lblAllowedAlerts.Location = new System.Drawing.Point(25, 180);
            this.lblAllowedAlerts.Name = "lblAllowedAlerts";
            this.lblAllowedAlerts.Size = new System.Drawing.Size(464, 19);
            this.lblAllowedAlerts.NonResizableFont = true;
            // 
            // CustomIGrid
            // 
            this.CustomIGrid.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.Flat;
            this.CustomIGrid.GridLines.ExtendMode = EvteRio.Windows.iGridLib.iGGridLinesMode.None;
            this.CustomIGrid.Header.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Flat3D;
            this.CustomIGrid.Header.DrawSystem = false;
            this.CustomIGrid.Header.Height = 15;
            this.CustomIGrid.HotTracking = false;
            this.CustomIGrid.LayoutObject.Flags = EvteRio.Windows.iGridLib.iGLayoutFlags.UseWindowsRightToLeftSetting 
                                                | EvteRio.Windows.iGridLib.iGLayoutFlags.HdrResizing 
                                                | EvteRio.Windows.iGridLib.iGLayoutFlags.FullRepaintOnResize;
            this.CustomIGrid.Location = new System.Drawing.Point(25, 202);
            this.CustomIGrid.Name = "CustomIGrid";
            this.CustomIGrid.PageCapacity = 300;
            this.CustomIGrid.RowHeader.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Flat3D;
            this.CustomIGrid.RowHeader.DrawSystem = false;
            // SetControlsProperties later hides the row header again, so the final grid has no row
            // header.
            this.CustomIGrid.RowHeader.Visible = true;
            this.CustomIGrid.RowHeader.Width = 19;
            this.CustomIGrid.ScrollBarSettings.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Flat3D;
            this.CustomIGrid.ScrollBarSettings.UseXPStyles = false;
            this.CustomIGrid.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.Row;
            this.CustomIGrid.ShowHorizontalGridlines = true;
            this.CustomIGrid.ShowVerticalGridlines = true;
            this.CustomIGrid.SingleClickEdit = true;
            this.CustomIGrid.Size = new System.Drawing.Size(430, 208);
            this.CustomIGrid.TabIndex = 3;
            this.CustomIGrid.TreeCol = null;
            this.CustomIGrid.ShowHLastRowLine = true;
            this.CustomIGrid.HorizontalLastRowColor = Main.CurrentTheme.Grid_Gridlines_Horizontal_Color;
            this.CustomIGrid.SortByLevels = true;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(380, 428);
            this.btnOk.Size = new System.Drawing.Size(75, 22);
            this.btnOk.TabIndex = 4;
            this.btnOk.NonResizableFont = true;
            // OK starts disabled. It is enabled only by CustomIGrid_CurRowChanged, and
            // FillComboAlert disables it again after each refill.
            this.btnOk.Enabled = false;
            // 
            // this.Controls
            // 
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.lblCompany);
            this.Controls.Add(this.cmboCompany);
            this.Controls.Add(this.lblAlertType);
            this.Controls.Add(this.cmboAlertType);
            this.Controls.Add(this.lbl_Alert_List_Result);
            this.Controls.Add(this.lblAllowedAlerts);
            this.Controls.Add(this.CustomIGrid);
            this.Controls.Add(this.btnOk);

            ((System.ComponentModel.ISupportInitialize)(this.CustomIGrid)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        
        /// <summary>
        /// Only the Arabic interface switches to right-to-left. The grid gets its own setting here
        /// as well as the form's.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            CustomIGrid.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            // Each text goes through TcTextTranslation together with its numeric argument; the
            // grid column headers in SetControlsProperties reuse some of the same texts and
            // numbers.
            TitleText = TcTextTranslation.ArabizingFormText("Update Alert", 0);
            lblCompany.Text = TcTextTranslation.ArabizingFormText("Company", 1);
            lblAlertType.Text = TcTextTranslation.ArabizingFormText("Alert Type", 2);
            btnOk.Text = TcTextTranslation.ArabizingFormText("Ok", 4);
            lblHeader.HeadlineText = TcTextTranslation.ArabizingFormText("Update an existing alert", 6);
            lbl_Alert_List_Result.HeadlineText = TcTextTranslation.ArabizingFormText("Select an alert", 7);
            lblAllowedAlerts.Text = TcTextTranslation.ArabizingFormText("Results", 8);
        }

        /// <summary>
        /// Defines the three grid columns. Their keys AlertType, CompanyName and Condition are the
        /// names FillComboAlert writes cells to and DoResize matches on, so renaming a key means
        /// changing all three places.
        /// </summary>
        private void SetControlsProperties()
        {
            CustomIGrid.Header.AllowPress = false;
            CustomIGrid.RowHeader.Visible = false;
            CustomIGrid.Cols.Count = 3;
            CustomIGrid.Cols[0].Key = "AlertType";
            CustomIGrid.Cols[0].Text = TcTextTranslation.ArabizingFormText("Alert type", 2);
            CustomIGrid.Cols[0].Width = 80;
            CustomIGrid.Cols[0].ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
            CustomIGrid.Cols[0].CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
            CustomIGrid.Cols[0].CellStyle.ReadOnly = iGBool.False;
            CustomIGrid.Cols[0].CellStyle.Type = iGCellType.Text;
            CustomIGrid.Cols[0].CellStyle.TextTrimming = iGStringTrimming.EllipsisCharacter;
            CustomIGrid.Cols[0].SortType = iGSortType.Default;
            CustomIGrid.Cols[0].AllowSizing = false;
            CustomIGrid.Cols[0].AllowMoving = false;
            CustomIGrid.Cols[0].ColHdrStyle.TextTrimming = iGStringTrimming.EllipsisCharacter;
            CustomIGrid.Cols[0].ColHdrStyle.CustomDrawFlags = iGCustomDrawFlags.Text;
            CustomIGrid.Cols[1].Key = "CompanyName";
            CustomIGrid.Cols[1].Text = TcTextTranslation.ArabizingFormText("Company", 1);
            CustomIGrid.Cols[1].Width = 120;
            CustomIGrid.Cols[1].ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
            CustomIGrid.Cols[1].CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            CustomIGrid.Cols[1].CellStyle.ReadOnly = iGBool.False;
            CustomIGrid.Cols[1].CellStyle.Type = iGCellType.Text;
            CustomIGrid.Cols[1].CellStyle.TextTrimming = iGStringTrimming.EllipsisCharacter;
            CustomIGrid.Cols[1].SortType = iGSortType.Default;
            CustomIGrid.Cols[1].AllowSizing = false;
            CustomIGrid.Cols[1].AllowMoving = false;
            CustomIGrid.Cols[1].ColHdrStyle.TextTrimming = iGStringTrimming.EllipsisCharacter;
            CustomIGrid.Cols[1].ColHdrStyle.CustomDrawFlags = iGCustomDrawFlags.Text;
            CustomIGrid.Cols[2].Key = "Condition";
            CustomIGrid.Cols[2].Text = TcTextTranslation.ArabizingFormText("Condition", 5);
            // The Condition column takes what is left after the two fixed columns: 430 - 196 = 234
            // for the designed grid width. DoResize replaces this width on every fill.
            CustomIGrid.Cols[2].Width = CustomIGrid.Width - 196;
            CustomIGrid.Cols[2].ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
            CustomIGrid.Cols[2].CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            CustomIGrid.Cols[2].CellStyle.ReadOnly = iGBool.False;
            CustomIGrid.Cols[2].CellStyle.Type = iGCellType.Text;
            CustomIGrid.Cols[2].CellStyle.TextTrimming = iGStringTrimming.EllipsisCharacter;
            CustomIGrid.Cols[2].SortType = iGSortType.Default;
            CustomIGrid.Cols[2].AllowSizing = false;
            CustomIGrid.Cols[2].AllowMoving = false;
            CustomIGrid.Cols[2].ColHdrStyle.TextTrimming = iGStringTrimming.EllipsisCharacter;
            CustomIGrid.Cols[2].ColHdrStyle.CustomDrawFlags = iGCustomDrawFlags.Text;
            CustomIGrid.DefaultRow.Height = 21;
            // 
            // CustomIGrid_GridColors
            // 
            CustomIGrid.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
            CustomIGrid.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            CustomIGrid.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
            CustomIGrid.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            CustomIGrid.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            CustomIGrid.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            CustomIGrid.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            CustomIGrid.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
            CustomIGrid.Header_BackColor1 = Main.CurrentTheme.Grid_Header_BackColor1;
            CustomIGrid.Header_BackColor2 = Main.CurrentTheme.Grid_Header_BackColor2;
            CustomIGrid.Header_ForeColor = Main.CurrentTheme.Grid_Header_ForeColor;
        }

        /// <summary>
        /// Mirrors every control horizontally for Arabic. Each new X is Width - control width - old
        /// X, so the gap to the left edge becomes the gap to the right edge. For a form 480 wide,
        /// lblCompany at X 25 and 120 wide moves to 480 - 120 - 25 = 335. Running the method a
        /// second time restores the original positions, so it must run exactly once, after
        /// InitDesigner.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            lblCompany.Location = new System.Drawing.Point(Width - lblCompany.Size.Width - lblCompany.Location.X, lblCompany.Location.Y);
            cmboCompany.Location = new System.Drawing.Point(Width - cmboCompany.Size.Width - cmboCompany.Location.X, cmboCompany.Location.Y);
            lblAlertType.Location = new System.Drawing.Point(Width - lblAlertType.Size.Width - lblAlertType.Location.X, lblAlertType.Location.Y);
            cmboAlertType.Location = new System.Drawing.Point(Width - cmboAlertType.Size.Width - cmboAlertType.Location.X, cmboAlertType.Location.Y);
            lblHeader.Location = new System.Drawing.Point(Width - lblHeader.Size.Width - lblHeader.Location.X, lblHeader.Location.Y);
            lbl_Alert_List_Result.Location = new System.Drawing.Point(Width - lbl_Alert_List_Result.Size.Width - lbl_Alert_List_Result.Location.X, lbl_Alert_List_Result.Location.Y);
            lblAllowedAlerts.Location = new System.Drawing.Point(Width - lblAllowedAlerts.Size.Width - lblAllowedAlerts.Location.X, lblAllowedAlerts.Location.Y);
            CustomIGrid.Location = new System.Drawing.Point(Width - CustomIGrid.Size.Width - CustomIGrid.Location.X, CustomIGrid.Location.Y);
            btnOk.Location = new System.Drawing.Point(Width - btnOk.Size.Width - btnOk.Location.X, btnOk.Location.Y);
        }

        /// <summary>
        /// Sets the column widths from the grid's usable width. AlertType gets 80 and CompanyName
        /// 120, and Condition gets the remainder minus 2. For the 430-pixel grid with no vertical
        /// scroll bar, Condition gets 430 - 202 = 228. A visible scroll bar first reduces the
        /// usable width by its own width. Exceptions are logged instead of thrown.
        /// </summary>
        private void DoResize()
        {
            try
            {
                // Nothing to size before SetControlsProperties has created the columns.
                if (CustomIGrid.Cols.Count < 1)
                {
                    return;
                }
                int gridWidth = CustomIGrid.Width;

                if (CustomIGrid.VScrollBar.Visible)
                {
                    gridWidth -= CustomIGrid.VScrollBar.Width;
                }
                foreach (EvteRio.Windows.iGridLib.Collections.iGCol iGCol in CustomIGrid.Cols)
                {
                    switch (iGCol.Key)
                    {
                        case "AlertType":
                            iGCol.Width = 80;
                            break;
                        case "CompanyName":
                            iGCol.Width = 120;
                            break;
                        case "Condition":
                            iGCol.Width = gridWidth - (80 + 120 + 2);
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Rebuilds the company list from the symbols that have alerts allowed for smart orders.
        /// Each item keeps the symbol as its value and shows the company name. Selecting index 0
        /// afterwards starts the first grid fill through cmboCompany_SelectedIndexChanged.
        /// </summary>
        private void FillComboCompany()
        {
            cmboCompany.SuspendLayout();
            try
            {
                cmboCompany.Items.Clear();

                foreach (var symbol in SmartOrdersService.Instance.GetSymbolsWithAllowedAlertsForSmartOrder())
                {
                    cmboCompany.Items.Add(new ExtendedComboBoxItem(symbol, MarketsInfoService.Instance.GetCompanyName(symbol)));
                }
                cmboCompany.SelectedIndex = 0;
            }
            finally
            {
                cmboCompany.ResumeLayout();
            }
        }

        /// <summary>
        /// Rebuilds the grid for one symbol. WATCHLIST alerts are always skipped, and the other
        /// alerts are kept only when the type filter is "ALL" or equals the alert's AlertType name.
        /// For example, with "CORE" selected, a symbol with one CORE and one NEWSLINE alert shows
        /// only the CORE row. Every row keys to the alert ID and shows the same company name,
        /// because all alerts belong to the passed symbol.
        /// </summary>
        private void FillComboAlert(string symbol)
        {
            CustomIGrid.SuspendLayout();
            try
            {              
                CustomIGrid.Rows.Clear();
                // The filter value is the ItemValue set in FillComboAlertType, which is "ALL" or
                // AlertType.ToString(), so the string comparison below lines up with those items.
                var selectedItem = ((ExtendedComboBoxItem)cmboAlertType.SelectedItem).ItemValue;
                foreach (var iGoiAlertSelectedStructure in SmartOrdersService.Instance.GetAllowedAlertsForSmartOrder(symbol))
                {
                    if (iGoiAlertSelectedStructure.AlertType == TickerChartLive_Properties.AlertType.WATCHLIST) continue;
                    if (selectedItem != "ALL" && selectedItem != iGoiAlertSelectedStructure.AlertType.ToString())
                    {
                        continue;
                    }
                    var row = CustomIGrid.Rows.Add();
                    row.Key = iGoiAlertSelectedStructure.ID;

                    switch (iGoiAlertSelectedStructure.AlertType)
                    {
                        case TickerChartLive_Properties.AlertType.CORE:
                            {
                                row.Cells["AlertType"].Value = TcTextTranslation.ArabizingFormText("Ticker Alert", 104);
                                break;
                            }
                        case TickerChartLive_Properties.AlertType.EQUATION:
                            break;
                        case TickerChartLive_Properties.AlertType.NEWSLINE:
                            {
                                row.Cells["AlertType"].Value = TcTextTranslation.ArabizingFormText("Text Alert", 139);
                                break;
                            }
                        case TickerChartLive_Properties.AlertType.WATCHLISTTICKER:
                            {
                                row.Cells["AlertType"].Value = TcTextTranslation.ArabizingFormText("Watchlist Alert", 103);
                                break;
                            }
                    }
                    row.Cells["CompanyName"].Value = MarketsInfoService.Instance.GetCompanyName(symbol);
                    // The Condition text comes from AlertsService.GetAlertEquation for the whole
                    // alert structure.
                    row.Cells["Condition"].Value = AlertsService.GetAlertEquation(iGoiAlertSelectedStructure);
                }

                // When nothing passes the filter, a single non-selectable text row shows a
                // message. The double-click handler ignores that row, and it cannot be selected
                // for the OK button.
                if (CustomIGrid.Rows.Count == 0)
                {
                    var row = CustomIGrid.Rows.Add();
                    row.Type = iGRowType.TextRow;
                    row.Selectable = false;
                    row.RowTextCell.Style = new iGCellStyle();
                    row.RowTextCell.Style.TextAlign = iGContentAlignment.MiddleCenter;
                    row.RowTextCell.Value = TcTextTranslation.ArabizingFormText("No data available in table", 8);
                }
            }
            finally
            {
                // Runs in finally so that, even after an exception, the columns are resized, OK is
                // disabled until the user picks a row from the new list, and grid layout resumes.
                DoResize();
                btnOk.Enabled = false;
                CustomIGrid.ResumeLayout();
            }
        }

        /// <summary>
        /// Adds the fixed type filters "ALL", watchlist, ticker and text alerts. Index 0 is "ALL",
        /// which is the type selected first. The early return means a repeated call keeps the
        /// existing items instead of adding them twice.
        /// </summary>
        private void FillComboAlertType()
        {
            if (cmboAlertType.Items.Count > 0)
            {
                return;
            }
            cmboAlertType.SuspendLayout();
            try
            {
                cmboAlertType.Items.Clear();
                cmboAlertType.Items.Add(new ExtendedComboBoxItem("ALL", TcTextTranslation.ArabizingFormText("ALL", 19)));
                // Item values use AlertType.ToString() so they compare equal to the alert's type
                // name in FillComboAlert.
                cmboAlertType.Items.Add(new ExtendedComboBoxItem(TickerChartLive_Properties.AlertType.WATCHLISTTICKER.ToString(), TcTextTranslation.ArabizingFormText("Watchlist Alert", 103)));
                cmboAlertType.Items.Add(new ExtendedComboBoxItem(TickerChartLive_Properties.AlertType.CORE.ToString(), TcTextTranslation.ArabizingFormText("Ticker Alert", 104)));
                cmboAlertType.Items.Add(new ExtendedComboBoxItem(TickerChartLive_Properties.AlertType.NEWSLINE.ToString(), TcTextTranslation.ArabizingFormText("Text Alert", 139)));
            }
            finally
            {
                cmboAlertType.ResumeLayout();
            }
        }

        /// <summary>
        /// Disposes the components container when it exists, then lets the base dialog dispose
        /// itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the form-level basics: a 480 by 462 client area, no minimize, maximize or icon, and
        /// a fixed size. The constructor sets IsResizable to false again.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Text = "SelectSmartOrderAlertDialog";
            ClientSize = new System.Drawing.Size(480, 462);
            MinimizeBox = false;
            MaximizeBox = false;
            IsResizable = false;
            ShowIcon = false;
        }

        #endregion
    }
}
