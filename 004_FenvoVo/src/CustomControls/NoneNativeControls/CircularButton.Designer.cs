using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace FenvoVo.CustomControls.NoneNativeControls
{
    /// <summary>
    /// this is not a windows form control
    /// its just not speed freindly to have custom control + native controls
    /// </summary>
    public class CircularButton : Common.Motion.IAnimationHandler, IDisposable
    {
        private System.EventHandler onClick;
        private System.EventHandler onMouseEnter;
        private System.EventHandler onMouseLeave;

        public event System.EventHandler Click
        {
            add { System.EventHandler handler; System.EventHandler onClickOrig; do { onClickOrig = onClick; handler = (System.EventHandler)System.Delegate.Combine(onClickOrig, value); } while (onClickOrig != System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref onClick, handler, onClickOrig)); }
            remove { System.EventHandler handler; System.EventHandler onClickOrig; do { onClickOrig = onClick; handler = (System.EventHandler)System.Delegate.Remove(onClickOrig, value); } while (onClickOrig != System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref onClick, handler, onClickOrig)); }
        }

        public event System.EventHandler MouseEnter
        {
            add { System.EventHandler handler; System.EventHandler onMouseEnterOrig; do { onMouseEnterOrig = onMouseEnter; handler = (System.EventHandler)System.Delegate.Combine(onMouseEnterOrig, value); } while (onMouseEnterOrig != System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref onMouseEnter, handler, onMouseEnterOrig)); }
            remove { System.EventHandler handler; System.EventHandler onMouseEnterOrig; do { onMouseEnterOrig = onMouseEnter; handler = (System.EventHandler)System.Delegate.Remove(onMouseEnterOrig, value); } while (onMouseEnterOrig != System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref onMouseEnter, handler, onMouseEnterOrig)); }
        }

        public event System.EventHandler MouseLeave
        {
            add { System.EventHandler handler; System.EventHandler onMouseLeaveOrig; do { onMouseLeaveOrig = onMouseLeave; handler = (System.EventHandler)System.Delegate.Combine(onMouseLeaveOrig, value); } while (onMouseLeaveOrig != System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref onMouseLeave, handler, onMouseLeaveOrig)); }
            remove { System.EventHandler handler; System.EventHandler onMouseLeaveOrig; do { onMouseLeaveOrig = onMouseLeave; handler = (System.EventHandler)System.Delegate.Remove(onMouseLeaveOrig, value); } while (onMouseLeaveOrig != System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref onMouseLeave, handler, onMouseLeaveOrig)); }
        }

        private object _Tag;
        public object Tag 
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        /// <summary>
        /// the backgorund color
        /// </summary>
        private Color _BackColor;
        public Color BackColor
        {
            get { return _BackColor; }
            set { _BackColor = value; }
        }

        private Color _BorderColor;
        public Color BorderColor
        {
            get { return _BorderColor; }
            set { _BorderColor = value; }
        }

        private Color _ForeColor;
        public Color ForeColor
        {
            get { return _ForeColor; }
            set {  _ForeColor = value; }
        }

        
        private Font _Font;
        public Font Font 
        {
            get { return _Font; }
            set { _Font = value; }
        }

        private double _Alpha;
        public double Alpha
        {
            get { return _Alpha; }
            set { _Alpha = value; }
        }

        private double _HoverAlpha;
        public double HoverAlpha
        {
            get { return _HoverAlpha; }
            set { _HoverAlpha = value; }
        }


        /// <summary>
        /// border with default is 1
        /// if its zero no border will be drawed
        /// </summary>
        private int _BorderWidth;
        public int BorderWidth 
        {
            get { return _BorderWidth; }
            set { _BorderWidth = value; }
        }

        /// <summary>
        /// overall rect to use for drawing
        /// </summary>
        private RectangleF _ClientRect;
        public RectangleF ClientRect
        {
            get { return _ClientRect; }
            set { _ClientRect = value; }
        }

        /// <summary>
        /// is this control going to animate
        /// </summary>
        private bool _Animating;
        public bool Animating
        {
            get { return _Animating; }
            private set { _Animating = value; }
        }


        private string _Text;
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        private Image _Image;
        public Image Image
        {
            get { return _Image; }
            set { _Image = value; }
        }


        private float _minWidth;
        public float MinWidth
        {
            get { return _minWidth; }
            set { _minWidth = value; }
        }

        private float _minHeight;
        public float MinHeight
        {
            get { return _minHeight; }
            set { _minHeight = value; }
        }

        private float _Rotation;
        public float Rotation
        {
            get { return _Rotation; }
            set { _Rotation = value; }
        }

        private float _Scale;
        public float Scale
        {
            get { return _Scale; }
            set { _Scale = value; }
        }


        private bool _AutoSize;
        public bool AutoSize
        {
            get { return _AutoSize; }
            set { _AutoSize = value; }
        }


        private bool _Visible;
        public bool Visible
        {
            get { return _Visible; }
            set { _Visible = value; }
        }


        private CirculerButtonShape _Shape;
        public CirculerButtonShape Shape
        {
            get { return _Shape; }
            set { _Shape = value; }
        }


        /// <summary>
        /// this value determine how much extera space to give
        /// </summary>
        private float _Padding;
        public float Padding
        {
            get { return _Padding; }
            set {  _Padding = value; }
        }


        /// <summary>
        /// the amount of extrea gravity to give towards mouse if the mouse is our of rect
        /// </summary>
        int _rectInflate;
        public int RectInflateValue
        {
            get { return _rectInflate; }
            set { _rectInflate = value; }
        }


        private float _textMargin;
        private float _textImageSpacing;

        /// <summary>
        /// space between text and image
        /// </summary>
        public float TextImageSpacing
        {
            get { return _textImageSpacing; }
            set { _textImageSpacing = value; }
        }


        private RectangleF _textRect = RectangleF.Empty;
        private RectangleF _imageRect = RectangleF.Empty;

        private bool _IsHovered;
        private bool _IsClicked;
        private Common.Motion.Animation _animation;
        private Control _Owner;


        private CircularButton _Parent;
        public CircularButton Parent
        {
            get { return _Parent; }
            set { _Parent = value; }
        }


        private CirculerButtonTextGravity _textGravity;
        public CirculerButtonTextGravity CirculerButtonTextGravity
        {
            get { return _textGravity; }
            set { _textGravity = value; }
        }


        private bool _useSolidBrush;
        public bool UseSolidBrush
        {
            get { return _useSolidBrush; }
            set { _useSolidBrush = value; }
        }


        /// <summary>
        /// this means that the shape should be size of Image not the text
        /// so we draw circle/square around image and text rectangle will be a rectangle (but would it be hitable then?)
        /// </summary>
        bool _drawShapeAroundImageOnly;
        public bool DrawShapeAroundImageOnly
        {
            get { return _drawShapeAroundImageOnly; }
            set { _drawShapeAroundImageOnly = value; }
        }


        /// <summary>
        /// the lists of options
        /// </summary>
        CirculerButtonsCollection _options;
        public CirculerButtonsCollection Options
        {
            get { return _options; }
            private set { _options = value; }
        }


        /// <summary>
        /// list of sibling buttons (they are like side bars or what ever)
        /// so whenever you are hovering one of those everyone should unhover
        /// </summary>
        CirculerButtonsCollection _siplings;
        public CirculerButtonsCollection Siplings
        {
            get { return _siplings; }
            private set { _siplings = value; }
        }


        private System.Drawing.Drawing2D.GraphicsPath _path;
        private bool _isDrawing;
        private bool _isParentClicked;

        /// <summary>
        /// width margin for child buttons
        /// we shall animate circule and create mouse menu
        /// lets define some of these our self to give more design power
        /// to user if he wants
        /// </summary>
        float _widthMargin, maxHeightMargin;
        

        public CircularButton(Control owner)
        {
            _textMargin = 3;
            _textImageSpacing = -2;

            _widthMargin = 20;
            maxHeightMargin = 20;

            _Owner = owner;
            Options = new CirculerButtonsCollection();
            Siplings = new CirculerButtonsCollection();
            
            BackColor = ObtaRia.Main.CurrentTheme.Pattern_DefaultCircularButtonBackColor;
            BorderColor = ObtaRia.Main.CurrentTheme.Pattern_DefaultCircularButtonBorderColor;
            ForeColor = ObtaRia.Main.CurrentTheme.Pattern_SearchProgressTextColor;

            Font = ObtaRia.Main.CurrentTheme.XSmallNumberFont.NonResizableFont;
            HoverAlpha = 1.0; Alpha = 0.8; BorderWidth = 1;

            Animating = false;
            AutoSize = true;
            Visible = true;
            Image = null;
            Rotation = 0;
            Scale = 1;
            RectInflateValue = 10;
            MinWidth = 20f;
            MinHeight = 20f;
            Shape = CirculerButtonShape.Circule;
            UseSolidBrush = false;
            DrawShapeAroundImageOnly = false;

            CirculerButtonTextGravity = NoneNativeControls.CirculerButtonTextGravity.Top;
        }


        public CircularButton(Control owner, CircularButton parent) 
        {
            _textMargin = 3;
            _textImageSpacing = -2;

            _widthMargin = 20;
            maxHeightMargin = 20;

            _Owner = owner;
            _Parent = parent;
            Options = new CirculerButtonsCollection();
            Siplings = new CirculerButtonsCollection();
            
            BackColor = ObtaRia.Main.CurrentTheme.Pattern_DefaultCircularButtonBackColor;
            BorderColor = ObtaRia.Main.CurrentTheme.Pattern_DefaultCircularButtonBorderColor;
            ForeColor = ObtaRia.Main.CurrentTheme.Pattern_SearchProgressTextColor;

            Font = Parent.Font;
            HoverAlpha = 1.0; Alpha = 0.8; BorderWidth = 1;

            Animating = false;
            AutoSize = true;
            Visible = true;
            Rotation = 0;
            Scale = 1;
            RectInflateValue = 10;
            MinWidth = 20f;
            MinHeight = 20f;
            Shape = CirculerButtonShape.Circule;
            UseSolidBrush = false;
            DrawShapeAroundImageOnly = false;

            CirculerButtonTextGravity = NoneNativeControls.CirculerButtonTextGravity.Top;
        }


        /// <summary>
        /// scaling doesnt work because we have to pass scale to all gdi functions
        /// <<because we are calcualting fix rects and strings with out considering the scale>>
        /// </summary>
        /// <param name="frect"></param>
        /// <returns></returns>
        private RectangleF ApplyScaling(RectangleF frect) 
        {
            //calculate new origin
            float w = frect.Width * Scale;
            float h = frect.Height * Scale;

            float x = frect.X + (frect.Width - w) / 2f;
            float y = frect.Y + (frect.Height - h) / 2f;

            return new RectangleF(x, y, w, h);
        }


        /// <summary>
        /// searches the path of a shape to make sure this point is inside that path
        /// which is called a hit!
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="frect"></param>
        /// <returns></returns>
        public bool ContainesPoint(Point pt, RectangleF frect)
        {
            if (frect != ClientRect) return frect.Contains(pt);
            return _path == null ? false : _path.IsVisible(pt);
        }


        /// <summary>
        /// determine the hover
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public bool MouseMove(MouseEventArgs e)
        {
            if (!Visible) return false;

            bool rtv = false;
            bool _currentHovered = _IsHovered;

            if (ContainesPoint(e.Location, ActualRectangle()))
            {
                if (ContainesPoint(e.Location, ClientRect))
                {
                    _currentHovered = true;
                    if (!_IsHovered) OnMouseEnter(EventArgs.Empty);
                }
                else if (_isParentClicked)
                {
                    foreach (var child in Options)
                        if (child.MouseMove(e))
                            child.ReDraw();
                }

            }
            else
            {
                if (_IsHovered) OnMouseLeave(e);
                _currentHovered = false;
            }

            if (_currentHovered != _IsHovered)
            {
                _IsHovered = _currentHovered;
                rtv = true;
            }

            // close the options after mouse is out ?
            if (!_IsHovered && _IsClicked)
            {
                _IsClicked = false;
                _isParentClicked = false;

                StopAnimation();
                rtv = true;
            }

            return rtv;
        }


        /// <summary>
        /// check if we hit button or one of its childs , this method is called only if parent is clicked ex: options menu are opened
        /// </summary>
        /// <param name="justCheckme"> should we raise click event or no? </param>
        /// <param name="e"></param>
        /// <returns></returns>
        public bool MouseUp(MouseEventArgs e, bool justCheckme = false)
        {
            if (!Visible) return false;

            //just raise the click event if we are hovering the button
            if (justCheckme)
            {
                if (ClientRect.Contains(e.Location))
                {
                    OnClick(EventArgs.Empty);
                    return true; // indicate that we hit the control
                }
            }


            // main button
            if (ContainesPoint(e.Location, ClientRect))
            {
                if (!_IsClicked)
                {
                    _IsClicked = true;

                    ShowOptionsAnimation();

                    OnClick(EventArgs.Empty);
                    return true;
                }

            }

            // any of the child buttons ?
            if (_IsClicked && ContainesPoint(e.Location, ActualRectangle()))
            {
                foreach (var child in Options)
                {
                    if (child.MouseUp(e, true)) // passing true only checks the child itself and raises its click
                    {
                        _isParentClicked = false;
                        _IsClicked = false;
                        break;
                    }
                }
            }
            else
            {
                if (_IsHovered) OnMouseLeave(EventArgs.Empty);

                _IsHovered = false;
                _IsClicked = false;
                _isParentClicked = false;

                ReDraw();
            }
            return false;
        }


        protected internal void OnClick(EventArgs e)
        {
            if (onClick != null)
                onClick(this, e);
        }

        protected internal void OnMouseEnter(EventArgs e)
        {
            if (onMouseEnter != null)
                onMouseEnter(this, e);
        }

        protected internal void OnMouseLeave(EventArgs e)
        {
            if (onMouseLeave != null)
                onMouseLeave(this, e);
        }


        private void ShowOptionsAnimation()
        {
            if (!Visible) return;
            if (Options.Count == 0) return;
            StopAnimation();
            _animation = new Common.Motion.Animation(this, 100, false);
            _animation.Start();
        }

        public void StopAnimation()
        {
            if (_animation != null)
            {
                _animation.Stop();
                _animation.Dispose();
                _animation = null;
            }
        }

        public Rectangle ActualRectangle()
        {
            RectangleF ext = ClientRect;
            if (_isParentClicked || _isDrawing)
            {
                float right = ClientRect.X + ClientRect.Width;
                float bottom = ClientRect.Y + ClientRect.Height;
                float left = ClientRect.X;
                float top = ClientRect.Y;

                foreach (var child in Options)
                {
                    left = Math.Min(left, child.ClientRect.X);
                    top = Math.Min(top, child.ClientRect.Y);
                    right = Math.Max(right, child.ClientRect.Width + child.ClientRect.X);
                    bottom = Math.Max(bottom, child.ClientRect.Height + child.ClientRect.Y);
                }
                ext = new RectangleF(left, top, right - left, bottom - top);
            }
            ext.Inflate(RectInflateValue, RectInflateValue);
            return Rectangle.Round(ext);
        }

        /// <summary>
        /// redraw the shape
        /// </summary>
        public void ReDraw()
        {
            if (!Visible) return;
            _Owner.Refresh();
        }
        #region Draw

        /// <summary>
        /// create string format for the text
        /// </summary>
        /// <returns></returns>
        private StringFormat Format()
        {
            StringFormat rtv = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoClip);
            rtv.Trimming = StringTrimming.None;
            rtv.Alignment = StringAlignment.Center;
            rtv.LineAlignment = StringAlignment.Center;
            return rtv;
        }

        /// <summary>
        /// calculate clientRect and also other farze rects
        /// @padding is the overhead of the shape (drawing area beyond each string lies, like radius of circle)
        /// </summary>
        /// <param name="g"></param>
        public virtual void SizeToFit(Graphics g)
        {
            float width = MinWidth, height = MinHeight;
            SizeF measure = SizeF.Empty;

            // calculate the width
            if (!string.IsNullOrEmpty(Text))
            {
                measure = Common.TextUtils.MeasureString(g, Text, Font, 0, Format());
                if (Image != null)
                {
                    width = Math.Max(measure.Width, Image.Width);
                    height = measure.Height + _textImageSpacing + Image.Height;
                }
                else
                {
                    width = Math.Max(measure.Width, width);
                    height = Math.Max(measure.Height, height);
                }
            }
            else if (Image != null)
            {
                width = Math.Max(Image.Width, width);
                height = Math.Max(Image.Height, height);
            }

            // make all the width and heights the same
            width = height = Math.Max(width, height);

            ClientRect = new RectangleF(ClientRect.X, ClientRect.Y,
                width + Padding * 2f,
                height + Padding * 2f);

            CalcualteRects(g);
        }


        /// <summary>
        /// calcualte method on size
        /// </summary>
        /// <param name="g"></param>
        private void CalcualteRects(Graphics g)
        {
            SizeF textSz = Common.TextUtils.MeasureString(g, Text, Font, 0, Format());
            if (!string.IsNullOrEmpty(Text))
            {
                if (Image != null)
                {
                    SizeF imageSz = new SizeF(Math.Min(Image.Width, ClientRect.Width - Padding * 2f), 
                        Math.Min(Image.Height, ClientRect.Height - textSz.Height - TextImageSpacing - Padding));

                    float y = 0f;
                    switch (CirculerButtonTextGravity)
                    {
                        case CirculerButtonTextGravity.Top:
                            _textRect = new RectangleF(ClientRect.X, ClientRect.Y + Padding + _textMargin,
                                ClientRect.Width, textSz.Height);

                            y = _textRect.Y + _textRect.Height + _textImageSpacing;
                            
                            _imageRect = new RectangleF(ClientRect.X + ClientRect.Width / 2f - imageSz.Width / 2f,
                                y + ((ClientRect.Y + ClientRect.Height - (y)) / 2f) - imageSz.Height / 2f,                               
                                imageSz.Width, imageSz.Height);
                            break;
                        case CirculerButtonTextGravity.Bottom:

                            _imageRect = new RectangleF(ClientRect.X + (ClientRect.Width / 2f) - imageSz.Width / 2f, ClientRect.Y + Padding,
                                imageSz.Width, imageSz.Height);

                            y = _imageRect.Y + _imageRect.Height + _textImageSpacing + _textMargin;
                            _textRect = new RectangleF(ClientRect.X, y,
                                ClientRect.Width, textSz.Height);
                            break;
                    }
                }
                else
                {
                    _imageRect = System.Drawing.RectangleF.Empty;
                    _textRect = new RectangleF(ClientRect.X + (ClientRect.Width / 2f) - textSz.Width / 2f, 
                        ClientRect.Y + (ClientRect.Height / 2f) - textSz.Height / 2f, 
                        textSz.Width, textSz.Height);
                }

            }
            else if (Image != null)
            {
                _imageRect = new RectangleF(ClientRect.X + (ClientRect.Width / 2f) - ( Image.Width / 2),
                        ClientRect.Y + (ClientRect.Height / 2f) - (Image.Height / 2),
                        Image.Width, Image.Height);
            }
        }


        /// <summary>
        /// Draw this control , we need to primitive circule and if we pass a parent to this control then we have to draw menu too
        /// </summary>
        /// <param name="g"></param>
        public virtual void Draw(Graphics g)
        {
            if (!Visible) return;
            
            System.Drawing.Drawing2D.SmoothingMode old = g.SmoothingMode;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            // some times alow is supposed to be different
            double alpha = Alpha;
            if (_IsClicked || _IsHovered) alpha = this.HoverAlpha;

            if (AutoSize) SizeToFit(g);
            else
            {
                CalcualteRects(g);
            }

            DrawOptions(g);
            if (_path != null) _path.Dispose();
            _path = new System.Drawing.Drawing2D.GraphicsPath();

            PerpareShape();

            // fill it if needed
            if (!BackColor.Equals(Color.Transparent))
            {
                if (!BackColor.IsEmpty)
                {
                    Brush brush = null;
                    
                    if (UseSolidBrush)
                    {
                        brush = new SolidBrush(Color.FromArgb((byte)(byte.MaxValue * alpha), BackColor));
                    }
                    else
                    {
                        brush = new System.Drawing.Drawing2D.PathGradientBrush(_path)
                        {
                            CenterColor = Color.FromArgb((byte)(byte.MaxValue * alpha), this.BackColor),
                            SurroundColors = new Color[] { BorderWidth < 1 ? Color.Transparent : Color.FromArgb((byte)(byte.MaxValue * alpha), this.BorderColor) },
                        };
                    }

                    float x = this.ClientRect.X + this.ClientRect.Width / 2f;
                    float y = this.ClientRect.Y + this.ClientRect.Height / 2f;
                    g.TranslateTransform(x, y);
                    g.RotateTransform(Rotation, System.Drawing.Drawing2D.MatrixOrder.Prepend);
                    g.ScaleTransform(Scale, Scale, System.Drawing.Drawing2D.MatrixOrder.Prepend);
                    g.TranslateTransform(-x, -y);

                    using (brush)
                        g.FillPath(brush, _path); // fill it before applying pen -- otherwise pen wouldnt be visible
                }
            }

            using (Pen pen = new Pen(Color.FromArgb((byte)(byte.MaxValue * alpha), BorderColor), BorderWidth))
                if (BorderWidth > 0) g.DrawPath(pen, _path);

            if (!string.IsNullOrEmpty(Text))
            {
                if (Image != null)
                    g.DrawImageUnscaledAndClipped(Image, Rectangle.Round(_imageRect));

                using (SolidBrush foreBrush = new SolidBrush(Color.FromArgb((byte)(byte.MaxValue * alpha), ForeColor)))
                    g.DrawString(Text, Font, foreBrush, _textRect, Format());
            }
            else if (Image != null) 
                g.DrawImageUnscaledAndClipped(Image, Rectangle.Round(_imageRect));

            g.ResetTransform();

            g.SmoothingMode = old;
        }

        /// <summary>
        /// specify how the shape should be drawn  (radius usually)
        /// </summary>
        protected virtual void PerpareShape()
        {
            RectangleF rect = new RectangleF(ClientRect.X, ClientRect.Y, ClientRect.Width, ClientRect.Height);
            if (DrawShapeAroundImageOnly)
            {
                float minSize = Math.Min(ClientRect.Width, ClientRect.Height - (_textRect.Height + _textMargin + _textImageSpacing * 0.2f));
                float left = Math.Max(_imageRect.X + _imageRect.Width / 2f - minSize / 2f, 0f);
                float top = Math.Max(_imageRect.Y + _imageRect.Height / 2f - minSize / 2f, 0f);
                rect = new RectangleF(left, top, minSize, minSize);
                _imageRect = new RectangleF(rect.X + rect.Width / 2f - _imageRect.Width / 2f,
                    rect.Y + rect.Height / 2f - _imageRect.Height / 2f, _imageRect.Width, _imageRect.Height);
            }

            switch (Shape)
            {
                case CirculerButtonShape.Circule:
                    _path.AddArc(rect.X, rect.Y, rect.Width, rect.Height, 0f, 360f);
                    break;
                case CirculerButtonShape.Square: _path.AddRectangle(rect);
                    break;
            }

        }

        /// <summary>
        /// draw at specific loaction
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rect"></param>
        public virtual void Draw(Graphics g, RectangleF rect)
        {
            bool _as = AutoSize; //we may want other rectangle
            RectangleF client = ClientRect;

            AutoSize = false;
            ClientRect = rect;
            CalcualteRects(g);
            Draw(g);

            AutoSize = _as;
            ClientRect = client;
        }


        /// <summary>
        /// just like above + it set options
        /// </summary>
        /// <param name="g"></param>
        public virtual void DrawOptions(Graphics g)
        {
            SetupOptionsLocation(g);
            if (_isParentClicked)
            {
                for (int i = 0; i < Math.Min(3, Options.Count); i++)
                    Options[i].Draw(g);
            }
        }


        /// <summary>
        /// just move them from inside to outside and set their rect x,y
        /// </summary>
        private void SetupOptionsLocation(Graphics g)
        {
            float space = 5;

            if (Options.Count > 0)
            {
                // child circules are the same width as parent so start with size of circule 
                if (Options[0].ClientRect.Width == 0)
                    Options[0].SizeToFit(g);

                float width = Options[0].ClientRect.Width;

                float x0 = ClientRect.X + ClientRect.Width / 2f - width / 2f;

                float y0 = ClientRect.Y + ClientRect.Height / 2f - width / 2f;

                Options[0].ClientRect = new RectangleF(x0, y0 - maxHeightMargin, width, width);

                if (Options.Count > 1)
                    Options[1].ClientRect = new RectangleF(x0 - _widthMargin, y0 - maxHeightMargin + space, width, width);

                if (Options.Count > 2)
                    Options[2].ClientRect = new RectangleF(x0 + _widthMargin, y0 - maxHeightMargin + space, width, width);
            }
        }
        #endregion

        #region Animation
        public void AnimationStarted(Common.Motion.Animation animation)
        {
            // show options
            _widthMargin = 0;
            maxHeightMargin = 0;
            Animating = true;
            _isParentClicked = true;
        }

        public void DrawFrame(float introp, Common.Motion.Animation animation)
        {
            float finalSpace = 15f;
            float finalWidth = 5f;

            _widthMargin = (finalWidth * introp) + ClientRect.Width / 2f;
            maxHeightMargin = (finalSpace * introp) + ClientRect.Height / 2f;

            foreach (CircularButton child in Options)
            {
                child.Scale = introp;
            }

            ReDraw();
        }

        public void AnimationEnded(Common.Motion.Animation animation)
        {
            Animating = false;

            _isDrawing = true;

            // reset options
            foreach (CircularButton child in Options)
            {
                child.Scale = 1;
            }

            ReDraw();

            _isDrawing = false;
        }


        #endregion
        #region IDisposable Members
        public void Dispose()
        { }
        #endregion

    }
}
