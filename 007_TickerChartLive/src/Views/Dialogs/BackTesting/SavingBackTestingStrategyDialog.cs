/*
 * Saves a back-testing strategy to the server, then runs it and shows its result summary in a
 * grid, with a label and progress bar reporting each stage. Loading the form starts a chain of
 * background steps. SaveStrategy runs on a delegate worker, and its callback is marshalled through
 * the main form's BeginInvoke. That callback starts RunStrategy on another worker, which polls
 * progress about once a second and then starts GetStrategyResult, whose list ShowGridData
 * displays. Every control update made from a worker goes through the main form's BeginInvoke. A
 * static flag lets only one such dialog do this work at a time, and btnOk stays disabled, blocking
 * user closing, until a step ends in success or failure.
 */
namespace TickerChartLive.Views.Dialogs.BackTesting
{
    #region Namespaces

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.CustomButton;
    using TickerChartLive.Loaders.Base;
    using TickerChartLive.Services.ApplicationsSharedMethods;
    using TickerChartLive.Services.BackTesting;
    using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
    using TickerChartLive.Services.TextTranslation;
    using TickerChartLive.Views.Controls.BackTesting;
    using Common;
    using Common.ServerLogger;

    #endregion

    public class SavingBackTestingStrategyDialog : CustomDialogBox
    {
        #region Private Fields

        /// <summary>
        /// Backs IsSuccess. It is false until ShowGridData runs or a run ends without
        /// opportunities, and it is also set on the RunStrategy worker after each progress poll.
        /// </summary>
        private bool _isSuccess;
        /// <summary>
        /// Becomes true when the user picks the return-to-edit button, or when the run or summary
        /// step ends without showing the grid.
        /// </summary>
        private bool _returnAndUpdateStrategy;
        /// <summary>
        /// Holds the strategy id as it was before saving, because the server may hand back a
        /// different id that replaces it.
        /// </summary>
        private string _oldId;
        /// <summary>
        /// Is shared by all instances. It is set by whichever dialog passes the load check and
        /// cleared by that dialog's buttons or its OnFormClosing.
        /// </summary>
        private static bool _instanceRunning;
        /// <summary>
        /// Is true only in the dialog that set the static flag at load, so a duplicate dialog that
        /// closes itself never clears the flag held by the working one.
        /// </summary>
        private bool _ownsInstanceFlag;
        /// <summary>
        /// Selects AddNewStrategyServerSide when true and UpdateStrategyServerSide when false in
        /// SaveStrategy.
        /// </summary>
        private bool _isNew;
        /// <summary>
        /// Is the object handed in by the caller. SaveStrategy rewrites its in and out equations
        /// and may replace its id.
        /// </summary>
        private cls_NewStrategy_StrategyBackTesting _strategyInfo;
        internal CustomLabel lb_Text;
        internal CustomProgressBar pbr_ProgressBar;
        internal CustomButton btnOk;
        internal SavingStrategyBackTestingResultControl StrategyBackTestingResultGrid;
        internal CustomButton btnReturnToEditThisStrategy;
        private IContainer components = null;

        #endregion

        #region Public Properties

        public bool IsSuccess
        {
            get
            {
                return _isSuccess;
            }
            private set
            {
                _isSuccess = value;
            }
        }

        public bool ReturnAndUpdateStrategy
        {
            get
            {
                return _returnAndUpdateStrategy;
            }
            private set
            {
                _returnAndUpdateStrategy = value;
            }
        }

        public string OldId
        {
            get
            {
                return _oldId;
            }
            private set
            {
                _oldId = value;
            }
        }

        /// <summary>
        /// Is static, so any code can check whether a saving dialog is already working before it
        /// opens another.
        /// </summary>
        public static bool InstanceRunning
        {
            get
            {
                return _instanceRunning;
            }
            private set
            {
                _instanceRunning = value;
            }
        }

