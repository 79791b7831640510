/*
 * Deletes a batch of TradeStation orders through the DeleteSeveralDialog base, which is given the
 * items and asks this class for captions and per-item work. Delete sends one order ID to
 * TradeStationService and reports success. AfterDelete refreshes accounts once the batch is done,
 * and GetDeletingProgressMessage builds the status line for the order being removed.
 */
using System;
using System.Collections.Generic;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Trading.TradeStation;
using TickerChartLive.Views.Dialogs.DeleteSeveral;
using TickerChartLive.Services.TextTranslation;
using System.Collections;
using System.Linq;

namespace TickerChartLive.Views.Dialogs.Trading.TradeStation
{
    public class TradeStationDeleteSeveralOrdersDialog : DeleteSeveralDialog
    {
        /// <summary>
        /// Any non-generic sequence is copied once into a List&lt;object&gt; for the base; a null
        /// argument throws at the Cast call.
        /// </summary>
        public TradeStationDeleteSeveralOrdersDialog(IEnumerable lstToDelete)
            : base(lstToDelete.Cast<object>().ToList())
        {
        }

        #region Properties
        public override string Title
        {
            // Each caption comes from TcTextTranslation.ArabizingFormText with its own index; the
            // five indexes in this class, 0 to 4, are all different.
            get { return TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1485152368 ^ -1485090738), 0); }
        }

        public override string PreparingForDeleteStatus
        {
            get { return TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1391946383 ^ -1391879505), 1); }
        }

        public override string SuccessMessage
        {
            get { return TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1361941312 ^ -1361878242), 4); }
        }

        public override string ErrorMessage
        {
            get { return TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536939311), 3); }
        }

        #endregion
        #region Methods
        protected override bool Delete(object obj)
        {
            // An item that is not a TradeStationMyOrderInfo throws InvalidCastException here.
            TradeStationMyOrderInfo orderInfo = (TradeStationMyOrderInfo)obj;
            TradeStationResponse response = TradeStationService.Instance.DeleteOrderFromServer(orderInfo.OrderID);
            // A null response counts as a failure, the same as one whose IsSuccess is false.
            return (response != null && response.IsSuccess);
        }

        protected override void AfterDelete(bool isSuccess, List<object> lstToDelete)
        {
            // Runs whatever the outcome, since isSuccess and the list are not read.
            TradeStationService.Instance.RefreshAccounts(true);
        }

        protected override string GetDeletingProgressMessage(object obj)
        {
            TradeStationMyOrderInfo orderInfo = (TradeStationMyOrderInfo)obj;
            string stringFormat = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1289703951), 2);
            string action = TradeStationService.TranslateOrderAction(orderInfo.Action);
            string companyName = MarketsInfoService.Instance.GetCompanyName(orderInfo.Symbol);

            // Order ID fills {0}, the translated action {1} and the company name {2}. A format
            // that needs a fourth argument throws FormatException.
            string message = string.Format(stringFormat, orderInfo.OrderID, action, companyName);

            return message;
        }
        #endregion
    }
}
