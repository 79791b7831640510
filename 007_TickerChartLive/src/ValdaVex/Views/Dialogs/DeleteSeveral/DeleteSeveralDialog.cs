/*
 * Deletes a caller-supplied list of objects one at a time on a background thread while a small
 * dialog shows a status label, a progress bar and an Ok button. Subclasses supply the texts and
 * the per-item Delete, AfterDelete and progress-message logic. When the dialog is shown it claims
 * a static single-instance flag, disables Ok and starts StartDeleting through an asynchronous
 * delegate call. The worker posts UI updates back with Control.BeginInvoke and ends by posting
 * ShowResult, which enables Ok. Closing the form clears the flag only if this instance set it.
 */
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Common;
using Microsoft.VisualBasic;
using TickerChartLive.Services.TextTranslation;
using FenvoVo.CustomControls;

namespace TickerChartLive.Views.Dialogs.DeleteSeveral
{
    public abstract class DeleteSeveralDialog : CustomDialogBox
    {
        /// <summary>
        /// Static, so one flag is shared by every dialog derived from this class, not one per
        /// subclass.
        /// </summary>
        private static bool _instanceRunning;
        /// <summary>
        /// True only for the instance that set InstanceRunning, so a second dialog that closes
        /// itself in Load or Shown does not clear the flag of the dialog that is still deleting.
        /// </summary>
        private bool _ownsInstanceFlag;
        public static bool InstanceRunning
        {
            get { return _instanceRunning; }
            private set { _instanceRunning = value; }
        }

        /// <summary>
        /// Holds the caller's list reference. The worker thread and AfterDelete read it while the
        /// dialog is open.
        /// </summary>
        protected List<object> _lstToDelete;
        /// <summary>
        /// Matches ShowResult so it can be posted to the UI thread with its bool argument.
        /// </summary>
        private delegate void IsSuccessdelegate(bool isSuccess);
        #region Propeties

        /// <summary>
        /// Title is used for both Text and TitleText. PreparingForDeleteStatus is shown before the
        /// first item, and SuccessMessage or ErrorMessage is shown at the end.
        /// </summary>
        public abstract String Title { get; }
        public abstract String PreparingForDeleteStatus { get; }
        public abstract String SuccessMessage { get; }
        public abstract String ErrorMessage { get; }

        #endregion

        #region contructors and SetControls

        /// <summary>
        /// Matches StartDeleting so the delegate's BeginInvoke can run it on a thread-pool thread.
        /// </summary>
        private delegate void DeleteHandler(List<object> lstToDelete);

        /// <summary>
        /// DeleteSeveral obj
        /// </summary>
        /// <param name="lstToDelete">The objects we need to delete</param>
        protected DeleteSeveralDialog(List<object> lstToDelete)
        {
            _lstToDelete = new List<object>();
            _lstToDelete = lstToDelete;
            // InitializeComponent must come first because it creates components and hooks Load,
            // Shown and FormClosed. InitDesigner then creates the controls that the later setup
            // calls use. Title is read here from the base constructor, so a subclass override runs
            // before the subclass constructor body and must not depend on fields that body sets.
            InitializeComponent();
            InitDesigner();
            this.IsResizable = false;
            this.ShowCloseButton = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.ShowInTaskbar = true;
            this.TopMost = true;
            SetControlsDirection();
            SetControlsText();
            UpdateLayout();
        }

