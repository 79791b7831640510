using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using ObtaRia;

namespace TickerChartLive.Views.Controls.Trading.PaperTrading
{
    public partial class PaperTradingBuyAndSellOrderTypeControl
    {
        #region Variables
        private System.ComponentModel.IContainer components;
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(500, 500);
        }
        # endregion
    }
}
