/*
 * A node of an owner-drawn tree that holds its text, image, child nodes and embedded controls, and
 * routes mouse input and painting down the hierarchy. A node with no Parent draws no row of its
 * own and refreshes the owner after each mouse move, so it acts as the top of the hierarchy. Each
 * node passes clicks, double-clicks and moves on to the child it tracks in CurrentlyMouseOverNode.
 * Measuring and drawing are handed to the owner's TreeRenderer. Painting the children stores their
 * height in HeightExtra, which Height and FullRectangle then use for hit testing, so hit areas
 * follow the last paint. Expanding by mouse raises Expand and runs an animation whose callbacks
 * feed an interpolation value to the WinExpTreeRenderer; equality and hashing follow
 * EqualityObject when one is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;

using Common.Motion;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.TreeView.Renderers;
using System.Drawing.Drawing2D;

namespace FenvoVo.CustomControls.TreeView
{
    public class CustomTreeNode : IAnimationHandler
    {
        /// <summary>
        /// Created in the constructor with this node as its handler; the only place that starts it
        /// is a mouse click that expands the node.
        /// </summary>
        private Animation CollapsExpaindAnimation = null;
        private Font font = null;
        /// <summary>
        /// Total height of the drawn children, written by DrawChilds on every paint and added to
        /// the row height in Height; it goes back to 0 while the node is collapsed or has no
        /// children.
        /// </summary>
        private int HeightExtra = 0;
        /// <summary>
        /// Changed only through the parent's SelectedChild, never written directly by the Selected
        /// setter.
        /// </summary>
        private bool selected = false;
        private bool hoverable = true;
        private bool selectable = true;
        private bool visible = true;
        public int StarImageWidth = 24;
        private bool hasStar = false;
        /// <summary>
        /// These defaults match the values the constructor assigns again through the matching
        /// properties.
        /// </summary>
        private int ControlsStartPad = 0;
        private int ChildItemXPad = 10;
        private int FirstChildTopPad = 5;
        private int ChildNodeSpacing = 5;
        private int NodePadding = 5;
        private int ImageTextSpacingValue = 3;
        private int ExpandHandleWid = 10;
        private bool rtlSance = false;
        private bool isExpanded = false;
        private bool allowCollaps = true;
        private object tag = null;
        private string lable = null;
        private Image image = null;
        private Rectangle clientRectangle = Rectangle.Empty;
        private CustomTreeNode parent = null;
        private TreeView owner = null;
        private TreeNodesCollection childs = null;
        private TreeNodeControlsCollection controls = null;
        private MouseEventHandler click;
        private MouseEventHandler onDoubleClicked;
        private EventHandler mouseEnter;
        private EventHandler mouseLeave;
        private EventHandler expand;
        private EventHandler collaps;
        private PaintEventHandler paint;
        /// <summary>
        /// Hit area of the expand handle, assigned from outside through ExpandRegionRect;
        /// OnMouseMove tests the pointer against it before anything else.
        /// </summary>
        private Rectangle RegionExpand = Rectangle.Empty;
        public bool isCompact;
        /// <summary>
        /// True while the pointer is inside RegionExpand; OnMouseClick reads it to decide whether
        /// the click toggles expansion.
        /// </summary>
        private bool IsMouseOverNodeExpandRegion = false;
        /// <summary>
        /// Where the pointer is relative to this node: this node when it is on its own row, a child
        /// when it is inside that child's full area, null otherwise. Clicks, double-clicks and
        /// moves are forwarded to a child held here, and IsHovered is true only while it points at
        /// the node itself.
        /// </summary>
        private CustomTreeNode CurrentlyMouseOverNode = null;

        #region Properties
        public Font Font
        {
            get
            {
                return font;
            }
            set
            {
                font = value;
            }
        }
        /// <summary>
        /// Row height plus HeightExtra. Example: a 20-pixel row whose children rendered 60 pixels
        /// tall gives 80; because HeightExtra is set while painting, the value reflects the last
        /// paint.
        /// </summary>
        public int Height
        {
            get
            {
                return HeightExtra + ClientRectangle.Height;
            }
        }
        /// <summary>
        /// Spans the row and every drawn child below it from the row's top-left corner; OnMouseMove
        /// uses it to decide whether the pointer may be over one of the children.
        /// </summary>
        public Rectangle FullRectangle 
        {
            get
            {
                return new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width, Height);
            }
        }
        public bool Selected
        {
            get
            {
                // Reports false whenever Selectable is false, even if the stored flag is set.
                return selected && Selectable;
            }
            set
            {
                // The flag is changed by the parent so the owner gets invalidated; a node with no
                // Parent ignores the setter, and assigning the current value does nothing.
                if (selected != value && Parent != null)
                    Parent.SelectedChild(this, value);
            }
        }
        protected bool ExpandOnClick
        {
            get
            {
                // Without an owner a click never expands the node through this setting.
                if (Owner == null)
                    return false;

                return Owner.ExpandOnClick;
            }
        }
        public bool Hoverable
        {
            get
            {
                return hoverable;
            }
            set
            {
                hoverable = value;
            }
        }
        public bool Selectable
        {
            get
            {
                return selectable;
            }
            set
            {
                selectable = value;
            }
        }
        public bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                visible = value;
            }
        }        
        public bool HasStar
        {
            get
            {
                return hasStar;
            }
            set
            {
                hasStar = value;
            }
        }
        public bool IsFocused
        {
            get
            {
                if (Owner == null)
                    return false;

                // Goes through the overridden Equals, so a different node object with the same
                // EqualityObject as the owner's focused node also counts as focused.
                return this.Equals(Owner.FocusedNode);
            }
        }
        public bool IsHovered
        {
            get
            {
                // A parent pointing at a child leaves its own IsHovered false; the child turns
                // hovered once its OnMouseEnter sets its own field to itself.
                return (CurrentlyMouseOverNode == this) && Hoverable;
            }
        }
        public bool IsOverExpandRegion
        {
            get
            {
                // Set by OnMouseMove and cleared by OnMouseLeave.
                return IsMouseOverNodeExpandRegion;
            }
        }
        public int ControlsStartPadding
        {
            get
            {
                return ControlsStartPad;
            }
            set
            {
                ControlsStartPad = value;
            }
        }
        public int ChildItemXShift
        {
            get
            {
                return ChildItemXPad;
            }
            set
            {
                ChildItemXPad = value;
            }
        }
        public int FirstChildTopPadding
        {
            get
            {
                return FirstChildTopPad;
            }
            set
            {
                FirstChildTopPad = value;
            }
        }
        public int ChildSpacing
        {
            get
            {
                return ChildNodeSpacing;
            }
            set
            {
                ChildNodeSpacing = value;
            }
        }
        public int Padding
        {
            get
            {
                return NodePadding;
            }
            set
            {
                NodePadding = value;
            }
        }
        public int ImageTextSpacing
        {
            get
            {
                return ImageTextSpacingValue;
            }
            set
            {
                ImageTextSpacingValue = value;
            }
        }
        public int ExpandHandleWidth
        {
            get
            {
                return ExpandHandleWid;
            }
            set
            {
                ExpandHandleWid = value;
            }
        }
        /// <summary>
        /// CustomTreeNode is right sided
        /// </summary>
        public bool IsRightToLeft
        {
            get
            {
                return rtlSance;
            }
            set
            {
                rtlSance = value;
            }
        }
        public bool IsExpanded
        {
            get
            {
                return isExpanded;
            }
            set
            {
                // Only a real change stores the value and refreshes the whole owner; no events are
                // raised here, Expand and Collaps come only from OnMouseClick.
                if (isExpanded != value)
                {
                    this.isExpanded = value;
                    if (Owner != null)
                        Owner.Refresh();
                }
            }
        }
        public bool CanUserCollaps
        {
            get
            {
                return allowCollaps;
            }
            set
            {
                allowCollaps = value;
            }
        }
        public bool CanUserExpand
        {
            get
            {
                // A node with no owner allows expansion.
                return Owner == null || Owner.CanUserExpand;
            }
        }
        /// <summary>
        /// get or set an object that bind to this node
        /// </summary>
        public object Tag
        {
            get
            {
                return tag;
            }
            set
            {
                tag = value;
            }
        }
        public string Text
        {
            get
            {
                return lable;
            }
            set
            {
                lable = value;
            }
        }
        public Image Image
        {
            get
            {
                return image;
            }
            set
            {
                image = value;
            }
        }
        public Rectangle ClientRectangle 
        {
            get 
            {
                // Bounds of the node's own row, compared directly with mouse locations; only code
                // in the same assembly can assign it.
                return this.clientRectangle;
            }
            internal set 
            {
                this.clientRectangle = value;
            }
        }
        public CustomTreeNode Parent
        {
            get 
            {
                return parent;
            }
            set 
            {
                parent = value;
            }
        }
        public TreeView Owner 
        {
            get 
            {
                return owner;
            }
            set 
            {
                owner = value;
            }                
        }
        public TreeNodesCollection ChildNodes 
        {
            get
            {
                return childs;
            }
            private set
            {
                childs = value;
            }                
        }
        public TreeNodeControlsCollection Controls
        {
            get
            {
                return controls;
            }
            private set
            {
                controls = value;
            }
        }
        #endregion

        #region Events
        public event MouseEventHandler Click
        {
            add
            {
                MouseEventHandler eventHandler = this.click;
                MouseEventHandler eventHandler2;
                // Subscribing without a lock: the combined delegate is stored only if the field
                // still holds the value it was built from, otherwise the loop retries with the
                // newer value, so two threads adding at once do not drop one another's handler.
                // Every event accessor in this region uses the same loop.
                do
                {
                    eventHandler2 = eventHandler;
                    MouseEventHandler value2 = (MouseEventHandler)Delegate.Combine(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<MouseEventHandler>(ref this.click, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                MouseEventHandler eventHandler = this.click;
                MouseEventHandler eventHandler2;
                // Removal retries the same way; removing a handler that was never added leaves the
                // field unchanged.
                do
                {
                    eventHandler2 = eventHandler;
                    MouseEventHandler value2 = (MouseEventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<MouseEventHandler>(ref this.click, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }
        public event MouseEventHandler DoubleClicked
        {
            add
            {
                MouseEventHandler eventHandler = this.onDoubleClicked;
                MouseEventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    MouseEventHandler value2 = (MouseEventHandler)Delegate.Combine(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<MouseEventHandler>(ref this.onDoubleClicked, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                MouseEventHandler eventHandler = this.onDoubleClicked;
                MouseEventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    MouseEventHandler value2 = (MouseEventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<MouseEventHandler>(ref this.onDoubleClicked, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }
        public event EventHandler MouseEnter
        {
            add
            {
                EventHandler eventHandler = this.mouseEnter;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.mouseEnter, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler eventHandler = this.mouseEnter;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.mouseEnter, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }
        public event EventHandler MouseLeave
        {
            add
            {
                EventHandler eventHandler = this.mouseLeave;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.mouseLeave, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler eventHandler = this.mouseLeave;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.mouseLeave, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }
        public event EventHandler Expand
        {
            add
            {
                EventHandler eventHandler = this.expand;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.expand, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler eventHandler = this.expand;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.expand, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }
        public event EventHandler Collaps
        {
            add
            {
                EventHandler eventHandler = this.collaps;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.collaps, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler eventHandler = this.collaps;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.collaps, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }
        public event PaintEventHandler Paint
        {
            add
            {
                PaintEventHandler eventHandler = paint;
                PaintEventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    PaintEventHandler value2 = (PaintEventHandler)Delegate.Combine(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<PaintEventHandler>(ref paint, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                PaintEventHandler eventHandler = paint;
                PaintEventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    PaintEventHandler value2 = (PaintEventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<PaintEventHandler>(ref paint, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }
        #endregion
        #region get/set
        public Rectangle ExpandRegionRect
        {
            get
            {
                // Assigned from outside and read by OnMouseMove for the expand-handle hit test.
                return this.RegionExpand;
            }
            set
            {
                this.RegionExpand = value;
            }
        }      
        #endregion
        
        public CustomTreeNode()
        {
           
            // Both collections receive this node as their owner node.
            ChildNodes = new TreeNodesCollection(this);
            Controls = new TreeNodeControlsCollection(this);            
            IsRightToLeft = false;
            // Raises no refresh, since the value does not change and there is no owner yet.
            IsExpanded = false;
            CanUserCollaps = true;
            ControlsStartPadding = 0;
            ChildItemXShift = 10;
            FirstChildTopPadding = 5;
            ChildSpacing = 5;
            Padding = 5;
            ImageTextSpacing = 3;
            ExpandHandleWidth = 10;
            Hoverable = true;
            Selectable = true;
            Visible = true;
            // The methods in the IAnimationHandler region receive this animation's callbacks.
            CollapsExpaindAnimation = new Animation(this, 50, false);
        }
        private void SelectedChild(CustomTreeNode child, bool select)
        {          
            // Called from a child's Selected setter; only that child's flag changes, no sibling is
            // deselected here, and the whole owner is invalidated.
            child.selected = select;

            if (Owner != null)            
                Owner.Invalidate();            
        }

        #region Actions
        
        protected internal virtual Size MeasureSize(Graphics g)
        {
            // A hidden node measures 0 by 0; with no owner or renderer the result is Size.Empty,
            // also 0 by 0, otherwise the renderer computes it.
            if(!Visible)
                return new Size(0,0);

            if (Owner!= null && Owner.TreeRenderer != null)
                return Owner.TreeRenderer.CalcualteSize(g, this);

            return Size.Empty;
        }
        
        protected internal virtual void OnMouseEnter(MouseEventArgs e)
        {
            if (!Visible)
                return;

            // MouseEnter is raised before the node marks itself hovered, so handlers still see
            // IsHovered as false. A hidden node returns early and keeps its hover state.
            if (mouseEnter != null)
                mouseEnter(this, e);

            CurrentlyMouseOverNode = this;
        }
        
        protected internal virtual void OnMouseLeave(MouseEventArgs e)
        {
            if (!Visible)
                return;

            // Clears hover state here and, through the loop below, in every child recursively, so
            // leaving a parent unhovers its whole subtree; hovered controls get their leave before
            // MouseLeave is raised.
            CurrentlyMouseOverNode = null;
            IsMouseOverNodeExpandRegion = false;

            foreach (CustomTreeNode node in ChildNodes)            
                node.OnMouseLeave(e);
            

            foreach (CustomTreeNodeControl cntrl in Controls)
            {
                if (cntrl.IsHovered)
                    cntrl.OnMouseLeave(e);
            }

            if (mouseLeave != null)
                mouseLeave(this, e);
        }
        
        protected internal virtual void OnMouseClick(MouseEventArgs e)
        {
            if (!Visible)
                return;

            // A click while the pointer is on the expand handle toggles expansion whatever else
            // the click hits.
            bool expand = IsMouseOverNodeExpandRegion;

            bool exitOnHasControlCase = true;

            // A hovered child takes the click; only the expand step below can still run for this
            // node, driven by its own handle flag.
            if (CurrentlyMouseOverNode != null && CurrentlyMouseOverNode != this)
                CurrentlyMouseOverNode.OnMouseClick(e);
            
            
            else if (ClientRectangle.Contains(e.Location))
            {
                CustomTreeNodeControl Control = null;
                // The first hovered control gets the click and focuses this node; the node's own
                // Click event is not raised then.
                foreach (CustomTreeNodeControl cntrl in Controls)
                {
                    if (cntrl.IsHovered)
                    {
                        if (Owner != null)
                            Owner.SetNodeFocused(this, false);

                        Control = cntrl;
                        cntrl.OnMouseClick(e);
                        exitOnHasControlCase = false;
                        break;
                    }
                }

                if (Control == null)
                {
                    // With ExpandOnClick, a click on the row of a node with children toggles it
                    // instead of raising Click; otherwise focus moves here only when a Click
                    // handler is attached.
                    if (ExpandOnClick && ChildNodes.Count > 0 && CanUserExpand)
                        expand = true;
                    else if (click != null && exitOnHasControlCase)
                    {
                        if (Owner != null)
                            Owner.SetNodeFocused(this, false);

                        click(this, e);
                    }                 
                }
            }

            if (expand)
            {
                bool old = IsExpanded;

                // With CanUserCollaps the state flips; otherwise the click can only open. Example:
                // CanUserCollaps false and node already expanded, IsExpanded stays true, old
                // equals the new value and the method returns with no event.
                if (CanUserCollaps)
                {                   
                    IsExpanded = !IsExpanded;
                    
                }
                else if (!IsExpanded && CanUserExpand)
                {
                    IsExpanded = true;
                   
                }

                if (old == IsExpanded)
                    return; //it didn't changed

                // Expand or Collaps fires after the state changed and after the setter has
                // refreshed the owner.
                if (IsExpanded)
                {
                    if (this.expand != null)
                        this.expand(this, EventArgs.Empty);
                }
                else if (collaps != null)
                    collaps(this, EventArgs.Empty);

                // Opening hands the redraw over to the animation; closing only invalidates the
                // owner.
                if (IsExpanded)
                {
                    CollapsExpaindAnimation.Start();
                    return;
                }

                Owner.Invalidate();
            }
        }
        
        public virtual void OnMouseMove(MouseEventArgs e)
        {
            if (!Visible)
                return;

            // The expand handle is checked first. While the pointer is over it, no node counts as
            // hovered, so the node hovered before gets its leave, and so do its hovered controls.
            IsMouseOverNodeExpandRegion = ExpandRegionRect.Contains(e.X, e.Y);

            if (IsMouseOverNodeExpandRegion)
            {
                if (CurrentlyMouseOverNode != null)
                    CurrentlyMouseOverNode.OnMouseLeave(e);
                CurrentlyMouseOverNode = null;
                IsMouseOverNodeExpandRegion = true;
                return;
            }         

            // Children are checked only while expanded; the first child whose full area holds the
            // point wins, and the row itself is picked only when no child matched.
            CustomTreeNode newOverNode = null;

            if (FullRectangle.Contains(e.Location))
            {
                if (IsExpanded)
                {
                    foreach (CustomTreeNode node in ChildNodes)
                    {
                        if (node.FullRectangle.Contains(e.X, e.Y))
                        {
                            newOverNode = node;
                            break;
                        }
                    }
                }

                if (ClientRectangle.Contains(e.Location) && newOverNode == null)
                    newOverNode = this;
            }

            // Leave fires before enter and only when the target changes; moving within the same
            // target raises neither.
            if (CurrentlyMouseOverNode != null && CurrentlyMouseOverNode != newOverNode)
                CurrentlyMouseOverNode.OnMouseLeave(e);

            if (CurrentlyMouseOverNode != newOverNode && newOverNode != null)
                newOverNode.OnMouseEnter(e);

            CurrentlyMouseOverNode = newOverNode;

            // This node's controls are updated on every move, even while the pointer is on a
            // child: a control holding the pointer gets move or enter, one that lost it gets
            // leave. Disabled controls are skipped and keep whatever hover state they had.
            foreach (CustomTreeNodeControl cntrl in Controls)
            {
                if (!cntrl.Enabled)
                    continue;

                if (cntrl.ClientRectangle.Contains(e.Location))
                {
                    if (cntrl.IsHovered)
                        cntrl.OnMouseMove(e);
                    else
                        cntrl.OnMouseEnter(e);
                }
                else if (cntrl.IsHovered)
                    cntrl.OnMouseLeave(e);
            }

            // Recursion goes on into the hovered child so its subtree follows the pointer too.
            if (CurrentlyMouseOverNode != null && CurrentlyMouseOverNode != this)
                CurrentlyMouseOverNode.OnMouseMove(e);

            // Only the top node refreshes the owner, so one move leads to one refresh instead of
            // one per level.
            if (Parent == null)            
                Owner.Refresh();            
        }
       
        protected internal virtual void OnDoubleClick(MouseEventArgs e)
        {
            if (!Visible)
                return;

            // A hovered child takes the double-click, the same routing as OnMouseClick.
            if (CurrentlyMouseOverNode != null && CurrentlyMouseOverNode != this)            
                CurrentlyMouseOverNode.OnDoubleClick(e);            
            else if (ClientRectangle.Contains(e.Location))
            {
                // Unlike OnMouseClick, the control is found by position rather than hover, and it
                // receives OnMouseClick; DoubleClicked is not raised in that case.
                foreach (CustomTreeNodeControl cnrtl in Controls)
                {
                    if (cnrtl.ClientRectangle.Contains(e.Location))
                    {
                        cnrtl.OnMouseClick(e);
                        return;
                    }
                }

                if (onDoubleClicked != null)
                    onDoubleClicked(this, e);
            }
        }
        
        protected internal virtual void OnClick(MouseEventArgs e)
        {
            // Raises Click directly, with no visibility check, hit test or focus change.
            if (click != null)
                click(this, e);
        }
       
        protected virtual void DrawNode(Graphics g)
        {
            // Drawing of the row is left entirely to the renderer; without one nothing is drawn.
            if (Owner.TreeRenderer != null)
                Owner.TreeRenderer.RenderNode(g, this);
        }
        
        protected virtual void DrawChilds(Graphics g)
        {
            // Reset first so that a collapsed or childless node reports only its row height.
            HeightExtra = 0;
            if (IsExpanded && ChildNodes.Count > 0 && Owner.TreeRenderer != null)
            {
                HeightExtra = Owner.TreeRenderer.RenderChilds(g, this);                
            }
        }
        
        protected internal virtual void OnPaint(Graphics g)
        {
            // Children are drawn first so HeightExtra is current; a node with no Parent draws only
            // its children.
            if (Owner != null)
                DrawChilds(g);

            if (Parent != null)
                DrawNode(g);

            if (paint != null && Parent != null)
            {                
                // The handler gets a rectangle of the node's size at the origin, while the
                // Graphics keeps its own coordinates; the clip limits drawing to this row and
                // ResetClip removes it before any later drawing.
                g.SetClip(ClientRectangle);                
                paint(this, new PaintEventArgs(g, new Rectangle(0, 0, ClientRectangle.Width, ClientRectangle.Height)));
                g.ResetClip();
            }
        }

        public void Invalidate()
        {
            // Invalidates only the row, not the area of the children below it.
            if(Owner != null)
                Owner.Invalidate(Rectangle.Round(ClientRectangle));
        }
        public void Refeash()
        {
           // Unlike Invalidate, this refreshes the whole owner right away.
           if (Owner != null)            
                Owner.Refresh();            
        }
        #endregion
        #region IAnimationHandler
        public void AnimationStarted(Animation animation)
        {
            (Owner.TreeRenderer as WinExpTreeRenderer).introp = 0;
            (Owner.TreeRenderer as WinExpTreeRenderer).animatedNode = this;
        }
        public void DrawFrame(float introp, Animation animation)
        {
            (Owner.TreeRenderer as WinExpTreeRenderer).introp = introp;
            // Every frame refreshes the whole owner so the renderer draws with the new
            // interpolation value.
            Owner.Refresh();
        }       
        
        public void AnimationEnded(Animation animation)
        {
            (Owner.TreeRenderer as WinExpTreeRenderer).introp = 1;
            (Owner.TreeRenderer as WinExpTreeRenderer).animatedNode = null;
        }        
        #endregion

        /// <summary>
        /// When set, identity of the node for Equals and GetHashCode.
        /// </summary>
        private object equalityObj = null;
        public object EqualityObject
        {
            get
            {
                return equalityObj;
            }
            set
            {
                equalityObj = value;
            }
        }

        public override bool Equals(object obj)
        {
            object toEquals = null;

            // Another node is compared by its EqualityObject, any other object is compared as it
            // is. Example: two nodes whose EqualityObject is the string "A" are equal, and a node
            // whose EqualityObject is the boxed int 5 equals 5 itself.
            if (obj is CustomTreeNode)
                toEquals = (obj as CustomTreeNode).EqualityObject;
            else
                toEquals = obj;

            if (EqualityObject != null && toEquals != null)
                return EqualityObject.Equals(toEquals);

            // When either side has no EqualityObject, this falls back to reference equality.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // The default comparer returns 0 for null, so every node without an EqualityObject
            // hashes to 0, and nodes equal by EqualityObject share a hash.
            return EqualityComparer<object>.Default.GetHashCode(EqualityObject);
        }


        public override string ToString()
        {
            // Returns the node text, which is null until Text is set.
            return Text;
        }
    }
}
