/*
 * Base for chart tooltips: it pins alignment to the top center of the parent, copies the current
 * theme's colors once at construction, and switches the control to double-buffered painting that
 * it draws itself.
 */
using System.Windows.Forms;
using FenvoVo.ToolTips;
using ObtaRia;
using TickerChartLib.TickerForm;
namespace ChartControl4.Views.ToolTips
{
	public abstract class ChartCustomToolTipBase : CustomToolTipBase
    {
        private TickerChartChartControl _TickerChartControl;
        public TickerChartChartControl TickerChartControl
        {
            get
            {
                return _TickerChartControl;
            }
            set
            {
                _TickerChartControl = value;
            }
        }

        protected ChartCustomToolTipBase()
        {
            Alignment = ToolTipAlignment.TopCenterParent;

            BackColor = Main.CurrentTheme.Chart_ToolTip_BackColor;
            ForeColor = Main.CurrentTheme.Chart_ToolTip_ForeColor;
            BorderColor = Main.CurrentTheme.Chart_ToolTip_BorderColor;

            // With UserPaint, AllPaintingInWmPaint and DoubleBuffer the control draws itself in a
            // single buffered pass, and ResizeRedraw repaints all of it after every resize.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// Left empty: chart tooltips do no extra work before or after being shown.
        /// </summary>
        public override void HandleToolTipOnShown()
        {
        }

        public override void HandleToolTipBeforeShown()
        {
        }
    }
}
