using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace RalreVel.TickerDrawing
{
    /// <summary>
    /// Elliott corrective wave of minor degree: four points, the three waves labelled a to c.
    /// </summary>
    public class ElliottWaveMinorRetracementObject : ElliottWaveBase
    {
        public override string[] LabelsText
        {
            get { return new string[] { "", "a", "b", "c" }; }
        }

        public override int ControlPointNum
        {
            get { return 4; }
        }
    }
}
