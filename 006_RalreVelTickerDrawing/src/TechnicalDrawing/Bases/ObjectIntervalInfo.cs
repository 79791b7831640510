/*
 * Holds the setting for one interval type: whether it is enabled and its Min and Max bounds, all
 * written as XML attributes. The parameterless constructor leaves Enabled false and both bounds at
 * zero, which is what XmlSerializer needs when it creates an instance. The three-argument
 * constructor sets the bounds and enables the entry.
 */
using System.Xml.Serialization;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Bases
{
    /// <summary>
    /// ObjectIntervalInfo
    /// </summary>
    public class ObjectIntervalInfo
    {
        #region Prop
        /// <summary>
        /// Type
        /// </summary>
        [XmlAttribute]
        public IntervalType Type
        {
            get { return type; }
            set { type = value; }
        }
        IntervalType type;


        /// <summary>
        /// Enabled
        /// </summary>
        [XmlAttribute]
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
        bool enabled;


        /// <summary>
        /// Min
        /// </summary>
        [XmlAttribute]
        public int Min
        {
            get { return min; }
            set { min = value; }
        }
        int min;


        /// <summary>
        /// Max
        /// </summary>
        [XmlAttribute]
        public int Max
        {
            get { return max; }
            set { max = value; }
        }
        int max;
        #endregion


        #region Init
        public ObjectIntervalInfo()
        {

        }


        /// <summary>
        /// Min and Max are stored as given, with no check that Min is at most Max.
        /// </summary>
        public ObjectIntervalInfo(IntervalType type, int min, int max)
        {
            Type = type;
            Min = min;
            Max = max;
            Enabled = true;
        }
        #endregion
    }
}
