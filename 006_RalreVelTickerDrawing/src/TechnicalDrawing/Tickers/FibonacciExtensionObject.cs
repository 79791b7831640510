/*
 * Configures an extension drawing on the Fibonacci line base: fourteen level ratios in Split, each
 * paired by index with a theme-coloured pen, and Reverse set to true.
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
	[XmlType(TypeName = "TickerFibonacciAObject")]
	public class FibonacciExtensionObject : TickerFibonacciLineBase
	{
		public override void InitFibo()
		{
			base.InitFibo();

			// Levels run from 0 up to 29.029; Pens below holds one entry per level in the same
			// order.
			Split = new float[] { 0f, 1f, 1.382f, 1.5f, 1.618f, 1.764f, 2f, 2.382f, 2.618f, 4.236f, 6.853f, 11.088f, 17.941f, 29.029f };

			Pens = new PenMapper[14];
			Pens[0] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color48, 2);
			Pens[1] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color38, 2);
			Pens[2] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color28, 1);
			Pens[3] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color50, 1);
			Pens[4] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color39, 1);
			Pens[5] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color44, 1);
			Pens[6] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color44, 1);
			Pens[7] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color34, 1);
			Pens[8] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color29, 1);
			Pens[9] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color30, 1);
			Pens[10] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color56, 1);
			Pens[11] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color43, 1);
			Pens[12] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color40, 1);
			Pens[13] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color48, 2);

			// Dots every pen except the first, the last and index 5, so levels 0, 1.764 and 29.029
			// keep their style. Index 6 shares index 5's colour but is dotted.
			for (int i = 1; i < Pens.Length - 1; i++)
			{
				if (i != 5)
				{
					Pens[i].DashStyle = DashStyle.Dot;
				}
			}

			Reverse = true;
		}

		public FibonacciExtensionObject()
		{
		}
	}
}
