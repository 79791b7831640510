// A small working replacement for the outside grid control EvteRio.Windows.iGridLib, which no
// package registry serves: the enumerations its callers name (written from the callers).
using System;

namespace EvteRio.Windows.iGridLib
{
    public enum iGSortOrder { None, Ascending, Descending }

    public enum iGSortType { NotSet, None, Auto, ByValue, ByText, ByAuxValue, Custom, Default, Alphabetic, String = ByText, Template = Default, Generic = 9 }

    public enum iGSelectionMode { None, One, MultiSimple, MultiExtended, Row, Cell = One, Free = MultiExtended, MultiRangeWithClear = MultiExtended, MultiRectangle = MultiExtended, SingleRowAdvanced = 5 }


    public enum iGBool { NotSet, True, False }

    public enum iGContentAlignment
    {
        NotSet = 0,
        TopLeft = 1, TopCenter = 2, TopRight = 4,
        MiddleLeft = 16, MiddleCenter = 32, MiddleRight = 64,
        BottomLeft = 256, BottomCenter = 512, BottomRight = 1024,
    }

    public enum iGCellType { NotSet, Text, Check, Default, TextBox = Text, Image, AutoType = Default }

    public enum iGRowType { Undefined, Normal, ManualGroupRow, AutoGroupRow, Header, Footer, TextRow }

    public enum iGBorderStyle { None, Flat, Sunken, Raised, Fixed, FixedSingle, Single, Standard, Simple, ThreeD, Fixed3D, Etched, OneSideLine, Flat3D = Fixed3D, Thick = Fixed3D, Solid = FixedSingle, StaticFlat = Flat, Style3D = ThreeD, Single3D = Fixed3D, Flat2 = Flat, HeaderSurrounded = 13, System = 17, DefaultSolid = 14, Bevel = 15, Dark3d = 16, FixedDouble = 13, Office2010Input = FixedSingle, Simple3D = ThreeD }





    public enum iGGridLinesMode { None, Horizontal, Vertical, Both, CellsArea, ExtendToLastCol, CellArea = CellsArea, Extend = ExtendToLastCol, ExtendedSheet = ExtendToLastCol, Fill = Both, ToVisibleAreaFilledWithEmptyCells = 6, Page = 7 }

    [Flags]
    public enum iGCustomDrawFlags { None = 0, Background = 1, Foreground = 2, DrawValue = 4, FillBackground = 8, ForeComplete = 16, Text = 32, BackColor = 64 }

    public enum iGStringTrimming { NotSet, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

    public enum iGTreeBranchState { Undefined, None, Level, Middle, Last }

