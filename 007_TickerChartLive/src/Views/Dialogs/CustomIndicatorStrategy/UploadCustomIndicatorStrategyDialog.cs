/*
 * Shows a fixed-size, top-most progress dialog that sends a custom indicator/strategy formula to
 * the server as soon as the window is shown. A background worker runs three formula stages in
 * order (prepare, validate, upload), then reloads the server list, and reports each step back to
 * the UI through the marshalling helpers. Any INVALID response stops the chain: an expired session
 * during validation or upload closes silently, and every other invalid response shows an error box
 * and closes with Cancel. After a successful upload, the server id is kept in ServerId and OK is
 * enabled, so a caller can read the id once the dialog returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.CustomIndicatorStrategy;
using TickerChartLive.Services.TextTranslation;
using FenvoVo.Forms.MessageBox;

namespace TickerChartLive.Views.Dialogs.CustomIndicatorStrategy
{
    public class UploadCustomIndicatorStrategyDialog : CustomDialogBox
    {
        #region variables

        /// <summary>
        /// Set once by the constructor and passed unchanged to the background worker.
        /// </summary>
        private CustomIndicatorStrategyFormula _customIndicatorStrategyFormula;
        private string _serverId;
        internal CustomLabel _cLblInfo;
        internal CustomProgressBar _cPbProgress;
        internal CustomButton _cBtnOk;
        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer _components;

        #endregion

        #region properties

        /// <summary>
        /// Set only after a successful upload, from the first extra message of the upload response;
        /// it stays null if the dialog ends earlier. It is written on the worker thread and meant
        /// to be read after the dialog closes.
        /// </summary>
        public string ServerId
        {
            get { return _serverId; }
            private set { _serverId = value; }
        }

        #endregion

        #region C'tor

        /// <summary>
        /// Order matters: InitializeComponent sets ClientSize before InitDesigner centers OK from
        /// Width, and UpdateLayout mirrors the controls only after they are added.
        /// </summary>
        public UploadCustomIndicatorStrategyDialog(CustomIndicatorStrategyFormula customIndicatorStrategyFormula)
        {
            _customIndicatorStrategyFormula = customIndicatorStrategyFormula;
            InitializeComponent();
            InitDesigner();

            IsResizable = false;
            ShowCloseButton = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            ShowInTaskbar = true;
            TopMost = true;

            SetControlsDirection();
            SetControlsText();
            UpdateLayout();

            // Work starts on Shown so the window handle exists before the worker marshals calls
            // back with BeginInvoke.
            Shown += frm_UploadIndicatorToServer_Shown;
        }

        #endregion

        private void InitDesigner()
        {
            _cLblInfo = new CustomLabel();
            _cPbProgress = new CustomProgressBar();
            _cBtnOk = new CustomButton();
            _cBtnOk.Click += btnOk_Click;
            SuspendLayout();
            // 
            // _cLblInfo
            // 
            _cLblInfo.BackColor = Color.Transparent;
            _cLblInfo.Location = new Point(57, 65);
            _cLblInfo.Name = "_cLblInfo";
            _cLblInfo.Size = new Size(519, 23);
            _cLblInfo.TabIndex = 1;
            _cLblInfo.NonResizableFont = true;
            // 
            // _cPbProgress
            // 
            _cPbProgress.BackColor = Color.Transparent;
            _cPbProgress.Location = new Point(57, 91);
            _cPbProgress.MaximumValue = 100;
            _cPbProgress.MinimumValue = 0;
            _cPbProgress.Name = "_cPbProgress";
            _cPbProgress.ProgressBarValue = 0;
            _cPbProgress.RightToLeft = RightToLeft.No;
            _cPbProgress.Size = new Size(460, 25);
            _cPbProgress.TabIndex = 4;
            // 
            // _cBtnOk
            // 
            _cBtnOk.Size = new Size(100, 22);
            // Integer centering on the outer width; a width of 575 gives 287 - 50 = 237.
            _cBtnOk.Location = new Point(Width/2 - _cBtnOk.Width/2, 162);
            _cBtnOk.Name = "_cBtnOk";
            _cBtnOk.TabIndex = 5;
            _cBtnOk.NonResizableFont = true;
            //
            // this
            //
            Controls.Add(_cBtnOk);
            Controls.Add(_cPbProgress);
            Controls.Add(_cLblInfo);
            ResumeLayout(false);
        }

        #region Set Languages And Direction

        private void SetControlsDirection()
        {
            if (!Common.GlobalFlags.IsArabic)
                return;
            ShowIcon = true;
            RightToLeft = RightToLeft.Yes;
            _cLblInfo.RightToLeft = RightToLeft.Yes;
            _cPbProgress.RightToLeft = RightToLeft.Yes;
            _cBtnOk.RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            Text = TcTextTranslation.ArabizingFormText("frm_UploadIndicatorToServer_Title", 0);
            TitleText = TcTextTranslation.ArabizingFormText("cDlg_Title", 0);
            _cBtnOk.Text = TcTextTranslation.ArabizingFormText("mBtn_Ok", 5);
            _cLblInfo.Text = "";
        }

        private void UpdateLayout()
        {
            if (!Common.GlobalFlags.IsArabic)
                return;
            // Mirrors X as Width - control width - X and keeps Y; for the progress bar on a form
            // 575 wide that gives 58.
            foreach (Control c in Controls)
                c.Location = new Point(Width - c.Width - c.Location.X, c.Location.Y);
        }

        #endregion

        #region Event Handlers

        private void frm_UploadIndicatorToServer_Shown(object sender, EventArgs e)
        {
            // OK stays disabled until progress reaches the bar maximum.
            _cBtnOk.Enabled = false;
            UploadIndicatorToServer();
        }

        #endregion

        #region Upload Custom Indicator

        private void UploadIndicatorToServer()
        {
            _cLblInfo.Text = TcTextTranslation.ArabizingFormText("lbl_UploadingOnServer", 1);
            _cPbProgress.MinimumValue = 0;
            // Scale 0..10: the stages report 1, 3, 6 and 8, and only the final 10 enables OK.
            _cPbProgress.MaximumValue = 10;
            _cPbProgress.ProgressBarValue = 1;


            // Thread-pool start with no callback or EndInvoke, so StartUploading handles its own
            // exceptions.
            new inEditorEventDelegate(StartUploading).BeginInvoke(_customIndicatorStrategyFormula, null, null);
        }

        private void StartUploading(CustomIndicatorStrategyFormula customIndicatorStrategyFormula)
        {
            try
            {
                // -----------------------------------------------------------------------
                // prepare ----
                CustomIndicatorStrategyResponse response = customIndicatorStrategyFormula.Prepare(false);
                // Preparation is not tested for session expiry; every INVALID result here shows an
                // error box.
                if (response.Type == CustomIndicatorStrategyResponse.Types.INVALID)
                {
                    CustomIndicatorAsStrategyService.Instance.LogCustomIndicatorUploadOrUpdateFailReason(response);
                    ServerLogger.Instance.LogInfoLocally("Preparation Problem -- " + response.GetErrorMessageWithExtraErrorMessages());
                    ServerLogger.Instance.LogAction(ServerLogMessageType.CustomIndStrat_Upload_PrepareFailed);
                    ShowErrorMessage(response.GetErrorMessage());
                    return;
                }

                // -----------------------------------------------------------------------
                // validate ----
                UpdateStatus(TcTextTranslation.ArabizingFormText("lbl_Validation", 3), 3);
                response = customIndicatorStrategyFormula.Validate();
                // The session test comes first so an expired session closes without an error box;
                // the same pattern repeats after Upload.
                if (response.Type == CustomIndicatorStrategyResponse.Types.INVALID && response.Code == CustomIndicatorStrategyResponse.InvalidCodes.SESSION_EXPIRED)
                {
                    CloseDialog();
                    return;
                }

                if (response.Type == CustomIndicatorStrategyResponse.Types.INVALID)
                {
                    CustomIndicatorAsStrategyService.Instance.LogCustomIndicatorUploadOrUpdateFailReason(response);
                    ServerLogger.Instance.LogInfoLocally("Validation Problem -- " + response.GetErrorMessageWithExtraErrorMessages());
                    ServerLogger.Instance.LogAction(ServerLogMessageType.CustomIndStrat_Upload_ValidationFailed);
                    ShowErrorMessage(response.GetErrorMessage());
                    return;
                }

                // -----------------------------------------------------------------------
                // upload ----
                UpdateStatus(TcTextTranslation.ArabizingFormText("lbl_Upload", 4), 6);
                response = customIndicatorStrategyFormula.Upload();
                if (response.Type == CustomIndicatorStrategyResponse.Types.INVALID && response.Code == CustomIndicatorStrategyResponse.InvalidCodes.SESSION_EXPIRED)
                {
                    CloseDialog();
                    return;
                }

                if (response.Type == CustomIndicatorStrategyResponse.Types.INVALID)
                {
                    CustomIndicatorAsStrategyService.Instance.LogCustomIndicatorUploadOrUpdateFailReason(response);
                    ServerLogger.Instance.LogInfoLocally("Upload Problem -- " + response.GetErrorMessageWithExtraErrorMessages());
                    ServerLogger.Instance.LogAction(ServerLogMessageType.CustomIndStrat_Upload_UploadFailed);
                    ShowErrorMessage(response.GetErrorMessage());
                    return;
                }

                // Takes the id from the first extra message; an empty list throws here and ends in
                // the catch block with the generic error.
                ServerId = response.ExtraMessages[0];
                UpdateStatus(TcTextTranslation.ArabizingFormText("lbl_Listing", 6), 8);
                // The reload runs synchronously on the worker, so success is reported, and OK
                // enabled, only after it returns.
                CustomIndicatorAsStrategyService.Instance.LoadCustomIndicatorsFromServer();
                ServerLogger.Instance.LogAction(ServerLogMessageType.CustomIndStrat_Upload_Success);
                UpdateStatus(TcTextTranslation.ArabizingFormText("lbl_IndicatorUploaded", 2), 10);
            }
            catch (Exception exception)
            {
                // Catches exceptions from any stage or from marshalling, logs them and closes
                // through the error box.
                ServerLogger.Instance.LogError(exception);
                ServerLogger.Instance.LogAction(ServerLogMessageType.CustomIndStrat_Upload_Fail);
                ShowErrorMessage(TcTextTranslation.ArabizingFormText("capErrorIndicatorUploading_message", 5));
            }
        }

        /// <summary>
        /// Exists only so StartUploading can be started with the delegate's BeginInvoke.
        /// </summary>
        private delegate void inEditorEventDelegate(CustomIndicatorStrategyFormula customIndicatorStrategyFormula);

        /// <summary>
        /// The modal error box runs on the UI thread; Cancel is set and the dialog closed after it
        /// is dismissed.
        /// </summary>
        private void ShowErrorMessage(string msg)
        {
            BeginInvoke(new MethodInvoker(delegate
            {
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("mBtn_Ok", 0),
                        "",
                        msg
                    ),
                    this
                );
                DialogResult = DialogResult.Cancel;
                Close();
            }));
        }

        /// <summary>
        /// Posted asynchronously in call order; the progress value is compared with MaximumValue
        /// (10) to enable OK.
        /// </summary>
        private void UpdateStatus(string message, int progress)
        {
            BeginInvoke(new MethodInvoker(delegate
            {
                _cLblInfo.Text = message;
                _cPbProgress.ProgressBarValue = progress;
                if (progress == _cPbProgress.MaximumValue)
                    _cBtnOk.Enabled = true;
            }));
        }

        /// <summary>
        /// Sets Cancel before Close so the caller of ShowDialog sees Cancel and no ServerId is
        /// expected.
        /// </summary>
        private void CloseDialog()
        {
            BeginInvoke(new MethodInvoker(delegate
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }));
        }

        /// <summary>
        /// Reachable only after the full-progress update, so ServerId is already set when OK is
        /// returned.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion

        #region dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (_components != null))
                _components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region init

        /// <summary>
        /// Sets the client size that InitDesigner's centering uses and removes the system control
        /// box.
        /// </summary>
        private void InitializeComponent()
        {
            _components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
            Text = "Notification";
            ClientSize = new Size(575, 196);
            ControlBox = false;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
        }

        #endregion
    }
}
