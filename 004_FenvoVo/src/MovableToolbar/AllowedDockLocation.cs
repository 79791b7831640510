/*
 * Flag set of five single bits, 0x01 to 0x10, with no zero member.
 */
using System;

namespace FenvoVo.MovableToolbar
{
    [Flags()]
    public enum AllowedDockLocation { Top = 0x01, Left = 0x02, Bottom = 0x04, Right = 0x08, Floating = 0x10 }

}
