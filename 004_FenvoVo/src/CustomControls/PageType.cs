/*
 * Three page kinds numbered 0 to 2: LastPages, SeeMore and PageNumber.
 */
namespace FenvoVo.CustomControls
{
    public enum PageType
    {
        LastPages,
        SeeMore,
        PageNumber,
    }
}
