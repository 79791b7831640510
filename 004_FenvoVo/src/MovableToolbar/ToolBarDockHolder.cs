using System;
using System.Drawing;
using System.Windows.Forms;
using ObtaRia;

namespace FenvoVo.MovableToolbar
{
    /// <summary>
    /// Holds one toolbar in a dock area. The holder is the control the area lays out: it takes
    /// the line and column its ToolBarManager gives it, and a draggable holder is moved to
    /// another line or area by dragging its grip.
    /// </summary>
    public class ToolBarDockHolder : UserControl
    {
        public const int GripSize = 6;

        #region Declaration

        private ToolBarManager _DockManager;
        private CustomToolbar _Control;
        private ToolBarDockArea _PreferredDockedArea;
        private Point _PreferredDockedLocation;
        private LineHolder _LineHolder;
        private ColumnHolder _ColumnHolder;
        private Form _FloatForm;
        private bool _Dragged;
        private int _ReservedSize = -1;
        private bool _Draggable = true;
        private bool _Resizeable = true;
        private bool _IsMouseDoubleClickAllowed = true;
        private string _ToolbarTitle = "";
        private AllowedBorders _AllowedBorders = AllowedBorders.All;
        private bool _Shown = true;
        private Point _DragStart;
        private bool _MouseIsDown;

        #endregion

        #region Constructor

        public ToolBarDockHolder(ToolBarManager dockManager, CustomToolbar control, ToolBarDockArea area)
        {
            _DockManager = dockManager;
            _Control = control;
            _PreferredDockedArea = area;
            _FloatForm = new Form();
            _FloatForm.FormBorderStyle = FormBorderStyle.None;
            _FloatForm.ShowInTaskbar = false;
            this.BackColor = Main.CurrentTheme.MainMenu_Toolbar_BackColor;
            this.Padding = new Padding(GripSize, 0, 0, 0);
            control.Dock = System.Windows.Forms.DockStyle.Fill;
            control.ParentHolder = this;
            control.ParentDocking = area.Dock;
            control.IsHorizontal = area.Dock == System.Windows.Forms.DockStyle.Top || area.Dock == System.Windows.Forms.DockStyle.Bottom;
            this.Controls.Add(control);
        }

        #endregion

        #region Properties

        public CustomToolbar Control
        {
            get { return _Control; }
        }

        public ToolBarManager DockManager
        {
            get { return _DockManager; }
        }

        /// <summary>
        /// The area the holder stands in, or the one it is dragged over.
        /// </summary>
        public ToolBarDockArea PreferredDockedArea
        {
            get { return _PreferredDockedArea; }
            set { _PreferredDockedArea = value; }
        }

        /// <summary>
        /// The point in the area's coordinates where the holder is wanted; while dragging it
        /// follows the mouse.
        /// </summary>
        public Point PreferredDockedLocation
        {
            get { return _PreferredDockedLocation; }
            set { _PreferredDockedLocation = value; }
        }

        public LineHolder LineHolder
        {
            get { return _LineHolder; }
            set { _LineHolder = value; }
        }

        public ColumnHolder ColumnHolder
        {
            get { return _ColumnHolder; }
            set { _ColumnHolder = value; }
        }

        public HolderDockStyle DockStyle
        {
            get
            {
                if (_PreferredDockedArea == null || this.Parent != _PreferredDockedArea)
                    return HolderDockStyle.None;
                switch (_PreferredDockedArea.Dock)
                {
                    case System.Windows.Forms.DockStyle.Top: return HolderDockStyle.Top;
                    case System.Windows.Forms.DockStyle.Bottom: return HolderDockStyle.Bottom;
                    case System.Windows.Forms.DockStyle.Left: return HolderDockStyle.Left;
                    case System.Windows.Forms.DockStyle.Right: return HolderDockStyle.Right;
                }
                return HolderDockStyle.None;
            }
        }

        public Form FloatForm
        {
            get { return _FloatForm; }
        }

        public bool Dragged
        {
            get { return _Dragged; }
            set { _Dragged = value; }
        }

        /// <summary>
        /// A length kept for the bar outside a drag; -1 when none is kept.
        /// </summary>
        public int ReservedSize
        {
            get { return _ReservedSize; }
            set { _ReservedSize = value; }
        }

        public bool Draggable
        {
            get { return _Draggable; }
            set { _Draggable = value; this.Padding = new Padding(value ? GripSize : 0, 0, 0, 0); }
        }

        public bool Resizeable
        {
            get { return _Resizeable; }
            set { _Resizeable = value; }
        }

        public bool IsMouseDoubleClickAllowed
        {
            get { return _IsMouseDoubleClickAllowed; }
            set { _IsMouseDoubleClickAllowed = value; }
        }

        public string ToolbarTitle
        {
            get { return _ToolbarTitle; }
            set { _ToolbarTitle = value; }
        }

        public AllowedBorders AllowedBorders
        {
            get { return _AllowedBorders; }
            set { _AllowedBorders = value; }
        }

        /// <summary>
        /// Whether the user wants the bar shown; setting it shows or hides the holder and tells
        /// the manager.
        /// </summary>
        public bool Shown
        {
            get { return _Shown; }
            set
            {
                _Shown = value;
                this.Visible = value;
                if (_DockManager != null)
                    _DockManager.OnToolBarVisibleChanged(this);
            }
        }

        #endregion

        #region Dragging

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!_Draggable)
                return;
            // The grip: a column of dots at the bar's start.
            using (SolidBrush brush = new SolidBrush(Main.CurrentTheme.Menu_SeparatorColor))
            {
                for (int y = 4; y < this.Height - 4; y += 4)
                    e.Graphics.FillRectangle(brush, 2, y, 2, 2);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!_Draggable || e.Button != MouseButtons.Left)
                return;
            _MouseIsDown = true;
            _DragStart = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!_MouseIsDown)
                return;
            if (!_Dragged)
            {
                if (Math.Abs(e.X - _DragStart.X) < SystemInformation.DragSize.Width && Math.Abs(e.Y - _DragStart.Y) < SystemInformation.DragSize.Height)
                    return;
                _DockManager.BeginDrag(this);
            }
            _DockManager.DragTo(this, this.PointToScreen(new Point(e.X - _DragStart.X, e.Y - _DragStart.Y)));
        }

        /// <summary>
        /// A holder dragged into another area is moved into that area; Mono drops the mouse
        /// capture of a control moved to another parent, so the holder takes it again once it
        /// stands there (as Windows keeps it), or the drag would never see its mouse up.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (_MouseIsDown && this.Parent != null && this.IsHandleCreated)
                this.BeginInvoke((MethodInvoker)delegate { this.Capture = false; this.Capture = true; });
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _MouseIsDown = false;
            if (_Dragged)
                _DockManager.EndDrag(this);
        }

        #endregion
    }
}
