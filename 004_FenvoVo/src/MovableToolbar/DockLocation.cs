/*
 * Numbered 1 to 5, so only Top and Left match AllowedDockLocation; Bottom is 3 here but 4 there.
 */
namespace FenvoVo.MovableToolbar
{
    public enum DockLocation { Top = 1, Left, Bottom, Right, Floating }

}
