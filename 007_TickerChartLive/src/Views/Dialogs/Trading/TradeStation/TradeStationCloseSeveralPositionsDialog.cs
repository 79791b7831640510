/*
 * Closes several trading positions through the shared multi-item delete dialog. It supplies only
 * the translated texts and the per-item actions. The given items are copied into a List<object>,
 * and each one is expected to be a TradeStationPositionInfo. Closing is a blocking call on the
 * current thread, a null response counts as failure, and accounts are refreshed once afterwards.
 */
using System.Collections.Generic;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Trading.TradeStation;
using TickerChartLive.Views.Dialogs.DeleteSeveral;
using TickerChartLive.Services.TextTranslation;
using System.Collections;
using System.Linq;

namespace TickerChartLive.Views.Dialogs.Trading.TradeStation
{
    public class  TradeStationCloseSeveralPositionsDialog :   DeleteSeveralDialog 
    {
        /// <summary>
        /// Any IEnumerable is accepted. Cast&lt;object&gt;().ToList() takes a snapshot, so later
        /// changes to the source do not affect the dialog.
        /// </summary>
        public TradeStationCloseSeveralPositionsDialog(IEnumerable lstToDelete)
            : base(lstToDelete.Cast<object>().ToList())
        {
        }

        #region Overridden Properties
        public override string Title
        {
            get
            {
                return TcTextTranslation.ArabizingFormText("غلق المراكز", 0);
            }
        }

        public override string PreparingForDeleteStatus
        {
            get
            {
                return TcTextTranslation.ArabizingFormText("جاري الاستعداد لغلق المراكز", 1);
            }
        }

        public override string SuccessMessage
        {
            get
            {
                return TcTextTranslation.ArabizingFormText("تم غلق المراكز بنجاح", 4);
            }
        }

        public override string ErrorMessage
        {
            get
            {
                return TcTextTranslation.ArabizingFormText("لم يتم غلق المراكز", 3);
            }
        }
#endregion

        #region Overridden methods
        /// <summary>
        /// Returns whether one position closed. A null response counts as failure, and an item of
        /// another type throws at the cast.
        /// </summary>
        protected override bool Delete(object obj)
        {
            TradeStationPositionInfo position = (TradeStationPositionInfo)obj;
            TradeStationResponse response = TradeStationService.Instance.ClosePositionOnThisThread(position);
            if (response != null)
            {
                return response.IsSuccess;
            }
            return false;
        }

        /// <summary>
        /// Refreshes accounts whether or not the closes succeeded, so positions closed before a
        /// failure still show up.
        /// </summary>
        protected override void AfterDelete(bool isSuccess, List<object> lstToDelete)
        {
            TradeStationService.Instance.RefreshAccounts(true);
        }

        protected override string GetDeletingProgressMessage(object obj)
        {
            TradeStationPositionInfo position = (TradeStationPositionInfo)obj;
            // Placeholder {0} takes the position key and {1} the company name looked up from the
            // position's symbol.
            string message = TcTextTranslation.ArabizingFormText("جاري غلق مركز {0} للسهم {1}", 2);
            string security = MarketsInfoService.Instance.GetCompanyName(position.Symbol);
            return string.Format(message, position.Key, security);
        } 
        #endregion
    }
}
