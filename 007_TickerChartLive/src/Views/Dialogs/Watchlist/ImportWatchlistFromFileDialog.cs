/*
 * Lets the user build a watchlist from a file or from clipboard text, in two pages. The first page
 * reads the text and guesses a tab or comma delimiter and whether the first line is a header. It
 * asks the watchlist service to parse the text and previews the fields in a grid, where the user
 * picks the company column. A file with the program's own watchlist extension is instead imported
 * whole by the service, and the dialog closes at once. Continue cuts the grid down to the chosen
 * column plus an Edit-button column, then validates; edits and removals keep the parsed company
 * list aligned with the grid rows by index.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using Common;
using Common.Market;
using Common.ServerLogger;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.CustomGridControl;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Services.ApplicationProperties;

namespace TickerChartLive.Views.Dialogs.Watchlist
{
    /// <summary>
    /// Modal dialog whose result is the WatchlistInfo property, set only when the dialog ends with
    /// DialogResult.OK. Most state lives in private fields that the parse, preview and validation
    /// steps read and overwrite in turn, so each step depends on the ones run before it.
    /// </summary>
    public class ImportWatchlistFromFileDialog : CustomDialogBox
    {
        #region public

        /// <summary>
        /// Filled either by the service when a native watchlist file is imported, or by
        /// BtnAdd_Click from the preview grid; it stays null when the user cancels.
        /// </summary>
        public UserWatchlistInfo WatchlistInfo { get; private set; }

        /// <summary>
        /// The order matters: InitializeComponent sets the 750 by 530 client size that InitDesigner
        /// reads through Width and Height to place its controls. SetControlsText fills the texts
        /// before UpdateLayout mirrors the positions for right-to-left.
        /// </summary>
        public ImportWatchlistFromFileDialog() 
        {
            // Sets the custom culture before any control is built or any text is parsed.
            customFilesCulture.SetCustomCulture();

            // Tab is the starting delimiter, matching rdoTab.Checked = true in InitDesigner; that
            // assignment happens before the CheckedChanged handler is attached, so it starts no
            // parse.
            m_fileDelimiter = '\t';
            InitializeComponent();
            InitDesigner();

            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            // KeyPreview lets the form's KeyDown handler see Ctrl+V even when a child control has
            // focus.
            KeyPreview = true;
            SetControlsText();
            UpdateLayout();

            KeyDown += ImportWatchlistFromFileDialog_KeyDown;
        }

        #endregion

        #region private memebrs

        /// <summary>
        /// Delimiter shared by every parse path: the auto-detect step, the three radio buttons and
        /// the "other" text box all write it before reparsing. InitPreviewWatchlistGridRecords also
        /// reads it directly to split each record.
        /// </summary>
        private char m_fileDelimiter;
        /// <summary>
        /// Raw text from the last file read or clipboard paste; empty means there is nothing to
        /// parse, and ParseWatchlistFileContent then returns at once.
        /// </summary>
        private string m_fileContent;
        /// <summary>
        /// File name without extension, used by BtnAdd_Click as the new watchlist's title; a
        /// clipboard paste does not change it.
        /// </summary>
        private string m_fileNewTitleName;
        /// <summary>
        /// Parse result from the watchlist service. Its CompaniesFields list is indexed like the
        /// grid rows, so any row removal or edit must update the same index here.
        /// </summary>
        private ParsedWatchlist m_parsedWatchlist;
        /// <summary>
        /// Built only when Continue is pressed. Each row gets one Edit button keyed as row key,
        /// underscore, column key, for example "3_ActionColumn". The handlers that read it return
        /// early unless the cell is in the action column, which does not exist before that point.
        /// </summary>
        private Dictionary<string, CustomGridButton> m_gridKeyValuePairs;
        /// <summary>
        /// The message, colours and icon below are set by ViewParsedValidationResult and drawn by
        /// PnlParserStatusMessage_Paint; the paint handler draws nothing while the image is still
        /// null.
        /// </summary>
        private string m_parserStatusMessage;
        private Color m_parserStatusMessageBackColor;
        private Color m_parserStatusMessageForeColor;
        private Image m_parserStatusMessageImage;
         
        // Designer
        internal CustomGroupBox group;
        internal Panel pnlImportRowFile;
        internal CustomButton btnImportFile;
        internal CustomButton btnPasteDataClipboard;
        internal Panel groupBox1;
        internal CustomLabel lblNoData;
        internal CustomGrid gridPreviewWatchlistColumn;
        internal DoubleBufferPanel panel1;
        internal Panel pnlRowButtons;
        internal CustomCheckBox chkFirstRowIsCoulmnNames;
        internal CustomLabel lblDelimiter;
        internal CustomRadioButton rdoComma;
        internal CustomRadioButton rdoTab;
        internal CustomRadioButton rdoOther;
        internal CustomTextBox txtOtherDelimiter;
        internal Panel pnlComboBox;
        internal CustomLabel lbl1;
        internal CustomComboBox cmboAvaliableColumns;
        internal CustomLabel lblAdd;
        internal CustomLabel lblPreviewWatchlist;
        internal CustomButton btnContinue;
        internal CustomButton btnAdd;
        internal CustomButton btnCancel;
        private InternalFlatContextMenu ContextMenuColumn;
        private FlatContextMenuSubItem MenuItemCompanyTitle;
        private FlatContextMenuSubItem MenuItemEditCompanyRow;
        private FlatMenuStripSeparator MenuItemSeparator1;
        private FlatContextMenuSubItem MenuItemRemoveCompanyRow;
        private FlatMenuStripSeparator MenuItemSeparator2;
        private IContainer components;

        #endregion

        #region Initialize UI

        /// <summary>
        /// Builds the controls by hand and stacks them top to bottom. Each panel's Y comes from the
        /// Bottom of the one above it (lblAdd, then the import buttons, then the preview box, then
        /// the delimiter row, then the column picker), so changing one height moves everything
        /// below it. Several widths and offsets differ when the interface is Arabic.
        /// </summary>
        private void InitDesigner()
        {
            group = new CustomGroupBox();
            pnlImportRowFile = new Panel();
            btnImportFile = new CustomButton();
            btnPasteDataClipboard = new CustomButton();
            groupBox1 = new Panel();
            lblNoData = new CustomLabel();
            gridPreviewWatchlistColumn = new CustomGrid();
            panel1 = new DoubleBufferPanel();
            pnlRowButtons = new Panel();
            chkFirstRowIsCoulmnNames = new CustomCheckBox();
            lblDelimiter = new CustomLabel();
            rdoComma = new CustomRadioButton();
            rdoTab = new CustomRadioButton();
            rdoOther = new CustomRadioButton();
            txtOtherDelimiter = new CustomTextBox();
            pnlComboBox = new Panel();
            lbl1 = new CustomLabel();
            cmboAvaliableColumns = new CustomComboBox(null);
            lblAdd = new CustomLabel();
            lblPreviewWatchlist = new CustomLabel();
            btnContinue = new CustomButton();
            btnAdd = new CustomButton();
            btnCancel = new CustomButton();
            SuspendLayout();
            group.BackColor = Color.Transparent;
            group.FlatStyle = FlatStyle.Flat;
            group.Location = new Point(10, 40);
            // The group keeps a 10-pixel margin on each side and leaves 94 pixels for the title
            // area and the bottom buttons; BtnContinue_Click reapplies this formula after
            // shrinking the form.
            group.Size = new Size(Width - 20, Height - 94);
            lblAdd.BackColor = ObtaRia.Main.CurrentTheme.TechnicalSupport_NoteBackColor;
            lblAdd.Location = new Point(10, 5);
            lblAdd.Size = new Size(group.Width - 20, Common.GlobalFlags.IsArabic ? 110 : 95);
            lblAdd.Padding = new Padding(10);
            lblPreviewWatchlist.BackColor = Color.Transparent;
            lblPreviewWatchlist.Location = new Point(10, 6);
            lblPreviewWatchlist.Size = new Size(120, 22);
            lblPreviewWatchlist.Visible = false;
            pnlImportRowFile.BackColor = Color.Transparent;
            pnlImportRowFile.BorderStyle = BorderStyle.None;
            pnlImportRowFile.Location = new Point(10, lblAdd.Bottom + 3);
            pnlImportRowFile.Size = new Size(group.Width - 20, 30);
            btnImportFile.Location = new Point(5, 5);
            btnImportFile.Size = new Size(180, 22);
            btnImportFile.NonResizableFont = true;
            btnImportFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnImportFile.Click += BtnImportFile_Click;
            btnPasteDataClipboard.Location = new Point(btnImportFile.Right + 20, 5);
            btnPasteDataClipboard.Size = new Size(180, 22);
            btnPasteDataClipboard.NonResizableFont = true;
            btnPasteDataClipboard.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnPasteDataClipboard.Click += BtnPasteDataClipboard_Click;
            groupBox1.BackColor = Color.Transparent;
            groupBox1.BorderStyle = BorderStyle.FixedSingle;
            groupBox1.Location = new Point(10, pnlImportRowFile.Bottom + 5);
            groupBox1.Size = new Size(group.Width - 20, Common.GlobalFlags.IsArabic ? 203 : 218);
            lblNoData.BackColor = Color.Transparent;
            lblNoData.FontMapper = ObtaRia.Main.CurrentTheme.LargeBoldFont;
            // lblNoData, the grid and the status panel share groupBox1. The label fills it until
            // the first parse hides the label and shows the grid in its place.
            lblNoData.Dock = DockStyle.Fill;
            lblNoData.Paint += LblNoData_Paint;
            gridPreviewWatchlistColumn.BackColor = Color.Transparent;
            gridPreviewWatchlistColumn.Visible = false;
            gridPreviewWatchlistColumn.RowHeader.Visible = true;
            gridPreviewWatchlistColumn.Dock = DockStyle.Fill;
            gridPreviewWatchlistColumn.HotTracking = false;
            gridPreviewWatchlistColumn.FocusRect = false;
            gridPreviewWatchlistColumn.LayoutObject.Flags = (iGLayoutFlags)114;
            gridPreviewWatchlistColumn.PageCapacity = 300;
            gridPreviewWatchlistColumn.FollowGlobalSettings = false;
            gridPreviewWatchlistColumn.Header.BackColor = Color.Transparent;
            gridPreviewWatchlistColumn.TreeCol = null;
            gridPreviewWatchlistColumn.SelectionMode = iGSelectionMode.One;
            gridPreviewWatchlistColumn.BorderStyle = (iGBorderStyle)3;
            gridPreviewWatchlistColumn.NonResizableFont = true;
            // Grid lines and selection colours follow the user's global grid colour settings
            // rather than the grid's defaults.
            gridPreviewWatchlistColumn.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
            gridPreviewWatchlistColumn.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            gridPreviewWatchlistColumn.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            gridPreviewWatchlistColumn.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            gridPreviewWatchlistColumn.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            gridPreviewWatchlistColumn.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            gridPreviewWatchlistColumn.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
            gridPreviewWatchlistColumn.CustomDrawCellForeground += GridPreviewWatchlistColumnCustomDrawCellForeground;
            gridPreviewWatchlistColumn.CustomDrawColHdrBackground += GridPreviewWatchlist_CustomDrawColHdrBackground;
            gridPreviewWatchlistColumn.CustomDrawCellBackground += GridPreviewWatchlist_CustomDrawCellBackground;
            gridPreviewWatchlistColumn.CellDynamicFormatting += GridPreviewGridPreviewWatchlistColumnCellDynamicFormatting;
            gridPreviewWatchlistColumn.AfterCommitEdit += GridPreviewWatchlistColumnAfterCommitEdit;
            gridPreviewWatchlistColumn.CellMouseDown += GridPreviewWatchlistColumnCellMouseDown;
            gridPreviewWatchlistColumn.CellMouseLeave += GridPreviewWatchlistColumnCellMouseLeave;
            gridPreviewWatchlistColumn.CellMouseEnter += GridPreviewWatchlistColumnCellMouseEnter;
            pnlRowButtons.BackColor = Color.Transparent;
            pnlRowButtons.BorderStyle = BorderStyle.None;
            pnlRowButtons.Location = new Point(10, groupBox1.Bottom + 5);
            pnlRowButtons.Size = new Size(group.Width - 20, 30);
            pnlComboBox.BackColor = Color.Transparent;
            pnlComboBox.BorderStyle = BorderStyle.None;
            pnlComboBox.Location = new Point(10, pnlRowButtons.Bottom + 5);
            pnlComboBox.Size = new Size(group.Width - 20, 30);
            lbl1.BackColor = Color.Transparent;
            lbl1.Location = new Point(0, 5);
            lbl1.Size = new Size(235, 22);
            lbl1.NonResizableFont = true;
            cmboAvaliableColumns.BackColor = Color.Transparent;
            cmboAvaliableColumns.Location = new Point(lbl1.Right + 5, lbl1.Top - 5);
            cmboAvaliableColumns.Size = new Size(130, 26);
            cmboAvaliableColumns.NonResizableFont = true;
            cmboAvaliableColumns.ComboBox_SelectedIndexChanged += CmboAvailableColumns_SelectedIndexChanged;
            chkFirstRowIsCoulmnNames.BackColor = Color.Transparent;
            chkFirstRowIsCoulmnNames.Location = new Point(0, 5);
            chkFirstRowIsCoulmnNames.Size = new Size(Common.GlobalFlags.IsArabic ? 300 : 255, 22);
            chkFirstRowIsCoulmnNames.NonResizableFont = true;
            // The handler below is attached to Click rather than a change event, so setting
            // Checked from code does not call it through this subscription;
            // AutoDetectIfFileHeaderExist relies on HandleImportedData reparsing afterwards.
            chkFirstRowIsCoulmnNames.Checked = false;
            chkFirstRowIsCoulmnNames.Click += ChkFirstRowContainsColumnsNames_CheckedChanged;
            lblDelimiter.BackColor = Color.Transparent;
            lblDelimiter.Location = new Point(chkFirstRowIsCoulmnNames.Right + (Common.GlobalFlags.IsArabic ? 77 : 145), Common.GlobalFlags.IsArabic ? 6 : 7);
            lblDelimiter.Size = new Size(Common.GlobalFlags.IsArabic ? 120 : 90, 22);
            lblDelimiter.NonResizableFont = true;
            rdoComma.BackColor = Color.Transparent;
            rdoComma.Location = new Point(lblDelimiter.Right + 7, 5);
            rdoComma.Size = new Size(67, 22);
            rdoComma.RightToLeft = Common.GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            rdoComma.NonResizableFont = true;
            rdoComma.CheckedChanged += RdoComma_CheckedChanged;
            rdoTab.BackColor = Color.Transparent;
            rdoTab.Location = new Point(rdoComma.Right + 7, 5);
            rdoTab.Size = new Size(46, 22);
            rdoTab.RightToLeft = Common.GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            rdoTab.NonResizableFont = true;
            rdoTab.Checked = true;
            rdoTab.CheckedChanged += RdoTab_CheckedChanged;
            rdoOther.BackColor = Color.Transparent;
            rdoOther.Location = new Point(rdoTab.Right + (Common.GlobalFlags.IsArabic ? 7 : 4), 5);
            rdoOther.Size = new Size(Common.GlobalFlags.IsArabic ? 47 : 57, 22);
            rdoOther.RightToLeft = Common.GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            rdoOther.NonResizableFont = true;
            // Placeholder text, replaced by the translated "Other :" in SetControlsText.
            rdoOther.Text = "Other";
            rdoOther.CheckedChanged += RdoOther_CheckedChanged;
            txtOtherDelimiter.Location = new Point(rdoOther.Right, 5);
            txtOtherDelimiter.Size = new Size(30, 22);
            txtOtherDelimiter.NonResizableFont = true;
            // The custom-delimiter box stays disabled until the "other" radio button is chosen;
            // the tab and comma handlers disable it again.
            txtOtherDelimiter.Enabled = false;
            txtOtherDelimiter.NonResizableFont = true;
            txtOtherDelimiter.TextBox_TextChanged += TxtOtherDelimiter_TextChanged;
            txtOtherDelimiter.TextBox_KeyPress += TxtOtherDelimiter_KeyPress;
            panel1.BackColor = ObtaRia.Main.CurrentTheme.TechnicalSupport_NoteBackColor;
            panel1.Dock = DockStyle.Bottom;
            panel1.Height = 24;
            panel1.Click += PnlParserStatusMessage_Click;
            panel1.Paint += PnlParserStatusMessage_Paint;
            // The status panel is docked under the grid but hidden until Continue shows it.
            panel1.Visible = false;
            btnCancel.Size = new Size(75, 22);
            btnCancel.Location = new Point(Width - btnCancel.Width - 10, Bottom - btnCancel.Height - 13);
            btnCancel.NonResizableFont = true;
            btnCancel.Click += BtnCancel_Click;
            btnContinue.Size = new Size(75, 22);
            btnContinue.Location = new Point(btnCancel.Left - btnContinue.Width - 10, btnCancel.Top);
            btnContinue.NonResizableFont = true;
            // Continue stays disabled until some text has been parsed.
            btnContinue.Enabled = false;
            btnContinue.Click += BtnContinue_Click;
            btnAdd.Size = new Size(75, 22);
            // Add takes the same spot as Continue; only one of the two is visible at a time,
            // because Continue is hidden when Add is shown.
            btnAdd.Location = new Point(btnCancel.Left - btnContinue.Width - 10, btnCancel.Top);
            btnAdd.NonResizableFont = true;
            btnAdd.Visible = false;
            btnAdd.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnAdd.Click += BtnAdd_Click;
            pnlImportRowFile.Controls.Add(btnImportFile);
            pnlImportRowFile.Controls.Add(btnPasteDataClipboard);
            groupBox1.Controls.Add(lblNoData);
            groupBox1.Controls.Add(gridPreviewWatchlistColumn);
            groupBox1.Controls.Add(panel1);
            pnlRowButtons.Controls.Add(chkFirstRowIsCoulmnNames);
            pnlRowButtons.Controls.Add(lblDelimiter);
            pnlRowButtons.Controls.Add(rdoComma);
            pnlRowButtons.Controls.Add(rdoTab);
            pnlRowButtons.Controls.Add(rdoOther);
            pnlRowButtons.Controls.Add(txtOtherDelimiter);
            pnlComboBox.Controls.Add(lbl1);
            pnlComboBox.Controls.Add(cmboAvaliableColumns);
            group.Controls.Add(lblPreviewWatchlist);
            group.Controls.Add(lblAdd);
            group.Controls.Add(pnlImportRowFile);
            group.Controls.Add(groupBox1);
            group.Controls.Add(pnlRowButtons);
            group.Controls.Add(pnlComboBox);
            Controls.Add(group);
            Controls.Add(btnContinue);
            Controls.Add(btnAdd);
            Controls.Add(btnCancel);
            ResumeLayout(false);
        }

        /// <summary>
        /// Mirrors child positions for right-to-left by setting each X to parent width minus X
        /// minus control width. For example, a control at X 10 and 180 wide inside a 700-wide
        /// parent moves to X 510. Sizes and Y values are kept.
        /// </summary>
        private void UpdateLayout()
        {
            // Only the Arabic interface is mirrored; otherwise the designer positions stay as they
            // are.
            if (!Common.GlobalFlags.IsArabic) return;

            RightToLeft = RightToLeft.Yes;

            foreach (Control c in Controls)
                c.Location = new Point(Width - c.Location.X - c.Width, c.Location.Y);

            foreach (Control c in group.Controls)
                c.Location = new Point(group.Width - c.Location.X - c.Width, c.Location.Y);

            foreach (Control c in pnlImportRowFile.Controls)
                c.Location = new Point(groupBox1.Width - c.Location.X - c.Width, c.Location.Y);

            foreach (Control c in pnlRowButtons.Controls)
                c.Location = new Point(pnlRowButtons.Width - c.Location.X - c.Width, c.Location.Y);

            foreach (Control c in pnlComboBox.Controls)
                c.Location = new Point(pnlRowButtons.Width - c.Location.X - c.Width, c.Location.Y);

            foreach (Control c in groupBox1.Controls)
                c.Location = new Point(groupBox1.Width - c.Location.X - c.Width, c.Location.Y);
        }

        /// <summary>
        /// Every visible string goes through the translation service, which returns the text for
        /// the current interface language.
        /// </summary>
        private void SetControlsText()
        {
            TitleText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Import Watchlist", 0);

            lblAdd.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Specify file type and import a file. Each line should contain a company ticker code (symbol), separated by commas or tabs", 1);
            btnImportFile.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Import CSV or TXT File", 14);
            btnPasteDataClipboard.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Paste Data From Clipboard", 13);
            chkFirstRowIsCoulmnNames.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("First Row Contains Columns Names", 21);
            lblDelimiter.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Field Delimiter:", 12);
            rdoComma.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Comma", 15);
            rdoTab.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Tab", 16);
            rdoOther.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Other :", 17);
            lblPreviewWatchlist.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Preview Watchlist", 22);
            lbl1.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Available Columns :", 3);
            btnContinue.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Continue", 19);
            btnCancel.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Cancel", 20);
            btnAdd.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("OK", 18);
        }

        #endregion

        #region Importing and Parsing File

        /// <summary>
        /// Entry point for a chosen file path. The content is cleared first so an earlier read
        /// cannot be reparsed if this one fails. A path that no longer exists returns without a
        /// message.
        /// </summary>
        private void ImportWatchlistFile(string filePath)
        {
            m_fileContent = string.Empty;
            if (!File.Exists(filePath)) return;

            string fileExtension = Path.GetExtension(filePath);
            // The extension (it starts with its dot) is compared case-sensitively: an upper-case
            // variant goes to the user-text path.
            if (fileExtension == FilesPaths.SINGLE_LIVE_WATCHLIST_EXTENSION)
                ImportTickerChartLiveWatchlistFile(filePath);
            else
                ImportUserFile(filePath);
        }

        /// <summary>
        /// Hands a native watchlist file to the service. On success the dialog closes with OK
        /// straight away and skips both preview pages. On failure an error box is shown and the
        /// dialog stays open.
        /// </summary>
        private void ImportTickerChartLiveWatchlistFile(string filePath)
        {
            UserWatchlistInfo newWatchlistInfo;
            if (!WatchlistsService.Instance.ImportWatchlist(filePath, out newWatchlistInfo))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Import a New Watchlist", 0), string.Empty, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("This file is not a valid TickerChart's watchlist", 48)), this, false);
                return;
            }

            WatchlistInfo = newWatchlistInfo;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Reads the whole file as text for the delimited path. Any read exception is shown to the
        /// user and logged, and parsing is not attempted.
        /// </summary>
        private void ImportUserFile(string filePath)
        {
            try
            {
                m_fileContent = File.ReadAllText(filePath);
                m_fileNewTitleName = Path.GetFileNameWithoutExtension(filePath);
            }
            catch (Exception ex)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Import a New Watchlist", 0), string.Empty, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("A valid watchlist file could not be found.", 48)), this, false);
                ServerLogger.Instance.LogError(ex);
                return;
            }

            // An empty file stops here, so HandleImportedData and the parser never see empty
            // content from this path.
            if (string.IsNullOrEmpty(m_fileContent))
            {
                string errorMsg = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("The file is empty", 11);
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Watchlist import", 0), string.Empty, errorMsg), this, false);
                return;
            }

            HandleImportedData();
        }

        /// <summary>
        /// Shared by the file and clipboard paths. Auto-detection runs first, because both the
        /// header check and the parse use the delimiter it settles on.
        /// </summary>
        private void HandleImportedData()
        {
            AutoDetectFileDelimiter(m_fileContent);
            AutoDetectIfFileHeaderExist(m_fileContent, m_fileDelimiter);
            lblNoData.Visible = false;

            ParseWatchlistFileContent(m_fileDelimiter);

            // Recomputed after the parse so Continue is allowed only when a comma or tab delimiter
            // is selected; the "other" path enables it later through ParseWatchlistFileContent.
            btnContinue.Enabled = !string.IsNullOrEmpty(m_fileContent) && (rdoComma.Checked || rdoTab.Checked);
        }

        /// <summary>
        /// Any tab anywhere in the content picks tab; otherwise comma is picked, even if the text
        /// has no commas. The field is written before the radio button is checked, so the radio
        /// handler sees an unchanged delimiter and returns without a second parse.
        /// </summary>
        private void AutoDetectFileDelimiter(string fileContent)
        {
            if (fileContent.Contains("\t"))
            {
                if (m_fileDelimiter != '\t')
                {
                    m_fileDelimiter = '\t';
                    rdoTab.Checked = true;
                }
            }
            else
            {
                if (m_fileDelimiter != ',')
                {
                    m_fileDelimiter = ',';
                    rdoComma.Checked = true;
                }
            }
        }

        /// <summary>
        /// Treats the first line as a header when it has at least two fields and none of them is
        /// numeric. For example, "Symbol,Name" split on ',' gives two text fields and counts as a
        /// header. "1010,Bank" fails on the number, and a lone "Symbol" fails because it has only
        /// one field. The checkbox is changed only when the guess differs from it.
        /// </summary>
        private void AutoDetectIfFileHeaderExist(string fileContent, char fileDelimiter)
        {
            // Lines are split on Environment.NewLine, and only element 0, the first line, is
            // examined.
            string[] firstContentLine = fileContent.Split(new string[] { Environment.NewLine }, StringSplitOptions.None)[0].Split(fileDelimiter);
            bool isHeader = firstContentLine.Length > 1;
            for (int i= 0; i < firstContentLine.Length; i++)
            {
                string s = firstContentLine[i];
                isHeader = isHeader && !Common.ConversionUtils.IsNumeric(s);
            }

            if (isHeader != chkFirstRowIsCoulmnNames.Checked)
                chkFirstRowIsCoulmnNames.Checked = isHeader;
        }

        /// <summary>
        /// Rebuilds the whole preview from m_fileContent each time it is called: the columns from
        /// the parsed headers, the rows from the parsed records, and the column picker. A delimiter
        /// or header change therefore throws away any earlier preview.
        /// </summary>
        private void ParseWatchlistFileContent(char delimiter)
        {
            if (string.IsNullOrEmpty(m_fileContent))
                return;

            // The service receives the delimiter passed in and the checkbox state; the dialog uses
            // its Headers, Records and CompanyColumnGuessedIndex results directly.
            m_parsedWatchlist = WatchlistsService.Instance.ParseWatchlistFileContent(m_fileContent, delimiter, chkFirstRowIsCoulmnNames.Checked);

            InitPreviewWatchlistGridColumns(m_parsedWatchlist.Headers);
            InitPreviewWatchlistGridRecords(m_parsedWatchlist.Records);

            FillAvailableColumns();

            lblNoData.Visible = false;
            gridPreviewWatchlistColumn.Visible = !lblNoData.Visible;
            btnContinue.Enabled = !string.IsNullOrEmpty(m_fileContent);
        }

        /// <summary>
        /// Column 0 is the fixed "#" row-number column and header i becomes column i + 1, keyed
        /// "CompanyColumn" plus i. Other code relies on this offset: the picker selection maps to
        /// column SelectedIndex + 1.
        /// </summary>
        private void InitPreviewWatchlistGridColumns(List<string> fileContentHeaders)
        {
            gridPreviewWatchlistColumn.Cols.Clear();

            iGCol symbolColumn = gridPreviewWatchlistColumn.AddDefaultColumn("RowColumn", "#", 50, true, false, false);
            symbolColumn.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            symbolColumn.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
            symbolColumn.AllowMoving = false;
            symbolColumn.AllowSizing = false;

            for (int i = 0; i < fileContentHeaders.Count; i++)
            {
                iGCol column = gridPreviewWatchlistColumn.AddDefaultColumn("CompanyColumn" + i, fileContentHeaders[i], 110, false, false, false);
                column.AllowMoving = false;
                column.AllowSizing = false;
            }
        }

        /// <summary>
        /// One grid row per parsed record. Each row's key is its 1-based position as text, and the
        /// "#" cell holds the same number.
        /// </summary>
        private void InitPreviewWatchlistGridRecords(List<string> records)
        {
            gridPreviewWatchlistColumn.Rows.Clear();
            gridPreviewWatchlistColumn.Rows.AddRange(records.Count);
            for (int i = 0; i < records.Count; i++)
            {
                iGRow row = gridPreviewWatchlistColumn.Rows[i];
                row.Key = (row.Index + 1).ToString();
                row.Cells["RowColumn"].Value = (row.Index + 1);
                string[] values = records[i].Split(m_fileDelimiter);
                // Fields fill columns 1 onward; extra fields are dropped and missing ones leave
                // cells empty. For example, with two header columns, the record "2222,Bank,X"
                // fills "2222" and "Bank", and "X" is not shown.
                for (int j = 1; j < gridPreviewWatchlistColumn.Cols.Count && j - 1 < values.Length; j++)
                    row.Cells[j].Value = values[j - 1];
            }
        }

        /// <summary>
        /// Lists the headers in parse order, so a combo index equals a header index. It then
        /// preselects the column the service guessed as the company column.
        /// </summary>
        private void FillAvailableColumns()
        {
            cmboAvaliableColumns.Items.Clear();
            foreach (string header in m_parsedWatchlist.Headers)
                cmboAvaliableColumns.Items.Add(header);

            cmboAvaliableColumns.SelectedIndex = m_parsedWatchlist.CompanyColumnGuessedIndex;
        }

        /// <summary>
        /// Turns the preview into the edit page. An action column is inserted at index 0, shifting
        /// each header column to index header + 2. DeleteUnNeededColumns depends on that shift, and
        /// UpdateRowsValues then depends on only the company column being left. The order of the
        /// three calls at the end must stay as it is.
        /// </summary>
        private void UpdateWatchlistGridProperties()
        {
            m_gridKeyValuePairs = new Dictionary<string, CustomGridButton>();

            iGCol actionsColumn = gridPreviewWatchlistColumn.Cols.Insert(0, "ActionColumn", "", 40);
            actionsColumn.ColHdrStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
            actionsColumn.AllowSizing = false;
            actionsColumn.AllowMoving = false;
            actionsColumn.SortType = iGSortType.None;
            actionsColumn.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Background;
            // MinWidth is set after the column is created with width 40.
            actionsColumn.MinWidth = 80;

            foreach(iGRow row in gridPreviewWatchlistColumn.Rows)
            {
                iGCell cell = row.Cells["ActionColumn"];

                CustomGridButton button = new CustomGridButton(row.Key);
                button.BackColor = ObtaRia.Main.CurrentTheme.PaperTrading_MyOrders_Options_BackColor;
                button.BackColorOnMouseHover = ObtaRia.Main.CurrentTheme.PaperTrading_MyOrders_Options_MouseOver_BackColor;
                button.ForeColor = ObtaRia.Main.CurrentTheme.PaperTrading_MyOrders_Options_MouseOver_ForeColor;
                button.ForeColorOnMouseHover = ObtaRia.Main.CurrentTheme.PaperTrading_MyOrders_Options_MouseOver_ForeColor;
                button.BorderColor = ObtaRia.Main.CurrentTheme.PaperTrading_MyOrders_Options_BackColor;
                button.BorderColorOnMouseHover = ObtaRia.Main.CurrentTheme.PaperTrading_MyOrders_Options_MouseOver_BackColor;
                button.DrawBorder = true;

                // Row keys come from row positions and are unique, so Dictionary.Add does not meet
                // a duplicate key here.
                m_gridKeyValuePairs.Add(cell.RowKey + "_" + cell.ColKey, button);
            }

            DeleteUnNeededColumns();
            UpdateRowsValues();
            MakeCellsInEditableMode();
        }

        /// <summary>
        /// Keeps only the header column chosen in the picker and renames it "CompanyColumn". For
        /// example, with headers Symbol, Name and Sector and index 1 picked, the columns are Action
        /// 0, # 1 and headers at 2, 3 and 4. Index 3 minus 2 equals 1, so that column stays and the
        /// other two are removed.
        /// </summary>
        private void DeleteUnNeededColumns()
        {
            List<string> columnsToRemove = new List<string>();
            foreach (iGCol column in gridPreviewWatchlistColumn.Cols)
            {
                if (column.Key == "ActionColumn" || column.Key == "RowColumn" || column.Key == "CompanyColumn")
                    continue;

                if (column.Index - 2 != cmboAvaliableColumns.SelectedIndex)
                    columnsToRemove.Add(column.Key);
                else
                    column.Key = "CompanyColumn";
            }

            // Keys are collected first and looked up again at removal time, because each removal
            // shifts the indexes of the columns after it.
            foreach (string columnKey in columnsToRemove)
                gridPreviewWatchlistColumn.Cols.RemoveAt(gridPreviewWatchlistColumn.Cols[columnKey].Index);
        }

        /// <summary>
        /// For each company cell, looks up the parsed company by the cell text. It stores the
        /// symbol in AuxValue and the name in AuxValue2, or empty strings when nothing matches. The
        /// collected texts are then handed back to the parse result as its company fields.
        /// </summary>
        private void UpdateRowsValues()
        {
            List<string> companiesNames = new List<string>();

            foreach (iGCell cell in gridPreviewWatchlistColumn.Cells)
            {
                if (cell.ColKey == "RowColumn" || cell.ColKey == "ActionColumn") 
                    continue;

                string companyName = Common.ConversionUtils.ToString(cell.Value);

                CompanyRowInfo companyInfo = m_parsedWatchlist.GetCompanyInfo(companyName);
                cell.AuxValue = companyInfo != null ? companyInfo.Symbol : string.Empty;
                cell.AuxValue2 = companyInfo != null ? companyInfo.Name : string.Empty;

                companiesNames.Add(companyName);
            }

            m_parsedWatchlist.ParseCompanyFields(companiesNames);
        }

        /// <summary>
        /// Every cell outside the action and row-number columns gets ReadOnly set to iGBool.True.
        /// </summary>
        private void MakeCellsInEditableMode()
        {
            foreach (iGCell cell in gridPreviewWatchlistColumn.Cells)
            {
                if (cell.ColKey == "ActionColumn" || cell.ColKey == "RowColumn") 
                    continue;

                cell.ReadOnly = iGBool.True;
            }
        }

        /// <summary>
        /// Collects AuxValue from every remaining company cell. That value was set by
        /// UpdateRowsValues or, after an edit, by GridPreviewWatchlistColumnAfterCommitEdit.
        /// </summary>
        private List<string> GetCompaniesSymbols()
        {
            List<string> companiesSymbols = new List<string>();
            foreach (iGCell cell in gridPreviewWatchlistColumn.Cells)
            {
                if (cell.Col.Key == "ActionColumn" || cell.Col.Key == "RowColumn") continue;

                string symbol = Common.ConversionUtils.ToString(cell.AuxValue);
                companiesSymbols.Add(symbol);
            }

            return companiesSymbols;
        }

        #endregion

        #region Custom Delimiter

        /// <summary>
        /// Uses the first character of the "other" text box as the delimiter, or a space when the
        /// box is empty. A non-empty box whose character matches the current delimiter returns
        /// without reparsing. For example, typing ";" while the delimiter is ',' switches to ';'
        /// and rebuilds the preview.
        /// </summary>
        private void HandleOtherDelimiter()
        {
            char newFileDelimtier = ' ';
            if (!string.IsNullOrEmpty(txtOtherDelimiter.Text))
            {
                newFileDelimtier = txtOtherDelimiter.Text.ToCharArray()[0];
                if (newFileDelimtier == m_fileDelimiter)
                    return;
            }

            m_fileDelimiter = newFileDelimtier;
            ParseWatchlistFileContent(newFileDelimtier);
        }

        #endregion

        #region Validation 

        /// <summary>
        /// Resets the highlight on every column: cell custom drawing is turned off and headers go
        /// back to foreground-only drawing. The grid is then invalidated so the old highlight
        /// disappears on the next paint.
        /// </summary>
        private void UpdateGridColumnHeaderAndCellsBackColor()
        {
            foreach (iGCol col in gridPreviewWatchlistColumn.Cols)
            {
                gridPreviewWatchlistColumn.Cols[col.Index].CellStyle.CustomDrawFlags = iGCustomDrawFlags.None;
                gridPreviewWatchlistColumn.Cols[col.Index].ColHdrStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
            }

            gridPreviewWatchlistColumn.Invalidate();
        }

        /// <summary>
        /// Shows the validation outcome in the status panel. On failure the error object is stored
        /// in panel1.Tag so a click can jump to the bad row. Add is enabled only when validation
        /// succeeds.
        /// </summary>
        private void ViewParsedValidationResult(ParsedWatchlistValidationResult validationResult)
        {
            if (!validationResult.IsSuccess)
            {
                m_parserStatusMessage = validationResult.Error.ErrorMessage;
                m_parserStatusMessageBackColor = ObtaRia.Main.CurrentTheme.Equation_ErrorMessage_BackColor;
                m_parserStatusMessageForeColor = ObtaRia.Main.CurrentTheme.Equation_ErrorMessage_ForeColor;
                m_parserStatusMessageImage = ObtaRia.Main.CurrentTheme.Wrong_Equation_Icon;
                panel1.Tag = validationResult.Error;
                panel1.Invalidate();
            }
            else
            {
                m_parserStatusMessage = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Columns have been mapped successfuly", 8);
                m_parserStatusMessageBackColor = ObtaRia.Main.CurrentTheme.Equation_SuccessMessage_BackColor;
                m_parserStatusMessageForeColor = ObtaRia.Main.CurrentTheme.Equation_SuccessMessage_ForeColor;
                m_parserStatusMessageImage = ObtaRia.Main.CurrentTheme.Correct_Equation_Icon;
                panel1.Invalidate();
            }

            btnAdd.Enabled = validationResult.IsSuccess;
        }

        /// <summary>
        /// Renumbers the "#" cells 1..n after a removal; row keys are not changed, so the
        /// Edit-button dictionary still finds each remaining row.
        /// </summary>
        private void ValidateRowsNumberCellValue()
        {
            foreach(iGRow row in gridPreviewWatchlistColumn.Rows)
                row.Cells["RowColumn"].Value = (row.Index + 1);
        }

        #endregion

        #region Painting

        /// <summary>
        /// Draws the "No Data To Preview" text itself, centred in the clip rectangle, with
        /// right-to-left direction for Arabic.
        /// </summary>
        private void LblNoData_Paint(object sender, PaintEventArgs e)
        {
            string txt = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("No Data To Preview", 2);
            StringFormat stringFormat = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.ABC, StringAlignment.Center, StringAlignment.Center, Common.GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);
            using (SolidBrush brush = new SolidBrush(lblNoData.ForeColor))
                e.Graphics.DrawString(txt, lblNoData.FontMapper.Font, brush, e.ClipRectangle, stringFormat);
        }

        #endregion

        #region Events

        #region Dialog Events

        /// <summary>
        /// Ctrl+V anywhere in the dialog does the same as the paste button; that handler ignores
        /// its arguments, so passing nulls is fine.
        /// </summary>
        private void ImportWatchlistFromFileDialog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V)
                BtnPasteDataClipboard_Click(null, null);
        }

        #endregion

        #region Handling Buttons & Radio Buttons & Checkboxes & Textboxes

        /// <summary>
        /// Any click on the checkbox rebuilds the preview with the current delimiter and the new
        /// header setting.
        /// </summary>
        private void ChkFirstRowContainsColumnsNames_CheckedChanged(object sender, EventArgs e)
        {
            ParseWatchlistFileContent(m_fileDelimiter);
        }

        /// <summary>
        /// Picking "other" fills an empty box with a space, enables the box and reparses with its
        /// character. If the text assignment has already reparsed through the text-changed handler,
        /// the explicit call finds the same delimiter and returns.
        /// </summary>
        private void RdoOther_CheckedChanged(object sender, EventArgs eventArgs)
        {
            if (rdoOther.Checked)
            {
                if (string.IsNullOrEmpty(txtOtherDelimiter.Text))
                    txtOtherDelimiter.Text = " ";

                txtOtherDelimiter.Enabled = true;
                txtOtherDelimiter.Focus();
                HandleOtherDelimiter();
            }
        }

        /// <summary>
        /// Runs only for the button that became checked. It skips the reparse when tab is already
        /// the delimiter, for example when AutoDetectFileDelimiter has just set it.
        /// </summary>
        private void RdoTab_CheckedChanged(object sender, EventArgs e)
        {
            if (!rdoTab.Checked) return;

            txtOtherDelimiter.Enabled = false;
            if (m_fileDelimiter.Equals('\t'))
                return;

            m_fileDelimiter = '\t';
            ParseWatchlistFileContent(m_fileDelimiter);
        }

        /// <summary>
        /// Same rule as the tab handler, for comma.
        /// </summary>
        private void RdoComma_CheckedChanged(object sender, EventArgs e)
        {
            if (!rdoComma.Checked) return;

            txtOtherDelimiter.Enabled = false;
            if (m_fileDelimiter.Equals(','))
                return;

            m_fileDelimiter = ',';
            ParseWatchlistFileContent(m_fileDelimiter);
        }

        /// <summary>
        /// Limits the box to one character: a printable key is blocked once the box holds any text,
        /// unless some text is selected and will be replaced. Control keys such as Backspace always
        /// pass.
        /// </summary>
        private void TxtOtherDelimiter_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && txtOtherDelimiter.Text.Length + 1 > 1 && txtOtherDelimiter.SelectedText.Length == 0)
                e.Handled = true;
        }

        private void TxtOtherDelimiter_TextChanged(object sender, EventArgs e)
        {
            HandleOtherDelimiter();
        }

        /// <summary>
        /// Shows the open-file dialog starting on the desktop. Cancelling returns without changing
        /// anything.
        /// </summary>
        private void BtnImportFile_Click(object sender, EventArgs e)
        {
            string filePath = null;

            var title = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Import Watchlist", 113);
            var startupDirectory = FilesPaths.UserDeskTopPath;
            // The filter shows only the program's own watchlist extension; the "*{0}|*{0}" format
            // uses it as both the label and the pattern.
            var extensions = string.Format("*{0}|*{0}", FilesPaths.SINGLE_LIVE_WATCHLIST_EXTENSION);
            if (!Common.FileUtils.TryOpenFileUsingOpenFileDialog(this, title, startupDirectory, extensions, out filePath))
                return;

            // The folder of the chosen file is saved as the single-watchlist directory setting
            // before the import runs.
            AppConfiguration.GetInstance.SingleWatchlistSaveDir = Path.GetDirectoryName(filePath);
            ImportWatchlistFile(filePath);
        }

        /// <summary>
        /// Reads clipboard text into the same field a file read fills, then follows the same path.
        /// Missing or empty text only shows a message.
        /// </summary>
        private void BtnPasteDataClipboard_Click(object sender, EventArgs e)
        {
            m_fileContent = string.Empty;
            if (Clipboard.ContainsText()) m_fileContent = Clipboard.GetText();

            if (string.IsNullOrEmpty(m_fileContent))
            {
                string errorMsg = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("The clipboard is empty", 10);
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Watchlist import", 0), string.Empty, errorMsg), this, false);
                return;
            }

            HandleImportedData();
        }

        /// <summary>
        /// Highlights the chosen column by turning on foreground drawing for its cells and header,
        /// after clearing every column. The +1 skips the "#" column at index 0 of the first-page
        /// grid.
        /// </summary>
        private void CmboAvailableColumns_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateGridColumnHeaderAndCellsBackColor();

            int colInex = cmboAvaliableColumns.SelectedIndex + 1;
            gridPreviewWatchlistColumn.Cols[colInex].ColHdrStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
            gridPreviewWatchlistColumn.Cols[colInex].CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
        }

        #endregion

        #region Paint Company Column Header Backgound color and the light colors of its cells

        // Paint Company Column Header background
        private void GridPreviewWatchlist_CustomDrawColHdrBackground(object sender, iGCustomDrawColHdrEventArgs e)
        {
            // Header background for the chosen column only: the fixed action and row-number
            // columns are skipped, and any other column is filled only when its index is
            // SelectedIndex + 1.
            Graphics g = e.Graphics;
            var key = gridPreviewWatchlistColumn.Cols[e.ColIndex].Key;
            if (key == "ColnameId" || key == "ActionColumn" ||key == "RowColumn")
                return;

            if (e.ColIndex != cmboAvaliableColumns.SelectedIndex + 1) return;


            using (SolidBrush myBrush = new SolidBrush(ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2))
                g.FillRectangle(myBrush, e.Bounds);
        }

        /// <summary>
        /// Fills the whole cell bounds with the first column colour for any cell the grid asks to
        /// be custom-drawn in the background.
        /// </summary>
        private void GridPreviewWatchlist_CustomDrawCellBackground(object sender, iGCustomDrawCellEventArgs e)
        {
            Graphics g = e.Graphics;
            using (SolidBrush myBrush = new SolidBrush(ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1))
                g.FillRectangle(myBrush, e.Bounds);
        }

        /// <summary>
        /// Striped rows: even indexes use the first default colour and odd ones the second, so row
        /// 0 gets colour 1 and row 1 gets colour 2.
        /// </summary>
        private void GridPreviewGridPreviewWatchlistColumnCellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            e.BackColor = e.RowIndex % 2 != 0 ?
                              ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor2 :
                              ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor1;
        }

        #endregion

        #region Grid Events

        /// <summary>
        /// After a company cell is edited, the new text replaces the parsed field at the same row
        /// index and validation runs again. The cell's symbol and name are then refreshed. Text
        /// that matches no company is stored as both symbol and name, so it reaches
        /// GetCompaniesSymbols unchanged. An unchanged value does nothing.
        /// </summary>
        private void GridPreviewWatchlistColumnAfterCommitEdit(object sender, iGAfterCommitEditEventArgs e)
        {
            iGRow row = gridPreviewWatchlistColumn.Rows[e.RowIndex];
            
            string oldValue = m_parsedWatchlist.CompaniesFields[e.RowIndex];
            string newValue = Common.ConversionUtils.ToString(row.Cells["CompanyColumn"].Value);
            
            if (!oldValue.Equals(newValue))
            {
                m_parsedWatchlist.CompaniesFields[e.RowIndex] = newValue;

                ViewParsedValidationResult(m_parsedWatchlist.ValidateParsing());

                CompanyRowInfo ed = m_parsedWatchlist.GetCompanyInfo(newValue);
                row.Cells["CompanyColumn"].AuxValue = ed == null ? newValue : ed.Symbol;
                row.Cells["CompanyColumn"].AuxValue2 = ed == null ? newValue : ed.Name;
            }
        }

        /// <summary>
        /// Paints the Edit button of an action cell into that cell's bounds each time the cell is
        /// drawn; cells with no button in the dictionary are left alone.
        /// </summary>
        private void GridPreviewWatchlistColumnCustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
        {
            var cell = gridPreviewWatchlistColumn.Cells[e.RowIndex, e.ColIndex];
            if (cell.ColKey != "ActionColumn")
                return;

            if (!m_gridKeyValuePairs.ContainsKey(cell.RowKey + "_" + cell.ColKey))
                return;

            CustomGridButton button = m_gridKeyValuePairs[cell.RowKey + "_" + cell.ColKey];
            button.ClientRectangle = e.Bounds;
            button.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Edit", 23);
            button.DrawMe(e.Graphics);
        }

        /// <summary>
        /// Hovering an action cell passes its row key to every button and then repaints the grid at
        /// once so the hover colours show.
        /// </summary>
        private void GridPreviewWatchlistColumnCellMouseEnter(object sender, iGCellMouseEnterLeaveEventArgs e)
        {
            var cell = gridPreviewWatchlistColumn.Cells[e.RowIndex, e.ColIndex];
            if (cell.ColKey != "ActionColumn")
                return;

            foreach (CustomGridButton btn in m_gridKeyValuePairs.Values)
                btn.SetMouseHover(cell.RowKey);

            gridPreviewWatchlistColumn.Refresh();
        }

        /// <summary>
        /// Leaving an action cell clears the hover state on every button and repaints.
        /// </summary>
        private void GridPreviewWatchlistColumnCellMouseLeave(object sender, iGCellMouseEnterLeaveEventArgs e)
        {
            var cell = gridPreviewWatchlistColumn.Cells[e.RowIndex, e.ColIndex];
            if (cell.ColKey != "ActionColumn")
                return;

            foreach (CustomGridButton btn in m_gridKeyValuePairs.Values)
                btn.IsMouseHover = false;

            gridPreviewWatchlistColumn.Refresh();

        }

        /// <summary>
        /// A press on an action cell stores the mouse position for the context-menu handlers and
        /// opens the menu there. Rows with no key, or no button, are ignored.
        /// </summary>
        private void GridPreviewWatchlistColumnCellMouseDown(object sender, iGCellMouseDownEventArgs e)
        {
            var cell = gridPreviewWatchlistColumn.Cells[e.RowIndex, e.ColIndex];
            if (cell.ColKey == "ActionColumn")
            {
                if (string.IsNullOrEmpty(cell.RowKey))
                    return;

                if (!m_gridKeyValuePairs.ContainsKey(cell.RowKey + "_" + cell.ColKey))
                    return;

                gridPreviewWatchlistColumn.MouseLocation = e.MousePos;
                gridPreviewWatchlistColumn.ContextMenuStrip.Show(gridPreviewWatchlistColumn, e.MousePos);
            }
        }

        #endregion

        #region  Paint Parser Status Messages Panel

        private void PnlParserStatusMessage_Click(object sender, EventArgs e)
        {
            if (panel1.Tag == null) return;
            WatchlistParserError wpe = (WatchlistParserError) panel1.Tag;
            switch (wpe.ErrorType)
            {
                case WatchlistParserErrorType.InvalidCompany:
                case WatchlistParserErrorType.CompanyFieldsAreEmpty:
                    Common.DrawingUtils.beginUpdate(gridPreviewWatchlistColumn);
                    var index = wpe.LineNumber - 1;
                    gridPreviewWatchlistColumn.Rows[index].Selected = true;
                    Common.DrawingUtils.endUpdate(gridPreviewWatchlistColumn);
                    break;
            }
        }

        /// <summary>
        /// Fills the panel with the status colour, centres the icon vertically 5 pixels from the
        /// edge and draws the message beside it. For Arabic the icon's rectangle is mirrored within
        /// the panel. With a 24-pixel panel and a 16-pixel icon, the icon's top is 24/2 - 16/2 = 4.
        /// </summary>
        private void PnlParserStatusMessage_Paint(object sender, PaintEventArgs e)
        {
            if (m_parserStatusMessageImage == null)
                return;

            Rectangle r = panel1.ClientRectangle;
            using (SolidBrush brush = new SolidBrush(m_parserStatusMessageBackColor))
                e.Graphics.FillRectangle(brush, r);

            Rectangle rImage = new Rectangle(r.X + 5, r.Y + (r.Height / 2) - (m_parserStatusMessageImage.Height / 2), m_parserStatusMessageImage.Width, m_parserStatusMessageImage.Height);
            rImage = Common.DrawingUtils.rtl(Common.GlobalFlags.IsArabic, rImage, r);

            e.Graphics.DrawImageUnscaledAndClipped(m_parserStatusMessageImage, rImage);

            int x = Common.GlobalFlags.IsArabic ? 0 : rImage.Location.X + rImage.Width + 10;
            // The text area starts 10 pixels after the icon, or at 0 for Arabic, and is narrowed
            // by the icon width plus 10.
            Rectangle rString = new Rectangle(x, r.Y + (Common.GlobalFlags.IsArabic ? 2 : 0), r.Width - rImage.Width - 10, r.Height);
            StringFormat stringFormat = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.ABC, StringAlignment.Near, StringAlignment.Center, Common.GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);

            using (SolidBrush brushFore = new SolidBrush(m_parserStatusMessageForeColor))
                e.Graphics.DrawString(m_parserStatusMessage, ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont, brushFore, rString, stringFormat);
        }

        #endregion

        #region Panel with buttons to continue importing file

        /// <summary>
        /// Moves to the second page. It hides the import, delimiter and column-picker controls,
        /// shows the preview label, status panel and Add, then shrinks the form and re-sizes the
        /// group with the same formula as InitDesigner. The grid conversion has to run after the
        /// menu is built and while the picker still holds the chosen index; validation runs last,
        /// on the reduced grid.
        /// </summary>
        private void BtnContinue_Click(object sender, EventArgs e)
        {
            UpdateGridColumnHeaderAndCellsBackColor();

            pnlImportRowFile.Visible = false;
            pnlRowButtons.Visible = pnlComboBox.Visible = btnContinue.Visible = false;

            lblPreviewWatchlist.Visible = panel1.Visible = btnAdd.Visible = true;
            lblAdd.Top = lblPreviewWatchlist.Bottom + 5;
            lblAdd.Height = Common.GlobalFlags.IsArabic ? 58 : 50;
            lblAdd.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Double click on Columns Names Header or Cells to modify or change their values.", 4);
            groupBox1.Top = lblAdd.Bottom + 10;
            groupBox1.Height += Common.GlobalFlags.IsArabic ? 20 : 50;
            Height -= Common.GlobalFlags.IsArabic ? 100 : 50;
            group.Size = new Size(Width - 20, Height - 94);
            btnCancel.Top = btnAdd.Top;

            BuildWatchlistContextMenu();

            UpdateWatchlistGridProperties();
            ViewParsedValidationResult(m_parsedWatchlist.ValidateParsing());
        }

        /// <summary>
        /// Setting DialogResult on a modal form ends ShowDialog with Cancel; WatchlistInfo is not
        /// set.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region Last Page Buttons

        /// <summary>
        /// Builds the result: a fresh ID from the service and a title taken from the file name, or
        /// the translated default when there is none. The service then makes the name unique. The
        /// symbols are read from the grid before the dialog closes with OK.
        /// </summary>
        private void BtnAdd_Click(object sender, EventArgs e)
        {
            WatchlistInfo = new UserWatchlistInfo();
            WatchlistInfo.ID = WatchlistsService.Instance.GetNewID();

            string watchlistTitle = !string.IsNullOrEmpty(m_fileNewTitleName) ? m_fileNewTitleName : TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("New Watchlist", 24);
            WatchlistInfo.Name = WatchlistsService.Instance.InsureUniqueName(watchlistTitle);

            WatchlistInfo.Symbols = GetCompaniesSymbols();

            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion

        #region Edit Watchlist

        /// <summary>
        /// Creates the row context menu only when Continue is pressed and attaches it to the grid.
        /// The title item shows the company name or column header, and the Edit and Remove items
        /// act on the stored mouse position.
        /// </summary>
        private void BuildWatchlistContextMenu()
        {
            // Grid Company context menu
            ContextMenuColumn = new InternalFlatContextMenu();
            gridPreviewWatchlistColumn.ContextMenuStrip = ContextMenuColumn;
            ContextMenuColumn.Opening += ContextMenuColumn_Opening;

            MenuItemCompanyTitle = new FlatContextMenuSubItemHeader();
            MenuItemCompanyTitle.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            MenuItemCompanyTitle.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            MenuItemCompanyTitle.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            ContextMenuColumn.MenuItems.Add(MenuItemCompanyTitle);

            MenuItemEditCompanyRow = ContextMenuColumn.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("&Edit", 35), ObtaRia.Main.CurrentTheme.EditImage, null, EditCompanyRow_Click);
            MenuItemSeparator1 = ContextMenuColumn.AddSeparator();
            MenuItemRemoveCompanyRow = ContextMenuColumn.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("&Remove", 82), ObtaRia.Main.CurrentTheme.DeleteImage, null, RemoveCompanyRow_Click);
            MenuItemSeparator2 = ContextMenuColumn.AddSeparator();
        }

        /// <summary>
        /// Every item is hidden first and then shown case by case, using the position last stored
        /// in MouseLocation. Over the header, the action column cancels the menu and other columns
        /// show only their header text as title. Below the header, a column index beyond the last
        /// column cancels. A row under the mouse shows all items with the company name as title.
        /// </summary>
        private void ContextMenuColumn_Opening(object sender, CancelEventArgs e)
        {
            MenuItemCompanyTitle.Visible = false;
            MenuItemEditCompanyRow.Visible = false;
            MenuItemSeparator1.Visible = false;
            MenuItemRemoveCompanyRow.Visible = false;
            MenuItemSeparator2.Visible = false;

            string key = gridPreviewWatchlistColumn.Cols[gridPreviewWatchlistColumn.CurColIndex].Key;

            iGHdrRow hRow = gridPreviewWatchlistColumn.Header.Rows.FromY(gridPreviewWatchlistColumn.MouseLocation.Y);
            if (hRow != null)
            {
                if (key == "ActionColumn")
                {
                    e.Cancel = true;
                    return;
                }

                MenuItemCompanyTitle.Visible = true;
                MenuItemCompanyTitle.ItemText = !string.IsNullOrEmpty(key) ? Common.ConversionUtils.ToString(gridPreviewWatchlistColumn.Cols[key].Text) : string.Empty;
                return;
            }

            if (gridPreviewWatchlistColumn.CurColIndex >= gridPreviewWatchlistColumn.Cols.Count)
            {
                e.Cancel = true;
                return;
            }

            iGRow row = gridPreviewWatchlistColumn.Rows.FromY(gridPreviewWatchlistColumn.MouseLocation.Y);
            if (row != null)
            {
                MenuItemCompanyTitle.Visible = true;
                MenuItemEditCompanyRow.Visible = true;
                MenuItemSeparator1.Visible = true;
                MenuItemRemoveCompanyRow.Visible = true;
                MenuItemSeparator2.Visible = true;

                MenuItemCompanyTitle.ItemText = Common.ConversionUtils.ToString(row.Cells["CompanyColumn"].AuxValue2);
            }
        }

        /// <summary>
        /// Starts an edit on the cell under the stored position. Clicks on the number or action
        /// cell are redirected to the same row's company cell, so the edit always targets the
        /// company text.
        /// </summary>
        private void EditCompanyRow_Click(object sender, EventArgs e)
        {
            iGCell cell = gridPreviewWatchlistColumn.Cells.FromPoint(gridPreviewWatchlistColumn.MouseLocation.X, gridPreviewWatchlistColumn.MouseLocation.Y);
            if (cell != null)
            {
                if (cell.ColKey == "RowColumn" || cell.ColKey == "ActionColumn")
                    cell = gridPreviewWatchlistColumn.Rows[cell.RowIndex].Cells["CompanyColumn"];

                gridPreviewWatchlistColumn.CurCell = cell;
                gridPreviewWatchlistColumn.RequestEditCurCell();
            }
        }

        /// <summary>
        /// Removing a row updates both the grid and CompaniesFields at the same index so the two
        /// stay aligned for later edits, then renumbers the rows and validates again.
        /// </summary>
        private void RemoveCompanyRow_Click(object sender, EventArgs e)
        {
            iGRow row = gridPreviewWatchlistColumn.Rows.FromY(gridPreviewWatchlistColumn.MouseLocation.Y);
            if (row != null)
            {
                int rowIndex = row.Index;
                gridPreviewWatchlistColumn.Rows.RemoveAt(rowIndex);
                ValidateRowsNumberCellValue();

                m_parsedWatchlist.CompaniesFields.RemoveAt(rowIndex);

                ViewParsedValidationResult(m_parsedWatchlist.ValidateParsing());
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Disposes the component container created in InitializeComponent before the base dialog
        /// disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the container, font-based scaling and the fixed 750 by 530 client size that
        /// InitDesigner's layout is computed from.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(750, 530);
        }
    }
}
