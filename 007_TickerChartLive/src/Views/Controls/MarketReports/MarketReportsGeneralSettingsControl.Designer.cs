using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;

namespace TickerChartLive.Views.Controls.MarketReports
{
    public partial class MarketReportsGeneralSettingsControl : UserControl
    {
        private System.ComponentModel.Container components;
        internal FenvoVo.CustomControls.CustomLabel CustomLabel1;
        internal FenvoVo.CustomControls.ComboBox.CustomComboBox CustomComboBox1;

        // UserControl overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // IMPORTANT: The following procedure is required by the Windows Form Designer.
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // MarketReportsGeneralSettingsControl
            // 
            AutoScaleDimensions = new SizeF(6.0f, 13.0f);
            AutoScaleMode = AutoScaleMode.Font;
            Name = (("\0" + "\0" + "\a" + "" + "\0"));
            Size = new Size(506, 532);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
