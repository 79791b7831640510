/*
 * Declares where drawing property changes apply, and the property tabs a technical drawing dialog
 * can show.
 */
using System.Windows.Forms;
using ChartControl4.Views.Controls.TechnicalDrawings;
using ObtaRia;
using TickerChartInd;

namespace ChartControl4.Views.Dialogs.TechnicalDrawings
{
    public enum ApplyPropertiesTo { CurrentDrawing, CurrentAndAllNext, RestoreToDefault }
    /// <summary>
    /// Values 3, 4 and 13 are unused: Fill is 5, so ExtendLines is 12, Transparent is 14 and
    /// Visibility is 24.
    /// </summary>
    public enum TabType { None, Common, Text, Fill = 5, ControlPoints, Splits
                            , ColorSplits, Size, Levels, Price
                            , ExtendLines, Transparent = 14, Booleans, TextAlignement, Create_Base_On_Object, Numerics
                            , ColorFill, MultiOptionsComboBoxes, MiddleLinePen, RiskRatio
                            , PenFill, Visibility };
}
