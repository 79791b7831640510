/*
 * Shows a progress dialog that follows a back-testing strategy in two background stages and then
 * reports the outcome. Load claims a static one-at-a-time flag and starts a worker that calls
 * FollowStrategy. That worker's result is marshalled to the main form's UI thread, which on
 * success records the strategy and starts a second worker. The second worker loads the user's
 * strategies and polls the running progress. It pushes progress bar updates back through the main
 * form until the remaining count reaches zero or an error occurs. OK stays disabled throughout,
 * and the flag is released when the owning dialog closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.TextTranslation;
using Common;
using Common.ServerLogger;

namespace TickerChartLive.Views.Dialogs.BackTesting
{   
    public class FollowTradingStrategyDialog : CustomDialogBox
    {
        #region Building Phase

        /// <summary>
        /// Shared by every instance of this dialog. It is set on Load and cleared when the dialog
        /// that set it closes, whether through OK or any other way.
        /// </summary>
        private static bool _instanceRunning;

        /// <summary>
        /// True only on the dialog whose Load set the static flag; a duplicate dialog that closes
        /// itself in Load leaves it false, so its closing cannot clear the flag held by the running
        /// one.
        /// </summary>
        private bool _ownsInstanceFlag;

        /// <summary>
        /// Read-only outside this class; Load checks it to refuse a second concurrent dialog.
        /// </summary>
        public static bool InstanceRunning
        {
            get { return _instanceRunning; }
            private set { _instanceRunning = value; }
        }

        /// <summary>
        /// Strategy to follow; handed to the save worker and then on to the run worker.
        /// </summary>
        private cls_NewStrategy_StrategyBackTesting _strategyInfo;

        /// <summary>
        /// Carried through the save and run stages and used only at the end, as the tracking
        /// argument for secured strategies.
        /// </summary>
        private int _validTill;

        internal CustomLabel lbl_Message;
        internal CustomProgressBar progressBar1;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnOk;

        private IContainer components;

        /// <summary>
        /// Order matters: InitializeComponent creates the container and hooks Load, and
        /// InitDesigner then creates the controls that the direction, text and layout steps touch.
        /// UpdateLayout comes last because it mirrors the positions InitDesigner set. Any exception
        /// is logged and swallowed, so the dialog can still be shown partly built.
        /// </summary>
        public FollowTradingStrategyDialog(cls_NewStrategy_StrategyBackTesting strategyInfo, int validTill)
            : base()
        {
            try
            {

                _strategyInfo = strategyInfo;
                _validTill = validTill;

                InitializeComponent();
                InitDesigner();
                IsResizable = false;
                // The close box is hidden so that OK stays the only way out, because other closes
                // are refused while the work runs.
                ShowCloseButton = false;
                ShowMaxButton = false;
                ShowMinButton = false;
                ShowInTaskbar = true;
                TopMost = true;
                SetControlsDirection();
                SetControlsText();
                UpdateLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Builds the label, progress bar and OK button at fixed left-to-right positions and wires
        /// OK to btnOk_Click; the bar runs 0 to 100, matching the percentage RunStrategy computes.
        /// Layout is suspended while adding controls and resumed without forcing an immediate pass.
        /// </summary>
        private void InitDesigner()
        {
            try
            {

                this.lbl_Message = new CustomLabel();
                this.progressBar1 = new CustomProgressBar();
                this.btnOk = new FenvoVo.CustomControls.CustomButton.CustomButton();
                this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
                this.SuspendLayout();
                // 
                // lbl_Message
                // 
                this.lbl_Message.BackColor = System.Drawing.Color.Transparent;
                this.lbl_Message.Location = new System.Drawing.Point(57, 65);
                this.lbl_Message.Name = "lbl_Message";
                this.lbl_Message.Size = new System.Drawing.Size(460, 23);
                this.lbl_Message.TabIndex = 1;                
                this.lbl_Message.NonResizableFont = true;
                
                // 
                // progressBar1
                // 
                this.progressBar1.BackColor = System.Drawing.Color.Transparent;
                this.progressBar1.Location = new System.Drawing.Point(57, 91);
                this.progressBar1.MaximumValue = 100;
                this.progressBar1.MinimumValue = 0;
                this.progressBar1.Name = "progressBar1";
                this.progressBar1.ProgressBarValue = 0;
                this.progressBar1.RightToLeft = System.Windows.Forms.RightToLeft.No;
                this.progressBar1.Size = new System.Drawing.Size(460, 25);
                this.progressBar1.TabIndex = 4;
                // 
                // btnOk
                // 
                this.btnOk.Text = "OK";
                this.btnOk.Location = new System.Drawing.Point(460, 162);
                this.btnOk.Name = "btnOk";
                this.btnOk.Size = new System.Drawing.Size(100, 22);
                this.btnOk.TabIndex = 5;
                this.btnOk.NonResizableFont = true;
                // 
                // frm_FollowTradingStrategy
                // 
                this.Controls.Add(this.btnOk);
                this.Controls.Add(this.progressBar1);                
                this.Controls.Add(this.lbl_Message);                
                this.ResumeLayout(false);                
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Only in Arabic mode does it switch the form and its three controls to right-to-left;
        /// otherwise the designer settings stay as they are.
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {                    
                    ShowIcon = true;
                    RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                    lbl_Message.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                    progressBar1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;                   
                    btnOk.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                }                   

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Replaces the title and button text with translated ones and clears the label, which
        /// StartSaving fills once Load runs.
        /// </summary>
        private void SetControlsText()
        {
            try
            {
                Text = TcTextTranslation.ArabizingFormText("Follow Strategy", 0);
                TitleText = TcTextTranslation.ArabizingFormText("Follow Strategy", 0);                
                this.btnOk.Text = TcTextTranslation.ArabizingFormText("Ok", 1);                
                lbl_Message.Text = string.Empty;
               

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        
        private void UpdateLayout()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    // Mirrors each control horizontally: new X is Width minus the control's width
                    // minus its old X. If Width were 576, OK at X 460 and 100 wide would move to
                    // 16, keeping its 16-pixel gap to the edge but on the left side.
                    foreach (Control tmpControl in Controls)
                        tmpControl.Location = new System.Drawing.Point(
                            Width - tmpControl.Width - tmpControl.Location.X, tmpControl.Location.Y);
                }
                

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

        }
        #endregion

        #region Events

        /// <summary>
        /// If another dialog already holds the flag, this one closes at once without claiming it.
        /// Otherwise it claims the flag before starting work, so a dialog opened afterwards sees it
        /// set.
        /// </summary>
        private void frm_FollowTradingStrategy_Load(object sender, EventArgs e)
        {
            try
            {
                if (InstanceRunning)
                {
                    Close();
                    return;
                }

                InstanceRunning = true;
                _ownsInstanceFlag = true;
                // OK stays disabled until the save or run ends in success or error, and the user
                // cannot close the dialog before then.
                btnOk.Enabled = false;
                StartSaving();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void StartSaving()
        {
            try
            {
                lbl_Message.Text = TcTextTranslation.ArabizingFormText("Start Saving Strategy", 34);
                // SaveStrategy runs through delegate BeginInvoke on a thread-pool thread, so Load
                // returns and the UI stays responsive. The callback delegate is passed as an
                // ordinary argument for SaveStrategy to marshal back itself; the async completion
                // callback is null.
                SaveStrategyMethod saveStrategy = SaveStrategy;
                SaveStrategyCallbackMethod callBack = SaveStrategyCallBack;
                saveStrategy.BeginInvoke(_strategyInfo, _validTill, callBack, null, null);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private delegate void SaveStrategyMethod(cls_NewStrategy_StrategyBackTesting strategyInfo, int validTill,
            SaveStrategyCallbackMethod callBack);

        private delegate void SaveStrategyCallbackMethod(bool isSuccess,
            cls_NewStrategy_StrategyBackTesting strategyInfo, int validTill);

        /// <summary>
        /// Runs off the UI thread. FollowStrategy's boolean result goes to SaveStrategyCallBack
        /// through the main form's BeginInvoke, so the callback touches controls on the UI thread.
        /// On an exception it shows an error and re-enables OK, which also lets the user close the
        /// dialog again.
        /// </summary>
        private void SaveStrategy(cls_NewStrategy_StrategyBackTesting strategyInfo, int validTill,  SaveStrategyCallbackMethod callBack)
        {
            try
            {
                bool result = cls_StrategyBackTesting_Operation.Instance.FollowStrategy(strategyInfo);
                TcAppSharedMethods.MainForm.BeginInvoke(callBack, result, strategyInfo, validTill);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate ()
                {
                    lbl_Message.Text = TcTextTranslation.ArabizingFormText("Strategy Error.", 1);
                    btnOk.Enabled = true;
                }));
            }

        }

        /// <summary>
        /// Runs on the UI thread. On success it adds the strategy locally, updates the message and
        /// starts RunStrategy on another thread-pool thread with the strategy's id. On failure or
        /// an exception it shows an error and enables OK so the dialog can be closed.
        /// </summary>
        private void SaveStrategyCallBack(bool isSuccess, cls_NewStrategy_StrategyBackTesting strategyInfo, int validTill)
        {
            try
            {
                if (isSuccess)
                {
                    cls_StrategyBackTesting_Operation.Instance.AddNewStrategy(strategyInfo);
                    lbl_Message.Text = TcTextTranslation.ArabizingFormText("Strategy Saved, Now Run", 2);
                    var runStrategyMethod = new RunStrategyMethod(RunStrategy);
                    runStrategyMethod.BeginInvoke(strategyInfo, validTill, strategyInfo.id, null, null);
                }
                else
                {
                    lbl_Message.Text = TcTextTranslation.ArabizingFormText("Sorry, An Error Happened.", 1);
                    btnOk.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                lbl_Message.Text = TcTextTranslation.ArabizingFormText("Sorry, An Error Happened.", 1);
                btnOk.Enabled = true;
            }
        }


        private delegate void RunStrategyMethod(cls_NewStrategy_StrategyBackTesting strategyInfo, int validTill, string strategyId);

        private void RunStrategy(cls_NewStrategy_StrategyBackTesting strategyInfo, int validTill, string strategyId)
        {
            // Each loop pass sleeps one second; sleepCounter cycles 0, 1, 2, 3 and the progress
            // request is made when it is 0 or 3.
            int sleepCounter = -1;
            try
            {
                cls_StrategyBackTesting_Operation.Instance.LoadBackTestingUserStrategies();
                // tmpCounterFirst keeps the first count reported and tmpCounterSecond the latest;
                // -1 means none received yet. progressBarVal is a 0 to 9 sub-step that adds
                // movement between count changes.
                double tmpCounterFirst = -1;
                double tmpCounterSecond = -1;
                double progressBarVal = 0;

                while (true)
                {
                    sleepCounter++;

                    if (sleepCounter % 3 == 0)
                    {
                        var response = cls_StrategyBackTesting_Operation.Instance.GetStrategyRunningProgress();

                        if (response != null && response.IsSuccess)
                        {
                            // tmpCounterSecond will be 0 in case strategy is over
                            int tmpOperation = response.Data;
                            // A new count restarts the sub-step, so the bar does not run past the
                            // next whole step. The first response normally lands here too, because
                            // the stored value starts at -1.
                            if (tmpOperation != tmpCounterSecond)
                                progressBarVal = 0;
                            tmpCounterSecond = tmpOperation;

                            // The first count becomes the total that all later progress is
                            // measured against.
                            if (tmpCounterFirst == -1)
                                tmpCounterFirst = tmpCounterSecond;
                        }
                        else
                        {
                            // A null or failed response ends the loop with an error message and
                            // enables OK.
                            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate ()
                            {
                                lbl_Message.Text = TcTextTranslation.ArabizingFormText("Strategy Error.", 4);
                                btnOk.Enabled = true;
                            }));
                            return;
                        }

                    }

                    // Capped at 9 so the sub-step stays below the 10 units that one finished count
                    // is worth.
                    if (progressBarVal < 9)
                        progressBarVal = progressBarVal + 1;
                    if (tmpCounterSecond == 0)
                    {
                        // Tracking for secured strategies is added on the UI thread before the bar
                        // is set to full and OK is enabled.
                        TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate ()
                        {
                            if (strategyInfo.secured)
                                cls_StrategyBackTesting_Operation.Instance.AddTrackingForSecuredTradingStrategy(strategyId, validTill);
                            progressBar1.ProgressBarValue = 100;
                            lbl_Message.Text = TcTextTranslation.ArabizingFormText("Strategy Finished", 3);
                            btnOk.Enabled = true;
                        }));

                        return;
                    }
                    // Percent done = (sub-step + finished counts × 10) / (total × 10) × 100,
                    // truncated. Example: total 4, latest 3, sub-step 5 gives (5 + 10) / 40 × 100
                    // = 37.5, shown as 37. A zero count returns earlier, so the divisor is nonzero
                    // once a count has arrived.
                    int progressValue = (int)(((progressBarVal +
                                                 (tmpCounterFirst -
                                                  tmpCounterSecond) * 10) /
                                                (tmpCounterFirst * 10)) * 100);
                    // progressValue is a fresh local on each pass, so each queued delegate
                    // captures that pass's own value.
                    TcAppSharedMethods.MainForm.BeginInvoke(
                        new MethodInvoker(
                            delegate ()
                                {
                                    progressBar1.ProgressBarValue = progressValue;
                                }));

                    // Wraps the counter so the next pass starts at 0 again and polls.
                    if (sleepCounter == 3)
                        sleepCounter = -1;

                    System.Threading.Thread.Sleep(1000);
                }

            }
            catch (Exception ex)
            {
                // Any exception ends the loop with a retry message and enables OK, so the dialog
                // can be closed.
                ServerLogger.Instance.LogError(ex);                
                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate ()
                {
                    lbl_Message.Text = TcTextTranslation.ArabizingFormText("Strategy Error, Please Try Again.", 4);
                    btnOk.Enabled = true;
                }));

                return;

            }            
        }
        
        /// <summary>
        /// Sets the OK result and clears the static flag before closing; OnFormClosing clears it as
        /// well when this dialog owns it.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                InstanceRunning = false;
                Close();

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Only UserClosing is checked. Closes from code or the system are not cancelled, including
        /// the duplicate close in Load.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // While the work runs the user cannot close the dialog, so the worker never touches disposed controls.
            if (_ownsInstanceFlag && e.CloseReason == CloseReason.UserClosing && !btnOk.Enabled)
                e.Cancel = true;
            base.OnFormClosing(e);
            // Releases the flag only when the close really goes ahead and this dialog claimed it.
            // A cancelled close or a duplicate dialog therefore leaves the running dialog's claim
            // in place.
            if (!e.Cancel && _ownsInstanceFlag)
            {
                _ownsInstanceFlag = false;
                InstanceRunning = false;
            }
        }

        
        #endregion

        #region Designer

        /// <summary>
        /// Disposes the component container on explicit disposal, then lets the base form dispose
        /// itself and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets base form properties and hooks Load; the title set here is later overwritten by the
        /// translated text in SetControlsText.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Text = "Follow Strategy";
            ClientSize = new System.Drawing.Size(576, 196);
            Load += new System.EventHandler(frm_FollowTradingStrategy_Load);
        }

        #endregion
    }
}
