/*
 * Shows a small fixed-size, topmost dialog that deletes one back-testing strategy by id and
 * reports the outcome. The constructor builds and localizes the controls. The Load handler claims
 * a static single-instance flag and starts the delete. A thread-pool worker then calls the
 * strategy service and passes the result message back to the UI thread through the main form. The
 * OK button stays disabled until a result exists, closing releases the flag only for the dialog
 * that claimed it, and callers read IsSuccess afterwards to learn whether the deletion went
 * through.
 */
namespace TickerChartLive.Views.Dialogs.BackTesting
{
    public class DeleteBackTestingStrategyDialog : FenvoVo.CustomControls.CustomDialogBox
    {
        /// <summary>
        /// Written by the worker thread and read by the caller after closing; an empty id counts as
        /// success and an exception counts as failure.
        /// </summary>
        private bool _isSuccess;
        /// <summary>
        /// Static, so it is shared by every instance. It stays true until the dialog that set it
        /// closes, which keeps a second delete dialog from starting while one is open.
        /// </summary>
        private static bool _instanceRunning;
        /// <summary>
        /// True only for the dialog that set the static flag, so a duplicate dialog that closes
        /// itself during Load never clears the flag held by the first one.
        /// </summary>
        private bool _ownsInstanceFlag;
        /// <summary>
        /// Id passed to the server call; a null or empty id skips the server and reports success at
        /// once.
        /// </summary>
        private string _strategyId;
        internal FenvoVo.CustomControls.CustomLabel lblMessage;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnOk;
        private System.ComponentModel.IContainer components;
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

        /// <summary>
        /// Lets callers check whether a delete dialog is already running before they create
        /// another; only this class can change it.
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

