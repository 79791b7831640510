/*
 * A modal dialog that moves cash from one account to another. When the dialog is shown, it
 * disables its buttons, shows a loading panel and asks LorriLixService for the source and
 * destination account lists. The callback stores these lists in accountsData and fills the "from"
 * combo. Selecting a source shows that account's details and refills the "to" combo without the
 * source. Confirm checks that a destination exists and that the amount is positive, asks a yes/no
 * question, then sends a request built from the service's user info and the two selected account
 * objects. On success the callback shows the returned reference number and closes with OK, and
 * both callbacks do nothing once the window has no handle or is disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Loaders.Trading.LorriLix;
using TickerChartLive.Services.Trading.LorriLix;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.Trading.LorriLix;

namespace TickerChartLive.Views.Dialogs.Trading.LorriLix
{
    public class LorriLixCashTransferBetweenAccountsDialog : CustomDialogBox
    {
        private CustomLoadingPanel loadingPanel;
        private CustomLabel lblFromAccount;
        private CustomComboBox cmboFromAccount;
        private LorriLixTransferedAccountDetailsControl fromAccountDetails;
        private CustomLabel lblToAccount;
        private CustomComboBox cmboToAccount;
        private LorriLixTransferedAccountDetailsControl toAccountDetails;
        private CustomLabel lblAmount;
        private CustomNumericUpDown updAmount;
        private CustomButton btnConfirm;
        private CustomButton btnCancel;

        /// <summary>
        /// Null until GetTransferedAccounts_CallBack gets a valid response. The combo handlers and
        /// Confirm read it, so they depend on the combos being filled only after it is assigned.
        /// </summary>
        private LorriLixAccountsData accountsData;

        private IContainer components;

        #region CTOR
        public LorriLixCashTransferBetweenAccountsDialog()
        {
            //
            // All 
            // 
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            StartPosition = FormStartPosition.CenterParent;
            //
            // InitDesigner 
            // 
            InitializeComponent();
            // InitializeComponent must run first because it sets ClientSize. InitDesigner sizes
            // the loading panel from Width and ClientRectangle and places the buttons from Width
            // and Bottom, so those values must already reflect the 410x380 client area.
            InitDesigner();
            // Texts are set after the controls exist, and the Arabic mirroring runs last so it
            // moves controls that already have their final positions and sizes.
            SetControlsText();
            UpdateLayout();
            //
            // Events 
            // 
            Shown += LorriLixCashTransferBetweenAccountsDialog_Shown;
        }

        /// <summary>
        /// init designer
        /// </summary>
        private void InitDesigner()
        {
            // Paired with ResumeLayout(false) and PerformLayout at the end, so the form lays out
            // once after every control is created and added.
            SuspendLayout();
            //
            // loadingPanel 
            // 
            loadingPanel = new CustomLoadingPanel
                               {
                                   Location = new Point(Left, Top + 40),
                                   Size = new Size(Width, ClientRectangle.Height - 80)
                               };
            //
            //lblFromAccount 
            //
            lblFromAccount = new CustomLabel
            {
                BackColor = Color.Transparent,
                Location = new Point(25, 50),
                Size = new Size(100, 21),
                NonResizableFont = true,
            };
            //
            // cmboFromAccount
            //
            cmboFromAccount = new CustomComboBox(null)
            {
                BackColor = Color.Transparent,
                Location = new Point(lblFromAccount.Right, lblFromAccount.Top - 2),
                Size = new Size(240, 23),
                NonResizableFont = true,
                AlwaysRenderTextLeftToRight = true,
            };
            // This handler also fires when FillAvailableTransferedFromAccounts sets SelectedIndex
            // to 0, which chains into refilling the destination combo.
            cmboFromAccount.ComboBox_SelectedIndexChanged += CmboFromAccount_SelectedIndexChanged;
            //
            // fromAccountDetails
            //
            fromAccountDetails = new LorriLixTransferedAccountDetailsControl
            {
                BackColor = Color.Transparent,
                Location = new Point(lblFromAccount.Left, cmboFromAccount.Bottom),
                Size = new Size(400, 120),
            };
            //
            // lblToAccount
            //
            lblToAccount = new CustomLabel
            {
                BackColor = Color.Transparent,
                Location = new Point(lblFromAccount.Left, fromAccountDetails.Bottom + 5),
                Size = new Size(100, 21),
                NonResizableFont = true,
            };
            //
            // cmboToAccount
            //
            cmboToAccount = new CustomComboBox(null)
            {
                BackColor = Color.Transparent,
                Location = new Point(lblToAccount.Right, lblToAccount.Top - 2),
                Size = new Size(240, 23),
                NonResizableFont = true,
                AlwaysRenderTextLeftToRight = true,
            };
            // Fires when FillAvailableTransferedToAccounts selects its first item, so the
            // destination details follow each refill of the list.
            cmboToAccount.ComboBox_SelectedIndexChanged += CmboToAccount_SelectedIndexChanged;
            //
            // toAccountDetails
            //
            toAccountDetails = new LorriLixTransferedAccountDetailsControl
            {
                BackColor = Color.Transparent,
                Location = new Point(lblToAccount.Left, cmboToAccount.Bottom),
                Size = new Size(400, 60),
                ShowAvailableCashOnly = true
            };
            //
            // lblAmount
            //
            lblAmount = new CustomLabel
            {
                BackColor = Color.Transparent,
                Location = new Point(lblFromAccount.Left, toAccountDetails.Bottom + 10),
                Size = new Size(80, 21),
                NonResizableFont = true,
            };
            //
            // updAmount
            //
            updAmount = new CustomNumericUpDown
            {
                BackColor = Color.Transparent,
                Location = new Point(cmboToAccount.Left, lblAmount.Top - 2),
                Size = new Size(240, 23),
                MinValue = 0m,
                DecimalPlaces = 2,
                NumValue = 0m,
                MaxValue = int.MaxValue
            };
            //
            // btnCancel
            //
            btnCancel = new CustomButton
                            {
                                NonResizableFont = true,
                                Size = new Size(75, 22),
                            };
            // Cancel is placed first, 10 px in from the form's right edge and 35 px above Bottom,
            // because Confirm's position is computed from Cancel's Left and Top.
            btnCancel.Location = new Point(Width - btnCancel.Width - 10, Bottom - 35);
            btnCancel.Click += BtnCancel_Click;
            //
            // btnConfirm
            //
            btnConfirm = new CustomButton
                             {
                                 NonResizableFont = true,
                                 Size = new Size(75, 22),
                             };
            // Confirm sits 15 px left of Cancel on the same row. For example, if Width were 410,
            // Cancel's Left would be 410-75-10 = 325 and Confirm's Left would be 325-75-15 = 235.
            btnConfirm.Location = new Point(btnCancel.Left - btnConfirm.Width - 15, btnCancel.Top);
            btnConfirm.Click += BtnConfirm_Click;
            //
            // LorriLixCashTransferBetweenAccountsDialog
            //
            Controls.Add(lblFromAccount);
            Controls.Add(cmboFromAccount);
            Controls.Add(fromAccountDetails);
            Controls.Add(lblToAccount);
            Controls.Add(cmboToAccount);
            Controls.Add(toAccountDetails);
            Controls.Add(lblAmount);
            Controls.Add(updAmount);
            Controls.Add(btnConfirm);
            Controls.Add(btnCancel);
            // Loading needs to be added at the end
            Controls.Add(loadingPanel);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// set controls text
        /// </summary>
        private void SetControlsText()
        {
            // Each caption comes from a CyneRaCapitalPool entry passed through
            // TcTextTranslation.ArabizingFormText together with its own integer argument.
            TitleText = TcTextTranslation.ArabizingFormText(CyneRaCapitalPool.TransferCashBetweenAccountsDialogTitle, 0);
            lblFromAccount.Text = TcTextTranslation.ArabizingFormText(CyneRaCapitalPool.FromAccount, 1);
            lblToAccount.Text = TcTextTranslation.ArabizingFormText(CyneRaCapitalPool.ToAccount, 3);
            lblAmount.Text = TcTextTranslation.ArabizingFormText(CyneRaCapitalPool.LblAmount, 5);
            btnConfirm.Text = TcTextTranslation.ArabizingFormText(CyneRaCapitalPool.Confirm, 7);
            btnCancel.Text = TcTextTranslation.ArabizingFormText(CyneRaCapitalPool.Cancel, 8);
        }

        /// <summary>
        /// update layout
        /// </summary>
        private void UpdateLayout()
        {
            // Right-to-left layout is applied only when GlobalFlags.IsArabic is set; otherwise the
            // left-to-right positions from InitDesigner stay as they are.
            if (!GlobalFlags.IsArabic)
            {
                return;
            }
            
            RightToLeft = RightToLeft.Yes;
            // The form is switched to RightToLeft and each listed control is passed to
            // MirrorControls, including the loading panel, so they all share the mirrored layout.
            ControlMirroringUtils.MirrorControls(new Control[]
                                                 {
                                                     lblFromAccount,
                                                     cmboFromAccount,
                                                     lblToAccount,
                                                     fromAccountDetails,
                                                     toAccountDetails,
                                                     cmboToAccount,
                                                     lblAmount,
                                                     updAmount,
                                                     btnConfirm,
                                                     btnCancel,
                                                     loadingPanel
                                                 }, false, false);
        }
        #endregion

        #region Events Handlers
        private void LorriLixCashTransferBetweenAccountsDialog_Shown(object sender,EventArgs e)
        {
            try
            {
                // The account lists are requested only once the form is shown, so the loading
                // panel is visible while the request is outstanding.
                loadingPanel.ShowLoadingImage();

                // Both buttons stay disabled until the account lists arrive, so the user cannot
                // confirm with empty combos or cancel mid-request. On a valid response the
                // callback re-enables them, and on an invalid one it closes the dialog.
                btnConfirm.Enabled = btnCancel.Enabled = false;

                // The callback can arrive after the dialog has closed, which is why
                // GetTransferedAccounts_CallBack checks IsHandleCreated and IsDisposed before
                // touching controls.
                LorriLixService.Instance.GetTransferedAccounts(GetTransferedAccounts_CallBack);
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        private void CmboToAccount_SelectedIndexChanged(object sender,EventArgs e)
        {
            string selectedAccountNumber = ((ExtendedComboBoxItem)cmboToAccount.SelectedItem).ItemValue;

            // The destination's details are looked up by account number in TransferedToAccounts.
            // FirstOrDefault returns the first match when numbers repeat and null when none
            // matches, and that result is passed straight to SetAccountsDetails.
            LorriLixAccountInfo selectedAccount = accountsData.TransferedToAccounts.
                                                                      Where(curAccount => curAccount.AccountNumber == selectedAccountNumber).
                                                                      FirstOrDefault();

            toAccountDetails.SetAccountsDetails(selectedAccount);
        }
        private void CmboFromAccount_SelectedIndexChanged(object sender,EventArgs e)
        {
            string selectedAccountNumber = ((ExtendedComboBoxItem)cmboFromAccount.SelectedItem).ItemValue;

            // The same lookup is done against TransferedFromAccounts for the source combo.
            LorriLixAccountInfo selectedAccount = accountsData.TransferedFromAccounts.
                                                                      Where(curAccount => curAccount.AccountNumber == selectedAccountNumber).
                                                                      FirstOrDefault();

            // After the details are shown, the destination list is rebuilt so that the newly
            // chosen source can never be picked as its own destination.
            fromAccountDetails.SetAccountsDetails(selectedAccount);
            
            //update available transferedToAccoutns
            FillAvailableTransferedToAccounts();
        }


        private void BtnConfirm_Click(object sender,EventArgs eventArgs)
        {
            try
            {
                // The destination list is empty when there are no destination accounts, or when
                // the only one has the same number as the selected source and was filtered out.
                if (cmboToAccount.Items.Count==0)
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(CyneRaCapitalPool.Error, 0), "", TcTextTranslation.ArabizingFormText(CyneRaCapitalPool.NoTransferedAccounts, 13)), this);
                    return;
                }

                //validate amount
                double amount = (double) updAmount.NumValue;
                // NumValue is a decimal converted to double. With MinValue at 0, this check
                // rejects 0.00, while 0.01 passes.
                if (amount<=0)
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(CyneRaCapitalPool.Error, 0), "", TcTextTranslation.ArabizingFormText(CyneRaCapitalPool.AmountMustBeGreatherThanZero, 15)), this);
                    return;
                }

                // ItemValue holds the account number, because both fill methods build each item
                // with AccountNumber as both text and value.
                string fromAccountNumber = ((ExtendedComboBoxItem)cmboFromAccount.SelectedItem).ItemValue;
                string toAccountNumber = ((ExtendedComboBoxItem)cmboToAccount.SelectedItem).ItemValue;

                //validate confirm
                string confirmMessage = string.Format(TcTextTranslation.ArabizingFormText(CyneRaCapitalPool.ConfirmCashTransferMessage, 9), amount, fromAccountNumber, toAccountNumber);

                // The amount and the source and destination account numbers are passed as format
                // arguments in that order. Any answer other than Yes leaves the dialog open and
                // unchanged.
                if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText(CyneRaCapitalPool.PleaseConfirm, 0), "", confirmMessage), this, true) != DialogResult.Yes)
                {
                    return;
                }


                // The loading panel and disabled buttons block a second submission until
                // TransferCash_CallBack runs.
                loadingPanel.ShowLoadingImage();

                btnConfirm.Enabled = btnCancel.Enabled = false;


                // The customer number, customer ID and user ID in the request are read from the
                // service's current user info.
                LorriLixUserInfo lorriLixUserInfo = LorriLixService.Instance.LorriLixUserInfo;

                // The remaining reference, IPO, transfer-type and Gtn fields are sent as empty
                // strings. FromAccount and ToAccount are the full account objects, found again by
                // number with FirstOrDefault, so either is null if no account matches.
                LorriLixTransferCashRequestInfo transferCashRequest=new LorriLixTransferCashRequestInfo
                                                                               {
                                                                                    CustomerNumber = lorriLixUserInfo.CustomerNumber, 
                                                                                    CustomerId = lorriLixUserInfo.CustomerID, 
                                                                                    UserId = lorriLixUserInfo.UserID, 
                                                                                    Amount = amount,
                                                                                    Channel = CyneRaCapitalPool.KernelChannel,
                                                                                    RefrenceNumber = "",
                                                                                    IPORefrenceNumber = "",
                                                                                    IPOSymbol = "",
                                                                                    TransferType = "",
                                                                                    GtnCashAccount = "",
                                                                                    GtnPortfolio = "",
                                                                                    FromAccount = accountsData.TransferedFromAccounts.Where(curAccount => curAccount.AccountNumber == fromAccountNumber).FirstOrDefault(),
                                                                                    ToAccount = accountsData.TransferedToAccounts.Where(curAccount => curAccount.AccountNumber == toAccountNumber).FirstOrDefault()
                                                                               };


                // The request runs asynchronously; its result is handled only in
                // TransferCash_CallBack.
                LorriLixService.Instance.TransferCash(transferCashRequest,TransferCash_CallBack);
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }
        private void BtnCancel_Click(object sender,EventArgs eventArgs)
        {
            // Cancel closes the dialog with DialogResult.Cancel, so the caller can tell it apart
            // from a completed transfer, which closes with OK.
            DialogResult = DialogResult.Cancel;
            Close();
        }


        private void GetTransferedAccounts_CallBack(LorriLixResponse response)
        {
            // This guard stops the callback from touching controls on a window that has no handle
            // yet or has already been disposed.
            if (!IsHandleCreated || IsDisposed)
            {
                return;
            }

            loadingPanel.HideLoadingImage();

            // When ValidateResponse returns false, the dialog cannot work without account lists,
            // so it closes with Cancel instead of staying open with disabled buttons.
            if (!LorriLixService.Instance.ValidateResponse(response, this, true))
            {
                DialogResult = DialogResult.Cancel;
                Close();

                return;
            }
            
            btnConfirm.Enabled = btnCancel.Enabled = true;

            // accountsData must be assigned before the combo is filled, because selecting the
            // first item runs the handlers that search these lists.
            accountsData = (LorriLixAccountsData)response.Result;

            //fill available transfered from accounts
            FillAvailableTransferedFromAccounts();
        }

        private void TransferCash_CallBack(LorriLixResponse response)
        {
            if (!IsHandleCreated || IsDisposed)
            {
                return;
            }

            loadingPanel.HideLoadingImage();

            // The buttons are re-enabled before the response is checked, so after a failed
            // transfer the user can change the inputs and try again.
            btnConfirm.Enabled = btnCancel.Enabled = true;

            if (!LorriLixService.Instance.ValidateResponse(response, this, true))
            {
                return;
            }

            // The response result is converted to a string and used as the reference number in the
            // success message.
            string refrenceNumber =ConversionUtils.ToString(response.Result) ;

            MessageBoxService.ShowMessageBox(new SuccessMessageBoxParams(TcTextTranslation.ArabizingFormText(CyneRaCapitalPool.Success, 0), "", 
                                                                         string.Format(TcTextTranslation.ArabizingFormText(CyneRaCapitalPool.TransferCashSuccessMsg, 14),refrenceNumber)), this);

            // The dialog closes with OK only after the success message has been shown.
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion

        #region Methods
        private void FillAvailableTransferedFromAccounts()
        {
            // Clearing first keeps repeated fills from adding duplicate entries. An account number
            // that appears twice in the data still gets two items.
            cmboFromAccount.Items.Clear();

            foreach (LorriLixAccountInfo transferedFromAccount in accountsData.TransferedFromAccounts)
            {
                cmboFromAccount.Items.Add(new ExtendedComboBoxItem(transferedFromAccount.AccountNumber ,transferedFromAccount.AccountNumber));
            }

            // Selecting index 0 picks the first source and fires
            // CmboFromAccount_SelectedIndexChanged, which fills the destination list in turn.
            cmboFromAccount.SelectedIndex = 0;
        }
        private void FillAvailableTransferedToAccounts()
        {
            // The source is read before the destination combo is cleared, and it is used to filter
            // that source out of the new list.
            string selectedFromAccountNumber = ((ExtendedComboBoxItem)this.cmboFromAccount.SelectedItem).ItemValue;

            cmboToAccount.Items.Clear();

            foreach (LorriLixAccountInfo transferedToAccount in accountsData.TransferedToAccounts)
            {
                // This is an exact string comparison of account numbers, so only a destination
                // with exactly the same number as the source is skipped.
                if (transferedToAccount.AccountNumber==selectedFromAccountNumber)
                {
                    continue;
                }

                cmboToAccount.Items.Add(new ExtendedComboBoxItem(transferedToAccount.AccountNumber ,transferedToAccount.AccountNumber));
            }

            // The first remaining destination is selected, which updates toAccountDetails through
            // its change handler.
            cmboToAccount.SelectedIndex = 0;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose; the base class then releases the
            // form and the controls it contains.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoScaleMode.None keeps the fixed pixel sizes and positions used in InitDesigner from
        /// being rescaled.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(410, 380);
        }
    }
}
