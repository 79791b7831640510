/*
 * Two values, Regular (0) and Separator (1), with no aliases.
 */
namespace FenvoVo.MovableToolbar
{
    public enum ItemStyle { Regular, Separator }

}