        /// <summary>
        /// InitializeComponent must run first because it creates the components container and hooks
        /// Load. InitDesigner must come before the direction, text and layout steps, which all
        /// touch lblMessage and btnOk. Exceptions are logged rather than thrown, so a partly built
        /// dialog can still be shown.
        /// </summary>
        public DeleteBackTestingStrategyDialog(string strategyId)
        {
            bw.ajz.adtl();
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
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void InitDesigner()
        {
            try
            {
                lblMessage = new FenvoVo.CustomControls.CustomLabel();
                btnOk = new FenvoVo.CustomControls.CustomButton.CustomButton();
                // Click is wired before the controls are added, so the button responds as soon as
                // the form shows and becomes enabled.
                btnOk.Click += new System.EventHandler(btnOk_Click);
                SuspendLayout();

                // lblMessage
                lblMessage.BackColor = System.Drawing.Color.Transparent;
                lblMessage.Location = new System.Drawing.Point(72, 44);
                lblMessage.Name = bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 561977640);
                lblMessage.Size = new System.Drawing.Size(460, 23);
                lblMessage.TabIndex = 1;
                lblMessage.Text = bv.ajj.tE1kD1vbB(1970562279 ^ 1970591529);

                // btnOk
                btnOk.Location = new System.Drawing.Point(490, 91);
                btnOk.Name = bv.ajj.tE1kD1vbB(unchecked(-(1097170182)) ^ -1097161288);
                btnOk.Size = new System.Drawing.Size(100, 22);
                btnOk.TabIndex = 5;

                Controls.Add(btnOk);
                Controls.Add(lblMessage);
                ResumeLayout(false);
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void SetControlsDirection()
        {
            try
            {
                // Only the Arabic setting changes anything; otherwise the controls keep their
                // default direction and the icon setting is left untouched.
                if (Common.GlobalFlags.IsArabic)
                {
                    ShowIcon = true;
                    RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                    lblMessage.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                    btnOk.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                }
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void SetControlsText()
        {
            try
            {
                Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(138115654 ^ 138129124), 0);
                TitleText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1367462090 ^ 1367409768), 0);
                btnOk.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996359821), 1);
                // The message starts blank and is filled by StartDeleting once the form loads.
                lblMessage.Text = "";
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void UpdateLayout()
        {
            try
            {
                if (Common.GlobalFlags.IsArabic)
                {
                    foreach (System.Windows.Forms.Control c in Controls)
                    {
                        // Mirrors each control horizontally by turning its left gap into a right
                        // gap. For example, with a form Width of 620, btnOk at X 490 and 100 wide
                        // moves to 620 - 100 - 490 = 30. This runs once in the constructor, so it
                        // uses the form's width at that moment.
                        c.Location = new System.Drawing.Point(Width - c.Size.Width - c.Location.X, c.Location.Y);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void frm_DeleteBackTestingStrategy_Load(object sender, System.EventArgs e)
        {
            try
            {
                // A dialog opened while another is still running closes itself straight away and
                // leaves the shared flag alone.
                if (InstanceRunning)
                {
                    this.Close();
                }
                else
                {
                    InstanceRunning = true;
                    _ownsInstanceFlag = true;
                    // OK stays disabled until a result is known. Since the close box is hidden and
                    // other closes are refused while the work runs, this is the only way out.
                    btnOk.Enabled = false;
                    StartDeleting();
                }
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void StartDeleting()
        {
            try
            {
                // A progress message is shown first; in the server branch it is replaced only when
                // the worker's UI update runs.
                lblMessage.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(784771252 ^ 784753660), 35);
                if (string.IsNullOrEmpty(_strategyId))
                {
                    lblMessage.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1203566224), 20);
                    // With no id there is nothing to delete, so success is reported and OK is
                    // enabled directly, since this branch already runs on the UI thread.
                    IsSuccess = true;
                    btnOk.Enabled = true;
                }
                else
                {
                    // Delegate BeginInvoke runs DeleteStrategyFromServer on a thread-pool thread
                    // with no callback or state, so the server call does not block the UI.
                    new DeleteStrategyHandler(DeleteStrategyFromServer).BeginInvoke(_strategyId, null, null);
                }
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Runs on a worker thread, so it must not touch controls directly. It picks the message
        /// here and queues only the control updates onto the UI thread.
        /// </summary>
        private void DeleteStrategyFromServer(string strategyId)
        {
            try
            {
                IsSuccess = TickerChartLive.Services.BackTesting.cls_StrategyBackTesting_Operation.Instance.DeleteStrategyFromServer(strategyId);
                string sMessage;
                if (IsSuccess)
                {
                    sMessage = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1415024523 ^ 1415005379), 20);
                }
                else
                {
                    sMessage = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575643240), 19);
                }

                // The main form's BeginInvoke queues the update on the UI thread without waiting;
                // enabling OK here is what lets the user close the dialog.
                TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm.BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                    {
                        lblMessage.Text = sMessage;
                        btnOk.Enabled = true;
                    }));
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
                // An exception is treated like a failed delete: the same failure message is shown
                // and OK is still enabled, so the dialog can always be closed.
                IsSuccess = false;
                TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm.BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                    {
                        lblMessage.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575643240), 19);
                        btnOk.Enabled = true;
                    }));
            }
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                // DialogResult is set to OK whatever the delete outcome; callers must read
                // IsSuccess for the actual result.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                InstanceRunning = false;
                this.Close();
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Only closes started by the user are refused while OK is disabled; closes for other
        /// reasons, such as the application exiting, still go through.
        /// </summary>
        protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e)
        {
            // While the work runs the user cannot close the dialog, so the worker never touches disposed controls.
            if (_ownsInstanceFlag && e.CloseReason == System.Windows.Forms.CloseReason.UserClosing && !btnOk.Enabled)
                e.Cancel = true;
            base.OnFormClosing(e);
            // Checked after base.OnFormClosing because a FormClosing handler may also cancel. The
            // flag is released only when the form really closes, and only once, since
            // _ownsInstanceFlag is cleared with it.
            if (!e.Cancel && _ownsInstanceFlag)
            {
                _ownsInstanceFlag = false;
                InstanceRunning = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container created in InitializeComponent; the child controls are
            // released by the base form's own disposal.
            if (disposing && components is not null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Signature used to run DeleteStrategyFromServer asynchronously through delegate
        /// BeginInvoke.
        /// </summary>
        private delegate void DeleteStrategyHandler(string strategyId);

        /// <summary>
        /// Sets the client size and form name, then hooks Load, which holds the single-instance
        /// check and the delete start, so the delete never begins before the form is shown.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(605, 125);
            MaximumSize = new System.Drawing.Size(1920, 1080);
            Name = bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -51549640);
            Text = bv.ajj.tE1kD1vbB(1334791235 ^ 1334810779);
            ResumeLayout(false);
            Load += frm_DeleteBackTestingStrategy_Load;
        }
    }
}
