// A small working replacement for the outside grid control EvteRio.Windows.iGridLib, which no
// package registry serves: the enumerations its callers name (written from the callers).
using System;

namespace EvteRio.Windows.iGridLib
{
    public enum iGSortOrder { None, Ascending, Descending }

    public enum iGSortType { NotSet, None, Auto, ByValue, ByText, ByAuxValue, Custom, Default, Alphabetic, Generic }

    public enum iGSelectionMode { None, One, MultiSimple, MultiExtended, Row, Cell = One, Free = MultiExtended, SingleRowAdvanced = 5 }

    public enum iGBool { NotSet, True, False }

    public enum iGContentAlignment
    {
        NotSet = 0,
        TopLeft = 1, TopCenter = 2, TopRight = 4,
        MiddleLeft = 16, MiddleCenter = 32, MiddleRight = 64,
        BottomLeft = 256, BottomCenter = 512, BottomRight = 1024,
    }

    public enum iGCellType { NotSet, Text, Check, Default }

    public enum iGRowType { Undefined, Normal, ManualGroupRow, AutoGroupRow, Header, Footer, TextRow }

    public enum iGBorderStyle { None, Flat, Sunken, Raised, Fixed, FixedSingle, Single, Standard, Simple, ThreeD, Fixed3D, Etched, OneSideLine, Flat3D = Fixed3D, Thick = Fixed3D, Solid = FixedSingle, StaticFlat = Flat, Style3D = ThreeD, Single3D = Fixed3D, Flat2 = Flat, System = 13, DefaultSolid = 14, Bevel = 15, Dark3d = 16 }

    public enum iGGridLinesMode { None, Horizontal, Vertical, Both, CellsArea, ExtendToLastCol, CellArea = CellsArea, Extend = ExtendToLastCol, ExtendedSheet = ExtendToLastCol, Fill = Both, ToVisibleAreaFilledWithEmptyCells = 6, Page = 7 }

    [Flags]
    public enum iGCustomDrawFlags { None = 0, Background = 1, Foreground = 2, DrawValue = 4, FillBackground = 8, ForeComplete = 16, Text = 32, BackColor = 64 }

    public enum iGStringTrimming { NotSet, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

    public enum iGTreeBranchState { Undefined, None, Level, Middle, Last }

    [Flags]
    public enum iGLayoutFlags : long { None = 0, RowHeader = 1, InfoBar = 2, FooterRow = 4, ClearEdges = 8, Default = 15, CellToolTipText = 16, ColToolTipText = 32, RowToolTipText = 64, FilteringVisibleColsOnly = 128, Sizing = 256, Dragging = 512, Moving = 1024, ColHdrSpanning = 2048, CellExpanding = 4096, AutoWidth = 8192, ColHdrRearranging = 16384, MergeSensitivity = 32768, FullRowSelect = 65536, FullColSelect = 131072, AutoResizeToHeaders = 262144, ColGroupMove = 524288, ColMove = 1048576, EmptyArea = 2097152, Header = 4194304, AutoVScrollPolicyHasVScrollBar = 8388608, HScrollPolicyAutoWhenOverLastColumn = 16777216, UseWindowsRightToLeftSetting = 33554432, HdrResizing = 67108864, FullRepaintOnResize = 134217728, Footer = 268435456, Grid = 536870912, ColumnSelect = 1073741824, RowReorder = 2147483648, RowSelect = 4294967296, ColumnHeaderWordWrap = 8589934592, HorizontalStacking = 17179869184, VerticalStacking = 34359738368, LineWidth_0 = 68719476736, AllowCellsLayout = 137438953472, AllowColsLayout = 274877906944, AllowRowsLayout = 549755813888, AllowColHdrsLayout = 1099511627776, MemberLayouts = 1099511627777, HeaderBehavior = 1099511627778, FreezingBehavior = 1099511627779, IgnoreCols = 1099511627780, IgnoreRows = 1099511627781, IgnoreScrollPosH = 1099511627782, IgnoreScrollPosV = 1099511627783, FocusVisibleAsSelected = 1099511627784, CustomDrawRowNewFast = 1099511627785, CustomDrawCellReplace = 1099511627786, MouseDragDrop = 1099511627787, UserCopy = 1099511627788, UserSortInternal = 1099511627789, UserMove = 1099511627790, UserSizeMain = 1099511627791, TextVisible = 1099511627792, LayoutBorderVisible = 1099511627793, ResizeEnabled = 1099511627794, MenuEnabled = 1099511627795, DummyScroll = 1099511627796, Editing = 1099511627797, HotTracking = 1099511627798, RTLWhenAvailable = 1099511627799, AutoSetTreeCol = 1099511627800, AutoSetRowHeaderCol = 1099511627801, AutoLoadKeys = 1099511627802, StatusBarCells = 1099511627803, FrozenHeader = 1099511627804, FullRows = 1099511627805, UpdateOnCell = 1099511627806, ShowSelPlus = 1099511627807, AskHeaderMenuVisibility = 1099511627808 }

    public enum iGControlState { Normal, MouseOver, Pressed, Disabled }

    public enum iGActions
    {
        ClearSelectedCells_CurrentCell, DeselectAllRows, SelectAllRows, SelectAllCells, ClearSelection,
        Escape, GoFirst, GoRight, GoLastRow, SelectAll, SelectText, ExitEditMode, ExitCurrentMode,
        ClearSelectedCells, FocusCurrentCell,
        CancelCurCellEdit,
        EndEditMode,
        NoSelection,
        EndCurrentEdit,
        UpLeft,
        DeselectCurrentCell,
        UnSelectAll,
        ScrollWheelDown,
        UnloadCurrentContent,
        LoadCurrentContent,
        ClearCellSelection,
        ClearRowSelection,
        EnsureColumnVisible,
        DeselectAllInGrid,
        ClearSelections
    }

    public enum iGRowSelectionInCellModeTypes { None, TextOrRowHeader, RowHeaderOnly, ReplaceCells, SameAsFirstSelectedRow, Ignore }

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
    public enum iGControlPaintAppearance { System, Flat, Office, Classic, Professional, StyleFlat, ThemedBackground, Standard, Flat3D, Color, Office2007, Custom }
}

namespace EvteRio.Windows.iGridLib.ScrollBar
{
    public enum iGScrollBarVisibility { OnDemand, Always, Hide, Never, Auto, Hidden = Hide }
}

namespace EvteRio.Windows.iGridLib.Renderer
{
}
