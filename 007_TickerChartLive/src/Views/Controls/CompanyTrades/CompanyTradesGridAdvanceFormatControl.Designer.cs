namespace TickerChartLive.Views.Controls.CompanyTrades
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class CompanyTradesGridAdvanceFormatControl : System.Windows.Forms.UserControl
    {

        // UserControl overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && _Container is object)
                {
                    _Container.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Required by the Windows Form Designer
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // CompanyTradesGridAdvanceFormatControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "CompanyTradesGridAdvanceFormatControl";
            Size = new System.Drawing.Size(506, 532);
            ResumeLayout(false);
            PerformLayout();
        }

        private System.ComponentModel.Container _Container;
        private TickerChartLive_Properties.clsCompanyTradeProperties _propCompanyTrades;
        internal FenvoVo.CustomControls.CustomColorPicker _ColorPicker_SpecialTradeBackground;
        internal FenvoVo.CustomControls.CustomLabel _Label_Text;
        internal FenvoVo.CustomControls.CustomColorPicker _ColorPicker_SpecialTradeText;
        internal FenvoVo.CustomControls.CustomLabel _Label_Background;
        internal FenvoVo.CustomControls.CustomCheckBox _CheckBox_PriceTextbackground;
        internal FenvoVo.CustomControls.CustomCheckBox _CheckBox_CompanySummaryBar;
        internal FenvoVo.CustomControls.CustomHelpButton _HelpControl_CompanySummaryBar;
    }
}
