/*
 * Deletes a batch of alerts by id on top of the shared delete-several dialog, supplying localized
 * title and status texts plus per-item and after-batch hooks. Delete handles one item, which must
 * be a string id. Both Delete and AfterDelete check the DeleteMyAlerts authorization first and do
 * nothing further without it. AfterDelete moves the progress display near completion on the UI
 * thread, reports the deleted ids to the alerts service on success, and then refreshes the alerts.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Common;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.TextTranslation;
using System.Collections;
using System.Linq;

namespace TickerChartLive.Views.Dialogs.Alerts
{
    public class DeleteSeveralAlertsDialog : TickerChartLive.Views.Dialogs.DeleteSeveral.DeleteSeveralDialog
    {
        /// <summary>
        /// Cast&lt;object&gt;() accepts any non-generic sequence, and ToList takes a snapshot, so
        /// later changes to the source do not alter the batch handed to the base.
        /// </summary>
        public DeleteSeveralAlertsDialog(IEnumerable lstToDelete)
            : base(lstToDelete.Cast<object>().ToList())
        {
            InitializeComponent();
        }

        private IContainer components;

        #region Properties
        public override string Title => TcTextTranslation.ArabizingFormText(_TickerChartLiveResources.ALERTS_DELETE_DIALOG_TITLE, 0);
        public override string PreparingForDeleteStatus => TcTextTranslation.ArabizingFormText(_TickerChartLiveResources.PREPARING_FOR_DELETE_WITHOUT_DOTS, 2);
        public override string SuccessMessage => TcTextTranslation.ArabizingFormText(_TickerChartLiveResources.SEVERAL_ALERTS_DELETED_SUCCESFULLY, 5);
        public override string ErrorMessage => TcTextTranslation.ArabizingFormText(_TickerChartLiveResources.ERROR_DELETING_SEVERAL_ALERTS, 4);
        #endregion
        #region Private Methods
        protected override bool Delete(object obj)
        {
            // A direct cast: an item that is not a string throws InvalidCastException here rather
            // than being skipped.
            var id = (string)obj;
            // Without permission the item reports false and the alerts service is never called.
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.DeleteMyAlerts))
                return false;
            // Runs the delete synchronously on the calling thread and turns the service result
            // into a plain success flag.
            return AlertsService.Instance.DeleteAlertOnThisThread(id).IsSuccess;
        }

        protected override void AfterDelete(bool isSuccess, List<object> lstToDelete)
        {
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.DeleteMyAlerts))
                return;
            // For string items ToString returns the same id, giving the typed list the service
            // expects.
            List<string> ids = lstToDelete.ConvertAll(i => i.ToString());
            // BeginInvoke queues the label and progress-bar change on the dialog's UI thread and
            // returns without waiting for it.
            BeginInvoke((MethodInvoker)delegate
            {
                lbl_status.Text = TcTextTranslation.ArabizingFormText(_TickerChartLiveResources.DELETING_ALERTS_WITH_DOTS, 6);
                // Stops one step short of full, for example 99 when MaximumValue is 100.
                pbProgress.ProgressBarValue = pbProgress.MaximumValue - 1;
            });
            if (isSuccess)
                AlertsService.Instance.HandleAlertDeletedOrUpdated(ids);
            // Refreshes even after a failed batch, so deletions that did succeed still show up in
            // the list.
            AlertsService.Instance.RefreshAlertsOnThisThread(true);
        }

        protected override string GetDeletingProgressMessage(object obj)
        {
            return TcTextTranslation.ArabizingFormText(_TickerChartLiveResources.DELETING_ALERTS_WITH_DOTS, 3);
        }
		#endregion
		#region Designer generated controls
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

        }
        #endregion
        #endregion
    }
}
