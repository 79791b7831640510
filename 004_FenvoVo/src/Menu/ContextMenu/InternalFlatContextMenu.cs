namespace FenvoVo.Menu.ContextMenu
{
    /// <summary>
    /// The flat context menu that the program's screens and controls build their own menus on.
    /// </summary>
    public class InternalFlatContextMenu : FlatContextMenu
    {
        public InternalFlatContextMenu()
            : base()
        {
        }

        public InternalFlatContextMenu(int minWidth)
            : base(minWidth)
        {
        }
    }
}
