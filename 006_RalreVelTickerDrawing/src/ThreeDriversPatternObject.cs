using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace RalreVel.TickerDrawing
{
    /// <summary>
    /// The three drives harmonic pattern: a line through its seven points, the drives 1, 2 and 3 and their retracements A and B.
    /// </summary>
    public class ThreeDriversPatternObject : ElliottWaveBase
    {
        public override string[] LabelsText
        {
            get { return new string[] { "0", "X", "1", "A", "2", "B", "3" }; }
        }

        public override int ControlPointNum
        {
            get { return 7; }
        }
    }
}
