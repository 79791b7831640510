using System.Collections.Generic;

namespace FenvoVo.MovableToolbar
{
    /// <summary>
    /// One line (row, or column in a vertical area) of a toolbar dock area: its index among the
    /// lines, its thickness (Size), its offset from the area's edge (Location), and the columns
    /// that stand on it in order.
    /// </summary>
    public class LineHolder
    {
        private int _Index;
        private int _Size;
        private int _Location;
        private List<ColumnHolder> _Columns = new List<ColumnHolder>();

        public LineHolder(int index)
        {
            _Index = index;
        }

        public int Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        public int Size
        {
            get { return _Size; }
            set { _Size = value; }
        }

        public int Location
        {
            get { return _Location; }
            set { _Location = value; }
        }

        public List<ColumnHolder> Columns
        {
            get { return _Columns; }
        }

        public void AddColumn(ColumnHolder column)
        {
            _Columns.Add(column);
        }

        public void InsertColumn(int index, ColumnHolder column)
        {
            _Columns.Insert(index, column);
        }

        public void RemoveColumn(ColumnHolder column)
        {
            _Columns.Remove(column);
        }

        public void ClearColumns()
        {
            _Columns.Clear();
        }

        public ColumnHolder GetColumnAt(int index)
        {
            return _Columns[index];
        }

        public int IndexOfColumn(ColumnHolder column)
        {
            return _Columns.IndexOf(column);
        }

        public bool ContainsColumn(ColumnHolder column)
        {
            return _Columns.Contains(column);
        }

        public void ReverseColumns()
        {
            _Columns.Reverse();
        }

        public override string ToString()
        {
            return "Line " + _Index + " (" + _Columns.Count + " bars)";
        }
    }
}
