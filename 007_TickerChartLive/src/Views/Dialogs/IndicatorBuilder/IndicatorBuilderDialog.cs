/*
 * Hosts a modal editor where the user keeps a list of custom indicator formulas. The user edits
 * the selected formula's name, code and per-output drawing styles, and can store, export, upload
 * or delete it. Picking a list item loads a clone of the stored formula into _selectedFormula.
 * Every edit of the code re-parses it, refreshes the error bar and the list of printed outputs,
 * and the style controls write back into that working copy. Most actions that leave or publish the
 * current formula (switching, adding, exporting, closing, analyzing, testing, checking the upload
 * box) first run Save on a thread-pool thread through the AsyncSave delegate, and Save reports
 * back on the UI thread to a per-action callback. The list of insertable functions is built once
 * in the constructor, from predefined entries plus reflection over ZenraNixFormulaBase.
 */
using Common;
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.TreeView;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu.Controls.ImageCombo;
using FenvoVo.TickerChartTextBox;
using TickerChartInd;
using TickerChartInd.FormulaCreator;
using TickerChartLib;
using TickerChartLive.Views.Dialogs.AddingObjectWays;
using TickerChartLive.Views.Dialogs.ConditionalFormatting;
using static ObtaRia.Main;
using TickerChartLive.Services;
using TickerChartLive.Services.ChartIndicators;
using TickerChartLive.Services.CustomIndicatorStrategy;
using TickerChartLive.Services.IndicatorBuilder;
using TickerChartLive.Services.NameValidator;
using TickerChartLive.Views.Controls.IndicatorBuilder;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.CustomIndicatorStrategy;
using ChartControl4.FormulaBuilder;
using ChartControl4.GaldaTix.Coding;
using CustomButton = FenvoVo.CustomControls.CustomButton;

namespace TickerChartLive.Views.Dialogs.IndicatorBuilder
{
    /// <summary>
    /// Serves as the CodeElementsProvider for its own MetaScriptingTextBox, which receives this
    /// dialog in its constructor and queries the function lists through GetFunction,
    /// GetStaticFunctions and GetInstanceFunctions.
    /// </summary>
    public class IndicatorBuilderDialog : CustomDialogBox, CodeElementsProvider
    {
        #region Fields

        /// <summary>
        /// Filled once by PrepareZenraNixFunctions during construction and only read afterwards. It
        /// backs the Add Function dialog, the "[]" operation and the provider methods at the end of
        /// the class.
        /// </summary>
        private ZenraNixFunctionsCollection _functions = new ZenraNixFunctionsCollection();
        /// <summary>
        /// Working copy being edited. It is a clone of the stored formula when chosen from the
        /// list, or a fresh instance for new and imported formulas, and reaches storage only
        /// through Save or the upload toggles. It is null before the first selection and right
        /// after a delete.
        /// </summary>
        private ZenraNixFormula _selectedFormula;
        /// <summary>
        /// Options from the opener: the class name to preselect, whether to start a new formula, a
        /// file to import on show, and the owner chart that can receive newly saved indicators.
        /// </summary>
        private readonly IndicatorBuilderDetails _indicatorBuilderDetails;

        private CustomTextButton _btnAddNewFormula;
        private CustomTextButton _btnDeleteFormula;
        private CustomListBox _lstUserFormulas;
        private CustomButton.CustomButton _btnExport;

        private CustomGroupBox _gboZenraNixParts;
        private CustomLabel _lblFormula;
        private CustomTextBox _txtFormulaName;
        private IndicatorBuilderOperationsControl _indicatorBuilderOperationsControl;
        private CustomButton.CustomButton _btnAddFunctionOrField;
        private CustomButton.CustomButton _btnAddComment;

        private CustomGroupBox _gboEquation;
        private CustomLabel _lblEquation;
        private MetaScriptingTextBox _txtEquationBody; 
        private TCScrollableTextBox _txtEquationScrollableBody;
        /// <summary>
        /// Holds the current parse error and the editor line index it was matched to, which
        /// txtEquationBody_TextChanged sets and pnlDisplayErrorMessage_Click reads; -1 means no
        /// line was matched.
        /// </summary>
        private DisplayErrorMessageControl _displayErrorMessageControl;
        private CustomCheckBox _chkUploadToServer;
        private IndicatorBuilderFormulaDefaultSettingsControl _indicatorBuilderFormulaDefaultSettingsControl;
        
        private CustomButton.CustomButton _btnClosing;
        private CustomButton.CustomButton _btnAnalyze;
        private CustomButton.CustomButton _btnTestAll;
        /// <summary>
        /// Guard read by the style handlers: while it is true they return without writing to the
        /// formula, so filling the style controls from code does not feed back into it. It starts
        /// true, so no style change is recorded until LoadFormulaParam has run once and cleared it.
        /// </summary>
        private bool _internalVariableChanged = true;
        /// <summary>
        /// The item that was selected before a pending switch.
        /// LstUserFormulasItemSelected_SaveCallBack puts it back without events when saving the
        /// current formula fails.
        /// </summary>
        private CustomListBoxItem _selectedItemPriorToChange;
        #endregion

        #region Delegates

        /// <summary>
        /// Receives Save's verdict. In its validation and success branches Save delivers the call
        /// through the form's Invoke or BeginInvoke, so those calls run on the UI thread.
        /// </summary>
        private delegate void AsyncSaveCallBack(bool isSuccess);

        /// <summary>
        /// Matches Save's signature so handlers can start Save with BeginInvoke, which runs it on a
        /// thread-pool thread while the UI keeps responding. The second argument says whether an
        /// uploaded formula must pass through the server update dialog.
        /// </summary>
        private delegate void AsyncSave(AsyncSaveCallBack callBack, bool handleUpdatingServerFormula);

        #endregion

        #region Constructors

        /// <summary>
        /// The size is set before InitDesigner because InitDesigner derives positions from Width
        /// and Height. At 1000 by 710 the formula list is 546 high and the Close button sits at
        /// 905, 675. The function list is prepared before texts, images and mirroring are applied.
        /// </summary>
        public IndicatorBuilderDialog(
            IndicatorBuilderDetails curDetails)
        {
            _indicatorBuilderDetails = curDetails;

            Size = new Size(1000, 710);

            MinimizeBox = false;
            ShowMinButton = false;
            MinimumSize = new Size(600, 365);
            IsResizable = false;

            InitDesigner();
            PrepareZenraNixFunctions();
            SetControlsText();
            SetControlsProperties();
            UpdateLayout();

            // Shown fires after Load, so by the time the Shown handler checks the item count, the
            // list has already been filled.
            Load += Frm_IndicatorBuilder_Load;
            Shown += Frm_IndicatorBuilder_Shown;
            SizeChanged += Frm_IndicatorBuilder_SizeChanged;
            Closing += Frm_IndicatorBuilder_Closing;
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Builds every control by hand, laid out relative to the current size. The left column
        /// holds the add and delete buttons, the formula list and the export button. The right
        /// group box stacks the name, the operations bar, the two add buttons, the code editor
        /// group, the default-settings control and the upload box. Layout is suspended until every
        /// control has been added.
        /// </summary>
        private void InitDesigner()
        {
            SuspendLayout();

            // Functions List
            _btnAddNewFormula = new CustomTextButton();
            _btnAddNewFormula.BackColor = Color.Transparent;
            _btnAddNewFormula.ButtonImage = null;
            _btnAddNewFormula.ButtonImageHover = null;
            _btnAddNewFormula.Location = new Point(15, 44);
            _btnAddNewFormula.Size = new Size(70, 21);
            _btnAddNewFormula.TabIndex = 0;
            _btnAddNewFormula.NonResizableFont = true;
            _btnAddNewFormula.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));
            _btnAddNewFormula.Click += BtnAddNewFormula_Click;

