using System;
using System.ComponentModel;
using System.Windows.Forms;
using FenvoVo.CustomControls.CustomButton;

using ServerLogger = Common.ServerLogger.ServerLogger;
using TickerChartLive.Views.Controls.BackTesting;
using TickerChartLive.Services.BackTesting;
using Common;

namespace TickerChartLive.Views.Dialogs.BackTesting
{
    public partial class ViewStrategyBackTestingStrategyDialog
	{
        internal CustomButton closeButton;
        internal BackTestingStrategyInfoControl strategyInfoControl;
        private IContainer components;
        protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null) {
                this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.SuspendLayout();
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.Load += new EventHandler(this.frm_ViewStrategyBackTesting_Strategy_Load);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(681, 521);
			base.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
			base.MinimizeBox = false;
			base.Name = bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089847177);
			base.ShowIcon = false;
			this.ResumeLayout(false);
		}
	}
}
