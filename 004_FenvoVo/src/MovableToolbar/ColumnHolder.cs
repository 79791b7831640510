namespace FenvoVo.MovableToolbar
{
    /// <summary>
    /// The slot of one toolbar on a line: the holder that stands in it, its position along the
    /// line and its length. A fake column is the slot kept for a bar while it is dragged over a
    /// line.
    /// </summary>
    public class ColumnHolder
    {
        private int _Position;
        private int _Size;
        private ToolBarDockHolder _Holder;
        public bool isFake;

        public ColumnHolder(int position, ToolBarDockHolder holder, int size)
        {
            _Position = position;
            _Holder = holder;
            _Size = size;
        }

        public int Position
        {
            get { return _Position; }
            set { _Position = value; }
        }

        public int Size
        {
            get { return _Size; }
            set { _Size = value; }
        }

        public ToolBarDockHolder Holder
        {
            get { return _Holder; }
        }

        public bool Visible
        {
            get { return _Holder != null && _Holder.Visible; }
        }
    }
}
