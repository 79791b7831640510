/*
 * Sets up the Alerts drawing element of a chart: the constructor copies its icon, text, fixed-size
 * font and idle and hover colours from the current theme. It also sets a fixed alpha, and
 * DrawingType reports the Alerts kind for any code that tells drawing elements apart.
 */
using System.Drawing;
using TickerChartLib;

namespace ChartControl4
{
    public class AlertsChartControl : ChartControlDrawing
    {
        public override ChartControlDrawingType DrawingType {
            get { return ChartControlDrawingType.Alerts; }
        }
        
		public AlertsChartControl(TickerChartChartControl tickerChartChartControl) : base(tickerChartChartControl)
		{
            // Theme values are read only here, once, when the element is built.
            Icon = ObtaRia.Main.CurrentTheme.ChartContainsAlertsIcon;
            Text = FormTextLocalizer.ArabizingFormText("ChartControlAlerts", 0);
            TextFont = ObtaRia.Main.CurrentTheme.SmallNumberFont.NonResizableFont;
            BackColor_Hover = ObtaRia.Main.CurrentTheme.Chart_Alerts_Button_BackColor_Hover;
            BackColor_Idle = ObtaRia.Main.CurrentTheme.Chart_Alerts_Button_BackColor_Idle;
            BorderColor_Hover = ObtaRia.Main.CurrentTheme.Chart_Alerts_Button_BorderColor_Hover;
            BorderColor_Idle = ObtaRia.Main.CurrentTheme.Chart_Alerts_Button_BorderColor_Idle;
            TextColor_Hover = ObtaRia.Main.CurrentTheme.Chart_Alerts_Button_TextColor_Hover;
            TextColor_Idle = ObtaRia.Main.CurrentTheme.Chart_Alerts_Button_TextColor_Idle;
            Alpha = 0.3f;
		}
	}
}
