// A small working replacement for the outside grid control EvteRio.Windows.iGridLib, which no
// package registry serves: cell and header styles, pen styles and indents (written from the
// callers and from the printing part in 011_EvteRio).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
    /// <summary>
    /// The settings a cell, a row or a column may set; an unset value (empty color, null font,
    /// NotSet) falls through to the next style: cell, row, column, grid.
    /// </summary>
    public class iGStyleBase
    {
        public Color BackColor = Color.Empty;
        public Color ForeColor = Color.Empty;
        public Font Font;
        public iGContentAlignment TextAlign = iGContentAlignment.NotSet;
        public iGContentAlignment ImageAlign = iGContentAlignment.NotSet;
        public string FormatString;
        public IFormatProvider FormatProvider;
        public iGCellType Type = iGCellType.NotSet;
        public iGBool ReadOnly = iGBool.NotSet;
        public iGBool Selectable = iGBool.NotSet;
        public iGBool AlwaysRenderTextLeftToRight = iGBool.NotSet;
        public iGCustomDrawFlags CustomDrawFlags = iGCustomDrawFlags.None;
        public iGStringTrimming TextTrimming = iGStringTrimming.NotSet;
        public iGBool Enabled = iGBool.NotSet;
        public iGCellFlags Flags = iGCellFlags.None;
        public ImageList ImageList;
        public IGCellSelectionMode CellSelectionMode = IGCellSelectionMode.NotSet;
        public iGStringFormatFlags TextFormatFlags = iGStringFormatFlags.None;
    }

    public class iGCellStyle : iGStyleBase
    {
        public iGCellStyle() { }

        public iGCellStyle(bool shared) { }
    }

    public class iGColHdrStyle : iGStyleBase
    {
        public new iGColHdrType Type = iGColHdrType.NotSet;

        public iGColHdrStyle() { }

        public iGColHdrStyle(bool shared) { }
    }

    /// <summary>A grid line: its color, width in pixels and dash style.</summary>
    public class iGPenStyle
    {
        public Color Color = SystemColors.ControlDark;
        public int Width = 1;
        public DashStyle DashStyle = DashStyle.Solid;

        public iGPenStyle() { }

        public iGPenStyle(Color color, int width)
        {
            Color = color;
            Width = width;
        }
    }

    /// <summary>Gaps on the four sides of a printed band, in hundredths of an inch.</summary>
    public partial struct iGIndent
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        public iGIndent(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }
}
