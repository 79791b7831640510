using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace TickerChartLive.Views.Controls.MarketReports
{
    [DesignerGenerated()]
    public partial class MarketReportsColumnsColorControl : UserControl
    {
        private System.ComponentModel.Container components;
        internal TickerChartLive.Views.Controls.PropertiesControls.EditColumnsColorControl m_mrEditColumnsColorControl;

        // UserControl overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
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
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // MarketReportsColumnsColorControl
            // 
            AutoScaleDimensions = new SizeF(6.0f, 13.0f);
            AutoScaleMode = AutoScaleMode.Font;
            Name = (("\t" + "\0" + "\0\a\t" + "\t\u0001\0"));
            Size = new Size(506, 532);
            ResumeLayout(false);
            PerformLayout();
        }

        public string CurrentColumn
        {
            set
            {
                m_mrEditColumnsColorControl.CurrentColumn = value;
            }
        }
    }
}
