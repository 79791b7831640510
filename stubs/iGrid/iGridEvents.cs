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
        public readonly Font Font;

        public iGCustomDrawCellEventArgs(Graphics graphics, Rectangle bounds, int rowIndex, int colIndex, Color backColor, Color foreColor, Font font)
        {
            Font = font;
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
        public bool DoDefault = true;

        public iGCustomDrawRowHdrBackgroundEventArgs(Graphics graphics, Rectangle bounds, int rowIndex)
        {
            Graphics = graphics;
            Bounds = bounds;
            RowIndex = rowIndex;
        }
    }

    /// <summary>A selection made with the mouse starts or ends at a cell.</summary>
    public class iGSelectionStartEndChangeEventArgs : EventArgs
    {
        public readonly int RowIndex;
        public readonly int ColIndex;
        public bool DoDefault = true;

        public iGSelectionStartEndChangeEventArgs(int rowIndex, int colIndex)
        {
            RowIndex = rowIndex;
            ColIndex = colIndex;
        }

        // The first and the last cell of the selection: a click selects one cell, so both are that cell.
        public int RowIndex1 { get { return RowIndex; } }
        public int ColIndex1 { get { return ColIndex; } }
        public int RowIndex2 { get { return RowIndex; } }
        public int ColIndex2 { get { return ColIndex; } }
    }

    /// <summary>A mouse button went down on a row's header.</summary>
    public class iGRowHdrMouseDownEventArgs : EventArgs
    {
        public readonly int RowIndex;
        public readonly MouseButtons Button;
        public bool DoDefault = true;

        public iGRowHdrMouseDownEventArgs(int rowIndex, MouseButtons button)
        {
            RowIndex = rowIndex;
            Button = button;
        }
    }

    /// <summary>A tooltip the grid shows or hides, with its text and its place in client coordinates.</summary>
    public class iGToolTip : EventArgs
    {
        public readonly string ToolTipText;
        public readonly int X;
        public readonly int Y;

        public iGToolTip(string toolTipText, int x, int y)
        {
            ToolTipText = toolTipText;
            X = x;
            Y = y;
        }
    }

    /// <summary>Asks for the text and image a cell shows, just before it is drawn.</summary>
    public class iGCellDynamicContentsEventArgs : EventArgs
    {
        public readonly int RowIndex;
        public readonly int ColIndex;
        public string Text;
        public int ImageIndex;

        public iGCellDynamicContentsEventArgs(int rowIndex, int colIndex, string text, int imageIndex)
        {
            RowIndex = rowIndex;
            ColIndex = colIndex;
            Text = text;
            ImageIndex = imageIndex;
        }
    }

    /// <summary>Asks for the image to draw for a cell's image index; without one the grid's image list is used.</summary>
    public class iGCellDrawnImageEventArgs : EventArgs
    {
        public readonly int RowIndex;
        public readonly int ColIndex;
        public readonly int ImageIndex;
        public Image DrawnImage;

        public iGCellDrawnImageEventArgs(int rowIndex, int colIndex, int imageIndex)
        {
            RowIndex = rowIndex;
            ColIndex = colIndex;
            ImageIndex = imageIndex;
        }
    }

    /// <summary>A row's height is changing under the mouse; Height is the new height, which a handler may change.</summary>
    public class iGRowHeightEventArgs : EventArgs
    {
        public readonly int RowIndex;
        public int Height;

        public iGRowHeightEventArgs(int rowIndex, int height)
        {
            RowIndex = rowIndex;
            Height = height;
        }
    }

    public class iGColRemoveEventArgs : EventArgs
    {
        public readonly int ColIndex;
        public readonly string Colkey;

        public iGColRemoveEventArgs(int colIndex, string colKey)
        {
            ColIndex = colIndex;
            Colkey = colKey;
        }
    }

    public class iGColVisibleChangedEventArgs : EventArgs
    {
        public readonly int ColIndex;
        public readonly string ColKey;
        public readonly bool Visible;

        public iGColVisibleChangedEventArgs(int colIndex, string colKey, bool visible)
        {
            ColIndex = colIndex;
            ColKey = colKey;
            Visible = visible;
        }
    }

    public class iGColOrderChangedEventArgs : EventArgs
    {
        public readonly int ColIndex;

        public iGColOrderChangedEventArgs(int colIndex)
        {
            ColIndex = colIndex;
        }
    }

    public class iGColHdrMouseUpEventArgs : EventArgs
    {
        public readonly int RowIndex;
        public readonly int ColIndex;
        public readonly Point MousePos;
        public readonly MouseButtons Button;

        public iGColHdrMouseUpEventArgs(int rowIndex, int colIndex, Point mousePos, MouseButtons button)
        {
            RowIndex = rowIndex;
            ColIndex = colIndex;
            MousePos = mousePos;
            Button = button;
        }
    }

    /// <summary>A cell's value was set.</summary>
    public class iGCellDataUpdatedEventArgs : EventArgs
    {
        public readonly int RowIndex;
        public readonly int ColIndex;
        public readonly object OldValue;
        public readonly object NewValue;

        public iGCellDataUpdatedEventArgs(int rowIndex, int colIndex, object oldValue, object newValue)
        {
            RowIndex = rowIndex;
            ColIndex = colIndex;
            OldValue = oldValue;
            NewValue = newValue;
        }
    }

    /// <summary>A cell's edited text is about to be stored; a handler may cancel it.</summary>
    public class iGBeforeCommitEditEventArgs : EventArgs
    {
        public readonly int RowIndex;
        public readonly int ColIndex;
        public object NewValue;
        public iGEditResult Result = iGEditResult.Commit;

        public iGBeforeCommitEditEventArgs(int rowIndex, int colIndex, object newValue)
        {
            RowIndex = rowIndex;
            ColIndex = colIndex;
            NewValue = newValue;
        }
    }

    /// <summary>A cell's edited text has been stored as its value.</summary>
    public class iGAfterCommitEditEventArgs : EventArgs
    {
        public readonly int RowIndex;
        public readonly int ColIndex;

        public iGAfterCommitEditEventArgs(int rowIndex, int colIndex)
        {
            RowIndex = rowIndex;
            ColIndex = colIndex;
        }
    }

    /// <summary>A key goes down in the text box that edits a cell.</summary>
    public class iGTextBoxKeyDownEventArgs : EventArgs
    {
        public readonly int RowIndex;
        public readonly int ColIndex;
        public readonly Keys KeyData;
        public bool DoDefault = true;

        public iGTextBoxKeyDownEventArgs(int rowIndex, int colIndex, Keys keyData)
        {
            RowIndex = rowIndex;
            ColIndex = colIndex;
            KeyData = keyData;
        }
    }

    /// <summary>A character is typed in the text box that edits a cell; a handler may refuse it.</summary>
    public class iGTextBoxKeyPressEventArgs : EventArgs
    {
        public readonly int RowIndex;
        public readonly int ColIndex;
        public readonly char KeyChar;
        public bool DoDefault = true;

        public iGTextBoxKeyPressEventArgs(int rowIndex, int colIndex, char keyChar)
        {
            RowIndex = rowIndex;
            ColIndex = colIndex;
            KeyChar = keyChar;
        }
    }

    /// <summary>A row was shown or hidden.</summary>
    public class iGRowVisibleChangedEventArgs : EventArgs
    {
        public readonly int RowIndex;
        public readonly bool Visible;

        public iGRowVisibleChangedEventArgs(int rowIndex, bool visible)
        {
            RowIndex = rowIndex;
            Visible = visible;
        }
    }

    /// <summary>Rows were added or removed; RowIndex and RowCount of -1 mean all rows were cleared.</summary>
    public class iGRowAddRemoveEventArgs : EventArgs
    {
        public readonly int RowIndex;
        public readonly int RowCount;

        public iGRowAddRemoveEventArgs(int rowIndex, int rowCount)
        {
            RowIndex = rowIndex;
            RowCount = rowCount;
        }
    }

    /// <summary>Columns were added.</summary>
    public class iGColAddEventArgs : EventArgs
    {
        public readonly int ColIndex;
        public readonly int ColCount;

        public iGColAddEventArgs(int colIndex, int colCount)
        {
            ColIndex = colIndex;
            ColCount = colCount;
        }
    }

    /// <summary>The user is about to resize a row with the mouse; a handler may forbid it.</summary>
    public class iGRequestRowResizeEventArgs : EventArgs
    {
        public readonly int RowIndex;
        public bool AllowResizing = true;

        public iGRequestRowResizeEventArgs(int rowIndex)
        {
            RowIndex = rowIndex;
        }
    }

    /// <summary>Lets a handler draw a row header cell's contents.</summary>
    public class iGCustomDrawRowHdrForegroundEventArgs : EventArgs
    {
        public readonly Graphics Graphics;
        public readonly Rectangle Bounds;
        public readonly int RowIndex;
        public bool DoDefault = true;

        public iGCustomDrawRowHdrForegroundEventArgs(Graphics graphics, Rectangle bounds, int rowIndex)
        {
            Graphics = graphics;
            Bounds = bounds;
            RowIndex = rowIndex;
        }
    }

    public delegate void iGBeforeCommitEditEventHandler(object sender, iGBeforeCommitEditEventArgs e);
    public delegate void iGAfterCommitEditEventHandler(object sender, iGAfterCommitEditEventArgs e);
    public delegate void iGTextBoxKeyDownEventHandler(object sender, iGTextBoxKeyDownEventArgs e);
    public delegate void iGTextBoxKeyPressEventHandler(object sender, iGTextBoxKeyPressEventArgs e);
    public delegate void iGRowVisibleChangedEventHandler(object sender, iGRowVisibleChangedEventArgs e);
    public delegate void iGRowAddRemoveEventHandler(object sender, iGRowAddRemoveEventArgs e);
    public delegate void iGColAddEventHandler(object sender, iGColAddEventArgs e);
    public delegate void iGRequestRowResizeEventHandler(object sender, iGRequestRowResizeEventArgs e);
    public delegate void iGCustomDrawRowHdrForegroundEventHandler(object sender, iGCustomDrawRowHdrForegroundEventArgs e);
    public delegate void iGCellDynamicContentsEventHandler(object sender, iGCellDynamicContentsEventArgs e);
    public delegate void iGCellDrawnImageEventHandler(object sender, iGCellDrawnImageEventArgs e);
    public delegate void iGRowHeightEventHandler(object sender, iGRowHeightEventArgs e);
    public delegate void iGColRemovedEventHandler(object sender, iGColRemoveEventArgs e);
    public delegate void iGColVisibleChangedEventHandler(object sender, iGColVisibleChangedEventArgs e);
    public delegate void iGColOrderChangedEventHandler(object sender, iGColOrderChangedEventArgs e);
    public delegate void iGColHdrMouseUpEventHandler(object sender, iGColHdrMouseUpEventArgs e);
    public delegate void iGCellDataUpdatedEventHandler(object sender, iGCellDataUpdatedEventArgs e);
    public delegate void iGCellBeforeMouseEventHandler(object sender, MouseButtons button);
    public delegate void iGSelectionStartEndChangeEventHandler(object sender, iGSelectionStartEndChangeEventArgs e);
    public delegate void iGRowHdrMouseDownEventHandler(object sender, iGRowHdrMouseDownEventArgs e);
    public delegate void iGShowToolTip(object sender, iGToolTip e);
    public delegate void iGCellDynamicFormattingEventHandler(object sender, iGCellDynamicFormattingEventArgs e);
    public delegate void iGCustomDrawCellEventHandler(object sender, iGCustomDrawCellEventArgs e);
    public delegate void iGCustomDrawColHdrEventHandler(object sender, iGCustomDrawColHdrEventArgs e);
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