        public cls_NewStrategy_StrategyBackTesting StrategyInfo
        {
            get
            {
                return _strategyInfo;
            }
            private set
            {
                _strategyInfo = value;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent must run first, because it creates the components container, sets
        /// the client size that UpdateLayout mirrors against, and wires the Load handler that
        /// starts the saving work. InitDesigner must run before the direction, text and layout
        /// methods, since they dereference the controls it creates. Any exception is logged and the
        /// constructor still returns a dialog.
        /// </summary>
        public SavingBackTestingStrategyDialog(bool isNew, cls_NewStrategy_StrategyBackTesting strategyInfo)
        {
            try
            {
                _isNew = isNew;
                this.StrategyInfo = strategyInfo;
                InitializeComponent();
                InitDesigner();
                IsResizable = false;
                ShowCloseButton = false;
                ShowMaxButton = false;
                ShowMinButton = false;
                ShowInTaskbar = true;
                // Keeps the dialog above other windows while the background steps run and the user
                // waits for the result.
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
        /// Builds the controls by hand at their left-to-right positions. UpdateLayout mirrors them
        /// afterwards for Arabic, and ShowGridData later resizes the form and moves the buttons.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                SuspendLayout();
                // lb_Text
                lb_Text = new CustomLabel();
                lb_Text.BackColor = Color.Transparent;
                lb_Text.Location = new Point(57, 65);
                lb_Text.Name = "lb_Text";
                lb_Text.Size = new Size(460, 23);
                lb_Text.TabIndex = 1;
                lb_Text.NonResizableFont = true;
                // pbr_ProgressBar
                pbr_ProgressBar = new CustomProgressBar();
                pbr_ProgressBar.BackColor = Color.Transparent;
                pbr_ProgressBar.Location = new Point(57, 91);
                pbr_ProgressBar.MaximumValue = 100;
                pbr_ProgressBar.MinimumValue = 0;
                pbr_ProgressBar.Name = "pbr_ProgressBar";
                pbr_ProgressBar.ProgressBarValue = 0;
                pbr_ProgressBar.RightToLeft = RightToLeft.No;
                pbr_ProgressBar.Size = new Size(460, 25);
                pbr_ProgressBar.TabIndex = 4;
                // btnOk
                btnOk = new CustomButton();
                btnOk.Location = new Point(460, 162);
                btnOk.Name = "btnOk";
                btnOk.Size = new Size(100, 22);
                btnOk.TabIndex = 5;
                btnOk.Click += btnOk_Click;
                btnOk.NonResizableFont = true;
                // StrategyBackTestingResultGrid
                StrategyBackTestingResultGrid = new SavingStrategyBackTestingResultControl();
                // Starts hidden and without a position or size; ShowGridData places, sizes and
                // reveals it once a summary arrives.
                StrategyBackTestingResultGrid.Visible = false;
                // btnReturnToEditThisStrategy
                btnReturnToEditThisStrategy = new CustomButton();
                btnReturnToEditThisStrategy.Location = new Point(280, 377);
                btnReturnToEditThisStrategy.Name = "btnReturnToEditThisStrategy";
                btnReturnToEditThisStrategy.Size = new Size(170, 22);
                btnReturnToEditThisStrategy.TabIndex = 5;
                // Hidden until a summary is shown, because going back to edit only makes sense
                // after the run has produced results.
                btnReturnToEditThisStrategy.Visible = false;
                btnReturnToEditThisStrategy.Click += BtnReturnToEditThisStrategy_Click;
                btnReturnToEditThisStrategy.NonResizableFont = true;
                // StrategyBackTestingCreation_Dialog
                Controls.Add(btnOk);
                Controls.Add(pbr_ProgressBar);
                Controls.Add(lb_Text);
                Controls.Add(btnReturnToEditThisStrategy);
                Controls.Add(StrategyBackTestingResultGrid);
                ResumeLayout(false);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Event

        /// <summary>
        /// Sets ReturnAndUpdateStrategy so the caller knows to reopen the strategy for editing. It
        /// clears the static flag directly, though OnFormClosing would also clear it for the owning
        /// dialog.
        /// </summary>
        private void BtnReturnToEditThisStrategy_Click(object sender, EventArgs eventArgs)
        {
            try
            {
                DialogResult = DialogResult.OK;
                ReturnAndUpdateStrategy = true;
                InstanceRunning = false;
                Close();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Can only be clicked once a step has enabled btnOk, which is the same condition that lets
        /// OnFormClosing accept the close.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.OK;
                InstanceRunning = false;
                Close();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Control Origional Stuffs

        /// <summary>
        /// Switches the form and each child control to right-to-left only when the global Arabic
        /// flag is set. Positions are mirrored separately in UpdateLayout.
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    ShowIcon = true;
                    RightToLeft = RightToLeft.Yes;
                    lb_Text.RightToLeft = RightToLeft.Yes;
                    pbr_ProgressBar.RightToLeft = RightToLeft.Yes;
                    btnOk.RightToLeft = RightToLeft.Yes;
                    btnReturnToEditThisStrategy.RightToLeft = RightToLeft.Yes;
                    StrategyBackTestingResultGrid.RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The numeric second argument is passed through to the translation lookup unchanged. The
        /// label starts empty and gets its first status text in StartSaving.
        /// </summary>
        private void SetControlsText()
        {
            try
            {
                Text = TcTextTranslation.ArabizingFormText("SavingStrategyBackTestingHint", 0);
                TitleText = TcTextTranslation.ArabizingFormText("BackTestingStrategyTitle", 0);
                btnOk.Text = TcTextTranslation.ArabizingFormText("Close", 1);
                lb_Text.Text = "";
                btnReturnToEditThisStrategy.Text = TcTextTranslation.ArabizingFormText("RevisitStrategyCriteria", 6);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Mirrors each control's X position across the form width and keeps Y. For example, with a
        /// form Width of 600, btnOk at X 460 and 100 wide moves to 600 - 100 - 460 = 40. It runs
        /// once, so calling it again would flip the controls back.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    foreach (Control c in Controls)
                    {
                        c.Location = new Point(Width - c.Size.Width - c.Location.X, c.Location.Y);
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Runs from the Load handler wired in InitializeComponent. It disables btnOk before
        /// starting the work so the user cannot close the dialog until a step re-enables it.
        /// </summary>
        private void frm_SavingBackTestingStrategy_Load(object sender, EventArgs e)
        {
            try
            {
                // Only one of these dialogs may run at a time: a second one closes itself at load.
                // The flag is static and is cleared when the dialog that set it closes.
                if (InstanceRunning)
                {
                    Close();
                    return;
                }
                ServerLogger.Instance.LogAction(ServerLogMessageType.OpenForm, "", "");
                InstanceRunning = true;
                // Marks this dialog as the owner of the static flag, so OnFormClosing knows it
                // must clear the flag.
                _ownsInstanceFlag = true;
                btnOk.Enabled = false;
                StartSaving();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Saving

        /// <summary>
        /// Hands the save to a delegate worker with BeginInvoke so the form stays responsive.
        /// SaveStrategy receives the callback itself and invokes it on the main form's thread,
        /// which is why no AsyncCallback is passed here.
        /// </summary>
        private void StartSaving()
        {
            try
            {
                lb_Text.Text = TcTextTranslation.ArabizingFormText("SavingStrategyBackTesting", 34);

                SaveStrategyDel saveDel = SaveStrategy;
                SaveStrategyCallBackDel callBack = SaveStrategyCallBack;
                // The last two arguments are the AsyncCallback and state object of delegate
                // BeginInvoke; both are null because completion is reported through the callBack
                // argument instead.
                saveDel.BeginInvoke(_isNew, StrategyInfo, callBack, null, null);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private delegate void SaveStrategyDel(bool isNew, cls_NewStrategy_StrategyBackTesting strategyInfo, SaveStrategyCallBackDel callBack);

        private delegate void SaveStrategyCallBackDel(bool isSuccess, string oldId, cls_NewStrategy_StrategyBackTesting strategyInfo);

        /// <summary>
        /// Runs on the worker. It records the current id as OldId, rewrites both equations, then
        /// calls the server add or update operation. A successful response with non-empty Data
        /// replaces the strategy id. The result, the old id and the strategy are then posted to the
        /// callback on the main form's thread. An exception instead posts a failure message and
        /// re-enables btnOk.
        /// </summary>
        private void SaveStrategy(bool isNew, cls_NewStrategy_StrategyBackTesting strategyInfo, SaveStrategyCallBackDel callBack)
        {
            try
            {
                LoaderResponse<string> response = null;
                OldId = strategyInfo.id;
                // Rewrites the entry and exit formulas through the formula utility with the tags
                // "IN" and "OUT" before they are sent, so the stored strategy object carries the
                // rewritten text from here on.
                strategyInfo.in_equation = FormulaUtilities.Append_Interval_To_EachIndicator_In_Formula(strategyInfo.in_equation, "IN");
                strategyInfo.out_equation = FormulaUtilities.Append_Interval_To_EachIndicator_In_Formula(strategyInfo.out_equation, "OUT");
                if (isNew)
                {
                    response = cls_StrategyBackTesting_Operation.Instance.AddNewStrategyServerSide(strategyInfo);
                }
                else
                {
                    response = cls_StrategyBackTesting_Operation.Instance.UpdateStrategyServerSide(strategyInfo);
                }
                // A null response counts as failure, so the callback still runs and re-enables
                // btnOk.
                bool isSuccess = response != null && response.IsSuccess;
                // An empty or null Data keeps the existing id, so for an update that returns no
                // id, OldId and the new id end up equal.
                if (isSuccess && !string.IsNullOrEmpty(response.Data))
                {
                    strategyInfo.id = response.Data;
                }
                TcAppSharedMethods.MainForm.BeginInvoke(callBack, isSuccess, OldId, strategyInfo);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate
                {
                    lb_Text.Text = TcTextTranslation.ArabizingFormText("StrategyCreationFailed", 24);
                    IsSuccess = false;
                    btnOk.Enabled = true;
                }));
            }
        }

        /// <summary>
        /// Runs on the main form's thread. On success it swaps the local copy: it deletes the entry
        /// under the old id, adds the saved strategy, and reports the id change, in that order so
        /// the new entry is not removed when both ids are equal. It then starts RunStrategy on a
        /// worker. On failure or exception it shows the failure text and re-enables btnOk.
        /// </summary>
        private void SaveStrategyCallBack(bool isSuccess, string oldId, cls_NewStrategy_StrategyBackTesting strategyInfo)
        {
            try
            {
                if (isSuccess)
                {
                    cls_StrategyBackTesting_Operation.Instance.DeleteStrategy(oldId);
                    cls_StrategyBackTesting_Operation.Instance.AddNewStrategy(strategyInfo);
                    cls_StrategyBackTesting_Operation.Instance.OnUpdateStrategyId(oldId, strategyInfo.id);

                    // This text is replaced by the next status text within the same call, before
                    // the form repaints.
                    lb_Text.Text = TcTextTranslation.ArabizingFormText("UserStrategySaved", 25);
                    OldId = oldId;

                    lb_Text.Text = TcTextTranslation.ArabizingFormText("RunningStrategy", 2);
                    RunStrategyDel runDel = RunStrategy;
                    runDel.BeginInvoke(strategyInfo.id, null, null);
                }
                else
                {
                    lb_Text.Text = TcTextTranslation.ArabizingFormText("FailedToSaveStrategy", 24);
                    IsSuccess = false;
                    btnOk.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                lb_Text.Text = TcTextTranslation.ArabizingFormText("FailedToSaveStrategy", 24);
                IsSuccess = false;
                btnOk.Enabled = true;
            }
        }

        #endregion

        #region Run

        private delegate void RunStrategyDel(string strategyId);

        /// <summary>
        /// Polls the server's remaining count and drives the progress bar. Each pass sleeps one
        /// second. The counter n cycles 0, 1, 2, 3, and a poll happens when n is 0 or 3, so two
        /// back-to-back passes out of every four poll. A failed poll or an exception ends the run
        /// with the no-opportunities text and sets ReturnAndUpdateStrategy. A remaining count of 0
        /// sets the bar to 100 and starts GetStrategyResult.
        /// </summary>
        private void RunStrategy(string strategyId)
        {
            try
            {
                cls_StrategyBackTesting_Operation.Instance.LoadBackTestingUserStrategies();
                // Holds the first count returned by a successful poll. It is the denominator of
                // the progress fraction.
                double minimumTotalDate = -1d;
                double r = -1d;
                // Counts seconds since the remaining count last changed, capped at 9, so the bar
                // creeps forward between polls without passing the next whole step.
                double sec = 0;
                int n = -1;
                do
                {
                    n++;
                    if (n % 3 == 0)
                    {
                        LoaderResponse<int> response = cls_StrategyBackTesting_Operation.Instance.GetStrategyRunningProgress();
                        IsSuccess = response != null && response.IsSuccess;
                        if (IsSuccess)
                        {
                            int totalDate = response.Data;
                            // The int count is compared with the double r. A change resets the
                            // in-between seconds so the bar restarts creeping from the new step.
                            if (totalDate != r)
                            {
                                sec = 0;
                            }
                            r = totalDate;
                            if (minimumTotalDate == -1)
                            {
                                minimumTotalDate = r;
                            }
                        }
                        else
                        {
                            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate
                            {
                                lb_Text.Text = TcTextTranslation.ArabizingFormText("StrategyRanSuccessfullyButNoOpportunities", 4);
                                IsSuccess = true;
                                ReturnAndUpdateStrategy = true;
                                btnOk.Enabled = true;
                            }));
                            break;
                        }
                    }
                    if (sec < 9)
                    {
                        sec++;
                    }
                    // Reaching 0 breaks out before the progress formula runs, so a first poll that
                    // returns 0 never divides by a zero denominator.
                    if (r == 0)
                    {
                        TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate
                        {
                            pbr_ProgressBar.ProgressBarValue = 100;
                            lb_Text.Text = TcTextTranslation.ArabizingFormText("StrategyDetails", 8);
                        }));
                        GetStrategyResultDel getResultDel = GetStrategyResult;
                        getResultDel.BeginInvoke(strategyId, null, null);
                        break;
                    }
                    // Each remaining unit is worth ten ticks, filled in by sec. For example, with
                    // a first count of 5, a current count of 3 and sec 4, the value is (4 + 2 ×
                    // 10) / (5 × 10) × 100 = 48.
                    int Progress = (int)(((sec + ((minimumTotalDate - r) * 10d)) / (minimumTotalDate * 10)) * 100);
                    TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate
                    {
                        pbr_ProgressBar.ProgressBarValue = Progress;
                    }));
                    // Resets the counter after the poll at 3, so the next pass starts at 0 and
                    // polls again.
                    if (n == 3)
                    {
                        n = -1;
                    }
                    Thread.Sleep(new TimeSpan(0, 0, 1));
                } while (r != 0);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate
                {
                    lb_Text.Text = TcTextTranslation.ArabizingFormText("StrategyRanSuccessfullyButNoOpportunities", 4);
                    IsSuccess = true;
                    ReturnAndUpdateStrategy = true;
                    btnOk.Enabled = true;
                }));
            }
        }

        private delegate void GetStrategyResultDel(string strategyId);

        /// <summary>
        /// Runs on a worker. It fetches the summary for the saved id. A null list or an exception
        /// ends with the no-opportunities text, IsSuccess true and ReturnAndUpdateStrategy true.
        /// Otherwise the list is posted to ShowGridData on the main form's thread.
        /// </summary>
        private void GetStrategyResult(string strategyId)
        {
            try
            {
                List<cls_BackTestingValues_Info_Result> lstStrategyResultInfo = cls_StrategyBackTesting_Operation.Instance.GetStrategySummary(strategyId);
                if (lstStrategyResultInfo == null)
                {
                    TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate
                    {
                        lb_Text.Text = TcTextTranslation.ArabizingFormText("StrategyRanSuccessfullyButNoOpportunities", 15);
                        IsSuccess = true;
                        ReturnAndUpdateStrategy = true;
                        btnOk.Enabled = true;
                    }));
                    return;
                }
                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate
                {
                    ShowGridData(lstStrategyResultInfo);
                }));
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate
                {
                    lb_Text.Text = TcTextTranslation.ArabizingFormText("StrategyRanSuccessfullyButNoOpportunities", 15);
                    IsSuccess = true;
                    ReturnAndUpdateStrategy = true;
                    btnOk.Enabled = true;
                }));
            }
        }

        /// <summary>
        /// Runs on the main form's thread. It hides the status controls, reveals the grid and
        /// return button, and re-enables btnOk. The form is resized around the grid: for example, a
        /// row height of 20 and 3 results give a grid height of 87 + 20 × 4 = 167 and a form height
        /// of 245. The begin/end update pair is closed in finally, so the form is never left
        /// suspended after an exception.
        /// </summary>
        private void ShowGridData(List<cls_BackTestingValues_Info_Result> lstStrategyResultInfo)
        {
            try
            {
                Common.DrawingUtils.beginUpdate(this);
                lb_Text.Visible = false;
                pbr_ProgressBar.Visible = false;
                btnReturnToEditThisStrategy.Visible = true;
                btnOk.Enabled = true;
                IsSuccess = true;
                StrategyBackTestingResultGrid.Location = new Point(4, 32);
                // Adds one row to the result count, which leaves room for a row beyond the
                // results, plus a fixed 87 pixels.
                StrategyBackTestingResultGrid.Size = new Size(StrategyBackTestingResultGrid.Width, (87) + (StrategyBackTestingResultGrid.RowHeight * (lstStrategyResultInfo.Count + 1)));
                Size = new Size(StrategyBackTestingResultGrid.Width + 8, StrategyBackTestingResultGrid.Height + 78);
                // Places btnOk 17 pixels from the right edge and 34 above the bottom, with the
                // return button 10 pixels to its left. Arabic then mirrors both, since
                // UpdateLayout's earlier mirroring was overwritten here.
                btnOk.Location = new Point(Width - btnOk.Width - 17, Size.Height - 34);
                btnReturnToEditThisStrategy.Location = new Point(btnOk.Location.X - btnReturnToEditThisStrategy.Width - 10, Size.Height - 34);
                if (Common.GlobalFlags.IsArabic)
                {
                    btnOk.Location = new Point(this.Width - btnOk.Size.Width - btnOk.Location.X, btnOk.Location.Y);
                    btnReturnToEditThisStrategy.Location = new Point(this.Width - btnReturnToEditThisStrategy.Size.Width - btnReturnToEditThisStrategy.Location.X, btnReturnToEditThisStrategy.Location.Y);
                }
                StrategyBackTestingResultGrid.Visible = true;
                StrategyBackTestingResultGrid.ShowResult(lstStrategyResultInfo);
                StrategyBackTestingResultGrid.BringToFront();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                Common.DrawingUtils.endUpdate(this);
            }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Cancels a user close while btnOk is disabled, meaning a background step is still
        /// running. Closes by code, such as Close() from the buttons or from a duplicate dialog,
        /// are not blocked. Only an accepted close of the owning dialog clears the static flag.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // While the work runs the user cannot close the dialog, so the worker never touches disposed controls.
            if (_ownsInstanceFlag && e.CloseReason == CloseReason.UserClosing && !btnOk.Enabled)
                e.Cancel = true;
            base.OnFormClosing(e);
            // Clearing the flag after the base call lets a handler that cancels the close keep the
            // dialog counted as running.
            if (!e.Cancel && _ownsInstanceFlag)
            {
                _ownsInstanceFlag = false;
                InstanceRunning = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Sets the base form size and registers the Load handler that starts the whole
        /// save-run-result chain, so removing that handler would leave the dialog idle.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(576, 196);
            this.MaximumSize = new System.Drawing.Size(1920, 1080);
            this.Name = "StrategyBackTestingCreation_Dialog";
            this.Text = "SavingStrategyBackTestingHint";
            this.ResumeLayout(false);
            this.Load += new System.EventHandler(this.frm_SavingBackTestingStrategy_Load);
        }

        #endregion
    }
}
