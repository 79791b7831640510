/*
 * Defines the printing vocabulary of a grid: the page order, which cell buttons print, the
 * printing style, where the group box prints, and background and system-style drawing options. It
 * also declares delegates for page-break and filter events and a parameterless count callback.
 */
using System;
using System.Security;
using System.Security.Permissions;

namespace Support {
    using Callbacks;
    
    
    
    internal class Initializer {
        
        /// <summary>
        /// Has an empty body, so calling it has no effect.
        /// </summary>
        internal static void Initialize() {
        }
    }
}
namespace Callbacks {
    using Support;
    using EvteRio.Windows.iGridLib;
    using EvteRio.Windows.iGridLib.iGXmlSerialization;
    using EvteRio.Windows.iGridLib.Printing;
    using System;
    using System.Drawing.Printing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// Takes no arguments and returns an int; what it counts is decided by the method bound to it.
    /// </summary>
    internal delegate int CountGetter();
}
namespace EvteRio.Windows.iGridLib.Printing {
    using Callbacks;
    using System;
    using System.Drawing.Printing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    
    
    public enum iGPrintOrder {
        
        DownRight,
        
        RightDown,
    }
    
    [System.FlagsAttribute()]
    public enum iGPrintCellControls {
        
        None = 0,
        
        EllipsisButton = 1,
        
        ComboButton = 2,
        
        TreeButton = 4,
        
        /// <summary>
        /// Equals 1|2|4, the union of every button flag; a new flag must also be added here for All
        /// to include it.
        /// </summary>
        All = 7,
    }
    
    public enum iGPrintingStyle {
        
        PlainView,
        
        ScreenView,
        
        Custom,

        // The names that the screens of another version set; they print as the screen shows.
        Pages = ScreenView,
        Report = ScreenView,
        Mixed = ScreenView,
        Style2 = ScreenView,
        Scale = ScreenView,
        StretchAllPages = ScreenView,
        FitCellsWidth = ScreenView,
        Condition = ScreenView,
        AutoSizeToFit = ScreenView,
        Html = ScreenView,
        
        /// <summary>
        /// Shares value 0 with PlainView, so comparisons or switches on the style cannot tell them
        /// apart, and ToString on that value may give either name.
        /// </summary>
        Excel = PlainView,
        
        PageStyle = ScreenView,
        
        Advanced = Custom,
        
        /// <summary>
        /// Follows Advanced, which equals Custom (2), so SizeToFit gets 3 and each later member
        /// counts up by one: FitWidth 4, and so on through iGPrintingStyleOffice2007Blue at 17.
        /// </summary>
        SizeToFit,
        
        FitWidth,
        
        ChildGridOrder,
        ColorSingleLayout,
        PageWidth,
        OneColumn,
        Visual,
        Grid,
        NoRowLines,
        Better,
        iGPrintAutoSize,
        PrinterAndExport,
        Simple,
        ScrollAll,
        iGPrintingStyleOffice2007Blue,
    }
    
    public enum iGPrintGroupBox {
        
        OnEachPage,
        
        OnFirstPage,
        
        Never,
    }
    
    [System.FlagsAttribute()]
    public enum iGPrintingOptions {
        
        None = 0,
        
        DrawSystemStyledHeader = 1,
        
        FillColHdrBackground = 2,
        
        FillCellBackground = 4,
        
        FillGroupRowBackground = 8,
        
        SystemCheckBox = 16,
        
        SystemSortInfo = 32,
        
        FillRowHdrBackground = 64,
        
        DrawSystemStyledRowHeader = 128,
        
        /// <summary>
        /// 255 sets all eight option bits, 1 through 128.
        /// </summary>
        All = 255,
    }
    
    public delegate void iGRequestPageBreakEventHandler(object sender, iGRequestPageBreakEventArgs e);
    
    public delegate void iGFilterColEventHandler(object sender, iGFilterColEventArgs e);
    
    public delegate void iGFilterRowEventHandler(object sender, iGFilterRowEventArgs e);
}
