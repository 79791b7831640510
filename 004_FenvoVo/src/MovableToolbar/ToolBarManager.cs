using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace FenvoVo.MovableToolbar
{
    public delegate void ToolBarVisibleChangedEventHandler(ToolBarDockHolder holder);

    /// <summary>
    /// Gives a form (or any container) four toolbar dock areas, one on each edge, puts each
    /// toolbar added to it in a ToolBarDockHolder in the area asked for, and moves a holder that
    /// the user drags to the line and area under the mouse.
    /// </summary>
    public class ToolBarManager
    {
        #region Declaration

        private ScrollableControl _DockTarget;
        private Form _MainForm;
        private bool _IsRightToLeft;
        private Dictionary<DockStyle, ToolBarDockArea> _Areas = new Dictionary<DockStyle, ToolBarDockArea>();
        private List<ToolBarDockHolder> _Holders = new List<ToolBarDockHolder>();
        private ToolBarDockHolder _Dragged;

        public event ToolBarVisibleChangedEventHandler ToolBarVisibleChanged;

        #endregion

        #region Constructor

        public ToolBarManager(ScrollableControl dockTarget, Form mainForm, RightToLeft rightToLeft)
        {
            _DockTarget = dockTarget;
            _MainForm = mainForm;
            _IsRightToLeft = rightToLeft == RightToLeft.Yes;

            foreach (DockStyle dock in new DockStyle[] { DockStyle.Top, DockStyle.Bottom, DockStyle.Left, DockStyle.Right })
            {
                ToolBarDockArea area = new ToolBarDockArea(this, dock);
                area.RightToLeft = rightToLeft;
                _Areas.Add(dock, area);
                dockTarget.Controls.Add(area);
                // Areas are sent to the back so they take the edges before the container's other
                // docked controls.
                area.SendToBack();
            }
        }

        #endregion

        #region Properties

        public bool IsRightToLeft
        {
            get { return _IsRightToLeft; }
        }

        public bool IsDragging
        {
            get { return _Dragged != null; }
        }

        /// <summary>
        /// The holder being dragged, or null.
        /// </summary>
        public ToolBarDockHolder Dragged
        {
            get { return _Dragged; }
        }

        public Form MainForm
        {
            get { return _MainForm; }
        }

        public ToolBarDockArea GetDockArea(DockStyle dock)
        {
            return _Areas[dock];
        }

        /// <summary>
        /// Where every holder with a Tag stands, as "tag,area,line,position,shown" records joined
        /// by ';'. Setting it moves the holders with those tags back to where the text says.
        /// </summary>
        public string ToolBarsLayout
        {
            get
            {
                StringBuilder layout = new StringBuilder();
                foreach (ToolBarDockHolder holder in _Holders)
                {
                    if (holder.Tag == null || holder.LineHolder == null || holder.ColumnHolder == null)
                        continue;
                    layout.Append(holder.Tag).Append(',')
                        .Append((int)holder.PreferredDockedArea.Dock).Append(',')
                        .Append(holder.LineHolder.Index).Append(',')
                        .Append(holder.ColumnHolder.Position).Append(',')
                        .Append(holder.Shown ? 1 : 0).Append(';');
                }
                return layout.ToString();
            }
            set
            {
                Dictionary<string, LineHolder> lines = new Dictionary<string, LineHolder>();
                // Holders may share a tag (the ticker and announcements tapes): the n-th record of
                // a tag is the n-th holder with it, as the getter wrote them.
                List<ToolBarDockHolder> placed = new List<ToolBarDockHolder>();
                foreach (string record in (value ?? "").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] fields = record.Split(',');
                    if (fields.Length != 5)
                        continue;
                    ToolBarDockHolder holder = _Holders.Find(h => h.Tag != null && h.Tag.ToString() == fields[0] && !placed.Contains(h));
                    if (holder == null)
                        continue;
                    placed.Add(holder);
                    DockStyle dock = (DockStyle)int.Parse(fields[1]);
                    if (!_Areas.ContainsKey(dock))
                        continue;
                    MoveToArea(holder, _Areas[dock]);
                    string lineKey = fields[1] + "/" + fields[2];
                    if (!lines.ContainsKey(lineKey))
                        lines.Add(lineKey, new LineHolder(int.Parse(fields[2])));
                    holder.LineHolder = lines[lineKey];
                    holder.ColumnHolder = new ColumnHolder(int.Parse(fields[3]), holder, holder.Control.BarSize);
                    holder.LineHolder.AddColumn(holder.ColumnHolder);
                    holder.PreferredDockedLocation = holder.Location;
                    holder.Shown = fields[4] == "1";
                }
                InvalidateDockAreas();
            }
        }

        #endregion

        #region Holders

        public ToolBarDockHolder AddControl(CustomToolbar control, DockStyle dockStyle)
        {
            ToolBarDockArea area = _Areas[dockStyle];
            ToolBarDockHolder holder = new ToolBarDockHolder(this, control, area);
            holder.RightToLeft = _IsRightToLeft ? RightToLeft.Yes : RightToLeft.No;
            _Holders.Add(holder);
            area.Manager.AttachHolder(holder);
            return holder;
        }

        public ToolBarDockHolder GetHolder(CustomToolbar control)
        {
            return _Holders.Find(h => h.Control == control);
        }

        public void RemoveControl(CustomToolbar control)
        {
            ToolBarDockHolder holder = GetHolder(control);
            if (holder == null)
                return;
            _Holders.Remove(holder);
            Detach(holder);
            holder.Controls.Remove(control);
            holder.Dispose();
        }

        public void ClearHolders()
        {
            foreach (ToolBarDockHolder holder in _Holders.ToArray())
            {
                RemoveControl(holder.Control);
            }
        }

        public void InvalidateDockAreas()
        {
            foreach (ToolBarDockArea area in _Areas.Values)
            {
                area.InvaildateArea();
            }
        }

        internal void OnToolBarVisibleChanged(ToolBarDockHolder holder)
        {
            if (ToolBarVisibleChanged != null)
                ToolBarVisibleChanged(holder);
        }

        private void Detach(ToolBarDockHolder holder)
        {
            ToolBarDockArea area = holder.PreferredDockedArea;
            if (holder.Parent == area)
            {
                area.Controls.Remove(holder);
                if (holder.LineHolder != null)
                    area.Manager.DeattachHolder(holder);
            }
        }

        /// <summary>
        /// Takes the holder out of its area and attaches it to another one, on a line of its own
        /// until the area places it.
        /// </summary>
        private void MoveToArea(ToolBarDockHolder holder, ToolBarDockArea area)
        {
            if (holder.PreferredDockedArea == area && holder.Parent == area)
                return;
            Detach(holder);
            holder.PreferredDockedArea = area;
            holder.Control.IsHorizontal = area.Dock == DockStyle.Top || area.Dock == DockStyle.Bottom;
            holder.Control.ParentDocking = area.Dock;
            area.Manager.AttachHolder(holder);
        }

        #endregion

        #region Dragging

        internal void BeginDrag(ToolBarDockHolder holder)
        {
            _Dragged = holder;
            holder.Dragged = true;
        }

        /// <summary>
        /// The dragged holder goes to the area under the point (the area's own rectangle, or a
        /// strip of one line along an empty area's edge) and wants the point as its location;
        /// only the areas of the borders the holder allows take it.
        /// </summary>
        internal void DragTo(ToolBarDockHolder holder, Point screenLocation)
        {
            ToolBarDockArea target = null;
            foreach (ToolBarDockArea area in _Areas.Values)
            {
                if ((holder.AllowedBorders & GetBorder(area.Dock)) == 0)
                    continue;
                if (GetDropRectangle(area, holder.Control.LineSize).Contains(screenLocation))
                {
                    target = area;
                    break;
                }
            }
            if (target == null)
                return;

            if (target != holder.PreferredDockedArea)
            {
                ToolBarDockArea old = holder.PreferredDockedArea;
                MoveToArea(holder, target);
                holder.LineHolder = new LineHolder(-1);
                holder.ColumnHolder = new ColumnHolder(0, holder, holder.Control.BarSize);
                holder.LineHolder.AddColumn(holder.ColumnHolder);
                old.InvaildateArea();
            }
            holder.PreferredDockedLocation = target.PointToClient(screenLocation);
            target.InvaildateArea();
        }

        /// <summary>
        /// The first pass makes the slot the holder was dropped in a column of its own (the area
        /// skips a slot while it is still one); the second lays the area out with it.
        /// </summary>
        internal void EndDrag(ToolBarDockHolder holder)
        {
            _Dragged = null;
            holder.Dragged = false;
            holder.PreferredDockedArea.InvaildateArea();
            holder.PreferredDockedArea.InvaildateArea();
            holder.PreferredDockedArea.Invalidate();
        }

        private static AllowedBorders GetBorder(DockStyle dock)
        {
            switch (dock)
            {
                case DockStyle.Top: return AllowedBorders.Top;
                case DockStyle.Bottom: return AllowedBorders.Bottom;
                case DockStyle.Left: return AllowedBorders.Left;
                default: return AllowedBorders.Right;
            }
        }

        private Rectangle GetDropRectangle(ToolBarDockArea area, int lineSize)
        {
            Rectangle bounds = area.RectangleToScreen(area.ClientRectangle);
            switch (area.Dock)
            {
                case DockStyle.Top:
                    return new Rectangle(bounds.X, bounds.Y, bounds.Width, Math.Max(bounds.Height, 0) + lineSize / 2);
                case DockStyle.Bottom:
                    return new Rectangle(bounds.X, bounds.Bottom - Math.Max(bounds.Height, 0) - lineSize / 2, bounds.Width, Math.Max(bounds.Height, 0) + lineSize / 2);
                case DockStyle.Left:
                    return new Rectangle(bounds.X, bounds.Y, Math.Max(bounds.Width, 0) + lineSize / 2, bounds.Height);
                default:
                    return new Rectangle(bounds.Right - Math.Max(bounds.Width, 0) - lineSize / 2, bounds.Y, Math.Max(bounds.Width, 0) + lineSize / 2, bounds.Height);
            }
        }

        #endregion
    }
}
