/*
 * Adapts the generic multi-delete dialog to TalsaTro orders. The constructor copies any enumerable
 * into a List<object> for the base class. Each item is cancelled through TalsaTroService.Instance
 * on the calling thread, and AfterDelete forwards to the service's AfterDeleteOrderOnThisThread.
 * The text properties come from Strings resources passed through ArabizingFormText with custom IDs
 * 0 to 4. SuccessMessage and ErrorMessage share one resource and differ only by ID.
 */
using System.Collections.Generic;
using TickerChartLive.Loaders.Trading.TalsaTro;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Trading.TalsaTro;
using TickerChartLive.Views.Dialogs.DeleteSeveral;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using System.Collections;
using System.Linq;

namespace TickerChartLive.Views.Dialogs.Trading.TalsaTro
{
    /// <summary>
    /// Cancels TalsaTroOrderInfo items one by one through the base DeleteSeveralDialog and supplies
    /// its texts.
    /// </summary>
    public class TalsaTroDeleteSeveralOrdersDialog : DeleteSeveralDialog
    {
        public TalsaTroDeleteSeveralOrdersDialog(IEnumerable lstToDelete)
            : base(lstToDelete.Cast<object>().ToList())
        {
            InitializeComponent();
        }

        #region properties
        public override string Title
        {
            get { return Strings.CancelMultipleOrders.ArabizingFormText(customID: 0); }
        }

        public override string PreparingForDeleteStatus
        {
            get
            {
                return Strings.DeleteSeveralDialog_PreparingForDelete.ArabizingFormText(1);
            }
        }

        public override string SuccessMessage
        {
            get
            {
                return Strings.DeleteSeveralOrders.ArabizingFormText(customID: 4);
            }
        }

        public override string ErrorMessage
        {
            get
            {
                return Strings.DeleteSeveralOrders.ArabizingFormText(customID: 3);
            }
        }

        #endregion

        /// <summary>
        /// Each obj must be a TalsaTroOrderInfo, otherwise the cast throws.
        /// </summary>
        protected override bool Delete(object obj)
        {
            var order = (TalsaTroOrderInfo) obj;
            var resp = TalsaTroService.Instance.CancelOrderOnThisThread(order, false);
            // A null response counts as a failure, exactly like a response whose IsSuccess is
            // false.
            return (resp != null) && resp.IsSuccess;
        }

        protected override void AfterDelete(bool isSuccess, List<object> lstToDelete)
        {
            // The success flag and the list are ignored; the service call happens the same way in
            // every case.
            TalsaTroService.Instance.AfterDeleteOrderOnThisThread();
        }

        protected override string GetDeletingProgressMessage(object obj)
        {
            var order = (TalsaTroOrderInfo) obj;
            string message =
                Strings.DeleteSeveralDialog_DeletingProgressMessage.ArabizingFormText(customID: 2);
            string orderSide = TalsaTroService.TranslateOrderSide(order.Side);
            string companyName = MarketsInfoService.Instance.GetCompanyName(order.Symbol);
            // The resource text is filled with {0} as the order reference number, {1} as the
            // translated side and {2} as the company name. A placeholder index above 2 makes
            // string.Format throw FormatException.
            return string.Format(message, order.OrderRefrenceNumber, orderSide, companyName);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			components = new System.ComponentModel.Container();
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(800, 450);
			Text = "TalsaTroDeleteSeveralOrdersDialog";
		}
        #endregion
    }
}
