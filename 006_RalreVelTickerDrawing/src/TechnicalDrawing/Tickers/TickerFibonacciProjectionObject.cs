/*
 * Sets up a Fibonacci projection with seven ratio levels from 0 to 2.618, pairing each Split entry
 * with the Pens entry at the same index and dotting every level except the first and last.
 */
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using ObtaRia;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Tickers
{
    /// <summary>
    /// Represents a Graphical Fibonacci Projection Object.
    /// </summary>
    public class TickerFibonacciProjectionObject : TickerFibonacciLineProjectionBase
    {
        /// <summary>
        /// Represents a command that Initializes the current Object Fibonacci Info.
        /// </summary>
        public override void InitFibo()
        {
            // Runs before the assignments below, so the Split and Pens set here are the ones this
            // object keeps.
            base.InitFibo();
            this.Split = new float[] { 0, 0.382f, 0.5f, 0.618f, 1.272f, 1.618f, 2.618f };
            // Pens is sized from Split.Length, so adding a ratio needs a matching pen line below
            // or that index stays unassigned.
            this.Pens = new PenMapper[this.Split.Length];
            {
                this.Pens[0] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color48, 3);
                this.Pens[1] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color40, 1);
                this.Pens[2] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color29, 1);
                this.Pens[3] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color30, 1);
                this.Pens[4] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color38, 1);
                this.Pens[5] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color28, 3);
                this.Pens[6] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color39, 3);
            }
            // With seven levels this loop covers indices 1 to 5 (0.382 to 1.618), leaving 0 and
            // 2.618 solid.
            for (int tLoop1 = 1; tLoop1 < Split.Length - 1; tLoop1++)
            {
                Pens[tLoop1].DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            }
        }
    }
}
