/*
 * Deletes a batch of smart orders by filling in the hooks of the shared delete-several dialog. The
 * base class receives the items as a list of objects, calls Delete once per item, asks for a
 * progress message per item, and then calls AfterDelete with the overall outcome. Each item is a
 * smart-order id. Deleting it removes the smart order and, for order-type alerts, the linked alert
 * as well. The alert list is refreshed afterwards whether or not the batch succeeded.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Common;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.SmartOrder;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.DeleteSeveral;
using System.Collections;
using System.Linq;

namespace TickerChartLive.Views.Dialogs.Trading
{
    public class DeleteSeveralSmartOrdersDialog : DeleteSeveralDialog
    {
        /// <summary>
        /// The ids are copied into a List&lt;object&gt; with Cast, so any non-generic enumerable
        /// can be passed; a null argument throws before the base constructor runs.
        /// </summary>
        public DeleteSeveralSmartOrdersDialog(IEnumerable lstToDelete)
            : base(lstToDelete.Cast<object>().ToList())
        {
            InitializeComponent();
        }

        private IContainer components;

        #region Protected Properties

        public override string Title
        {
            get
            {
                return TcTextTranslation.ArabizingFormText("Delete Several Smart Orders", 0);
            }
        }

        public override string PreparingForDeleteStatus
        {
            get
            {
                return TcTextTranslation.ArabizingFormText("Please Wait...", 2);
            }
        }

        public override string SuccessMessage
        {
            get
            {
                return TcTextTranslation.ArabizingFormText("Delete Several Smart Orders", 5);
            }
        }

        public override string ErrorMessage
        {
            get
            {
                return TcTextTranslation.ArabizingFormText("Failed to delete alerts!", 4);
            }
        }

        #endregion

        #region Delete alerts

        /// <summary>
        /// Returns false without deleting anything when the id has no smart order, when the
        /// smart-orders feature is not authorized, or when the order's alert is not found. The cast
        /// throws if the item is some type other than string.
        /// </summary>
        protected override bool Delete(object obj)
        {
            string soID = (string)obj;

            TickerChartLive_Properties.clsSmartOrderInfo alertToDelete = SmartOrdersService.Instance.GetSmartOrder(soID);

            if (alertToDelete == null)
                return false;

            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.SmartOrders))
                return false;

            var SOAlert = AlertsService.Instance.Alerts.GetAlertInfoById(alertToDelete.AlertId);

            if (SOAlert == null)
                return false;
            // The smart order is deleted first. The linked alert is deleted only if that succeeded
            // and the alert is of ORDER type, so the value returned is the alert deletion's result
            // in that case and the smart order's result otherwise.
            var res = SmartOrdersService.Instance.DeleteSmartOrderOnThisThreadWithoutActions(soID);
            if (res.IsSuccess && SOAlert.AlertType == TickerChartLive_Properties.AlertType.ORDER)
                res = AlertsService.Instance.DeleteAlertOnThisThread(SOAlert.ID);

            return res.IsSuccess;
        }

        protected override void AfterDelete(bool isSuccess, List<object> lstToDelete)
        {
            // BeginInvoke marshals the label and progress updates to the UI thread, since this may
            // run on the deleting thread. A failure is shown by the base dialog's ShowResult.
            if (isSuccess)
                this.BeginInvoke(new MethodInvoker(DeleteAlertsSuccessfully));
            // Runs after every batch, failed or not, so the alert list reflects whatever items
            // were removed before a failure.
            AlertsService.Instance.RefreshAlertsOnThisThread(true);
        }

        protected override string GetDeletingProgressMessage(object obj)
        {
            return TcTextTranslation.ArabizingFormText("Deleting Smart Order ...", 3);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Private Methods

        #region Initialization

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

        private void DeleteAlertsSuccessfully()
        {
            lbl_status.Text = TcTextTranslation.ArabizingFormText("Smart Orders Successfully Deleted...", 6);
            pbProgress.ProgressBarValue = pbProgress.MaximumValue - 1;
        }


        #endregion
    }
}
