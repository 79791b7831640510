using System.Collections;
using System.Linq;
using System.Drawing;
using ObtaRia;

namespace ChartControl4
{
    /// <summary>
    /// This class maps fixed indicators colors into dynamic theme colors.
    /// In order to perform this mapping, the class uses its color mapping table.
    /// 
    /// This class allows colors for various indicators to be obtained according to current theme.
    /// For example if, for some reason, the indicator's color can not be read from file, this classs can provide
    /// default color accornding to current theme.
    /// </summary>
    public class IndicatorsColorMaper
    {
        #region private vars

        private Hashtable colorMapings;
        private static IndicatorsColorMaper _instance;

        #endregion

        #region constructor

        /// <summary>
        /// Constructor
        /// </summary>
        private IndicatorsColorMaper()
        {
            colorMapings = new Hashtable();
            // Theme colours are read once here; since the instance is cached, a later theme change
            // is not reflected in the table.
            initMappingTable();
        }

        /// <summary>
        /// This method fills the mapping table with current theme colors.
        /// </summary>
        private void initMappingTable()
        {
            // Fill mapping table.

            // Green -> Indicator Color1
            colorMapings.Add(Color.FromArgb(00, 128, 00), Main.CurrentTheme.ChartDrawings_IndicatorMapper_Green);
            // Blue -> Indicator Color2
            colorMapings.Add(Color.FromArgb(0, 0, 255), Main.CurrentTheme.ChartDrawings_IndicatorMapper_Blue);
            // Red  -> Indicator Color3
            colorMapings.Add(Color.FromArgb(255, 00, 00), Main.CurrentTheme.ChartDrawings_IndicatorMapper_Red);
            // Black -> Indicator Color4
            colorMapings.Add(Color.FromArgb(0, 0, 0), Main.CurrentTheme.ChartDrawings_IndicatorMapper_Black);
        }

        /// <summary>
        /// This method returns a class instance
        /// </summary>
        public static IndicatorsColorMaper Instance
        {
            get
            {
                if (_instance == null)
                {
                    // Created lazily with no locking, so first access is expected from a single
                    // (UI) thread.
                    _instance = new IndicatorsColorMaper();
                }
                return _instance;
            }
        }
        #endregion

        #region color mapper methods

        /// <summary>
        /// This method maps a single color according to color mapping table
        /// </summary>
        /// <param name="color">Color to be mapped</param>
        /// <returns>Mapped color</returns>
        public Color MapColor(Color color)
        {
            // Keys are compared channel by channel, alpha included, rather than with Color
            // equality, which also compares names; Color.Green (named) still matches the unnamed
            // 0,128,0 key this way.
            foreach (Color c in colorMapings.Keys)
            {
                if (c.A == color.A &&
                    c.R == color.R &&
                    c.G == color.G &&
                    c.B == color.B)
                {
                    return (Color)colorMapings[c];
                }
            }
            // Colours not in the table are returned unchanged, so any custom indicator colour
            // survives mapping.
            return color;
        }
        #endregion 
    }
}
