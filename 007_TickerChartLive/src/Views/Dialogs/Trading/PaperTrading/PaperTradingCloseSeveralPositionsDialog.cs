/*
 * Closes a batch of paper-trading positions by specializing DeleteSeveralDialog. The constructor
 * hands the items to the base as an object list. The overridden text properties supply the title
 * and status strings from the current translation. Delete closes one position synchronously and
 * reports success as a bool. AfterDelete refreshes the paper-trading accounts without looking at
 * its arguments, so the refresh happens whether closing succeeded or failed.
 */
using System.Collections.Generic;
using TickerChartLive.Services.Trading.PaperTrading;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.DeleteSeveral;
using TickerChartLive_Properties;
using System.Collections;
using System.Linq;

namespace TickerChartLive.Views.Dialogs.Trading.PaperTrading
{
    public class PaperTradingCloseSeveralPositionsDialog : DeleteSeveralDialog
    {
        /// <summary>
        /// Accepts any non-generic sequence and copies it with Cast&lt;object&gt;().ToList() into
        /// the List&lt;object&gt; the base constructor takes. A null argument throws there. Every
        /// element must be a cls_PaperTradingPositionInfo, or the casts in Delete and
        /// GetDeletingProgressMessage throw InvalidCastException.
        /// </summary>
        public PaperTradingCloseSeveralPositionsDialog(IEnumerable lstToDelete)
            : base(lstToDelete.Cast<object>().ToList())
        {
        }

        #region Properties
        public override string Title
        {
            get
            {
                return TcTextTranslation.ArabizingFormText(TcTextTranslation.instance.CurrentLanguage.PaperTrading_CloseSeveralPositionsDialog_CloseSeveralPositions_Btn, 0);

            }
        }
        public override string PreparingForDeleteStatus
        {
            get
            {
                return TcTextTranslation.ArabizingFormText(TcTextTranslation.instance.CurrentLanguage.PaperTrading_CloseSeveralPositionsDialog_CloseSeveralPositions_Status, 1);
            }
        }
        public override string SuccessMessage
        {
            get
            {
                return TcTextTranslation.ArabizingFormText(TcTextTranslation.instance.CurrentLanguage.PaperTrading_CloseSeveralPositionsDialog_CloseSeveralPositions_SuccessStatus, 4);
            }
        }
        public override string ErrorMessage
        {
            get
            {
                return TcTextTranslation.ArabizingFormText(TcTextTranslation.instance.CurrentLanguage.PaperTrading_CloseSeveralPositionsDialog_CloseSeveralPositions_ErrorStatus, 3);
            }
        }
        #endregion

        #region Functions
        protected override void AfterDelete(bool isSuccess, List<object> lstToDelete)
        {
            PaperTradingService.Instance.RefreshAccounts(true);
        }

        /// <summary>
        /// Closes the position on the calling thread and reduces the service result to the bool the
        /// base dialog expects. A non-position object throws on the cast rather than returning
        /// false.
        /// </summary>
        protected override bool Delete(object obj)
        {
            cls_PaperTradingPositionInfo clsPositionInfo = (cls_PaperTradingPositionInfo)obj;

            return PaperTradingService.Instance.ClosePositionOnThisThread(clsPositionInfo).IsSuccess;
        }

        /// <summary>
        /// The translated pending text is used as a format string, so a placeholder in it receives
        /// the company name looked up by the position's FullSymbol.
        /// </summary>
        protected override string GetDeletingProgressMessage(object obj)
        {
            cls_PaperTradingPositionInfo clsPositionInfo = (cls_PaperTradingPositionInfo)obj;
            string pendingResultMessage = TcTextTranslation.ArabizingFormText(TcTextTranslation.instance.CurrentLanguage.PaperTrading_CloseSeveralPositionsDialog_CloseSeveralPositions_PendingResult, 2);
            return string.Format(pendingResultMessage, MarketsInfoService.Instance.GetCompanyName(clsPositionInfo.FullSymbol));
        }
        #endregion
    }
}
