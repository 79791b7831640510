/*
 * Closes a batch of CYVIVEL positions by supplying a DeleteSeveralDialog with translated texts, a
 * progress line for each item and the close of each item. The items arrive as any non-generic
 * sequence and are copied into a List<object> for the base. Each item must be a
 * CYVIVELPositionInfo, since both per-item overrides cast to that type.
 */
using System.Collections.Generic;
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
    public class CYVIVELCloseSeveralPositionsDialog : DeleteSeveralDialog
    {
        /// <summary>
        /// Cast&lt;object&gt;().ToList() copies the non-generic sequence into the
        /// List&lt;object&gt; that the base constructor takes.
        /// </summary>
        public CYVIVELCloseSeveralPositionsDialog(IEnumerable lstToDelete)
            : base(lstToDelete.Cast<object>().ToList())
        {
        }

        #region Properties

        /// <summary>
        /// All texts share one translation key and are told apart by index: 0 title, 1 preparing, 2
        /// progress, 3 error, 4 success.
        /// </summary>
        public override string Title
        {
            get
            {
                return TcTextTranslation.ArabizingFormText("CYVIVELCloseSeveralPositionsDialogText", 0);
            }
        }

        public override string PreparingForDeleteStatus
        {
            get
            {
                return TcTextTranslation.ArabizingFormText("CYVIVELCloseSeveralPositionsDialogText", 1);
            }
        }

        public override string SuccessMessage
        {
            get { return TcTextTranslation.ArabizingFormText("CYVIVELCloseSeveralPositionsDialogText", 4); }
        }

        public override string ErrorMessage
        {
            get { return TcTextTranslation.ArabizingFormText("CYVIVELCloseSeveralPositionsDialogText", 3); }
        }

        #endregion Properties

        #region Protecteds Methods

        /// <summary>
        /// Sends the close request and uses its response right away. A null response or IsSuccess
        /// set to false is reported to the base as a failure.
        /// </summary>
        protected override bool Delete(object obj)
        {
            CYVIVELPositionInfo posToDelete = (CYVIVELPositionInfo) obj;

            CYVIVELResponse response = CYVIVELService.Instance.ClosePositionOnThisThread(posToDelete);
            
            return response != null && response.IsSuccess;
        }

        /// <summary>
        /// No extra work is done once the batch finishes.
        /// </summary>
        protected override void AfterDelete(bool isSuccess, List<object> lstToDelete)
        {
            
        }

        /// <summary>
        /// The translated template receives the company name, looked up from the position's symbol,
        /// as {0}.
        /// </summary>
        protected override string GetDeletingProgressMessage(object obj)
        {
            CYVIVELPositionInfo posToDelete = (CYVIVELPositionInfo) obj;

            string statusMessage = TcTextTranslation.ArabizingFormText("CYVIVELCloseSeveralPositionsDialogText", 2);
            string companyName = MarketsInfoService.Instance.GetCompanyName(posToDelete.Symbol);

            return string.Format(statusMessage, companyName);
        }

        #endregion Protecteds Methods
    }
}
