/*
 * A two-step modal dialog that turns delimited text, or a JSON free-columns file, into free column
 * definitions and saves them. Text comes from a file picker, the file-path constructor or the
 * clipboard and is stored in mFileContent. The delimiter, value type and header row are then
 * auto-detected, and the shared FreeColumnsService parses the text into mParsedFreeColumns, which
 * the preview grid mirrors row by row and column by column. Each change to the delimiter, the type
 * or the header option reparses the text and rebuilds the grid. Continue moves to the preview
 * step, where row deletion, cell edits and column renames update mParsedFreeColumns and rerun its
 * validation. Add turns the grid back into FreeColumnInfo objects for the service, and the dialog
 * returns OK only when the save callback reports success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Common;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.CustomGridControl;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.FreeColumns;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.FreeColumns;
using ObtaRia;
using CustomButton = FenvoVo.CustomControls.CustomButton;

namespace TickerChartLive.Views.Dialogs.FreeColumns
{
    /// <summary>
    /// Grid column positions follow a shared convention. Before the preview step the grid holds
    /// RowNumberColumn, then CompanyColumn, then the free columns from index 2. After
    /// UpdateFreeColumnsGridProperties inserts iGActionCol at index 0, those move to 1, 2 and 3
    /// onward. The Cells[2] lookup in AfterCommitEdit and the +3 offsets in the column editor
    /// callbacks depend on that shifted layout.
    /// </summary>
    public class ImportFreeColumnsFromFileDialog : CustomDialogBox
    {
        /// <summary>
        /// Raw text from the last file or clipboard read. While it is null or empty,
        /// ParseFreeColumnFileContent returns at once, so changing an option before anything is
        /// loaded has no effect.
        /// </summary>
        private string mFileContent;
        /// <summary>
        /// Separator used for parsing. Code that checks a radio button programmatically sets this
        /// field first, so the radio's handler sees no change and skips a second parse.
        /// </summary>
        private char mFileDelimiter;

        internal CustomGroupBox grpImportFreeColumns;
        private CustomLabel lblDescription;
        private Panel pnlImport;
        private Panel pnlPreview;
        private CustomLabel lblPreview;
        private CustomGrid grdPreviewFreeColumns;
        private Panel pnlAdvancedOptions;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnImportFile;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnPasteDataClipboard;
        private FreeColumnTypeControl columnTypeControl;

        private CustomCheckBox chkFirstRowContainsColumnsNames;
        private CustomLabel lblDelimiter;
        private CustomRadioButton rdoComma;
        private CustomRadioButton rdoTab;
        private CustomRadioButton rdoOther;
        private CustomTextBox txtOtherDelimiter;
        private CustomLabel lblNoData;
        private DoubleBufferPanel pnlParserStatusMessage;

        private FenvoVo.CustomControls.CustomButton.CustomButton btnEditColumns;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnContinue;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnAdd;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnCancel;

        /// <summary>
        /// Parsed model behind the preview grid. Grid row indexes match Records indexes, and free
        /// grid columns match FreeColumns by position; each edit, rename, delete and row removal
        /// updates both sides together.
        /// </summary>
        private ParsedFreeColumns mParsedFreeColumns;
        /// <summary>
        /// Owner-drawn dropdown buttons for the action column, keyed by row key plus ':' plus
        /// column key, for example '3:iGActionCol'. Row keys are not renumbered when a row is
        /// deleted, so the remaining rows still find their button.
        /// </summary>
        private Dictionary<string, CustomGridButton> mGridPreviewFreeColumnsButtons = new Dictionary<string, CustomGridButton>();
        /// <summary>
        /// Status bar text, colors and icon. ViewParsedValidationResult writes them and
        /// PnlParserStatusMessage_Paint reads them; while the icon is null no result exists yet and
        /// the bar paints nothing.
        /// </summary>
        private string mStatusMessage;
        private Color mStatusMessageBackColor;
        private Color mStatusMessageForeColor;
        private Image mStatusMessageIcon;
        /// <summary>
        /// Translated once in the constructor and then reused by the no-data painter and the
        /// preview label.
        /// </summary>
        private readonly string mNoDataStringMessage;
        /// <summary>
        /// The context menu and its items exist only once BuildFreeColumnsContextMenu has run
        /// during the Continue step; ContextMenuColumn_Opening switches item visibility on each
        /// opening.
        /// </summary>
        private InternalFlatContextMenu mContextMenu;
        private FlatContextMenuSubItem mContextMenuHeaderTitle;
        private FlatContextMenuSubItem mContextMenuEditColumn;
        private FlatMenuStripSeparator mContextMenuFirstSeparator;
        private FlatContextMenuSubItem mContextMenuDeleteRow;
        private FlatMenuStripSeparator mContextMenuSecondSeparator;
        private FlatContextMenuSubItem mContextMenuEditColumns;

        private IContainer components;

        /// <summary>
        /// The order of calls matters. InitializeComponent sets the 750x535 client size that
        /// InitDesigner reads to size and place controls, SetControlsText needs those controls to
        /// exist, and UpdateLayout mirrors their final positions for Arabic. KeyPreview lets the
        /// form see Ctrl+V before the focused child control does.
        /// </summary>
        public ImportFreeColumnsFromFileDialog()
        {
            mNoDataStringMessage = "No data available in the table";
            mNoDataStringMessage = TcTextTranslation.ArabizingFormText(mNoDataStringMessage, 4);
            //default delimiter is <TAB>
            mFileDelimiter = '\t';
            InitializeComponent();
            InitDesigner();

            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            KeyPreview = true;

            SetControlsText();
            UpdateLayout();
            KeyDown += FrmImportFreeColumnsFromFile_KeyDown;
        }

        /// <summary>
        /// Loads the given file straight after construction. Unlike the Import File button path,
        /// this call is not inside a try block, so an exception from building the FileInfo or
        /// reading the file reaches the caller.
        /// </summary>
        public ImportFreeColumnsFromFileDialog(string filePath)
            : this()
        {
            HandleFileSelected(filePath);
        }

        /// <summary>
        /// Builds every control in code. Positions chain off the Bottom and Right of earlier
        /// controls: pnlImport sits 3 px below lblDescription, pnlPreview 5 px below pnlImport, and
        /// pnlAdvancedOptions 5 px below pnlPreview. Reordering these blocks therefore changes the
        /// layout. Sizes taken from Width and Height need the client size that InitializeComponent
        /// sets first.
        /// </summary>
        private void InitDesigner()
        {
            grpImportFreeColumns = new CustomGroupBox();
            lblDescription = new CustomLabel();
            pnlImport = new Panel();
            pnlAdvancedOptions = new Panel();
            btnImportFile = new FenvoVo.CustomControls.CustomButton.CustomButton();
            btnPasteDataClipboard = new FenvoVo.CustomControls.CustomButton.CustomButton();

            columnTypeControl = new FreeColumnTypeControl(25);
            chkFirstRowContainsColumnsNames = new CustomCheckBox();
            lblDelimiter = new CustomLabel();
            rdoComma = new CustomRadioButton();
            rdoTab = new CustomRadioButton();
            rdoOther = new CustomRadioButton();
            txtOtherDelimiter = new CustomTextBox();

            pnlPreview = new Panel();
            lblPreview = new CustomLabel();
            grdPreviewFreeColumns = new CustomGrid();
            lblNoData = new CustomLabel();
            pnlParserStatusMessage = new DoubleBufferPanel();

            btnEditColumns = new FenvoVo.CustomControls.CustomButton.CustomButton();
            btnContinue = new FenvoVo.CustomControls.CustomButton.CustomButton();
            btnAdd = new FenvoVo.CustomControls.CustomButton.CustomButton();
            btnCancel = new FenvoVo.CustomControls.CustomButton.CustomButton();

            SuspendLayout();

            // 
            // grpImportFreeColumns
            // 
            grpImportFreeColumns.BackColor = Color.Transparent;
            grpImportFreeColumns.FlatStyle = FlatStyle.Flat;
            grpImportFreeColumns.Location = new Point(10, 40);
            // The group box starts 40 px down with a 10 px side margin and leaves 94 px of the
            // form height outside it, which is where the bottom button row sits.
            grpImportFreeColumns.Size = new Size(Width - 20, Height - 94);

            // 
            // lblDescription
            // 
            lblDescription.BackColor = Main.CurrentTheme.TechnicalSupport_NoteBackColor;
            lblDescription.Location = new Point(10, 5);
            // The Arabic layout uses a taller description (115 px against 95) and a shorter
            // preview panel (203 px against 218), so the advanced options panel below still fits.
            lblDescription.Size = new Size(grpImportFreeColumns.Width - 20, GlobalFlags.IsArabic ? 115 : 95);
            lblDescription.Padding = new Padding(10);

            // 
            // lblPreview
            // 
            lblPreview.BackColor = Color.Transparent;
            lblPreview.Location = new Point(10, 6);
            lblPreview.Size = new Size(120, 22);
            lblPreview.Visible = false;

            // 
            // pnlImport
            // 
            pnlImport.BackColor = Color.Transparent;
            pnlImport.BorderStyle = BorderStyle.None;
            pnlImport.Location = new Point(10, lblDescription.Bottom + 3);
            pnlImport.Size = new Size(grpImportFreeColumns.Width - 20, 30);

            // 
            // btnImportFile
            // 
            btnImportFile.Location = new Point(5, 5);
            btnImportFile.Size = new Size(180, 22);
            btnImportFile.NonResizableFont = true;
            btnImportFile.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            btnImportFile.Click += BtnImportFile_Click;

            // 
            // btnPasteDataClipboard
            // 
            btnPasteDataClipboard.Location = new Point(btnImportFile.Right + 20, 5);
            btnPasteDataClipboard.Size = new Size(180, 22);
            btnPasteDataClipboard.NonResizableFont = true;
            btnPasteDataClipboard.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            btnPasteDataClipboard.Click += BtnPasteDataClipboard_Click;

            // 
            // pnlPreview
            // 
            pnlPreview.BackColor = Color.Transparent;
            pnlPreview.BorderStyle = BorderStyle.FixedSingle;
            pnlPreview.Location = new Point(10, pnlImport.Bottom + 5);
            pnlPreview.Size = new Size(grpImportFreeColumns.Width - 20, GlobalFlags.IsArabic ? 203 : 218);

            // 
            // lblNoData
            // 
            lblNoData.BackColor = Color.Transparent;
            lblNoData.FontMapper = Main.CurrentTheme.LargeBoldFont;
            lblNoData.Dock = DockStyle.Fill;
            lblNoData.Paint += LblNoData_Paint;

            // 
            // grdPreviewFreeColumns
            // 
            grdPreviewFreeColumns.BackColor = Color.Transparent;
            // The grid stays hidden until a parse succeeds; until then lblNoData fills the same
            // panel.
            grdPreviewFreeColumns.Visible = false;
            grdPreviewFreeColumns.RowHeader.Visible = true;
            grdPreviewFreeColumns.Dock = DockStyle.Fill;
            grdPreviewFreeColumns.HotTracking = false;
            grdPreviewFreeColumns.FocusRect = false;
            grdPreviewFreeColumns.LayoutObject.Flags = (iGLayoutFlags)114;
            grdPreviewFreeColumns.PageCapacity = 300;
            grdPreviewFreeColumns.FollowGlobalSettings = false;
            grdPreviewFreeColumns.Header.BackColor = Color.Transparent;
            grdPreviewFreeColumns.TreeCol = null;
            grdPreviewFreeColumns.SelectionMode = iGSelectionMode.One;
            grdPreviewFreeColumns.BorderStyle = (iGBorderStyle)3;
            grdPreviewFreeColumns.NonResizableFont = true;
            // Gridline and selection colors are copied from the application grid color settings
            // once, at construction. A later change to those settings does not reach an open
            // dialog.
            grdPreviewFreeColumns.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
            grdPreviewFreeColumns.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            grdPreviewFreeColumns.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            grdPreviewFreeColumns.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            grdPreviewFreeColumns.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            grdPreviewFreeColumns.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            grdPreviewFreeColumns.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
            grdPreviewFreeColumns.CustomDrawCellForeground += GridPreviewFreeColumns_CustomDrawCellForeground;
            grdPreviewFreeColumns.CellDynamicFormatting += GridPreviewFreeColumns_CellDynamicFormatting;
            // AfterCommitEdit keeps mParsedFreeColumns in step with cell edits. The mouse handlers
            // drive the hover state of the action-column buttons and the context menu.
            grdPreviewFreeColumns.AfterCommitEdit += GridPreviewFreeColumns_AfterCommitEdit;
            grdPreviewFreeColumns.CellMouseDown += GridPreviewFreeColumns_CellMouseDown;
            grdPreviewFreeColumns.CellMouseLeave += GridPreviewFreeColumns_CellMouseLeave;
            grdPreviewFreeColumns.CellMouseEnter += GridPreviewFreeColumns_CellMouseEnter;

            // 
            // pnlAdvancedOptions
            // 
            pnlAdvancedOptions.BackColor = Color.Transparent;
            pnlAdvancedOptions.BorderStyle = BorderStyle.None;
            pnlAdvancedOptions.Location = new Point(10, pnlPreview.Bottom + 5);
            pnlAdvancedOptions.Size = new Size(grpImportFreeColumns.Width - 20, 67);

            // 
            // columnTypeControl
            // 
            columnTypeControl.BackColor = Color.Transparent;
            columnTypeControl.Location = new Point(0, 7);
            // Index 0 of this combo means numeric values and index 1 means text.
            // ParseFreeColumnFileContent, AutoDetectFreeColumnDataType and GetFreeColumnsInfo all
            // read it that way. A change of selection reparses the loaded content.
            columnTypeControl.comboFreeColumnDataType.Width = GlobalFlags.IsArabic ? 125 : 105;
            columnTypeControl.comboFreeColumnDataType.ComboBox_SelectedIndexChanged += ComboColumnDataType_SelectedIndexChanged;

            // 
            // chkFirstRowContainsColumnsNames
            // 
            chkFirstRowContainsColumnsNames.BackColor = Color.Transparent;
            chkFirstRowContainsColumnsNames.Location = new Point(0, columnTypeControl.Bottom + 13);
            chkFirstRowContainsColumnsNames.Size = new Size(GlobalFlags.IsArabic ? 300 : 255, 22);
            chkFirstRowContainsColumnsNames.NonResizableFont = true;
            chkFirstRowContainsColumnsNames.Checked = false;
            // The handler is subscribed to Click, not CheckedChanged; it reparses with the current
            // delimiter.
            chkFirstRowContainsColumnsNames.Click += ChkFirstRowContainsColumnsNames_CheckedChanged;

            // 
            // lblDelimiter
            // 
            lblDelimiter.BackColor = Color.Transparent;
            lblDelimiter.Location = new Point(chkFirstRowContainsColumnsNames.Right + (GlobalFlags.IsArabic ? 77 : 145), chkFirstRowContainsColumnsNames.Top + (GlobalFlags.IsArabic ? 1 : 2));
            lblDelimiter.Size = new Size(GlobalFlags.IsArabic ? 120 : 90, 22);

            // 
            // rdoComma
            // 
            rdoComma.BackColor = Color.Transparent;
            rdoComma.Location = new Point(lblDelimiter.Right + 7, chkFirstRowContainsColumnsNames.Top);
            rdoComma.Size = new Size(67, 22);
            rdoComma.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            rdoComma.NonResizableFont = true;
            rdoComma.CheckedChanged += RdoComma_CheckedChanged;

            // 
            // rdoTab
            // 
            rdoTab.BackColor = Color.Transparent;
            rdoTab.Location = new Point(rdoComma.Right + 7, chkFirstRowContainsColumnsNames.Top);
            rdoTab.Size = new Size(46, 22);
            rdoTab.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            rdoTab.NonResizableFont = true;
            // Tab starts checked to match the default value of mFileDelimiter.
            rdoTab.Checked = true;
            rdoTab.CheckedChanged += RdoTab_CheckedChanged;

            // 
            // rdoOther
            // 
            rdoOther.BackColor = Color.Transparent;
            rdoOther.Location = new Point(rdoTab.Right + (GlobalFlags.IsArabic ? 7 : 4), chkFirstRowContainsColumnsNames.Top);
            rdoOther.Size = new Size(GlobalFlags.IsArabic ? 47 : 57, 22);
            rdoOther.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            rdoOther.NonResizableFont = true;
            rdoOther.Text = "Other";
            rdoOther.CheckedChanged += RdoOther_CheckedChanged;

            // 
            // txtOtherDelimiter
            // 
            txtOtherDelimiter.Location = new Point(rdoOther.Right, chkFirstRowContainsColumnsNames.Top);
            txtOtherDelimiter.Size = new Size(30, 22);
            txtOtherDelimiter.NonResizableFont = true;
            // The box is enabled only while Other is selected, so a typed delimiter applies only
            // in that mode.
            txtOtherDelimiter.Enabled = false;
            txtOtherDelimiter.NonResizableFont = true;
            txtOtherDelimiter.TextBox_TextChanged += TxtOtherDelimiter_TextChanged;
            // KeyPress keeps the box to one character, and TextChanged reparses using the first
            // character.
            txtOtherDelimiter.TextBox_KeyPress += TxtOtherDelimiter_KeyPress;

            // 
            // pnlParserStatusMessage
            // 
            pnlParserStatusMessage.BackColor = Main.CurrentTheme.TechnicalSupport_NoteBackColor;
            pnlParserStatusMessage.Dock = DockStyle.Bottom;
            pnlParserStatusMessage.Height = 24;
            // Hidden during the import step; BtnContinue_Click shows it.
            pnlParserStatusMessage.Visible = false;
            pnlParserStatusMessage.Click += PnlParserStatusMessage_Click;
            pnlParserStatusMessage.Paint += PnlParserStatusMessage_Paint;
            pnlParserStatusMessage.MouseLeave += PnlParserStatusMessage_MouseLeave;


            // 
            // btnEditColumns
            // 
            btnEditColumns.Size = new Size(110, 22);
            btnEditColumns.Location = new Point(Width - btnEditColumns.Width - 30, Bottom - btnEditColumns.Height - 13);
            btnEditColumns.NonResizableFont = true;
            btnEditColumns.Visible = false;
            btnEditColumns.Click += BtnEditColumns_Click;

            // 
            // btnCancel
            // 
            btnCancel.Size = new Size(75, 22);
            btnCancel.Location = new Point(Width - btnCancel.Width - 10, Bottom - btnCancel.Height - 13);
            btnCancel.NonResizableFont = true;
            btnCancel.Click += BtnCancel_Click;

            // 
            // btnContinue
            // 
            btnContinue.Size = new Size(75, 22);
            btnContinue.Location = new Point(btnCancel.Left - btnContinue.Width - 10, btnCancel.Top);
            btnContinue.NonResizableFont = true;
            // Stays disabled until content has been loaded and parsed.
            btnContinue.Enabled = false;
            btnContinue.Click += BtnContinue_Click;


            // 
            // btnAdd
            // 
            btnAdd.Size = new Size(75, 22);
            // btnAdd sits in btnContinue's position. Add stays hidden until BtnContinue_Click
            // hides Continue and shows Add, so the two are never visible together.
            btnAdd.Location = new Point(btnCancel.Left - btnContinue.Width - 10, btnCancel.Top);
            btnAdd.NonResizableFont = true;
            btnAdd.Visible = false;
            btnAdd.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            btnAdd.Click += BtnAdd_Click;

            // 
            // add controls to the UI
            //

            pnlImport.Controls.Add(btnImportFile);
            pnlImport.Controls.Add(btnPasteDataClipboard);

            pnlPreview.Controls.Add(lblNoData);
            pnlPreview.Controls.Add(grdPreviewFreeColumns);
            pnlPreview.Controls.Add(pnlParserStatusMessage);


            pnlAdvancedOptions.Controls.Add(columnTypeControl);
            pnlAdvancedOptions.Controls.Add(chkFirstRowContainsColumnsNames);
            pnlAdvancedOptions.Controls.Add(lblDelimiter);
            pnlAdvancedOptions.Controls.Add(rdoComma);
            pnlAdvancedOptions.Controls.Add(rdoTab);
            pnlAdvancedOptions.Controls.Add(rdoOther);
            pnlAdvancedOptions.Controls.Add(txtOtherDelimiter);

            grpImportFreeColumns.Controls.Add(lblPreview);
            grpImportFreeColumns.Controls.Add(lblDescription);
            grpImportFreeColumns.Controls.Add(pnlImport);
            grpImportFreeColumns.Controls.Add(pnlPreview);
            grpImportFreeColumns.Controls.Add(pnlAdvancedOptions);
            grpImportFreeColumns.Controls.Add(btnEditColumns);

            Controls.Add(grpImportFreeColumns);
            Controls.Add(btnContinue);
            Controls.Add(btnAdd);
            Controls.Add(btnCancel);

            ResumeLayout(false);
        }

        /// <summary>
        /// Mirrors horizontal positions for right-to-left display. Each control's new X is the
        /// parent width minus its X minus its own width; a 75 px button at X 665 in a 750 px parent
        /// moves to X 10. It runs once, from the constructor, and a second call would mirror every
        /// control back.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            RightToLeft = RightToLeft.Yes;

            foreach (Control control in Controls)
            {
                control.Location = new Point(Width - control.Location.X - control.Width, control.Location.Y);
            }

            foreach (Control control in grpImportFreeColumns.Controls)
            {
                control.Location = new Point(grpImportFreeColumns.Width - control.Location.X - control.Width, control.Location.Y);
            }

            foreach (Control control in pnlImport.Controls)
            {
                // pnlImport's children are mirrored against pnlPreview.Width. Both panels are
                // created with the same width (group width minus 20), so the result is the same as
                // mirroring against pnlImport.
                control.Location = new Point(pnlPreview.Width - control.Location.X - control.Width, control.Location.Y);
            }

            foreach (Control control in pnlAdvancedOptions.Controls)
            {
                control.Location = new Point(pnlAdvancedOptions.Width - control.Location.X - control.Width, control.Location.Y);
            }

            foreach (Control control in pnlPreview.Controls)
            {
                control.Location = new Point(pnlPreview.Width - control.Location.X - control.Width, control.Location.Y);
            }
        }

        /// <summary>
        /// Each caption goes through TcTextTranslation.ArabizingFormText with its own numeric
        /// argument. The literal "Other" that InitDesigner gives rdoOther is replaced here.
        /// </summary>
        private void SetControlsText()
        {
            TitleText = TcTextTranslation.ArabizingFormText("Import Free Columns from Files", 36);
            lblDescription.Text = TcTextTranslation.ArabizingFormText("You are here because Microsoft Excel cannot open this file, you can import the data in this file in the preview area to be used after that to create Free columns.", 3);
            btnImportFile.Text = TcTextTranslation.ArabizingFormText("Import File...", 2);
            btnPasteDataClipboard.Text = TcTextTranslation.ArabizingFormText("Paste Data from Clipboard...", 1);
            chkFirstRowContainsColumnsNames.Text = TcTextTranslation.ArabizingFormText("First row contains columns names", 12);
            lblDelimiter.Text = TcTextTranslation.ArabizingFormText("Field delimiter", 0);
            rdoComma.Text = TcTextTranslation.ArabizingFormText("Comma", 5);
            rdoTab.Text = TcTextTranslation.ArabizingFormText("Tab", 6);
            rdoOther.Text = TcTextTranslation.ArabizingFormText("Other", 7);
            lblPreview.Text = TcTextTranslation.ArabizingFormText(mNoDataStringMessage, 14);
            btnEditColumns.Text = TcTextTranslation.ArabizingFormText("Edit Columns...", 24);
            btnContinue.Text = TcTextTranslation.ArabizingFormText("Continue", 10);
            btnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", 11);
            btnAdd.Text = TcTextTranslation.ArabizingFormText("Add", 9);
        }

        /// <summary>
        /// Runs the auto-detection chain on newly loaded text. The delimiter is detected first
        /// because type and header detection split lines with mFileDelimiter. Type detection comes
        /// before header detection because the header test branches on the selected type. The
        /// explicit parse at the end applies whatever was detected.
        /// </summary>
        private void UpdateControlsAfterGettingFileContent()
        {
            AutoDetectFileDelimiter();
            AutoDetectFreeColumnDataType(mFileContent, mFileDelimiter);
            AutoDetectIfFileHeaderExist(mFileContent, mFileDelimiter);

            lblNoData.Visible = false;

            ParseFreeColumnFileContent(mFileDelimiter);
            // This overrides the value ParseFreeColumnFileContent sets. If Other stays checked,
            // because the detected delimiter already equalled mFileDelimiter, Continue stays
            // disabled.
            btnContinue.Enabled = !string.IsNullOrEmpty(mFileContent) && (rdoComma.Checked || rdoTab.Checked);
        }

        /// <summary>
        /// Rebuilds the grid columns: the fixed RowNumberColumn and CompanyColumn, then one column
        /// per parsed header. Header text is also the column key, so a duplicate gets a counter
        /// suffix until its key is free. The deduplicated name is written back into
        /// mParsedFreeColumns.FreeColumns, so mParsedFreeColumns must already be assigned.
        /// </summary>
        private void InitPreviewFreeColumnsGridColumns(List<string> fileContentHeaders)
        {
            grdPreviewFreeColumns.Cols.Clear();

            // #
            var col = grdPreviewFreeColumns.AddDefaultColumn("RowNumberColumn", "#", 50, true, false);
            col.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            col.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
            col.AllowMoving = false;
            col.AllowSizing = false;

            // Company
            col = grdPreviewFreeColumns.AddDefaultColumn("CompanyColumn", TcTextTranslation.ArabizingFormText("Company", 17), 230, true, false);
            col.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            col.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
            col.AllowMoving = false;
            col.AllowSizing = false;

            for (var i = 0; i < fileContentHeaders.Count; i++)
            {
                var columnHeaderValue = fileContentHeaders[i];

                var counter = 0;
                
                // Headers 'Price', 'Price', 'Price' become 'Price', 'Price (1)' and 'Price (2)';
                // the counter restarts at 0 for each header. A header equal to a fixed key, such
                // as 'CompanyColumn', is renamed the same way.
                while (grdPreviewFreeColumns.Cols.KeyExists(columnHeaderValue))
                {
                    columnHeaderValue = string.Format("{0} ({1})", fileContentHeaders[i], ++counter);
                }

                col = grdPreviewFreeColumns.AddDefaultColumn(columnHeaderValue, columnHeaderValue, 110, false);
                mParsedFreeColumns.FreeColumns[i] = columnHeaderValue;
                col.AllowMoving = false;
                col.AllowSizing = false;
            }
        }

        /// <summary>
        /// Adds one grid row per parsed record, in order, so each grid row index equals its Records
        /// index. Row keys are the 1-based position as text ('1', '2', ...); the action buttons are
        /// created later from these keys.
        /// </summary>
        private void InitPreviewFreeColumnsGridRecords(List<ParsedFreeColumnRecord> freeColumnsRecords)
        {
            grdPreviewFreeColumns.Rows.Clear();

            foreach (var freeColumnsRecord in freeColumnsRecords)
            {
                var row = grdPreviewFreeColumns.Rows.Add();

                row.Key = ConversionUtils.ToString(row.Index + 1);

                row.Cells["RowNumberColumn"].Value = row.Index + 1;
                row.Cells["CompanyColumn"].Value = freeColumnsRecord.Company;
                // AuxValue holds the resolved company ID and AuxValue2 the company name; both are
                // empty when the company text did not resolve. GetFreeColumnsInfo uses AuxValue as
                // the save key, and the context menu shows AuxValue2 as its title.
                row.Cells["CompanyColumn"].AuxValue = freeColumnsRecord.CompanyInfo == null ? string.Empty : freeColumnsRecord.CompanyInfo.CompanyID;
                row.Cells["CompanyColumn"].AuxValue2 = freeColumnsRecord.CompanyInfo == null ? string.Empty : freeColumnsRecord.CompanyInfo.Name;

                // Free columns start at index 2 here because the action column has not been
                // inserted yet. A record with fewer values than columns leaves the trailing cells
                // null: with three free columns and two values, cell 4 gets null. Values beyond
                // the column count are not shown.
                for (var i = 2; i < grdPreviewFreeColumns.Cols.Count; i++)
                {
                    row.Cells[i].Value = i - 2 < freeColumnsRecord.FreeColumnsValues.Count ? freeColumnsRecord.FreeColumnsValues[i - 2] : null;
                }
            }
        }

        /// <summary>
        /// Parses mFileContent with the given delimiter and the current header and type options.
        /// Columns are rebuilt before rows, because rows fill their cells by column index. Empty
        /// content returns at once and leaves the grid and Continue unchanged.
        /// </summary>
        private void ParseFreeColumnFileContent(char delimiter)
        {
            if (string.IsNullOrEmpty(mFileContent))
            {
                return;
            }

            var hasHeaders = chkFirstRowContainsColumnsNames.Checked;
            var isNumericColumn = columnTypeControl.comboFreeColumnDataType.SelectedIndex == 0;

            // hasHeaders and isNumericColumn are read from the controls, so the checkbox and combo
            // must already hold the intended values; the detection chain sets them before it calls
            // this method.
            mParsedFreeColumns = FreeColumnsService.Instance.ParseFreeColumnsCsvContent(mFileContent, delimiter, hasHeaders, isNumericColumn);

            InitPreviewFreeColumnsGridColumns(mParsedFreeColumns.FreeColumns);
            InitPreviewFreeColumnsGridRecords(mParsedFreeColumns.Records);

            lblNoData.Visible = false;
            // lblNoData was hidden on the line before, so the grid becomes visible on every parse
            // that gets this far.
            grdPreviewFreeColumns.Visible = !lblNoData.Visible;
            btnContinue.Enabled = !string.IsNullOrEmpty(mFileContent);
        }

        /// <summary>
        /// Walks every cell and sets ReadOnly to iGBool.True on each cell outside RowNumberColumn
        /// and CompanyColumn; the cells of those two columns are left as they were created.
        /// </summary>
        private void MakeCellsInEditableMode()
        {
            foreach (iGCell cell in grdPreviewFreeColumns.Cells)
            {
                if (cell.ColKey == "RowNumberColumn" || cell.ColKey == "CompanyColumn")
                {
                    continue;
                }

                cell.ReadOnly = iGBool.True;
            }
        }

        /// <summary>
        /// Prepares the grid for the preview step. It inserts the 40 px action column at index 0,
        /// which shifts RowNumberColumn to 1, CompanyColumn to 2 and the free columns to 3 onward,
        /// and then creates one dropdown button per row. Buttons are stored with Dictionary.Add, so
        /// calling this again for the same rows would throw on the duplicate key.
        /// </summary>
        private void UpdateFreeColumnsGridProperties()
        {
            var col = grdPreviewFreeColumns.Cols.Insert(0, "iGActionCol", "", 40);
            col.ColHdrStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
            col.AllowSizing = false;
            col.AllowMoving = false;
            col.SortType = iGSortType.None;
            col.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Background;
            col.MinWidth = 80;

            foreach (iGRow row in grdPreviewFreeColumns.Rows)
            {
                var cell = row.Cells["iGActionCol"];
                var button = new CustomGridButton(row.Key)
                {
                    BackColor = Main.CurrentTheme.PaperTrading_MyOrders_Options_BackColor,
                    BackColorOnMouseHover = Main.CurrentTheme.PaperTrading_MyOrders_Options_MouseOver_BackColor,
                    ForeColor = Main.CurrentTheme.PaperTrading_MyOrders_Options_MouseOver_ForeColor,
                    ForeColorOnMouseHover = Main.CurrentTheme.PaperTrading_MyOrders_Options_MouseOver_ForeColor,
                    BorderColor = Main.CurrentTheme.PaperTrading_MyOrders_Options_BackColor,
                    BorderColorOnMouseHover = Main.CurrentTheme.PaperTrading_MyOrders_Options_MouseOver_BackColor,
                    DrawBorder = true
                };

                // The key is built from the cell's row key and column key, for example
                // '5:iGActionCol', to match the lookups in the draw and mouse handlers.
                mGridPreviewFreeColumnsButtons.Add(cell.RowKey + ":" + cell.ColKey, button);
            }

            MakeCellsInEditableMode();
        }

        /// <summary>
        /// Turns a validation result into status bar state. On failure the bar shows the parser's
        /// message in error colors, and the error object goes into the panel's Tag so a click can
        /// select the row. On success it shows a translated success text and clears Tag. Invalidate
        /// repaints the bar, and Add is enabled only on success.
        /// </summary>
        private void ViewParsedValidationResult(ParsedFreeColumnValidationResult validationResult)
        {
            if (!validationResult.IsSuccess)
            {
                mStatusMessage = validationResult.Error.ErrorMessage;
                mStatusMessageBackColor = Main.CurrentTheme.Equation_ErrorMessage_BackColor;
                mStatusMessageForeColor = Main.CurrentTheme.Equation_ErrorMessage_ForeColor;
                mStatusMessageIcon = Main.CurrentTheme.Wrong_Equation_Icon;

                pnlParserStatusMessage.Tag = validationResult.Error;

                pnlParserStatusMessage.Invalidate();
            }
            else
            {
                mStatusMessage = TcTextTranslation.ArabizingFormText("Successfully Parsed", 16);
                mStatusMessageBackColor = Main.CurrentTheme.Equation_SuccessMessage_BackColor;
                mStatusMessageForeColor = Main.CurrentTheme.Equation_SuccessMessage_ForeColor;
                mStatusMessageIcon = Main.CurrentTheme.Correct_Equation_Icon;

                pnlParserStatusMessage.Tag = null;

                pnlParserStatusMessage.Invalidate();
            }

            btnAdd.Enabled = validationResult.IsSuccess;
        }

        /// <summary>
        /// Renumbers the # column after a deletion so it again reads 1 to n. Row keys are left as
        /// assigned, so button lookups keep working.
        /// </summary>
        private void ValidateRowsNumberCellValue()
        {
            foreach (iGRow row in grdPreviewFreeColumns.Rows)
            {
                row.Cells["RowNumberColumn"].Value = row.Index + 1;
            }
        }

        /// <summary>
        /// Converts the grid back into definitions to save. Each free column becomes a
        /// FreeColumnInfo named by its column key, with one field per non-empty cell, keyed by the
        /// company ID in that row's CompanyColumn AuxValue. A column whose cells are all empty is
        /// dropped. IsNumeric is the same for every column and comes from the type combo.
        /// </summary>
        private List<FreeColumnInfo> GetFreeColumnsInfo()
        {
            var freeColumns = new List<FreeColumnInfo>();

            foreach (iGCol col in grdPreviewFreeColumns.Cols)
            {
                if (col.Key == "iGActionCol" || col.Key == "RowNumberColumn" || col.Key == "CompanyColumn")
                {
                    continue;
                }

                var freeColumnFieldsInfo = new Dictionary<string, FreeColumnFieldInfo>();

                foreach (iGCell cell in col.Cells)
                {
                    var cellValueString = ConversionUtils.ToString(cell.Value);

                    if (string.IsNullOrEmpty(cellValueString))
                    {
                        continue;
                    }

                    var freeColumnFieldInfo = new FreeColumnFieldInfo();
                    freeColumnFieldInfo.CompanyID = ConversionUtils.ToString(grdPreviewFreeColumns.Cells[cell.RowIndex, "CompanyColumn"].AuxValue);
                    freeColumnFieldInfo.Value = cellValueString;

                    // Dictionary.Add throws ArgumentException when two rows in one column carry
                    // the same company ID text. The exception then leaves BtnAdd_Click before the
                    // service is called.
                    freeColumnFieldsInfo.Add(freeColumnFieldInfo.CompanyID, freeColumnFieldInfo);
                }

                if (freeColumnFieldsInfo.Count < 1)
                {
                    continue;
                }

                // A column 'Target' with values 10 and 20 on rows whose companies resolve to two
                // different IDs yields Caption 'Target' and two fields.
                var freeColumnInfo = new FreeColumnInfo();
                freeColumnInfo.Caption = col.Key;
                freeColumnInfo.Fields = freeColumnFieldsInfo;
                freeColumnInfo.IsNumeric = columnTypeControl.comboFreeColumnDataType.SelectedIndex == 0;

                freeColumns.Add(freeColumnInfo);
            }

            return freeColumns;
        }

        /// <summary>
        /// Completion callback passed to SaveFreeColumns. Add is re-enabled in both cases. On
        /// failure a warning appears and the dialog stays open for another attempt; on success
        /// DialogResult becomes OK, which ends the dialog when it was opened with ShowDialog.
        /// </summary>
        public void AfterSavingFreeColumnsCallBack(bool isSuccess, List<FreeColumnInfo> curFreeColumns)
        {
            btnAdd.Enabled = true;

            if (!isSuccess)
            {
                MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(TcTextTranslation.ArabizingFormText("Warning", 0), "", TcTextTranslation.ArabizingFormText("Failed to save new changes on free columns, please try again later", 32)), this);
                return;
            }

            DialogResult = DialogResult.OK;
        }


        /// <summary>
        /// Uses the first character of the Other box as the delimiter: '|' from '|', or ';' from
        /// ';x'. An unchanged delimiter returns without reparsing. An empty box falls back to a
        /// space and reparses with it.
        /// </summary>
        private void HandleOtherDelimiter()
        {
            char otherDelimiter = ' ';
            if (!string.IsNullOrEmpty(txtOtherDelimiter.Text))
            {
                otherDelimiter = txtOtherDelimiter.Text.ToCharArray()[0];

                if (otherDelimiter == mFileDelimiter)
                    return;
            }

            mFileDelimiter = otherDelimiter;
            ParseFreeColumnFileContent(otherDelimiter);
        }

        /// <summary>
        /// Lists free column keys in grid order, skipping the three fixed columns. A name's
        /// position in this list matches its position in mParsedFreeColumns.FreeColumns and its
        /// grid column index minus 3; the editor callbacks rely on this.
        /// </summary>
        private List<string> GetFreeColumnsNames()
        {
            List<string> freeColumnsNames = new List<string>();
            foreach (iGCol col in grdPreviewFreeColumns.Cols)
            {
                if (col.Key == "iGActionCol" || col.Key == "RowNumberColumn" || col.Key == "CompanyColumn")
                {
                    continue;
                }
                freeColumnsNames.Add(col.Key);
            }

            return freeColumnsNames;
        }
        /// <summary>
        /// Guesses whether the first line is a header: the text is split on Environment.NewLine,
        /// then the first line is split on the delimiter. A single-field line is never taken as a
        /// header. In numeric mode the line is a header only if no field after the company field is
        /// numeric, so 'Symbol,Price' is a header and 'ABC,12' is not. In text mode it is a header
        /// when the first field does not resolve to a company.
        /// </summary>
        private void AutoDetectIfFileHeaderExist(string fileContent, char fileDelimiter)
        {
            var firstLineFields = fileContent.Split(new string[] { Environment.NewLine }, StringSplitOptions.None)[0].Split(fileDelimiter);
            bool hasHeaderRow = firstLineFields.Length > 1;

            if (columnTypeControl.comboFreeColumnDataType.SelectedIndex == 0)
            {
                for (var i = 1; i < firstLineFields.Length; i++)
                {
                    var item = firstLineFields[i];

                    if (columnTypeControl.comboFreeColumnDataType.SelectedIndex == 0)
                    {
                        hasHeaderRow = hasHeaderRow && !ConversionUtils.IsNumeric(item);
                    }
                }
            }
            else if (firstLineFields.Length > 1)
            {
                var parsedFreeColumnRecord = new ParsedFreeColumnRecord();
                parsedFreeColumnRecord.ParseRecordCompany(firstLineFields[0]);

                hasHeaderRow = parsedFreeColumnRecord.CompanyInfo == null;
            }

            // The checkbox is written only when the guess differs from its current state.
            if (hasHeaderRow != chkFirstRowContainsColumnsNames.Checked)
            {
                chkFirstRowContainsColumnsNames.Checked = hasHeaderRow;
            }
        }

        private void AutoDetectFreeColumnDataType(string fileContent, char fileDelimiter)
        {
            // Lines are split only on Environment.NewLine. Text with a different line-break style
            // is read as one line, so the sample is empty and the result stays numeric.
            var lines = fileContent.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            bool isIntegerColumn = true;

            for (var i = 1; i < lines.Length; i++)
            {
                if (i == 5)
                {
                    break;
                }

                var line = lines[i];

                if (string.IsNullOrEmpty(line))
                {
                    continue;
                }

                var fields = line.Split(fileDelimiter);

                for (var fieldIndex = 1; fieldIndex < fields.Length; fieldIndex++)
                {
                    var item = fields[fieldIndex];
                    isIntegerColumn = isIntegerColumn && ConversionUtils.IsNumeric(item);
                }
            }

            columnTypeControl.comboFreeColumnDataType.SelectedIndex = isIntegerColumn ? 0 : 1;
        }

        /// <summary>
        /// Picks tab when the text contains any tab, and comma otherwise. mFileDelimiter is set
        /// before the radio button is checked, so the radio's handler finds the delimiter unchanged
        /// and does not parse; the caller parses once at the end.
        /// </summary>
        private void AutoDetectFileDelimiter()
        {
            if (mFileContent.Contains("\t"))
            {
                if (mFileDelimiter != '\t')
                {
                    mFileDelimiter = '\t';
                    rdoTab.Checked = true;
                }
            }
            else if (mFileDelimiter != ',')
            {
                mFileDelimiter = ',';
                rdoComma.Checked = true;
            }
        }

        /// <summary>
        /// Entry point that takes a model that has already been parsed. It fills the grid and moves
        /// straight to the preview step, skipping detection and the import options.
        /// </summary>
        private void PreviewDataSetup(ParsedFreeColumns parsedFreeColumns)
        {
            mParsedFreeColumns = parsedFreeColumns;

            InitPreviewFreeColumnsGridColumns(mParsedFreeColumns.FreeColumns);
            InitPreviewFreeColumnsGridRecords(mParsedFreeColumns.Records);

            lblNoData.Visible = false;
            grdPreviewFreeColumns.Visible = !lblNoData.Visible;

            BtnContinue_Click(null, null);
        }

        /// <summary>
        /// Paints the no-data text centered in the clip rectangle, right-to-left when the UI is
        /// Arabic. The brush is disposed after drawing.
        /// </summary>
        private void LblNoData_Paint(object sender, PaintEventArgs e)
        {
            var sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NoWrap, StringAlignment.Center, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);

            using (SolidBrush tempBrush = new SolidBrush(lblNoData.ForeColor))
            {
                e.Graphics.DrawString(mNoDataStringMessage, lblNoData.FontMapper.Font, tempBrush, e.ClipRectangle, sf);
            }
        }

        /// <summary>
        /// Ctrl+V pastes only during the import step, while pnlImport is visible; after Continue
        /// this handler ignores the shortcut.
        /// </summary>
        private void FrmImportFreeColumnsFromFile_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V && pnlImport.Visible)
            {
                BtnPasteDataClipboard_Click(null, null);
            }
        }

        /// <summary>
        /// Reparses with the current delimiter, so the new type flag reaches the service.
        /// </summary>
        private void ComboColumnDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ParseFreeColumnFileContent(mFileDelimiter);
        }

        private void ChkFirstRowContainsColumnsNames_CheckedChanged(object sender, EventArgs e)
        {
            ParseFreeColumnFileContent(mFileDelimiter);
        }

        /// <summary>
        /// Selecting Other fills the box with '|' when it is empty, enables and focuses it, then
        /// applies its first character. When Other is unchecked this handler does nothing; the
        /// newly checked radio's handler disables the box.
        /// </summary>
        private void RdoOther_CheckedChanged(object sender, EventArgs eventArgs)
        {
            if (rdoOther.Checked)
            {
                if (string.IsNullOrEmpty(txtOtherDelimiter.Text))
                {
                    txtOtherDelimiter.Text = "|";
                }
                txtOtherDelimiter.Enabled = true;
                txtOtherDelimiter.Focus();

                HandleOtherDelimiter();
            }
        }

        /// <summary>
        /// Only the newly checked radio acts. It disables the Other box, and it reparses only when
        /// the delimiter really changes. When AutoDetectFileDelimiter checks a radio, it has
        /// already set the field, so this handler returns early.
        /// </summary>
        private void RdoTab_CheckedChanged(object sender, EventArgs e)
        {
            if (!rdoTab.Checked)
            {
                return;
            }

            txtOtherDelimiter.Enabled = false;

            if (mFileDelimiter.Equals('\t'))
            {
                return;
            }

            mFileDelimiter = '\t';
            ParseFreeColumnFileContent(mFileDelimiter);
        }

        /// <summary>
        /// Same pattern as the tab handler, applied to the comma.
        /// </summary>
        private void RdoComma_CheckedChanged(object sender, EventArgs e)
        {
            if (!rdoComma.Checked)
            {
                return;
            }

            txtOtherDelimiter.Enabled = false;

            if (mFileDelimiter.Equals(','))
            {
                return;
            }

            mFileDelimiter = ',';
            ParseFreeColumnFileContent(mFileDelimiter);
        }

        /// <summary>
        /// Keeps the box to one character: a printable key is rejected once the box holds any text,
        /// unless some text is selected and would be replaced. Control keys such as Backspace are
        /// never rejected.
        /// </summary>
        private void TxtOtherDelimiter_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && txtOtherDelimiter.Text.Length + 1 > 1 && txtOtherDelimiter.SelectedText.Length == 0)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Every text change reapplies the delimiter. HandleOtherDelimiter skips the parse when the
        /// first character has not changed.
        /// </summary>
        private void TxtOtherDelimiter_TextChanged(object sender, EventArgs e)
        {
            HandleOtherDelimiter();
        }

        /// <summary>
        /// Opens the file picker on the user's desktop with the service's extension filter; a
        /// cancelled picker returns quietly. Any exception from picking, reading or parsing is
        /// shown as a generic import failure and then logged.
        /// </summary>
        private void BtnImportFile_Click(object sender, EventArgs e)
        {
            string selectedFilePath = null;
            try
            {
                var infoMessage = TcTextTranslation.ArabizingFormText("Please select file to import its contents to create the required Free Columns definitions.", 113);
                var initDirecotry = FilesPaths.UserDeskTopPath;
                var fileExtentionFilter = FreeColumnsService.Instance.FreeColumnImportFileExtentionFilter;

                if (!FileUtils.TryOpenFileUsingOpenFileDialog(this, infoMessage, initDirecotry, fileExtentionFilter, out selectedFilePath))
                {
                    return;
                }

                HandleFileSelected(selectedFilePath);
            }
            catch (Exception ex)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "", TcTextTranslation.ArabizingFormText("Failed to Import Free Columns from the selected file", 30)), this);

                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Loads a file and routes it by extension. A path that does not exist returns silently,
        /// and an empty file shows an error. A file without the JSON free-columns extension goes
        /// through delimited-text detection and stays on the import step. A JSON file is parsed
        /// into a full model, validated, and moved straight to the preview step.
        /// </summary>
        private void HandleFileSelected(string filePath)
        {
           FileInfo fileInfo = new FileInfo(filePath);

            if (!fileInfo.Exists)
            {
                return;
            }

            mFileContent = File.ReadAllText(filePath);

            if (string.IsNullOrEmpty(mFileContent))
            {
                var errorMessage = TcTextTranslation.ArabizingFormText("The file is empty, please select valid file to import", 29);
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "", errorMessage), this);
                return;
            }

            // string.Equals compares the extension ordinally and case-sensitively, so an
            // upper-case form of the JSON extension takes the delimited-text path.
            if (!fileInfo.Extension.Equals(FilesPaths.LIVE_MULTI_JSON_FREE_COLUMNS_EXTENSION))
            {
                UpdateControlsAfterGettingFileContent();
                return;
            }


            // The JSON path leaves mFileDelimiter and the radio buttons unchanged. A null result
            // triggers the invalid-file message.
            mParsedFreeColumns = FreeColumnsService.Instance.ParseFreeColumnsJsonContent(mFileContent);

            if (mParsedFreeColumns == null)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "", TcTextTranslation.ArabizingFormText("The selected file is not valid Free Columns file", 31)), this);
                return;
            }

            InitPreviewFreeColumnsGridColumns(mParsedFreeColumns.FreeColumns);
            InitPreviewFreeColumnsGridRecords(mParsedFreeColumns.Records);

            lblNoData.Visible = false;
            grdPreviewFreeColumns.Visible = !lblNoData.Visible;

            ViewParsedValidationResult(mParsedFreeColumns.ValidateParsing());

            // BtnContinue_Click validates again, and its result is what the status bar finally
            // shows.
            BtnContinue_Click(null, null);
        }

        /// <summary>
        /// Reads the clipboard only when it holds text. Otherwise mFileContent stays empty and an
        /// error asks the user to copy data first. Text that is read goes through the same
        /// detection path as delimited files.
        /// </summary>
        private void BtnPasteDataClipboard_Click(object sender, EventArgs e)
        {
            mFileContent = string.Empty;

            if (Clipboard.ContainsText())
            {
                mFileContent = Clipboard.GetText();
            }

            if (string.IsNullOrEmpty(mFileContent))
            {
                var errorMessage = TcTextTranslation.ArabizingFormText("The clipboard is empty, copy some text from your Excel sheet then click Paste Data button.", 28);
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "", errorMessage), this);
                return;
            }

            UpdateControlsAfterGettingFileContent();
        }

        /// <summary>
        /// Draws each row's dropdown button in the action column. Bounds are reassigned on every
        /// paint because the cell rectangle moves when the grid scrolls or resizes. A row with no
        /// button entry is left blank.
        /// </summary>
        private void GridPreviewFreeColumns_CustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
        {
            var cell = grdPreviewFreeColumns.Cells[e.RowIndex, e.ColIndex];

            if (cell.ColKey != "iGActionCol")
            {
                return;
            }

            if (!mGridPreviewFreeColumnsButtons.ContainsKey(cell.RowKey + ":" + cell.ColKey))
            {
                return;
            }

            var button = mGridPreviewFreeColumnsButtons[cell.RowKey + ":" + cell.ColKey];
            button.ClientRectangle = e.Bounds;
            button.Text = TcTextTranslation.ArabizingFormText("▼", 27);
            button.DrawMe(e.Graphics);
        }

        /// <summary>
        /// Alternates row colors: even indexes, such as 0 and 2, use the first theme color and odd
        /// indexes the second.
        /// </summary>
        private void GridPreviewFreeColumns_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            e.BackColor = e.RowIndex % 2 == 0 ? Main.CurrentTheme.Grid_DefaultColumnBackColor1 : Main.CurrentTheme.Grid_DefaultColumnBackColor2;
        }

        /// <summary>
        /// Rebuilds the record for the edited row and replaces the stored one only if its values
        /// changed. Cells[2] is CompanyColumn because the action column sits at index 0 once the
        /// preview step is active. Free values are read in grid column order, skipping the three
        /// fixed columns.
        /// </summary>
        private void GridPreviewFreeColumns_AfterCommitEdit(object sender, iGAfterCommitEditEventArgs e)
        {
            iGRow row = grdPreviewFreeColumns.Rows[e.RowIndex];
            ParsedFreeColumnRecord existedRecord = mParsedFreeColumns.Records[row.Index];
            ParsedFreeColumnRecord newUpdatedRecord = new ParsedFreeColumnRecord();

            newUpdatedRecord.Company = ConversionUtils.ToString(row.Cells[2].Value);
            newUpdatedRecord.ParseRecordCompany(newUpdatedRecord.Company);

            foreach (iGCell cell in row.Cells)
            {
                if (cell.ColKey == "RowNumberColumn" || cell.ColKey == "CompanyColumn" || cell.ColKey == "iGActionCol")
                {
                    continue;
                }

                var rowValue = ConversionUtils.ToString(cell.Value);
                newUpdatedRecord.FreeColumnsValues.Add(rowValue);
            }

            // Replacing the record at the same index keeps Records aligned with grid rows.
            // Validation then reruns and the company cell's AuxValue and AuxValue2 are refreshed.
            // When the company does not resolve, both fall back to the raw company text, so the
            // save uses that text as the key.
            if (!existedRecord.ValuesEquals(newUpdatedRecord))
            {
                mParsedFreeColumns.Records[row.Index] = newUpdatedRecord;
                ViewParsedValidationResult(mParsedFreeColumns.ValidateParsing());

                row.Cells["CompanyColumn"].AuxValue = newUpdatedRecord.CompanyInfo == null ? newUpdatedRecord.Company : newUpdatedRecord.CompanyInfo.CompanyID;
                row.Cells["CompanyColumn"].AuxValue2 = newUpdatedRecord.CompanyInfo == null ? newUpdatedRecord.Company : newUpdatedRecord.CompanyInfo.Name;
            }
        }

        /// <summary>
        /// Hovering over an action cell passes its row key to every button. Refresh then repaints
        /// the grid, so CustomDrawCellForeground redraws the buttons in their new hover state.
        /// </summary>
        private void GridPreviewFreeColumns_CellMouseEnter(object sender, iGCellMouseEnterLeaveEventArgs e)
        {
            var cell = grdPreviewFreeColumns.Cells[e.RowIndex, e.ColIndex];

            // iGActionCol: is the column that will show the mouse focus/hover.
            if (cell.ColKey != "iGActionCol")
            {
                return;
            }

            foreach (var btn in mGridPreviewFreeColumnsButtons.Values)
            {
                btn.SetMouseHover(cell.RowKey);
            }

            grdPreviewFreeColumns.Refresh();
        }

        /// <summary>
        /// Leaving an action cell clears the hover flag on every button and repaints the grid.
        /// </summary>
        private void GridPreviewFreeColumns_CellMouseLeave(object sender, iGCellMouseEnterLeaveEventArgs e)
        {
            var cell = grdPreviewFreeColumns.Cells[e.RowIndex, e.ColIndex];

            // iGActionCol: is the column that will show the mouse focus/hover.
            if (cell.ColKey != "iGActionCol")
            {
                return;
            }

            // set all buttons to be not on mouse over status
            foreach (var btn in mGridPreviewFreeColumnsButtons.Values)
            {
                btn.IsMouseHover = false;
            }

            grdPreviewFreeColumns.Refresh();
        }

        /// <summary>
        /// A mouse-down on an action cell that has a button stores the click point in
        /// MouseLocation, then shows the context menu there. The Opening handler and the menu item
        /// handlers all hit-test that stored point. Clicks in other columns, on rows without a key,
        /// or on cells without a button are ignored.
        /// </summary>
        private void GridPreviewFreeColumns_CellMouseDown(object sender, iGCellMouseDownEventArgs e)
        {
            var cell = grdPreviewFreeColumns.Cells[e.RowIndex, e.ColIndex];

            if (cell.ColKey != "iGActionCol")
            {
                return;
            }

            if (string.IsNullOrEmpty(cell.RowKey))
            {
                return;
            }

            if (!mGridPreviewFreeColumnsButtons.ContainsKey(cell.RowKey + ":" + cell.ColKey))
            {
                return;
            }

            grdPreviewFreeColumns.MouseLocation = e.MousePos;
            grdPreviewFreeColumns.ContextMenuStrip.Show(grdPreviewFreeColumns, e.MousePos);
        }

        private void PnlParserStatusMessage_MouseLeave(object sender, EventArgs eventArgs)
        {
            if (grdPreviewFreeColumns.CurCell != null)
            {
                grdPreviewFreeColumns.CommitEditCurCell();
            }
        }

        private void PnlParserStatusMessage_Click(object sender, EventArgs e)
        {
            if (pnlParserStatusMessage.Tag == null)
            {
                return;
            }

            FreeColumnsParserError error = (FreeColumnsParserError)pnlParserStatusMessage.Tag;

            switch (error.ErrorType)
            {
                case FreeColumnsParserErrorType.EmptyColumnValue:
                case FreeColumnsParserErrorType.UnparseableNumber:
                case FreeColumnsParserErrorType.InvaildCompanyID:
                    {
                        DrawingUtils.beginUpdate(grdPreviewFreeColumns);

                        var rowIndex = error.LineNumber - 1;
                        grdPreviewFreeColumns.Rows[rowIndex].Selected = true;

                        DrawingUtils.endUpdate(grdPreviewFreeColumns);
                    }
                    break;
            }
        }

        /// <summary>
        /// Paints the status bar: it fills the background, draws the icon 5 px from the near edge
        /// and centered vertically, then draws the message beside it. In a 24 px bar a 16 px icon
        /// has its top at 24/2 - 16/2 = 4. DrawingUtils.rtl mirrors the icon rectangle for Arabic.
        /// </summary>
        private void PnlParserStatusMessage_Paint(object sender, PaintEventArgs e)
        {
            if (mStatusMessageIcon == null)
            {
                return;
            }

            // draw status background
            var rect = e.ClipRectangle;
            using (var solidBrush = new SolidBrush(mStatusMessageBackColor))
            {
                e.Graphics.FillRectangle(solidBrush, rect);
            }

            // draw status icon
            var imgRect = new Rectangle(rect.X + 5, rect.Y + (rect.Height / 2) - mStatusMessageIcon.Height / 2, mStatusMessageIcon.Width, mStatusMessageIcon.Height);
            imgRect = DrawingUtils.rtl(GlobalFlags.IsArabic, imgRect, rect);
            e.Graphics.DrawImageUnscaledAndClipped(mStatusMessageIcon, imgRect);

            // calculate text rect
            var startX = !GlobalFlags.IsArabic ? (imgRect.Location.X + imgRect.Width + 10) : 0;
            var statusTextRect = new Rectangle(startX, rect.Y + (!GlobalFlags.IsArabic ? 0 : 2), rect.Width - imgRect.Width - 10, rect.Height);

            // draw status
            var sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NoWrap, StringAlignment.Near, StringAlignment.Center,
                GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);

            using (var solidBrush = new SolidBrush(mStatusMessageForeColor))
            {
                e.Graphics.DrawString(mStatusMessage, Main.CurrentTheme.NormalFont.NonResizableFont, solidBrush, statusTextRect, sf);
            }
        }

        /// <summary>
        /// Opens the column editor with the current free column names. Its delete and rename events
        /// return indexes into that list, and the handlers map them to grid columns with +3.
        /// </summary>
        private void BtnEditColumns_Click(object sender, EventArgs e)
        {
            var freeColumnsNames = GetFreeColumnsNames();
            var editForm = new EditImportedFreeColumnsDialog(freeColumnsNames);
            editForm.ColumnDeleted += FrmEditImportedFreeColumns_ColumnDeleted;
            editForm.ColumnNameUpdate += FrmEditImportedFreeColumns_ColumnNameUpdate;
            editForm.ShowDialog(this);
        }

        /// <summary>
        /// Renames only when the name differs. It updates the grid column's key and caption and the
        /// model, then revalidates.
        /// </summary>
        private void FrmEditImportedFreeColumns_ColumnNameUpdate(int columnIndex, string newName)
        {
            if (mParsedFreeColumns.FreeColumns[columnIndex] != newName)
            {
                //update cell text... the +3 to skip the first three columns that not necessary to be there in the columns names list
                grdPreviewFreeColumns.Cols[columnIndex + 3].Text = (grdPreviewFreeColumns.Cols[columnIndex + 3].Key = newName);

                // ChangeFreeColumnName keeps the model's name list in step with the grid key;
                // GetFreeColumnsInfo later uses that key as the caption.
                mParsedFreeColumns.ChangeFreeColumnName(columnIndex, newName);

                ViewParsedValidationResult(mParsedFreeColumns.ValidateParsing());
            }
        }

        /// <summary>
        /// Removes the grid column and the model column at the same position so they stay aligned,
        /// then revalidates.
        /// </summary>
        private void FrmEditImportedFreeColumns_ColumnDeleted(int columnIndex)
        {
            //delete cell column, the +3 to skip the first three columns that not necessary to be there in the columns names list
            grdPreviewFreeColumns.Cols.RemoveAt(columnIndex + 3);

            mParsedFreeColumns.DeleteFreeColumn(columnIndex);

            ViewParsedValidationResult(mParsedFreeColumns.ValidateParsing());
        }

        /// <summary>
        /// Switches from the import step to the preview step; nothing here restores the import
        /// controls. The description moves under the preview label and shrinks to 50 px (58 in
        /// Arabic), and the preview panel grows by 90 px (100) into the space of the hidden
        /// options. The context menu and the action column are built here, so this is meant to run
        /// once per loaded model.
        /// </summary>
        private void BtnContinue_Click(object sender, EventArgs e)
        {
            pnlImport.Visible = pnlAdvancedOptions.Visible = btnContinue.Visible = false;
            lblPreview.Visible = pnlParserStatusMessage.Visible = btnEditColumns.Visible = btnAdd.Visible = true;

            lblDescription.Top = lblPreview.Bottom + 5;
            lblDescription.Height = GlobalFlags.IsArabic ? 58 : 50;
            lblDescription.Text = TcTextTranslation.ArabizingFormText("The preview contains a sample of the Free Columns that you will create, you can edit the Free Columns name by double clicking the name, you may also select a cell and edit it's content by pressing F2 or double-click on it too.", 13);

            pnlPreview.Top = lblDescription.Bottom + 10;
            pnlPreview.Height += GlobalFlags.IsArabic ? 100 : 90;

            btnEditColumns.Top = pnlPreview.Bottom + 6;

            BuildFreeColumnsContextMenu();
            UpdateFreeColumnsGridProperties();
            // Validation runs last, once the action column and its buttons exist.
            ViewParsedValidationResult(mParsedFreeColumns.ValidateParsing());
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Add stays disabled until the save callback re-enables it, so a second save cannot start
        /// while one is pending. GetFreeColumnsInfo runs before the service call.
        /// </summary>
        private void BtnAdd_Click(object sender, EventArgs e)
        {
            btnAdd.Enabled = false;
            FreeColumnsService.Instance.SaveFreeColumns(GetFreeColumnsInfo(), AfterSavingFreeColumnsCallBack);
        }

        /// <summary>
        /// Creates the context menu and attaches it to the grid. Every item handler relies on the
        /// MouseLocation that CellMouseDown stores.
        /// </summary>
        private void BuildFreeColumnsContextMenu()
        {
            mContextMenu = new InternalFlatContextMenu();
            grdPreviewFreeColumns.ContextMenuStrip = mContextMenu;
            mContextMenu.Opening += ContextMenuColumn_Opening;

            mContextMenuHeaderTitle = new FlatContextMenuSubItemHeader();
            mContextMenuHeaderTitle.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            mContextMenuHeaderTitle.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            mContextMenuHeaderTitle.TextFont = Main.CurrentTheme.NormalFont;
            mContextMenu.MenuItems.Add(mContextMenuHeaderTitle);

            mContextMenuEditColumn = mContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Edit the company", 35), Main.CurrentTheme.EditImage, null, EditCompanyRow_Click);
            mContextMenuFirstSeparator = mContextMenu.AddSeparator();
            mContextMenuDeleteRow = mContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Delete Company Row", 82), Main.CurrentTheme.DeleteImage, null, RemoveCompanyRow_Click);
            mContextMenuSecondSeparator = mContextMenu.AddSeparator();
            mContextMenuEditColumns = mContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Edit Columns", 26), Main.CurrentTheme.MarketWatch_ContextMenu_EditColumnsImage, null, EditColumns_Click);
        }

        /// <summary>
        /// Hides every item, then shows the set that fits where MouseLocation falls. On the header:
        /// the column caption as title plus Edit Columns, while the action column's header cancels
        /// the menu. On a data row: the company name as title, edit, delete and Edit Columns.
        /// Anywhere else only Edit Columns shows.
        /// </summary>
        private void ContextMenuColumn_Opening(object sender, CancelEventArgs e)
        {
            // Build the context menu as we need it at runtime.
            mContextMenuHeaderTitle.Visible = false;
            mContextMenuEditColumn.Visible = false;
            mContextMenuFirstSeparator.Visible = false;
            mContextMenuDeleteRow.Visible = false;
            mContextMenuSecondSeparator.Visible = false;
            mContextMenuEditColumns.Visible = false;

            // The column key comes from the grid's current column, not from the stored click
            // point.
            var colKey = grdPreviewFreeColumns.Cols[grdPreviewFreeColumns.CurColIndex].Key;

            if (grdPreviewFreeColumns.Header.Rows.FromY(grdPreviewFreeColumns.MouseLocation.Y) != null)
            {
                if (colKey == "iGActionCol")
                {
                    e.Cancel = true;
                    return;
                }

                mContextMenuHeaderTitle.Visible = true;
                mContextMenuEditColumns.Visible = true;
                // A header hit with no column key gets an empty title.
                mContextMenuHeaderTitle.ItemText = !string.IsNullOrEmpty(colKey) ? ConversionUtils.ToString(grdPreviewFreeColumns.Cols[colKey].Text) : string.Empty;
            }
            else
            {
                // A current column index past the last column cancels the menu.
                if (grdPreviewFreeColumns.CurColIndex >= grdPreviewFreeColumns.Cols.Count)
                {
                    e.Cancel = true;
                    return;
                }

                var row = grdPreviewFreeColumns.Rows.FromY(grdPreviewFreeColumns.MouseLocation.Y);
                if (row != null)
                {
                    mContextMenuHeaderTitle.Visible = true;
                    mContextMenuEditColumn.Visible = true;
                    mContextMenuFirstSeparator.Visible = true;
                    mContextMenuDeleteRow.Visible = true;
                    mContextMenuSecondSeparator.Visible = true;

                    mContextMenuHeaderTitle.ItemText = ConversionUtils.ToString(row.Cells["CompanyColumn"].AuxValue2);
                }

                mContextMenuEditColumns.Visible = true;
            }
        }

        /// <summary>
        /// Starts editing the cell under the stored click point. A click on the action column or
        /// the # column redirects to that row's company cell, so the menu item edits the company
        /// even when it is opened from the button.
        /// </summary>
        private void EditCompanyRow_Click(object sender, EventArgs e)
        {
            var cell = grdPreviewFreeColumns.Cells.FromPoint(grdPreviewFreeColumns.MouseLocation.X, grdPreviewFreeColumns.MouseLocation.Y);
            if (cell != null)
            {
                if (cell.ColKey == "iGActionCol" || cell.ColKey == "RowNumberColumn")
                {
                    cell = grdPreviewFreeColumns.Rows[cell.RowIndex].Cells["CompanyColumn"];
                }

                grdPreviewFreeColumns.CurCell = cell;
                grdPreviewFreeColumns.RequestEditCurCell();
            }
        }

        /// <summary>
        /// Deletes the row under the stored click point: it removes the grid row, renumbers the #
        /// column, removes that row's company from the fields of every imported free column, then
        /// removes the record. The company must be read from Records before RemoveAt. The same
        /// index works for both lists because grid rows and records are kept in step.
        /// </summary>
        private void RemoveCompanyRow_Click(object sender, EventArgs e)
        {
            var row = grdPreviewFreeColumns.Rows.FromY(grdPreviewFreeColumns.MouseLocation.Y);
            if (row != null)
            {
                var rowIndex = row.Index;
                grdPreviewFreeColumns.Rows.RemoveAt(rowIndex);
                ValidateRowsNumberCellValue();

                if (mParsedFreeColumns.ImportedFreeColumns.Count != 0)
                {
                    foreach (var importedFreeColumn in mParsedFreeColumns.ImportedFreeColumns)
                    {
                        // A row whose company did not resolve has no CompanyInfo and leaves the
                        // imported fields untouched.
                        var company = mParsedFreeColumns.Records[rowIndex].CompanyInfo;
                        if (company != null && importedFreeColumn.Fields.ContainsKey(company.CompanyID))
                        {
                            importedFreeColumn.Fields.Remove(company.CompanyID);
                        }
                    }
                }
                mParsedFreeColumns.Records.RemoveAt(rowIndex);
                ViewParsedValidationResult(mParsedFreeColumns.ValidateParsing());
            }
        }

        private void EditColumns_Click(object sender, EventArgs e)
        {
            BtnEditColumns_Click(null, null);
        }

        /// <summary>
        /// Disposes the designer container when it exists; the child controls are disposed by the
        /// base form's disposal.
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
        /// Sets font-based autoscaling and the 750x535 client area that InitDesigner reads when it
        /// sizes controls.
        /// </summary>
        private void InitializeComponent()
        {
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(750, 535);
        }
    }
}
