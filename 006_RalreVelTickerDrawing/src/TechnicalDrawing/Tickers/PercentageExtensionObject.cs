/*
 * Configures an extension drawing on the Fibonacci line base with seven whole-number levels from
 * -3 to 3, one theme-coloured pen each, and Reverse set to true.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Common;
using System.Drawing.Drawing2D;
using TickerChartInd;
using ObtaRia;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
namespace RalreVel.TickerDrawing.TechnicalDrawing.Tickers
{
	[XmlType(TypeName = "TickerPrecentAObject")]
	public class PercentageExtensionObject : TickerFibonacciLineBase
	{
		public override void InitFibo()
		{
			base.InitFibo();

			Split = new float[] { -3f, -2f, -1f, 0f, 1f, 2f, 3f };

			Pens = new PenMapper[7];
			Pens[0] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color48, 2);
			Pens[1] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color40, 1);
			Pens[2] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color29, 1);
			Pens[3] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color30, 1);
			Pens[4] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color38, 1);
			Pens[5] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color28, 1);
			Pens[6] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color50, 2);

			// Levels -2, -1, 0 and 2 are dotted; -3 and 3 have 2-pixel pens, and level 1 keeps a
			// 1-pixel pen with its style unchanged.
			Pens[1].DashStyle = DashStyle.Dot;
			Pens[2].DashStyle = DashStyle.Dot;
			Pens[3].DashStyle = DashStyle.Dot;
			Pens[5].DashStyle = DashStyle.Dot;

			Reverse = true;
		}

		public PercentageExtensionObject()
		{
		}
	}
}
