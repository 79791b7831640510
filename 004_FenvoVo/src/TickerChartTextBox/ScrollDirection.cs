/*
 * Flag set stored in a ushort: None is 0 and each direction is one bit, so Left|Up is 5.
 */
using System;

namespace FenvoVo.TickerChartTextBox
{
    [Flags()]
    public enum ScrollDirection : ushort
    {
        None = 0,
        Left = 1,
        Right = 2,
        Up = 4,
        Down = 8
    }

}
