/*
 * Collects paper trading account details in a dialog, creates the account off the UI thread, then
 * switches the dialog to a confirmation view. On load, a lazily built create-account control goes
 * into the content panel. Create, by button or Enter, validates that control, copies its values
 * into an account info object and starts a background chain: add the account, enable popup alerts
 * for it, then refresh the account list. The chain stops at the first failure and hands its last
 * response back to the UI thread. Closing reports OK only once the confirmation view exists.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using TickerChartLive_Properties;
using TickerChartLive.Services.Trading.PaperTrading;
using TickerChartLive.Views.Controls.Trading.PaperTrading;
using TickerChartLive.Services.TextTranslation;
using CustomButton = FenvoVo.CustomControls.CustomButton;

namespace TickerChartLive.Views.Dialogs.Trading.PaperTrading
{
    public class PaperTradingCreateAccountDialog : CustomDialogBox
    {
        /// <summary>
        /// Backing fields for the two lazily created properties below. The Closing handler checks
        /// whether the message field is null to decide the dialog result.
        /// </summary>
        private PaperTradingCreateAccountControl _ucPaperTradingCreateAccountControl;
        private PaperTradingCreateAccountMessageControl _ucPaperTradingCreateAccountMessageControl;
        internal Panel pnlMainPanel;
        internal CustomLabel lblDescription;
        internal CustomHeadline hdlAccountInfo;
        internal Panel pnlContentPanel;
        internal CustomButton.CustomButton btnCreate;
        internal CustomButton.CustomButton btnFinish;
        internal CustomButton.CustomButton btnCancel;
        internal CustomLoadingPanel ucLoadingPanel;
        private IContainer components;

        /// <summary>
        /// Lets ConfirmToAddAccount run on a thread-pool thread through the delegate's asynchronous
        /// BeginInvoke.
        /// </summary>
        private delegate void AddTradingAccountMethodInvoker(cls_PaperTradingAccountInfo accountInfo);

        /// <summary>
        /// Lets the background result be marshaled back to the dialog's UI thread with
        /// Control.BeginInvoke.
        /// </summary>
        private delegate void AddTradingAccountResponseMethodInvoker(PaperTradingResponse response);

        /// <summary>
        /// Builds the control on first access and returns the cached instance afterwards, so every
        /// caller shares one form. It stays undocked at the content panel's origin, and its own
        /// header is hidden.
        /// </summary>
        private PaperTradingCreateAccountControl ucPaperTradingCreateAccountControl
        {
            get
            {
                if (_ucPaperTradingCreateAccountControl != null)
                {
                    return _ucPaperTradingCreateAccountControl;
                }

                _ucPaperTradingCreateAccountControl = new PaperTradingCreateAccountControl(true);
                _ucPaperTradingCreateAccountControl.Dock = DockStyle.None;
                _ucPaperTradingCreateAccountControl.Location = new Point(0, 0);
                _ucPaperTradingCreateAccountControl.lblHeader.Visible = false;

                return _ucPaperTradingCreateAccountControl;
            }
        }

        /// <summary>
        /// Built only on the success path. Because the instance is cached, the link-click handler
        /// is subscribed only once.
        /// </summary>
        private PaperTradingCreateAccountMessageControl ucPaperTradingCreateAccountMessageControl
        {
            get
            {
                if (_ucPaperTradingCreateAccountMessageControl != null)
                {
                    return _ucPaperTradingCreateAccountMessageControl;
                }

                _ucPaperTradingCreateAccountMessageControl = new PaperTradingCreateAccountMessageControl();
                _ucPaperTradingCreateAccountMessageControl.Dock = DockStyle.Fill;
                _ucPaperTradingCreateAccountMessageControl.BackColor = Color.Transparent;
                _ucPaperTradingCreateAccountMessageControl.LinkedLabelClicked += PaperTradingCreateAccountMessageOnLinkedLabelClicked;

                return _ucPaperTradingCreateAccountMessageControl;
            }
        }

        public PaperTradingCreateAccountDialog()
        {
            InitializeComponent();

            // Later assignments override earlier ones. ShowInTaskbar ends up false because it is
            // set again below.
            ShowInTaskbar = true;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            WindowState = FormWindowState.Normal;
            IsResizable = false;
            ControlBox = false;
            ShowMinButton = false;
            ShowMaxButton = false;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ShowIcon = false;
            KeyPreview = true;

            // InitDesigner must run before SetCtrlText and UpdateLayout, because both of them use
            // the controls it creates.
            InitDesigner();
            SetCtrlText();
            UpdateLayout();
        }

        private void InitDesigner()
        {
            pnlMainPanel = new Panel();
            lblDescription = new CustomLabel();
            hdlAccountInfo = new CustomHeadline();
            pnlContentPanel = new Panel();
            btnCreate = new CustomButton.CustomButton();
            btnFinish = new CustomButton.CustomButton();
            btnCancel = new CustomButton.CustomButton();
            ucLoadingPanel = new CustomLoadingPanel();

            pnlMainPanel.BackColor = Color.Transparent;
            pnlMainPanel.Location = new Point(10, 40);
            pnlMainPanel.Size = new Size(400, 280);
            pnlMainPanel.BorderStyle = BorderStyle.None;

            lblDescription.AutoSize = false;
            lblDescription.BackColor = Color.Transparent;
            lblDescription.Location = new Point(10, 10);
            lblDescription.Name = "";
            lblDescription.Size = new Size(400, 40);
            lblDescription.TabIndex = 0;
            lblDescription.NonResizableFont = true;
            lblDescription.BorderStyle = BorderStyle.None;
            lblDescription.TextAlign = ContentAlignment.MiddleLeft;

            hdlAccountInfo.AutoSize = false;
            hdlAccountInfo.BackColor = Color.Transparent;
            hdlAccountInfo.Location = new Point(10, 75);
            hdlAccountInfo.Name = "";
            hdlAccountInfo.Size = new Size(380, 20);
            hdlAccountInfo.TabIndex = 0;
            hdlAccountInfo.NonResizableFont = true;
            hdlAccountInfo.BorderStyle = BorderStyle.None;

            pnlContentPanel.BackColor = Color.Transparent;
            pnlContentPanel.Location = new Point(10, 100);
            pnlContentPanel.Size = new Size(400, 200);
            pnlContentPanel.BorderStyle = BorderStyle.None;

            btnCreate.Location = new Point(250, 355);
            btnCreate.Name = "";
            btnCreate.Size = new Size(75, 26);
            btnCreate.TabIndex = 6;
            btnCreate.NonResizableFont = true;
            btnCreate.Click += btnCreateOnClick;

            btnFinish.Location = new Point(330, 355);
            btnFinish.Name = "";
            btnFinish.Size = new Size(75, 26);
            btnFinish.TabIndex = 7;
            btnFinish.NonResizableFont = true;
            btnFinish.Click += btnFinishOnClick;

            // Cancel and Finish share one position. They never show together: Load hides Finish,
            // and a successful create hides Cancel and shows Finish.
            btnCancel.Location = new Point(330, 355);
            btnCancel.Name = "";
            btnCancel.Size = new Size(75, 26);
            btnCancel.TabIndex = 7;
            btnCancel.NonResizableFont = true;
            btnCancel.Click += btnCancelOnClick;

            // Fills pnlMainPanel so that the loading image covers the form area during the
            // background request.
            ucLoadingPanel.Location = new Point(0, 0);
            ucLoadingPanel.Dock = DockStyle.Fill;

            pnlMainPanel.Controls.Add(lblDescription);
            pnlMainPanel.Controls.Add(hdlAccountInfo);
            pnlMainPanel.Controls.Add(pnlContentPanel);
            // Each child is placed inside pnlMainPanel, so a successful create can swap out the
            // whole area with a single Controls.Clear.
            pnlMainPanel.Controls.Add(ucLoadingPanel);

            Controls.Add(pnlMainPanel);
            Controls.Add(btnCreate);
            Controls.Add(btnCancel);
            Controls.Add(btnFinish);

            Load += frm_PaperTradingCreateAccount_Load;
            Closing += frm_PaperTradingCreateAccount_Closing;
            KeyDown += frm_PaperTradingCreateAccount_KeyDown;
        }

        private void SetCtrlText()
        {
            TitleText = TcTextTranslation.ArabizingFormText("", 0);
            btnCreate.Text = TcTextTranslation.ArabizingFormText("", 2);
            btnCancel.Text = TcTextTranslation.ArabizingFormText("", 3);
            btnFinish.Text = TcTextTranslation.ArabizingFormText("", 16);
            lblDescription.Text = TcTextTranslation.ArabizingFormText("", 30);
            hdlAccountInfo.HeadlineText = TcTextTranslation.ArabizingFormText("", 31);
        }

        /// <summary>
        /// Runs only for the Arabic interface. It switches the form to right-to-left and mirrors
        /// the listed controls, including all three buttons.
        /// </summary>
        public void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            RightToLeft = RightToLeft.Yes;
            ControlMirroringUtils.MirrorControls(new Control[] { pnlMainPanel, lblDescription, hdlAccountInfo, pnlContentPanel, ucLoadingPanel, btnCreate, btnCancel, btnFinish }, false, false);
        }

        public void frm_PaperTradingCreateAccount_Load(object sender, EventArgs e)
        {
            //Adding Create Content Panel to Content Panel
            pnlContentPanel.Controls.Add(ucPaperTradingCreateAccountControl);

            btnFinish.Visible = false;
        }

        private void frm_PaperTradingCreateAccount_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter submits only while Create is visible and enabled. Create is disabled during a
            // request and hidden after success, which blocks duplicate submissions.
            if (e.KeyCode == Keys.Return && btnCreate.Visible && btnCreate.Enabled)
            {
                btnCreateOnClick(sender, e);
            }
        }

        private void PaperTradingCreateAccountMessageOnLinkedLabelClicked(object sender, EventArgs eventArgs)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.PaperTradingWhatsNextButton);

            // Queues the portfolio screen on the main form's message loop instead of opening it
            // here. Close then runs right away, and the screen opens once the main form processes
            // the queued call.
            Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate
                                                                                            {
                                                                                                PaperTradingService.Instance.OpenMyPortfolioWithManualPortfolioControlScreen();
                                                                                            });

            Close();
        }

        private void btnCreateOnClick(object sender, EventArgs eventArgs)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.PaperTradingCreateAccountButton);

            //Validate all inputs
            if (!_ucPaperTradingCreateAccountControl.IsValid())
            {
                return;
            }

            var accountInfo = new cls_PaperTradingAccountInfo();

            _ucPaperTradingCreateAccountControl.GetProperties(accountInfo);

            AddTradingAccount(accountInfo);
        }


        private void AddTradingAccount(cls_PaperTradingAccountInfo accountInfo)
        {
            // Shows the loading image and disables Create before starting the work, so the user
            // cannot start a second request while this one runs.
            ucLoadingPanel.ShowLoadingImage();

            btnCreate.Enabled = false;
            new AddTradingAccountMethodInvoker(ConfirmToAddAccount).BeginInvoke(accountInfo, null, null);
        }


        /// <summary>
        /// Runs on a background thread, so it must not touch controls directly. Each step runs only
        /// if the step before it succeeded, and the response handed back is either the final
        /// success or the first failure. Example: if the add succeeds but the notification update
        /// fails, the refresh is skipped and the update's failure is shown.
        /// </summary>
        private void ConfirmToAddAccount(cls_PaperTradingAccountInfo accountInfo)
        {
            var response = PaperTradingService.Instance.AddTradingAccount(accountInfo);

            if (response.IsSuccess)
            {
                var newAlert = new clsAlertMethods
                                {
                                    Application_Method = new clsAlertMethodParam_APP
                                                            {
                                                                ShowPopUp = true
                                                            }
                                };

                // The add call's Result is converted to a string and used as the account
                // identifier for the popup alert settings.
                response = PaperTradingService.Instance.UpdateAccountNotifications(ConversionUtils.ToString(response.Result), newAlert);
            }

            if (response.IsSuccess)
            {
                response = PaperTradingService.Instance.RefreshAccounts(true);
            }

            // If the handle was never created or has been destroyed, Control.BeginInvoke would
            // throw. The result is therefore dropped when the dialog is gone.
            if (!this.IsHandleCreated)
            {
                return;
            }

            this.BeginInvoke(new AddTradingAccountResponseMethodInvoker(AddTradingAccountResponse), response);
        }


        /// <summary>
        /// Runs on the UI thread. It always hides the loading image first, whatever the outcome.
        /// </summary>
        private void AddTradingAccountResponse(PaperTradingResponse response)
        {
            ucLoadingPanel.HideLoadingImage();

            if (response.IsSuccess)
            {
                // Removes the description, headline, content panel and loading panel, leaving only
                // the confirmation message control inside the main panel.
                pnlMainPanel.Controls.Clear();

                pnlMainPanel.Controls.Add(ucPaperTradingCreateAccountMessageControl);

                btnCreate.Visible = false;
                btnCancel.Visible = false;
                btnFinish.Visible = true;

                return;
            }

            // On failure the form stays as it was, so the user can correct the input and press
            // Create again.
            PaperTradingService.Instance.ShowErrorMessage(this, response);
            btnCreate.Enabled = true;
        }


        private void btnCancelOnClick(object sender, EventArgs eventArgs)
        {
            Close();
        }

        private void btnFinishOnClick(object sender, EventArgs eventArgs)
        {
            Close();
        }

        /// <summary>
        /// A non-null message control means a create succeeded. This holds whether the dialog
        /// closes through Finish, the link or any other path.
        /// </summary>
        private void frm_PaperTradingCreateAccount_Closing(object sender, CancelEventArgs e)
        {
            if (_ucPaperTradingCreateAccountMessageControl != null)
            {
                DialogResult = DialogResult.OK;
                return;
            }

            DialogResult = DialogResult.Cancel;
        }


        /// <summary>
        /// Disposes the container created in InitializeComponent before letting the base form
        /// release its own resources.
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
        /// Fixes the client area at 420 by 390. That leaves room for the buttons at y 355, which
        /// are 26 high and end at 381.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.ClientSize = new System.Drawing.Size(420, 390);
        }

    }
}
