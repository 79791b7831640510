using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace RalreVel.TickerDrawing
{
    /// <summary>
    /// The 0-5 harmonic pattern: a line through its six points, labelled 0, X, A, B, C and D.
    /// </summary>
    public class ZeroXABCDPatternObject : ElliottWaveBase
    {
        public override string[] LabelsText
        {
            get { return new string[] { "0", "X", "A", "B", "C", "D" }; }
        }

        public override int ControlPointNum
        {
            get { return 6; }
        }
    }
}
