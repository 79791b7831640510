/*
 * Sets up a percent projection with eleven levels in eighths and thirds from 0 to 1, giving each
 * Split entry the pen at the same index. Only the 0 and 1 levels stay solid and three wide, in the
 * same theme color.
 */
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using ObtaRia;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Tickers
{
    /// <summary>
    /// Represents a Graphical Percent Projection Object.
    /// </summary>
    public class TickerPercentProjectionObject : TickerFibonacciLineProjectionBase
    {
        /// <summary>
        /// Represents a command that Initializes the current Object Fibonacci Info.
        /// </summary>
        public override void InitFibo()
        {
            // Runs before the assignments below, so the Split and Pens set here are the ones this
            // object keeps.
            base.InitFibo();
            this.Split = new float[] { 0, 0.125f, 0.25f, 1f / 3f, 0.375f, 0.5f, 0.625f, 2f / 3f, 0.75f, 0.875f, 1f };
            // Pens is sized from Split.Length, so every ratio added to Split needs its own pen
            // line below or that index stays unassigned.
            this.Pens = new PenMapper[this.Split.Length];
            {
                this.Pens[0] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color48, 3);
                this.Pens[1] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color40, 1);
                this.Pens[2] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color29, 1);
                this.Pens[3] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color30, 1);
                this.Pens[4] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color56, 1);
                this.Pens[5] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color38, 1);
                this.Pens[6] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color28, 1);
                this.Pens[7] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color50, 1);
                this.Pens[8] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color39, 1);
                this.Pens[9] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color44, 1);
                // Reuses the color and width of index 0, so the 0 and 1 bounds look alike.
                this.Pens[10] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color48, 3);
            }
            // With eleven levels the loop dots indices 1 to 9 (0.125 to 0.875).
            for (int tLoop1 = 1; tLoop1 < Split.Length - 1; tLoop1++)
            {
                Pens[tLoop1].DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            }
        }
    }
}
