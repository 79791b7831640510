/*
 * Unfollows one back-testing strategy on the server, then shows the progress of reloading and
 * re-running the user's strategies. On Load the dialog claims a static guard so that only one
 * dialog does the work at a time. It then sends the unfollow request on a background thread
 * through a delegate's BeginInvoke and marshals the result back through the main form's
 * BeginInvoke. On success it deletes the strategy locally and starts a polling loop on another
 * background thread, which drives the progress bar. The OK button stays disabled until the work
 * finishes or fails, and the guard is cleared when OK is pressed or a close goes through.
 */
using System;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.BackTesting
{
    public class UnFollowTradingStrategyDialog : CustomDialogBox
    {
        #region Variables

        /// <summary>
        /// Shared by all instances: set in the Load handler, cleared in btnOk_Click and in
        /// OnFormClosing when a close is not cancelled.
        /// </summary>
        private static bool _instanceRunning;
        /// <summary>
        /// True only for the dialog that set the guard, so a second dialog that closes itself in
        /// Load does not clear the first dialog's flag.
        /// </summary>
        private bool _ownsInstanceFlag;
        /// <summary>
        /// The same id is sent to the server unfollow call and later to the local delete and
        /// deleted notification.
        /// </summary>
        private string _strategyId;
        internal CustomLabel lblMessage;
        internal CustomProgressBar progressBar1;
        internal CustomButton btnOk;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Properties

        public static bool InstanceRunning
        {
            get => _instanceRunning;
            private set => _instanceRunning = value;
        }

        #endregion

        #region Constructor
        /// <summary>
        /// InitDesigner must run before the three setup calls, because they read and write the
        /// controls it creates. Any exception is logged and swallowed, so a failure partway leaves
        /// the dialog only partly set up.
        /// </summary>
        public UnFollowTradingStrategyDialog(string strategyId)
        {
            try
            {
                _strategyId = strategyId;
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
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }

        }
        #endregion

        #region Library Methods

        /// <summary>
        /// Builds the controls by hand, after InitializeComponent has set the client size, and
        /// wires the OK click handler.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                lblMessage = new CustomLabel();
                progressBar1 = new CustomProgressBar();
                btnOk = new CustomButton();
                btnOk.Click += btnOk_Click;

                // Layout is suspended while controls are positioned and added; ResumeLayout(false)
                // skips an immediate layout pass.
                SuspendLayout();
                // 
                // lbl_Message
                // 
                lblMessage.BackColor = System.Drawing.Color.Transparent;
                lblMessage.Location = new System.Drawing.Point(57, 65);
                lblMessage.Name = "lbl_Message";
                lblMessage.Size = new System.Drawing.Size(460, 23);
                lblMessage.TabIndex = 1;
                lblMessage.NonResizableFont = true;
                // 
                // progressBar1
                // 
                progressBar1.BackColor = System.Drawing.Color.Transparent;
                progressBar1.Location = new System.Drawing.Point(57, 91);
                progressBar1.MaximumValue = 100;
                progressBar1.MinimumValue = 0;
                progressBar1.Name = "progressBar1";
                progressBar1.ProgressBarValue = 0;
                progressBar1.RightToLeft = System.Windows.Forms.RightToLeft.No;
                progressBar1.Size = new System.Drawing.Size(460, 25);
                progressBar1.TabIndex = 4;
                // 
                // btnOk
                // 
                btnOk.Location = new System.Drawing.Point(460, 162);
                btnOk.Name = "btnOk";
                btnOk.Size = new System.Drawing.Size(100, 22);
                btnOk.TabIndex = 5;
                btnOk.NonResizableFont = true;

                Controls.Add(btnOk);
                Controls.Add(progressBar1);
                Controls.Add(lblMessage);
                ResumeLayout(false);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void SetControlsDirection()
        {
            try
            {
                // Only the Arabic setting changes direction; otherwise the designer values stay,
                // including the progress bar's explicit left-to-right.
                if (GlobalFlags.IsArabic)
                {
                    ShowIcon = true;
                    RightToLeft = RightToLeft.Yes;

                    lblMessage.RightToLeft = RightToLeft.Yes;

                    progressBar1.RightToLeft = RightToLeft.Yes;
                    btnOk.RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void SetControlsText()
        {
            try
            {
                Text = TcTextTranslation.ArabizingFormText("UnFollow Trading Strategy", 0);
                TitleText = TcTextTranslation.ArabizingFormText("UnFollow Trading Strategy", 0);
                
                btnOk.Text = TcTextTranslation.ArabizingFormText("Ok", 1);
                // The label stays empty until the Load handler starts the work.
                lblMessage.Text = "";
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Mirrors each control horizontally for Arabic. For example, with a form Width of 576,
        /// btnOk at X 460 and 100 wide moves to X 16. It must run after InitDesigner has added the
        /// controls, and it moves only direct children of the form.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    foreach (Control control in Controls)
                        control.Location = new System.Drawing.Point(
                                            Width - control.Width - control.Location.X,
                                            control.Location.Y);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion


        private void frm_UnFollowTradingStrategy_Load(object sender, EventArgs e)
        {
            try
            {
                // The flag is static and shared by all instances. A second dialog opened while one
                // is running closes itself at once instead of sending another unfollow request.
                // The dialog that set the flag clears it when it closes.
                if (InstanceRunning)
                {
                    // The flag is still false for this dialog, so OnFormClosing leaves the running
                    // dialog's guard alone.
                    Close();
                    return;
                }

                InstanceRunning = true;
                _ownsInstanceFlag = true;
                // A disabled OK also tells OnFormClosing that work is in progress, which blocks
                // user closing.
                btnOk.Enabled = false;

                StartUnFollowing();
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        private void StartUnFollowing()
        {
            try
            {
                lblMessage.Text = TcTextTranslation.ArabizingFormText("Unfollowing Strategy, Please wait...", 2);

                // Local delegates let BeginInvoke run DeleteStrategyRequested off the UI thread.
                // No EndInvoke is called, so its exceptions are handled inside the method.
                DeleteStrategyRequestedReceiver deleteStrategyMethodInvoker = DeleteStrategyRequested;
                DeleteStrategyCallBackReceiver deleteStrategyCallBackReceiver = DeleteStrategyCallBack;

                deleteStrategyMethodInvoker.BeginInvoke(_strategyId, deleteStrategyCallBackReceiver, null, null);
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        #region Methods

        private void DeleteStrategyRequested(string strategyId, DeleteStrategyCallBackReceiver callBack)
        {
            try
            {
                // A blocking server call that runs on the background thread, which keeps the
                // dialog responsive.
                bool isSucceedToSend = Services.BackTesting.cls_StrategyBackTesting_Operation.Instance.UnFollowStrategy(strategyId);

                // The result is sent back to the UI thread through the main form, since the
                // callback touches controls.
                TcAppSharedMethods.MainForm.BeginInvoke(callBack, strategyId, isSucceedToSend);
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
                // On an exception the same failure message is shown and OK is re-enabled, so the
                // user can close the dialog.
                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() =>
                {
                    lblMessage.Text = TcTextTranslation.ArabizingFormText("Unfollow strategy Failed, Please try again.", 3);
                    btnOk.Enabled = true;
                }));
            }
        }

        /// <summary>
        /// Runs on the UI thread. On success the strategy is deleted and announced locally, and
        /// RunStrategy starts on another background thread, so the UI is not blocked by its
        /// one-second loop. OK stays disabled until that loop ends.
        /// </summary>
        private void DeleteStrategyCallBack(string strategyId, bool isSuccess)
        {
            try
            {
                if (isSuccess)
                {
                    Services.BackTesting.cls_StrategyBackTesting_Operation.Instance.DeleteStrategy(strategyId);
                    Services.BackTesting.cls_StrategyBackTesting_Operation.Instance.OnStrategyDeleted(strategyId);
                    lblMessage.Text = TcTextTranslation.ArabizingFormText("Unfollow strategy Succeeded.", 4);

                    RunStrategyMethodInvoker methodInvoker = RunStrategy;
                    methodInvoker.BeginInvoke(null, null);
                }
                else
                {
                    lblMessage.Text = TcTextTranslation.ArabizingFormText("Unfollow strategy Failed, Please try again.", 3);
                    btnOk.Enabled = true;
                }
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
                lblMessage.Text = TcTextTranslation.ArabizingFormText("Unfollow strategy Failed, Please try again.", 3);
                btnOk.Enabled = true;
            }
        }

        /// <summary>
        /// The server progress value counts down to 0, which means done. startValue holds the first
        /// value received, and -1 marks it as not yet set. A failed poll or an exception shows the
        /// re-open message and re-enables OK.
        /// </summary>
        private void RunStrategy()
        {
            try
            {
                Services.BackTesting.cls_StrategyBackTesting_Operation.Instance.LoadBackTestingUserStrategies();

                double startValue = -1;
                double lastRealValueGotIt = -1;
                double lastPseudoValue = 0;
                int iterationsCounter = -1;
                do
                {
                    iterationsCounter++;
                    // The counter runs 0,1,2,3 and then resets to -1, so polls happen at 0 and 3.
                    // The pattern is iterations 1, 4, 5, 8, 9 and so on: two polls back to back in
                    // every four seconds.
                    if (iterationsCounter % 3 == 0)
                    {
                        var result = Services.BackTesting.cls_StrategyBackTesting_Operation.Instance.GetStrategyRunningProgress();
                        if (result?.IsSuccess == true)
                        {
                            double v = result.Data;

                            // A new real value restarts the pseudo steps that fill the gap between
                            // real updates.
                            if (v != lastRealValueGotIt)
                                lastPseudoValue = 0;

                            lastRealValueGotIt = v;

                            // The first poll always happens, so startValue is either set here or
                            // the loop breaks on failure.
                            if (Math.Abs(startValue - (-1)) < 10e-6)
                                startValue = lastRealValueGotIt;
                        }
                        else
                        {
                            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() =>
                            {
                                lblMessage.Text = TcTextTranslation.ArabizingFormText("Unfollow Strategy Failed, Please re-open the window.", 5);
                                btnOk.Enabled = true;
                            }));
                            break;
                        }
                    }
                    // Capped at 9 so the pseudo fill never reaches the next real step before the
                    // server confirms it.
                    if (lastPseudoValue < 9)
                        lastPseudoValue += 1;

                    // The completion check comes before the progress formula. A first value of 0
                    // therefore finishes at once, and startValue 0 never reaches the division.
                    if (Math.Abs(lastRealValueGotIt - 0) < 10e-6)
                    {
                        TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() =>
                        {
                            progressBar1.ProgressBarValue = 100;
                            lblMessage.Text = TcTextTranslation.ArabizingFormText("Unfollow Strategy Done Successfully.", 6);
                            btnOk.Enabled = true;

                        }));
                        break;
                    }

                    // Each unit the real value drops is worth 10 steps. Example: start 5, real 3,
                    // pseudo 4 gives (4 + 20) / 50 * 100 = 48. The int cast truncates.
                    int progressValue = (int)(((lastPseudoValue + (startValue - lastRealValueGotIt) * 10) / (startValue * 10)) * 100);
                    TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() =>
                    {
                        progressBar1.ProgressBarValue = progressValue;
                    }));

                    if (iterationsCounter == 3)
                        iterationsCounter = -1;

                    // The poll schedule and the pseudo increments are both counted in these
                    // one-second ticks.
                    System.Threading.Thread.Sleep(1000);
                } while (Math.Abs(lastRealValueGotIt - 0) > 10e-6);

            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() =>
                {
                    lblMessage.Text = TcTextTranslation.ArabizingFormText("Unfollow Strategy Failed, Please re-open the window.", 5);
                    btnOk.Enabled = true;
                }));
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.OK;
                // Resets the static guard, so later dialogs can run again.
                InstanceRunning = false;
                // Close goes through OnFormClosing. OK is enabled by then, so the close is not
                // cancelled and the ownership flag is cleared there too.
                Close();
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Only the owning dialog, closed by the user while OK is disabled, is kept open. The base
        /// call still lets FormClosing handlers cancel. The guard is released only when the close
        /// actually proceeds.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // While the work runs the user cannot close the dialog, so the worker never touches disposed controls.
            if (_ownsInstanceFlag && e.CloseReason == CloseReason.UserClosing && !btnOk.Enabled)
                e.Cancel = true;
            base.OnFormClosing(e);
            if (!e.Cancel && _ownsInstanceFlag)
            {
                _ownsInstanceFlag = false;
                InstanceRunning = false;
            }
        }

        #endregion

        #region Delegates

        /// <summary>
        /// The signatures match DeleteStrategyRequested, DeleteStrategyCallBack and RunStrategy, so
        /// those methods can be assigned and started with BeginInvoke.
        /// </summary>
        delegate void DeleteStrategyRequestedReceiver(string strategyId, DeleteStrategyCallBackReceiver callBack);

        private delegate void DeleteStrategyCallBackReceiver(string strategyId, bool isSuccess);

        private delegate void RunStrategyMethodInvoker();
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Runs first in the constructor. It sets the 576 by 196 client size that the control
        /// positions assume, and hooks the Load handler that starts the work.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "UnFollowTradingStrategyDialog";
            this.ClientSize = new System.Drawing.Size(576, 196);
            this.Load += new System.EventHandler(this.frm_UnFollowTradingStrategy_Load);

        }
    }
}
