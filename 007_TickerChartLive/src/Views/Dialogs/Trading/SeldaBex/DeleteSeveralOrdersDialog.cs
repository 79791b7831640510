/*
 * Confirms and carries out the deletion of several SeldaBex orders by overriding the members of
 * DeleteSeveralDialog. The constructor copies any untyped sequence into a List<object> for the
 * base class. Delete and GetDeletingProgressMessage each take one item and cast it to
 * cls_SeldaBexOrderInfo, so any other type in the list throws InvalidCastException. The translated
 * Title, status, success and error texts label the dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TickerChartLive.Views.Dialogs.DeleteSeveral;
using TickerChartLive_Properties;
using TickerChartLive.Services.Trading.SeldaBex;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;
using System.Collections;
using System.Linq;

namespace TickerChartLive.Views.Dialogs.Trading.SeldaBex
{
    public class DeleteSeveralOrdersDialog : DeleteSeveralDialog
    {
        /// <summary>
        /// Cast&lt;object&gt;().ToList() turns the untyped sequence into a new List&lt;object&gt;
        /// before the base constructor receives it. A null argument throws ArgumentNullException
        /// here.
        /// </summary>
        public DeleteSeveralOrdersDialog(IEnumerable lstToDelete)
            : base(lstToDelete.Cast<object>().ToList())
        {
            InitializeComponent();
        }

        public override string Title
        {
            get
            {
                return TcTextTranslation.ArabizingFormText("تأكيد مسح الامر", 0);
            }
        }

        public override string PreparingForDeleteStatus
        {
            get
            {
                return TcTextTranslation.ArabizingFormText("جاري مسح الامر ...", 1);
            }
        }


        public override string SuccessMessage
        {
            get
            {
                return TcTextTranslation.ArabizingFormText("تم مسح الامر بنجاح", 4);
            }
        }

        public override string ErrorMessage
        {
            get
            {
                return TcTextTranslation.ArabizingFormText("فشل في مسح الامر", 3);
            }
        }

        private string _userId;
        private IContainer components;

        /// <summary>
        /// Returns true only when the service gives back a response whose IsSuccess is set. A null
        /// response is reported as a failure rather than thrown. The order is identified by its
        /// OrderID together with _userId.
        /// </summary>
        protected override bool Delete(object obj)
        {
            cls_SeldaBexOrderInfo orderInfo = (cls_SeldaBexOrderInfo)obj;
            SeldaBexResponse response = SeldaBexService.Instance.DeleteOrder(_userId, orderInfo.OrderID);
            if (response != null)
            {
                return response.IsSuccess;
            }

            return false;
        }

        /// <summary>
        /// Nothing is refreshed or cleaned up after the run, whatever isSuccess is.
        /// </summary>
        protected override void AfterDelete(bool isSuccess, List<object> lstToDelete)
        {
            //do nothing
        }

        /// <summary>
        /// Fills the translated template's three slots in order: {0} is the order ID, {1} is the
        /// order type translated by SeldaBexService, and {2} is the company name looked up from the
        /// order's FullSymbol.
        /// </summary>
        protected override string GetDeletingProgressMessage(object obj)
        {
            cls_SeldaBexOrderInfo orderInfo = (cls_SeldaBexOrderInfo)obj;
            string str = TcTextTranslation.ArabizingFormText("جاري مسح الامر ذو رقم {0} ({1}) في سهم {2}", 2);
            string orderType = SeldaBexService.TranslateSeldaBexOrderType(orderInfo.Type);
            string companyName = MarketsInfoService.Instance.GetCompanyName(orderInfo.FullSymbol);

            return string.Format(str, orderInfo.OrderID, orderType, companyName);
        }

        /// <summary>
        /// Disposes the container created in InitializeComponent before the base form releases its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }

    }
}
