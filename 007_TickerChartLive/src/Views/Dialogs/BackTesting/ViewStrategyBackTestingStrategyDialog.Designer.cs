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
		private void InitDesigner()
		{
			this.closeButton = new CustomButton();
			this.strategyInfoControl = new BackTestingStrategyInfoControl();
			this.SuspendLayout();
			// 
			// strategyInfoControl
			// 
			this.strategyInfoControl.Location = new System.Drawing.Point(11, 39);
			this.strategyInfoControl.Name = "strategyInfoControl";
			this.strategyInfoControl.Size = new System.Drawing.Size(659, 432);
			this.strategyInfoControl.TabIndex = 0;
			this.strategyInfoControl.TabStop = false;
			// 
			// closeButton
			// 
			this.closeButton.DialogResult = DialogResult.Cancel;
			this.closeButton.Location = new System.Drawing.Point(595, 486);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(75, 22);
			this.closeButton.TabIndex = 1;
			this.closeButton.NonResizableFont = true;
			this.Controls.Add(this.strategyInfoControl);
			this.Controls.Add(this.closeButton);
			this.ResumeLayout(false);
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
