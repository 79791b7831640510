// A small working replacement for the outside grid control EvteRio.Windows.iGridLib, which no
// package registry serves: the enumerations its callers name (written from the callers).
using System;

namespace EvteRio.Windows.iGridLib
{
    public enum iGSortOrder { None, Ascending, Descending }

    public enum iGSortType { NotSet, None, Auto, ByValue, ByText, ByAuxValue, Custom, Default, Alphabetic }

    public enum iGSelectionMode { None, One, MultiSimple, MultiExtended }

    public enum iGBool { NotSet, True, False }

    public enum iGContentAlignment
    {
        NotSet = 0,
        TopLeft = 1, TopCenter = 2, TopRight = 4,
        MiddleLeft = 16, MiddleCenter = 32, MiddleRight = 64,
        BottomLeft = 256, BottomCenter = 512, BottomRight = 1024,
    }

    public enum iGCellType { NotSet, Text, Check, Default }

    public enum iGRowType { Undefined, Normal, ManualGroupRow, AutoGroupRow, Header, Footer }

    public enum iGBorderStyle { None, Flat, Sunken, Raised, Fixed, FixedSingle, Single, Standard, Simple }

    public enum iGGridLinesMode { None, Horizontal, Vertical, Both }

    [Flags]
    public enum iGCustomDrawFlags { None = 0, Background = 1, Foreground = 2, DrawValue = 4, FillBackground = 8 }

    public enum iGStringTrimming { NotSet, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

    public enum iGTreeBranchState { Undefined, None, Level, Middle, Last }

    [Flags]
    public enum iGLayoutFlags { None = 0, RowHeader = 1, InfoBar = 2, FooterRow = 4, ClearEdges = 8, Default = 15 }

    public enum iGControlState { Normal, MouseOver, Pressed, Disabled }

    public enum iGActions
    {
        ClearSelectedCells_CurrentCell, DeselectAllRows, SelectAllRows, SelectAllCells, ClearSelection,
        Escape, GoFirst, GoRight, GoLastRow, SelectAll, SelectText, ExitEditMode, ExitCurrentMode,
        ClearSelectedCells, FocusCurrentCell,
    }

    public enum iGRowSelectionInCellModeTypes { None, TextOrRowHeader, RowHeaderOnly }

    [Flags]
    public enum iGCellFlags { None = 0, DisplayText = 1, DisplayImage = 2 }

    public enum iGEditResult { Commit, Cancel }

    public enum IGCellSelectionMode { NotSet, Cell, Disable, Disabled, FullMergedCellsSelection, SolidHeavyFocusRect }

    public enum iGColHdrType { NotSet, Normal }

    public enum iGRowResizeMode { None, Scroll }

    [Flags]
    public enum iGStringFormatFlags { None = 0, NoWrap = 1, WordWrap = 2 }
}

// Namespaces of the grid that callers import; nothing of them is used.
namespace EvteRio.Windows.iGridLib.iGColHdrRows
{
}

namespace EvteRio.Windows.iGridLib.iGTypes
{
}

namespace EvteRio.Windows.iGridLib.ControlPaint
{
    public enum iGControlPaintAppearance { System, Flat, Office, Classic, Professional, StyleFlat, ThemedBackground }
}

namespace EvteRio.Windows.iGridLib.ScrollBar
{
    public enum iGScrollBarVisibility { OnDemand, Always, Hide, Never, Auto }
}

namespace EvteRio.Windows.iGridLib.Renderer
{
}
