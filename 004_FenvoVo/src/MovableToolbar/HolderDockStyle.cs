namespace FenvoVo.MovableToolbar
{
    /// <summary>
    /// Where a toolbar holder stands: in one of the four dock areas, or in none (floating).
    /// </summary>
    public enum HolderDockStyle { None, Top, Left, Bottom, Right }
}
