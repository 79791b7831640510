/*
 * Configures a retracement drawing on the Fibonacci line base with eleven levels from 0 to 1, in
 * eighths and thirds, each with its own theme-coloured pen.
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
	/// <summary>
	/// Saved under the XML type name TickerPrecentObject, spelled as it stands.
	/// </summary>
	[XmlType(TypeName = "TickerPrecentObject")]
	public class PercentageRetracementObject : TickerFibonacciLineBase
	{
		public override void InitFibo()
		{
			base.InitFibo();
			// The end levels 0 and 1 get 3-pixel pens and the nine inner levels 1-pixel pens.
			// Unlike the other level drawings, no dash style is set here.
			Split = new float[] { 0f, 0.125f, 0.25f, 0.33333334f, 0.375f, 0.5f, 0.625f, 0.6666667f, 0.75f, 0.875f, 1f };

			Pens = new PenMapper[11];
			Pens[0] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color48, 3);
			Pens[1] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color40, 1);
			Pens[2] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color29, 1);
			Pens[3] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color30, 1);
			Pens[4] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color56, 1);
			Pens[5] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color38, 1);
			Pens[6] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color28, 1);
			Pens[7] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color50, 1);
			Pens[8] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color39, 1);
			Pens[9] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color44, 1);
			Pens[10] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color50, 3);
		}

		public PercentageRetracementObject()
		{
		}
	}
}
