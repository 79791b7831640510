/*
 * Shows a small progress dialog that sends an edited custom indicator formula to the server as
 * soon as the dialog appears, then reports how it went. The Shown handler disables OK and starts
 * StartUpdating on a background thread. That worker calls the service synchronously and routes
 * every UI change through the BeginInvoke or Invoke helpers. Full progress enables OK, which is
 * the only path that returns DialogResult.OK; session expiry, a declined delete or any error
 * closes with Cancel. For other invalid responses the user chooses whether to delete the existing
 * server copy.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartInd.FormulaCreator;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.CustomIndicatorStrategy;
using TickerChartLive.Services.TextTranslation;
using FenvoVo.Forms.MessageBox;

namespace TickerChartLive.Views.Dialogs.CustomIndicatorStrategy
{
    public class UpdateCustomIndicatorStrategyDialog : CustomDialogBox
    {
        #region variables

        /// <summary>
        /// Set once in the constructor and handed to the background worker as its argument.
        /// </summary>
        private ZenraNixFormula _formula;
        internal CustomLabel _cLblInfo;
        internal CustomProgressBar _cPbProgress;
        internal CustomButton _cBtnOk;
        private System.ComponentModel.IContainer _components;

        #endregion

        #region C'tor

        /// <summary>
        /// InitDesigner must run before SetControlsDirection and UpdateLayout, because both act on
        /// the controls it creates and adds. Deferring the update to Shown means the window handle
        /// exists before the worker calls BeginInvoke on this form.
        /// </summary>
        public UpdateCustomIndicatorStrategyDialog(ZenraNixFormula formula)
        {
            _formula = formula;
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

            Shown += frm_UpdateCustomIndicatorStrategy_Shown;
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
            // Centres the button using the form Width as it stands after InitializeComponent, so a
            // later change to the client size does not move it.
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
            // Passing false skips an immediate layout pass.
            ResumeLayout(false);
        }

        #region Set Languages And Direction

        private void SetControlsDirection()
        {
            // Only the Arabic UI changes direction; every other language keeps the designer's
            // left-to-right settings.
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
            // Text and TitleText both come from translation keys, so they replace the
            // "Notification" caption set in InitializeComponent.
            Text = TcTextTranslation.ArabizingFormText("frm_UploadIndicatorToServer_Title", 0);
            TitleText = TcTextTranslation.ArabizingFormText("cDlg_Title", 0);
            _cBtnOk.Text = TcTextTranslation.ArabizingFormText("mBtn_Ok", 5);
            _cLblInfo.Text = "";
        }

        private void UpdateLayout()
        {
            if (!Common.GlobalFlags.IsArabic)
                return;
            // Mirrors each control horizontally by keeping its right margin equal to its old left
            // margin. For example, with a Width of 575 the progress bar at X 57 and width 460
            // moves to 575 - 460 - 57 = 58.
            foreach (Control c in Controls)
                c.Location = new Point(Width - c.Width - c.Location.X, c.Location.Y);
        }

        #endregion

        #region Event Handlers

        private void frm_UpdateCustomIndicatorStrategy_Shown(object sender, EventArgs e)
        {
            // OK stays disabled until UpdateStatus reports the progress bar's maximum.
            _cBtnOk.Enabled = false;
            UpdateIndicatorToServer();
        }

        #endregion

        #region Update Custom Indicator

        private void UpdateIndicatorToServer()
        {
            _cLblInfo.Text = TcTextTranslation.ArabizingFormText("lbl_UpdatingOnServer", 1);
            _cPbProgress.MinimumValue = 0;
            // The scale becomes 0 to 10 so that the worker's final value of 10 matches
            // MaximumValue and enables OK. The 2 and the later 4 are intermediate steps only.
            _cPbProgress.MaximumValue = 10;
            _cPbProgress.ProgressBarValue = 2;

            // Asynchronous delegate invocation runs StartUpdating on a thread-pool thread so the
            // dialog stays responsive. Nothing observes the call's result, so StartUpdating has to
            // catch its own exceptions.
            new inEditorEventDelegate(StartUpdating).BeginInvoke(_formula, null, null);
        }

        /// <summary>
        /// Runs off the UI thread, so it touches controls only through UpdateStatus, CloseDialog,
        /// ShowErrorMessage or the Invoke block below.
        /// </summary>
        private void StartUpdating(ZenraNixFormula formula)
        {
            try
            {
                UpdateStatus(TcTextTranslation.ArabizingFormText("lbl_Updating", 4), 4);
                CustomIndicatorStrategyResponse response = CustomIndicatorAsStrategyService.Instance.UpdateCustomIndicatorOnServerOnThisThread(formula);
                // An expired session closes the dialog silently with Cancel and shows no error
                // box.
                if (response.Type == CustomIndicatorStrategyResponse.Types.INVALID && response.Code == CustomIndicatorStrategyResponse.InvalidCodes.SESSION_EXPIRED)
                {
                    CloseDialog();
                    return;
                }

                // Any response type other than INVALID counts as success.
                if (response.Type != CustomIndicatorStrategyResponse.Types.INVALID)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.CustomIndStrat_Update_Success);
                    UpdateStatus(TcTextTranslation.ArabizingFormText("lbl_IndicatorUpdated", 2), 10);
                    return;
                }

                ServerLogger.Instance.LogInfoLocally("Update Problem -- " + response.GetErrorMessageWithExtraErrorMessages());
                // These three codes are hard failures: the user sees the server's message and the
                // dialog closes with Cancel.
                if (response.Code == CustomIndicatorStrategyResponse.InvalidCodes.UPDATE_FAILED
                    || response.Code == CustomIndicatorStrategyResponse.InvalidCodes.UPDATE_JAVA_SERVER_FAILED
                    || response.Code == CustomIndicatorStrategyResponse.InvalidCodes.FAILED_UPLOAD)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.CustomIndStrat_Update_Fail);
                    ShowErrorMessage(response.GetErrorMessage());
                    return;
                }

                // Any other invalid code falls through to asking the user whether to delete the
                // existing server copy.
                ServerLogger.Instance.LogAction(ServerLogMessageType.CustomIndStrat_Update_Problem);
                CustomIndicatorAsStrategyService.Instance.LogCustomIndicatorUploadOrUpdateFailReason(response);

                // Stays Cancel if the question box returns nothing else.
                DialogResult choice = DialogResult.Cancel;
                // Invoke is synchronous, so the worker blocks until the user answers and choice is
                // assigned before it is tested. SendToBack lowers this TopMost dialog in z-order
                // before the question box opens.
                Invoke(new MethodInvoker(delegate
                {
                    YesNoQuestionMessageBoxParams questionParams = new YesNoQuestionMessageBoxParams(
                        TcTextTranslation.ArabizingFormText(@"frm_UpdateCustomIndicatorStrategy_UpdateProblemTitle", 0),
                        "",
                        string.Format(TcTextTranslation.ArabizingFormText(@"frm_UpdateCustomIndicatorStrategy_UpdateProblemMessage", 72), response.GetErrorMessage()),
                        TcTextTranslation.ArabizingFormText("mBtn_updateAnyway", 73),
                        TcTextTranslation.ArabizingFormText("mBtn_deleteExisting", 74)
                    );
                    SendToBack();
                    choice = MessageBoxService.ShowMessageBox(questionParams, this);
                }));
                // Only "No" (delete existing) goes on to delete; "Yes", Cancel, or closing the box
                // leaves the server copy untouched and closes the dialog.
                if (choice != DialogResult.No)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.CustomIndStrat_Update_DoNotDelete);
                    CloseDialog();
                    return;
                }

                // Deletes by the formula's class name. Nothing is uploaded again after the delete;
                // success is reported with the same "updated" text and full progress.
                LoaderResponse<bool> deleteResponse = CustomIndicatorAsStrategyService.Instance.DeleteCustomIndicatorFromServerOnThisThread(formula.ClassName);
                if (deleteResponse.IsSessionExpired)
                {
                    CloseDialog();
                    return;
                }

                // A failed delete shows the translated delete error and closes with Cancel.
                if (!deleteResponse.IsSuccess)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.CustomIndStrat_Update_DeleteExisting_Failed);
                    ShowErrorMessage(TcTextTranslation.ArabizingFormText("deleteFail_message", 71));
                    return;
                }

                ServerLogger.Instance.LogAction(ServerLogMessageType.CustomIndStrat_Update_DeleteExisting_Success);
                UpdateStatus(TcTextTranslation.ArabizingFormText("lbl_IndicatorUpdated", 2), 10);
            }
            catch (Exception exception)
            {
                // Any exception, including one thrown inside the Invoke block, is logged as an
                // update failure, and the error box closes the dialog.
                ServerLogger.Instance.LogError(exception);
                ServerLogger.Instance.LogAction(ServerLogMessageType.CustomIndStrat_Update_Fail);
                ShowErrorMessage(TcTextTranslation.ArabizingFormText("capErrorIndicatorUploading_message", 5));
            }
        }

        /// <summary>
        /// Matches StartUpdating's signature so it can be invoked asynchronously with the formula
        /// as argument.
        /// </summary>
        private delegate void inEditorEventDelegate(ZenraNixFormula formula);

        /// <summary>
        /// Queued to the UI thread without waiting. OK is enabled only when progress equals
        /// MaximumValue, which is 10 after UpdateIndicatorToServer.
        /// </summary>
        private void UpdateStatus(string message, int progress)
        {
            BeginInvoke(new MethodInvoker(delegate
            {
                _cPbProgress.ProgressBarValue = progress;
                _cLblInfo.Text = message;
                if (progress == _cPbProgress.MaximumValue)
                    _cBtnOk.Enabled = true;
            }));
        }

        private void CloseDialog()
        {
            // Queued rather than run at once, because callers are on the worker thread.
            BeginInvoke(new MethodInvoker(delegate
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }));
        }

        private void ShowErrorMessage(string msg)
        {
            // The error box is shown inside the UI-thread callback, and the dialog closes with
            // Cancel only after the user dismisses it.
            BeginInvoke(new MethodInvoker(delegate
            {
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("capInvalid_Input", 0),
                        "",
                        msg
                    ),
                    this
                );
                DialogResult = DialogResult.Cancel;
                Close();
            }));
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Reachable only after full progress has enabled the button.
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion

        #region dispose

        protected override void Dispose(bool disposing)
        {
            // Only the container created in InitializeComponent is released here; the base class
            // handles the rest.
            if (disposing && (_components != null))
                _components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region init

        /// <summary>
        /// Sets the fixed client size and removes the system control box and the min/max buttons.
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
