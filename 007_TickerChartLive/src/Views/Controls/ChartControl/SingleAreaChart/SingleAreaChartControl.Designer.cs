using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartLib.TickerForm;
using ChartControl4.DataProvider;

namespace TickerChartLive.Views.Controls.ChartControl.SingleAreaChart
{
    public partial class SingleAreaChartControl
    {
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private System.ComponentModel.Container components = null;

        #region Dispose
        protected override void Dispose(System.Boolean disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        #endregion
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SingleAreaChartControl";
            this.Size = new System.Drawing.Size(391, 337);

            this.ResumeLayout(false);
        }
        #endregion
        #region Constructor & Destructor

        #region Delegates
        public delegate string DelegateFormatDouble(string key, double value);
        #endregion
        #region Events
        public event ChartWinControlMouseMoveRequested ChartWinControlOnMouseMove;
        public event ChartWinControlMouseLeaveRequested ChartWinControlOnMouseLeave;
        public delegate void ChartWinControlMouseMoveRequested();
        public delegate void ChartWinControlMouseLeaveRequested();
        #endregion

        #endregion
        #region Chart Control
        public Color AreaBackColor { get; set; }
        public Color FormulaLineColor { get; set; }
        public int FormulaLineSize { get; set; }
        public Color FormulaBackColor1 { get; set; }
        public Color FormulaBackColor2 { get; set; }
        public byte FormulaBackColorAlpha { get; set; }
        public Color ChartFrameColor { get; set; }
        public int ChartFrameWidth { get; set; }
        public DateTime EndTime { get; set; }
        public DateTime StartTime { get; set; }
        #endregion

    }
}
