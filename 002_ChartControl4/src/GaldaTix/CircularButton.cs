/*
 * Draws a round, theme-coloured button with GDI+ on a ChartWinControl, and lets it hold child
 * option buttons that fan out above it. The owner passes mouse moves and mouse-ups to MouseMove
 * and MouseUp. These update the hover and focus flags, raise Click, MouseEnter and MouseLeave, and
 * report whether a repaint is wanted; ReDraw asks the owner to repaint ActualRectangle. A first
 * click on an unfocused button starts an Animation, and its handler callbacks grow the option
 * offsets and scale while isOptionsVisible holds. Options are then hit-tested and drawn through
 * their parent, and Draw sizes the button, draws the options, and paints the circle over them.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using ObtaRia;
using Common;
using Common.Motion;
using TickerChartLib.TickerForm;

using System.Windows.Forms;

namespace ChartControl4.GaldaTix
{
    public class CircularButton : IAnimationHandler,  IDisposable
    {
        /// <summary>
        /// Space added on each side of the content by SizeToFit, so the diameter grows by twice
        /// this value.
        /// </summary>
        float padding;
        int inflateSize;
        /// <summary>
        /// Pixels between the top padding and the text rectangle when both text and image are
        /// shown.
        /// </summary>
        int textTopSpace = 3;
        /// <summary>
        /// Added to the text height plus image height in SizeToFit; being negative, it shortens the
        /// stacked content by two pixels.
        /// </summary>
        int textImageSpace = -2;

        /// <summary>
        /// Recomputed by CalcualteRects on every Draw and used to place the caption and the image.
        /// </summary>
        protected RectangleF textRect = RectangleF.Empty;
        protected RectangleF imgRect = RectangleF.Empty;

        public event EventHandler Click;
        public event EventHandler MouseEnter;
        public event EventHandler MouseLeave;

        public object Tag { get; set; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        /// <summary>
        /// Opacity factor multiplied by 255 for every drawn colour while idle; HoverAlpha replaces
        /// it while hovered or focused, and a product outside 0 to 255 makes Color.FromArgb throw.
        /// </summary>
        public double Alpha { get; set; }
        public double HoverAlpha { get; set; }
        public int BorderWidth { get; set; }
        /// <summary>
        /// Circle bounds in owner coordinates; SizeToFit keeps the location and replaces the size.
        /// </summary>
        public RectangleF ClientRect { get; set; }
        public bool Animating { get; private set; }
        public string Text { get; set; }
        public Image Image { get; set; }
        public float MinWidth { get; set; }
        public float MinHeight { get; set; }
        /// <summary>
        /// Rotation in degrees is applied about the circle centre in Draw; Scale resizes both the
        /// drawn circle and its hit area about that same centre.
        /// </summary>
        public float Rotation { get; set; }
        public float Scale { get; set; }

        /// <summary>
        /// Horizontal shift of the side options and vertical lift of all options relative to the
        /// parent centre; zeroed when the animation starts and grown in DrawFrame.
        /// </summary>
        float optionsOffsetX = 20;
        float optionsOffsetY = 20;

        /// <summary>
        /// _hoverd holds while the pointer is over the circle; _focused holds from the first click
        /// until hover is lost or an option is clicked; either one switches drawing to HoverAlpha.
        /// </summary>
        protected bool _hoverd = false;
        protected bool _focused = false;

        public bool AutoSize { get; set; }
        public bool Visible { get; set; }

        public float Padding
        {
            get { return padding; }
            set { padding = value; }
        }

        /// <summary>
        /// Margin added on every side of ActualRectangle so repaints cover the border and
        /// antialiased edge.
        /// </summary>
        public int RectInflateValue
        {
            get { return inflateSize; }
            set { inflateSize = value; }
        }

        Animation animation;
        TickerChartLib.TickerForm.ChartWinControl chartControl;

        /// <summary>
        /// Set only by the second constructor, which reads Parent.Font, so a parent must be passed
        /// there.
        /// </summary>
        public CircularButton Parent {get; set;}
        /// <summary>
        /// Only the first three options get positions and are drawn, though MouseMove and MouseUp
        /// visit every one.
        /// </summary>
        public CirculerButtonsCollection Options { get; private set; }
        public CirculerButtonsCollection Siplings { get; private set; }
        /// <summary>
        /// showOption is true only during the repaint in AnimationEnded; isOptionsVisible lasts
        /// from animation start until focus is lost or an option is clicked; either flag widens
        /// ActualRectangle to the options.
        /// </summary>
        bool showOption;
        bool isOptionsVisible;

        /// <summary>
        /// Styles a top-level button from the current theme: 0.8 idle opacity, full hover opacity,
        /// autosize on, and a 20 by 20 minimum content size.
        /// </summary>
        public CircularButton(ChartWinControl owner)
        {
            chartControl = owner;

            Options = new CirculerButtonsCollection();
            Siplings = new CirculerButtonsCollection();

            BackColor = Main.CurrentTheme.Pattern_DefaultCircularButtonBackColor;
            BorderColor = Main.CurrentTheme.Pattern_DefaultCircularButtonBorderColor;
            ForeColor = Main.CurrentTheme.Pattern_SearchProgressTextColor;
            Font = Main.CurrentTheme.XSmallNumberFont.NonResizableFont;

            HoverAlpha = 1;
            Alpha = 0.8;

            BorderWidth = 1;
            Animating = false;
            AutoSize = true;
            Visible = true;

            Image = null;

            Rotation = 0;
            Scale = 1;

            RectInflateValue = 10;

            MinWidth = 20;
            MinHeight = 20;
        }

        /// <summary>
        /// Builds an option button that copies its font from the parent; other defaults match the
        /// first constructor.
        /// </summary>
        public CircularButton(ChartWinControl owner, CircularButton parent)
        {
            chartControl = owner;
            Parent = parent;

            Options = new CirculerButtonsCollection();
            Siplings = new CirculerButtonsCollection();

            BackColor = Main.CurrentTheme.Pattern_DefaultCircularButtonBackColor;
            BorderColor = Main.CurrentTheme.Pattern_DefaultCircularButtonBorderColor;
            ForeColor = Main.CurrentTheme.Pattern_SearchProgressTextColor;
            Font = Parent.Font;

            HoverAlpha = 1;
            Alpha = 0.8;

            BorderWidth = 1;
            Animating = false;
            AutoSize = true;
            Visible = true;

            Rotation = 0;
            Scale = 1;

            RectInflateValue = 10;

            MinWidth = 20;
            MinHeight = 20;
        }

        /// <summary>
        /// Shrinks or grows the rectangle about its centre; for 100,100,40,40 at Scale 0.5 the
        /// result is 110,110,20,20.
        /// </summary>
        RectangleF ApplyScaling(RectangleF frect)
        {
            float width = frect.Width * Scale;
            float height = frect.Height * Scale;

            float x = frect.X + ((frect.Width - width) / 2);
            float y = frect.Y + ((frect.Height - height) / 2);

            return new RectangleF( x,y,width, height);
        }

        /// <summary>
        /// Hit-tests the scaled rectangle so the hit area follows the drawn size during animation;
        /// at Scale 0 the width is zero and no point matches.
        /// </summary>
        public bool ContainesPoint( Point pt, RectangleF frect )
        {
            RectangleF rlRect = ApplyScaling(frect);

            return rlRect.Contains(pt);
        }

        /// <summary>
        /// Returns true when hover or focus changed so the caller can repaint. A pointer inside the
        /// outer area but off the circle keeps the current hover state and passes the move to the
        /// shown options, each repainting itself if its own state changed. Leaving the outer area
        /// clears hover, and losing hover while focused also closes the options and stops the
        /// animation.
        /// </summary>
        public bool MouseMove(MouseEventArgs e)
        {
            if (!Visible) return false;

            bool res = false;

            // Starting from the current state means a pointer over the option zone neither sets
            // nor clears hover.
            bool NewHover = _hoverd; 

            if (ContainesPoint(e.Location, this.ActualRectangle()))
            {
                if (ContainesPoint(e.Location, ClientRect))
                {
                    NewHover = true;

                    if (_hoverd == false)
                        OnMouseEnter(EventArgs.Empty);
                }
                else 
                {
                    if (isOptionsVisible)
                    {
                        foreach (CircularButton op in Options)
                        {
                            if (op.MouseMove(e))
                                op.ReDraw();
                        } //for
                    }//if 
                }

            }
            else
            {
                if (_hoverd)
                    OnMouseLeave(e);

                NewHover = false;
            }

            if (NewHover != _hoverd)
            {
                _hoverd = NewHover;
                res = true;
            }

            // Focus cannot outlive hover, so the options close as soon as the pointer leaves.
            if (_hoverd == false && _focused)
            {
                _focused = false;
                isOptionsVisible = false;
                StopAnimation();
                res = true;
            }

            return res;
        }

        /// <summary>
        /// Returns true only when this button handled the click itself. An unfocused circle hit
        /// gains focus, opens the options and raises Click. When focused, a release inside the
        /// outer area goes to the options, and the first option that reports a hit closes them. A
        /// release anywhere else clears hover, focus and options and repaints.
        /// </summary>
        public bool MouseUp(MouseEventArgs e, bool justCheckme = false)
        {
            if (!Visible) return false;

            // Used when a parent forwards to an option: it tests the unscaled ClientRect and
            // raises Click without touching focus; on a miss the option falls through to the
            // normal checks below.
            if (justCheckme)
            {
                if (ClientRect.Contains(e.Location))
                {
                    OnClick(EventArgs.Empty);
                    return true;
                }
            }

            // A second click on an already focused circle skips this branch and reaches the option
            // pass.
            if (ContainesPoint(e.Location, ClientRect) && _focused == false)
            {
                _focused = true;
                ShowOptionsAnimation();

                OnClick(EventArgs.Empty);
                return true;
            }

            if (_focused && ContainesPoint(e.Location, this.ActualRectangle()))
            {
                foreach (CircularButton op in Options)
                {
                    if (op.MouseUp(e, true))
                    {
                        // This path still returns false, so the caller gets no repaint request
                        // from this call.
                        isOptionsVisible = false;
                        _focused = false;
                        break;
                    }
                }
            }
            else 
            {
                if (_hoverd)
                    OnMouseLeave(EventArgs.Empty);
                _hoverd = false;
                _focused = false;
                isOptionsVisible = false;
            
                ReDraw();

            }

            return false;
        }

        /// <summary>
        /// Sends this button as the sender; with no subscribers nothing happens.
        /// </summary>
        protected internal void OnClick(EventArgs e)
        {
            if (Click != null )
                Click(this,e);
        }

        protected internal void OnMouseEnter(EventArgs e)
        {
            if (MouseEnter != null)
                MouseEnter(this, e);
        }
        protected internal void OnMouseLeave(EventArgs e)
        {
            if (MouseLeave != null)
                MouseLeave(this, e);
        }

        /// <summary>
        /// Hidden buttons and buttons without options never animate, so such a button gains focus
        /// with nothing shown. A running animation is stopped first so that only one drives the
        /// offsets.
        /// </summary>
        void ShowOptionsAnimation()
        {
            if (Visible == false)
                return;

            if (Options.Count == 0)
                return;

            StopAnimation();

            animation = new Animation(this, 100, false);
            animation.Start();
        }

        /// <summary>
        /// Does nothing when no animation exists; otherwise stops, disposes and forgets it.
        /// </summary>
        public void StopAnimation()
        {
            if (animation != null)
            {
                animation.Stop();
                animation.Dispose();
                animation = null;
            }
        }

        /// <summary>
        /// While the options are shown, returns the union of the circle and the unscaled option
        /// rectangles, rounded and then inflated. Example: circle 100,100,40,40, one option
        /// 90,70,20,20 and inflate 10 give the union 90,70,50,70, then 80,60,70,90.
        /// </summary>
        public Rectangle ActualRectangle()
        {
            Rectangle rlRect = Rectangle.Round(ClientRect);

            if (showOption || isOptionsVisible)
            {
                float x2 = ClientRect.Right;
                float y2 = ClientRect.Bottom;

                float x = ClientRect.X;
                float y = ClientRect.Y;

                foreach (CircularButton btn in Options)
                {
                    x = Math.Min(x, btn.ClientRect.X);
                    y = Math.Min( y, btn.ClientRect.Y);

                    x2 = Math.Max( x2, btn.ClientRect.Width + btn.ClientRect.X);
                    y2 = Math.Max( y2, btn.ClientRect.Height + btn.ClientRect.Y);
                }

                rlRect = Rectangle.Round( new RectangleF( x, y, x2 - x, y2 - y ));
            }

            rlRect.Inflate(RectInflateValue, RectInflateValue);

            return rlRect;
        }

        /// <summary>
        /// Hidden buttons request no repaint.
        /// </summary>
        public void ReDraw()
        {
            if (Visible == false)
                return;

            chartControl.NeedRedraw(this.ActualRectangle());           
        }

        /// <summary>
        /// Builds a new format on each call, centred both ways, on one line and unclipped.
        /// </summary>
        protected StringFormat Format()
        {
            StringFormat format = new StringFormat(StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap | StringFormatFlags.NoClip);
            format.Trimming = StringTrimming.None;
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;

            return format;
        }

        /// <summary>
        /// Content is the text, the image, or the text stacked over the image, then squared to its
        /// larger side and padded. Example: text 30x12, no image, minimums 20 gives 30x20, then
        /// 30x30, and with padding 2 the result is 34x34. With both text and image, the minimums
        /// are not applied.
        /// </summary>
        public virtual void SizeToFit(Graphics g)
        {
            float w = MinWidth;
            float h = MinHeight;

            SizeF szText = SizeF.Empty;

            if (string.IsNullOrEmpty(Text) == false)
            {
                szText = TextUtils.MeasureString(g, Text, Font, 0, Format());

                if (Image != null)
                {
                    w = Math.Max(szText.Width, Image.Width);
                    h = (float)szText.Height + textImageSpace + Image.Height;
                }
                else
                {
                    w = Math.Max(szText.Width, w);
                    h = Math.Max((float)szText.Height, h);
                }
            }
            else
            { 
                if ( Image != null)
                {
                    w = Math.Max(Image.Width, w);
                    h = Math.Max(Image.Height, h);
                }
            }

            // Equal sides keep the drawn ellipse a circle.
            w = h = Math.Max(w, h);

            ClientRect = new RectangleF(ClientRect.X, ClientRect.Y, w + (padding * 2), h + (padding * 2));
            CalcualteRects(g);
        }

        /// <summary>
        /// With text and image, the text runs full width at the top below the padding and
        /// textTopSpace, and the image is centred in the space below it, no wider than the circle
        /// less padding. Text alone is centred. An image alone is centred at natural size and
        /// textRect is left as it was.
        /// </summary>
        protected void CalcualteRects(Graphics g)
        {
            SizeF szText = TextUtils.MeasureString(g, Text, Font, 0, Format());

            if (string.IsNullOrEmpty(Text) == false)
            {
                if ( Image != null )
                {      
                    textRect = new RectangleF( ClientRect.X, ClientRect.Y + Padding + textTopSpace, ClientRect.Width, szText.Height);

                    SizeF szImg = new SizeF( Math.Min( Image.Width, ClientRect.Width - (Padding * 2)), 
                                      Math.Min( Image.Height, ClientRect.Y + ClientRect.Height - imgRect.Height - textImageSpace - Padding));

                    // The bottom edge of the text area; the image centre goes midway between it
                    // and the circle bottom.
                    float yy3 = textRect.Y + textRect.Height + textImageSpace;

                    imgRect = new RectangleF(  ClientRect.X + (ClientRect.Width / 2) - ( szImg.Width / 2 ),
                                                                           yy3 + ( ClientRect.Y + ClientRect.Height - yy3) / 2 - ( szImg.Height / 2 ), szImg.Width, szImg.Height );
                }
                else 
                {
                    imgRect = RectangleF.Empty;

                    textRect = new RectangleF(ClientRect.X + (ClientRect.Width / 2) - (szText.Width / 2),
                                                 ClientRect.Y + (ClientRect.Height / 2) - (szText.Height / 2), szText.Width, szText.Height );
                }
            }
            else
            {
                if (Image != null)
                {
                    imgRect = new RectangleF(ClientRect.X + (ClientRect.Width / 2) - ( Image.Width / 2 ),
                                                 ClientRect.Y + (ClientRect.Height / 2) - ( Image.Height / 2 ), Image.Width, Image.Height );
                }

            }
        }

        /// <summary>
        /// The options are drawn first so the circle paints over any overlap. The ellipse is filled
        /// with a path gradient from BackColor at the centre to the border colour at the edge, then
        /// the border, image and text follow. ResetTransform at the end clears the whole transform
        /// of g, not only the part added here.
        /// </summary>
        public virtual void Draw(Graphics g)
        {
            if (Visible == false)
                return;

            SmoothingMode oldSmoothingMode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.HighQuality;

            double newAlpha = Alpha;

            if (_focused || _hoverd)
                newAlpha = HoverAlpha;

            if (AutoSize)
                SizeToFit(g);
            else
                CalcualteRects(g);

            DrawOptions(g);

            using (GraphicsPath ellipsePath = new GraphicsPath())
            {
                ellipsePath.AddArc(ClientRect.X, ClientRect.Y, ClientRect.Width, ClientRect.Height, 0, 360);

                using (PathGradientBrush buttonBrush = new PathGradientBrush(ellipsePath))
                {
                    buttonBrush.CenterColor = Color.FromArgb((int)(255 * newAlpha), BackColor);

                    // With BorderWidth below 1 the gradient fades to transparent at the edge, and
                    // the pen below draws nothing.
                    Color borderColor = (BorderWidth < 1 ? Color.Transparent : Color.FromArgb((int)(255 * newAlpha), BorderColor));
                    Color[] surroundingColors = { borderColor };

                    buttonBrush.SurroundColors = surroundingColors;

                    float cx = ClientRect.X + ClientRect.Width / 2;
                    float cy = ClientRect.Y + ClientRect.Height / 2;

                    // Because later calls are prepended, each point is first moved by -cx,-cy,
                    // then scaled, rotated and moved back, so the circle and its contents turn and
                    // scale about the centre.
                    g.TranslateTransform(cx, cy);

                    g.RotateTransform(Rotation, MatrixOrder.Prepend);
                    g.ScaleTransform(Scale, Scale, MatrixOrder.Prepend);

                    g.TranslateTransform(-cx, -cy);

                    g.FillPath(buttonBrush, ellipsePath);
                }
                
                //Draw Border
                using (Pen p = new Pen( Color.FromArgb( (int)(255 * newAlpha), BorderColor), BorderWidth))
                {
                    if (BorderWidth > 0)
                        g.DrawPath(p, ellipsePath);
                }

            }

            if (string.IsNullOrEmpty(Text) == false)
            {
                // DrawImageUnscaledAndClipped draws at natural size, clipped to the rounded
                // imgRect.
                if (Image != null)
                    g.DrawImageUnscaledAndClipped(Image, Rectangle.Round(imgRect));

                using (SolidBrush forebrush = new SolidBrush(Color.FromArgb((int)(255 * newAlpha), ForeColor)))
                {
                    g.DrawString(Text, Font, forebrush, textRect, Format());
                }
            }
            else
            {
                if (Image != null)
                    g.DrawImageUnscaledAndClipped(Image, Rectangle.Round(imgRect));
            }
            
            g.ResetTransform();
            g.SmoothingMode = oldSmoothingMode;
        }

        /// <summary>
        /// Draws once at rect without autosizing, then restores AutoSize and ClientRect, so the
        /// layout does not persist; textRect and imgRect keep the values computed for rect.
        /// </summary>
        public virtual void Draw( Graphics g, RectangleF rect )
        {
            bool autoSize = AutoSize;

            RectangleF rlRect = ClientRect;

            AutoSize = false;
            ClientRect = rect;
            CalcualteRects(g);
            Draw(g);

            AutoSize = autoSize;
            ClientRect = rlRect;
        }

        public virtual void DrawOptions( Graphics g )
        {
            // Positions are refreshed even while the options are hidden, so ActualRectangle always
            // sees the current layout.
            SetupOptionsLocation(g);

            if (isOptionsVisible == false)
                return;

            // Up to three options are drawn, as many as Options holds.
            for (int i = 0; i < Math.Min(3, Options.Count); i++)
                Options[i].Draw(g);
        }

        /// <summary>
        /// Every option is sized as a square of the first option's width, and the first is
        /// auto-sized only while its width is zero. Example at the end of the animation: parent
        /// 100,100,40,40, width 20, offsets 25 and 35 give option 0 at 110,75, option 1 at 85,80
        /// and option 2 at 135,80.
        /// </summary>
        void SetupOptionsLocation(Graphics g)
        {
            float dfOffset = 5;

            if (Options.Count > 0)
            {
                if (Options[0].ClientRect.Width == 0)
                {
                    Options[0].SizeToFit(g);
                }

                float rlWidth = Options[0].ClientRect.Width;

                float xx = ClientRect.X + ClientRect.Width / 2 - rlWidth / 2;
                float yy = ClientRect.Y + ClientRect.Height / 2 - rlWidth / 2;

                Options[0].ClientRect = new RectangleF(xx, yy - optionsOffsetY, rlWidth, rlWidth);
                if (Options.Count > 1)
                    Options[1].ClientRect = new RectangleF(xx - optionsOffsetX, yy - optionsOffsetY + dfOffset, rlWidth, rlWidth);
                if (Options.Count > 2)
                    Options[2].ClientRect = new RectangleF(xx + optionsOffsetX, yy - optionsOffsetY + dfOffset, rlWidth, rlWidth);
            }
        }

        #region -- IAnimationHandler --

        /// <summary>
        /// Options start stacked at the parent centre; they are made visible here, so they appear
        /// from the first frame.
        /// </summary>
        public void AnimationStarted(Animation animation)
        {
            optionsOffsetX = 0;
            optionsOffsetY = 0;

            Animating = true;
            isOptionsVisible = true;
        }

        /// <summary>
        /// Offsets and option scale follow introp. Example: a 40-wide circle at introp 0.5 gives a
        /// horizontal offset of 22.5, a vertical offset of 27.5 and options drawn at half size.
        /// </summary>
        public void DrawFrame(float introp, Animation animation)
        {
            float dfValue = 15;
            float dfY = 5;

            optionsOffsetX = dfY * introp + ( ClientRect.Width / 2 ) ;
            optionsOffsetY = dfValue * introp + (ClientRect.Height / 2);

            foreach (CircularButton btn in Options)
            {
                btn.Scale = introp;
            }

            ReDraw();
        }

        /// <summary>
        /// Restores full option scale; showOption is raised only around ReDraw so the repaint
        /// covers the options, and the offsets keep their final values.
        /// </summary>
        public void AnimationEnded(Animation animation)
        {
            Animating = false;
            showOption = true;

            foreach (CircularButton btn in Options)
            {
                btn.Scale = 1;
            }
            ReDraw();
            showOption = false;
        }

        #endregion
        
        public void Dispose()
        { 
            
        }
    }
}
