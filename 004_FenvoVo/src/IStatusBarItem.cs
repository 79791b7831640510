/*
 * Status bar items expose a settable Gravity and report their size as a SizeF from MeasureSize.
 */
using System.Drawing;

namespace FenvoVo
{
    public interface IStatusBarItem
    {
        Gravity Gravity { get; set; }
        SizeF MeasureSize();
    }

}
