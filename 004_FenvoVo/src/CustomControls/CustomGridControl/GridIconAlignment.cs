/*
 * Three distinct values numbered 0 to 2; FarLeft, NearCentered and NearLeft are only aliases of
 * them.
 */
namespace FenvoVo.CustomControls.CustomGridControl
{
    public enum GridIconAlignment
    {
        FarCellTextAtCenter,
        NearCellTextAtAbove,
        NearCellTextAtCenter,
        FarLeft = FarCellTextAtCenter,
        NearCentered = NearCellTextAtCenter,
        NearLeft = NearCellTextAtAbove
    }
}
