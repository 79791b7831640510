/*
 * Builds an abstract WinForms panel for composing formulas: a row of operator buttons and a row of
 * insert buttons sit above a group box that holds the editor and a message strip. The constructor
 * stores the compiler service, builds and positions the child controls, translates their texts,
 * applies theme images, mirrors positions for Arabic and attaches a Copy/Paste/Select All menu, in
 * that order. Operator clicks append a Symbol to txtEquationBody directly, while insert clicks
 * call an abstract OpenFormAdd method whose callback appends the chosen text, so subclasses supply
 * every dialog. Validation events from the editor set the shared message, color and icon fields,
 * and the strip's Paint handler draws from them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MiveDex;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;
using ChartControl4.FormulaBuilder;
using ChartControl4.GaldaTix.Coding;
using TickerChartLive.Services.ApplicationsSharedMethods;
using System.ComponentModel;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.FinancialStatements;
using TickerChartLive.Views.Dailogs.TechnicalStrategy;
using TickerChartLive.Services.FreeColumns;
using TickerChartLive.Services.FinancialColumn;
using Common;
using Common.ServerLogger;

namespace TickerChartLive.Views.Controls.WrappedControls
{

    /// <summary>
    /// The CustomEquationAndOperationsControl control contains the formula editor and all the clickable objects.
    /// </summary>
    public abstract class CustomEquationAndOperationsControl : UserControl
    {

        #region "Data Members"

        /// <summary>
        /// Matches ReplaceClickable's signature so it can be handed to subclasses through
        /// ClickableClick; index is the keyword's start position in the editor and oldText is the
        /// keyword being replaced.
        /// </summary>
        protected delegate void DelegateReplaceClickable(int index, string oldText, string newText);

        /// <summary>
        /// The constructor sets this first because InitDesigner reads it: it is passed to the
        /// editor, and its runtime type (strategy, custom column or financial column service)
        /// decides which insert buttons in the second row are shown.
        /// </summary>
        private IEditorCompilar _compilar;

        /// <summary>
        /// These child controls are created in InitDesigner, not in InitializeComponent, so they
        /// stay null until the constructor has run InitDesigner; they are internal so code in the
        /// same assembly can reach them.
        /// </summary>
        internal CustomLabel lblFormulaName;
        internal CustomButton btnAnd;
        internal CustomButton btnOr;
        internal CustomButton btnAddIf;
        internal CustomButton btnPlus;
        internal CustomButton btnMinus;
        internal CustomButton btnMultiply;
        internal CustomButton btnDivide;
        internal CustomButton btnOpenBrace;
        internal CustomButton btnCloseBrace;
        internal CustomButton btnG;
        internal CustomButton btnGE;
        internal CustomButton btnL;
        internal CustomButton btnLE;
        internal CustomButton btnEE;
        internal CustomButton btnNE;
        internal CustomButton btnAddComment;
        internal CustomButton btnAddCustomIndicatorField;
        internal CustomButton btnAddFreeColumn;
        internal CustomButton btnAddField;
        internal CustomButton btnAddFunction;
        internal CustomButton btnAddMathFunction;
        internal CustomButton btnAddTradeField;
        internal CustomButton btnAddFinancialField;
        internal CustomGroupBox grpEquationBody;
        internal CustomLabel lblEditorTitle;
        /// <summary>
        /// Constructed around txtEquationBody and added to grpEquationBody; txtEquationBody itself
        /// is passed to this constructor and is never added to a Controls collection in this class.
        /// </summary>
        internal TCScrollableTextBox txtEquationHighlighter;
        internal CustomEquationEditorControl txtEquationBody;
        /// <summary>
        /// The strip under the editor; PnlDisplayErrorMessageOnPaint draws all of its content from
        /// _errorString, _bgErrorColor, _FgErrorColor and _img.
        /// </summary>
        internal DoubleBufferPanel pnlDisplayErrorMessage;

        /// <summary>
        /// Holds Copy, Paste and Select All items with a separator between each pair;
        /// BuildContextMenu creates them and sets the menu as the editor's ContextMenuStrip.
        /// </summary>
        private InternalFlatContextMenu _contextMenu;
        private FlatContextMenuSubItem _copyMenuItem;
        private FlatMenuStripSeparator _seperator1;
        private FlatContextMenuSubItem _pasteMenuItem;
        private FlatMenuStripSeparator _seperator2;
        private FlatContextMenuSubItem _selectAllMenuItem;

        /// <summary>
        /// The last validation message, already translated. It is empty until the editor first
        /// raises ValidatingFormula, and again whenever the message type has no case in
        /// GetTranslatedValidatingMessage.
        /// </summary>
        private string _errorString = "";

        /// <summary>
        /// Background and text colors of the message strip. Both start white and each validation
        /// replaces them with the theme's success or error colors.
        /// </summary>
        private Color _bgErrorColor = Color.White;

        private Color _FgErrorColor = Color.White;

        /// <summary>
        /// Icon for the last validation result. While it is null the Paint handler returns at once,
        /// so the strip stays blank until the first validation.
        /// </summary>
        private Image _img;

        /// <summary>
        /// Container created in InitializeComponent and disposed in Dispose; no code in this class
        /// adds anything to it.
        /// </summary>
        private IContainer components;

        #endregion

        #region "Abstract Methods"

        /// <summary>
        /// Each OpenFormAdd method is implemented by a subclass to show its own picker. The buttons
        /// here always pass null as the selection and a callback, AddText for the text pickers,
        /// which the subclass calls with whatever text should be inserted.
        /// </summary>
        protected abstract void OpenFormAddCustomIndicatorField(object selectedField, Action<string> textReceived);

        protected abstract void OpenFormAddField(object selectedField, Action<string> textReceived);

        /// <summary>
        /// The function pickers return the dialog itself instead of a string. The button handlers
        /// read SelectedFunction from it and insert it through the editor's AddFunction, not
        /// through AddText.
        /// </summary>
        protected abstract void OpenFormAddFunction(FunctionInfo selectedFunction, Action<AddTechnicalFunctionDialog> frmFunctions);

        protected abstract void OpenFormAddBackTestingField(object selectedField, Action<string> textReceived);

        protected abstract void OpenFormAddFinancialIndicator(FinancialIndicatorInfo selectedField, Action<string> textReceived);

        protected abstract void OpenFormAddFreeColumn(object selectedField, Action<string> textReceived);

        protected abstract void OpenFormAddMathFunction(FunctionInfo selectedFunction, Action<AddTechnicalFunctionDialog> frmFunctions);

        #endregion

        #region "Constructor"

        /// <summary>
        /// The order matters. _compilar must be set before InitDesigner. InitializeComponent's
        /// 500x500 size must exist before InitDesigner sizes the group box from Height. Texts and
        /// images can only be applied to controls that already exist. UpdateLayout mirrors
        /// positions only after they are final.
        /// </summary>
        public CustomEquationAndOperationsControl(IEditorCompilar compilar)
        {
            try
            {
                _compilar = compilar;
                InitializeComponent();

                //SetControlAppearances
                InitDesigner();

                //Set Appearances for right to left languages
                SetControlsDirection();

                SetControlsText();

                setControlsProperties();

                UpdateLayout();

                //Build the context menu
                BuildContextMenu();
            }
            catch (Exception exce)
            {
                // Only a failure in the assignment or in InitializeComponent reaches this catch
                // and skips the remaining steps. Every other step catches and logs its own
                // exceptions, so later steps still run on a partly built control.
                ServerLogger.Instance.LogError(exce);
            }
        }

        #endregion

        #region "FormulaText Methods"

        /// <summary>
        /// Reads and writes the editor's text directly, with no validation or event of its own;
        /// setControlsProperties clears it during construction.
        /// </summary>
        public string FormulaText
        {
            get { return txtEquationBody.FormulaText; }
            set { txtEquationBody.FormulaText = value; }
        }

        #endregion

        #region Control Designing

        /// <summary>
        /// Creates every child control, places them in two button rows above the group box that
        /// holds the editor and message strip, and wires their events. Sizes are derived from this
        /// control's Height, so InitializeComponent must have run first. The whole body is one try
        /// block, so an exception leaves every later control unconfigured and not added.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                this.lblFormulaName = new CustomLabel();
                this.btnAnd = new CustomButton();
                this.btnOr = new CustomButton();
                this.btnAddIf = new CustomButton();
                this.btnPlus = new CustomButton();
                this.btnMinus = new CustomButton();
                this.btnMultiply = new CustomButton();
                this.btnDivide = new CustomButton();
                this.btnOpenBrace = new CustomButton();
                this.btnCloseBrace = new CustomButton();
                this.btnG = new CustomButton();
                this.btnGE = new CustomButton();
                this.btnL = new CustomButton();
                this.btnLE = new CustomButton();
                this.btnEE = new CustomButton();
                this.btnNE = new CustomButton();
                this.btnAddCustomIndicatorField = new CustomButton();
                this.btnAddFreeColumn = new CustomButton();
                this.btnAddField = new CustomButton();
                this.btnAddFunction = new CustomButton();
                this.btnAddMathFunction = new CustomButton();
                this.btnAddComment = new CustomButton();
                this.btnAddTradeField = new CustomButton();
                this.btnAddFinancialField = new CustomButton();
                this.grpEquationBody = new CustomGroupBox();
                this.lblEditorTitle = new CustomLabel();
                this.txtEquationBody = new CustomEquationEditorControl(this._compilar);
                // The highlighter is created after the editor because it takes the editor as its
                // argument, and the editor in turn takes _compilar.
                this.txtEquationHighlighter = new TCScrollableTextBox(this.txtEquationBody);
                this.pnlDisplayErrorMessage = new DoubleBufferPanel();
                // Layout is suspended on the group box and on this control while the children are
                // positioned. It is resumed with false at the end, so no layout pass runs right
                // away.
                this.grpEquationBody.SuspendLayout();
                this.SuspendLayout();

                // 
                // lblFormulaName
                // 
                this.lblFormulaName.AutoSize = true;
                this.lblFormulaName.BackColor = System.Drawing.Color.Transparent;
                // The label is placed at (3, 5) with a 70x12 size. btnAnd's position is computed
                // from this label's Right and Top, so the label has to be set up before the
                // buttons.
                this.lblFormulaName.Location = new Point(3, 5);
                this.lblFormulaName.Name = "lblFormulaName";
                this.lblFormulaName.Size = new Size(70, 12);
                this.lblFormulaName.TabStop = false;
                this.lblFormulaName.Text = "Description:";
                this.lblFormulaName.NonResizableFont = true;

                //and button
                this.btnAnd.Text = "";
                // The operator row starts 28 pixels right of the label and 5 pixels above its top,
                // which puts it at y 0 when the label is at y 5. Each later button is 22 wide and
                // sits 6 pixels after the previous one, a pitch of 28. If btnAnd.Left is 101,
                // btnOr is at 129 and btnAddIf at 157. Every button in the row reuses btnAnd.Top.
                this.btnAnd.Location = new Point(this.lblFormulaName.Right + 28, this.lblFormulaName.Top - 5);
                this.btnAnd.Name = "btnAnd";
                this.btnAnd.Size = new Size(22, 22);
                this.btnAnd.TabStop = false;
                this.btnAnd.NonResizableFont = true;
                // Each click handler is attached once, here. The operator buttons get empty Text
                // because setControlsProperties gives them theme images instead.
                this.btnAnd.Click += btnAnd_Click;

                //or button
                this.btnOr.Text = "";
                this.btnOr.Location = new Point(this.btnAnd.Right + 6, this.btnAnd.Top);
                this.btnOr.Name = "btnOr";
                this.btnOr.Size = new Size(22, 22);
                this.btnOr.TabStop = false;
                this.btnOr.NonResizableFont = true;
                this.btnOr.Click += btnOr_Click;

                //IF button
                this.btnAddIf.Text = "";
                this.btnAddIf.Location = new Point(this.btnOr.Right + 6, this.btnAnd.Top);
                this.btnAddIf.Name = "btnAddIf";
                this.btnAddIf.Size = new Size(22, 22);
                this.btnAddIf.TabStop = false;
                this.btnAddIf.NonResizableFont = true;
                this.btnAddIf.Click += btnAddIf_Click;

                //Plus
                this.btnPlus.Text = "";
                this.btnPlus.Location = new Point(this.btnAddIf.Right + 6, this.btnAnd.Top);
                this.btnPlus.Name = "btnPlus";
                this.btnPlus.Size = new Size(22, 22);
                this.btnPlus.TabStop = false;
                this.btnPlus.NonResizableFont = true;
                this.btnPlus.Click += btnPlus_Click;

                //Minus
                this.btnMinus.Text = "";
                this.btnMinus.Location = new Point(this.btnPlus.Right + 6, this.btnAnd.Top);
                this.btnMinus.Name = "btnMinus";
                this.btnMinus.Size = new Size(22, 22);
                this.btnMinus.TabStop = false;
                this.btnMinus.NonResizableFont = true;
                this.btnMinus.Click += btnMinus_Click;

                //Mulitply
                this.btnMultiply.Text = "";
                this.btnMultiply.Location = new Point(this.btnMinus.Right + 6, this.btnAnd.Top);
                this.btnMultiply.Name = "btnMultiply";
                this.btnMultiply.Size = new Size(22, 22);
                this.btnMultiply.TabStop = false;
                this.btnMultiply.NonResizableFont = true;
                this.btnMultiply.Click += btnMultiply_Click;

                //Divide
                this.btnDivide.Text = "";
                this.btnDivide.Location = new Point(this.btnMultiply.Right + 6, this.btnAnd.Top);
                this.btnDivide.Name = "btnDivide";
                this.btnDivide.Size = new Size(22, 22);
                this.btnDivide.TabStop = false;
                this.btnDivide.NonResizableFont = true;
                this.btnDivide.Click += btnDivide_Click;

                //Open Brace
                this.btnOpenBrace.Text = "";
                this.btnOpenBrace.Location = new Point(this.btnDivide.Right + 6, this.btnAnd.Top);
                this.btnOpenBrace.Name = "btnOpenBrace";
                this.btnOpenBrace.Size = new Size(22, 22);
                this.btnOpenBrace.TabStop = false;
                this.btnOpenBrace.NonResizableFont = true;
                this.btnOpenBrace.Click += btnOpenBrace_Click;

                //Close Brace
                this.btnCloseBrace.Text = "";
                this.btnCloseBrace.Location = new Point(this.btnOpenBrace.Right + 6, this.btnAnd.Top);
                this.btnCloseBrace.Name = "btnCloseBrace";
                this.btnCloseBrace.Size = new Size(22, 22);
                this.btnCloseBrace.TabStop = false;
                this.btnCloseBrace.NonResizableFont = true;
                this.btnCloseBrace.Click += btnCloseBrace_Click;

                //G button
                this.btnG.Text = "";
                this.btnG.Location = new Point(this.btnCloseBrace.Right + 6, this.btnAnd.Top);
                this.btnG.Name = "btnG";
                this.btnG.Size = new Size(22, 22);
                this.btnG.TabStop = false;
                this.btnG.NonResizableFont = true;
                this.btnG.Click += btnG_Click;

                //GE button
                this.btnGE.Text = "";
                this.btnGE.Location = new Point(this.btnG.Right + 6, this.btnAnd.Top);
                this.btnGE.Name = "btnGE";
                this.btnGE.Size = new Size(22, 22);
                this.btnGE.TabStop = false;
                this.btnGE.NonResizableFont = true;
                this.btnGE.Click += btnGE_Click;

                //L button
                this.btnL.Text = "";
                this.btnL.Location = new Point(this.btnGE.Right + 6, this.btnAnd.Top);
                this.btnL.Name = "btnL";
                this.btnL.Size = new Size(22, 22);
                this.btnL.TabStop = false;
                this.btnL.NonResizableFont = true;
                this.btnL.Click += btnL_Click;

                //LE button
                this.btnLE.Text = "";
                this.btnLE.Location = new Point(this.btnL.Right + 6, this.btnAnd.Top);
                this.btnLE.Name = "btnLE";
                this.btnLE.Size = new Size(22, 22);
                this.btnLE.TabStop = false;
                this.btnLE.NonResizableFont = true;
                this.btnLE.Click += btnLE_Click;

                //E button
                this.btnEE.Text = "";
                this.btnEE.Location = new Point(this.btnLE.Right + 6, this.btnAnd.Top);
                this.btnEE.Name = "btnEE";
                this.btnEE.Size = new Size(22, 22);
                this.btnEE.TabStop = false;
                this.btnEE.NonResizableFont = true;
                this.btnEE.Click += btnEE_Click;

                //NE button
                this.btnNE.Text = "";
                this.btnNE.Location = new Point(this.btnEE.Right + 6, this.btnAnd.Top);
                this.btnNE.Name = "btnNE";
                this.btnNE.Size = new Size(22, 22);
                this.btnNE.TabStop = false;
                this.btnNE.NonResizableFont = true;
                this.btnNE.Click += btnNE_Click;

                //Add Comment
                this.btnAddComment.Text = "";
                // The comment button closes the operator row. It is 75 pixels wide because it
                // shows translated text rather than an icon.
                this.btnAddComment.Location = new Point(this.btnNE.Right + 6, this.btnAnd.Top);
                this.btnAddComment.Name = "btnAddComment";
                this.btnAddComment.Size = new Size(75, 22);
                this.btnAddComment.TabStop = false;
                this.btnAddComment.NonResizableFont = true;
                this.btnAddComment.Click += btnAddComment_Click;

                // xLoc is the running x position for the insert row. It starts at btnAnd.Left, and
                // each button that is shown moves it on by that button's width plus 6; hidden
                // buttons leave it alone, so the visible ones pack to the left with no gaps. For a
                // strategy service in English, the custom column button is at xLoc and is 115
                // wide, then relative column at +121, variable at +227, technical function at +333
                // and math function at +439.
                int xLoc = this.btnAnd.Left;

                // 
                // btnAddCustomIndicatorField
                // 
                if (this._compilar is Strategy_CodeEditorService)
                {
                    this.btnAddCustomIndicatorField.Text = "";
                    // The insert row sits 5 pixels below the operator buttons. The custom column
                    // button is 100 wide in Arabic and 115 otherwise.
                    this.btnAddCustomIndicatorField.Location = new Point(xLoc, this.btnAnd.Bottom + 5);
                    this.btnAddCustomIndicatorField.Name = "btnAddCustomIndicatorField";
                    this.btnAddCustomIndicatorField.Size = new Size(GlobalFlags.IsArabic ? 100 : 115, 22);
                    this.btnAddCustomIndicatorField.TabStop = false;
                    this.btnAddCustomIndicatorField.NonResizableFont = true;
                    this.btnAddCustomIndicatorField.Click += btnAddCustomIndicatorField_Click;
                    xLoc = btnAddCustomIndicatorField.Right + 6;
                }
                else
                    this.btnAddCustomIndicatorField.Visible = false;

                // 
                // btnAddFreeColumn
                // 
                if (this._compilar is Strategy_CodeEditorService)
                {
                    // Shown only for the strategy service; it is 80 wide in Arabic and 100
                    // otherwise.
                    this.btnAddFreeColumn.Location = new Point(xLoc, this.btnAnd.Bottom + 5);
                    this.btnAddFreeColumn.Size = new Size(GlobalFlags.IsArabic ? 80 : 100, 22);
                    this.btnAddFreeColumn.TabStop = false;
                    this.btnAddFreeColumn.NonResizableFont = true;
                    this.btnAddFreeColumn.Click += BtnAddFreeColumn_Click;
                    xLoc = btnAddFreeColumn.Right + 6;
                }
                else
                    this.btnAddFreeColumn.Visible = false;
                // 
                // btnAddField
                // 
                if (this._compilar is Strategy_CodeEditorService || this._compilar is CustomColumn_CodeEditorService)
                {
                    // The variable button is the only insert button shared by the strategy and
                    // custom column services. For a custom column service it starts the row at
                    // btnAnd.Left, and the math function button comes 106 pixels later.
                    this.btnAddField.Text = "";
                    this.btnAddField.Location = new Point(xLoc, this.btnAnd.Bottom + 5);
                    this.btnAddField.Name = "btnAddField";
                    this.btnAddField.Size = new Size(100, 22);
                    this.btnAddField.TabStop = false;
                    this.btnAddField.NonResizableFont = true;
                    this.btnAddField.Click += btnAddField_Click;
                    xLoc = btnAddField.Right + 6;
                }
                else
                    this.btnAddField.Visible = false;

                // 
                // btnAddFinancialField
                // 
                if (this._compilar is FinancialColumn_CodeEditorService)
                {
                    // Shown only for the financial column service. That service shows none of the
                    // strategy buttons, so for it this button starts the row at btnAnd.Left.
                    this.btnAddFinancialField.Text = "";
                    this.btnAddFinancialField.Location = new Point(xLoc, this.btnAnd.Bottom + 5);
                    this.btnAddFinancialField.Name = "btnAddFinancialField";
                    this.btnAddFinancialField.Size = new Size(120, 22);
                    this.btnAddFinancialField.TabStop = false;
                    this.btnAddFinancialField.NonResizableFont = true;
                    this.btnAddFinancialField.Click += btnAddFinancialField_Click;
                    xLoc = btnAddFinancialField.Right + 6;
                }
                else
                    this.btnAddFinancialField.Visible = false;

                // 
                // btnAddFunction
                // 
                if (this._compilar is Strategy_CodeEditorService)
                {
                    // Technical functions are offered only to the strategy service.
                    this.btnAddFunction.Text = "";
                    this.btnAddFunction.Location = new Point(xLoc, this.btnAnd.Bottom + 5);
                    this.btnAddFunction.Name = "btnAddFunction";
                    this.btnAddFunction.Size = new Size(100, 22);
                    this.btnAddFunction.TabStop = false;
                    this.btnAddFunction.NonResizableFont = true;
                    this.btnAddFunction.Click += btnAddFunction_Click;
                    xLoc = btnAddFunction.Right + 6;
                }
                else
                    this.btnAddFunction.Visible = false;

                // 
                // btnAddMathFunction
                // 
                this.btnAddMathFunction.Text = "";
                // Positioned and shown for every service, and it advances xLoc like the buttons
                // before it.
                this.btnAddMathFunction.Location = new Point(xLoc, this.btnAnd.Bottom + 5);
                this.btnAddMathFunction.Name = "btnAddMathFunction";
                this.btnAddMathFunction.Size = new Size(100, 22);
                this.btnAddMathFunction.TabStop = false;
                this.btnAddMathFunction.NonResizableFont = true;
                this.btnAddMathFunction.Click += btnAddMathFunction_Click;
                xLoc = btnAddMathFunction.Right + 6;

                // 
                // btnAddTradeField
                // 
                this.btnAddTradeField.Text = "";
                // Positioned after the math function button but hidden in all cases, and xLoc is
                // not advanced past it. No code in this class makes it visible, yet UpdateLayout
                // still mirrors it.
                this.btnAddTradeField.Location = new Point(xLoc, this.btnAnd.Bottom + 5);
                this.btnAddTradeField.Name = "btnAddTradeField";
                this.btnAddTradeField.Size = new Size(100, 22);
                this.btnAddTradeField.TabStop = false;
                this.btnAddTradeField.NonResizableFont = true;
                this.btnAddTradeField.Visible = false;
                this.btnAddTradeField.Click += btnAddTradeField_Click;

                //
                // grdEquationBody
                //
                this.grpEquationBody.BackColor = System.Drawing.Color.Transparent;
                // The group box starts at y 58, below both button rows, and takes the remaining
                // height less 6. With InitializeComponent's height of 500 that is 436, and its
                // width of 494 leaves 3 pixels on each side. It is anchored on all four edges, so
                // it grows with the control.
                this.grpEquationBody.FlatStyle = FlatStyle.Flat;
                this.grpEquationBody.Location = new Point(3, 58);
                this.grpEquationBody.Name = "grpEquationBody";
                this.grpEquationBody.Size = new Size(494, this.Height - 58 - 6);
                this.grpEquationBody.Text = "Equation Body";
                this.grpEquationBody.Anchor =
                    (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) |
                                   AnchorStyles.Right);
                this.grpEquationBody.RoundedUpSharpBottomRectangle = true;

                //lblEditorTitle
                this.lblEditorTitle.BackColor = ObtaRia.Main.CurrentTheme.Equation_BackColor;
                // Title strip inside the group box at (2, 2). It is 4 pixels narrower than the box
                // and 24 pixels high, so the highlighter below it starts at y 27.
                this.lblEditorTitle.BorderStyle = BorderStyle.None;
                this.lblEditorTitle.Location = new Point(2, 2);
                this.lblEditorTitle.Name = "splitContainer2.Panel1";
                this.lblEditorTitle.Size = new Size(this.grpEquationBody.Width - 4, 24);
                this.lblEditorTitle.TabStop = false;
                this.lblEditorTitle.Text = "Editor Title";
                this.lblEditorTitle.NonResizableFont = true;
                this.lblEditorTitle.TextAlign = ContentAlignment.BottomLeft;
                this.lblEditorTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

                //txtEquationBody
                this.txtEquationHighlighter.RightToLeft = RightToLeft.No;
                // The highlighter fills the box below the title with 2-pixel side margins and
                // leaves 26 pixels at the bottom: 494 - 4 = 490 wide and 436 - 27 - 26 = 383 high.
                // The message strip is placed at its Bottom later, so changing these numbers moves
                // the strip too.
                this.txtEquationHighlighter.Location = new Point(2, 27);
                this.txtEquationHighlighter.Size = new Size(this.grpEquationBody.Width - this.txtEquationHighlighter.Left * 2,
                                                  this.grpEquationBody.Height - this.txtEquationHighlighter.Top - 26);
                this.txtEquationHighlighter.Anchor =
                    (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) |
                                   AnchorStyles.Right);
                // The editor gets a fixed 14x11 character cell, zoom 100, line numbers and no word
                // wrap. AutoScaleMode None takes it out of automatic font or DPI scaling, in line
                // with the NonResizableFont flags on the buttons.
                this.txtEquationBody.BackBrush = null;
                this.txtEquationBody.BackColor = ObtaRia.Main.CurrentTheme.IndicatorBuilder_Editor_BackColor;
                this.txtEquationBody.BorderStyle = BorderStyle.FixedSingle;
                this.txtEquationBody.CharHeight = 14;
                this.txtEquationBody.CharWidth = 11;
                this.txtEquationBody.Cursor = Cursors.IBeam;
                this.txtEquationBody.IndentBackColor = Color.Transparent;
                this.txtEquationBody.IsReplaceMode = false;
                this.txtEquationBody.Name = "txtEquationBody";
                this.txtEquationBody.ShowLineNumbers = true;
                this.txtEquationBody.ShowScrollBars = true;
                this.txtEquationBody.TabIndex = 0;
                this.txtEquationBody.Zoom = 100;
                this.txtEquationBody.WordWrap = false;
                this.txtEquationBody.AutoScaleMode = AutoScaleMode.None;
                // These three events drive the rest of the class. Clicks on clickable keywords go
                // to OnClickableClicked, scrollbar changes are forwarded to the highlighter, and
                // each validation result updates the message strip.
                this.txtEquationBody.ClickableClicked += OnClickableClicked;
                this.txtEquationBody.ScrollbarsUpdated += txtEquationBody_ScrollbarsUpdated;
                this.txtEquationBody.ValidatingFormula += txtEquationBody_ValidatingFormula;


                //pnlDisplayErrorMessage
                this.pnlDisplayErrorMessage.Location = new Point(this.txtEquationHighlighter.Left, this.txtEquationHighlighter.Bottom);
                // The strip takes the highlighter's left edge and width and starts at its bottom,
                // 27 + 383 = 410. Its 24 pixels therefore end at 434, 2 pixels inside the
                // 436-pixel group box. Anchoring to the bottom keeps it under the editor when the
                // box resizes.
                this.pnlDisplayErrorMessage.Size = new Size(this.txtEquationHighlighter.Width, 24);
                this.pnlDisplayErrorMessage.Refresh();
                // All of the strip's content is drawn in this handler, from the fields that
                // txtEquationBody_ValidatingFormula sets.
                this.pnlDisplayErrorMessage.Paint += PnlDisplayErrorMessageOnPaint;
                this.pnlDisplayErrorMessage.Anchor =
                    ((AnchorStyles.Bottom | AnchorStyles.Left)
                                   | AnchorStyles.Right);

                //
                //this
                //
                this.grpEquationBody.Controls.Add(this.lblEditorTitle);
                // Only the title, the highlighter and the strip go into the group box. WinForms
                // puts controls added earlier in front of later ones, so the group box, added last
                // to this control, is at the back of the z-order.
                this.grpEquationBody.Controls.Add(this.txtEquationHighlighter);
                this.grpEquationBody.Controls.Add(this.pnlDisplayErrorMessage);
                this.Controls.Add(this.lblFormulaName);
                this.Controls.Add(this.btnPlus);
                this.Controls.Add(this.btnMinus);
                this.Controls.Add(this.btnMultiply);
                this.Controls.Add(this.btnDivide);
                this.Controls.Add(this.btnOpenBrace);
                this.Controls.Add(this.btnCloseBrace);
                this.Controls.Add(this.btnG);
                this.Controls.Add(this.btnGE);
                this.Controls.Add(this.btnL);
                this.Controls.Add(this.btnLE);
                this.Controls.Add(this.btnEE);
                this.Controls.Add(this.btnNE);
                this.Controls.Add(this.btnAnd);
                this.Controls.Add(this.btnOr);
                this.Controls.Add(this.btnAddIf);
                this.Controls.Add(this.btnAddCustomIndicatorField);
                this.Controls.Add(this.btnAddFreeColumn);
                this.Controls.Add(this.btnAddField);
                this.Controls.Add(this.btnAddFunction);
                this.Controls.Add(this.btnAddMathFunction);
                this.Controls.Add(this.btnAddComment);
                this.Controls.Add(this.btnAddTradeField);
                this.Controls.Add(this.btnAddFinancialField);
                this.Controls.Add(this.grpEquationBody);
                (this.txtEquationBody as ISupportInitialize)?.EndInit();
                // EndInit above runs only if the editor implements ISupportInitialize. Resuming
                // with false here skips an immediate layout pass, so the anchors take effect on
                // the next one.
                this.grpEquationBody.ResumeLayout(false);
                this.ResumeLayout(false);
            }
            catch (Exception exce)
            {
                ServerLogger.Instance.LogError(exce);
            }
        }

        #endregion

        #region validate formula

        /// <summary>
        /// Both branches translate the message and pick theme colors, the success pair when
        /// IsValidFormula is true and the error pair otherwise, then invalidate the strip so it
        /// repaints.
        /// </summary>
        private void txtEquationBody_ValidatingFormula(object sender, ValidatingFormulaEventArgs e)
        {
            if (e.IsValidFormula)
            {
                this._errorString = GetTranslatedValidatingMessage(e.Message);
                this._bgErrorColor = ObtaRia.Main.CurrentTheme.Equation_SuccessMessage_BackColor;
                this._FgErrorColor = ObtaRia.Main.CurrentTheme.Equation_SuccessMessage_ForeColor;
                this.pnlDisplayErrorMessage.Invalidate();
            }
            else
            {
                this._errorString = GetTranslatedValidatingMessage(e.Message);
                this._bgErrorColor = ObtaRia.Main.CurrentTheme.Equation_ErrorMessage_BackColor;
                this._FgErrorColor = ObtaRia.Main.CurrentTheme.Equation_ErrorMessage_ForeColor;
                this.pnlDisplayErrorMessage.Invalidate();
            }

            // Assigned after Invalidate, which only queues a repaint, so the next Paint still sees
            // this icon. It is the theme's correct icon for a valid formula and the wrong icon
            // otherwise.
            this._img = e.IsValidFormula ? ObtaRia.Main.CurrentTheme.Correct_Equation_Icon : ObtaRia.Main.CurrentTheme.Wrong_Equation_Icon;
        }

        /// <summary>
        /// Maps the validator's message kind to a translated string. The three syntax-error kinds
        /// share the same English text but pass different numbers to ArabizingFormText. A kind with
        /// no case returns an empty string, and the strip then shows only the icon and colors.
        /// </summary>
        private string GetTranslatedValidatingMessage(ValidatingFormulaEventArgs.ValidatingMessageType msg)
        {
            switch (msg)
            {
                case ValidatingFormulaEventArgs.ValidatingMessageType.InvalidVariableName:
                    return (TcTextTranslation.ArabizingFormText("Syntax Error:", 14));
                case ValidatingFormulaEventArgs.ValidatingMessageType.UnknwonString:
                    return (TcTextTranslation.ArabizingFormText("Syntax Error:", 15));
                case ValidatingFormulaEventArgs.ValidatingMessageType.InvalidMathLogic:
                    return (TcTextTranslation.ArabizingFormText("Syntax Error:", 16));
                case ValidatingFormulaEventArgs.ValidatingMessageType.CorrectFormula:
                    return (TcTextTranslation.ArabizingFormText("Validation succeeded", 17));
                case ValidatingFormulaEventArgs.ValidatingMessageType.EmptyFormula:
                    return (TcTextTranslation.ArabizingFormText("Syntax Error: Empty formula", 18));
            }

            return "";
        }

        /// <summary>
        /// Forwards every scrollbar change of the editor to the highlighter by calling
        /// EnforcePanelValidation on it.
        /// </summary>
        private void txtEquationBody_ScrollbarsUpdated(object sender, EventArgs e)
        {
            this.txtEquationHighlighter.EnforcePanelValidation();
        }

        #endregion

        #region "Inits"

        /// <summary>
        ///Set Appearances for right to left languages
        /// </summary>
        private void SetControlsDirection()
        {
            // Only Arabic switches this control to RightToLeft.Yes; otherwise the inherited value
            // is kept. The message strip's text direction later follows whichever value this
            // control resolves to.
            try
            {
                //Arabic = RightToLeft.Yes
                if (GlobalFlags.IsArabic)
                {
                    this.RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception exce)
            {
                ServerLogger.Instance.LogError(exce);
            }
        }

        /// <summary>
        ///SetControlsText 
        /// </summary>
        private void SetControlsText()
        {
            try
            {
                //Localize
                lblFormulaName.Text = TcTextTranslation.ArabizingFormText("Formula Name:", 4);
                lblEditorTitle.Text = TcTextTranslation.ArabizingFormText("Formula Editor", 6);
            }
            catch (Exception exce)
            {
                ServerLogger.Instance.LogError(exce);
            }
        }

        /// <summary>
        /// Applies theme images to every operator button and translated text to every insert
        /// button, including the ones InitDesigner hid. Only AND and OR use different images for
        /// Arabic and English. The editor's text is cleared at the end.
        /// </summary>
        private void setControlsProperties()
        {
            try
            {
                // 
                // btnPlus
                // 
                this.btnPlus.Text = "";
                // Each operator button gets an idle and a hover image from
                // ObtaRia.Main.CurrentTheme, and its Text stays empty.
                this.btnPlus.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_Addition;
                this.btnPlus.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_Addition_Hover;
                // 
                // btnAnd
                // 
                if (GlobalFlags.IsArabic)
                {
                    // Arabic uses the theme's plain AND/OR images, and every other language uses
                    // the _English variants.
                    this.btnAnd.Text = "";
                    this.btnAnd.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_AND;
                    this.btnAnd.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_AND_Hover;
                    // 
                    // btnOr
                    // 
                    this.btnOr.Text = "";
                    this.btnOr.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_OR;
                    this.btnOr.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_OR_Hover;
                }
                else
                {
                    this.btnAnd.Text = "";
                    this.btnAnd.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_AND_English;
                    this.btnAnd.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_AND_English_Hover;
                    // 
                    // btnOr
                    // 
                    this.btnOr.Text = "";
                    this.btnOr.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_OR_English;
                    this.btnOr.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_OR_English_Hover;
                }
                // 
                // btnMinus
                // 
                this.btnMinus.Text = "";
                this.btnMinus.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_Subtraction;
                this.btnMinus.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_Subtraction_Hover;
                // 
                // btnMultiply
                // 
                this.btnMultiply.Text = "";
                this.btnMultiply.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_Multiplication;
                this.btnMultiply.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_Multiplication_Hover;
                // 
                // btnDivide
                // 
                this.btnDivide.Text = "";
                this.btnDivide.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_Division;
                this.btnDivide.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_Division_Hover;
                // 
                // btnOpenBrace
                // 
                this.btnOpenBrace.Text = "";
                this.btnOpenBrace.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_OpenBrace;
                this.btnOpenBrace.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_OpenBrace_Hover;
                // 
                // btnCloseBrace
                // 
                this.btnCloseBrace.Text = "";
                this.btnCloseBrace.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_EndBrace;
                this.btnCloseBrace.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_EndBrace_Hover;
                // 
                // btnG
                // 
                this.btnG.Text = "";
                this.btnG.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_G;
                this.btnG.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_G_Hover;
                // 
                // btnGE
                // 
                this.btnGE.Text = "";
                this.btnGE.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_GE;
                this.btnGE.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_GE_Hover;
                // 
                // btnL
                // 
                this.btnL.Text = "";
                this.btnL.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_L;
                this.btnL.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_L_Hover;
                // 
                // btnLE
                // 
                this.btnLE.Text = "";
                this.btnLE.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_LE;
                this.btnLE.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_LE_Hover;
                // 
                // btnEE
                // 
                this.btnEE.Text = "";
                this.btnEE.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_E;
                this.btnEE.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_E_Hover;
                // 
                // btnNE
                // 
                this.btnNE.Text = "";
                this.btnNE.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_NE;
                this.btnNE.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_NE_Hover;
                // 
                // btnAddIf
                // 
                this.btnAddIf.Text = "";
                this.btnAddIf.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_IF;
                this.btnAddIf.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_IF_Hover;
                // 
                // btnAddCustomIndicatorField
                // 
                this.btnAddCustomIndicatorField.Text = TcTextTranslation.ArabizingFormText("Add Custom Column", 40);
                // 
                // btnAddField
                // 
                this.btnAddField.Text = TcTextTranslation.ArabizingFormText("Add Variable", 33);
                // 
                // btnAddFunction
                // 
                this.btnAddFunction.Text = TcTextTranslation.ArabizingFormText("Add Technical Function", 34);
                // 
                // btnAddMathFunction
                // 
                this.btnAddMathFunction.Text = TcTextTranslation.ArabizingFormText("Add Math Function", 36);
                // 
                // btnAddComment
                // 
                this.btnAddComment.Text = TcTextTranslation.ArabizingFormText("Add Comment", 37);
                // 
                // btnAddTradeField
                // 
                this.btnAddTradeField.Text = TcTextTranslation.ArabizingFormText("Add Trade Function", 39);
                // 
                // BtnAddFreeColumn
                // 
                this.btnAddFreeColumn.Text = TcTextTranslation.ArabizingFormText("Relative Column", 20);
                //btnAddFiancial
                this.btnAddFinancialField.Text = TcTextTranslation.ArabizingFormText("Financial Indicator", 22);

                // 
                // editor
                // 
                this.txtEquationBody.DisabledColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
                //Labels
                this.lblEditorTitle.BorderStyle = BorderStyle.None;

                // Clearing FormulaText here leaves the editor empty in every new control, so
                // callers must set the formula after construction.
                this.txtEquationBody.BorderStyle = BorderStyle.None;
                this.txtEquationBody.FormulaText = "";

            }
            catch (Exception exce)
            {
                ServerLogger.Instance.LogError(exce);
            }
        }

        /// <summary>
        /// Move the location of the panels based on RightToLeft property.
        /// </summary>
        private void UpdateLayout()
        {
            // Runs only for Arabic, and only after every position is set, because it starts from
            // the locations InitDesigner assigned. The array holds lblFormulaName, every button
            // and the group box, plus lblEditorTitle inside it. The highlighter and the message
            // strip are not passed, so any new top-level control must be added to this array to be
            // mirrored.
            try
            {
                //If Right to left, mirror the location of the controls.
                if (GlobalFlags.IsArabic)
                {
                    //Mirror the location of the controls.
                    ControlMirroringUtils.MirrorControls(new Control[]
                    {
    	                this.lblFormulaName, this.btnAddFunction,
                        this.btnAddMathFunction,
                        this.btnAddFreeColumn, this.btnAddComment, this.btnAddCustomIndicatorField, this.btnAddField,
                        this.btnAddIf, this.btnAnd, this.btnOr, this.btnPlus, this.btnMinus, this.btnMultiply, this.btnDivide, this.btnOpenBrace, this.btnCloseBrace, this.btnG,
                        this.btnGE, this.btnL, this.btnLE, this.btnEE, this.btnNE,
                        this.grpEquationBody, this.lblEditorTitle, this.btnAddTradeField,
                        this.btnAddFinancialField
                    }, true, false);
                }
            }
            catch (Exception exce)
            {
                ServerLogger.Instance.LogError(exce);
            }
        }

        #endregion

        #region "Build Context Menu on Editors"

        /// <summary>
        /// Builds Copy, Paste and Select All with a separator between each pair and shows Ctrl+C,
        /// Ctrl+V and Ctrl+A beside them. Each click handler below just forwards to the matching
        /// editor method and logs any exception.
        /// </summary>
        private void BuildContextMenu()
        {
            try
            {
                this._contextMenu = new InternalFlatContextMenu();

                this._copyMenuItem = this._contextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Copy", 30),
                                                                 null, null, ContextMenu_CopyItem_Click);
                this._copyMenuItem.ShortCutText = "Ctrl+C";

                this._seperator1 = this._contextMenu.AddSeparator();

                this._pasteMenuItem = this._contextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Paste", 31),
                                                                  null, null, ContextMenu_PasteItem_Click);
                this._pasteMenuItem.ShortCutText = "Ctrl+V";

                this._seperator2 = this._contextMenu.AddSeparator();

                this._selectAllMenuItem = this._contextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Select All", 32),
                                                                  null, null, ContextMenu_SelectAllItem_Click);
                this._selectAllMenuItem.ShortCutText = "Ctrl+A";

                // The menu's direction is set explicitly from the language rather than taken from
                // this control.
                this._contextMenu.RightToLeft = GlobalFlags.IsArabic
                                        ? System.Windows.Forms.RightToLeft.Yes
                                        : System.Windows.Forms.RightToLeft.No;

                // The menu is attached to the editor only, not to this control or the group box.
                this.txtEquationBody.ContextMenuStrip = this._contextMenu;

            }
            catch (Exception exce)
            {
                ServerLogger.Instance.LogError(exce);
            }
        }

        /// <summary>
        /// Copy Text event Handlers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextMenu_CopyItem_Click(object sender, EventArgs e)
        {
            try
            {
                txtEquationBody.Copy();
            }
            catch (Exception exce)
            {
                ServerLogger.Instance.LogError(exce);
            }
        }

        /// <summary>
        /// Paste Text event Handlers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextMenu_PasteItem_Click(object sender, EventArgs e)
        {
            try
            {
                txtEquationBody.Paste();
            }
            catch (Exception exce)
            {
                ServerLogger.Instance.LogError(exce);
            }
        }

        /// <summary>
        /// Select All Text event Handlers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextMenu_SelectAllItem_Click(object sender, EventArgs e)
        {
            try
            {
                txtEquationBody.SelectAll();
            }
            catch (Exception exce)
            {
                ServerLogger.Instance.LogError(exce);
            }
        }

        #endregion

        #region "Clickable Controls"

        private void btnPlus_Click(object sender, EventArgs e)
        {
            // Each operator handler appends one Symbol constant through AddText, which also puts
            // focus back on the editor.
            AddText(Symbol.PlusOper);
        }

        private void btnAnd_Click(object sender, EventArgs e)
        {
            AddText(Symbol.AndOper);
        }

        private void btnOr_Click(object sender, EventArgs e)
        {
            AddText(Symbol.OrOper);
        }

        private void btnMinus_Click(object sender, EventArgs e)
        {
            AddText(Symbol.MinOper);
        }

        private void btnMultiply_Click(object sender, EventArgs e)
        {
            AddText(Symbol.MulOper);
        }

        private void btnDivide_Click(object sender, EventArgs e)
        {
            AddText(Symbol.DivOper);
        }

        private void btnOpenBrace_Click(object sender, EventArgs e)
        {
            AddText(Symbol.OpenBrace);
        }

        private void btnCloseBrace_Click(object sender, EventArgs e)
        {
            AddText(Symbol.CloseBrace);
        }

        private void btnG_Click(object sender, EventArgs e)
        {
            AddText(Symbol.G);
        }

        private void btnGE_Click(object sender, EventArgs e)
        {
            AddText(Symbol.GE);
        }

        private void btnL_Click(object sender, EventArgs e)
        {
            AddText(Symbol.L);
        }

        private void btnLE_Click(object sender, EventArgs e)
        {
            AddText(Symbol.LE);
        }

        private void btnEE_Click(object sender, EventArgs e)
        {
            AddText(Symbol.E);
        }

        private void btnNE_Click(object sender, EventArgs e)
        {
            AddText(Symbol.NE);
        }

        private void btnAddIf_Click(object sender, EventArgs e)
        {
            // IF uses the editor's own AddIfTemplate instead of AddText, so this handler does not
            // call Focus itself.
            this.txtEquationBody.AddIfTemplate();
        }

        private void btnAddCustomIndicatorField_Click(object sender, EventArgs e)
        {
            // Opens the subclass's dialog with no preselected field and AddText as the callback,
            // so the subclass decides what text is inserted, and whether anything is inserted at
            // all.
            OpenFormAddCustomIndicatorField(null, AddText);
        }

        private void btnAddField_Click(object sender, EventArgs e)
        {
            OpenFormAddField(null, AddText);
        }

        private void btnAddFunction_Click(object sender, EventArgs e)
        {
            // The callback receives the dialog and inserts its SelectedFunction through
            // AddFunction. The math function button below does the same through a different dialog
            // opener.
            OpenFormAddFunction(null, delegate (AddTechnicalFunctionDialog frm)
            {
                this.AddFunction(frm.SelectedFunction);
            });
        }

        private void btnAddMathFunction_Click(object sender, EventArgs e)
        {
            OpenFormAddMathFunction(null, delegate (AddTechnicalFunctionDialog frm)
            {
                this.AddFunction(frm.SelectedFunction);
            });
        }

        private void btnAddTradeField_Click(object sender, EventArgs e)
        {
            // Opens the back-testing picker with the same null selection and AddText callback as
            // the other insert buttons.
            OpenFormAddBackTestingField(null, AddText);
        }

        private void btnAddFinancialField_Click(object sender, EventArgs e)
        {
            // Checks the Financial_Reports feature first. If it is not authorized, the reason
            // returned by IsAuthorized is shown over the main form and the picker is never opened.
            UnAuthorizedFeatureReason unathorizedReasone = default(UnAuthorizedFeatureReason);
            if (!AuthorizationService.Instance.IsAuthorized(Common.FeatureType.Financial_Reports, out unathorizedReasone))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Financial_Reports, TcAppSharedMethods.MainForm, unathorizedReasone);
            }
            else
            {
                OpenFormAddFinancialIndicator(null, AddText);
            }
        }

        private void BtnAddFreeColumn_Click(object sender, EventArgs e)
        {
            OpenFormAddFreeColumn(null, AddText);
        }

        private void btnAddComment_Click(object sender, EventArgs e)
        {
           // Appends a translated, quoted placeholder straight to the editor. Unlike AddText, it
           // does not refocus the editor and has no try/catch.
           txtEquationBody.AppendText(TcTextTranslation.ArabizingFormText(@" ""free text"" ", 38));
        }

        /// <summary>
        /// Hands a function chosen in a picker to the editor's AddFunction.
        /// </summary>
        private void AddFunction(string function)
        {
            txtEquationBody.AddFunction(function);
        }

        /// <summary>
        /// Public so other code can insert text too. It appends to the editor and then focuses it,
        /// so typing continues in the editor after a toolbar click. Exceptions are logged, not
        /// rethrown.
        /// </summary>
        public void AddText(string text)
        {
            try
            {
                txtEquationBody.AppendText(text);
                txtEquationBody.Focus();
            }
            catch (Exception exce)
            {
                ServerLogger.Instance.LogError(exce);
            }
        }

        #endregion


        /// <summary>
        /// Called whenever a clickable item inside the textbox is left clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickableClicked(object sender, ClickableEventArgs e)
        {
            // A click on a keyword's delete mark removes the keyword by replacing it with an empty
            // string at e.SelectionStart, then stops. Any other click is passed to the subclass.
            if (e.IsDeleteClicked)
            {
                ReplaceClickable(e.SelectionStart, e.Keyword, "");
                return;
            }
            ClickableClick(e, ReplaceClickable);
        }

        /// <summary>
        /// Implemented by subclasses to react to a clicked keyword. They receive ReplaceClickable
        /// as a callback, so that once a new value is chosen the keyword at e.SelectionStart can be
        /// replaced with the new text.
        /// </summary>
        protected abstract void ClickableClick(ClickableEventArgs e, DelegateReplaceClickable ReplaceClickable);

        /// <summary>
        /// Forwards the keyword's start index and both texts to the editor's ChangeClickableText.
        /// It is protected, so subclasses can also call it directly.
        /// </summary>
        protected void ReplaceClickable(int index, string oldText, string newText)
        {
            this.txtEquationBody.ChangeClickableText(index, oldText, newText);
        }

        #region "Display Error Message"

        /// <summary>
        /// Paints the validation strip. The background fills the whole client area, the icon sits 5
        /// pixels in and is centered vertically, and the message fills the rest. Nothing is drawn
        /// before the first validation because _img is still null.
        /// </summary>
        private void PnlDisplayErrorMessageOnPaint(object sender, PaintEventArgs paintEventArgs)
        {
            if (_img == null)
                return;

            // Every position below is relative to the panel's full client area, not to the clip
            // rectangle.
            Rectangle area = this.pnlDisplayErrorMessage.ClientRectangle;

            using (var brush = new SolidBrush(this._bgErrorColor))
                paintEventArgs.Graphics.FillRectangle(brush, area);

            // Vertical centering: with the 24-pixel strip and a 16-pixel icon, y = 12 - 8 = 4.
            // DrawingUtils.rtl receives the Arabic flag, the icon rectangle and the full area, and
            // its result becomes the icon's position.
            Rectangle area2 = new Rectangle(area.X + 5, area.Y + area.Height / 2 - _img.Height / 2, _img.Width, _img.Height);
            area2 = DrawingUtils.rtl(GlobalFlags.IsArabic, area2, area);
            paintEventArgs.Graphics.DrawImageUnscaledAndClipped(_img, area2);

            // In English the text starts 10 pixels past the icon's right edge, for example 5 + 16
            // + 10 = 31. In Arabic it starts at x 0 and is moved down 2 pixels. Its width is the
            // strip width less the icon and the 10-pixel gap, so 490 - 16 - 10 = 464.
            int width = !GlobalFlags.IsArabic ? area2.Location.X + area2.Width + 10 : 0;
            Rectangle textArea = new Rectangle(width, area.Y + (GlobalFlags.IsArabic ? 2 : 0), area.Width - area2.Width - 10, area.Height );
            // The text is one line, near-aligned, vertically centered and never wrapped.
            // DirectionRightToLeft is added when the panel resolves to RightToLeft.Yes, which as
            // an ambient property it takes from this control unless set on the panel itself.
            var labelFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.OneLineString, StringAlignment.Near, StringAlignment.Center, this.pnlDisplayErrorMessage.RightToLeft != RightToLeft.Yes ? StringFormatFlags.NoWrap : StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft);

            // Each brush is created for this paint and disposed right after its single draw call.
            using (var brush2 = new SolidBrush(this._FgErrorColor))
                paintEventArgs.Graphics.DrawString(this._errorString, Main.CurrentTheme.NormalFont.NonResizableFont, brush2, textArea, labelFormat);
        }

        #endregion

        #region "Dispose"

        /// <summary>
        /// Disposes the components container created in InitializeComponent. The base UserControl
        /// implementation disposes the child controls held in Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Sets the 500x500 starting size that InitDesigner uses to size the group box, turns off
        /// automatic scaling and makes the background transparent. It creates no child controls;
        /// InitDesigner does that.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.None;
            this.Size = new Size(500, 500);
            this.BackColor = Color.Transparent;
        }

    }

}