        /// <summary>
        /// Initialize all the controls
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                lbl_status = new CustomLabel();
                pbProgress = new CustomProgressBar();
                btnOk = new FenvoVo.CustomControls.CustomButton.CustomButton();
                this.btnOk.Click += this.btnOk_Click;
                this.SuspendLayout();
                // lbl_status
                this.lbl_status.BackColor = System.Drawing.Color.Transparent;
                this.lbl_status.Location = new System.Drawing.Point(57, 65);
                this.lbl_status.Name = "lbl_status";
                this.lbl_status.Size = new System.Drawing.Size(519, 23);
                this.lbl_status.TabIndex = 1;
                this.lbl_status.NonResizableFont = true;
                // pbProgress
                this.pbProgress.BackColor = System.Drawing.Color.Transparent;
                this.pbProgress.Location = new System.Drawing.Point(57, 91);
                this.pbProgress.MaximumValue = 100;
                this.pbProgress.MinimumValue = 0;
                this.pbProgress.Name = "pbProgress";
                this.pbProgress.ProgressBarValue = 0;
                this.pbProgress.RightToLeft = System.Windows.Forms.RightToLeft.No;
                this.pbProgress.Size = new System.Drawing.Size(460, 25);
                this.pbProgress.TabIndex = 4;
                // btnOk
                this.btnOk.Size = new System.Drawing.Size(100, 22);
                // Centers the button horizontally using the form width produced by the 575-pixel
                // ClientSize set in InitializeComponent.
                this.btnOk.Location = new System.Drawing.Point(this.Width / 2 - this.btnOk.Width / 2, 162);
                this.btnOk.Name = "btnOk";
                this.btnOk.TabIndex = 5;
                this.btnOk.NonResizableFont = true;
                this.Controls.Add(this.btnOk);
                this.Controls.Add(this.pbProgress);
                this.Controls.Add(this.lbl_status);
                this.ResumeLayout(false);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Handling Arabic or English Direction
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                // Only the Arabic case changes anything; otherwise the designer's left-to-right
                // settings stay.
                if (GlobalFlags.IsArabic)
                {
                    this.ShowIcon = true;
                    this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                    this.lbl_status.RightToLeft = RightToLeft.Yes;
                    this.pbProgress.RightToLeft = RightToLeft.Yes;
                    this.btnOk.RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Handling Arabic and English Text
        /// </summary>
        private void SetControlsText()
        {
            try
            {
                this.Text = Title;
                this.TitleText = Title;
                // The button caption comes from the translation service by control key rather than
                // being hard-coded.
                this.btnOk.Text = TcTextTranslation.ArabizingFormText("btnOk", 1);
                this.lbl_status.Text = "";
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Update layout, ex: move the controls in Arabic direction
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                    foreach (var control in this.Controls)
                    {
                        var c = (Control)control;
                        // Mirrors each control across the form: new X = Width - control width -
                        // old X. For a form 600 wide, the progress bar at X 57 with width 460
                        // moves to 600 - 460 - 57 = 83.
                        c.Location = new System.Drawing.Point(this.Width - c.Size.Width - c.Location.X, c.Location.Y);
                    }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region Events

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                // With the close button hidden, Ok is the usual way out. FormClosed still calls
                // ReleaseInstanceFlag afterwards, which clears the flag again.
                DeleteSeveralDialog.InstanceRunning = false;
                this.Close();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void frm_DeleteSeveral_Load(object sender, EventArgs e)
        {
            try
            {
                // Closes a second dialog early when another one is already deleting. Shown repeats
                // the check.
                if (DeleteSeveralDialog.InstanceRunning)
                    this.Close();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void frm_DeleteSeveral_Shown(object sender, EventArgs e)
        {
            try
            {
                if (DeleteSeveralDialog.InstanceRunning)
                {
                    this.Close();
                    return;
                }
                // The flag is set before deleting starts and cleared when this dialog closes; the
                // Ok button stays disabled until ShowResult runs.
                DeleteSeveralDialog.InstanceRunning = true;
                // Records ownership so that only this instance's FormClosed or failure path
                // releases the flag.
                _ownsInstanceFlag = true;
                this.btnOk.Enabled = false;
                DeleteSeveral();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                // If starting the deletion throws, the flag is freed so later dialogs can still
                // run.
                ReleaseInstanceFlag();
            }
        }

        private void frm_DeleteSeveral_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                ReleaseInstanceFlag();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void ReleaseInstanceFlag()
        {
            // A dialog that never claimed the flag leaves it untouched.
            if (_ownsInstanceFlag)
            {
                _ownsInstanceFlag = false;
                DeleteSeveralDialog.InstanceRunning = false;
            }
        }

        #endregion
        #region Functions

        private void DeleteSeveral()
        {
            this.lbl_status.Text = PreparingForDeleteStatus;

            this.pbProgress.MinimumValue = 0;
            // Count + 3 leaves room before and after the items. For 5 items the maximum is 8: the
            // bar starts at 1, moves through 2 to 6 during the items, and ShowResult sets it to 8.
            this.pbProgress.MaximumValue = _lstToDelete.Count + 3;
            this.pbProgress.ProgressBarValue = 1;
            DeleteHandler handler = this.StartDeleting;
            // Returns immediately with no callback, so the Shown handler finishes and the window
            // keeps repainting while StartDeleting runs on the pool thread.
            handler.BeginInvoke(this._lstToDelete, null, null);
            return;
        }

        /// <summary>
        /// Called on the worker thread. Returning false stops the loop and the remaining items are
        /// not attempted.
        /// </summary>
        protected abstract bool Delete(object obj);

        /// <summary>
        /// Called on the worker thread after the loop. It receives the final outcome, which can be
        /// false after a partial run.
        /// </summary>
        protected abstract void AfterDelete(bool isSuccess, List<object> lstToDelete);

        /// <summary>
        /// Called on the UI thread inside the posted status update.
        /// </summary>
        protected abstract String GetDeletingProgressMessage(object obj);

        #endregion

        private void StartDeleting(List<object> lstToDelete)
        {
            try
            {
                var isSuccess = true;
                int i = 0;
                // An empty list skips the loop, leaving isSuccess true, so AfterDelete and
                // ShowResult(true) still run.
                while (i < lstToDelete.Count)
                {

                    var obj = lstToDelete[i];
                    // Control.BeginInvoke posts the label and progress update to the UI thread
                    // without waiting, because controls must not be touched from this worker
                    // thread.
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        this.lbl_status.Text = this.GetDeletingProgressMessage(obj);
                        this.pbProgress.ProgressBarValue = i + 2;
                        this.Refresh();
                    }));

                    isSuccess = this.Delete(obj);
                    if (!isSuccess)
                        break;
                    i++;
                }


                this.AfterDelete(isSuccess, lstToDelete);

                IsSuccessdelegate s = this.ShowResult;
                // ShowResult updates controls, so it is posted to the UI thread rather than called
                // directly.
                this.BeginInvoke(s, new object[] { isSuccess });
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                IsSuccessdelegate s = this.ShowResult;
                // Any exception from Delete, AfterDelete or posting is reported as failure, so Ok
                // is still enabled and the user can close the dialog.
                this.BeginInvoke(s, new object[] { false });
            }
        }

        private void ShowResult(bool isSuccess)
        {
            try
            {
                if (isSuccess)
                    this.lbl_status.Text = this.SuccessMessage;
                else
                    this.lbl_status.Text = this.ErrorMessage;
                // Fills the bar on both success and failure so the final state always shows as
                // complete.
                this.pbProgress.ProgressBarValue = this.pbProgress.MaximumValue;
                // Ok was disabled in Shown and becomes usable only here, once deletion has
                // finished or failed.
                this.btnOk.Enabled = true;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }




        #region Controls

        protected override void Dispose(bool disposing)
        {
            // Disposes the container from InitializeComponent only on an explicit dispose, not
            // when called from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the components container, sets the 575x196 client area the layout math depends
        /// on, and wires the Load, Shown and FormClosed handlers that drive the single-instance
        /// flow.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(575, 196);
            this.Load += new System.EventHandler(this.frm_DeleteSeveral_Load);
            this.Shown += new System.EventHandler(this.frm_DeleteSeveral_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frm_DeleteSeveral_FormClosed);
        }

        private IContainer components;
        internal CustomLabel lbl_status;
        internal CustomProgressBar pbProgress;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnOk;

        #endregion
    }


}