            _btnDeleteFormula = new CustomTextButton();
            _btnDeleteFormula.BackColor = Color.Transparent;
            _btnDeleteFormula.ButtonImage = null;
            _btnDeleteFormula.ButtonImageHover = null;
            _btnDeleteFormula.Location = new Point(95, 44);
            _btnDeleteFormula.Size = new Size(75, 21);
            _btnDeleteFormula.TabIndex = 1;
            _btnDeleteFormula.NonResizableFont = true;
            _btnDeleteFormula.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));
            _btnDeleteFormula.Click += BtnDeleteFormula_Click;

            _lstUserFormulas = new CustomListBox();
            _lstUserFormulas.BackColor = CurrentTheme.ListBox_BackColor;
            _lstUserFormulas.BorderStyle = BorderStyle.None;
            _lstUserFormulas.ItemWidth = 0;
            _lstUserFormulas.Location = new Point(15, 70);
            _lstUserFormulas.MultiSelect = false;
            _lstUserFormulas.Padding = new System.Windows.Forms.Padding(4);
            _lstUserFormulas.SelectedIndex = -1;
            _lstUserFormulas.SelectedItem = null;
            _lstUserFormulas.ShowTick = false;
            _lstUserFormulas.ShowVerticalScroll = true;
            // With the 710 height set in the constructor this is 546 pixels, and anchoring to top
            // and bottom lets the list stretch with the form.
            _lstUserFormulas.Size = new Size(230, this.Height - 164);
            _lstUserFormulas.TabIndex = 2;
            _lstUserFormulas.TickDisplayMode = TickDisplayMode.SelectedOnly;
            _lstUserFormulas.TickImage = null;
            _lstUserFormulas.NonResizableFont = true;
            _lstUserFormulas.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left);
            _lstUserFormulas.Paint += LstUserFormulas_Paint;
            _lstUserFormulas.ItemSelected += LstUserFormulas_ItemSelected;

            _btnExport = new CustomButton.CustomButton();
            // Placed at Height - 86, which is 624 for the default size. It starts disabled, and
            // LstUserFormulas_Paint enables it once the list has items.
            _btnExport.Location = new Point(15, this.Height - 86);
            _btnExport.Size = new Size(230, 30);
            _btnExport.NonResizableFont = true;
            _btnExport.Anchor = (((AnchorStyles.Bottom | AnchorStyles.Right)));
            _btnExport.Button_Image_Idle = CurrentTheme.Watchlist_Export_Button;

            _btnExport.Enabled = false;
            _btnExport.Click += BtnExport_Click;

            //Custom Indicator Viewer
            _gboZenraNixParts = new CustomGroupBox();
            _gboZenraNixParts.BackColor = Color.Transparent;
            _gboZenraNixParts.FlatStyle = FlatStyle.Flat;
            _gboZenraNixParts.Location = new Point(_lstUserFormulas.Right + 10, _btnAddNewFormula.Top);
            // Width - 270 and Height - 100 give 730 by 610. Placed at x 255 (the list's right edge
            // at 245 plus a 10-pixel gap), it reaches x 985.
            _gboZenraNixParts.Size = new Size(this.Width - 270, this.Height - 100);
            _gboZenraNixParts.TabIndex = 3;
            _gboZenraNixParts.TabStop = false;
            _gboZenraNixParts.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right)));

            // indicator name
            _lblFormula = new CustomLabel();
            _lblFormula.AutoSize = true;
            _lblFormula.BackColor = Color.Transparent;
            _lblFormula.Location = new Point(12, 14);
            _lblFormula.Size = new Size(50, 18);
            _lblFormula.NonResizableFont = true;
            _lblFormula.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));

            _txtFormulaName = new CustomTextBox();
            _txtFormulaName.HideSelection = true;
            _txtFormulaName.Location = new Point(110, 10);
            _txtFormulaName.SelectedText = "";
            _txtFormulaName.SelectionLength = 0;
            _txtFormulaName.SelectionStart = 0;
            _txtFormulaName.Size = new Size(_gboZenraNixParts.Width - 120, 24);
            _txtFormulaName.TabIndex = 1;
            _txtFormulaName.NonResizableFont = true;
            _txtFormulaName.Anchor = (((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));

            //indicator builder operation
            _indicatorBuilderOperationsControl = new IndicatorBuilderOperationsControl();
            _indicatorBuilderOperationsControl.Location = new Point(12, _txtFormulaName.Bottom + 10);
            _indicatorBuilderOperationsControl.Size = new Size(_gboZenraNixParts.Width - 12, 25);
            _indicatorBuilderOperationsControl.Anchor = (((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            _indicatorBuilderOperationsControl.IndicatorBuilderOperationOnClick += IndicatorBuilderOperationOnClick;

            // btnAddFunctionOrField
            _btnAddFunctionOrField = new CustomButton.CustomButton();
            _btnAddFunctionOrField.Location = new Point(110, _indicatorBuilderOperationsControl.Bottom + 5);
            _btnAddFunctionOrField.Size = new Size(140, 21);
            _btnAddFunctionOrField.NonResizableFont = true;
            _btnAddFunctionOrField.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));
            _btnAddFunctionOrField.Click += BtnAddFunctionOrFieldOnClick;

            // btnAddComment
            _btnAddComment = new CustomButton.CustomButton();
            _btnAddComment.Location = new Point(_btnAddFunctionOrField.Right + 6, _btnAddFunctionOrField.Top);
            _btnAddComment.Size = new Size(140, 21);
            _btnAddComment.NonResizableFont = true;
            _btnAddComment.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));
            _btnAddComment.Click += BtnAddCommentOnClick;

            // equation
            _gboEquation = new CustomGroupBox();
            _gboEquation.BackColor = CurrentTheme.CustomDialogBox_BodyBackColor;
            _gboEquation.FlatStyle = FlatStyle.Flat;
            _gboEquation.Location = new Point(12, _btnAddComment.Bottom + 10);
            _gboEquation.Size = new Size(_gboZenraNixParts.Width - 22, 342);
            _gboEquation.TabIndex = 2;
            _gboEquation.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom
                        | AnchorStyles.Left) | AnchorStyles.Right));
            _gboEquation.RoundedUpSharpBottomRectangle = true;

            _lblEquation = new CustomLabel();
            _lblEquation.BackColor = Color.Transparent;
            _lblEquation.BorderStyle = BorderStyle.None;
            _lblEquation.Location = new Point(10, 6);
            _lblEquation.Size = new Size(_gboEquation.Width - 16, 24);
            _lblEquation.Anchor = (((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            _lblEquation.NonResizableFont = true;

            // The dialog passes itself as the code-elements provider. TextChanged drives parsing,
            // error marking and highlighting through txtEquationBody_TextChanged.
            _txtEquationBody = new MetaScriptingTextBox(this);
            _txtEquationBody.BorderStyle = BorderStyle.None;
            _txtEquationBody.ContextMenuStrip = new ZenraNixContextMenu_Custom(_txtEquationBody);
            _txtEquationBody.Location = new Point(2, 30);
            _txtEquationBody.Size = new Size(_gboEquation.Width - 4, _gboEquation.Height - 58);
            _txtEquationBody.TabIndex = 0;
            _txtEquationBody.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom
                        | AnchorStyles.Left) | AnchorStyles.Right));
            _txtEquationBody.TextChanged += txtEquationBody_TextChanged;
            // The scrollable wrapper, not the editor itself, is the control added to the equation
            // group box further down.
            _txtEquationScrollableBody = new TCScrollableTextBox(_txtEquationBody);
            _txtEquationScrollableBody.TabIndex = 0;

            _displayErrorMessageControl = new DisplayErrorMessageControl();
            // Sits in the bottom 26 pixels of the equation group. The editor starts at y 30 and is
            // 58 pixels shorter than the group, which leaves room for the label above it and this
            // bar below it.
            _displayErrorMessageControl.Location = new Point(2, _gboEquation.Height - 26);
            _displayErrorMessageControl.Size = new Size(_gboEquation.Width - 4, 24);
            _displayErrorMessageControl.Anchor = (((AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right)));
            _displayErrorMessageControl.TabStop = false;
            // Clicking the error panel jumps to the editor line stored in CurrentErrorLineIndex.
            _displayErrorMessageControl.pnlDisplayErrorMessage.Click += pnlDisplayErrorMessage_Click;

            _indicatorBuilderFormulaDefaultSettingsControl = new IndicatorBuilderFormulaDefaultSettingsControl();

            _indicatorBuilderFormulaDefaultSettingsControl.Location = new Point(7, _gboEquation.Bottom + 5);
            _indicatorBuilderFormulaDefaultSettingsControl.Size = new Size(_gboZenraNixParts.Width - 12, 130);
            _indicatorBuilderFormulaDefaultSettingsControl.Anchor = (((AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right)));
            _indicatorBuilderFormulaDefaultSettingsControl.TabIndex = 2;
            // The up and down colour pickers share one handler, which writes both colours each
            // time either changes. Width, line style, render type and the conditional-format edit
            // button each have their own handler.
            _indicatorBuilderFormulaDefaultSettingsControl.cmboExtractedFormulas.ComboBox_SelectedIndexChanged += CmboExtractedFormulas_SelectedIndexChanged;
            _indicatorBuilderFormulaDefaultSettingsControl._ctrlIndicatorBuilderFormulaStripColorSettingsControl.CmboSeriesColor.ColorChanged += CmboFormulaColor_ColorChanged;
            _indicatorBuilderFormulaDefaultSettingsControl._ctrlIndicatorBuilderFormulaStripColorSettingsControl.CmboSeriesDownColor.ColorChanged += CmboFormulaColor_ColorChanged;
            _indicatorBuilderFormulaDefaultSettingsControl._ctrlIndicatorBuilderFormulaStripColorSettingsControl.CmboSeriesLineWidth.LineSizeChanged += CmboLineWidth_SelectedIndexChanged;
            _indicatorBuilderFormulaDefaultSettingsControl._ctrlIndicatorBuilderFormulaStripColorSettingsControl.CmboSeriesLineStyle.ItemSelected += CmboLineStyle_SelectedIndexChanged;
            _indicatorBuilderFormulaDefaultSettingsControl._ctrlIndicatorBuilderFormulaStripColorSettingsControl.RenderTypeSettings.cmboRenderTypes.ItemSelected += CmboRenderType_SelectedIndexChanged;
            _indicatorBuilderFormulaDefaultSettingsControl._ctrlIndicatorBuilderFormulaStripColorSettingsControl.RenderTypeSettings.btnEdit.Click += BtnEdit_Click;

            // chkUploadIndicatorToServer
            _chkUploadToServer = new CustomCheckBox();
            _chkUploadToServer.Location = new Point(_gboEquation.Left, _indicatorBuilderFormulaDefaultSettingsControl.Bottom);
            _chkUploadToServer.Size = new Size(_gboEquation.Width, 22);
            _chkUploadToServer.BackColor = Color.Transparent;
            _chkUploadToServer.NonResizableFont = true;
            _chkUploadToServer.Text = "Upload to server";
            _chkUploadToServer.TabIndex = 3;
            _chkUploadToServer.Anchor = (((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
            _chkUploadToServer.CheckedChanged += ChkUploadFormula_CheckedChanged;
            _chkUploadToServer.Image = CurrentTheme.IndicatorBuilder_Indicator_Uploaded_Icon;
            // Hidden for users not authorized for SharingCustomIndicator. SetSelectedFormula still
            // sets its checked state, and Save and the delete handler still read it.
            _chkUploadToServer.Visible = AuthorizationService.Instance.IsAuthorized(Common.FeatureType.SharingCustomIndicator);

            // btnClosing
            _btnClosing = new CustomButton.CustomButton();
            _btnClosing.Location = new Point(Width - 95, Height - 35);
            _btnClosing.Size = new Size(75, 22);
            _btnClosing.NonResizableFont = true;
            _btnClosing.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
            _btnClosing.TabIndex = 5;
            _btnClosing.Click += BtnClosing_Click;

            _btnAnalyze = new CustomButton.CustomButton();
            // Analyze and Test sit 210 pixels apart to the left of Close (695 and 485 at the
            // default width). They are added to the form only when GlobalFlags.inVisualStudio() is
            // true.
            _btnAnalyze.Location = new Point(_btnClosing.Left - (200 + 10), Height - 35);
            _btnAnalyze.Size = new Size(200, 22);
            _btnAnalyze.NonResizableFont = true;
            _btnAnalyze.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
            _btnAnalyze.Text = "Analyze";
            _btnAnalyze.Click += BtnAnalyze_Click;

            _btnTestAll = new CustomButton.CustomButton();
            _btnTestAll.Location = new Point(_btnAnalyze.Left - (200 + 10), Height - 35);
            _btnTestAll.Size = new Size(200, 22);
            _btnTestAll.NonResizableFont = true;
            _btnTestAll.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            _btnTestAll.Text = "Test";
            _btnTestAll.Click += BtnTestAll_Click;



            _gboZenraNixParts.Controls.Add(_lblFormula);
            _gboZenraNixParts.Controls.Add(_txtFormulaName);
            _gboZenraNixParts.Controls.Add(_indicatorBuilderOperationsControl);
            _gboZenraNixParts.Controls.Add(_btnAddFunctionOrField);
            _gboZenraNixParts.Controls.Add(_btnAddComment);

            _gboEquation.Controls.Add(_lblEquation);
            _gboEquation.Controls.Add(_txtEquationScrollableBody);
            _gboEquation.Controls.Add(_displayErrorMessageControl);

            _gboZenraNixParts.Controls.Add(_chkUploadToServer);
            _gboZenraNixParts.Controls.Add(_indicatorBuilderFormulaDefaultSettingsControl);
            _gboZenraNixParts.Controls.Add(_gboEquation);

            Controls.Add(_gboZenraNixParts);

            Controls.Add(_btnAddNewFormula);
            Controls.Add(_btnDeleteFormula);
            Controls.Add(_lstUserFormulas);
            Controls.Add(_btnExport);
            Controls.Add(_btnClosing);

            if (GlobalFlags.inVisualStudio())
            {
                Controls.Add(_btnAnalyze);
                Controls.Add(_btnTestAll);

            }

            ResumeLayout(true);
        }

        /// <summary>
        /// Each caption passes through ArabizingFormText together with a numeric text id. The
        /// Analyze and Test buttons keep the fixed English text set in InitDesigner.
        /// </summary>
        private void SetControlsText()
        {
            Text = TcTextTranslation.ArabizingFormText("Custom Indicator", 4);
            TitleText = TcTextTranslation.ArabizingFormText("Custom indicator Wizard", 4);

            _btnAddNewFormula.ButtonText = TcTextTranslation.ArabizingFormText("Add", 5);
            _btnDeleteFormula.ButtonText = TcTextTranslation.ArabizingFormText("Delete", 6);

            _btnAddFunctionOrField.Text = TcTextTranslation.ArabizingFormText("Add Function", 53);
            _btnAddComment.Text = TcTextTranslation.ArabizingFormText("Add Comment", 98);

            _lblFormula.Text = TcTextTranslation.ArabizingFormText("Name", 7);
            _lblEquation.Text = TcTextTranslation.ArabizingFormText("Formula", 54);

            _chkUploadToServer.Text = TcTextTranslation.ArabizingFormText("Upload to server", 68);

            _btnClosing.Text = TcTextTranslation.ArabizingFormText("Close", 2);

            _btnExport.Text = TcTextTranslation.ArabizingFormText("Export As File", 105);
        }

        /// <summary>
        /// Assigns theme images to the add and delete buttons, which InitDesigner left null.
        /// </summary>
        private void SetControlsProperties()
        {
            _btnAddNewFormula.ButtonImage = CurrentTheme.Watchlist_Image_Add;
            _btnAddNewFormula.ButtonImageHover = CurrentTheme.Watchlist_Image_AddHighlighted;

            _btnDeleteFormula.ButtonImage = CurrentTheme.Watchlist_Image_Delete;
            _btnDeleteFormula.ButtonImageHover = CurrentTheme.Watchlist_Image_DeleteHighlighted;
        }

        /// <summary>
        /// Runs only for Arabic, switching most controls to right-to-left and mirroring their
        /// positions. The equation group box is set to RightToLeft.No so the code editor inside it
        /// does not inherit right-to-left, while its label is set back to right-to-left.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            RightToLeft = RightToLeft.Yes;

            _txtFormulaName.RightToLeft = RightToLeft.Yes;
            _indicatorBuilderFormulaDefaultSettingsControl.RightToLeft = RightToLeft.Yes;
            _chkUploadToServer.RightToLeft = RightToLeft.Yes;
            _lstUserFormulas.RightToLeft = RightToLeft.Yes;
            _btnExport.RightToLeft = RightToLeft.Yes;
            _btnAddNewFormula.RightToLeft = RightToLeft.Yes;
            _btnAddComment.RightToLeft = RightToLeft.Yes;
            _btnAddFunctionOrField.RightToLeft = RightToLeft.Yes;
            _indicatorBuilderOperationsControl.RightToLeft = RightToLeft.Yes;
            _btnDeleteFormula.RightToLeft = RightToLeft.Yes;

            _gboEquation.RightToLeft = RightToLeft.No;
            _lblEquation.RightToLeft = RightToLeft.Yes;

            ControlMirroringUtils.MirrorControls(new Control[] {
                _btnAddNewFormula,
                _btnDeleteFormula,
                _lstUserFormulas,
                _btnExport,
                _gboEquation,
                _indicatorBuilderFormulaDefaultSettingsControl,
                _chkUploadToServer,
                _lblFormula,
                _txtFormulaName,
                _btnClosing,
                _gboZenraNixParts,
                _btnAddFunctionOrField,
                _indicatorBuilderOperationsControl,
                _btnAddComment
            });

            // Analyze and Test are mirrored under the same condition that added them in
            // InitDesigner.
            if(GlobalFlags.inVisualStudio())
            {
                ControlMirroringUtils.MirrorControls(new Control[] {
                _btnAnalyze,
                _btnTestAll
            });

            }
        }

        #endregion

        #region IndicatorBuilderForm events

        /// <summary>
        /// Fills the list and selects one item through the plain SelectedItem or SelectedIndex
        /// setters, not the WithoutEvents variants used elsewhere.
        /// </summary>
        private void Frm_IndicatorBuilder_Load(object sender, EventArgs e)
        {
            LoadAvailableIndicators();
        }

        /// <summary>
        /// A file import takes priority on show. If the opener passed a file and the formulas
        /// service imports it, the imported formula becomes the current item and nothing else
        /// happens. Otherwise a new formula is started when the opener asked for one or the list is
        /// empty. That path runs Save first, which succeeds at once on an empty list.
        /// </summary>
        private void Frm_IndicatorBuilder_Shown(object sender, EventArgs e)
        {
            _txtEquationScrollableBody.EnforcePanelValidation();

            ZenraNixFormula importedMSF;
            if (!string.IsNullOrEmpty(this._indicatorBuilderDetails.CustomIndicatorFileToImport) &&
                ZenraNixFormulasOperation.Instance.ImportCustomIndicator(this._indicatorBuilderDetails.CustomIndicatorFileToImport, out importedMSF))
            {
                this.ImportCustomIndicator(importedMSF);
                return;
            }

            if (_indicatorBuilderDetails.IsNewFormula ||
                _lstUserFormulas.Items.Count < 1)
            {
                // Null sender and arguments are fine here because the click handler uses neither.
                BtnAddNewFormula_Click(null, null);
            }
        }

        /// <summary>
        /// Refreshes the error bar on every size change so it is redrawn at its new anchored width.
        /// </summary>
        private void Frm_IndicatorBuilder_SizeChanged(object sender, EventArgs e)
        {
            _displayErrorMessageControl.Refresh();
        }

        /// <summary>
        /// Runs on every close, including the one started by BtnClosingClick_CallBack after it sets
        /// OK, and leaves Yes as the dialog result.
        /// </summary>
        private void Frm_IndicatorBuilder_Closing(object sender, CancelEventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Yes;
        }

        #endregion

        #region CtrLstUserFormulas Events

        /// <summary>
        /// Ties the editor group, the style panel and the delete and export buttons to whether the
        /// list has items. This is re-checked on every paint of the list, and code that adds or
        /// removes items calls Refresh so it runs.
        /// </summary>
        private void LstUserFormulas_Paint(object sender, PaintEventArgs e)
        {
            bool isHaveItems = _lstUserFormulas.Items.Count != 0;
            this._gboZenraNixParts.Enabled = isHaveItems;
            this._chkUploadToServer.DrawAsDisabled = !isHaveItems;
            this._indicatorBuilderFormulaDefaultSettingsControl.ColorStyleSettingsPanel.Enabled = isHaveItems;
            this._btnDeleteFormula.Enabled = this._lstUserFormulas.Items.Count != 0;
            this._btnExport.Enabled = this._lstUserFormulas.Items.Count != 0;
        }

        /// <summary>
        /// Saves the current formula in the background first. Only a successful save lets
        /// BtnAddNewFormulaClick_SaveCallBack offer the choice between a new formula and an import.
        /// A failed validation shows its message and keeps the current formula selected.
        /// </summary>
        private void BtnAddNewFormula_Click(object sender,
            EventArgs e)
        {
            AsyncSave save = Save;
            save.BeginInvoke(BtnAddNewFormulaClick_SaveCallBack, true, null, null);
        }

        /// <summary>
        /// Checks run in order. A list item must be selected. An item whose formula was never
        /// stored is removed at once. A stored formula still used on a chart screen is refused. An
        /// uploaded formula is refused if used as a strategy, and otherwise deleted on the server
        /// first. Local removal happens in BtnDeleteFormulaClick_CallBack.
        /// </summary>
        private void BtnDeleteFormula_Click(object sender,
            EventArgs e)
        {
            if (this._lstUserFormulas.SelectedItem == null)
            {
                return;
            }

            string fileName = ConversionUtils.ToString(this._lstUserFormulas.SelectedItem.Tag);

            ZenraNixFormula formula = ZenraNixFormulasOperation.Instance.GetFormula(fileName);
            if (formula == null)
            {
                // A formula not in storage yet, such as one added but never saved, has nothing to
                // check or delete remotely, so only its list entry is dropped.
                BtnDeleteFormulaClick_CallBack(true);
                return;
            }

            if (ZenraNixFormulasOperation.Instance.IsFormulaInUse(formula.ClassName))
            {
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("Error", 0),
                        "",
                        TcTextTranslation.ArabizingFormText("This custom indicator is used in one or more chart screen(s)", 57)), this);

                return;
            }

            // SetSelectedFormula sets the checkbox from whether the formula has server info, so
            // here it serves as the test for an uploaded formula.
            if (_chkUploadToServer.Checked)
            {
                if (CustomIndicatorAsStrategyService.Instance.IsCustomIndicatorIsUsedAsStrategy(_selectedFormula.ClassName))
                {
                    MessageBoxService.ShowMessageBox(
                new ErrorMessageBoxParams(
                    TcTextTranslation.ArabizingFormText("Error", 0),
                    "",
                    TcTextTranslation.ArabizingFormText("This custom indicator is being used as a strategy", 75)), this);
                    return;
                }

                // A failed server delete reaches the callback as false, which shows the removal
                // error and keeps the local formula.
                bool success =
                    CustomIndicatorAsStrategyService.Instance.DeleteCustomIndicator(this, _selectedFormula.ClassName);
                BtnDeleteFormulaClick_CallBack(success);
            }
            else
            {
                BtnDeleteFormulaClick_CallBack(true);
            }
        }

        /// <summary>
        /// The "[]" operation is handled as a function: the first entry GetFunctionByName returns
        /// for it is activated in the editor, so at least one such entry must exist in _functions.
        /// Any other operation text is inserted literally, and focus returns to the editor.
        /// </summary>
        private void IndicatorBuilderOperationOnClick(string operationText)
        {
            if (operationText == "[]")
            {
                var msFunction = this._functions.GetFunctionByName(operationText)[0];
                _txtEquationBody.SetActiveFunction(msFunction);
            }
            else
            {
                _txtEquationBody.InsertText(operationText, true);
                _txtEquationBody.Focus();
            }

        }

        /// <summary>
        /// Opens the function picker over the same _functions collection. Only an OK result
        /// activates the chosen function in the editor.
        /// </summary>
        private void BtnAddFunctionOrFieldOnClick(object sender, EventArgs e)
        {
            var dialog = new AddFunctionIndicatorBuilderDialog(this._functions);
            if (System.Windows.Forms.DialogResult.OK == dialog.ShowDialog())
            {
                _txtEquationBody.SetActiveFunction(dialog.SelectedFunction);
            }
        }

        /// <summary>
        /// Inserts the translated comment placeholder at the caret and returns focus to the editor,
        /// the same way non-function operations are inserted.
        /// </summary>
        private void BtnAddCommentOnClick(object sender, EventArgs e)
        {
            _txtEquationBody.InsertText(TcTextTranslation.ArabizingFormText("#Comment", 38), true);
            _txtEquationBody.Focus();
        }

        /// <summary>
        /// Switching items saves the current formula first so its edits are kept, and a failed save
        /// makes the callback restore _selectedItemPriorToChange. With no current formula, as at
        /// the first selection or right after a delete, the new item loads directly without a save.
        /// </summary>
        private void LstUserFormulas_ItemSelected(object sender,
            CustomListBox.ItemActionEventArgs e)
        {
            if (this._selectedFormula == null)
            {
                LstUserFormulasItemSelected_SaveCallBack(true);
                return;
            }

            AsyncSave save = Save;
            save.BeginInvoke(LstUserFormulasItemSelected_SaveCallBack, true, null, null);
        }

        #endregion

        #region Tool strip

        /// <summary>
        /// Exporting starts only after a successful save. The export is given the selected item's
        /// class name, not the working copy.
        /// </summary>
        private void BtnExport_Click(object sender, EventArgs e)
        {
            AsyncSave save = Save;
            save.BeginInvoke(BtnExport_CallBack, true, null, null);
        }

        private void BtnExport_CallBack(bool success)
        {
            if (!success)
            {
                return;
            }
            ZenraNixFormulasOperation.Instance.ExportCustomIndicator(
                this, (string)this._lstUserFormulas.SelectedItem.Tag);
        }

        /// <summary>
        /// A failed save keeps the dialog open with its error shown; only success sets OK and
        /// closes it.
        /// </summary>
        private void BtnClosing_Click(object sender, EventArgs e)
        {
            AsyncSave save = Save;
            save.BeginInvoke(BtnClosingClick_CallBack, true, null, null);
        }

        #endregion

        #region UcBasicParam events

        #region ChkUploadFormula_CheckedChanged

        /// <summary>
        /// Checking the box saves the formula with handleUpdatingServerFormula false, because the
        /// upload follows in the callback. Unchecking refuses when the formula is used as a
        /// strategy, and otherwise deletes it on the server. On refusal or server failure the box
        /// is turned back on without re-entering this handler. On success the icon and ServerId are
        /// cleared and a clone is stored.
        /// </summary>
        private void ChkUploadFormula_CheckedChanged(object sender,
            EventArgs e)
        {
            if (_chkUploadToServer.Checked)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorBuilderShareCustomIndicator);

                // With no current formula there is nothing to upload, so the callback's failure
                // path unchecks the box again.
                if (_selectedFormula == null)
                {
                    ChkUploadFormulaCheckedChanged_SaveCallBack(false);
                    return;
                }

                AsyncSave save = Save;
                save.BeginInvoke(ChkUploadFormulaCheckedChanged_SaveCallBack, false, null, null);
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorBuilderUnshareCustomIndicator);
                if (CustomIndicatorAsStrategyService.Instance.IsCustomIndicatorIsUsedAsStrategy(
                    _selectedFormula.ClassName))
                {
                    MessageBoxService.ShowMessageBox(
                        new ErrorMessageBoxParams(
                            TcTextTranslation.ArabizingFormText("Error", 0),
                            "",
                            TcTextTranslation.ArabizingFormText("This custom indicator is being used as a strategy", 75)), this);
                    // Restores the checked state silently, because a plain assignment would raise
                    // CheckedChanged and run the upload branch.
                    SetUploadFormulaCheckStateWithoutEvents(true);

                    return;
                }

                if (!CustomIndicatorAsStrategyService.Instance.DeleteCustomIndicator(this, _selectedFormula.ClassName))
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorBuilderUnshareCustomIndicatorFail);
                    MessageBoxService.ShowMessageBox(
                        new ErrorMessageBoxParams(
                            TcTextTranslation.ArabizingFormText("Error", 0),
                            "",
                            TcTextTranslation.ArabizingFormText("Unable to unshare this custom indicator", 71)), this);
                    SetUploadFormulaCheckStateWithoutEvents(true);
                    return;
                }
                ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorBuilderUnshareCustomIndicatorSuccess);
                this._lstUserFormulas.SelectedItem.Image = null;
                this._lstUserFormulas.Refresh();
                // The cleared ServerId is stored through a clone of the working copy and then
                // written by the service's Save.
                this._selectedFormula.ServerId = null;
                ZenraNixFormulasOperation.Instance.AddUpdateFormula((ZenraNixFormula)this._selectedFormula.Clone());
                ZenraNixFormulasOperation.Instance.Save();

            }
        }

        #endregion

        /// <summary>
        /// Loads the style of the output chosen in the extracted-formulas combo. The combo's tag is
        /// looked up by ID in the working formula's equations, so the style key comes from that
        /// collection. Any missing link (no node, no tag, no match) leaves the controls unchanged.
        /// Unlike the style handlers, this one does not check the guard flag.
        /// </summary>
        private void CmboExtractedFormulas_SelectedIndexChanged(object sender,
            EventArgs eventArgs)
        {
            CustomTreeNode custNode = (CustomTreeNode)this._indicatorBuilderFormulaDefaultSettingsControl.cmboExtractedFormulas.SelectedItem;

            if (custNode == null)
            {
                return;
            }

            ZenraNixEquation outputParam = (ZenraNixEquation)custNode.Tag;

            if (outputParam == null)
            {
                return;
            }

            ZenraNixEquation param =
                this._selectedFormula.AllZenraNixEquations[outputParam.ID];

            if (param == null)
            {
                return;
            }

            LoadFormulaParam(param);
        }

        #region CmboFormulaColor_ColorChanged

        /// <summary>
        /// Writes both the down and the up colour from the two pickers, whichever one changed,
        /// keyed by the output selected in the combo. It is ignored while LoadFormulaParam is
        /// filling the controls.
        /// </summary>
        private void CmboFormulaColor_ColorChanged(object sender,
            EventArgs e)
        {
            if (_internalVariableChanged)
            {
                return;
            }

            CustomTreeNode custNode = (CustomTreeNode)this._indicatorBuilderFormulaDefaultSettingsControl.cmboExtractedFormulas.SelectedItem;
            if (custNode == null)
            {
                return;
            }

            ZenraNixEquation outputParam = (ZenraNixEquation)custNode.Tag;

            if (outputParam == null)
            {
                return;
            }

            ZenraNixEquation param =
                this._selectedFormula.AllZenraNixEquations[outputParam.ID];

            if (param == null)
            {
                return;
            }

            this._selectedFormula[param].FormulaDownColor = _indicatorBuilderFormulaDefaultSettingsControl._ctrlIndicatorBuilderFormulaStripColorSettingsControl.CmboSeriesDownColor.Color;
            this._selectedFormula[param].FormulaUpColor = _indicatorBuilderFormulaDefaultSettingsControl._ctrlIndicatorBuilderFormulaStripColorSettingsControl.CmboSeriesColor.Color;
        }
        #endregion

        /// <summary>
        /// Stores the chosen line width for the selected output, using the same guard and lookup
        /// chain as the colour handler.
        /// </summary>
        private void CmboLineWidth_SelectedIndexChanged(object sender,
            EventArgs e)
        {
            if (_internalVariableChanged)
            {
                return;
            }

            CustomTreeNode custNode = (CustomTreeNode)this._indicatorBuilderFormulaDefaultSettingsControl.cmboExtractedFormulas.SelectedItem;
            if (custNode == null)
            {
                return;
            }

            ZenraNixEquation outputParam = (ZenraNixEquation)custNode.Tag;

            if (outputParam == null)
            {
                return;
            }

            ZenraNixEquation param =
                this._selectedFormula.AllZenraNixEquations[outputParam.ID];

            if (param == null)
            {
                return;
            }

            this._selectedFormula[param].LineWidth = _indicatorBuilderFormulaDefaultSettingsControl._ctrlIndicatorBuilderFormulaStripColorSettingsControl.CmboSeriesLineWidth.LineSize;
        }

        /// <summary>
        /// Maps the line-style combo index to a DashStyle: 0 is Solid, 1 Dash, 2 Dot, 3 DashDot and
        /// 4 DashDotDot. Index 5 and any other index, including -1, keep the Solid default.
        /// </summary>
        private void CmboLineStyle_SelectedIndexChanged(object sender, CustomImageComboItemBase item)
        {
            if (_internalVariableChanged)
            {
                return;
            }

            CustomTreeNode custNode = (CustomTreeNode)this._indicatorBuilderFormulaDefaultSettingsControl.cmboExtractedFormulas.SelectedItem;
            if (custNode == null)
            {
                return;
            }

            ZenraNixEquation outputParam = (ZenraNixEquation)custNode.Tag;

            if (outputParam == null)
            {
                return;
            }

            ZenraNixEquation param =
                this._selectedFormula.AllZenraNixEquations[outputParam.ID];

            if (param == null)
            {
                return;
            }

            System.Drawing.Drawing2D.DashStyle lineStyle =
                 System.Drawing.Drawing2D.DashStyle.Solid;
            var index =
                this._indicatorBuilderFormulaDefaultSettingsControl._ctrlIndicatorBuilderFormulaStripColorSettingsControl.CmboSeriesLineStyle.SelectedIndex;
            switch (index)
            {
                case 0:
                    lineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    break;
                case 1:
                    lineStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    break;
                case 2:
                    lineStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    break;
                case 3:
                    lineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
                    break;
                case 4:
                    lineStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
                    break;
                case 5:
                    lineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    break;
            }

            this._selectedFormula[param].DashStyle = lineStyle;
        }

        /// <summary>
        /// Maps the render-type index to a render type and dot mode. Index 1 is a dotted line,
        /// index 4 a step area with solid-area dots, and any index outside 0 to 7 leaves None. The
        /// dot mode is reset to None first, so moving away from 1 or 4 clears it. The strip control
        /// then shows the controls for the new type, and the type is stored last.
        /// </summary>
        private void CmboRenderType_SelectedIndexChanged(object sender, CustomImageComboItemBase item)
        {
            if (_internalVariableChanged)
            {
                return;
            }

            CustomTreeNode custNode = (CustomTreeNode)this._indicatorBuilderFormulaDefaultSettingsControl.cmboExtractedFormulas.SelectedItem;
            if (custNode == null)
            {
                return;
            }

            ZenraNixEquation outputParam = (ZenraNixEquation)custNode.Tag;

            if (outputParam == null)
            {
                return;
            }

            ZenraNixEquation param = _selectedFormula.AllZenraNixEquations[outputParam.ID];

            if (param == null)
            {
                return;
            }

            FormulaRenderType renderType = FormulaRenderType.None;
            _selectedFormula[param].Dot = FormulaDot.None;

            var index = this._indicatorBuilderFormulaDefaultSettingsControl._ctrlIndicatorBuilderFormulaStripColorSettingsControl.RenderTypeSettings.cmboRenderTypes.SelectedIndex;
            switch (index)
            {
                case 0:
                    renderType = FormulaRenderType.Line;
                    break;
                case 1:
                    renderType = FormulaRenderType.Line;
                    _selectedFormula[param].Dot = FormulaDot.Dotted;
                    break;
                case 2:
                    renderType = FormulaRenderType.HighLowRange;
                    break;
                case 3:
                    renderType = FormulaRenderType.Histogram;
                    break;
                case 4:
                    renderType = FormulaRenderType.StepArea;
                    _selectedFormula[param].Dot = FormulaDot.SolidArea;
                    break;
                case 5:
                    renderType = FormulaRenderType.Clouds;
                    break;
                case 6:
                    renderType = FormulaRenderType.SymmetricalClouds;
                    break;
                case 7:
                    renderType = FormulaRenderType.FormattedLine;
                    break;
            }

            _indicatorBuilderFormulaDefaultSettingsControl._ctrlIndicatorBuilderFormulaStripColorSettingsControl.UpdateControlsVisibility(
                renderType);

            // Choosing a formatted line with no formats opens the conditional formatting dialog at
            // once. If the user cancels with nothing defined, that dialog's handler selects item 0
            // and re-enters this method, which stores Line. The combo index then differs from the
            // one captured here, so this call returns without overwriting Line with FormattedLine.
            // Example: index 7 chosen, dialog cancelled, combo back to 0, Line kept.
            if (renderType == FormulaRenderType.FormattedLine)
            {
                if (_selectedFormula[param].ConditionFormats.Count == 0)
                {
                    HandleEditConditionalFormats();
                    if (this._indicatorBuilderFormulaDefaultSettingsControl._ctrlIndicatorBuilderFormulaStripColorSettingsControl.RenderTypeSettings.cmboRenderTypes.SelectedIndex != index)
                    {
                        return;
                    }
                }

                // A formatted line with at least one format sets the display-type combo to index
                // 1, which Save reads as placing the indicator on the main area.
                if (_selectedFormula[param].ConditionFormats.Count > 0)
                {
                    _indicatorBuilderFormulaDefaultSettingsControl.CmboDisplayType.SelectedIndex = 1;
                }

            }

            _selectedFormula[param].RenderType = renderType;
        }

        private void BtnEdit_Click(object sender, EventArgs e)
        {
            HandleEditConditionalFormats();
        }

        /// <summary>
        /// Edits the conditional formats of the output selected in the combo. If the dialog is not
        /// confirmed and the list is still empty, the render type falls back to the first combo
        /// item and the render-type handler is called directly with a null sender, so the stored
        /// type follows the combo. Otherwise the dialog's list is stored back, including on a
        /// cancel when formats already existed.
        /// </summary>
        private void HandleEditConditionalFormats()
        {
            CustomTreeNode custNode = (CustomTreeNode)this._indicatorBuilderFormulaDefaultSettingsControl.cmboExtractedFormulas.SelectedItem;
            if (custNode == null)
            {
                return;
            }

            ZenraNixEquation outputParam = (ZenraNixEquation)custNode.Tag;

            if (outputParam == null)
            {
                return;
            }

            ZenraNixEquation param =
                this._selectedFormula.AllZenraNixEquations[outputParam.ID];

            if (param == null)
            {
                return;
            }

            List<CustomIndicatorFormatInfo> customIndicatorFormatInfos = this._selectedFormula[param].ConditionFormats;
            CustomIndicatorConditionalFormattingDialog ciConditionalFormattingDialog =
                new CustomIndicatorConditionalFormattingDialog();
            ciConditionalFormattingDialog.ConditionFormats = customIndicatorFormatInfos;
            if (ciConditionalFormattingDialog.ShowDialog(this) != DialogResult.OK && customIndicatorFormatInfos.Count == 0)
            {
                var item = (ImagedComboItem)this._indicatorBuilderFormulaDefaultSettingsControl._ctrlIndicatorBuilderFormulaStripColorSettingsControl.RenderTypeSettings.cmboRenderTypes.DropDown.Items[0];
                this._indicatorBuilderFormulaDefaultSettingsControl._ctrlIndicatorBuilderFormulaStripColorSettingsControl.RenderTypeSettings.cmboRenderTypes.SelectedItem = item;
                
                CmboRenderType_SelectedIndexChanged(null, item);
            }
            else
            {
                this._selectedFormula[param].ConditionFormats = ciConditionalFormattingDialog.ConditionFormats;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// The analysis dialog opens only after Save has stored the current code, which includes
        /// parsing it and passing TestFormula.
        /// </summary>
        private void BtnAnalyze_Click(object sender, EventArgs e)
        {
            AsyncSave save =
                Save;
            save.BeginInvoke(BtnAnalyzeClick_SaveCallBack, true, null, null);
        }

        /// <summary>
        /// Tests every stored formula, so the current one is saved first to include its edits.
        /// </summary>
        private void BtnTestAll_Click(object sender, EventArgs e)
        {
            AsyncSave save = Save;
            save.BeginInvoke(BtnTestAllClick_CallBack, true, null, null);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds one list item per stored formula, tagged with its ClassName, which the rest of the
        /// dialog uses as the key back into storage. Formulas with server info get the uploaded
        /// icon. The item whose ClassName equals SelectedFormulaName from the opener is selected,
        /// otherwise the first item. An empty storage leaves nothing selected.
        /// </summary>
        private void LoadAvailableIndicators()
        {
            CustomListBoxItem itemToSelect = null;

            foreach (ZenraNixFormula formula in ZenraNixFormulasOperation.Instance.Formulas)
            {
                CustomListBoxItem item = new CustomListBoxItem(formula.Name);
                item.Tag = formula.ClassName;
                item.InverseImageLocation = true;
                this._lstUserFormulas.Items.Add(item);

                item.Image = CustomIndicatorAsStrategyService.Instance.GetServerCustomIndicatorStrategyInfoByClientUniqueID(formula.ClassName) == null ? null : CurrentTheme.IndicatorBuilder_Indicator_Uploaded_Icon;

                if (string.Equals(
                    this._indicatorBuilderDetails.SelectedFormulaName, formula.ClassName))
                {
                    itemToSelect = item;
                }
            }

            if (this._lstUserFormulas.Items.Count > 0)
            {
                if (itemToSelect != null)
                {
                    this._lstUserFormulas.SelectedItem = itemToSelect;
                }
                else
                {
                    this._lstUserFormulas.SelectedIndex = 0;
                }
            }

            this._lstUserFormulas.Refresh();
        }

        /// <summary>
        /// Sets the guard while the settings control is filled from this output's style, so the
        /// style handlers ignore the change events this raises. The finally clears the guard on
        /// every exit, including the early return when no formula is current.
        /// </summary>
        private void LoadFormulaParam(ZenraNixEquation formulaParam)
        {
            _internalVariableChanged = true;
            try
            {
                if (this._selectedFormula == null)
                    return;
                this._indicatorBuilderFormulaDefaultSettingsControl.LoadFormulaParam(this._selectedFormula[formulaParam]);
            }
            finally // Ensures that the flag is set to false even if an exception occurs
            {
               _internalVariableChanged = false;
            }
        }

        /// <summary>
        /// Makes the given formula current and fills the editor from it. The editor text is first
        /// cleared and then set, and each assignment raises TextChanged, so the code is parsed
        /// against the new formula. The upload box is set from server info without raising its
        /// handler, and the settings control receives the formula's placement.
        /// </summary>
        private void SetSelectedFormula(
            ZenraNixFormula formula,
            CustomListBoxItem item
           )
        {
            this._selectedItemPriorToChange = item;
            this._selectedFormula = formula;
            // Styling is cached on the formula before its code is put into the editor and
            // re-parsed below.
            this._selectedFormula.CacheCurrentStyling();
            Refresh();


            this._txtFormulaName.InnerTextBox.ReadOnly = false;
            this._txtEquationBody.ReadOnly = false;
            this._txtFormulaName.Tag = item;
            this._txtEquationBody.Text = string.Empty;

            this._txtEquationBody.Text = !String.IsNullOrEmpty(this._selectedFormula.MetaCode) ?
                this._selectedFormula.MetaCode :
                string.Empty;

            this._txtFormulaName.Text = this._selectedFormula.Name;

            bool uploaded = CustomIndicatorAsStrategyService.Instance.GetServerCustomIndicatorStrategyInfoByClientUniqueID(this._selectedFormula.ClassName) != null;
            SetUploadFormulaCheckStateWithoutEvents(uploaded);
            this._indicatorBuilderFormulaDefaultSettingsControl.SetSelectedFormula(this._selectedFormula.IsOnMainArea);
        }

        /// <summary>
        /// Runs on a thread-pool thread. Checks run in this order, and the first failure shows its
        /// message on the UI thread through Invoke and reports false: empty name, invalid name,
        /// name used by another formula, empty code, parse errors, failed formula test. An empty
        /// list reports true at once, and so does an unchanged formula, without writing. A changed
        /// formula is stored and may be added to the chart. If it is uploaded and the caller asked
        /// for it, the server dialog must also be confirmed. Any exception is logged and reported
        /// as false.
        /// </summary>
        private void Save(AsyncSaveCallBack callBack, bool handleUpdatingServerFormula)
        {
            try
            {
                // With no items there is nothing to save. This lets closing and adding succeed
                // when the user has no formulas.
                if (this._lstUserFormulas.Items.Count == 0)
                {
                    if (IsHandleCreated && !IsDisposed)
                        BeginInvoke(new MethodInvoker(delegate
                        {
                            ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorBuilderCloseSuccess);
                            callBack(true);
                        }));
                    return;
                }

                // Name checks read the text box rather than the formula, because the working copy
                // takes the name only after every check on it has passed.
                if (string.IsNullOrEmpty(_txtFormulaName.Text))
                {
                    if (IsHandleCreated && !IsDisposed)
                        Invoke(new MethodInvoker(delegate
                        {
                            MessageBoxService.ShowMessageBox(
                                new ErrorMessageBoxParams(
                                    TcTextTranslation.ArabizingFormText("Error", 0),
                                    "",
                                    TcTextTranslation.ArabizingFormText("Name cannot be empty", 32)), this);
                            this._txtFormulaName.Focus();
                            ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorBuilderCloseFail, "name is empty", "");
                            callBack(false);
                        }
                        ));
                    return;
                }

                string invalidReason;
                if (!NameValidatorService.Instance.IsValidName(this._txtFormulaName.Text, out invalidReason))
                {
                    if (IsHandleCreated && !IsDisposed)
                        Invoke(new MethodInvoker(delegate
                        {
                            MessageBoxService.ShowMessageBox(
                                new ErrorMessageBoxParams(
                                    TcTextTranslation.ArabizingFormText("Error", 0),
                                    "",
                                    invalidReason), this);
                            this._txtFormulaName.Focus();
                            this._txtFormulaName.InnerTextBox.SelectAll();
                            ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorBuilderCloseFail, "name is invalid", "");
                            callBack(false);
                        }
                        ));
                    return;
                }

                string messageToUser;
                if (NameValidatorService.Instance.IsNameUsed(ZenraNixFormulasOperation.Instance, this._selectedFormula.ClassName, this._txtFormulaName.Text, out messageToUser))
                {
                    if (IsHandleCreated && !IsDisposed)
                        Invoke(new MethodInvoker(delegate
                        {
                            MessageBoxService.ShowMessageBox(
                                new ErrorMessageBoxParams(
                                    TcTextTranslation.ArabizingFormText("Error", 0),
                                    "",
                                    messageToUser), this);
                            this._txtFormulaName.Focus();
                            this._txtFormulaName.InnerTextBox.SelectAll();
                            ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorBuilderCloseFail, "name is used", "");
                            callBack(false);
                        }
                        ));
                    return;
                }

                if (string.IsNullOrEmpty(_txtEquationBody.Text))
                {
                    if (IsHandleCreated && !IsDisposed)
                        Invoke(new MethodInvoker(delegate
                        {
                            MessageBoxService.ShowMessageBox(
                                new ErrorMessageBoxParams(
                                    TcTextTranslation.ArabizingFormText("Error", 0),
                                    "",
                                    TcTextTranslation.ArabizingFormText("Formula cannot be empty", 34)), this);
                            ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorBuilderCloseFail, "equation is empty", "");
                            callBack(false);
                        }
                        ));
                    return;
                }


                // Name, legend name and placement are written into the working copy before
                // parsing, so they stay set even when a later check fails. Display-type index 1
                // means the main area.
                this._selectedFormula.Name = _txtFormulaName.Text;
                this._selectedFormula.LegendName = _txtFormulaName.Text;
                this._selectedFormula.IsOnMainArea = _indicatorBuilderFormulaDefaultSettingsControl.CmboDisplayType.SelectedIndex == 1;

                // ReadMetaCode rebuilds AllZenraNixEquations from the text, so style entries are
                // keyed on the freshly parsed equations.
                this._selectedFormula.ReadMetaCode(this._txtEquationBody.Text);
                if (this._selectedFormula.HasErrors)
                {
                    if (IsHandleCreated && !IsDisposed)
                        Invoke(new MethodInvoker(delegate
                        {
                            MessageBoxService.ShowMessageBox(
                                new ErrorMessageBoxParams(
                                    TcTextTranslation.ArabizingFormText("Error", 0),
                                    "",
                                    TcTextTranslation.ArabizingFormText("Formula has erros", 35)), this);
                            ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorBuilderCloseFail, "equation has errors", "");
                            callBack(false);
                        }
                        ));
                    return;
                }

                string error;

                // TestFormula's error text is only logged locally; the user sees a fixed message.
                if (!ZenraNixFormulasOperation.TestFormula(this._selectedFormula, out error))
                {
                    if (IsHandleCreated && !IsDisposed)
                        Invoke(new MethodInvoker(delegate
                        {
                            MessageBoxService.ShowMessageBox(
                                new ErrorMessageBoxParams(
                                    TcTextTranslation.ArabizingFormText("Error", 0),
                                    "",
                                    TcTextTranslation.ArabizingFormText("The formula analysis revealed " + Environment.NewLine
                                    + "an error in your code." + Environment.NewLine
                                    + "Please check your code and re-analyze before saving.", 66)), this);

                            ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorBuilderCloseFail, "formula test failed", "");
                            ServerLogger.Instance.LogInfoLocally(error);
                            callBack(false);
                        }
                        ));
                    return;
                }

                // Fetched before anything is stored, so it still holds the previous version. It
                // serves the unchanged check and lets HandleUpdatingServerFormula roll back when
                // the server update is declined. It is null for a formula that was never stored.
                ZenraNixFormula originalFormula = ZenraNixFormulasOperation.Instance.GetFormula(_selectedFormula.ClassName);

                if (originalFormula != null)
                {
                    originalFormula = (ZenraNixFormula)originalFormula.Clone();
                    // Line endings are normalised on both sides before comparing. With
                    // Environment.NewLine as CRLF, stored "A;\r\nB;" and edited "A;\nB;" both
                    // become "A;\nB;" and count as equal.
                    string original = originalFormula.MetaCode.Replace(Environment.NewLine, "\n");
                    string current = this._selectedFormula.MetaCode.Replace("\r", "");
                    // When name, description, code, placement and style all match,
                    // the save is skipped. Nothing is written, nothing is uploaded, and the chart
                    // prompt is not shown.
                    if (originalFormula.Name == this._selectedFormula.Name
                        && originalFormula.Description == this._selectedFormula.Description
                        && string.Equals(original, current, StringComparison.Ordinal)
                        && originalFormula.IsOnMainArea == this._selectedFormula.IsOnMainArea
                        && originalFormula.AreStyleEquals(this._selectedFormula))
                    {
                        BeginInvoke(new MethodInvoker(delegate
                        {
                            ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorBuilderCloseSuccess);
                            callBack(true);
                        }
                       ));
                        return;
                    }
                }

                // Storing, type refresh and the optional chart placement all happen here, before
                // the server step below.
                AddIndicatorToCurrentChartScreen(this._selectedFormula);

                if (handleUpdatingServerFormula)
                {
                    // Runs only when the caller asked for it and the formula is uploaded. A
                    // declined server dialog has already restored the original through
                    // ResetCurrentFormula, and the caller receives false.
                    if (this._chkUploadToServer.Checked && !HandleUpdatingServerFormula(originalFormula))
                    {
                        BeginInvoke(new MethodInvoker(delegate
                        {
                            ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorBuilderCloseFail, "fail to update server formula", "");
                            callBack(false);
                        }
                       ));

                        return;
                    }
                }

                BeginInvoke(new MethodInvoker(delegate
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorBuilderCloseSuccess);
                    callBack(true);
                }
               ));
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorBuilderCloseFail, "exception", "");
                callBack(false);
            }
        }

        /// <summary>
        /// Runs on the UI thread through Invoke. The apply question is asked only when there is an
        /// owner chart and the formula is not stored yet, and that check must run before
        /// AddUpdateFormula below stores it. The list item text is synced with the name, a clone is
        /// stored and saved, and types and custom indicators are refreshed. With an owner chart, a
        /// confirmed new indicator is added and the chart rebinds and redraws. When nothing was
        /// applied, subscribers are told to reset the settings of that indicator.
        /// </summary>
        private void AddIndicatorToCurrentChartScreen(ZenraNixFormula zenraNixFormula)
        {
            if (IsHandleCreated && !IsDisposed)
                Invoke(new MethodInvoker(delegate
                {
                    // Because of short-circuit evaluation, the Yes/No box appears only when the
                    // first three conditions hold.
                    bool applyToChart = this._indicatorBuilderDetails.OwnerChart != null &&
                        zenraNixFormula != null &&
                        ZenraNixFormulasOperation.Instance.GetFormula(zenraNixFormula.ClassName) == null &&
                        MessageBoxService.ShowMessageBox(
                        new YesNoQuestionMessageBoxParams(
                                TcTextTranslation.ArabizingFormText("Error", 0),
                                "",
                                TcTextTranslation.ArabizingFormText("Do you want to apply this indicator to the chart?", 51)), this) == System.Windows.Forms.DialogResult.Yes;

                    foreach (CustomListBoxItem item in this._lstUserFormulas.Items)
                    {
                        if (ConversionUtils.ToString(item.Tag) == zenraNixFormula.ClassName)
                        {
                            if (item.Text != zenraNixFormula.Name)
                            {
                                item.Text = zenraNixFormula.Name;
                            }
                            break;
                        }
                    }

                    ZenraNixFormulasOperation.Instance.AddUpdateFormula((ZenraNixFormula)zenraNixFormula.Clone());
                    ZenraNixFormulasOperation.Instance.Save();
                    ZenraNixFormulasOperation.Instance.RefreshTypes();
                    ChartIndicatorsService.Instance.RefreshCustomIndicators();

                    if (this._indicatorBuilderDetails.OwnerChart != null)
                    {
                        if (applyToChart)
                        {
                            this._indicatorBuilderDetails.OwnerChart.BeforeAddingIndicatorFromIndicatorBuilder();
                            // The indicator is addressed as "Formula_" + ClassName + "()", so a
                            // ClassName of IBk3m9q2xa becomes Formula_IBk3m9q2xa(). Its placement
                            // follows IsOnMainArea.
                            this._indicatorBuilderDetails.OwnerChart.tickerChartControl.TickerChartControl_Indicators.AddIndicatorOnNewArea("Formula_" + zenraNixFormula.ClassName + "()",
                                -1, zenraNixFormula.IsOnMainArea);
                            this._indicatorBuilderDetails.OwnerChart.AfterAddingIndicatorFromIndicatorBuilder();
                        }

                        this._indicatorBuilderDetails.OwnerChart.tickerChartControl.ChartWinControl1.BindData();
                        this._indicatorBuilderDetails.OwnerChart.tickerChartControl.ChartNeedRedraw();
                    }

                    if (!applyToChart)
                    {
                        ZenraNixFormulasOperation.Instance.NotifySubscribers_BeforeSavingCustomIndicatorChanges();
                        ZenraNixFormulasOperation.Instance.NotifySubscribers_ResetCustomIndicatorSettings("Formula_" + zenraNixFormula.ClassName);
                        ZenraNixFormulasOperation.Instance.NotifySubscribers_AfterSavingCustomIndicatorChanges();
                    }
                }));
        }

        /// <summary>
        /// Called from Save's background thread. Invoke blocks until the server update dialog
        /// closes on the UI thread, so result is set before it is returned. Any result other than
        /// OK rolls the stored formula back to originalFormula.
        /// </summary>
        private bool HandleUpdatingServerFormula(ZenraNixFormula originalFormula)
        {
            bool result = false;
            Invoke(new MethodInvoker(delegate
            {
                result =
                    new UpdateCustomIndicatorStrategyDialog(this._selectedFormula).ShowDialog(this) == System.Windows.Forms.DialogResult.OK;

                if (!result)
                {
                    ResetCurrentFormula(originalFormula);
                }
            }));

            return result;
        }


        /// <summary>
        /// Undoes a local save. The list item text returns to the original name, the original is
        /// stored and saved again, and then types, custom indicators and the owner chart are
        /// refreshed. The working copy in _selectedFormula and the editor text are left as they
        /// are.
        /// </summary>
        private void ResetCurrentFormula(ZenraNixFormula originalFormula)
        {
            foreach (CustomListBoxItem item in this._lstUserFormulas.Items)
            {
                if (ConversionUtils.ToString(item.Tag) == originalFormula.ClassName)
                {
                    if (item.Text != originalFormula.Name)
                    {
                        item.Text = originalFormula.Name;
                    }
                    break;
                }
            }

            ZenraNixFormulasOperation.Instance.AddUpdateFormula(originalFormula);
            ZenraNixFormulasOperation.Instance.Save();
            ZenraNixFormulasOperation.Instance.RefreshTypes();
            ChartIndicatorsService.Instance.RefreshCustomIndicators();
            if (this._indicatorBuilderDetails.OwnerChart != null)
            {
                this._indicatorBuilderDetails.OwnerChart.tickerChartControl.ChartWinControl1.BindData();
                this._indicatorBuilderDetails.OwnerChart.tickerChartControl.ChartNeedRedraw();
            }
        }


        /// <summary>
        /// Detaches the handler around the assignment, so setting the box from code does not start
        /// an upload or a server delete.
        /// </summary>
        private void SetUploadFormulaCheckStateWithoutEvents(bool state)
        {
            this._chkUploadToServer.CheckedChanged -= ChkUploadFormula_CheckedChanged;
            _chkUploadToServer.Checked = state;
            this._chkUploadToServer.CheckedChanged += ChkUploadFormula_CheckedChanged;
        }

        /// <summary>
        /// Uploads the formula after a successful save, and a failed save or upload leaves the box
        /// unchecked again. On success the item gets the uploaded icon, and the returned server id
        /// is stored with a clone of the formula.
        /// </summary>
        private void ChkUploadFormulaCheckedChanged_SaveCallBack(bool success)
        {
            if (!success)
            {
                SetUploadFormulaCheckStateWithoutEvents(false);
                return;
            }

            string serverId;
            success = CustomIndicatorAsStrategyService.Instance.UploadCustomIndicator(this, this._selectedFormula, out serverId);
            if (!success)
            {
                SetUploadFormulaCheckStateWithoutEvents(false);
                return;
            }

            this._lstUserFormulas.SelectedItem.Image = CurrentTheme.IndicatorBuilder_Indicator_Uploaded_Icon;
            this._lstUserFormulas.Refresh();

            this._selectedFormula.ServerId = serverId;
            ZenraNixFormulasOperation.Instance.AddUpdateFormula((ZenraNixFormula)this._selectedFormula.Clone());
            ZenraNixFormulasOperation.Instance.Save();
        }

        /// <summary>
        /// On failure the list returns to the previous item without events, so the unsaved working
        /// copy stays loaded. On success the extracted outputs are cleared, and a clone of the
        /// stored formula for the new item becomes current. Edits then apply to that copy until the
        /// next save.
        /// </summary>
        private void LstUserFormulasItemSelected_SaveCallBack(bool success)
        {
            if (!success)
            {
                this._lstUserFormulas.SelectedItemWithoutEvents = this._selectedItemPriorToChange;
                this._lstUserFormulas.Refresh();
                return;
            }

            this._indicatorBuilderFormulaDefaultSettingsControl.EmptyExtractedFormulas();
            string fileName = ConversionUtils.ToString(this._lstUserFormulas.SelectedItem.Tag);

            ZenraNixFormula formula = ZenraNixFormulasOperation.Instance.GetFormula(fileName);

            SetSelectedFormula((ZenraNixFormula)formula.Clone(), this._lstUserFormulas.SelectedItem);  
        }

        
        /// <summary>
        /// Creates a new formula with a fresh ClassName, either from scratch or from the template
        /// chosen in NewFormulaSourceDialog. It adds and silently selects the formula's list item
        /// and makes it current. Name and legend are set here, but nothing is stored until Save.
        /// </summary>
        private void AddNewFormulaToAvailableFormulas(string formulaName,
            ZenraNixFormula formula)
        {
            this._txtEquationBody.Text = string.Empty;
            _txtFormulaName.Text = string.Empty;

            if (formula == null)
            {
                // ClassName is "IB" followed by a random file name without its extension.
                // Path.GetRandomFileName returns something like k3m9q2xa.b7c, which gives
                // IBk3m9q2xa.
                this._selectedFormula = new ZenraNixFormula(formulaName, "",
                        "IB" + System.IO.Path.GetFileNameWithoutExtension(Path.GetRandomFileName()));
            }
            else
            {
                this._selectedFormula = new ZenraNixFormula(formula, formulaName,
                        "IB" + System.IO.Path.GetFileNameWithoutExtension(Path.GetRandomFileName()));
            }
            // Seeded from the tick count. Next(1, 100) excludes its upper bound, so the legend
            // ends in a number from 1 to 99.
            Random rand = new Random(Environment.TickCount);
            this._selectedFormula.LegendName = "Formula series " + rand.Next(1, 100);

            CustomListBoxItem item;

            item = new CustomListBoxItem();
            item.Text = formulaName;
            item.Tag = this._selectedFormula.ClassName;
            item.InverseImageLocation = true;
            this._lstUserFormulas.Items.Add(item);

            this._indicatorBuilderFormulaDefaultSettingsControl.EmptyExtractedFormulas();

            // Selecting without events keeps ItemSelected from running, so no save or reload is
            // triggered for this not-yet-stored item.
            this._lstUserFormulas.SelectedIndexWithoutEvetns = this._lstUserFormulas.Items.Count - 1;

            SetSelectedFormula(this._selectedFormula, item);

            if (formula != null)
            {
                // Setting the text raises TextChanged, which re-parses the code and rebuilds
                // AllZenraNixEquations. The style copy below relies on those equations existing.
                this._txtEquationBody.Text = formula.MetaCode;
                if (formula.AllZenraNixEquations.Count > 0)
                {
                    for (int i = 0; i < formula.AllZenraNixEquations.Count; i++)
                    {
                        ZenraNixEquation param =
                            formula.AllZenraNixEquations[i];
                        this._selectedFormula[param] = formula[param];
                    }
                    // Fills the style controls for the first output once the template's styles
                    // have been copied onto the new formula.
                    LoadFormulaParam(this._selectedFormula.AllZenraNixEquations[0]);
                }
            }
            else
            {
                this._txtEquationBody.Text = string.Empty;
            }

            this._txtFormulaName.Tag = item;
            this._txtFormulaName.Text = item.Text;
        }

        /// <summary>
        /// Runs after the current formula was saved. The adding-way dialog chooses between a new
        /// formula, made through NewFormulaSourceDialog, and an import from a file. Cancelling the
        /// first dialog, or not confirming the source dialog, adds nothing.
        /// </summary>
        private void BtnAddNewFormulaClick_SaveCallBack(bool success)
        {
            if (!success)
            {
                return;
            }

            ChooseAddingWayDialog chooseDialog =
                new ChooseAddingWayDialog(TcTextTranslation.ArabizingFormText("Add new indicator", 108),
                TcTextTranslation.ArabizingFormText("You can either add new indicator using our online indicator wizard or import custom indicator from your device.", 107),
                TcTextTranslation.ArabizingFormText("Using on-line wizard", 108),
                TcTextTranslation.ArabizingFormText("Import from file", 106));

            if (chooseDialog.ShowDialog(this) == DialogResult.Cancel)
            {
                return;
            }

            if (chooseDialog.SelectedAddingWay == AddingObjectWay.New) //open on-line indicator builder wizard
            {
                NewFormulaSourceDialog newFormulaSourceDialog = new NewFormulaSourceDialog();
                if (newFormulaSourceDialog.ShowDialog(this) == DialogResult.OK)
                {
                    AddNewFormulaToAvailableFormulas(newFormulaSourceDialog.ChosenFormulaName,
                    newFormulaSourceDialog.ChosenFormulaEquation);
                }

                return;
            }

            ImportCustomIndicatorFromFile();
        }

        /// <summary>
        /// Lets the formulas service pick and read a file; its result, possibly null, goes to
        /// ImportCustomIndicator.
        /// </summary>
        private void ImportCustomIndicatorFromFile()
        {
            ZenraNixFormula zenraNixFormula = ZenraNixFormulasOperation.Instance.ImportCustomIndicatorFromFile(this);

            ImportCustomIndicator(zenraNixFormula);
        }

        /// <summary>
        /// Gives the imported formula a fresh ClassName and a unique name from InsureUniqueName. It
        /// is added, silently selected and made current, but stored only by a later Save. Null
        /// input does nothing.
        /// </summary>
        private void ImportCustomIndicator(ZenraNixFormula zenraNixFormula)
        {
            if (zenraNixFormula == null)
            {
                return;
            }

            //in case of case-insensitive file-system
            zenraNixFormula.ClassName = "IB" + System.IO.Path.GetFileNameWithoutExtension(Path.GetRandomFileName());
            zenraNixFormula.Name =
                ZenraNixFormulasOperation.Instance.InsureUniqueName(
                    zenraNixFormula.Name, zenraNixFormula.ClassName);

            CustomListBoxItem newItem = new CustomListBoxItem((zenraNixFormula.Name), zenraNixFormula.ClassName);
            this._lstUserFormulas.Items.Add(newItem);
            this._lstUserFormulas.SelectedItemWithoutEvents = newItem;

            SetSelectedFormula(zenraNixFormula, this._lstUserFormulas.SelectedItem);
        }

        /// <summary>
        /// Removes the selected list item, clears the editor, settings and upload box, then selects
        /// a neighbour. _selectedFormula is nulled before that selection, so the ItemSelected event
        /// it raises loads the neighbour directly instead of saving the deleted formula. The stored
        /// formula is removed last.
        /// </summary>
        private void BtnDeleteFormulaClick_CallBack(bool success)
        {
            if (!success)
            {
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("Error", 0),
                        "",
                        TcTextTranslation.ArabizingFormText("Unable to remove custom indicator", 70)), this);
                return;
            }
            string fileName = ConversionUtils.ToString(this._lstUserFormulas.SelectedItem.Tag);

            ZenraNixFormula formula = ZenraNixFormulasOperation.Instance.GetFormula(fileName);

            // The index picks the neighbour to select. Deleting index 3 of 4 items leaves 3, so
            // the index is clamped to 2, the new last item. Deleting index 1 of 4 selects the item
            // that moved into index 1.
            int selectedIndex = this._lstUserFormulas.SelectedIndex;

            this._lstUserFormulas.Items.Remove(this._lstUserFormulas.SelectedItem);
            this._selectedFormula = null;
            // Clearing the text runs DoParseCode, which returns at its empty-text check before it
            // touches the now-null formula.
            this._txtEquationBody.Text = string.Empty;
            this._txtFormulaName.Text = string.Empty;
            this._indicatorBuilderFormulaDefaultSettingsControl.ResetState();
            SetUploadFormulaCheckStateWithoutEvents(false);
            Refresh();

            if (this._lstUserFormulas.Items.Count > 0)
            {
                if (selectedIndex >= this._lstUserFormulas.Items.Count)
                {
                    selectedIndex = this._lstUserFormulas.Items.Count - 1;
                }

                selectedIndex = Math.Max(0, selectedIndex);
                this._lstUserFormulas.SelectedItem = this._lstUserFormulas.Items[selectedIndex];
            }

            // Only a formula found in storage is removed there, after which storage is saved and
            // types and chart indicators are refreshed.
            if (formula != null)
            {
                ZenraNixFormulasOperation.Instance.Formulas.Remove(formula);
                ZenraNixFormulasOperation.Instance.Save();
                ZenraNixFormulasOperation.Instance.RefreshTypes();
                ChartIndicatorsService.Instance.RefreshCustomIndicators();
            }
        }

        private void BtnTestAllClick_CallBack(bool success)
        {
            if (!success)
            {
                return;
            }

            // The stored formulas are copied into a new collection, which is handed to the test
            // dialog.
            ZenraNixFormulaCollection zenraNixFormulas = new ZenraNixFormulaCollection();
            zenraNixFormulas.AddRange(ZenraNixFormulasOperation.Instance.Formulas);
            new TestAllFormulasProgressDialog(zenraNixFormulas).ShowDialog(this);
        }

        /// <summary>
        /// The OK result and the close happen only after Save reports success.
        /// </summary>
        private void BtnClosingClick_CallBack(bool success)
        {
            if (!success)
            {
                return;
            }

            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void BtnAnalyzeClick_SaveCallBack(bool success)
        {
            if (!success)
            {
                return;
            }

            new AnalyzeFormulaProgressDialog().ShowDialog(this);
        }


        #endregion

        #region PrepareZenraNixFunctions

        /// <summary>
        /// Registers fixed help entries under "Code Elements" for language constructs such as the
        /// index operator, offset, numbers, variables, strings, comments and if-then-else. Each
        /// entry passes an empty parameter-type array and true as the last argument.
        /// </summary>
        void AddPredefinedFunctions()
        {
            _functions.Add(new ZenraNixFunction("Code Elements", "Structure Elements",
                "Referring to variables, strings and if...then-else structure",
                "Variables",
               "Predefined indicator parameters, string and if...then-else structure",
                new string[0], true));

            _functions.Add(new ZenraNixFunction("Code Elements", "[]",
            "Insert an index-accepting element", "Index-Accepting", "This is a common operator used with most elements in the TickerChart Indicator Builder " +
            "that contain a list of numbers. Indexing provides TickerChart Indicator Builder with a way to specify the number of units prior to calculating the formula " +
            "elements. The default index number is zero so not using this operator will mean using the value specified in the parameter dialog box as the Period 1 value. " +
            "Also see Offset in MetaEditor Elements for more information about the application of this operator.", new string[0], true));

            _functions.Add(new ZenraNixFunction("Code Elements",
                "Predefined", "Predefined Elements", "Offset",
                "Applying offset to formula",
                new string[0], true));

            _functions.Add(new ZenraNixFunction("Code Elements",
                "Denary", "Denary",
                "Denarys are the digits 0 through 9 inclusive and the decimal point." +
                "Valid Denarys are:-" + Environment.NewLine +
               "1234" + Environment.NewLine +
               "256.75" + Environment.NewLine +
               "0.075",
               "A positive number consisting of denary digits.",
                new string[0], true));

            _functions.Add(new ZenraNixFunction("Code Elements",
                "Variable", "Variable",
                "Variables are elements used to create a link between an output line in your formula and the pool of Data Arrays and Denarys. " +
                "Variables are case sensitive. Variables can consist of the letters of the alphabet, underscore (_) and numerals 1 through 9. Variable names must begin with a letter. " +
                "When you are building a formula the parameters outlined in the common parameter screen appear as variables when you are using the TickerChart Indicator Builder Editor. " +
                "To use these variables directly in your formula please be sure to match the names exactly, for example, if you have a common parameter named “Test”, " +
                "then refer to it in your formula as “Test”. For any variables prefixed with “%”, this simply means the item is relative to the total Data Array. " +
                "The technique is especially useful if you are scanning data that you do not know the length of, or if litigating against new data, which has yet to be updated. " +
                " Please be aware that you must enter the parameters outlined in your formula under the common parameter screen.",
                "Variables stored in an indicator", new string[0], true));


            _functions.Add(new ZenraNixFunction("Code Elements",
                            "String", "String",
                "You can create a string using any character between double quotations. For example," +
                Environment.NewLine +
               "\"Cat\"" + Environment.NewLine +
               "\"Who sleeps here?\"",
               "A series of characters in quotation",
                new string[0], true));

            _functions.Add(new ZenraNixFunction("Code Elements",
                "", "User-Defined",
                "User-Defined An element on the List of Formulas, defined by user.",
                "User-defined elements (available only within TickerChart Ranger or TickerChart Software)",
                new string[0], true));

            _functions.Add(new ZenraNixFunction("Code Elements",
                            "", "If-Then-Else",
                "‘If’-‘Then’-‘Else’ statements in TickerChart Indicator Builder",
                    "TickerChart Indicator Builder’s syntax supports ‘IF’-‘Then’-‘Else’ statement. Syntax:" +
            Environment.NewLine + Environment.NewLine +
              "IF$(condition,Then_Value,Else_Value)" + Environment.NewLine + Environment.NewLine +

             "Example:" + Environment.NewLine +

              "Buy_SIG:=ATAN(((MACD('Period 1','Period 2')[-1])/ATR('Period 3')))*(RAD2DEG);"
             + Environment.NewLine +
             "Buy_FORMULA:=IF$(Buy_SIG<=0.37,0,1);" + Environment.NewLine +
             "Buy_FORMULA;",
                  new string[0], true));

            _functions.Add(new ZenraNixFunction(
                            "Code Elements", "", "Comment",
               "// This is a comment" + Environment.NewLine +
               "",
               "A string of any characters preceded by // not ';'",
                new string[0], true));

            _functions.Add(new ZenraNixFunction(
                            "Code Elements", "",
                            "Functions",
                
                            "Functions",
                "What follows is a complete list of TickerChart Indicator Builder’s 30+ popular functions. " +
                "To use a function in the IB Editor, select the appropriate button in the Function section, " +
                "at which point the fields marked Function Name, Parameters 1 and Description will be filled to aid you in" +
                " quickly calling an equation in the IB Editor.", new string[0], true));

            _functions.Add(new ZenraNixFunction("Code Elements",
                "Data Array", "Data Array",
                "Data Arrays are lists of numbers, such as the open, high, low and close prices and the volume of the selected symbol.",
                "A list of numbers",
                new string[0], true));

            _functions.Add(new ZenraNixFunction("Code Elements",
                "Operators", "Operators",
                "Arithmetic and logical operators used to combine formula elements.",
                "Arithmetic and logical operators",
                new string[0], true));

            _functions.Add(new ZenraNixFunction("Code Elements",
                "Parameters", "Parameters",
                "Parameters defined in the common parameter screen of the indicator.",
                "Indicator parameters",
                new string[0], true));

            _functions.Add(new ZenraNixFunction("Code Elements",
                "Assignment", "Assignment",
                "Assigns the value of an expression to a variable using ':='.",
                "Variable assignment",
                new string[0], true));
        }

        /// <summary>
        /// Adds a second entry for each listed name that the collection holds. The copy has "Most
        /// Used" in the fourth constructor position and keeps the original's parameter info and
        /// static flag. It relies on the reflected functions already being in _functions, which is
        /// why it runs last.
        /// </summary>
        void FillMostUsedFunctions()
        {
            // From ZenraNixFormulaBase
            string[] names = {
                              "Inc",
                              "RealBodyPercent",
                              "CCI",
                              "Sum",
                              "Neutral",
                              "StrategyColor",
                              "StrategyBackColor",
                              "Future",
                              "Constant",
                              "PRICECLOSE",
                              "PRICELOW",
                              "PRICEOPEN",
                              "Cross",
                              "HighestSince",
                              "PRICEVOLUME",
                              "WMA",
                              "LowerWick"
            };
            for (int i = 0; i < names.Length; i++)
            {
                 string name = names[i];

                // A name the formula base does not hold (the rebuilt engine lacks most of these) is
                // left out; the dialog's constructor threw on it and the builder never opened.
                ZenraNixFunction function = this._functions[name];
                if (function == null)
                    continue;

                ZenraNixFunction functionCopy = new ZenraNixFunction(function.Name,
                                                                       function.DisplayName,
                                                                       function.Desctiption,
                                                                       "Most Used",
                                                                       function.ReturnType,
                                                                       function.ParamsDataType,
                                                                       function.IsProperty)
                {
                    ParamsInfo = function.ParamsInfo,
                    IsStatic = function.IsStatic
                };

                this._functions.Add(functionCopy);
            }
        }


        /// <summary>
        /// Turns public methods of the given type into function entries. FlattenHierarchy also
        /// brings in public static methods of base types. Each entry takes the method's name,
        /// return type name, static flag, Category text, optional Description and DisplayName, and
        /// parameters formatted as name - (Type); a parameter period of type Int32 becomes "period
        /// - (Int32)". A DisplayName attribute that is not a DisplayNameAttribute skips the method.
        /// </summary>
        public void CollectZenraNixFunction(Type tp, ZenraNixFunctionsCollection collection)
        {
            MethodInfo[] mi =
                tp.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);

            // Public methods of the formula base, including inherited ones, become the editor's
            // function list. Methods named with "__" or "Plot", methods marked
            // IgnoreZenraNixBuilder, and methods with no non-empty Category are left out.
            for (int i = 0; i < mi.Length; i++)
            {
                MethodInfo methodInfo = mi[i];

                // Functions, which starts with '__' are inner functions.
                if (
                    //Inner functions
                    methodInfo.Name.StartsWith("__")

                    //Plot functions
                    || methodInfo.Name.StartsWith("Plot") ||
                    methodInfo.GetCustomAttributes(typeof(IgnoreZenraNixBuilder), false).Length > 0)
                {
                    continue;
                }

                ZenraNixFunction msf = new ZenraNixFunction();
                msf.Name = methodInfo.Name;
                msf.ReturnType = methodInfo.ReturnType.Name;
                msf.IsStatic = methodInfo.IsStatic;

                object[] categoryAttrs = methodInfo.GetCustomAttributes(typeof(CategoryAttribute), false);

                if (categoryAttrs.Length == 0)
                {
                    continue;
                }

                CategoryAttribute catAttr = (CategoryAttribute)categoryAttrs[0];

                if (catAttr != null)
                {
                    msf.Category = catAttr.Category;
                }

                if (string.IsNullOrEmpty(msf.Category))
                {
                    continue;
                }

                object[] descAttrs = methodInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);

                if (descAttrs.Length > 0)
                {
                    DescriptionAttribute da = (DescriptionAttribute)descAttrs[0];

                    if (da != null)
                    {
                        msf.Desctiption = da.Description;
                    }
                }

                object[] displayNameAttrs = methodInfo.GetCustomAttributes(typeof(DisplayNameAttribute), false);

                if (displayNameAttrs.Length > 0)
                {
                    DisplayNameAttribute displayName = displayNameAttrs[0] as DisplayNameAttribute;

                    if (displayName == null)
                    {
                        continue;
                    }

                    msf.DisplayName = displayName.DisplayName;
                }

                ParameterInfo[] pi = methodInfo.GetParameters();
                msf.ParamsDataType = new string[pi.Length];
                msf.ParamsInfo = pi;
                for (int j = 0; j < pi.Length; j++)
                {
                    ParameterInfo parameterInfo = pi[j];
                    string tstr = parameterInfo.ParameterType.Name;
                    string pName = parameterInfo.Name;

                    msf.ParamsDataType[j] =
                        string.Format("{0} - ({1})",
                        pName,
                        tstr);
                }

                collection.Add(msf);
            }
        }

        /// <summary>
        /// Runs the same scan over public properties, with the same name and attribute filters. A
        /// property without a Category attribute is skipped entirely. An added property gets empty
        /// parameter lists and IsProperty set, while IsStatic is not set.
        /// </summary>
        public void CollectZenraNixProperties(Type tp, ZenraNixFunctionsCollection collection)
        {
            PropertyInfo[] pi =
                tp.GetProperties(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);

            for (int i = 0; i < pi.Length; i++)
            {
                PropertyInfo propInfo = pi[i];
                if (propInfo.Name.StartsWith("__") || propInfo.Name.StartsWith("Plot") ||
                    propInfo.GetCustomAttributes(typeof(IgnoreZenraNixBuilder), false).Length > 0)
                {
                    continue;
                }

                ZenraNixFunction msf = new ZenraNixFunction();
                msf.Name = propInfo.Name;
                msf.ReturnType = propInfo.PropertyType.Name;

                object[] categoryAttrs = propInfo.GetCustomAttributes(typeof(CategoryAttribute), false);
                if (categoryAttrs.Length > 0)
                {
                    CategoryAttribute catAttr = (CategoryAttribute) categoryAttrs[0];
                    if (catAttr != null)
                    {
                        msf.Category = catAttr.Category;
                    }

                    if (string.IsNullOrEmpty(msf.Category))
                    {
                        continue;
                    }

                    object[] descAttrs = propInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if (descAttrs.Length > 0)
                    {
                        DescriptionAttribute da = (DescriptionAttribute) descAttrs[0];
                        if (da != null)
                        {
                            msf.Desctiption = da.Description;
                        }
                    }

                    msf.ParamsDataType = new string[0];
                    msf.ParamsInfo = new ParameterInfo[0];
                    msf.IsProperty = true;

                    collection.Add(msf);
                }
            }
        }

        /// <summary>
        /// Fills _functions in a fixed order: predefined entries, reflected methods, reflected
        /// properties, and finally the most-used copies, which look up names added by the earlier
        /// steps.
        /// </summary>
        private void PrepareZenraNixFunctions()
        {
            Type tp = typeof(ZenraNixFormulaBase);

            AddPredefinedFunctions();
            CollectZenraNixFunction(tp, this._functions);
            CollectZenraNixProperties(tp, this._functions);
            FillMostUsedFunctions();
        }

        #endregion

        #region TxtFormula_TextChanged
        /// <summary>
        /// Runs after every change to the editor text. It re-parses the code, finds and marks the
        /// reported error line, and re-applies highlighting for functions, equation names,
        /// parameters and data arrays. Finally it puts the selection start back where it was before
        /// parsing.
        /// </summary>
        private void txtEquationBody_TextChanged(object sender, TextChangedEventArgs e)
        {
            int p = _txtEquationBody.SelectionStart;
            DoParseCode();
            if (!string.IsNullOrEmpty(_displayErrorMessageControl.CurrentErrorLine))
            {
                int idx = -1;
                bool found = false;
                // The error text may span several lines. The split line that contains the whole
                // untrimmed error text is preferred, else the first line. For example, for
                // "X:=1;\r\nY:=;" no single line contains both lines, so "X:=1;" is used.
                string errorLine = _displayErrorMessageControl.CurrentErrorLine.Trim('\r', '\n');
                string[] lines = errorLine.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                errorLine = string.Empty;
                foreach (string line in lines)
                {
                    if (line.Contains(_displayErrorMessageControl.CurrentErrorLine))
                    {
                        errorLine = line;
                        break;
                    }
                }
                
                if (string.IsNullOrEmpty(errorLine))
                {
                    errorLine = lines[0];
                }
                errorLine = errorLine.Trim('\r', '\n');

                foreach (string line in this._txtEquationBody.Lines)
                {
                    ++idx;
                    if (line.Contains(errorLine) && this._displayErrorMessageControl.CurrentError.ErrorLineIndex <= idx)
                    {
                        found = true;
                        break;
                    }
                }
                if (found)
                {
                    Range range = this._txtEquationBody.GetLine(idx);
                    _displayErrorMessageControl.CurrentErrorLineIndex = idx;
                    _txtEquationBody.ApplyErrorsStyle(range);
                }
                else
                {
                    _displayErrorMessageControl.CurrentErrorLineIndex = -1; // Not found
                }
            }
            // Highlighting needs the formula's equations and parameters, so it is skipped when no
            // formula is current.
            if (this._selectedFormula != null)
            {
                string[] functions = PredefinedManager.AllFunctions();
                string[] params1 = this._selectedFormula.AllZenraNixEquations.ToStringArray();
                string[] params2 = this._selectedFormula.Parameters.GetParamList();
                string[] dataArray = PredefinedManager.CommonDataArrays();

                _txtEquationBody.ApplyCodeElementsStyle(functions, params1, params2, dataArray);
            }
            _txtEquationBody.SelectionStart = p;
        } 
        #endregion

        #region pnlDisplayErrorMessage
        /// <summary>
        /// Selects the whole error line and scrolls it into view. An index of -1 means the error
        /// text was not found in the editor.
        /// </summary>
        private void pnlDisplayErrorMessage_Click(object sender, EventArgs e)
        {
            if (_displayErrorMessageControl.CurrentErrorLineIndex == -1)// No error
                return;
            this._txtEquationBody.SelectionStart = this._txtEquationBody.PlaceToPosition(this._txtEquationBody.GetLine(_displayErrorMessageControl.CurrentErrorLineIndex).Start);
            this._txtEquationBody.SelectionLength = this._txtEquationBody.GetLineLength(_displayErrorMessageControl.CurrentErrorLineIndex);
            _txtEquationBody.DoCaretVisible();
        }
        #endregion

        #region DoParseCode
        /// <summary>
        /// Resets the outputs combo, the style panel and the error display, then parses the editor
        /// text into the current formula. Empty text or parse errors stop here, and parse errors
        /// are shown in the error bar. The finally refreshes the error control on every exit. After
        /// a clean parse the auto-complete list gets the equation and parameter names, and the
        /// style tab is rebuilt from the printed equations. The style panel is enabled only when
        /// there is at least one.
        /// </summary>
        private void DoParseCode()
        {
            this._indicatorBuilderFormulaDefaultSettingsControl.cmboExtractedFormulas.Items.Clear();
            this._indicatorBuilderFormulaDefaultSettingsControl.ColorStyleSettingsPanel.Enabled = false;

            _displayErrorMessageControl.ResetState();

            try
            {
                if (string.IsNullOrEmpty(_txtEquationBody.Text))
                {
                    return;
                }

                ParserResult result =
                  _selectedFormula.ReadMetaCode(_txtEquationBody.Text);

                if (result.HasErrors)
                {
                    _displayErrorMessageControl.DisplayError(result);
                    return;
                }
            }
            finally
            {
                _displayErrorMessageControl.Refresh();
            }

            // Do not move above logic
            // Its update "this._selectedFormula.AllZenraNixEquations".
            // Below are depended on that logic.

            _txtEquationBody.SetAutoCompleteItems(
                this._selectedFormula.AllZenraNixEquations.ToStringArray(),
                this._selectedFormula.Parameters.GetParamList());

            ZenraNixEquation[] printedFormulas = this._selectedFormula.AllZenraNixEquations.PrintedEquations;


            this._indicatorBuilderFormulaDefaultSettingsControl.CreateColorStyleTab(printedFormulas);
            this._indicatorBuilderFormulaDefaultSettingsControl.cmboExtractedFormulas.Refresh();
            
            this._indicatorBuilderFormulaDefaultSettingsControl.ColorStyleSettingsPanel.Enabled = (this._indicatorBuilderFormulaDefaultSettingsControl.cmboExtractedFormulas.Items.Count > 0);

        }
        #endregion

       #region ICodeElementsProvider
        /// <summary>
        /// Returns every entry of _functions that matches the name, as an array;
        /// IndicatorBuilderOperationOnClick relies on the same lookup for "[]".
        /// </summary>
        public ZenraNixFunction[] GetFunction(string name) // for FormulaBuilder
        {
            return this._functions.GetFunctionByName(name);
        }
        
        /// <summary>
        /// Returns the names of the static entries of _functions, for the editor.
        /// </summary>
        public string[] GetStaticFunctions()
        {
            return this._functions.GetStaticFunctions();
        }
        
        /// <summary>
        /// Returns the names of the instance entries of _functions, for the editor.
        /// </summary>
        public string[] GetInstanceFunctions()
        {
            return this._functions.GetInstanceFunctions();
        }
        #endregion


    }
}
