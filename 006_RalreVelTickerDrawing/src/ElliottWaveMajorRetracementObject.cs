using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace RalreVel.TickerDrawing
{
    /// <summary>
    /// Elliott corrective wave of major degree: four points, the three waves labelled A to C.
    /// </summary>
    public class ElliottWaveMajorRetracementObject : ElliottWaveBase
    {
        public override string[] LabelsText
        {
            get { return new string[] { "", "A", "B", "C" }; }
        }

        public override int ControlPointNum
        {
            get { return 4; }
        }
    }
}