    [Flags]
    public enum iGLayoutFlags : long { None = 0, RowHeader = 1, InfoBar = 2, FooterRow = 4, ClearEdges = 8, Default = 15, CellToolTipText = 16, ColToolTipText = 32, RowToolTipText = 64, FilteringVisibleColsOnly = 128, Sizing = 256, Dragging = 512, Moving = 1024, ColHdrSpanning = 2048, CellExpanding = 4096, AutoWidth = 8192, ColHdrRearranging = 16384, MergeSensitivity = 32768, FullRowSelect = 65536, FullColSelect = 131072, AutoResizeToHeaders = 262144, ColGroupMove = 524288, ColMove = 1048576, EmptyArea = 2097152, Header = 4194304, AutoVScrollPolicyHasVScrollBar = 8388608, HScrollPolicyAutoWhenOverLastColumn = 16777216, UseWindowsRightToLeftSetting = 33554432, HdrResizing = 67108864, FullRepaintOnResize = 134217728, Footer = 268435456, Grid = 536870912, ColumnSelect = 1073741824, RowReorder = 2147483648, RowSelect = 4294967296, ColumnHeaderWordWrap = 8589934592, HorizontalStacking = 17179869184, VerticalStacking = 34359738368, LineWidth_0 = 68719476736, AllowCellsLayout = 137438953472, AllowColsLayout = 274877906944, AllowRowsLayout = 549755813888, AllowColHdrsLayout = 1099511627776, ReverseColumns = 2199023255552, SetColumnText = 4398046511104, SplitCells = 8796093022208, DownFocus = 17592186044416, AlignImage = 35184372088832, SizableCols = 70368744177664, SizableRows = 140737488355328, ShowGridLines = 281474976710656, SplitterCols = 562949953421312, ExtendLastCol = 1125899906842624, ExtendLastRow = 2251799813685248, AllowResizeCols = 4503599627370496, AutoGrowCols = 9007199254740992, Columns = 18014398509481984, Rows = 36028797018963968, FlatInPlaceControls = 72057594037927936, DisableDragColumns = 144115188075855872, DisableArrowsOnActiveCell = 288230376151711744, AnimatedSorting = 576460752303423488, NoTrackHeight = 1099511627809, NoColumnsAutoSize = 1099511627810, NoTrackCursorVisibility = 1099511627811, CellAutoHeighting = 1099511627812, ShrinkRightColSize = 1099511627813, ShrinkColSizeToRest = 1099511627814, DefaultColAutoWidths = 1099511627815, ContinuousRendering = 1099511627816, FirstVisibleRowTopAligned = 1099511627817, HotRowNoBorder = 1099511627818, LayoutCalcWidthEnabled = 1099511627819, FilterColButtonImage = 1099511627820, ColHdrTextRotateRedirect = 1099511627821, ColHdrAutoHeight = 1099511627822, AllowCustomDrawCellForeground = 1099511627823, AllowDynamicFormatting = 1099511627824, AllowHScroll = 1099511627825, AllowVScroll = 1099511627826, FrozenViewport3D = 1099511627827, Frozen = 1099511627828, FrozenViewportAnimations = 1099511627829, AutoResizeHeight = 1099511627830, DetailsEnabled = 1099511627831, NoSelNotifySetCurCell = 1099511627832, LeaveSelFocusRect = 1099511627833, FixedWidthNotifyResize = 1099511627834, SelCells = 1099511627835, RowCursor = 1099511627836, ColCursor = 1099511627837, TextTrimming = 1099511627838, FirstLastRowMargin = 1099511627839, TrailingGhostCols = 1099511627840, TrailingGhostRows = 1099511627841, ColHdrWordWrap = ColumnHeaderWordWrap, LayoutCols = AllowColsLayout, LayoutRows = AllowRowsLayout, HScroll = AllowHScroll, VScroll = AllowVScroll, HorizontalScrollBar = AllowHScroll, Layout = 2199023255552, ColumnNames = 4398046511104, ColumnProperties = 8796093022208, Styles = 17592186044416, StyleNames = 35184372088832, AllowDuplicateColKeys = 70368744177664, LayoutColNames = 281474976710656, DefaultRowHeight = Sizing, DefaultColWidth = AutoWidth, MemberLayouts = 1099511627777, HeaderBehavior = 1099511627778, FreezingBehavior = 1099511627779, IgnoreCols = 1099511627780, IgnoreRows = 1099511627781, IgnoreScrollPosH = 1099511627782, IgnoreScrollPosV = 1099511627783, FocusVisibleAsSelected = 1099511627784, CustomDrawRowNewFast = 1099511627785, CustomDrawCellReplace = 1099511627786, MouseDragDrop = 1099511627787, UserCopy = 1099511627788, UserSortInternal = 1099511627789, UserMove = 1099511627790, UserSizeMain = 1099511627791, TextVisible = 1099511627792, LayoutBorderVisible = 1099511627793, ResizeEnabled = 1099511627794, MenuEnabled = 1099511627795, DummyScroll = 1099511627796, Editing = 1099511627797, HotTracking = 1099511627798, RTLWhenAvailable = 1099511627799, AutoSetTreeCol = 1099511627800, AutoSetRowHeaderCol = 1099511627801, AutoLoadKeys = 1099511627802, StatusBarCells = 1099511627803, FrozenHeader = 1099511627804, FullRows = 1099511627805, UpdateOnCell = 1099511627806, ShowSelPlus = 1099511627807, AskHeaderMenuVisibility = 1099511627808, EditableGrid = 2199023255552, ColumnsResizable = 4398046511104, LastColumnFillsArea = 8796093022208, HiddenCols = 576460752303423489, CountFixedRows = 576460752303423490, HeaderHeight = 576460752303423491, CustomProperties = 576460752303423492, ColumnResizing = Sizing, ColumnMoving = ColMove, ColumnMouseWheel = 576460752303423493, CellMouseWheel = 576460752303423494, KeepColsFixedSequence = 576460752303423495, RestoreGridSize = 576460752303423496, RestoreCols = 576460752303423497, RestoreIndents = 576460752303423498, AutoAssignCollections = 576460752303423499, MultipleFilters = 576460752303423500, MultipleSortedCols = 576460752303423501, CenterVert = 576460752303423502, PreserveColPos = 576460752303423503, PreserveColWidth = 576460752303423504, PreserveColVisibility = 576460752303423505, PreserveRowOrder = 576460752303423506, SaveMe = 576460752303423507, SaveColsCount = 576460752303423508, SaveColsInfo = 576460752303423509, SaveColsPositions = 576460752303423510, ConversionRestoreMatchingKeys = 576460752303423511, ConversionKeepCols = 576460752303423512, ConversionRestoreTags = 576460752303423513, ConversionRestoreFrozenCount = 576460752303423514, SortEnabled = 576460752303423515, ColHdrSortEnabled = 576460752303423516, AlternateRowsPainting = 576460752303423517 }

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
        SelectNone,
        UnselectAll = ClearSelection,
        UnSelectAll = ClearSelection,
        ScrollWheelDown = 23,
        UnloadCurrentContent = 24,
        LoadCurrentContent = 25,
        ClearCellSelection = 26,
        ClearRowSelection = 27,
        EnsureColumnVisible = 28,
        DeselectAllInGrid = 29,
        ClearSelections = 30,
        DragSelect = 22,
        FocusLastRow = GoLastRow,
        SelectionClear = ClearSelection,
        SelectionReset = ClearSelection
    }

    public enum iGRowSelectionInCellModeTypes { None, TextOrRowHeader, RowHeaderOnly, ReplaceCells, SameAsFirstSelectedRow, Ignore, SingleRow }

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
    public enum iGControlPaintAppearance { System, Flat, Office, Classic, Professional, StyleFlat, ThemedBackground, Standard, Flat3D, Color, Office2007, Custom, Platform = System, Smooth = Flat }
}

namespace EvteRio.Windows.iGridLib.ScrollBar
{
    public enum iGScrollBarVisibility { OnDemand, Always, Hide, Never, Auto, Hidden = Hide, Automatic = Auto, Off = Never }
}

namespace EvteRio.Windows.iGridLib.Renderer
{
}
