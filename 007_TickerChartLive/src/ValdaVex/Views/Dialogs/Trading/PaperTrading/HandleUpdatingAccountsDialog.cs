/*
 * Shows a fixed-size, always-on-top progress dialog that sends edits to a list of paper-trading
 * accounts to PaperTradingService and reports the outcome. The constructor builds the controls,
 * applies Arabic right-to-left direction and a mirrored layout, and sets the texts. The Shown
 * event then disables OK and starts UpdateAccounts. The update loop runs on a background thread
 * through a delegate BeginInvoke, and every progress change and the final ShowResult call are
 * posted back to the UI thread with Control.BeginInvoke. _isFirstTime lets the work start only on
 * the first showing, and pressing OK clears it so a later showing starts again.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common.ServerLogger;
using System.Drawing;
using FenvoVo.CustomControls;
using TickerChartLive.Services.Trading.PaperTrading;
using TickerChartLive_Properties;
using static Common.GlobalFlags;

#endregion

namespace TickerChartLive.Views.Dialogs.Trading.PaperTrading
{
    public class HandleUpdatingAccountsDialog : CustomDialogBox
    {

        #region Fields

        /// <summary>
        /// Set true when the update starts on Shown. While it is true, a further Load or Shown
        /// closes the dialog instead of starting over; the OK handler clears it.
        /// </summary>
        private bool _isFirstTime;
        /// <summary>
        /// Edited account data held until Shown. Each entry is matched to the stored account by its
        /// ID.
        /// </summary>
        private List<cls_PaperTradingAccountInfo> _newAccounts;
        private System.ComponentModel.IContainer components = null;

        #endregion



        #region CTOR

        /// <summary>
        /// The order matters here. InitializeComponent sets ClientSize before InitDesigner centres
        /// the OK button from Width, and the controls must exist before direction, text and the
        /// mirrored layout are applied.
        /// </summary>
        public HandleUpdatingAccountsDialog(List<cls_PaperTradingAccountInfo> newAccounts)

        {

            _newAccounts = newAccounts;

            InitializeComponent();
            InitDesigner();

            // With the close, maximise and minimise buttons hidden, OK is the only button the
            // dialog provides, and it is enabled only after ShowResult.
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

        #endregion

        #region UI Desgin

        #region Fields

        internal CustomLabel lblMessage;
        internal CustomProgressBar progressChange;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnOk;
        #endregion

        private void InitDesigner()
        {
            try
            {
                this.lblMessage = new CustomLabel();
                this.progressChange = new CustomProgressBar();
                this.btnOk = new FenvoVo.CustomControls.CustomButton.CustomButton();
                this.btnOk.Click += new EventHandler(this.btnOk_Click);
                base.SuspendLayout();
                this.lblMessage.BackColor = Color.Transparent;
                this.lblMessage.Location = new Point(0x39, 0x41);
                this.lblMessage.Name = "lblMessage";
                this.lblMessage.Size = new Size(0x207, 0x17);
                this.lblMessage.TabIndex = 1;
                this.lblMessage.NonResizableFont = true;
                this.progressChange.BackColor = Color.Transparent;
                this.progressChange.Location = new Point(0x39, 0x5b);
                this.progressChange.MaximumValue = 100;
                this.progressChange.MinimumValue = 0;
                this.progressChange.Name = "progressChange";
                this.progressChange.ProgressBarValue = 0;
                this.progressChange.RightToLeft = RightToLeft.No;
                this.progressChange.Size = new Size(460, 25);
                this.progressChange.TabIndex = 4;
                this.btnOk.Name = "btnOk";
                this.btnOk.Size = new Size(100, 0x16);
                // Centres the button horizontally using the form width already set by
                // InitializeComponent.
                this.btnOk.Location = new Point(base.Width / 2 - this.btnOk.Width / 2, 0xa2);
                this.btnOk.TabIndex = 5;
                this.btnOk.NonResizableFont = true;
                base.Controls.Add(this.btnOk);
                base.Controls.Add(this.progressChange);
                base.Controls.Add(this.lblMessage);
                base.ResumeLayout(false);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region Controls direction
        private void SetControlsDirection()
        {
            try
            {
                if (IsArabic)
                {
                    ShowIcon = true;

                    this.RightToLeft = RightToLeft.Yes;

                    lblMessage.RightToLeft = RightToLeft.Yes;
                    // Overrides the RightToLeft.No set on the progress bar in InitDesigner.
                    progressChange.RightToLeft = RightToLeft.Yes;
                    btnOk.RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region Set Controls Text
        private void SetControlsText()
        {
            try
            {
                this.Text = "HandleUpdatingAccountsTitle".ArabizingFormText();
                TitleText = "HandleUpdatingAccountTitle".ArabizingFormText();
                btnOk.Text = "OK".ArabizingFormText();
                // Left empty until UpdateAccounts sets the progress message.
                lblMessage.Text = "";
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region Update Design
        private void UpdateLayout()
        {
            try
            {
                if (IsArabic)
                {
                    foreach (Control ctrl in this.Controls)
                    {
                        // Mirrors each control's X position about the form width. For example, the
                        // progress bar at X 57 with width 460 on a form 600 wide moves to 600 -
                        // 460 - 57 = 83, keeping the same gap from the right edge that it had from
                        // the left.
                        ctrl.Location = new Point(this.Width - ctrl.Size.Width - ctrl.Location.X, ctrl.Location.Y);
                    }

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
                DialogResult = DialogResult.OK;
                // Cleared before closing so that showing this instance again runs the update again
                // rather than closing at once.
                _isFirstTime = false;
                this.Close();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void frm_HandleUpdatingAccounts_Load(object sender, EventArgs e)
        {
            try
            {
                // Closes during Load when an earlier showing started the update and OK was never
                // pressed.
                if(_isFirstTime)
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }


        private void frm_HandleUpdatingAccounts_Shown(object sender, EventArgs e)
        {
            try
            {
                if (_isFirstTime)
                {
                    this.Close();
                    return;
                }

                _isFirstTime = true;

                // Disabled until ShowResult runs, so OK cannot be used while the background loop
                // is still posting updates.
                btnOk.Enabled = false;

                UpdateAccounts();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }


        #endregion

        #region Functions
        private void UpdateAccounts()
        {
            progressChange.MinimumValue = 0;
            // Uses four progress units per account plus one. With two accounts the range is 0 to
            // 9: account 0 uses values 1, 3 and 4, account 1 uses 5, 7 and 8, and ShowResult fills
            // the final unit.
            progressChange.MaximumValue = 4 * _newAccounts.Count + 1;

            lblMessage.Text = "ProgressMessage".ArabizingFormText();

            progressChange.ProgressBarValue = 0;

            // Runs StartUpdatingAccounts asynchronously through the delegate, so the UI thread
            // returns at once and the service calls do not block the dialog.
            new StartUpdateAccountDelegatge(StartUpdatingAccounts).BeginInvoke(_newAccounts, null, null);

        }

        delegate void StartUpdateAccountDelegatge(List<cls_PaperTradingAccountInfo> newAccounts);

        /// <summary>
        /// Processes the accounts in order and stops at the first failed or null-response call,
        /// leaving later accounts unsent. response ends up holding the last call's result, which
        /// decides the message shown in ShowResult.
        /// </summary>
        private void StartUpdatingAccounts(List<cls_PaperTradingAccountInfo> newAccounts )
        {
            PaperTradingResponse response=null;

            try
            {
                for (int i = 0; i < newAccounts.Count; i++)
                {

                    var newAccountInfo = newAccounts[i];
                    // The current stored values, used so that name and commission are sent only
                    // when they differ.
                    var oldAccountInfo = PaperTradingService.Instance.Accounts.GetAccountInfo(newAccountInfo.ID);



                    if (newAccountInfo.Name != oldAccountInfo.Name)
                    {
                        //name
                        ServerLogger.Instance.LogAction(ServerLogMessageType.UpdateAccountName);
                        // Progress changes are posted to the UI thread because this method runs
                        // off it.
                        this.BeginInvoke(new MethodInvoker(()=> progressChange.ProgressBarValue = 4 * i+1));
                        response = PaperTradingService.Instance.UpdateAccountName(newAccountInfo.ID,newAccountInfo.Name);
                        if (response == null || !response.IsSuccess)
                        {
                            break;
                        }
                    }

                    if (newAccountInfo.Commission != oldAccountInfo.Commission)
                    {
                        //commission
                        ServerLogger.Instance.LogAction(ServerLogMessageType.UpdateAccountCommission);
                        this.BeginInvoke(new MethodInvoker(() => progressChange.ProgressBarValue = 4 * i + 3));
                        response = PaperTradingService.Instance.UpdateAccountCommission(newAccountInfo.ID,
                            newAccountInfo.Commission);
                        if (response == null || !response.IsSuccess)
                        {
                            break;
                        }
                    }


                    // Notifications are sent for every account the loop reaches, whether or not
                    // anything else changed.
                    this.BeginInvoke(new MethodInvoker(() => progressChange.ProgressBarValue = 4 * i +4));

                    response = PaperTradingService.Instance.UpdateAccountNotifications(newAccountInfo.ID,newAccountInfo.AlertMethods);

                    if (!response.IsSuccess)
                    {
                        //alert
                   
                        break;
                    }
                }


            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                // Replaces whatever result was held, so that ShowResult takes its error branch.
                response = new PaperTradingResponse(false, null, ErrorCode.NONE);
            }
            finally
            {
                // Posted from finally so the OK button is re-enabled even after an exception. If
                // the list is empty, response is still null; after an exception it is a failed
                // response; ShowResult takes the error branch for both.
                this.BeginInvoke(new ShowResultDeleagte(ShowResult), response);
            }

           
        }

        delegate void ShowResultDeleagte(PaperTradingResponse response);

        /// <summary>
        /// Runs on the UI thread. It shows an error text that PaperTradingService derives from the
        /// response, or the success text, then fills the bar and re-enables OK.
        /// </summary>
        private void ShowResult(PaperTradingResponse response)
        {
            try
            {
               if(response == null || !response.IsSuccess)
                {
                    lblMessage.Text = PaperTradingService.GetErrorMessageAccordingToErrorCode(response);

                }
                else
                {
                    //success message
                    lblMessage.Text = "AccountUpdateSuccessMessage".ArabizingFormText();
                }


                //update progress bar
                progressChange.ProgressBarValue = progressChange.MaximumValue;
                btnOk.Enabled = true;
            }
            catch(Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region Designer

        /// <summary>
        /// Disposes the designer container only on explicit disposal, then lets the base class
        /// release the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the client size that InitDesigner uses for centring, and hooks the Load and Shown
        /// handlers that guard and start the update.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(576, 196);
            this.Load += new EventHandler(this.frm_HandleUpdatingAccounts_Load);
            this.Shown += new EventHandler(this.frm_HandleUpdatingAccounts_Shown);
        }

        #endregion
    }
}
