/*
 * Holds one clickable, paintable item inside a tree node, keeps its enabled, visible, hover and
 * checked state, and raises Click, MouseEnter, MouseLeave and Paint to subscribers. Sizing and
 * drawing go to the owning TreeView's TreeRenderer, and the On* methods are protected internal so
 * the owning tree can pass mouse and paint calls in. Hovering shows a shared text tooltip above
 * the control, placed from ClientRectangle and converted to screen coordinates through
 * Parent.Owner. Owner and Parent must both be set before measuring, painting or hovering with
 * tooltip text, because those paths use them without null checks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls.TreeView.Renderers;
using FenvoVo.ToolTips;

namespace FenvoVo.CustomControls.TreeView
{
    public class CustomTreeNodeControl
    {
        #region Private Members

        /// <summary>
        /// Enabled gates all three mouse handlers, while visible is checked only by OnMouseClick,
        /// so a hidden but enabled control still tracks hover and shows its tooltip.
        /// </summary>
        private bool                enabled;
        private bool                visible;
        /// <summary>
        /// Changed only after subscribers have run, so a MouseEnter handler still reads IsHovered
        /// as false and a MouseLeave handler still reads it as true.
        /// </summary>
        private bool                hovered;           
        private bool                check;
        private int                 padding;
        private int                 imageTextSpacing;
        private object              tag;
        private string              text;
        private string              toolTipText;
        private Image               image;
        private Image               imageChecked, imageHover;
        private Rectangle           clientRectangle;
        private Font                font;
        private CustomTreeNode      parent;
        private TreeView            owner;
        /// <summary>
        /// Private delegates behind the public events; the On* methods invoke them directly and
        /// skip them when nothing is subscribed.
        /// </summary>
        private MouseEventHandler   MouseClick;
        private EventHandler        MouseIn, MouseOut;
        private PaintEventHandler   MyPaint;

        
        private CustomTreeNodeControl alignXWith;
        private CustomTreeNodeControl alignYWith;
        private bool                  _hideContent;
        private ControlPosition       _pos;

        #endregion Private Members

        #region Properties
        public CustomTreeNodeControl AlignXWith
        {
            get { return alignXWith; }
            set { alignXWith = value; }
        }
        public CustomTreeNodeControl AlignYWith
        {
            get { return alignYWith; }
            set { alignYWith = value; }
        }

        public bool HideContent
        {
            get { return _hideContent; }
            set { _hideContent = value; }
        }

        public ControlPosition Position
        {
            get { return _pos; }
            set { _pos = value; }
        }
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        public bool IsHovered
        {
            get { return hovered; }
            private set { hovered = value; }
        }

        public bool Checked
        {
            get { return check; }
            set { check = value; }
        }

        public int Padding
        {
            get { return padding; }
            set { padding = value; }
        }
        
        public int ImageTextSpacing
        {
            get { return imageTextSpacing; }
            set { imageTextSpacing = value; }
        }

        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        public String Text
        {
            get { return text; }
            set { text = value; }
        }

        public string ToolTipText
        {
            get { return toolTipText; }
            set { toolTipText = value; }
        }
        
        public Image Image
        {
            get { return image; }
            set { image = value; }
        }

        public Image ImageChecked
        {
            get { return imageChecked; }
            set { imageChecked = value; }
        }

        public Image ImageHover
        {
            get { return imageHover; }
            set { imageHover = value; }
        }

        public Rectangle ClientRectangle
        {
            get { return clientRectangle; }
            // Written only inside the assembly; both the tooltip position and the Paint clip read
            // it as coordinates in the tree control that draws it.
            internal set { clientRectangle = value; }
        }

        public Font Font
        {
            get { return font; }
            set { font = value; }
        }

        public CustomTreeNode Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        public TreeView Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        #endregion Properties

        #region Events

        public event MouseEventHandler Click
        {
            add { MouseClick += value; }
            remove { MouseClick -= value; }
        }

        public event EventHandler MouseEnter
        {
            add { MouseIn += value; }
            remove { MouseIn -= value; }
        }

        public event EventHandler MouseLeave
        {
            add { MouseOut += value; }
            remove { MouseOut -= value; }
        }

        public event PaintEventHandler Paint
        {
            add { MyPaint += value; }
            remove { MyPaint -= value; }
        }
        #endregion Events

        public CustomTreeNodeControl()
        {
            Padding = 3;
            ImageTextSpacing = 5;
            Visible = true;
            Enabled = true;
            AlignXWith = null;
            AlignYWith = null;
            HideContent = false;
            Position = ControlPosition.End;
        }

        #region Methods

        /// <summary>
        /// With no renderer the control takes no space. A null Owner throws here, so the control
        /// must be attached before layout.
        /// </summary>
        protected internal virtual Size MeasureControlSize(Graphics g)
        {
            if (Owner.TreeRenderer != null)
            {
                return Owner.TreeRenderer.CalcualteControlSize(g, this);
            }
            else
                return Size.Empty;
        }

        protected internal virtual void OnMouseMove(MouseEventArgs e)
        {
        }

        /// <summary>
        /// A disabled control returns at once, so IsHovered stays false. The tooltip appears only
        /// for non-empty ToolTipText, and it is shown before MouseEnter subscribers run.
        /// </summary>
        protected internal virtual void OnMouseEnter(EventArgs e)
        {
            if (!Enabled)
                return;
            if (!string.IsNullOrEmpty(ToolTipText))
            {
                ShowToolTip();
            }
            if (MouseIn != null)
                MouseIn(this, e);
            IsHovered = true;
        }

        protected internal virtual void OnMouseLeave(EventArgs e)
        {
            if (!Enabled)
                return;
            // Hides the single shared text tooltip even if this control never showed it.
            ToolTipService.Instance.Hide(ToolTipType.CustomTextToolTip);
            if (MouseOut != null)
                MouseOut(this, e);
            IsHovered = false;
        }

        protected internal virtual void OnMouseClick(MouseEventArgs e)
        {
            if (!Enabled)
                return;
            // Clicks are dropped when the control is disabled or hidden, before any subscriber
            // sees them.
            if (!Visible)
                return;
            if (MouseClick != null)
                MouseClick(this, e);
        }
        #endregion Methods

        #region Paint Related

        /// <summary>
        /// The renderer draws first and Paint subscribers draw on top of its output.
        /// </summary>
        protected internal virtual void OnPaint(Graphics g)
        {
            if (Owner.TreeRenderer != null)
            {
                Owner.TreeRenderer.RenderControl(g, this);
            }
            if (MyPaint != null)
            {
                // Subscribers are clipped to ClientRectangle, but the Graphics is not translated,
                // and the rectangle they receive has only the control's width and height at origin
                // (0,0). ResetClip afterwards leaves the Graphics with no clip at all.
                g.SetClip(ClientRectangle);
                MyPaint(this, new PaintEventArgs(g, Rectangle.Round(new RectangleF(0F, 0F, ClientRectangle.Width, ClientRectangle.Height))));
                g.ResetClip();
            }
        }

        private void ShowToolTip()
        {
            // CustomTextToolTip is one shared instance, so each hover overwrites the text of the
            // previous one.
            CustomTextToolTip.Instance.ToolTipText = ToolTipText;
            ToolTipService.Instance.Show(CustomTextToolTip.Instance, Parent.Owner, GetToolTipLocation());
        }

        private Point GetToolTipLocation()
        {
            // Example: ClientRectangle at (100, 50) and 40 wide with a 120 by 20 tooltip gives
            // (100, 30), just above the control's left edge; with GlobalFlags.IsArabic the
            // tooltip's right edge meets the control's instead, giving (100 + 40 - 120, 30) = (20,
            // 30).
            Point location = new Point(ClientRectangle.X, ClientRectangle.Y - CustomTextToolTip.Instance.Height);
            if (GlobalFlags.IsArabic)
                location = new Point(ClientRectangle.X + ClientRectangle.Width - CustomTextToolTip.Instance.Width,
                    ClientRectangle.Y - CustomTextToolTip.Instance.Height);
            return Parent.Owner.PointToScreen(location);
        }
        #endregion Paint related
    }
}
