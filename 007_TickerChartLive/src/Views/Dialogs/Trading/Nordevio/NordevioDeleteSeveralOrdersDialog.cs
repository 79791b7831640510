/*
 * Supplies the Nordevio-specific parts of a base dialog that deletes a list of items one at a
 * time: translated captions and status messages, the per-item cancel call, and a progress line for
 * each item. The constructor hands the items to the base class as a list of objects. Delete and
 * GetDeletingProgressMessage both cast every item to cls_NordevioOrderInfo.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.Nordevio;
using TickerChartLive.Views.Dialogs.DeleteSeveral;
using TickerChartLive;
using TickerChartLive_Properties;
using TickerChartLive.Services.TextTranslation;
using System.Collections;
using System.Linq;

namespace TickerChartLive.Views.Dialogs.Trading.Nordevio
{
    /// <summary>
    /// Dialog for deleting several Nordevio orders one at a time.
    /// </summary>
    public class NordevioDeleteSeveralOrdersDialog : DeleteSeveralDialog
    {
        /// <summary>
        /// ToList enumerates the non-generic sequence right away, so the base class gets its own
        /// List&lt;object&gt;, and later changes to the source collection do not reach it.
        /// </summary>
        public NordevioDeleteSeveralOrdersDialog(string portfolioId, IEnumerable lstToDelete)
            : base(lstToDelete.Cast<object>().ToList())
        {
            InitializeComponent();
        }

        public override string Title { get { return TcTextTranslation.ArabizingFormText("Removing Several Orders", 0); } }

        public override string PreparingForDeleteStatus { get { return TcTextTranslation.ArabizingFormText("Preparing for delete orders...", 1); } }

        public override string SuccessMessage { get { return TcTextTranslation.ArabizingFormText("All orders has been cancelled", 4); } }

        public override string ErrorMessage { get { return TcTextTranslation.ArabizingFormText("Can't cancel several orders", 3); } }

        protected override bool Delete(object obj)
        {
            // Each item is cast straight to cls_NordevioOrderInfo, so every object handed to this
            // dialog must be a Nordevio order; anything else throws an InvalidCastException.
            cls_NordevioOrderInfo OrderInfo = (cls_NordevioOrderInfo)obj;
            var response = NordevioService.Instance.DeleteOrder(OrderInfo);
            // A null response from DeleteOrder counts as a failed deletion. Otherwise the
            // service's own IsSuccess flag is the result.
            if (response != null)
                return response.IsSuccess;

            return false;            
        }

        /// <summary>
        /// Nothing extra happens once the run ends, whether it succeeded or failed.
        /// </summary>
        protected override void AfterDelete(bool isSuccess, List<object> lstToDelete)
        { }
        
        protected override string GetDeletingProgressMessage(object obj)
        {
            cls_NordevioOrderInfo OrderInfo = (cls_NordevioOrderInfo)obj;
            // The template's three placeholders are filled in order: order Id, translated order
            // type, then instrument name.
            string message = TcTextTranslation.ArabizingFormText("Cancelling Order #:[{0}] [{1}] of instrument {2}", 2);
            string orderType = NordevioService.TranslateNordevioOrderType(OrderInfo.Type);
            // The company lookup key joins symbol and market abbreviation with a dot. For example,
            // symbol "ABC" and abbreviation "X" give "ABC.X".
            string instrumentName = MarketsInfoService.Instance.GetCompanyName(OrderInfo.Symbol + "." + BrokersController.TraderAuthorizedMarketAbrv);
            return string.Format(message, OrderInfo.Id, orderType, instrumentName);

        }

        #region IDisposable Support

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The designer container is disposed only on an explicit Dispose (disposing true), and the
        /// base dialog is always disposed afterwards.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "NordevioDeleteSeveralOrdersDialog";
        }

        #endregion
    }
}
