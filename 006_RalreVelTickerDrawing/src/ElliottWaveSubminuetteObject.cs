using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace RalreVel.TickerDrawing
{
    /// <summary>
    /// Elliott impulse wave of subminuette degree: six points, the five waves labelled i to v.
    /// </summary>
    public class ElliottWaveSubminuetteObject : ElliottWaveBase
    {
        public override string[] LabelsText
        {
            get { return new string[] { "", "i", "ii", "iii", "iv", "v" }; }
        }

        public override int ControlPointNum
        {
            get { return 6; }
        }
    }
}
