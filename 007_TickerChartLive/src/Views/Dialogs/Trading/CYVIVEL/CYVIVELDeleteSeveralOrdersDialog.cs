/*
 * Cancels a batch of CYVIVEL orders by supplying a DeleteSeveralDialog with translated texts, a
 * progress line for each order and the cancel of each order. Each item must be a CYVIVELOrderInfo.
 * A cancel needs the order's portfolio, which is looked up from CYVIVELService by the order's
 * PortfolioId. The constructor then sets the form's size and caption through InitializeComponent.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Common;
using TickerChartLive.Loaders.Trading.CYVIVEL;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Trading.CYVIVEL;
using TickerChartLive.Views.Dialogs.DeleteSeveral;
using TickerChartLive.Services.TextTranslation;
using System.Collections;
using System.Linq;

namespace TickerChartLive.Views.Dialogs.Trading.CYVIVEL
{
    public class CYVIVELDeleteSeveralOrdersDialog : DeleteSeveralDialog
    {
        /// <summary>
        /// The sequence is copied into the List&lt;object&gt; the base takes, and then
        /// InitializeComponent sets the 800x450 client size and the caption.
        /// </summary>
        public CYVIVELDeleteSeveralOrdersDialog(IEnumerable lstToDelete)
            : base(lstToDelete.Cast<object>().ToList())
        {
            InitializeComponent();
        }

        #region Controls

        private IContainer components;

        #endregion

        #region Properties

        /// <summary>
        /// Texts share one translation key and are chosen by index: 0 title, 1 preparing, 2
        /// progress, 3 error, 4 success.
        /// </summary>
        public override string Title
        {
            get
            {
                return TcTextTranslation.ArabizingFormText("CYVIVELDeleteSeveralOrdersDialogText", 0);
            }
        }

        public override string PreparingForDeleteStatus
        {
            get
            {
                return TcTextTranslation.ArabizingFormText("CYVIVELDeleteSeveralOrdersDialogText", 1);
            }
        }

        public override string SuccessMessage
        {
            get { return TcTextTranslation.ArabizingFormText("CYVIVELDeleteSeveralOrdersDialogText", 4); }
        }

        public override string ErrorMessage
        {
            get { return TcTextTranslation.ArabizingFormText("CYVIVELDeleteSeveralOrdersDialogText", 3); }
        }

        #endregion Properties

        #region Protected Methods

        /// <summary>
        /// The cast throws for any item that is not a CYVIVELOrderInfo.
        /// </summary>
        protected override bool Delete(object obj)
        {
            CYVIVELOrderInfo orderInfo = (CYVIVELOrderInfo)obj;

            // The response stays null when no portfolio is found, and the return below treats that
            // as a failure.
            CYVIVELResponse response = null;

            CYVIVELPortfolioInfo portfolio = CYVIVELService.Instance.GetPortfolio(orderInfo.PortfolioId);
            // If the service knows no portfolio for the order's PortfolioId, no cancel request is
            // sent for that order.
            if (portfolio != null)
            {
                response = CYVIVELService.Instance.CancelOrderConfirmationOnThisThread(portfolio, orderInfo);
            }

            // Success needs both a response and IsSuccess set to true; every other case reports
            // the order as not cancelled.
            return response != null && response.IsSuccess;
        }

        protected override void AfterDelete(bool isSuccess, List<object> lstToDelete)
        {

        }

        protected override string GetDeletingProgressMessage(object obj)
        {
            CYVIVELOrderInfo orderInfo = (CYVIVELOrderInfo)obj;

            string statusMessage = TcTextTranslation.ArabizingFormText("CYVIVELDeleteSeveralOrdersDialogText", 2);

            // The sign type is translated before formatting, so the progress line shows readable
            // text instead of the raw enum value.
            string orderSignType = CYVIVELService.TranslateOrderSignType(orderInfo.OrderSignType);
            string companyName = MarketsInfoService.Instance.GetCompanyName(orderInfo.Symbol);

            // The template gets the GBSOrderNumber as {0}, the translated sign type as {1} and the
            // company name for the order's symbol as {2}.
            return string.Format(statusMessage, orderInfo.GBSOrderNumber, orderSignType, companyName);
        }

        #endregion Protected Methods

        #region Dispose

        /// <summary>
        /// Releases the components container created in InitializeComponent before the base
        /// disposes the dialog.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new Size(800, 450);
            Text = "CYVIVELDeleteSeveralOrdersDialog";
        }

        #endregion Designer generated code
    }
}
