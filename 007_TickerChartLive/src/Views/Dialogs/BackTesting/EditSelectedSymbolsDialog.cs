/*
 * Lets the user edit a list of symbols through a SelectSymbolsControl and returns the edited list
 * through SelectedSymbols. The constructor stores the caller's list, owner feature and excluded
 * companies first, because InitDesigner passes them into the control it builds. Controls are
 * placed at fixed left-to-right positions and then mirrored for Arabic, so that step runs only
 * after the controls exist. The list is read back from the control only when OK is clicked, which
 * also closes the dialog with DialogResult.OK.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.SelectSymbols;
using Common;

namespace TickerChartLive.Views.Dialogs.BackTesting
{
   
    public class EditSelectedSymbolsDialog : CustomDialogBox
    {
        #region Fields

        /// <summary>
        /// Holds the caller's list until OK is clicked, then the list returned by the symbol
        /// selection control.
        /// </summary>
        private List<string> _selectedSymbols;
        
        private FeatureType _ownerFeature;
       
        private ExcludedCompanies _excludedCompanies;

        private CustomButton BtnClose;
        private SelectSymbolsControl _selectSymbolsControl;        

        private IContainer components;
       
        #endregion

        #region Building Phase

        public List<string> SelectedSymbols
        {
            get { return _selectedSymbols; }
            private set { _selectedSymbols = value; }
        }

        public EditSelectedSymbolsDialog(FeatureType ownerFeature, List<string> selectedSymbols,
            ExcludedCompanies excludedCompanies)
            : base()
        {
            // These must be set before InitDesigner, which passes them to the symbol selection
            // control.
            SelectedSymbols = selectedSymbols;
            _ownerFeature = ownerFeature;
            _excludedCompanies = excludedCompanies;
            InitializeComponent();
            InitDesigner();
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            SetControlsText();
            // Runs last so every control added by InitDesigner is already in Controls when
            // positions are mirrored.
            UpdateLayout();
        }
        private void InitDesigner()
        {
            _selectSymbolsControl = new SelectSymbolsControl(_ownerFeature, SelectedSymbols, _excludedCompanies);
            BtnClose = new CustomButton();
            SuspendLayout();
            _selectSymbolsControl.Location = new Point(20, 35);            
            BtnClose.Location = new Point(404, 485);
            BtnClose.Size = new Size(75, 22);
            BtnClose.NonResizableFont = true;
            BtnClose.Click += BtnClose_Click;
            Controls.Add(_selectSymbolsControl);
            Controls.Add(BtnClose);
            ResumeLayout(false);
        }

        private void SetControlsText()
        {

            TitleText = TcTextTranslation.ArabizingFormText(
                "Edit Selected Symbols", 0);
            BtnClose.Text = TcTextTranslation.ArabizingFormText(
              "Ok", 1);
        }

        /// <summary>
        /// Mirrors each control by keeping its offset from the opposite edge. For example, the
        /// 75-wide OK button at X 404 in the 510-wide dialog moves to 510 - 75 - 404 = 31.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;
            RightToLeft = RightToLeft.Yes;
            foreach (Control tmpControl in Controls)
                tmpControl.Location = new Point(Width - tmpControl.Width - tmpControl.Left,
                    tmpControl.Top);
        }
       
        #endregion

        #region Events

        private void BtnClose_Click(object sender, System.EventArgs e)
        {
            // If the dialog closes any other way, this is skipped and SelectedSymbols keeps the
            // list passed to the constructor.
            SelectedSymbols = _selectSymbolsControl.GetSelectedSymbols();
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Text = "Edit Selected Symbols";
            Size = new Size(510, 519);
        }

        #endregion
    }
}
