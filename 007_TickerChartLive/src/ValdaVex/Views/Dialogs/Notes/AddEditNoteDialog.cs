/*
 * Runs a fixed-size dialog for adding, editing or deleting the note attached to a market symbol.
 * The constructor builds the controls in code and asks NotesService.Manager whether the symbol
 * already has a note, which decides the buttons shown. It then applies translated texts and, for
 * Arabic, mirrors the control positions. On Load the symbol is resolved to a company and any saved
 * note fills the inputs. Any change to the text, colours or size invalidates the form so OnPaint
 * redraws a live preview, and OK or Delete write the result back through NotesService.Manager.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.Market;
using Common.ServerLogger;
using Microsoft.VisualBasic.CompilerServices;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Notes;
using TickerChartLive.Services.TextTranslation;
using static ObtaRia.Main;

#endregion

namespace TickerChartLive.Views.Dialogs.Notes
{
    /// <summary>
    /// InitDesigner creates and places the child controls; InitializeComponent only sets the form's
    /// own size, title, name and Load handler.
    /// </summary>
    [DesignerGenerated()]
    public class AddEditNoteDialog : CustomDialogBox
    {
        /// <summary>
        /// Symbol given to the constructor; setControlsProperties, the Load handler and
        /// btnDelete_Click read it, while btnOK_Click takes the symbol from the company selected in
        /// txtCompany instead.
        /// </summary>
        private string _symbol;
        /// <summary>
        /// Translated placeholder put into txtNoteText; the Enter, Leave and OK handlers compare
        /// the box's text with it to tell the placeholder apart from real note text.
        /// </summary>
        private string _defaultText;

        internal CustomLabel lblCompany;
        internal CustomLabel lblNoteText;
        internal CustomLabel lblForeColor;
        internal CustomLabel lblBackColor;
        internal CustomLabel lblTextSize;
        internal CustomLabel lblSample;
        internal CustomAutoCompleteTextBoxControl txtCompany;
        internal CustomHelpButton btnHelp;
        internal CustomTextBox txtNoteText;
        internal CustomColorPicker clrForeColor;
        internal CustomColorPicker clrBackColor;
        internal CustomNumericUpDown numTextSize;
        internal CustomPanel pnlSample;
        internal CustomHorizentalSeparator sepLine;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnOK;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnDelete;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnCancel;
        /// <summary>
        /// Container created in InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Order matters: InitializeComponent sets ClientSize first, so the Width-based sizes in
        /// InitDesigner use the final form width, and the controls must exist before any later step
        /// touches them.
        /// </summary>
        public AddEditNoteDialog(string symbol)
        {
            bw.ajz.adtl();

            try
            {
                AutoScaleMode = AutoScaleMode.None;
                InitializeComponent();
                InitDesigner();
                // Symbol has to be assigned before setControlsProperties, which asks whether this
                // symbol already has a note.
                Symbol = symbol;

                IsResizable = false;
                ShowMaxButton = false;
                ShowMinButton = false;

                // SetControlsText runs after InitDesigner so the translated texts replace the
                // texts assigned there.
                setControlsProperties();
                SetControlsDirection();
                SetControlsText();
                // UpdateLayout runs last so it mirrors the button positions chosen by
                // setControlsProperties; it must run only once, because X' = Width - width - X
                // applied a second time puts a control back where it started.
                UpdateLayout();
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        /// <summary>
        /// Takes the parameters the base class builds and ORs one more extended style bit into
        /// them, so the form's window handle is created with that style.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                createParams.ExStyle = (createParams.ExStyle | 0x2000000);
                return createParams;
            }
        }

        /// <summary>
        /// Plain pass-through; assigning it after construction does not re-run
        /// setControlsProperties, so the button layout stays as chosen for the constructor's
        /// symbol.
        /// </summary>
        public string Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        /// <summary>
        /// Creates every child control, wires its handlers, sets positions for left-to-right layout
        /// and adds them to the form inside a SuspendLayout/ResumeLayout pair; exceptions are
        /// logged and the dialog may then open with some controls missing.
        /// </summary>
        public void InitDesigner()
        {
            try
            {
                lblCompany = new CustomLabel();
                lblNoteText = new CustomLabel();
                lblForeColor = new CustomLabel();
                lblBackColor = new CustomLabel();
                lblTextSize = new CustomLabel();
                lblSample = new CustomLabel();
                // The company box is built with ExcludedCompanies.UserOrganizations, which limits
                // what it can offer for selection.
                txtCompany = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.UserOrganizations);
                btnHelp = new CustomHelpButton(Common.VideoTutorialID.Notes);
                txtNoteText = new CustomTextBox();
                txtNoteText.InnerTextBox.TextChanged += txtNoteText_TextChanged;
                // Enter and MouseClick share one handler, so clicking into a box that already has
                // focus also clears the placeholder.
                txtNoteText.Enter += txtNoteText_Enter;
                txtNoteText.MouseClick += txtNoteText_Enter;
                txtNoteText.Leave += txtNoteText_Leave;
                txtNoteText.InnerTextBox.KeyDown += txtNoteText_KeyDown;
                clrForeColor = new CustomColorPicker();
                clrForeColor.ColorChanged += clrForeColor_ColorChanged;
                clrBackColor = new CustomColorPicker();
                clrBackColor.ColorChanged += clrBackColor_ColorChanged;
                numTextSize = new CustomNumericUpDown();
                numTextSize.ValueChanged += numTextSize_ValueChanged;
                pnlSample = new CustomPanel();
                sepLine = new CustomHorizentalSeparator();
                btnOK = new FenvoVo.CustomControls.CustomButton.CustomButton();
                btnOK.Click += btnOK_Click;
                btnDelete = new FenvoVo.CustomControls.CustomButton.CustomButton();
                btnDelete.Click += btnDelete_Click;
                btnCancel = new FenvoVo.CustomControls.CustomButton.CustomButton();
                btnCancel.Click += btnCancel_Click;
                // Layout stays suspended while the many Location and Size values below are set,
                // and resumes once after all controls are added.
                base.SuspendLayout();

                lblCompany.AutoSize = true;
                lblCompany.BackColor = Color.Transparent;
                lblCompany.Location = new Point(25, 50);
                lblCompany.Name =
                    bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 979062857);
                lblCompany.Size = new Size(100, 18);
                lblCompany.Text =
                    bv.ajj.tE1kD1vbB(-1549677808 ^ -1549726484);
                lblCompany.NonResizableFont = true;

                lblNoteText.AutoSize = true;
                lblNoteText.BackColor = Color.Transparent;
                lblNoteText.Location = new Point(25, 90);
                lblNoteText.Name =
                    bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 46108880);
                lblNoteText.Size = new Size(100, 18);
                lblNoteText.Text =
                    bv.ajj.tE1kD1vbB(-1361941312 ^ -1361926938);
                lblNoteText.NonResizableFont = true;

                lblForeColor.AutoSize = true;
                lblForeColor.BackColor = Color.Transparent;
                lblForeColor.Location = new Point(25, 190);
                lblForeColor.Name =
                    bv.ajj.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567870543);
                lblForeColor.Size = new Size(25, 90);
                lblForeColor.Text =
                    bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 561998548);
                lblForeColor.NonResizableFont = true;

                lblBackColor.AutoSize = true;
                lblBackColor.BackColor = Color.Transparent;
                lblBackColor.Location = new Point(25, 230);
                lblBackColor.Name =
                    bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 246743614);
                lblBackColor.Size = new Size(25, 90);
                lblBackColor.Text =
                    bv.ajj.tE1kD1vbB(~-688718323 ^ 688769406);
                lblBackColor.NonResizableFont = true;

                lblTextSize.AutoSize = true;
                lblTextSize.BackColor = Color.Transparent;
                lblTextSize.Location = new Point(25, 270);
                lblTextSize.Name =
                    bv.ajj.tE1kD1vbB(1415024523 ^ 1415005999);
                lblTextSize.Size = new Size(100, 18);
                lblTextSize.Text =
                    bv.ajj.tE1kD1vbB(886195031 ^ 886213609);
                lblTextSize.NonResizableFont = true;


                lblSample.AutoSize = true;
                lblSample.BackColor = Color.Transparent;
                lblSample.Location = new Point(25, 330);
                lblSample.Name =
                    bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575644148);
                lblSample.Size = new Size(100, 18);
                lblSample.Text =
                    bv.ajj.tE1kD1vbB(351238485 ^ 351252897);
                lblSample.NonResizableFont = true;

                // Only this text box gets right-to-left here; the labels and panel are switched
                // later in SetControlsDirection.
                if (GlobalFlags.IsArabic)
                    txtCompany.RightToLeft = RightToLeft.Yes;
                txtCompany.Location = new Point(130, 47);
                txtCompany.Name =
                    bv.ajj.tE1kD1vbB(-1409005705 ^ -1408987545);
                txtCompany.Size = new Size(229, 28);
                txtCompany.TabIndex = 26;
                txtCompany.DefaultText = "";

                btnHelp.BackColor = Color.Transparent;
                btnHelp.AutoSize = true;
                btnHelp.TabIndex = 6;
                btnHelp.Location = new Point(365, 53);
                btnHelp.Name =
                    bv.ajj.tE1kD1vbB(2107136034 ^ 2107150596);

                txtNoteText.HideSelection = true;
                txtNoteText.BackColor = Color.Transparent;
                txtNoteText.Location = new Point(130, 92);
                txtNoteText.Name =
                    bv.ajj.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 913017781);
                txtNoteText.Size = new Size(226, 80);
                // The inner box is multiline, but txtNoteText_KeyDown suppresses Enter and
                // txtNoteText_TextChanged replaces pasted line breaks.
                txtNoteText.InnerTextBox.Multiline = true;
                txtNoteText.AutoSize = false;
                txtNoteText.BorderStyle = BorderStyle.None;
                txtNoteText.Font = CurrentTheme.NormalFont.NonResizableFont;

                clrForeColor.Color = Color.White;
                clrForeColor.Image = null;
                clrForeColor.Location = new Point(130, 190);
                clrForeColor.MouseOverImage = null;
                clrForeColor.Name =
                    bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 46109064);
                clrForeColor.Size = new Size(90, 23);

                clrBackColor.Color = Color.White;
                clrBackColor.Image = null;
                clrBackColor.Location = new Point(130, 230);
                clrBackColor.MouseOverImage = null;
                clrBackColor.Name =
                    bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2095995504);
                clrBackColor.Size = new Size(90, 23);

                numTextSize.BackColor = Color.Transparent;
                numTextSize.Location = new Point(130, 270);
                // The size spinner accepts 5 to 30 and starts at 10; btnOK_Click and DrawPnlSample
                // cast its decimal value to int.
                numTextSize.MaxValue = new decimal(30);
                numTextSize.MinValue = new decimal(5);
                numTextSize.Name =
                    bv.ajj.tE1kD1vbB(57449470 ^ 57430642);
                // The Load handler may later overwrite this with a saved note's size.
                numTextSize.NumValue = new decimal(10);
                numTextSize.Size = new Size(90, 23);

                pnlSample.BackColor = Color.Transparent;
                pnlSample.Location = new Point(25, 360);
                // Width - 50 leaves a 25-pixel margin on each side matching the X of 25; the
                // separator below uses the same rule.
                pnlSample.Size = new Size(Width - 50, 30);

                sepLine.Location = new Point(25, 305);
                sepLine.Name =
                    bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -103165281);
                sepLine.Size = new Size(Width - 50, 2);
                sepLine.TabIndex = 14;

                btnOK.Text =
                    bv.ajj.tE1kD1vbB(unchecked(-(473256990)) ^ -473264936);
                btnOK.Location = new Point(75, 425);
                btnOK.Name =
                    bv.ajj.tE1kD1vbB(~1006863667 ^ -1006871154);
                btnOK.Size = new Size(75, 22);
                btnOK.TabIndex = 48;
                btnOK.NonResizableFont = true;

                btnDelete.Text =
                    bv.ajj.tE1kD1vbB(102178807 ^ 102185165);
                btnDelete.Location = new Point(151, 425);
                btnDelete.Name =
                    bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -280034619);
                btnDelete.Size = new Size(75, 22);
                btnDelete.TabIndex = 48;
                btnDelete.NonResizableFont = true;
                // Hidden by default; setControlsProperties shows it only when the symbol already
                // has a note.
                btnDelete.Visible = false;

                btnCancel.Text =
                    bv.ajj.tE1kD1vbB(138115654 ^ 138108268);
                btnCancel.Location = new Point(220, 425);
                btnCancel.Name =
                    bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 18999912);
                btnCancel.Size = new Size(75, 22);
                btnCancel.TabIndex = 49;
                btnCancel.NonResizableFont = true;

                Controls.Add(lblCompany);
                Controls.Add(lblNoteText);
                Controls.Add(lblForeColor);
                Controls.Add(lblBackColor);
                Controls.Add(lblTextSize);
                Controls.Add(lblSample);
                Controls.Add(txtCompany);
                Controls.Add(btnHelp);
                Controls.Add(txtNoteText);
                Controls.Add(sepLine);
                Controls.Add(clrBackColor);
                Controls.Add(clrForeColor);
                Controls.Add(numTextSize);
                Controls.Add(pnlSample);
                Controls.Add(btnOK);
                Controls.Add(btnDelete);
                Controls.Add(btnCancel);
                ResumeLayout(false);
                PerformLayout();
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        /// <summary>
        /// Swallowing Enter stops a new line being typed into the multiline box, and Ctrl+A is
        /// handled explicitly to select the whole text.
        /// </summary>
        private void txtNoteText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
            }
            else if (e.Modifiers == Keys.Control && e.KeyCode == Keys.A)
            {
                txtNoteText.SelectAll();
            }
        }

        /// <summary>
        /// When focus leaves an empty or whitespace-only box, the translated placeholder is put
        /// back.
        /// </summary>
        private void txtNoteText_Leave(object sender, EventArgs e)
        {
            if (txtNoteText.Text.Trim() == "")
                SetDefaultText();
        }

        /// <summary>
        /// Besides the form, only the labels and the sample panel are switched to right-to-left;
        /// other controls keep their own direction apart from txtCompany, set in InitDesigner.
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    RightToLeft = RightToLeft.Yes;
                    lblCompany.RightToLeft = RightToLeft.Yes;
                    lblNoteText.RightToLeft = RightToLeft.Yes;
                    lblForeColor.RightToLeft = RightToLeft.Yes;
                    lblBackColor.RightToLeft = RightToLeft.Yes;
                    lblTextSize.RightToLeft = RightToLeft.Yes;
                    lblSample.RightToLeft = RightToLeft.Yes;
                    pnlSample.RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        /// <summary>
        /// Each text comes from TcTextTranslation.ArabizingFormText with its own index; any
        /// exception is logged and the remaining texts keep the values set in InitDesigner.
        /// </summary>
        private void SetControlsText()
        {
            try
            {
                TitleText = TcTextTranslation.ArabizingFormText(
                    bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880095086), 0);
                lblCompany.Text = TcTextTranslation.ArabizingFormText(
                    bv.ajj.tE1kD1vbB(unchecked(-(-72006433)) ^ 72015887), 1);
                lblNoteText.Text = TcTextTranslation.ArabizingFormText(
                    bv.ajj.tE1kD1vbB(2001257685 ^ 2001248251), 2);
                lblForeColor.Text = TcTextTranslation.ArabizingFormText(
                    bv.ajj.tE1kD1vbB(834744009 ^ 834762215), 3);
                lblBackColor.Text = TcTextTranslation.ArabizingFormText(
                    bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -573843730), 4);
                lblTextSize.Text = TcTextTranslation.ArabizingFormText(
                    bv.ajj.tE1kD1vbB(-390272926 ^ -390286516), 5);
                lblSample.Text = TcTextTranslation.ArabizingFormText(
                    bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 562035106), 6);
                btnOK.Text = TcTextTranslation.ArabizingFormText(
                    bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 303870062), 7);
                btnDelete.Text = TcTextTranslation.ArabizingFormText(
                    bv.ajj.tE1kD1vbB(-384280483 ^ -384302221), 12);
                btnCancel.Text = TcTextTranslation.ArabizingFormText(
                    bv.ajj.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -571018932), 8);
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        /// <summary>
        /// Applies theme colours, picks the button row by whether a note exists and shows the
        /// placeholder; the Load handler may then replace the colours and text with a saved note.
        /// </summary>
        private void setControlsProperties()
        {
            BackColor = CurrentTheme.Community_AnalysisTicket_BackColor;
            clrBackColor.Color = CurrentTheme.Note_Sample_Default_BackColor;
            clrForeColor.Color = CurrentTheme.Note_Sample_Default_ForeColor;

            txtNoteText.Font = CurrentTheme.NormalFont.NonResizableFont;

            // With a note, three buttons sit in a row 20 pixels apart: OK at X 65 puts Delete at
            // 65 + 75 + 20 = 160 and Cancel at 160 + 75 + 20 = 255.
            if (NotesService.Manager.IsCompanyHaveNote(Symbol))
            {
                btnDelete.Visible = true;
                btnOK.Location = new Point(65, 424);
                btnDelete.Location = new Point(btnOK.Right + 20, btnOK.Top);
                btnCancel.Location = new Point(btnDelete.Right + 20, btnOK.Top);
            }
            else
            {
                // Without a note only OK and Cancel show; for a form Width of 400 and a 75-pixel
                // button, OK lands at 400 / 2 - 75 / 2 - 50 = 200 - 37 - 50 = 113 and Cancel at
                // 113 + 75 + 20 = 208.
                btnOK.Location =
                    new Point(Width / 2 - btnOK.Width / 2 - 50, 424);
                btnCancel.Location = new Point(btnOK.Right + 20, btnOK.Top);
            }

            SetDefaultText();
        }

        /// <summary>
        /// Recomputes the translated placeholder every call, so _defaultText always holds the exact
        /// string last put into the box.
        /// </summary>
        private void SetDefaultText()
        {
            _defaultText = TcTextTranslation.ArabizingFormText(
                bv.ajj.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -484768882), 9);
            txtNoteText.Text = _defaultText;
        }

        /// <summary>
        /// Mirrors each control across the form for Arabic by keeping its distance from the
        /// opposite edge; it does nothing for other languages, and the separator is left where it
        /// is.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                if (!GlobalFlags.IsArabic)
                    return;

                // For a form Width of 400, txtCompany at X 130 with width 229 moves to 400 - 229 -
                // 130 = 41; labels use whatever width AutoSize gave them at this moment.
                lblCompany.Location =
                    new Point(Width - lblCompany.Size.Width - lblCompany.Location.X, lblCompany.Location.Y);
                lblNoteText.Location =
                    new Point(Width - lblNoteText.Size.Width - lblNoteText.Location.X, lblNoteText.Location.Y);
                lblForeColor.Location =
                    new Point(Width - lblForeColor.Size.Width - lblForeColor.Location.X, lblForeColor.Location.Y);
                lblBackColor.Location =
                    new Point(Width - lblBackColor.Size.Width - lblBackColor.Location.X, lblBackColor.Location.Y);
                lblTextSize.Location =
                    new Point(Width - lblTextSize.Size.Width - lblTextSize.Location.X, lblTextSize.Location.Y);
                lblSample.Location =
                    new Point(Width - lblSample.Size.Width - lblSample.Location.X, lblSample.Location.Y);


                txtCompany.Location =
                    new Point(Width - txtCompany.Size.Width - txtCompany.Location.X, txtCompany.Location.Y);
                txtNoteText.Location =
                    new Point(Width - txtNoteText.Size.Width - txtNoteText.Location.X, txtNoteText.Location.Y);
                clrForeColor.Location =
                    new Point(Width - clrForeColor.Size.Width - clrForeColor.Location.X, clrForeColor.Location.Y);
                clrBackColor.Location =
                    new Point(Width - clrBackColor.Size.Width - clrBackColor.Location.X, clrBackColor.Location.Y);
                numTextSize.Location =
                    new Point(Width - numTextSize.Size.Width - numTextSize.Location.X, numTextSize.Location.Y);

                pnlSample.Location =
                    new Point(Width - pnlSample.Size.Width - pnlSample.Location.X, pnlSample.Location.Y);

                btnOK.Location =
                    new Point(Width - btnOK.Size.Width - btnOK.Location.X, btnOK.Location.Y);
                btnHelp.Location =
                    new Point(Width - btnHelp.Size.Width - btnHelp.Location.X, btnHelp.Location.Y);

                btnDelete.Location =
                    new Point(Width - btnDelete.Size.Width - btnDelete.Location.X, btnDelete.Location.Y);
                btnCancel.Location =
                    new Point(Width - btnCancel.Size.Width - btnCancel.Location.X, btnCancel.Location.Y);
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        /// <summary>
        /// Load handler wired in InitializeComponent; with no symbol the company box is left for
        /// the user to fill.
        /// </summary>
        private void frm_Add_Edit_Note_Load(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Symbol)) return;
            // Resolves the symbol to a company and locks or unlocks the company box accordingly.
            SetSymbol(Symbol);

            // When a note exists, its text, colours and size replace the placeholder and theme
            // defaults set in the constructor.
            if (!NotesService.Manager.IsCompanyHaveNote(Symbol)) return;
            var note = NotesService.Manager.GetNote(Symbol);
            if (note == null) return;
            txtNoteText.Text = note.NoteText;
            clrForeColor.Color = note.ForeColor;
            clrBackColor.Color = note.BackColor;
            numTextSize.NumValue = note.TextSize;
        }

        /// <summary>
        /// Invalidating the form triggers OnPaint, which redraws the sample preview with the new
        /// size; the colour handlers below do the same.
        /// </summary>
        private void numTextSize_ValueChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// Pasted text can carry line breaks despite the Enter suppression; they are replaced, and
        /// the assignment raises TextChanged again, which replaces again only if the new text still
        /// contains a line break.
        /// </summary>
        private void txtNoteText_TextChanged(object sender, EventArgs e)
        {
            if (txtNoteText.Text.Contains(Environment.NewLine))
                txtNoteText.Text = txtNoteText.Text.Replace(Environment.NewLine,
                                            bv.ajj.tE1kD1vbB(834744009 ^ 834748313));

            Invalidate();
        }

        private void clrBackColor_ColorChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        private void clrForeColor_ColorChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// Draws the preview straight onto the form's surface inside the bounds of pnlSample, taken
        /// in form coordinates, using the same NotesService.Manager drawing calls with the current
        /// inputs.
        /// </summary>
        private void DrawPnlSample(PaintEventArgs e)
        {
            try
            {
                // Only the first line is previewed, and an empty box previews an empty string, so
                // the placeholder text is itself previewed while it is shown.
                var line = txtNoteText.InnerTextBox.Lines.Length == 0
                               ? ""
                               : txtNoteText.InnerTextBox.Lines[0];
                Size btnSize = new Size(14, 14);
                // The preview note has an empty symbol; only its text, colours and size matter for
                // drawing.
                var noteInfo = new cls_NoteInfo("", line, clrForeColor.Color, clrBackColor.Color, (int) numTextSize.NumValue);

                var drawingArea = new Rectangle(pnlSample.Location.X, pnlSample.Location.Y, pnlSample.Width, pnlSample.Height);
                // A 14 by 14 marker 8 pixels from the left, centred vertically: with the panel at
                // (25, 360) and 30 high, it lands at X 33 and Y 360 + 15 - 7 = 368.
                var noteRect =
                    new Rectangle(
                        drawingArea.X + 8,
                        drawingArea.Location.Y + drawingArea.Height / 2 - btnSize.Height / 2, btnSize.Width,
                        btnSize.Height);
                // The text area starts 8 pixels after the marker, at 33 + 14 + 8 = 55 in that
                // example, and its width leaves 8 pixels of margin at each end.
                Rectangle noteStrRect = new Rectangle(noteRect.Location.X + noteRect.Width + 8, drawingArea.Location.Y,
                                                      drawingArea.Width - noteRect.Width - 8 - 8,
                                                      drawingArea.Height);

                // The text is drawn before the marker, and both calls are told whether the form is
                // right-to-left.
                NotesService.Manager.DrawNoteString(e.Graphics, this.RightToLeft == RightToLeft.Yes, noteInfo,
                                                   noteStrRect, drawingArea);
                NotesService.Manager.DrawNote(e.Graphics,this.RightToLeft == RightToLeft.Yes, noteInfo.ForeColor, noteInfo.BackColor, noteRect,
                                             drawingArea);
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        /// <summary>
        /// Clears the box only when it shows exactly the placeholder, so real note text is never
        /// wiped on entry.
        /// </summary>
        private void txtNoteText_Enter(object sender, EventArgs e)
        {
            if (txtNoteText.Text != _defaultText)
                return;

            txtNoteText.Text = "";
        }

        /// <summary>
        /// The preview is painted after the base paint so it appears over the form background.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawPnlSample(e);
        }

        /// <summary>
        /// Closes without setting DialogResult, so a caller sees the form's default result.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Saves the note for the selected company, or treats empty or placeholder text as a
        /// request to remove an existing note.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            CompanyRowInfo comp = txtCompany.SelectedCompany;

            // With no company chosen the click does nothing and no message is shown.
            if (comp == null)
                return;

            var symbol = comp.Symbol;
            var text = txtNoteText.Text.Trim();
            // Text is trimmed first, so whitespace-only text counts as empty.
            if (string.IsNullOrEmpty(text) || text == _defaultText)
            {
                if (NotesService.Manager.IsCompanyHaveNote(symbol))
                {
                    // An existing note with empty text becomes a delete, but only if the user
                    // confirms; answering No leaves the dialog open.
                    if (MessageBoxService.ShowMessageBox(
                        new YesNoQuestionMessageBoxParams(
                            TcTextTranslation.ArabizingFormText(
                                bv.ajj.tE1kD1vbB(~1006863667 ^ -1006869000), 0), "",
                            TcTextTranslation.ArabizingFormText(
                                bv.ajj.tE1kD1vbB(-384280483 ^ -384302221), 11)), this) ==
                        DialogResult.Yes)
                    {
                        NotesService.Manager.DeleteNote(symbol);

                        // OK is returned after a delete as well, so the caller can refresh.
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                }
                else
                {
                    // Nothing to save and nothing to delete: an error box is shown and the dialog
                    // stays open.
                    MessageBoxService.ShowMessageBox(
                        new ErrorMessageBoxParams(
                            TcTextTranslation.ArabizingFormText(
                                bv.ajj.tE1kD1vbB(-(596274364) ^ -596276112), 0), "",
                            TcTextTranslation.ArabizingFormText(
                                bv.ajj.tE1kD1vbB(-137019360 + -1898327523 ^ -2035332845), 10)), this);
                }

                return;
            }

            // The spinner's decimal is cast to int, truncating any fraction; AddNote receives the
            // trimmed text.
            var note = new cls_NoteInfo(symbol, text, clrForeColor.Color, clrBackColor.Color, (int)numTextSize.NumValue);
            NotesService.Manager.AddNote(note);

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Shown only when a note existed at construction; removes the note after a Yes/No
        /// confirmation.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (MessageBoxService.ShowMessageBox(
                new YesNoQuestionMessageBoxParams(
                    TcTextTranslation.ArabizingFormText(
                        bv.ajj.tE1kD1vbB(1503303668 ^ 1503299776), 0), "",
                    TcTextTranslation.ArabizingFormText(
                        bv.ajj.tE1kD1vbB(57449470 ^ 57458896), 11)), this) == DialogResult.Yes)
            {
                // Deletes by the Symbol property, not by the company currently selected in
                // txtCompany.
                NotesService.Manager.DeleteNote(this.Symbol);

                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// An unknown symbol leaves the company box enabled for manual choice; a known one is
        /// selected and the box is locked so the note stays tied to it.
        /// </summary>
        private void SetSymbol(string symbol)
        {
            CompanyRowInfo comp = MarketsInfoService.Instance.GetCompanyInfo(symbol);

            if (comp == null)
            {
                txtCompany.Enabled = true;
                return;
            }

            txtCompany.Enabled = false;
            txtCompany.SetSelectedItem(comp.Symbol);
        }

        /// <summary>
        /// Disposes the component container only on an explicit dispose, then always lets the base
        /// class release the form.
        /// </summary>
        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Sets the form's own properties and hooks the Load handler; it must run before
        /// InitDesigner because the sample panel and separator take their widths from the Width set
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Text =
                bv.ajj.tE1kD1vbB(-640206263 ^ -640158789);
            AutoScaleDimensions = new SizeF(6f, 13f);
            Load +=
                frm_Add_Edit_Note_Load;
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(396, 459);
            MaximizeBox = false;
            MaximumSize = new Size(1920, 1080);
            MinimizeBox = false;
            Name =
                bv.ajj.tE1kD1vbB(unchecked(-(473256990)) ^ -473275910);
            ShowIcon = false;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
