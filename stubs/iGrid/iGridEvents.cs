// A small working replacement for the outside grid control EvteRio.Windows.iGridLib, which no
// package registry serves: the event arguments and handlers the screens use (written from the
// callers).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
    /// <summary>Asks for the colors and font of a cell just before it is drawn.</summary>
    public class iGCellDynamicFormattingEventArgs : EventArgs
    {
        public readonly int RowIndex;
        public readonly int ColIndex;
        public Color BackColor;
        public Color ForeColor;
        public Font Font;

        public iGCellDynamicFormattingEventArgs(int rowIndex, int colIndex, Color backColor, Color foreColor, Font font)
        {
            RowIndex = rowIndex;
            ColIndex = colIndex;
            BackColor = backColor;
            ForeColor = foreColor;
            Font = font;
        }
    }

    /// <summary>Lets a handler draw a cell's background or foreground itself.</summary>
    public class iGCustomDrawCellEventArgs : EventArgs
    {
        public readonly Graphics Graphics;
        public readonly Rectangle Bounds;
        public readonly int RowIndex;
        public readonly int ColIndex;
        public readonly Color BackColor;
        public readonly Color ForeColor;

        public iGCustomDrawCellEventArgs(Graphics graphics, Rectangle bounds, int rowIndex, int colIndex, Color backColor, Color foreColor)
        {
            Graphics = graphics;
            Bounds = bounds;
            RowIndex = rowIndex;
            ColIndex = colIndex;
            BackColor = backColor;
            ForeColor = foreColor;
        }
    }

    /// <summary>Asks how wide a custom-drawn cell needs to be.</summary>
    public class iGCustomDrawCellGetWidthEventArgs : EventArgs
    {
        public readonly Graphics G;
        public readonly int RowIndex;
        public readonly int ColIndex;
        public readonly Rectangle Bounds;
        public int Width;

        public iGCustomDrawCellGetWidthEventArgs(Graphics g, int rowIndex, int colIndex, Rectangle bounds, int width)
        {
            G = g;
            RowIndex = rowIndex;
            ColIndex = colIndex;
            Bounds = bounds;
            Width = width;
        }
    }

    /// <summary>A mouse event on a cell. Setting DoDefault to false stops the grid's own handling.</summary>
    public class iGCellMouseEventArgs : EventArgs
    {
        public readonly int RowIndex;
        public readonly int ColIndex;
        public readonly Rectangle Bounds;
        public readonly Point MousePos;
        public readonly MouseButtons Button;
        public bool DoDefault = true;

        public iGCellMouseEventArgs(int rowIndex, int colIndex, Rectangle bounds, Point mousePos, MouseButtons button)
        {
            RowIndex = rowIndex;
            ColIndex = colIndex;
            Bounds = bounds;
            MousePos = mousePos;
            Button = button;
        }
    }

    public class iGCellMouseDownEventArgs : iGCellMouseEventArgs
    {
        public iGCellMouseDownEventArgs(int rowIndex, int colIndex, Rectangle bounds, Point mousePos, MouseButtons button)
            : base(rowIndex, colIndex, bounds, mousePos, button) { }
    }

    public class iGCellMouseUpEventArgs : iGCellMouseEventArgs
    {
        public iGCellMouseUpEventArgs(int rowIndex, int colIndex, Rectangle bounds, Point mousePos, MouseButtons button)
            : base(rowIndex, colIndex, bounds, mousePos, button) { }
    }

    public class iGCellMouseMoveEventArgs : iGCellMouseEventArgs
    {
        public iGCellMouseMoveEventArgs(int rowIndex, int colIndex, Rectangle bounds, Point mousePos, MouseButtons button)
            : base(rowIndex, colIndex, bounds, mousePos, button) { }
    }

    public class iGCellDoubleClickEventArgs : iGCellMouseEventArgs
    {
        public iGCellDoubleClickEventArgs(int rowIndex, int colIndex, Rectangle bounds, Point mousePos, MouseButtons button)
            : base(rowIndex, colIndex, bounds, mousePos, button) { }
    }

    public class iGCellMouseEnterLeaveEventArgs : EventArgs
    {
        public readonly int RowIndex;
        public readonly int ColIndex;
        public readonly Rectangle Bounds;

        public iGCellMouseEnterLeaveEventArgs(int rowIndex, int colIndex, Rectangle bounds)
        {
            RowIndex = rowIndex;
            ColIndex = colIndex;
            Bounds = bounds;
        }
    }

    /// <summary>A click on a column header cell. Setting DoDefault to false stops the sort.</summary>
    public class iGColHdrClickEventArgs : EventArgs
    {
        public readonly int RowIndex;
        public readonly int ColIndex;
        public readonly Point MousePos;
        public readonly MouseButtons Button;
        public bool DoDefault = true;

        public iGColHdrClickEventArgs(int rowIndex, int colIndex, Point mousePos, MouseButtons button)
        {
            RowIndex = rowIndex;
            ColIndex = colIndex;
            MousePos = mousePos;
            Button = button;
        }
    }

    /// <summary>A column's width is changing; Width is the new width, which a handler may change.</summary>
    public class iGColWidthEventArgs : EventArgs
    {
        public readonly int ColIndex;
        public int Width;

        public iGColWidthEventArgs(int colIndex, int width)
        {
            ColIndex = colIndex;
            Width = width;
        }
    }

    public class iGColDividerDoubleClickEventArgs : EventArgs
    {
        public readonly int ColIndex;
        public bool DoDefault = true;

        public iGColDividerDoubleClickEventArgs(int colIndex)
        {
            ColIndex = colIndex;
        }
    }

    public class iGRowDividerDoubleClickEventArgs : EventArgs
    {
        public readonly int RowIndex;
        public bool DoDefault = true;

        public iGRowDividerDoubleClickEventArgs(int rowIndex)
        {
            RowIndex = rowIndex;
        }
    }

    /// <summary>Compares two cells of a column when the column sorts by Custom: Result is negative,
    /// zero or positive as in ascending order; the grid reverses it for descending.</summary>
    public class iGCustomSortEventArgs : EventArgs
    {
        public readonly int ColIndex;
        public readonly int RowIndex1;
        public readonly int RowIndex2;
        public readonly object Value1;
        public readonly object Value2;
        public int Result;

        public iGCustomSortEventArgs(int colIndex, int rowIndex1, int rowIndex2, object value1, object value2, int result)
        {
            ColIndex = colIndex;
            RowIndex1 = rowIndex1;
            RowIndex2 = rowIndex2;
            Value1 = value1;
            Value2 = value2;
            Result = result;
        }
    }

    public class iGRequestCellToolTipTextEventArgs : EventArgs
    {
        public readonly int RowIndex;
        public readonly int ColIndex;
        public string Text;

        public iGRequestCellToolTipTextEventArgs(int rowIndex, int colIndex)
        {
            RowIndex = rowIndex;
            ColIndex = colIndex;
        }
    }

    /// <summary>Lets a handler draw a column header cell's background.</summary>
    public class iGCustomDrawColHdrEventArgs : EventArgs
    {
        public readonly Graphics Graphics;
        public readonly Rectangle Bounds;
        public readonly int RowIndex;
        public readonly int ColIndex;

        public iGCustomDrawColHdrEventArgs(Graphics graphics, Rectangle bounds, int rowIndex, int colIndex)
        {
            Graphics = graphics;
            Bounds = bounds;
            RowIndex = rowIndex;
            ColIndex = colIndex;
        }
    }

    /// <summary>Lets a handler draw a row header cell's background.</summary>
    public class iGCustomDrawRowHdrBackgroundEventArgs : EventArgs
    {
        public readonly Graphics Graphics;
        public readonly Rectangle Bounds;
        public readonly int RowIndex;

        public iGCustomDrawRowHdrBackgroundEventArgs(Graphics graphics, Rectangle bounds, int rowIndex)
        {
            Graphics = graphics;
            Bounds = bounds;
            RowIndex = rowIndex;
        }
    }

    public delegate void iGCellDynamicFormattingEventHandler(object sender, iGCellDynamicFormattingEventArgs e);
    public delegate void iGCustomDrawCellEventHandler(object sender, iGCustomDrawCellEventArgs e);
    public delegate void iGCustomDrawCellGetWidthEventHandler(object sender, iGCustomDrawCellGetWidthEventArgs e);
    public delegate void iGCellMouseDownEventHandler(object sender, iGCellMouseDownEventArgs e);
    public delegate void iGCellMouseUpEventHandler(object sender, iGCellMouseUpEventArgs e);
    public delegate void iGCellMouseMoveEventHandler(object sender, iGCellMouseMoveEventArgs e);
    public delegate void iGCellDoubleClickEventHandler(object sender, iGCellDoubleClickEventArgs e);
    public delegate void iGCellMouseEnterLeaveEventHandler(object sender, iGCellMouseEnterLeaveEventArgs e);
    public delegate void iGColHdrClickEventHandler(object sender, iGColHdrClickEventArgs e);
    public delegate void iGColWidthEventHandler(object sender, iGColWidthEventArgs e);
    public delegate void iGColDividerDoubleClickEventHandler(object sender, iGColDividerDoubleClickEventArgs e);
    public delegate void iGRowDividerDoubleClickEventHandler(object sender, iGRowDividerDoubleClickEventArgs e);
    public delegate void iGCustomSortEventHandler(object sender, iGCustomSortEventArgs e);
    public delegate void iGRequestCellToolTipTextEventHandler(object sender, iGRequestCellToolTipTextEventArgs e);
}
