/*
 * Holds what a replay toolbar button stands for: its action type, its bounds when created and its
 * tooltip text. These are set once by the constructor and are read-only from outside.
 */
using System.Drawing;

namespace ChartControl4.Views.Controls.CustomControls.ReplayBars
{
    public class ReplayBarsSettingsIconInfo
    {
        #region Properties
        public ReplayBarsSettingsIconType Type { get; private set; }
        /// <summary>
        /// Rectangle is a struct, so this holds a copy, and later moves of the button do not change
        /// it.
        /// </summary>
        public Rectangle Rectangle { get; private set; }
        public string ToolTipText { get; private set; }
        #endregion

        #region Constructors
        public ReplayBarsSettingsIconInfo(ReplayBarsSettingsIconType type, Rectangle rect, string text)
        {
            Type = type;
            Rectangle = rect;
            ToolTipText = text;
        }
        #endregion 
    }
}
