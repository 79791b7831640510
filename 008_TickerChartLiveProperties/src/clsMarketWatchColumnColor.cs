/*
 * Keeps the four colors of one grid column: a back color and a fore color for even rows, and the
 * same two for odd rows. The colors can be set all at once, either from Color values or from
 * packed ARGB integers. ToString turns them back into those integers, joined by '~'.
 */
#region IMPORTS

using System;
using System.Drawing;
using System.Xml.Serialization;


#endregion

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsMarketWatchColumnColor
    {
        private Color m_Even_BackColor;
        private Color m_Even_ForeColor;
        private Color m_Odd_BackColor;
        private Color m_Odd_ForeColor;

        public Color Even_BackColor 
        {
            get { return m_Even_BackColor; }
            set { m_Even_BackColor = value; }
        }
        public Color Even_ForeColor
        {
            get { return m_Even_ForeColor; }
            set { m_Even_ForeColor = value; }
        }
        public Color Odd_BackColor
        {
            get { return m_Odd_BackColor; }
            set { m_Odd_BackColor = value; }
        }
        public Color Odd_ForeColor
        {
            get { return m_Odd_ForeColor; }
            set { m_Odd_ForeColor = value; }
        }

        /// <summary>
        /// Leaves all four colors as Color.Empty until UpdateSettings is called.
        /// </summary>
        public clsMarketWatchColumnColor()
        {
        }

        public clsMarketWatchColumnColor(Color evenBackColor, Color evenForeColor, Color oddBackColor, Color oddForeColor)
        {
            UpdateSettings(evenBackColor, evenForeColor, oddBackColor, oddForeColor);
        }
        public void UpdateSettings(Color evenBackColor, Color evenForeColor, Color oddBackColor, Color oddForeColor)
        {
            this.Even_BackColor = evenBackColor;
            this.Even_ForeColor = evenForeColor;

            this.Odd_BackColor = oddBackColor;
            this.Odd_ForeColor = oddForeColor;
        }
        /// <summary>
        /// Color.FromArgb reads each int as a 32-bit ARGB value with alpha in the top byte, so -1
        /// becomes opaque white and 0 becomes fully transparent black.
        /// </summary>
        public void UpdateSettings(int evenBackColor, int evenForeColor, int oddBackColor, int oddForeColor)
        {
            this.Even_BackColor = Color.FromArgb(evenBackColor);
            this.Even_ForeColor = Color.FromArgb(evenForeColor);

            this.Odd_BackColor = Color.FromArgb(oddBackColor);
            this.Odd_ForeColor = Color.FromArgb(oddForeColor);
        }
        
        /// <summary>
        /// For example, white even and odd back colors with black fore colors give
        /// "-1~-16777216~-1~-16777216", since ToArgb returns the same packed value that
        /// FromArgb(int) reads.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}~{1}~{2}~{3}", Even_BackColor.ToArgb(), Even_ForeColor.ToArgb(), Odd_BackColor.ToArgb(), Odd_ForeColor.ToArgb());
        }
    }
}
