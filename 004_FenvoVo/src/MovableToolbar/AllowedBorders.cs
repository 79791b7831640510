/*
 * Flag set of sides; None is 0 and All is 0x0F, the OR of the four sides.
 */
using System;

namespace FenvoVo.MovableToolbar
{
    [Flags()]
    public enum AllowedBorders { None = 0x00, Top = 0x01, Left = 0x02, Bottom = 0x04, Right = 0x08, All = Top | Right | Left | Bottom }
}
