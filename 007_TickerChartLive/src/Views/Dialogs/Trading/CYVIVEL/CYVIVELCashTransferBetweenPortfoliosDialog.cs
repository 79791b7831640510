/*
 * Lets the user move cash from one trading portfolio to another. Picking a source portfolio
 * rebuilds the destination list to hold every other portfolio. Picking a destination fills in both
 * bank account numbers, the source's cash available for withdrawal, its currency code and the
 * allowed amount. Portfolio data is read from CYVIVELService.Instance on each selection change and
 * again when OK is pressed, rather than kept in the form. OK asks for confirmation, shows the
 * loading panel, disables both buttons and runs the transfer on a thread-pool thread. The result
 * is posted back to the UI thread, where a valid response closes the dialog with DialogResult.OK
 * and a rejected one re-enables the buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Loaders.Trading.CYVIVEL;
using TickerChartLive.Services.Trading.CYVIVEL;
using Common;

namespace TickerChartLive.Views.Dialogs.Trading.CYVIVEL
{
    /// <summary>
    /// The caller gets DialogResult.OK only after the service accepts a transfer, and
    /// DialogResult.Cancel from the Cancel button.
    /// </summary>
    public class CYVIVELCashTransferBetweenPortfoliosDialog : CustomDialogBox
    {
		#region Variable Definitions

        private CustomLabel lblFromPortfolio;
        private CustomComboBox cmboFromPortfolio;
        private CustomLabel lblFromPortfolioAccountNumber;
        /// <summary>
        /// Bordered box on the source row; it displays the source portfolio's bank account number.
        /// </summary>
        private CustomLabel lblToPortfolioAccountNumber;
        private CustomLabel lblToPortfolio;
        private CustomComboBox cmboToPortfolio;
        private CustomLabel lblTransferMechanismType;
        /// <summary>
        /// Caption on the second row, placed just left of the available-balance box.
        /// </summary>
        private CustomLabel lblTransferMechanismValue;
        private CustomLabel lblCashValueToTransfer;
        /// <summary>
        /// Amount to transfer; its bounds and value are reset every time a destination is selected.
        /// </summary>
        private CustomNumericUpDown ntbValueToTransfer;
        /// <summary>
        /// Bordered box that displays the source portfolio's AvailableForCashOut, formatted for the
        /// market.
        /// </summary>
        private CustomLabel lblTransferMechanismTypeValue;
        /// <summary>
        /// Bordered box on the destination row; it displays the destination portfolio's bank
        /// account number.
        /// </summary>
        private CustomLabel lblCashValueToTransferValue;
        private CustomLabel lblCurrency;
        private CustomButton btnCancel;
        private CustomButton btnOk;
        /// <summary>
        /// Sized to cover the client area above the button strip while a transfer request is
        /// pending.
        /// </summary>
        private CustomLoadingPanel loadingPanel;




		#endregion


        public CYVIVELCashTransferBetweenPortfoliosDialog()
            : base()
        {
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            // Must run first: it sets ClientSize to 570x290, which InitDesigner reads through
            // ClientRectangle to size the loading panel and place the buttons.
            InitializeComponent();
            InitDesigner();
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            SetControlsDirection();
            SetControlsText();
            UpdateLayout();
            // Runs last, after every control exists and has its text, because selecting the first
            // source sets off the selection handlers that write into the other controls.
            FillFromPortfolios();

        }

        #region Designer Initialization


        private void InitDesigner()
        {
		    #region Instance variables

            lblFromPortfolio = new CustomLabel();
            cmboFromPortfolio = new CustomComboBox(null);
            // Subscribed before any item is selected, so the selection made in FillFromPortfolios
            // also runs this handler.
            cmboFromPortfolio.ComboBox_SelectedIndexChanged += cmboFromPortfolio_SelectedIndexChanged;
            lblFromPortfolioAccountNumber = new CustomLabel();
            lblToPortfolioAccountNumber = new CustomLabel();
            lblTransferMechanismValue = new CustomLabel();
            lblTransferMechanismType = new CustomLabel();
            lblTransferMechanismTypeValue = new CustomLabel();            
            cmboToPortfolio = new CustomComboBox(null);
            cmboToPortfolio.ComboBox_SelectedIndexChanged += cmboToPortfolio_SelectedIndexChanged;
            lblToPortfolio = new CustomLabel();
            lblCashValueToTransfer = new CustomLabel();
            lblCashValueToTransferValue = new CustomLabel();
            ntbValueToTransfer = new CustomNumericUpDown();
            lblCurrency = new CustomLabel();
            loadingPanel = new CustomLoadingPanel();
            btnOk = new CustomButton();
            btnOk.Click += BtnOKOnClick;
            btnCancel = new CustomButton();
            btnCancel.Click += BtnCancelOnClick;
            loadingPanel.Location = new Point(ClientRectangle.X, ClientRectangle.Y);
            // The panel takes the full client width and all but the bottom 41 pixels, leaving the
            // buttons uncovered: with a 570x290 client area it is 570x249, while the buttons start
            // at y=255.
            loadingPanel.Size = new Size(ClientRectangle.Width, ClientRectangle.Height - 41);
		    #endregion

            // 
            // lblFromPortfolio
            // 
            lblFromPortfolio.BackColor = Color.Transparent;
            // Rows are placed relative to this label. Each row's caption starts at x=20 and sits
            // 25 pixels below the row before it, so the four rows start at y=50, 96, 142 and 188.
            lblFromPortfolio.Location = new System.Drawing.Point(20, 50);
            lblFromPortfolio.Name = "lblFromPortfolio";
            lblFromPortfolio.Size = new System.Drawing.Size(100, 21);
            lblFromPortfolio.NonResizableFont = true;
            // 
            // cmboFromPortfolio
            // 
            cmboFromPortfolio.BackColor = Color.Transparent;
            // Each control is placed from the Right of the one before it, so the first row spans
            // 20–120, 140–290, 310–420 and 425–550. Changing a size here moves every control whose
            // position is later computed from it.
            cmboFromPortfolio.Location = new Point(lblFromPortfolio.Right + 20, lblFromPortfolio.Top - 1);
            cmboFromPortfolio.Name = "cmboFromPortfolio";
            cmboFromPortfolio.SelectedIndex = -1;
            cmboFromPortfolio.SelectedItem = null;
            cmboFromPortfolio.Size = new System.Drawing.Size(150, 23);
            cmboFromPortfolio.TabIndex = 0;
            cmboFromPortfolio.NonResizableFont = true;
            // 
            // lblFromPortfolioAccountNumber
            // 
            lblFromPortfolioAccountNumber.BackColor = Color.Transparent;
            lblFromPortfolioAccountNumber.Location = new System.Drawing.Point(cmboFromPortfolio.Right + 20, lblFromPortfolio.Top);
            lblFromPortfolioAccountNumber.Name = "lblFromPortfolioAccountNumber";
            lblFromPortfolioAccountNumber.Size = new System.Drawing.Size(110, 21);
            lblFromPortfolioAccountNumber.NonResizableFont = true;
            // 
            // lblToPortfolioAccountNumber
            // 
            lblToPortfolioAccountNumber.BackColor = Color.Transparent;
            lblToPortfolioAccountNumber.Location = new System.Drawing.Point(lblFromPortfolioAccountNumber.Right + 5, lblFromPortfolioAccountNumber.Top - 2);
            lblToPortfolioAccountNumber.Name = "lblToPortfolioAccountNumber";
            lblToPortfolioAccountNumber.Size = new System.Drawing.Size(125, 21);
            lblToPortfolioAccountNumber.NonResizableFont = true;
            lblToPortfolioAccountNumber.BorderStyle = BorderStyle.FixedSingle;
            // 
            // lblTransferMechanismValue
            // 
            lblTransferMechanismValue.BackColor = Color.Transparent;
            lblTransferMechanismValue.Location = new System.Drawing.Point(lblFromPortfolio.Left, lblFromPortfolio.Bottom + 25);
            lblTransferMechanismValue.Name = "lblTransferMechanismValue";
            lblTransferMechanismValue.Size = new System.Drawing.Size(121, 21);
            lblTransferMechanismValue.NonResizableFont = true;
            // 
            // lblTransferMechanismTypeValue
            // 
            lblTransferMechanismTypeValue.BackColor = Color.Transparent;
            lblTransferMechanismTypeValue.Location = new System.Drawing.Point(lblTransferMechanismValue.Right, lblTransferMechanismValue.Top - 2);
            lblTransferMechanismTypeValue.Name = "lblTransferMechanismTypeValue";
            lblTransferMechanismTypeValue.Size = new System.Drawing.Size(148, 21);
            lblTransferMechanismTypeValue.NonResizableFont = true;
            lblTransferMechanismTypeValue.BorderStyle = BorderStyle.FixedSingle;
            // 
            // lblCurrency
            // 
            lblCurrency.BackColor = Color.Transparent;
            lblCurrency.Location = new System.Drawing.Point(lblTransferMechanismTypeValue.Right + 5, lblTransferMechanismValue.Top);
            lblCurrency.Name = "lblCurrency";
            lblCurrency.Size = new System.Drawing.Size(50, 21);
            lblCurrency.NonResizableFont = true;
            lblCurrency.Text = "";
            // 
            //  lblTransferMechanismType
            // 
            lblTransferMechanismType.BackColor = Color.Transparent;
            lblTransferMechanismType.Location = new System.Drawing.Point(lblFromPortfolio.Left, lblTransferMechanismValue.Bottom + 25);
            lblTransferMechanismType.Name = "lblTransferMechanismType";
            lblTransferMechanismType.Size = new System.Drawing.Size(100, 21);
            lblTransferMechanismType.NonResizableFont = true;
            // 
            //  ntbValueToTransfer
            // 
            ntbValueToTransfer.BackColor = Color.Transparent;
            ntbValueToTransfer.Location = new System.Drawing.Point(lblTransferMechanismType.Right + 21, lblTransferMechanismType.Top - 4);
            ntbValueToTransfer.Name = "ntbValueToTransfer";
            ntbValueToTransfer.Size = new System.Drawing.Size(148, 23);            
            ntbValueToTransfer.MinValue = decimal.Zero;
            // Until a destination is chosen the amount is limited to 0–1.
            // cmboToPortfolio_SelectedIndexChanged then widens it to the range from 1 to the
            // source's AvailableForCashOut.
            ntbValueToTransfer.MaxValue = decimal.One;
            // 
            // lblCashValueToTransfer
            // 
            lblCashValueToTransfer.BackColor = Color.Transparent;
            // This caption, whose text is "To Portfolio:", heads the fourth row, which holds the
            // destination combo box and the destination account number.
            lblCashValueToTransfer.Location = new System.Drawing.Point(lblFromPortfolio.Left, lblTransferMechanismType.Bottom + 25);
            lblCashValueToTransfer.Name = "lblCashValueToTransferValue";
            lblCashValueToTransfer.Size = new System.Drawing.Size(100, 21);
            lblCashValueToTransfer.NonResizableFont = true;
            // 
            // cmboToPortfolio
            // 
            cmboToPortfolio.BackColor = Color.Transparent;
            cmboToPortfolio.Location = new Point(lblCashValueToTransfer.Right + 20, lblCashValueToTransfer.Top - 1);
            cmboToPortfolio.Name = "cmboToPortfolio";
            cmboToPortfolio.SelectedIndex = -1;
            cmboToPortfolio.SelectedItem = null;
            cmboToPortfolio.Size = new System.Drawing.Size(150, 23);
            cmboToPortfolio.TabIndex = 0;
            cmboToPortfolio.NonResizableFont = true;
            // 
            // lblToPortfolio
            // 
            lblToPortfolio.BackColor = Color.Transparent;
            lblToPortfolio.Location = new System.Drawing.Point(cmboToPortfolio.Right + 20, lblCashValueToTransfer.Top);
            lblToPortfolio.Name = "lblToPortfolio";
            lblToPortfolio.Size = new System.Drawing.Size(110, 21);
            lblToPortfolio.NonResizableFont = true;
            // 
            // lblCashValueToTransferValue
            // 
            lblCashValueToTransferValue.BackColor = Color.Transparent;
            lblCashValueToTransferValue.Location = new System.Drawing.Point(lblToPortfolio.Right + 5, lblToPortfolio.Top - 2);
            lblCashValueToTransferValue.Name = "lblToPortfolioAccountNumber";
            lblCashValueToTransferValue.Size = new System.Drawing.Size(125, 21);
            lblCashValueToTransferValue.NonResizableFont = true;
            lblCashValueToTransferValue.BorderStyle = BorderStyle.FixedSingle;
            // 
            // btnCancel
            // 
            btnCancel.Size = new System.Drawing.Size(75, 22);
            // Buttons sit at the bottom right of the 570x290 client area. Cancel is at x = 570 -
            // 75 - 20 = 475 and y = 290 - 35 = 255, and OK sits 15 pixels to its left at x = 475 -
            // 75 - 15 = 385.
            btnCancel.Location = new System.Drawing.Point(ClientRectangle.Width - btnCancel.Width - 20, ClientRectangle.Bottom - 35);
            btnCancel.Name = "btnCancel";
            btnCancel.TabIndex = 6;
            btnCancel.NonResizableFont = true;

            // 
            // btnOk
            // 
            btnOk.Size = new System.Drawing.Size(75, 22);
            btnOk.Location = new Point(btnCancel.Left - btnOk.Width - 15, btnCancel.Top);
            btnOk.Name = "btnOk";
            btnOk.TabIndex = 6;
            btnOk.NonResizableFont = true;

            // 
            // CYVIVELCashTransferBetweenPortfoliosDialog
            // 
            Controls.Add(lblFromPortfolio);
            Controls.Add(cmboFromPortfolio);
            Controls.Add(lblFromPortfolioAccountNumber);
            Controls.Add(lblToPortfolioAccountNumber);
            Controls.Add(lblCashValueToTransfer);
            Controls.Add(cmboToPortfolio);
            Controls.Add(lblToPortfolio);
            Controls.Add(lblCashValueToTransferValue);
            Controls.Add(lblTransferMechanismType);
            Controls.Add(ntbValueToTransfer);
            Controls.Add(lblTransferMechanismValue);
            Controls.Add(lblTransferMechanismTypeValue);
            Controls.Add(lblCurrency);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            Controls.Add(loadingPanel);

            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        #region Arabizing , Localization

        private void SetControlsDirection()
        {
            // Only the Arabic UI changes direction; otherwise the form keeps the default
            // left-to-right layout.
            if (!GlobalFlags.IsArabic) return;
            RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            TitleText = "Cash Transfer Between Portfolios".ArabizingFormText();
            lblFromPortfolio.Text = "From Portfolio:".ArabizingFormText();
            // Captions are assigned by their place in the layout, not by field name.
            // lblToPortfolio captions the destination account number, lblCashValueToTransfer the
            // destination combo box, and lblTransferMechanismType the amount box.
            lblToPortfolio.Text = "Account Number:".ArabizingFormText();
            lblFromPortfolioAccountNumber.Text = "Account Number:".ArabizingFormText();
            lblCashValueToTransfer.Text = "To Portfolio:".ArabizingFormText();
            lblTransferMechanismType.Text = "Cash value to transfer:".ArabizingFormText();
            lblTransferMechanismValue.Text = "Transfer Mechanism Value".ArabizingFormText();
            btnOk.Text = "OK".ArabizingFormText();
            btnCancel.Text = "Cancel".ArabizingFormText();
        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic) return;
                // It must run after InitDesigner has set every position. The array must list each
                // control added to the form, or that control keeps its left-to-right place.
                ControlMirroringUtils.MirrorControls(new Control[] {lblFromPortfolio, cmboFromPortfolio, 
                    lblCashValueToTransfer, cmboToPortfolio, lblFromPortfolioAccountNumber, lblToPortfolioAccountNumber, 
                    lblToPortfolio, lblCashValueToTransferValue,lblTransferMechanismType,ntbValueToTransfer,
                    lblTransferMechanismValue,lblTransferMechanismTypeValue, lblCurrency, btnOk, btnCancel, loadingPanel}, false, false);
        }
        #endregion

        #region Callbacks

        private void FillFromPortfolios()
        {
            // Each item keeps the portfolio id as ItemValue, which the handlers cast back and pass
            // to GetPortfolio; the display name is looked up separately for each id.
            var portfolios = CYVIVELService.Instance.GetAllPortfolios();

            foreach(var portfolio in portfolios)
                cmboFromPortfolio.Items.Add(new ExtendedComboBoxItem(portfolio.PortfolioId, CYVIVELService.Instance.GetPortfolioName(portfolio.PortfolioId)));

            // Selecting index 0 runs cmboFromPortfolio_SelectedIndexChanged. The dialog therefore
            // expects the service to return at least one portfolio.
            cmboFromPortfolio.SelectedIndex = 0;
        }

        private void cmboFromPortfolio_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The destination list is rebuilt on every source change so the current source never
            // appears in it. For example, with portfolios A, B and C and B as source, the list
            // holds A and C.
            cmboToPortfolio.Items.Clear();

            string selectedPortfolio = ((ExtendedComboBoxItem)cmboFromPortfolio.SelectedItem).ItemValue;
            var portfolios = CYVIVELService.Instance.GetAllPortfolios();

            foreach (var portfolio in portfolios)
            {
                if (selectedPortfolio == portfolio.PortfolioId) continue;
                cmboToPortfolio.Items.Add(new ExtendedComboBoxItem(portfolio.PortfolioId, CYVIVELService.Instance.GetPortfolioName(portfolio.PortfolioId)));
            }

            // Selecting the first remaining portfolio runs cmboToPortfolio_SelectedIndexChanged,
            // so the detail controls always match the current source and destination pair.
            cmboToPortfolio.SelectedIndex = 0;
        }

        private void cmboToPortfolio_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both portfolios are fetched again from the service by id, so the figures shown are
            // the service's current data.
            string fromPortfolioId = ((ExtendedComboBoxItem)cmboFromPortfolio.SelectedItem).ItemValue;
            var fromPortfolioInfo = CYVIVELService.Instance.GetPortfolio(fromPortfolioId);

            string toPortfolioId = ((ExtendedComboBoxItem)cmboToPortfolio.SelectedItem).ItemValue;
            var toPortfolioInfo = CYVIVELService.Instance.GetPortfolio(toPortfolioId);

            // The box on the source row gets the source's account number, and the box on the
            // destination row gets the destination's.
            lblToPortfolioAccountNumber.Text = fromPortfolioInfo.CashAccountBuyingPower.BankAccountNumber;
            lblCashValueToTransferValue.Text = toPortfolioInfo.CashAccountBuyingPower.BankAccountNumber;

            // The balance is displayed formatted for the market of the service's default symbol,
            // while the amount box takes the same raw value as its upper bound.
            lblTransferMechanismTypeValue.Text = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(CYVIVELService.Instance.GetDefaultSymbol(), fromPortfolioInfo.CashAccountBuyingPower.AvailableForCashOut, "AvailableForCashOut");
            ntbValueToTransfer.MaxValue = (decimal)fromPortfolioInfo.CashAccountBuyingPower.AvailableForCashOut;            
            ntbValueToTransfer.MinValue = decimal.One;
            // For example, with 2500.75 available the user can enter 1 up to 2500.75. The value
            // returns to 1 whenever the destination changes.
            ntbValueToTransfer.NumValue = decimal.One;

            lblCurrency.Text = fromPortfolioInfo.CurrencyCode;
        }

        private void BtnOKOnClick(object sender, EventArgs eventArgs)
        {
            // Portfolios are fetched again at click time, and these objects are the ones handed to
            // the transfer.
            string fromPortfolioId = ((ExtendedComboBoxItem)cmboFromPortfolio.SelectedItem).ItemValue;
            var fromPortfolioInfo = CYVIVELService.Instance.GetPortfolio(fromPortfolioId);

            string toPortfolioId = ((ExtendedComboBoxItem)cmboToPortfolio.SelectedItem).ItemValue;
            var toPortfolioInfo = CYVIVELService.Instance.GetPortfolio(toPortfolioId);

            // Converted to double because both the confirmation text and the service call take a
            // double.
            double valuteToTransfer = (double) ntbValueToTransfer.NumValue;

            // For example, an amount of 250 gives "250 <currency description> will be transfered
            // from <source name> to <destination name>". This uses CurrencyDescription, while the
            // label beside the amount shows CurrencyCode.
            string messageBoxMsg = string.Format("{0} {1} will be transfered from {2} to {3}".ArabizingFormText(), valuteToTransfer, fromPortfolioInfo.CurrencyDescription, fromPortfolioInfo.PortfolioName, toPortfolioInfo.PortfolioName);
            
            // Any answer other than Yes returns with the dialog unchanged and both buttons still
            // enabled.
            if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams("Confirm Cash Transferring".ArabizingFormText(), "", messageBoxMsg), this , false) != DialogResult.Yes)
                return;

            loadingPanel.ShowLoadingImage();

            // Both buttons stay disabled until the result comes back, so the request cannot be
            // sent twice or cancelled through the Cancel button while it is pending.
            btnCancel.Enabled = false;
            btnOk.Enabled = false;

            // Runs the service call on a thread-pool thread through the delegate's BeginInvoke,
            // which .NET Framework supports, so the UI stays responsive. No callback is passed, so
            // EndInvoke is never called; a failure in the call is handled inside the method itself.
            new CashTransferBetweenPortfoliosDelegate(CashTransferBetweenPortfolios).BeginInvoke(fromPortfolioInfo, toPortfolioInfo, valuteToTransfer, null, null);
        }

        /// <summary>
        /// Its signature matches CashTransferBetweenPortfolios, so the delegate's BeginInvoke can
        /// carry the three arguments to the worker thread.
        /// </summary>
        private delegate void CashTransferBetweenPortfoliosDelegate(CYVIVELPortfolioInfo fromPortfolioInfo, CYVIVELPortfolioInfo toPortfolioInfo, double valueToTransfer);

        /// <summary>
        /// Runs on the thread-pool thread and touches no controls; every UI update is posted back
        /// with Control.BeginInvoke. That call needs a live window handle, so each post first
        /// checks IsHandleCreated and IsDisposed. If the dialog has already closed, the outcome is
        /// dropped.
        /// </summary>
        private void CashTransferBetweenPortfolios(CYVIVELPortfolioInfo fromPortfolioInfo, CYVIVELPortfolioInfo toPortfolioInfo, double valueToTransfer)
        {
            CYVIVELResponse response;
            try
            {
                response = CYVIVELService.Instance.CashTransferBetweenPortfolios(fromPortfolioInfo, toPortfolioInfo, valueToTransfer);
            }
            catch (Exception)
            {
                // A service exception only restores the controls; no message is shown on this
                // path.
                if (!IsHandleCreated || IsDisposed) return;
                BeginInvoke(new MethodInvoker(RestoreAfterFailedTransfer));
                return;
            }

            if (!IsHandleCreated || IsDisposed) return;

            // The response travels as the callback's argument to the UI thread.
            BeginInvoke(new CashTransferBetweenPortfoliosCallBackDelegate(CashTransferBetweenPortfoliosCallBack), response);
        }

        private void RestoreAfterFailedTransfer()
        {
            // Checked again on the UI thread because the dialog can close between the post and its
            // execution.
            if (!IsHandleCreated || IsDisposed) return;
            loadingPanel.HideLoadingImage();
            btnCancel.Enabled = true;
            btnOk.Enabled = true;
        }

        private delegate void CashTransferBetweenPortfoliosCallBackDelegate(CYVIVELResponse response);

        private void CashTransferBetweenPortfoliosCallBack(CYVIVELResponse response)
        {
            // The same guard as RestoreAfterFailedTransfer, for a dialog closed while the post was
            // queued.
            if (!IsHandleCreated || IsDisposed) return;

            // ValidateResponse is given this dialog and true and decides success. When it returns
            // false, the loading image is hidden and both buttons come back so the user can change
            // the amount and retry.
            if (!CYVIVELService.Instance.ValidateResponse(response, this, true))
            {
                loadingPanel.HideLoadingImage();
                btnCancel.Enabled = true;
                btnOk.Enabled = true;
                return;
            }

            // DialogResult becomes OK only after this success message, which is how the caller
            // tells a submitted transfer from a cancelled one.
            MessageBoxService.ShowMessageBox(new SuccessMessageBoxParams("Submit Request".ArabizingFormText(), "", "Transfer request has been successfully submitted".ArabizingFormText()), this, false);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void BtnCancelOnClick(object sender, EventArgs eventArgs)
        {
            // The Cancel button is disabled while a transfer is pending, so this handler runs only
            // when no request is in progress.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            // Only the components container is disposed here; the controls added to Controls are
            // disposed by base.Dispose through the control tree.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(570, 290);
            this.Text = "CYVIVELCashTransferBetweenPortfoliosDialog";

        }
        #endregion
        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose; nothing in this class adds to
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;
    }
}
