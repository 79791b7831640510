/*
 * Configures a retracement drawing on the Fibonacci line base: eight levels from 0 to 2.618, each
 * with its own theme-coloured pen.
 */
using System;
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
	/// Saved drawings use the XML type name TickerFibonacciObject rather than the class name.
	/// </summary>
	[XmlType(TypeName = "TickerFibonacciObject")]
	[Serializable]
	public class FibonacciRetracementObject : TickerFibonacciLineBase
	{
		public override void InitFibo()
		{
			base.InitFibo();
			Split = new float[] { 0f, 0.382f, 0.5f, 0.618f, 1f, 1.272f, 1.618f, 2.618f };

			Pens = new PenMapper[8];
			Pens[0] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color48, 2);
			Pens[1] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color40, 1);
			Pens[2] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color29, 1);
			Pens[3] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color30, 1);
			Pens[4] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color44, 2);
			Pens[5] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color38, 1);
			Pens[6] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color28, 1);
			Pens[7] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color50, 2);

			// Pens match Split by index: the three 2-pixel pens, for levels 0, 1 and 2.618, keep
			// their style, while every 1-pixel level is dotted.
			Pens[1].DashStyle = DashStyle.Dot;
			Pens[2].DashStyle = DashStyle.Dot;
			Pens[3].DashStyle = DashStyle.Dot;
			Pens[5].DashStyle = DashStyle.Dot;
			Pens[6].DashStyle = DashStyle.Dot;
		}

		public FibonacciRetracementObject()
		{
		}
	}
}
