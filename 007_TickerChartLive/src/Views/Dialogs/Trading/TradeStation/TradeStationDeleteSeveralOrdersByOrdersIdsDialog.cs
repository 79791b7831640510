/*
 * Deletes several orders, given by their id strings, through the shared multi-item delete dialog.
 * It supplies the translated texts and the per-item actions. Each deletion asks the server for one
 * order id, a null response counts as failure, and accounts are refreshed once afterwards.
 */
using System.Collections.Generic;
using TickerChartLive.Services.Trading.TradeStation;
using TickerChartLive.Views.Dialogs.DeleteSeveral;
using TickerChartLive.Services.TextTranslation;
using System.Collections;
using System.Linq;

namespace TickerChartLive.Views.Dialogs.Trading.TradeStation
{
    public class  TradeStationDeleteSeveralOrdersByOrdersIdsDialog :   DeleteSeveralDialog 
    {
        /// <summary>
        /// The items must be order id strings. They are copied into a List&lt;object&gt;, so later
        /// changes to the source do not matter.
        /// </summary>
        public TradeStationDeleteSeveralOrdersByOrdersIdsDialog(IEnumerable lstToDelete)
            : base(lstToDelete.Cast<object>().ToList())
        {
        }

        #region Overridden Properties
        public override string Title
        {
            get
            {
                return TcTextTranslation.ArabizingFormText("مسح أوامر", 0);
            }
        }

        public override string PreparingForDeleteStatus
        {
            get
            {
                return TcTextTranslation.ArabizingFormText("جاري الاستعداد لمسح الأوامر", 1);
            }
        }

        public override string SuccessMessage
        {
            get
            {
                return TcTextTranslation.ArabizingFormText("تم مسح الأوامر بنجاح", 4);
            }
        }

        public override string ErrorMessage
        {
            get
            {
                return TcTextTranslation.ArabizingFormText("لم يتم  مسح الأوامر", 3);
            }
        }
        #endregion

        #region Overridden methods
        /// <summary>
        /// Returns whether the server deleted the order. A null response counts as failure, and an
        /// item that is not a string throws at the cast.
        /// </summary>
        protected override bool Delete(object obj)
        {
            string orderID = (string)obj;
            TradeStationResponse response = TradeStationService.Instance.DeleteOrderFromServer(orderID);
            if (response != null)
            {
               
                return response.IsSuccess;
            }
            return false;
        }

        /// <summary>
        /// Refreshes accounts whatever the outcome, so orders removed before a failure still
        /// disappear from the view.
        /// </summary>
        protected override void AfterDelete(bool isSuccess, List<object> lstToDelete)
        {
            TradeStationService.Instance.RefreshAccounts(true);
        }

        /// <summary>
        /// The progress text shows the raw order id in placeholder {0}.
        /// </summary>
        protected override string GetDeletingProgressMessage(object obj)
        {
            string orderID = (string )obj;
            return string.Format(TcTextTranslation.ArabizingFormText("جاري مسح الأمر {0}", 5), orderID);
        }
        #endregion
    }
}
