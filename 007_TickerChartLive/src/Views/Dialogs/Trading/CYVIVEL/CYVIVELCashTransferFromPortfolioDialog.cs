/*
 * Provides a dialog for moving cash out of a chosen portfolio: the user picks a portfolio, sees
 * its bank account, currency and amount available for cash-out, enters an amount and confirms. The
 * constructor builds the controls in code, switches to right-to-left and mirrors the layout when
 * the Arabic flag is set, applies translated texts and fills the portfolio list. Choosing a
 * portfolio loads its info from CYVIVELService and sets the amount bounds. On OK, after a Yes/No
 * confirmation, the service call runs on a thread-pool thread through a delegate's BeginInvoke.
 * The response is then marshalled back to the UI thread with Control.BeginInvoke, where a failure
 * unlocks the dialog and a success shows a message and closes it with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Loaders.Trading.CYVIVEL;
using TickerChartLive.Services.Trading.CYVIVEL;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.Trading.CYVIVEL
{
    public class CYVIVELCashTransferFromPortfolioDialog : CustomDialogBox
    {
        #region Controls

        private CustomLabel lblCurrency;
        private CustomComboBox cmboPortfolio;
        private CustomLabel lblAvailableForTransfer;
        private CustomLabel lblAvailableForTransferValue;
        private CustomLabel lblAmount;
        private CustomNumericUpDown numAmount;
        private CustomLabel lblBaseAccount;
        private CustomLabel lblBaseAccountValue;
        private CustomLabel lblMessage;
        private CustomButton btnOK;
        private CustomButton btnCancel;
        private CustomLoadingPanel pnlLoadingPanel;
        private IContainer components;
        
        #endregion

        #region Initializing

        /// <summary>
        /// The order matters: InitializeComponent sets the 570x250 size that InitDesigner reads
        /// through ClientRectangle, mirroring needs the final positions, and FillPortfolios comes
        /// last because the selection handler it can trigger writes to the labels and the numeric
        /// input.
        /// </summary>
        public CYVIVELCashTransferFromPortfolioDialog()
        {
            this.StartPosition = FormStartPosition.CenterParent;

            InitializeComponent();

            InitDesigner();

            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;

            SetControlsDirection();
            SetControlsText();

            UpdateLayout();

            FillPortfolios();
        }

        /// <summary>
        /// Each position is derived from controls placed before it, so moving one control shifts
        /// the ones after it; for example lblCurrency at x=20 with width 100 puts cmboPortfolio at
        /// 140, lblAvailableForTransfer at 140+150+20=310 and its value label at 310+110+5=425.
        /// </summary>
        private void InitDesigner()
        {
            #region lblCurrency

            lblCurrency = new CustomLabel();
            lblCurrency.BackColor = Color.Transparent;
            lblCurrency.Location = new Point(20, 50);
            lblCurrency.Name = "CashTransferFromPortfolioDialog_lblCurrency";
            lblCurrency.Size = new Size(100, 21);
            lblCurrency.NonResizableFont = true;
            
            #endregion

            #region cmboPortfolio

            cmboPortfolio = new CustomComboBox(null);
            cmboPortfolio.BackColor = Color.Transparent;
            cmboPortfolio.Location = new Point(lblCurrency.Right + 20, lblCurrency.Top - 1);
            cmboPortfolio.Name = "CashTransferFromPortfolioDialog_cmboPortfolio";
            cmboPortfolio.SelectedIndex = -1;
            cmboPortfolio.SelectedItem = null;
            cmboPortfolio.Size = new Size(150, 23);
            cmboPortfolio.TabIndex = 0;
            cmboPortfolio.NonResizableFont = true;
            // The value labels and amount limits are set only by this handler, so they keep their
            // initial state until a selection change reaches it.
            cmboPortfolio.ComboBox_SelectedIndexChanged += cmboPortfolio_SelectedIndexChanged;

            #endregion

            #region lblAvailableForTransfer

            lblAvailableForTransfer = new CustomLabel();
            lblAvailableForTransfer.BackColor = Color.Transparent;
            lblAvailableForTransfer.Location = new Point(cmboPortfolio.Right + 20, lblCurrency.Top);
            lblAvailableForTransfer.Name = "CashTransferFromPortfolioDialog_lblAvailableForTransfer";
            lblAvailableForTransfer.Size = new Size(110, 21);
            lblAvailableForTransfer.NonResizableFont = true;
            
            #endregion

            #region lblAvailableForTransferValue

            lblAvailableForTransferValue = new CustomLabel();
            lblAvailableForTransferValue.BackColor = Color.Transparent;
            lblAvailableForTransferValue.Location = new Point(lblAvailableForTransfer.Right + 5, lblAvailableForTransfer.Top - 2);
            lblAvailableForTransferValue.Name = "CashTransferFromPortfolioDialog_lblAvailableForTransferValue";
            lblAvailableForTransferValue.Size = new Size(125, 21);
            lblAvailableForTransferValue.NonResizableFont = true;
            lblAvailableForTransferValue.BorderStyle = BorderStyle.FixedSingle;

            #endregion

            #region lblAmount

            lblAmount = new CustomLabel();
            lblAmount.BackColor = Color.Transparent;
            lblAmount.Location = new Point(lblCurrency.Left, lblCurrency.Bottom + 25);
            lblAmount.Name = "CashTransferFromPortfolioDialog_lblAmount";
            lblAmount.Size = new Size(100, 21);
            lblAmount.NonResizableFont = true;
            
            #endregion

            #region numAmount

            numAmount = new CustomNumericUpDown();
            numAmount.BackColor = Color.Transparent;
            numAmount.Location = new Point(lblAmount.Right + 21, lblAmount.Top - 4);
            numAmount.Name = "CashTransferFromPortfolioDialog_numAmount";
            numAmount.Size = new Size(148, 23);
            // This 0 to 1 range holds only until the selection handler replaces it with 1 up to
            // the portfolio's cash-out amount.
            numAmount.MinValue = 0;
            numAmount.MaxValue = 1;

            #endregion

            #region lblBaseAccount

            lblBaseAccount = new CustomLabel();
            lblBaseAccount.BackColor = Color.Transparent;
            lblBaseAccount.Location = new Point(lblCurrency.Left, lblAmount.Bottom + 25);
            lblBaseAccount.Name = "CashTransferFromPortfolioDialog_lblBaseAccount";
            lblBaseAccount.Size = new Size(121, 21);
            lblBaseAccount.NonResizableFont = true;
            
            #endregion

            #region lblBaseAccountValue

            lblBaseAccountValue = new CustomLabel();
            lblBaseAccountValue.BackColor = Color.Transparent;
            lblBaseAccountValue.Location = new Point(lblBaseAccount.Right, lblBaseAccount.Top - 2);
            lblBaseAccountValue.Name = "CashTransferFromPortfolioDialog_lblBaseAccountValue";
            lblBaseAccountValue.Size = new Size(148, 21);
            lblBaseAccountValue.NonResizableFont = true;
            lblBaseAccountValue.BorderStyle = BorderStyle.FixedSingle;

            #endregion

            #region lblMessage_ForShekachTransferText

            lblMessage = new CustomLabel();
            lblMessage.BackColor = Color.Transparent;
            lblMessage.Location = new Point(lblBaseAccountValue.Right + 5, lblBaseAccount.Top);
            lblMessage.Name = "CashTransferFromPortfolioDialog_lblMessage";
            lblMessage.Size = new Size(50, 21);
            lblMessage.NonResizableFont = true;
            // This initial text is overwritten with the selected portfolio's currency code by the
            // selection handler.
            lblMessage.Text = "ILS";

            #endregion

            #region btnCancel

            btnCancel = new CustomButton();
            btnCancel.Size = new Size(75, 22);
            // Cancel sits 20 px from the right edge and 35 px above the bottom of the client area;
            // OK is then placed 15 px to its left on the same row.
            btnCancel.Location = new Point(ClientRectangle.Width - btnCancel.Width - 20, ClientRectangle.Bottom - 35);
            btnCancel.Name = "CashTransferFromPortfolioDialog_btnCancel";
            btnCancel.TabIndex = 6;
            btnCancel.NonResizableFont = true;

            btnCancel.Click += BtnCancelOnClick;

            #endregion

            #region btnOK

            btnOK = new CustomButton();
            btnOK.Size = new Size(75, 22);
            btnOK.Location = new Point(btnCancel.Left - btnOK.Width - 15, btnCancel.Top);
            btnOK.Name = "CashTransferFromPortfolioDialog_btnOK";
            btnOK.TabIndex = 6;
            btnOK.NonResizableFont = true;

            btnOK.Click += BtnOKOnClick;

            #endregion

            #region pnlLoadingPanel

            pnlLoadingPanel = new CustomLoadingPanel();
            pnlLoadingPanel.Location = new Point(ClientRectangle.X, ClientRectangle.Y);
            // The loading panel covers the client area except the bottom 41 px, leaving the button
            // row uncovered.
            pnlLoadingPanel.Size = new Size(ClientRectangle.Width, ClientRectangle.Height - 41);

            #endregion

            // Added first, so the loading panel is at index 0, the front of the z-order, and
            // covers the inputs while it shows its image.
            Controls.Add(pnlLoadingPanel);
            Controls.Add(lblCurrency);
            Controls.Add(cmboPortfolio);
            Controls.Add(lblAvailableForTransfer);
            Controls.Add(lblAvailableForTransferValue);
            Controls.Add(lblAmount);
            Controls.Add(numAmount);
            Controls.Add(lblBaseAccount);
            Controls.Add(lblBaseAccountValue);
            Controls.Add(lblMessage);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);

            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Initializing

        #region Private Methods

        private void SetControlsDirection()
        {
            // Only the Arabic setting changes direction; every other language keeps the form's
            // default left-to-right layout.
            if (!GlobalFlags.IsArabic) return;

            RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            // The title key is reused by the confirmation box in BtnOKOnClick, so changing it here
            // changes both.
            TitleText = TcTextTranslation.ArabizingFormText("CashTransferFromPortfolioDialog_Title", 0);
            lblCurrency.Text = TcTextTranslation.ArabizingFormText("CashTransferFromPortfolioDialog_lblCurrency", 1);
            lblAvailableForTransfer.Text = TcTextTranslation.ArabizingFormText("CashTransferFromPortfolioDialog_lblAvailableForTransfer", 2);
            lblAmount.Text = TcTextTranslation.ArabizingFormText("CashTransferFromPortfolioDialog_lblAmount", 3);
            lblBaseAccount.Text = TcTextTranslation.ArabizingFormText("CashTransferFromPortfolioDialog_lblBaseAccount", 4);
            btnOK.Text = TcTextTranslation.ArabizingFormText("CashTransferFromPortfolioDialog_btnOK", 5);
            btnCancel.Text = TcTextTranslation.ArabizingFormText("CashTransferFromPortfolioDialog_btnCancel", 6);
        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic) return;

            // Every control placed in InitDesigner is listed, including the loading panel, so a
            // new control must be added here too or it keeps its left-to-right position in Arabic.
            ControlMirroringUtils.MirrorControls(new Control[]
            {
                lblCurrency,
                cmboPortfolio,
                lblAvailableForTransfer,
                lblAvailableForTransferValue,
                lblAmount,
                numAmount,
                lblBaseAccount,
                lblBaseAccountValue,
                lblMessage,
                btnOK,
                btnCancel,
                pnlLoadingPanel
            }, false, false);
        }

        private void FillPortfolios()
        {
            // Each item stores the portfolio id as its value and the service's display name as its
            // text; the handlers read the id back to fetch current info.
            List<CYVIVELPortfolioInfo> lstPortfolios = CYVIVELService.Instance.GetAllPortfolios();
            foreach (CYVIVELPortfolioInfo portfolio in lstPortfolios)
            {
                cmboPortfolio.Items.Add(new ExtendedComboBoxItem(portfolio.PortfolioId, CYVIVELService.Instance.GetPortfolioName(portfolio.PortfolioId)));
            }
            // The value labels and amount limits depend on this selection.
            cmboPortfolio.SelectedIndex = 0;
        }

        #endregion Private Methods

        #region Events Handling

        private void cmboPortfolio_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast holds because FillPortfolios adds only ExtendedComboBoxItem entries;
            // portfolio info is fetched again from the service on each change rather than kept in
            // the dialog.
            string portfolioId = ((ExtendedComboBoxItem) cmboPortfolio.SelectedItem).ItemValue;
            CYVIVELPortfolioInfo portfolioInfo = CYVIVELService.Instance.GetPortfolio(portfolioId);

            lblBaseAccountValue.Text = portfolioInfo.CashAccountBuyingPower.BankAccountNumber;
            // The amount is formatted with the default symbol's market formatting, not with the
            // portfolio's currency.
            lblAvailableForTransferValue.Text = CYVIVELService.Instance.GetDefaultSymbol().ToStringFormattedAccordingToMarket(portfolioInfo.CashAccountBuyingPower.AvailableForCashOut);

            // For example an AvailableForCashOut of 2500.75 gives a range of 1 to 2500.75 with the
            // value reset to 1, so the amount never carries over between portfolios.
            numAmount.MaxValue = (decimal) portfolioInfo.CashAccountBuyingPower.AvailableForCashOut;
            numAmount.MinValue = 1;

            numAmount.NumValue = 1;

            // The currency code is shown next to the bank account number, in place of the initial
            // "ILS".
            lblMessage.Text = portfolioInfo.CurrencyCode;
        }

        private void BtnOKOnClick(object sender, EventArgs eventArgs)
        {
            // The portfolio is fetched again at click time so the confirmation text and the
            // transfer both use the service's current data.
            string portfolioId = ((ExtendedComboBoxItem) cmboPortfolio.SelectedItem).ItemValue;
            CYVIVELPortfolioInfo portfolioInfo = CYVIVELService.Instance.GetPortfolio(portfolioId);

            // The numeric input holds a decimal, but the service call and the message take a
            // double.
            double amount = (double) numAmount.NumValue;

            // The translated text receives amount, currency description and portfolio name as
            // format arguments 0, 1 and 2; for amount 500 the first placeholder shows 500.
            string messageText = String.Format(TcTextTranslation.ArabizingFormText("CashTransferFromPortfolioDialog_ConfirmationMessage", 7), amount, portfolioInfo.CurrencyDescription, portfolioInfo.PortfolioName);

            DialogResult userChoice = MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("CashTransferFromPortfolioDialog_Title", 0), String.Empty, messageText), this, false);
            // Any answer but Yes leaves the dialog as it was, with nothing sent.
            if (userChoice != DialogResult.Yes) return;

            // Showing the loading panel and disabling both buttons blocks a second submit or a
            // cancel while the call runs; only the failure path of the callback turns them back
            // on.
            pnlLoadingPanel.ShowLoadingImage();

            btnCancel.Enabled = false;
            btnOK.Enabled = false;

            CashTransferFromPortfolioAsync changePasswordAsync = CashTransferFromPortfolio;
            // The delegate's BeginInvoke runs CashTransferFromPortfolio on a thread-pool thread;
            // no completion callback is passed, so that method delivers its own result to the UI
            // thread.
            changePasswordAsync.BeginInvoke(portfolioInfo, amount, null, null);
        }

        /// <summary>
        /// The signature must match CashTransferFromPortfolio for the assignment in BtnOKOnClick.
        /// </summary>
        private delegate void CashTransferFromPortfolioAsync(CYVIVELPortfolioInfo portfolioInfo, double valueToTransfer);

        /// <summary>
        /// Runs off the UI thread, so it touches no control and hands the result to
        /// CashTransferFromPortfolioCallBack through the form's BeginInvoke.
        /// </summary>
        private void CashTransferFromPortfolio(CYVIVELPortfolioInfo portfolioInfo, double valueToTransfer)
        {
            // A failed call gives no response, which the callback reports and unlocks the dialog for.
            CYVIVELResponse response = null;
            try
            {
                response = CYVIVELService.Instance.CashTransferFromPortfolio(portfolioInfo, valueToTransfer);
            }
            catch (Exception ex)
            {
                // The exception is only logged, so the response stays null and goes on to the
                // callback.
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            // If the dialog was closed while the call ran there is no handle to marshal onto, so
            // the result is dropped.
            if (!IsHandleCreated || IsDisposed) return;

            CashTransferFromPortfolioCallBackHandler payeesListCallBack = CashTransferFromPortfolioCallBack;
            // Control.BeginInvoke queues the callback on the UI thread and returns at once,
            // leaving this worker thread free.
            BeginInvoke(payeesListCallBack, new object[] {response});
        }

        private delegate void CashTransferFromPortfolioCallBackHandler(CYVIVELResponse response);

        /// <summary>
        /// Checks the handle again because the dialog can close between queuing the callback and
        /// its running.
        /// </summary>
        private void CashTransferFromPortfolioCallBack(CYVIVELResponse response)
        {
            if (!IsHandleCreated || IsDisposed) return;

            // A response the service rejects, including a null one, takes this branch, which hides
            // the loading image and re-enables the buttons so the user can retry or cancel.
            if (!CYVIVELService.Instance.ValidateResponse(response, this, true))
            {
                pnlLoadingPanel.HideLoadingImage();
                
                btnCancel.Enabled = true;
                btnOK.Enabled = true;

                return;
            }

            // The success box uses a different title key from the dialog title used in the
            // confirmation.
            MessageBoxService.ShowMessageBox(new SuccessMessageBoxParams(TcTextTranslation.ArabizingFormText("CashTransferFromPortfolio", 0), String.Empty,
                TcTextTranslation.ArabizingFormText("CashTransferFromPortfolioDialog_SuccessTransfer",8)), this, false);
            
            // DialogResult.OK tells the code that opened the dialog that the transfer went
            // through.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void BtnCancelOnClick(object sender, EventArgs eventArgs)
        {
            // Cancel reports DialogResult.Cancel, and it is reachable only while the buttons are
            // enabled, that is, not during a transfer.
            DialogResult = DialogResult.Cancel;

            Close();
        }

        #endregion Events Handling

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; controls in the Controls collection
            // are left to the base Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Designer generated code

        /// <summary>
        /// The size set here is the one InitDesigner reads through ClientRectangle for placing the
        /// buttons and the loading panel.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Size = new Size(570, 250);
            Text = "CYVIVELCashTransferFromPortfolioDialog";
        }

        #endregion Designer generated code
    }
}
