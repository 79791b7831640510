using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace RalreVel.TickerDrawing
{
    /// <summary>
    /// Elliott impulse wave of circle degree: six points, the five waves labelled (1) to (5).
    /// </summary>
    public class ElliottWaveCircleObject : ElliottWaveBase
    {
        public override string[] LabelsText
        {
            get { return new string[] { "", "(1)", "(2)", "(3)", "(4)", "(5)" }; }
        }

        public override int ControlPointNum
        {
            get { return 6; }
        }
    }
}
