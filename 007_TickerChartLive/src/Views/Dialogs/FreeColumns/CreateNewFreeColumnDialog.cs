/*
 * Collects a name and a data type for a new free column. The constructor builds the controls in
 * code, applies the translated texts, mirrors the layout for Arabic, and then maps Enter and
 * Escape to Ok and Cancel. Ok stays disabled until the name box has text. When Ok is clicked, the
 * name is checked first for validity and then for whether a free column already uses it. An error
 * box is shown and the dialog stays open if either check fails. The caller reads ColumnName and
 * IsNumericColumn afterwards.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.FreeColumns;
using TickerChartLive.Services.NameValidator;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.FreeColumns;

namespace TickerChartLive.Views.Dialogs.FreeColumns
{
    public partial class CreateNewFreeColumnDialog : CustomDialogBox
    {
        #region ' Properties '

        private bool _isNumericColumn;

        /// <summary>
        /// Reads the text box each time it is called, so it returns whatever is typed now, not a
        /// value captured when Ok was clicked.
        /// </summary>
        public string ColumnName { get { return _txtColumnName.Text; } }

        public bool IsNumericColumn
        {
            get { return _isNumericColumn; }
            // Only BtnOk_Click assigns this, so it stays false unless both name checks pass.
            private set
            {
                _isNumericColumn = value;
            }
        }

        #endregion


        #region ' Constructor '

        public CreateNewFreeColumnDialog()
            : base()
        {
            InitializeComponent();
            // InitDesigner has to run before SetControlsText and UpdateLayout, because both of
            // them use the controls it creates. UpdateLayout also needs their final locations and
            // sizes.
            InitDesigner();

            SetControlsText();
            UpdateLayout();

            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;

            AcceptButton = _btnOk;
            CancelButton = _btnCancel;
        }

        #endregion


        #region ' Private Methods '

        private void SetControlsText()
        {
            TitleText = TcTextTranslation.ArabizingFormText("New Column Properties", 0);
            _lblColumnName.Text = TcTextTranslation.ArabizingFormText("Column Name :", 1);
            _btnOk.Text = TcTextTranslation.ArabizingFormText("Ok", 3);
            _btnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", 4);
        }

        private void UpdateLayout()
        {
            // For any other language, the positions from InitDesigner are left as they are.
            if (!Common.GlobalFlags.IsArabic)
                return;

            this.RightToLeft = RightToLeft.Yes;
            foreach (Control control in Controls)
            {
                // Mirrors each control horizontally using new X = Width - width - X. For example,
                // if Width were 503, Ok at X 320 with width 80 would move to 103. Only direct
                // children move; the positions inside _columnTypeControl are not changed.
                control.Location = new System.Drawing.Point(Width - control.Size.Width - control.Location.X, control.Location.Y);
            }
        }

        private void TxtColumnName_TextChanged(object sender, EventArgs e)
        {
            // Any non-empty text enables Ok, including text that is only spaces. The real checks
            // wait for the click.
            _btnOk.Enabled = _txtColumnName.Text.Length > 0;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            string errorMsg;
            // The format check runs before the uniqueness check. Returning without setting
            // DialogResult keeps the dialog open so the user can correct the name.
            if (!NameValidatorService.Instance.IsValidName(ColumnName, out errorMsg))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Invalid Name", 0), "", errorMsg), this, false);
                return;
            }

            string usedMsg;
            // The name is checked against the existing free columns under
            // FreeColumnInfo.IDENTIFIER. usedMsg supplies the text for the error box.
            if (NameValidatorService.Instance.IsNameUsed(FreeColumnsService.Instance, FreeColumnInfo.IDENTIFIER, ColumnName, out usedMsg))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Invalid Name", 0), "", usedMsg), this, false);
                return;
            }

            // Only index 0 counts as numeric. Any other index, including -1 when nothing is
            // selected, gives false.
            IsNumericColumn = _columnTypeControl.comboFreeColumnDataType.SelectedIndex == 0;
            // This is set only after both checks pass, so a caller that sees OK can rely on
            // ColumnName having been validated.
            DialogResult = DialogResult.OK;
        }

        #endregion


        #region ' Dispose & Designer '

        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent, so it is normally not null here.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components = null;
        private CustomLabel _lblColumnName;
        private CustomTextBox _txtColumnName;
        private FreeColumnTypeControl _columnTypeControl;
        private CustomButton _btnOk;
        private CustomButton _btnCancel;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(503, 170);
        }

        /// <summary>
        /// The name row, the column type row and the Ok and Cancel buttons, top to bottom.
        /// </summary>
        private void InitDesigner()
        {
            _lblColumnName = new CustomLabel();
            _txtColumnName = new CustomTextBox();
            _columnTypeControl = new FreeColumnTypeControl();
            _btnOk = new CustomButton();
            _btnCancel = new CustomButton();
            // Paired with ResumeLayout(false) at the end, so layout is not recalculated while each
            // control is being configured.
            SuspendLayout();

            _lblColumnName.AutoSize = true;
            _lblColumnName.BackColor = System.Drawing.Color.Transparent;
            _lblColumnName.Location = new System.Drawing.Point(12, 20);
            _lblColumnName.Name = "_lblColumnName";
            _lblColumnName.NonResizableFont = true;

            _txtColumnName.Location = new System.Drawing.Point(130, 16);
            _txtColumnName.Name = "_txtColumnName";
            _txtColumnName.Size = new System.Drawing.Size(360, 24);
            _txtColumnName.NonResizableFont = true;
            _txtColumnName.TabIndex = 0;
            _txtColumnName.TextBox_TextChanged += TxtColumnName_TextChanged;

            _columnTypeControl.Location = new System.Drawing.Point(12, 56);
            _columnTypeControl.Name = "_columnTypeControl";
            _columnTypeControl.Size = new System.Drawing.Size(478, 30);
            _columnTypeControl.TabIndex = 1;

            // Ok waits for a name (TxtColumnName_TextChanged enables it).
            _btnOk.Enabled = false;
            _btnOk.Location = new System.Drawing.Point(320, 128);
            _btnOk.Name = "_btnOk";
            _btnOk.Size = new System.Drawing.Size(80, 28);
            _btnOk.NonResizableFont = true;
            _btnOk.TabIndex = 2;
            _btnOk.Click += BtnOk_Click;

            // Cancel closes the dialog through this result without running the Ok handler. Escape
            // leads here too, through CancelButton.
            _btnCancel.DialogResult = DialogResult.Cancel;
            _btnCancel.Location = new System.Drawing.Point(410, 128);
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Size = new System.Drawing.Size(80, 28);
            _btnCancel.NonResizableFont = true;
            _btnCancel.TabIndex = 3;

            Controls.Add(_lblColumnName);
            Controls.Add(_txtColumnName);
            Controls.Add(_columnTypeControl);
            Controls.Add(_btnOk);
            Controls.Add(_btnCancel);
            ResumeLayout(false);
        }

        #endregion
    }
}
