/*
 * Hosts a NewFreeColumnControl for defining a free column and saves the result through
 * FreeColumnsService when Save is pressed. Save first asks the control to validate its input and
 * build a FreeColumnInfo, then shows the control's loading image. It then starts the save with
 * SaveFreeColumnCallBack as the completion callback. The callback decides how the dialog ends: an
 * expired session closes it with Cancel, and a failure shows a warning and keeps it open for
 * another try. A success stores the saved column's Id in FreeColumnID and sets DialogResult to OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.FreeColumns;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.FreeColumns;

namespace TickerChartLive.Views.Dialogs.FreeColumns
{
    public class AddNewFreeColumnDialog : CustomDialogBox
    {
        #region ' Properties '

        private string _freeColumnID;
        /// <summary>
        /// Set only by a successful save; it stays null after Cancel, a failed save or an expired
        /// session.
        /// </summary>
        public string FreeColumnID
        {
            get { return _freeColumnID; }
            private set { _freeColumnID = value; }
        }

        #endregion

        #region ' Constructor '

        public AddNewFreeColumnDialog()
            : base()
        {
            InitializeComponent();
            InitDesigner();

            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            SetControlsText();
            // Runs after InitDesigner, because it repositions the controls that are already in
            // Controls.
            UpdateLayout();
        }

        #endregion


        #region ' Initialize Designer Controls '

        private void InitDesigner()
        {
            _newFreeColumnControl = new NewFreeColumnControl();

            _btnOk = new CustomButton();
            _btnOk.Click += (BtnOk_Click);

            _btnCancel = new CustomButton();
            _btnCancel.Click += (BtnCancel_Click);

            this.SuspendLayout();

            _newFreeColumnControl.BackColor = System.Drawing.Color.Transparent;
            _newFreeColumnControl.Location = new System.Drawing.Point(15, 40);

            _btnOk.Location = new System.Drawing.Point(this.Right - _btnOk.Width - _btnCancel.Width - 30, this.Bottom - _btnOk.Height - 13);
            _btnOk.Size = new System.Drawing.Size(75, 22);
            _btnOk.NonResizableFont = true;

            _btnCancel.Location = new System.Drawing.Point(_btnOk.Right + 10, this.Bottom - _btnOk.Height - 13);
            _btnCancel.Size = new System.Drawing.Size(75, 22);
            _btnCancel.NonResizableFont = true;

            Controls.Add(_newFreeColumnControl);
            Controls.Add(_btnOk);
            Controls.Add(_btnCancel);

            this.ResumeLayout(false);
        }

        #endregion

        #region ' Private Methods '
        private void SetControlsText()
        {
            TitleText = TcTextTranslation.ArabizingFormText("New Free Column", 20);
            _btnOk.Text = TcTextTranslation.ArabizingFormText("Save", 6);
            _btnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", 41);
        }

        private void UpdateLayout()
        {
            if (!Common.GlobalFlags.IsArabic)
                return;

            this.RightToLeft = RightToLeft.Yes;
            foreach (Control control in Controls)
            {
                control.Location = new System.Drawing.Point(Width - control.Location.X - control.Width, control.Location.Y);
            }
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            FreeColumnInfo freeColumnInfo;
            // When TrySaveFreeColumn returns false, nothing is sent to the service and the dialog
            // stays open for corrections.
            if (!_newFreeColumnControl.TrySaveFreeColumn("New FreeColumn", out freeColumnInfo))
                return;

            // The loading image stays visible until SaveFreeColumnCallBack hides it, which is the
            // first thing it does on every outcome.
            _newFreeColumnControl.ShowLoadingImage();
            // The dialog's outcome is not decided here but in SaveFreeColumnCallBack.
            FreeColumnsService.Instance.SaveFreeColumn(freeColumnInfo, new FreeColumnsService.SaveFreeColumnCallBack(SaveFreeColumnCallBack), null);
        }

        public void SaveFreeColumnCallBack(object afterSavingCompleted, LoaderResponse<string> response)
        {
            _newFreeColumnControl.HideLoadingImage();
            // An expired session ends the dialog with Cancel and closes it explicitly, so
            // FreeColumnID stays null.
            if (response.IsSessionExpired)
            {
                DialogResult = DialogResult.Cancel;
                Close();

                return;
            }

            // On failure DialogResult is not touched, so the dialog stays open and the user can
            // press Save again.
            if (!response.IsSuccess)
            {
                MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(TcTextTranslation.ArabizingFormText("Save FreeColumn", 0), "", TcTextTranslation.ArabizingFormText("Failed to save FreeColumn, Try again", 32)), this, false);
            }
            else
            {
                string freeColumnId = response.Data;
                // The Id returned by the service is looked up again, and FreeColumnID is taken
                // from the FreeColumnInfo that the lookup returns.
                FreeColumnInfo freeColumnInfo = FreeColumnsService.Instance.GetFreeColumnInfo(freeColumnId);

                FreeColumnID = freeColumnInfo.Id;

                DialogResult = DialogResult.OK;
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region ' Dispose & Designer '

        /// <summary>
        /// components holds only the container created in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components = null;
        internal NewFreeColumnControl _newFreeColumnControl;
        internal CustomButton _btnOk;
        internal CustomButton _btnCancel;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 615);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
        }

        #endregion
    }
}
