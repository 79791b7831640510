using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;

namespace TickerChartLive.Views.Controls.ToolsToolBar.Trades
{
    public partial class TradeFilterItemControl
    {
        internal CustomLabel lblTypeTitle;
        internal CustomComboBox cmboPriceCondition;
        internal CustomNumericUpDown numValue;
        internal CustomNumericUpDown numToValue;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.None;
            this.Size = new Size(430, 30);
        }
    }
}
