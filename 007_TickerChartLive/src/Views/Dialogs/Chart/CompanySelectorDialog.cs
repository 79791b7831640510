/*
 * Shows a dialog where the user picks one company from an auto-complete text box and confirms with
 * Add or leaves with Cancel or Escape. The constructor runs the designer setup, then builds the
 * auto-complete control in code and docks it into its placeholder panel. It then swaps in Arabic
 * captions and right-to-left layout when the global Arabic flag is set. Picking a suggestion
 * stores its name and symbol, which callers read through ChartCompanyName and SelectedCompany once
 * the dialog has closed.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using Microsoft.VisualBasic.CompilerServices;
using Common;
using Common.Market;
using Common.ServerLogger;

namespace TickerChartLive.Views.Dialogs.Chart
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class CompanySelectorDialog : FenvoVo.CustomControls.CustomDialogBox
    {

        //Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // The base Dispose sits in finally so the form's own resources are released even if
            // disposing the container throws.
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        private System.ComponentModel.Container components = null;
        private FenvoVo.CustomControls.AutoCompleteTextBox.CustomAutoCompleteTextBoxControl m_AutoCompeleteTextBox;
        /// <summary>
        /// Stays null until a suggestion is picked, and Add does not require a pick, so an OK
        /// result can still come with a null symbol and name.
        /// </summary>
        private string m_SelectedCompany;
        public string SelectedCompany
        {
            get { return m_SelectedCompany; }
        }
        /// <summary>
        /// Always set together with m_SelectedCompany from the same selected row, so the two never
        /// describe different companies.
        /// </summary>
        private string m_chartCompanyName;
        public string ChartCompanyName
        {
            get { return m_chartCompanyName; }
        }
        internal FenvoVo.CustomControls.CustomButton.CustomButton BtnOk;
        internal FenvoVo.CustomControls.CustomLabel LblTitlGroup;
        internal FenvoVo.CustomControls.MirroredPanel PanelMainGroup;
        internal FenvoVo.CustomControls.CustomButton.CustomButton BtnCancel;
        internal Panel PanelAutoCompelte;

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            //CompanySelectorDialog
            //
            this.AutoScaleDimensions = new SizeF(6.0F, 13.0F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 166);
            this.MaximumSize = new Size(1920, 1080);
            this.Name = "CompanySelectorDialog";
            this.Text = "Companies";
            this.ResumeLayout(false);

        }

        public CompanySelectorDialog()
        {
            // Order matters: InitDesigner must create PanelAutoCompelte before the text box is
            // added to it, and ScreenDirection must run after the text box exists because it sets
            // the text box's RightToLeft.
            InitializeComponent();
            InitDesigner();
            m_AutoCompeleteTextBox = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.None);
            m_AutoCompeleteTextBox.DefaultText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Enter Company", 46);
            PanelAutoCompelte.Controls.Add(m_AutoCompeleteTextBox);
            m_AutoCompeleteTextBox.Dock = DockStyle.Fill;
            // This handler is the only place the two result fields are filled.
            m_AutoCompeleteTextBox.ItemSelected += AutoCompeletItemSelected;
            ScreenTranslation();
            ScreenDirection();
           TitleText= TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Add Complementary Company", 244);
           // KeyPreview routes key presses to the form before the focused text box, so Escape
           // reaches Form_KeyDown even while the user is typing.
           KeyPreview = true;
           KeyDown += Form_KeyDown;
        }

        private void InitDesigner()
        {
            // Any exception while building the controls is logged and swallowed, and the
            // constructor carries on with whatever controls were created before the failure.
            try
            {
                this.BtnOk = new FenvoVo.CustomControls.CustomButton.CustomButton();
                this.BtnOk.Click += new EventHandler(this.btnOk_Click);
                //
                //LblTitlGroup
                //
                this.LblTitlGroup = new FenvoVo.CustomControls.CustomLabel();
                //
                //PanelMainGroup
                //
                this.PanelMainGroup = new FenvoVo.CustomControls.MirroredPanel();
                //
                //CancelButton
                //
                this.BtnCancel = new FenvoVo.CustomControls.CustomButton.CustomButton();
                this.BtnCancel.Click += new EventHandler(this.btnCancel_Click);
                //
                //PanelAutoCompelte
                //
                this.PanelAutoCompelte = new Panel();
                //
                //CompanySelectorDialog
                //
                this.PanelMainGroup.SuspendLayout();
                // The suspended layouts are resumed at the end of this block, so the control
                // additions below are laid out in one pass instead of once per add.
                this.SuspendLayout();
                //
                //BtnOk
                //
                this.BtnOk.Text = "Add";
                // Add and Cancel are both 100 wide, at x 103 and x 235, which leaves a 32 pixel
                // gap between them.
                this.BtnOk.Location = new System.Drawing.Point(103, 98);
                this.BtnOk.Name = "BtnOk";
                this.BtnOk.Size = new System.Drawing.Size(100, 22);
                this.BtnOk.TabIndex = 4;
                //
                //LblTitlGroup
                //
                this.LblTitlGroup.AutoSize = true;
                this.LblTitlGroup.BackColor = System.Drawing.Color.Transparent;
                this.LblTitlGroup.Location = new System.Drawing.Point(3, 34);
                this.LblTitlGroup.Name = "LblTitlGroup";
                this.LblTitlGroup.Size = new System.Drawing.Size(94, 18);
                this.LblTitlGroup.TabIndex = 5;
                this.LblTitlGroup.Text = "Company Name:";
                //
                //PanelMainGroup
                //
                this.PanelMainGroup.BackColor = System.Drawing.Color.Transparent;
                // The placeholder panel is empty here; the constructor later docks the
                // auto-complete box into it with Fill, so this panel's 320 by 25 size becomes the
                // text box size.
                this.PanelMainGroup.Controls.Add(this.PanelAutoCompelte);
                this.PanelMainGroup.Controls.Add(this.LblTitlGroup);
                this.PanelMainGroup.Controls.Add(this.BtnCancel);
                this.PanelMainGroup.Controls.Add(this.BtnOk);
                this.PanelMainGroup.Dock = System.Windows.Forms.DockStyle.Fill;
                this.PanelMainGroup.Location = new System.Drawing.Point(5, 33);
                this.PanelMainGroup.Name = "PanelMainGroup";
                this.PanelMainGroup.Size = new System.Drawing.Size(534, 128);
                this.PanelMainGroup.TabIndex = 6;
                //
                //BtnCancel
                //
                this.BtnCancel.Text = "Cancel";
                this.BtnCancel.Location = new System.Drawing.Point(235, 98);
                this.BtnCancel.Name = "BtnCancel";
                this.BtnCancel.Size = new System.Drawing.Size(100, 22);
                this.BtnCancel.TabIndex = 4;
                //
                //PanelAutoCompelte
                //
                PanelAutoCompelte.Location = new Point(110, 30);
                PanelAutoCompelte.Name = "PanelAutoCompelte";
                PanelAutoCompelte.Size = new Size(320, 25);
                PanelAutoCompelte.TabIndex = 6;

                //
                //CompanySelectorDialog
                //
                this.Controls.Add(this.PanelMainGroup);
                // The panel's layout is resumed without a forced pass and then laid out once
                // explicitly with PerformLayout.
                this.PanelMainGroup.ResumeLayout(false);
                this.PanelMainGroup.PerformLayout();
                this.ResumeLayout(false);

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void ScreenTranslation()
        {
            // With the flag off, the English captions set in InitDesigner are kept unchanged.
            if (GlobalFlags.IsArabic)
            {
                BtnOk.Text =TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Add", 5);
                BtnCancel.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Cancel", 8);
                LblTitlGroup.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Company Name:", 241);
            }
        }

        private void ScreenDirection()
        {
            if (GlobalFlags.IsArabic)
            {
                this.RightToLeft = RightToLeft.Yes;
                m_AutoCompeleteTextBox.RightToLeft = RightToLeft.Yes;
                PanelMainGroup.Mirror(false);


            }
        }

        /// <summary>
        /// Each new selection overwrites both fields, so the last suggestion picked before closing
        /// is the one the caller reads.
        /// </summary>
        private void AutoCompeletItemSelected(CompanyRowInfo company)
        {
            m_chartCompanyName = company.Name;
            m_SelectedCompany = company.Symbol;
        }

        private void btnOk_Click(System.Object sender, System.EventArgs e)
        {
            // DialogResult is set before Close so the caller sees OK rather than the Cancel result
            // a plain close would report.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(System.Object sender, System.EventArgs e)
        {
            // There is no Close call here: on a form shown with ShowDialog, setting DialogResult
            // is enough to end the modal loop and hide the form.
            this.DialogResult = DialogResult.Cancel;
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes without setting DialogResult; for a form shown with ShowDialog, a
            // plain close is reported as Cancel, the same result as the Cancel button.
            if (e.KeyCode == Keys.Escape)
            {
                 this.Close();
            }
        }
        
    }
}
