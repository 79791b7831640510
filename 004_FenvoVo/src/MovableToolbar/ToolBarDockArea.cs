using System.Drawing;
using System.Windows.Forms;
using ObtaRia;

namespace FenvoVo.MovableToolbar
{
    /// <summary>
    /// One edge of the form where toolbars dock. Its holders are laid out in lines by a
    /// HorizontalToolBarManager (top, bottom) or a VerticalToolBarManager (left, right), and
    /// the area takes the thickness of its lines.
    /// </summary>
    public class ToolBarDockArea : Panel
    {
        private ToolBarManager _DockManager;
        private DockAreaToolbarsManager _Manager;

        public ToolBarDockArea(ToolBarManager dockManager, DockStyle dock)
        {
            _DockManager = dockManager;
            this.Dock = dock;
            this.AutoSize = false;
            this.BackColor = Main.CurrentTheme.Menu_BackColor;
            this.DoubleBuffered = true;
            if (dock == DockStyle.Left || dock == DockStyle.Right)
            {
                this.Width = 0;
                _Manager = new VerticalToolBarManager(this);
            }
            else
            {
                this.Height = 0;
                _Manager = new HorizontalToolBarManager(this);
            }
        }

        public ToolBarManager DockManager
        {
            get { return _DockManager; }
        }

        public DockAreaToolbarsManager Manager
        {
            get { return _Manager; }
        }

        /// <summary>
        /// Lays out the holders again.
        /// </summary>
        public void InvaildateArea()
        {
            _Manager.InvalidateArea();
        }

        /// <summary>
        /// An empty area keeps one pixel: Mono unmaps a window of no width or height, and the
        /// form's children stacked after it then went over the ones before it (the grey MDI
        /// client over the docking panel).
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, System.Math.Max(width, 1), System.Math.Max(height, 1), specified);
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            if (this.Controls.Count > 0)
                InvaildateArea();
        }

        /// <summary>
        /// While a bar is dragged over the area, the slot it would drop into is outlined.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle reserved = _Manager.GetDraggedReservedRectangle();
            if (reserved.IsEmpty)
                return;
            using (Pen pen = new Pen(Main.CurrentTheme.MenuItem_MouseHover_BorderColor))
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                e.Graphics.DrawRectangle(pen, reserved);
            }
        }
    }
}
