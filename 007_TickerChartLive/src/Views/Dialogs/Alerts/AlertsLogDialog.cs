/*
 * Embeds the alerts log screen, a form of its own, inside this custom dialog frame by making it a
 * borderless child that fills the dialog, then copies its text into the title. Callers set AlertId
 * after construction, and the setter passes it straight to the embedded screen.
 */
using System.Windows.Forms;

using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using TickerChartLive.Views.Screens.Alerts;

namespace TickerChartLive.Views.Dialogs.Alerts
{
	public class AlertsLogDialog : FenvoVo.CustomControls.CustomDialogBox
	{
		#region Fields
		private AlertsLogScreen _alertsLogScreen;
		private System.ComponentModel.IContainer components;
		#endregion
		#region Construction
		public AlertsLogDialog()
		{
			try
			{
				InitializeComponent();
				_alertsLogScreen = AlertsLogScreen.DialogInstance;
				// A Form can only be added to another control's Controls collection once TopLevel
				// is false, so this must come before the Controls.Add below.
				_alertsLogScreen.TopLevel = false;
				_alertsLogScreen.FormBorderStyle = FormBorderStyle.None;
				_alertsLogScreen.Visible = true;
                _alertsLogScreen.Dock = DockStyle.Fill;
				this.Controls.Add(_alertsLogScreen);
                this.TitleText = _alertsLogScreen.Text;
				this.ShowMaxButton = false;
				this.ShowMinButton = false;
                this.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
			}
			catch (System.Exception ex)
			{
				// A failure here is only logged, so the dialog may open without the screen. If the
				// screen was never assigned, a later AlertId assignment throws.
				ServerLogger.Instance.LogError(ex);
			}
		}
		#endregion
		#region Properties
		/// <summary>
		/// Write-only: the value is not stored here, only handed to the embedded screen.
		/// </summary>
		public string AlertId
		{
			set 
			{
				_alertsLogScreen.SetAlertID(value);
			}
		}
		#endregion
		#region Private Methods
		#region Designer Methods
        #endregion
		#region Clean-Up and Initialization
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
            this.Text = "AlertsDialogForm";
            this.Size = new System.Drawing.Size(773, 380);
		}
		#endregion
		#endregion
		#endregion
	}
}
