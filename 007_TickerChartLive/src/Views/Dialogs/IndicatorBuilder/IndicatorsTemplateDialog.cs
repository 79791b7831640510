/*
 * Two dialogs for picking and naming indicator formula templates. IndicatorsTemplateDialog lists
 * every formula in ZenraNixFormulasOperation.Instance.PredefinedFormulas. Selecting one stores it,
 * shows its code read-only with syntax styling and proposes "Copy of <name>" as the new name. Its
 * OK button closes with DialogResult.OK only after the name passes both NameValidatorService
 * checks, so callers can then read MetaFormula and SelectedName. NewFormulaNameDialog asks for a
 * template name with the same two checks, and uses the _isFormCloseCancelled flag in its
 * FormClosing handler to keep the form open when a check fails.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.TickerChartTextBox;
using ObtaRia;
using TickerChartInd.FormulaCreator;
using ChartControl4.GaldaTix.Coding;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.IndicatorBuilder;
using TickerChartLive.Services.NameValidator;
using Common;
using ChartControl4.FormulaBuilder;

namespace TickerChartLive.Views.Dialogs.IndicatorBuilder
{
    /// <summary>
    /// Dialog for choosing a predefined indicator formula as a template.
    /// </summary>
    public class IndicatorsTemplateDialog : CustomDialogBox
    {
        /// <summary>
        /// The predefined zenranix formula
        /// </summary>
        ZenraNixFormula _predefinedFormula;

        /// <summary>
        /// Gets the meta formula.
        /// </summary>
        /// <value>The meta formula.</value>
        public ZenraNixFormula MetaFormula
        {
            // Null until the user selects a list item whose Tag holds a ZenraNixFormula.
            get { return _predefinedFormula; }
        }

        /// <summary>
        /// The lbl available predefined formulas
        /// </summary>
        CustomLabel lblAvailablePredefinedFormulas;
        /// <summary>
        /// The LST predefined formulas
        /// </summary>
        CustomListBox lstPredefinedFormulas;
        /// <summary>
        /// The grb formula equation
        /// </summary>
        CustomGroupBox grbFormulaEquation;
        /// <summary>
        /// The LBL equation name
        /// </summary>
        CustomLabel lblEquationName;
        /// <summary>
        /// The TXT equation name
        /// </summary>
        CustomTextBox txtEquationName;

        /// <summary>
        /// Gets the name of the selected.
        /// </summary>
        /// <value>The name of the selected.</value>
        public string SelectedName
        {
            get
            {
                // Returns whatever is in the box, which starts as "Copy of " plus the selected
                // formula's name but may have been edited by the user.
                return txtEquationName.Text;
            }
        }

        /// <summary>
        /// The TXT equation body
        /// </summary>
        MetaScriptingTextBox txtEquationBody;
        /// <summary>
        /// The BTN closing
        /// </summary>
        CustomButton btnClosing;
        /// <summary>
        /// The text box
        /// </summary>
        TCScrollableTextBox textBox;

        /// <summary>
        /// Initializes a new instance of the <see cref="IndicatorsTemplateDialog"/> class.
        /// </summary>
        public IndicatorsTemplateDialog()
            : base()
        {
            // InitDesign must run first because TranslateWindow and LayoutWindow set text on, and
            // move, the controls it creates.
            this.InitDesign();
            this.TranslateWindow();
            this.LayoutWindow();
            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
        }

        /// <summary>
        /// Inits the design.
        /// </summary>
        void InitDesign()
        {
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(885, 515);
            this.MaximizeBox = false;
            this.MaximumSize = new Size(VersionSettingsReader.VersionInstance.VersionWindowMaxSize.Width,
                                        VersionSettingsReader.VersionInstance.VersionWindowMaxSize.Height);

            this.MinimizeBox = false;
            this.IsResizable = false;
            this.Name = @"IndicatorsTemplateDialog";
            this.ShowIcon = false;
            this.Text = @"Indicators Template Dialog";

            this.lblAvailablePredefinedFormulas = new CustomLabel();
            this.lstPredefinedFormulas = new CustomListBox();
            this.grbFormulaEquation = new CustomGroupBox();
            this.lblEquationName = new CustomLabel();
            this.txtEquationName = new CustomTextBox();
            this.txtEquationBody = new MetaScriptingTextBox(null);
            this.btnClosing = new CustomButton();
            this.btnClosing.Click += new System.EventHandler(this.btnClosing_Click);

            this.lblAvailablePredefinedFormulas.Location = new Point(10, 40);
            this.lblAvailablePredefinedFormulas.Name = "lblAvailablePredefinedFormulas";
            this.lblAvailablePredefinedFormulas.Size = new Size(200, 18);
            this.lblAvailablePredefinedFormulas.TabIndex = 0;
            this.lblAvailablePredefinedFormulas.Text = "Available Predefined Formulas";
            this.lblAvailablePredefinedFormulas.NonResizableFont = true;
            this.lblAvailablePredefinedFormulas.BackColor = Color.Transparent;
            this.Controls.Add(this.lblAvailablePredefinedFormulas);

            this.lstPredefinedFormulas.BackColor = Main.CurrentTheme.ListBox_BackColor;
            this.lstPredefinedFormulas.BorderStyle = BorderStyle.None;
            this.lstPredefinedFormulas.ItemWidth = 0;
            this.lstPredefinedFormulas.MultiSelect = false;
            this.lstPredefinedFormulas.Name = "lstPredefinedFormulas";
            this.lstPredefinedFormulas.Padding = new Padding(4);
            this.lstPredefinedFormulas.SelectedIndex = -1;
            this.lstPredefinedFormulas.SelectedItem = null;
            this.lstPredefinedFormulas.ShowTick = false;
            this.lstPredefinedFormulas.ShowVerticalScroll = true;
            this.lstPredefinedFormulas.Location = new Point(10, 60);
            // The list height follows the form's current Height, leaving 110 pixels for the label
            // above and the button below; a form 550 high gives a 440-pixel list.
            this.lstPredefinedFormulas.Size = new Size(200, this.Height - 110);
            this.lstPredefinedFormulas.TabIndex = 26;
            this.lstPredefinedFormulas.TickDisplayMode = TickDisplayMode.SelectedOnly;
            this.lstPredefinedFormulas.TickImage = null;
            this.lstPredefinedFormulas.NonResizableFont = true;
            // This handler fills the equation name and body whenever an entry is chosen.
            this.lstPredefinedFormulas.ItemSelected += new CustomListBox.ItemActionEventHandler(lstPredefinedFormulas_ItemSelected);
            this.Controls.Add(this.lstPredefinedFormulas);

            this.lblEquationName.Location = new Point(10, 10);
            this.lblEquationName.Name = "lblEquationName";
            this.lblEquationName.Size = new Size(80, 18);
            this.lblEquationName.TabIndex = 0;
            this.lblEquationName.Text = "Name";
            this.lblEquationName.NonResizableFont = true;
            this.lblEquationName.BackColor = Color.Transparent;
            this.grbFormulaEquation.Controls.Add(this.lblEquationName);

            this.txtEquationName = new CustomTextBox();
            this.txtEquationName.HideSelection = true;
            this.txtEquationName.Location = new Point(95, 8);
            this.txtEquationName.Name = "txtEquationName";
            this.txtEquationName.SelectedText = "";
            this.txtEquationName.SelectionLength = 0;
            this.txtEquationName.SelectionStart = 0;
            this.txtEquationName.Size = new Size(400, 22);
            this.txtEquationName.TabIndex = 1;
            this.txtEquationName.NonResizableFont = true;
            this.grbFormulaEquation.Controls.Add(this.txtEquationName);

            // The group box is placed and sized from the list's Right, Top and Height, so the list
            // must be positioned first. With Right = 210 and Width = 885, it starts at x 220 and
            // is 885 - 210 - 20 = 655 wide, ending 10 pixels inside the form.
            this.grbFormulaEquation.Location = new Point(this.lstPredefinedFormulas.Right + 10, this.lstPredefinedFormulas.Top);
            this.grbFormulaEquation.Size = new Size(this.Width - this.lstPredefinedFormulas.Right - 20, this.lstPredefinedFormulas.Height);
            this.grbFormulaEquation.BackColor = Color.Transparent;
            this.grbFormulaEquation.FlatStyle = FlatStyle.Flat;
            this.grbFormulaEquation.Name = "grbFormulaEquation";
            this.grbFormulaEquation.TabIndex = 29;
            this.grbFormulaEquation.TabStop = false;
            this.grbFormulaEquation.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right | AnchorStyles.Left;
            this.grbFormulaEquation.Text = "";
            this.Controls.Add(this.grbFormulaEquation);

            this.txtEquationBody.Location = new Point(10, 35);
            // Fills the group box below the name row. The label's Bottom is 10 + 18 = 28, so the
            // height is the group height minus 48, which requires the group box to be sized before
            // this line.
            this.txtEquationBody.Size = new Size(this.grbFormulaEquation.Width - 20, this.grbFormulaEquation.Height - this.lblEquationName.Bottom - 20);
            // Every text change restyles the body, including the programmatic assignment made when
            // a formula is selected.
            this.txtEquationBody.TextChanged += new EventHandler<TextChangedEventArgs>(this.txtEquationBody_TextChanged);
            this.grbFormulaEquation.Controls.Add(this.txtEquationBody);

            // Sits 95 pixels from the right and 35 from the bottom, and is anchored so it keeps
            // that corner position.
            this.btnClosing.Location = new Point(this.Width - 95, this.Height - 35);
            this.btnClosing.Name = "btnClosing";
            this.btnClosing.Size = new Size(75, 22);
            this.btnClosing.TabIndex = 23;
            this.btnClosing.NonResizableFont = true;
            this.btnClosing.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            this.Controls.Add(this.btnClosing);
        }

        /// <summary>
        /// Translates the window.
        /// </summary>
        private void TranslateWindow()
        {
            // Replaces the English defaults set in InitDesign; each call passes the English text
            // and a numeric key.
            this.TitleText = TcTextTranslation.ArabizingFormText("Indicator Template", 45);

            btnClosing.Text = TcTextTranslation.ArabizingFormText("OK", 2);

            lblEquationName.Text = TcTextTranslation.ArabizingFormText("Name", 7);
            lblAvailablePredefinedFormulas.Text = TcTextTranslation.ArabizingFormText("Available Predefined Templates", 55);
        }

        /// <summary>
        /// Layouts the window.
        /// </summary>
        private void LayoutWindow()
        {
            // Layout changes apply only to the Arabic interface; otherwise the left-to-right
            // design stays as built.
            if (!GlobalFlags.IsArabic)
                return;

            this.RightToLeft = RightToLeft.Yes;
            // The form turns right-to-left, but the list, name box and equation group stay
            // left-to-right so formula names and code read in their normal direction.
            this.lstPredefinedFormulas.RightToLeft = RightToLeft.No;
            this.txtEquationName.RightToLeft = RightToLeft.No;
            this.grbFormulaEquation.RightToLeft = RightToLeft.No;
            this.lblEquationName.RightToLeft = RightToLeft.Yes;
            // Repositions the listed controls in mirrored form; it runs after their sizes and
            // locations have been set in InitDesign.
            ControlMirroringUtils.MirrorControls(new Control[] { grbFormulaEquation, lstPredefinedFormulas, lblAvailablePredefinedFormulas, lblEquationName, txtEquationName, btnClosing }, true, false);
        }

        protected override void OnLoad(EventArgs e)
        {
            // The list is filled on load rather than in the constructor, after the base form has
            // finished its own load handling.
            base.OnLoad(e);
            foreach (ZenraNixFormula metaFormula in ZenraNixFormulasOperation.Instance.PredefinedFormulas)
            {
                string name;
                // Unnamed formulas fall back to their class name, so a formula with ClassName
                // "Foo" and no Name appears as "(Foo.cs)".
                if (!string.IsNullOrEmpty(metaFormula.Name))
                    name = metaFormula.Name;
                else
                    name = "(" + metaFormula.ClassName + ".cs)";

                CustomListBoxItem item = new CustomListBoxItem(name);
                // The formula object rides along in Tag. The selection handler reads it back from
                // there and ignores items whose Tag is not a ZenraNixFormula.
                item.Tag = metaFormula;

                this.lstPredefinedFormulas.Items.Add(item);
            }

            // Selects the first entry after all items are added.
            this.lstPredefinedFormulas.SelectedIndex = 0;

            // The scroll wrapper is created only now. If the selection above already ran the
            // handler, textBox was still null at that time, which is why the handler checks for
            // null.
            this.textBox = txtEquationBody.CreateScrollWrapper(txtEquationBody.Parent, 2, RightToLeft.No);
        }

        /// <summary>
        /// Handles the <see cref="E:ItemSelected" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="CustomListBox.ItemActionEventArgs"/> instance containing the event data.</param>
        private void lstPredefinedFormulas_ItemSelected(object sender, CustomListBox.ItemActionEventArgs e)
        {
            if (e.Item.Tag is ZenraNixFormula)
            {
                // The formula must be stored before Text is assigned below, because that
                // assignment raises TextChanged, which styles the code from _predefinedFormula's
                // functions and parameters.
                _predefinedFormula = (e.Item.Tag as ZenraNixFormula);
                this.Refresh();
                this.txtEquationBody.ReadOnly = true;
                this.txtEquationBody.Text = _predefinedFormula.MetaCode;
                // A formula with an empty Name yields just "Copy of ", which the name checks on OK
                // then judge.
                this.txtEquationName.Text = "Copy of " + _predefinedFormula.Name;

                // Skipped when selection happens before OnLoad has created the wrapper.
                if (this.textBox != null)
                    this.textBox.EnforcePanelValidation();

            }
        }

        /// <summary>
        /// Handles the Click event of the btnClosing control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnClosing_Click(object sender, System.EventArgs e)
        {
            string message;

            // First checks the name's form; the service supplies the error text shown to the user.
            if (!NameValidatorService.Instance.IsValidName(this.txtEquationName.Text, out message))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Condition Formula", 0), "", message), this, false);
                // Focusing and selecting the whole name lets the user retype it at once while the
                // dialog stays open.
                this.txtEquationName.Focus();
                this.txtEquationName.SelectAll();
                return;
            }

            string messageIsNameUsed;

            // Then rejects a name that already exists among the formulas held by
            // ZenraNixFormulasOperation.Instance.
            if (NameValidatorService.Instance.IsNameUsed(ZenraNixFormulasOperation.Instance, null, this.txtEquationName.Text, out messageIsNameUsed))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Condition Formula", 0), "", messageIsNameUsed), this, false);
                this.txtEquationName.Focus();
                this.txtEquationName.SelectAll();
                return;
            }

            // Reached only when both checks pass, so a caller that sees OK can use SelectedName
            // directly.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Handles the <see cref="E:TextChanged" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="TextChangedEventArgs"/> instance containing the event data.</param>
        private void txtEquationBody_TextChanged(object sender, TextChangedEventArgs e)
        {
            // General styling runs on every change; styling of named code elements waits until a
            // formula has been chosen.
            txtEquationBody.ApplyStyling();
            if (_predefinedFormula != null)
            {
                // Four word lists drive the element styling: the formula's functions, its
                // equations, its parameter names and the shared data arrays.
                string[] functions = _predefinedFormula.Functions;
                string[] macros = _predefinedFormula.AllZenraNixEquations.ToStringArray();
                string[] parameters = _predefinedFormula.Parameters.GetParamList();
                string[] dataArrays = PredefinedManager.CommonDataArrays();

                txtEquationBody.ApplyCodeElementsStyle(functions, macros, parameters, dataArrays);
            }
        }
    }
    /// <summary>
    /// Summary description for NewFormulaNameDialog.
    /// </summary>
    public class NewFormulaNameDialog : CustomForm
    {
        /// <summary>
        /// Dialog controls are internal and built in InitDesigner.
        /// </summary>
        internal CustomLabel lblSignalName;
        internal CustomButton btnOk;
        internal CustomButton btnCancel;
        internal CustomTextBox txtNewConditionName;

        /// <summary>
        /// Despite its name, true means closing is allowed: FormClosing cancels the close when this
        /// is false.
        /// </summary>
        bool _isFormCloseCancelled;

        /// <summary>
        /// Gets the chosed formula name.
        /// </summary>
        /// <value>The chosed formula name.</value>
        public string ChosedFormulaName
        {
            // Read by the caller after OK; it has passed both name checks only when DialogResult
            // is OK.
            get
            { return txtNewConditionName.Text; }
        }

        public NewFormulaNameDialog()
            : base()
        {
            // Starts true so the form can close normally before any OK attempt.
            _isFormCloseCancelled = true;
            InitDesigner();
            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;

            // Assigned after InitDesigner because the buttons do not exist before it runs.
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;

            // Direction is set before the text and mirrored layout are applied.
            SetControlsDirection();

            SetControlsText();
            UpdateLayout();
            // OK stays disabled until the text handler sees at least one character.
            btnOk.Enabled = false;
        }
        private void InitDesigner()
        {
            this.lblSignalName = new CustomLabel();
            this.btnOk = new CustomButton();
            // Handlers are attached as each control is created, before its properties are set.
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel = new CustomButton();
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.txtNewConditionName = new CustomTextBox();
            this.txtNewConditionName.TextBox_TextChanged += new System.EventHandler(this.txtNewConditionName_TextBox_TextChanged);
            this.SuspendLayout();
            // 
            // lblSignalName
            // 
            this.lblSignalName.AutoSize = true;
            this.lblSignalName.BackColor = Color.Transparent;
            this.lblSignalName.Location = new Point(16, 62);
            this.lblSignalName.Name = "lblSignalName";
            this.lblSignalName.Size = new Size(96, 18);
            this.lblSignalName.TabIndex = 4;
            this.lblSignalName.Text = "Template name:";
            this.lblSignalName.NonResizableFont = true;
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(132, 107);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 22);
            this.btnOk.TabIndex = 6;
            this.btnOk.NonResizableFont = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(222, 107);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 22);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.NonResizableFont = true;
            // 
            // txtNewConditionName
            // 
            this.txtNewConditionName.HideSelection = true;
            this.txtNewConditionName.Location = new Point(132, 60);
            this.txtNewConditionName.Name = "txtNewConditionName";
            this.txtNewConditionName.SelectedText = "";
            this.txtNewConditionName.SelectionLength = 0;
            this.txtNewConditionName.SelectionStart = 0;
            this.txtNewConditionName.Size = new Size(242, 24);
            this.txtNewConditionName.TabIndex = 8;
            this.txtNewConditionName.NonResizableFont = true;
            // 
            // NewFormulaNameDialog
            // 
            this.Controls.Add(this.txtNewConditionName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblSignalName);
            this.ResumeLayout(false);
            this.PerformLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            // FormClosing enforces the close flag, and Shown moves focus to the name box.
            this.FormClosing += new FormClosingEventHandler(this.frm_CustomColumn_Name_FormClosing);
            this.Shown += new EventHandler(this.frm_CustomColumn_Name_Shown);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(394, 149);
            this.MaximumSize = new Size(VersionSettingsReader.VersionInstance.VersionWindowMaxSize.Width,
                                        VersionSettingsReader.VersionInstance.VersionWindowMaxSize.Height);
            this.Name = "NewFormulaNameDialog";
            this.Text = "";
            this.ResumeLayout(false);
            this.PerformLayout();
            // Centers the dialog on the screen rather than on its owner.
            this.StartPosition = FormStartPosition.CenterScreen;
        }
        /// <summary>
        /// Sets the controls direction.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;

            // Only the form's direction changes; control positions are mirrored separately in
            // UpdateLayout.
            this.RightToLeft = RightToLeft.Yes;
        }
        /// <summary>
        /// Sets the controls text.
        /// </summary>
        private void SetControlsText()
        {
            this.TitleText = TcTextTranslation.ArabizingFormText("Template Name", 9);

            lblSignalName.Text = TcTextTranslation.ArabizingFormText("Template name:", 10);
            btnOk.Text = TcTextTranslation.ArabizingFormText("OK", 2);
            btnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", 3);
        }
        /// <summary>
        /// Updates the layout.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            foreach (Control ctrl in this.Controls)
            {
                // Mirrors each control horizontally across the form width: with Width 410, btnOk
                // at x 132 and 75 wide moves to 410 - 75 - 132 = 203.
                ctrl.Location = new Point(this.Width - ctrl.Width - ctrl.Location.X, ctrl.Location.Y);
            }
        }
        /// <summary>
        /// Handles the TextBox_TextChanged event of the txtNewConditionName control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        void txtNewConditionName_TextBox_TextChanged(object sender, EventArgs e)
        {
            // Any non-empty text enables OK, including whitespace only; the real checks happen
            // when OK is clicked.
            btnOk.Enabled = txtNewConditionName.Text.Length > 0;
        }
        /// <summary>
        /// Handles the Click event of the btnOk control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            string message;

            if (!NameValidatorService.Instance.IsValidName(txtNewConditionName.Text, out message))
            {
                // The error title is translated, and the message comes from the validator.
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Save Template", 0), "", message), this, false);
                // Clearing the flag makes FormClosing cancel any close that follows, so the dialog
                // stays open for correction. It stays false until Cancel or a successful OK sets
                // it back to true.
                _isFormCloseCancelled = false;
                return;
            }

            string messageIsNameUsed;

            // Uniqueness is checked against the same formula collection used by
            // IndicatorsTemplateDialog.
            if (NameValidatorService.Instance.IsNameUsed(ZenraNixFormulasOperation.Instance, null, this.txtNewConditionName.Text, out messageIsNameUsed))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Save Template", 0), "", messageIsNameUsed), this, false);
                _isFormCloseCancelled = false;
                return;
            }

            // Restores permission to close before setting DialogResult, which closes a modally
            // shown form.
            _isFormCloseCancelled = true;
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel always allows closing, even after a failed OK attempt has cleared the flag.
            _isFormCloseCancelled = true;
            DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Handles the FormClosing event of the frm_CustomColumn_Name control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="FormClosingEventArgs"/> instance containing the event data.</param>
        public void frm_CustomColumn_Name_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels the close whenever the flag is false, which covers every close attempt, not
            // only those from the OK button.
            e.Cancel = !_isFormCloseCancelled;
        }
        /// <summary>
        /// Handles the Shown event of the frm_CustomColumn_Name control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public void frm_CustomColumn_Name_Shown(object sender, EventArgs e)
        {
            // Puts the cursor in the name box so the user can start typing as soon as the dialog
            // appears.
            txtNewConditionName.Focus();
        }
    }
}
