/*
 * Keeps one remembered screen position as a serializable value, which defaults to (-100, -100)
 * until a caller sets it.
 */
using System.Xml.Serialization;
using System;
using System.Drawing;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class NordevioFloatingBuySellPreservedValues
    {
        #region Properties

        /// <summary>
        /// The public field and the Location property read and write the same stored point.
        /// </summary>
        public Point _Location;

        public Point Location { get { return _Location; } set { _Location = value; } }
        #endregion

        #region .ctor
        public NordevioFloatingBuySellPreservedValues()
        {
            this._Location = new Point(-100, -100);
        }
        #endregion
    }
}
