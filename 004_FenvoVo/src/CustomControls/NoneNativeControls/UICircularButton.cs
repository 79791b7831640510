/*
 * A WinForms user control that wraps one CircularButton and drives its look from the mouse state.
 * The mouse handlers keep two flags, hover and pressed, and call Refresh when either changes.
 * OnPaint then works out the image and colors for the current state, pushes them onto the button,
 * gives the button the client area shrunk by 5 pixels on each side, and has it draw itself. Most
 * public properties pass straight through to the wrapped button. The per-state colors, images and
 * the checked flag are stored here instead and take effect only on the next paint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using System.Windows.Forms;

namespace FenvoVo.CustomControls.NoneNativeControls
{
    public class UICircularButton : UserControl
    {

        #region | CustomManual |

        #region | CircularButton  |

        /// <summary>
        /// Created in the constructor with this control as its owner, and used by every
        /// pass-through property, so it is never null after construction.
        /// </summary>
        protected CircularButton button;
        public CircularButton CircularButton { get { return button; } }

        #endregion


        /// <summary>
        /// Hover comes from a hit test against the button's shape, not from the control's bounds,
        /// so corners outside the shape do not count as hover.
        /// </summary>
        private bool m_MouseHover;
        private bool m_MouseDown;

        private Color circleCenterColor;
        private Color circleForeColor;

        /// <summary>
        /// A hover or pressed color left as Color.Empty makes UpdateButtonState keep the normal
        /// color for that part.
        /// </summary>
        private Color circleEdgeColor, circleHoverEdgeColor, circleHoverCenterColor;
        private Color circleDownCenterColor, circleDownEdgeColor;

        private Color circleHoverForeColor;

        private bool circleChecked;
        /// <summary>
        /// A null hover, pressed or checked image likewise falls back to circleImage.
        /// </summary>
        private Image circleImage, circleHoverImage, circleDownImage, circleCheckedImage;

        /// <summary>
        /// The constructor sets the default normal, hover and pressed colors, then enables
        /// double-buffered user painting with transparent back color support.
        /// </summary>
        public UICircularButton()
        {
            TickerToolsBox.ttb.Load_Controls();

            this.circleCenterColor = Color.Red;

            this.circleHoverForeColor = Color.FromArgb(4, 122, 246);

            this.circleEdgeColor = Color.DarkRed;

            this.circleHoverCenterColor = Color.DodgerBlue;

            this.circleHoverEdgeColor = Color.RoyalBlue;

            this.circleDownCenterColor = Color.DeepSkyBlue;
            this.circleDownEdgeColor = Color.SkyBlue;

            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // WinForms accepts a transparent BackColor only when SupportsTransparentBackColor is
            // set, so this line must stay after the SetStyle calls.
            this.BackColor = Color.Transparent;

            button = new CircularButton(this);
            // The normal text color starts as whatever the newly built button already uses.
            this.circleForeColor = button.ForeColor;
        }
        /// <summary>
        /// Starts from the normal values and overrides each one only when the state value is set.
        /// The pressed look applies only while the pointer is also over the shape. Example: the
        /// button is pressed and hovered, CircleDownImage is null and CircleHoverImage is set; the
        /// image stays CircleImage, because the pressed branch skips the hover branch.
        /// </summary>
        private void UpdateButtonState()
        {
            Image curImage = CircleImage;
            var curCenterColor = CircleCenterColor;
            var curEdgeColor = CircleEdgeColor;
            var curForeColor = CircleForeColor;

            if (this.m_MouseHover)
            {
                if (this.m_MouseDown)
                {
                    if (CircleDownImage != null) curImage = CircleDownImage;
                    if (!CircleDownCenterColor.IsEmpty) curCenterColor = CircleDownCenterColor;
                    if (!CircleDownEdgeColor.IsEmpty) curEdgeColor = CircleDownEdgeColor;
                }
                else
                {
                    if (CircleHoverImage != null) curImage = CircleHoverImage;
                    if (!CircleHoverCenterColor.IsEmpty) curCenterColor = CircleHoverCenterColor;
                    if (!CircleHoverEdgeColor.IsEmpty) curEdgeColor = CircleHoverEdgeColor;
                }

                // The hover text color applies both while hovering and while pressed.
                if (!CircleHoverForeColor.IsEmpty) curForeColor = CircleHoverForeColor;
            }
            // When checked, the checked image takes priority over every other image, but the
            // colors still follow the mouse state.
            if (this.Checked && CircleCheckedImage != null)
                curImage = CircleCheckedImage;

            button.Image = curImage;
            button.BackColor = curCenterColor;
            button.BorderColor = curEdgeColor;
            button.ForeColor = curForeColor;
        }
        /// <summary>
        /// State is applied before drawing, so property changes show here and not when they are
        /// set.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            this.UpdateButtonState();

            Rectangle rect = this.ClientRectangle;
            // For a 100x60 client area this gives a 90x50 rectangle at (5,5).
            rect.Inflate(-5, -5);
            button.ClientRect = rect;
            button.Draw(e.Graphics);

            // AutoSize adds back the 5-pixel margin on each side (10 in total), so the control
            // wraps the button's rounded size. Changing Size can trigger another paint.
            if (button.AutoSize)           
                this.Size = Size.Round(button.ClientRect.Size) + new Size(10, 10);
        }
        /// <summary>
        /// The move is forwarded to the button first. The control repaints only when the hover
        /// result changes, not on every move.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            button.MouseMove(e);

            bool focus = this.ContainesPoint(e.Location);
            if (focus != this.m_MouseHover)
            {
                this.m_MouseHover = focus;
                this.Refresh();
            }
        }
        /// <summary>
        /// Leaving the control clears hover even if the button is still held, so UpdateButtonState
        /// shows the normal look.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.m_MouseHover = false;
            this.Refresh();
        }
        /// <summary>
        /// The release is forwarded to the button with false, and a repaint happens only if a press
        /// had been recorded.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            button.MouseUp(e, false);

            if (this.m_MouseDown)
            {
                this.m_MouseDown = false;
                this.Refresh();
            }
        }
        /// <summary>
        /// Any press inside the control sets the pressed flag, but the pressed look appears only
        /// while hover is also true.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.m_MouseDown = true;
            this.Refresh();
        }

        #region | Properties |

        /// <summary>
        /// These setters only store the value and do not repaint; call Refresh or ReDraw to show a
        /// change at once.
        /// </summary>
        public Color CircleCenterColor
        {
            get { return circleCenterColor; }
            set { circleCenterColor = value; }
        }
        public Color CircleForeColor
        {
            get { return circleForeColor; }
            set { circleForeColor = value; }
        }
        public Color CircleHoverForeColor
        {
            get { return circleHoverForeColor; }
            set { circleHoverForeColor = value; }
        }
        public Color CircleEdgeColor
        {
            get { return circleEdgeColor; }
            set { circleEdgeColor = value; }
        }
        public Color CircleHoverCenterColor
        {
            get { return circleHoverCenterColor; }
            set { circleHoverCenterColor = value; }
        }
        public Color CircleHoverEdgeColor
        {
            get { return circleHoverEdgeColor; }
            set { circleHoverEdgeColor = value; }
        }
        public Color CircleDownCenterColor
        {
            get { return circleDownCenterColor; }
            set { circleDownCenterColor = value; }
        }
        public Color CircleDownEdgeColor
        {
            get { return circleDownEdgeColor; }
            set { circleDownEdgeColor = value; }
        }
        /// <summary>
        /// Alpha, HoverAlpha, BorderWidth and the other button-backed properties store their values
        /// on the wrapped button.
        /// </summary>
        public double Alpha
        {
            get { return button.Alpha; }
            set { button.Alpha = value; }
        }
        public double HoverAlpha
        {
            get { return button.HoverAlpha; }
            set { button.HoverAlpha = value; }
        }
        public int BorderWidth
        {
            get { return button.BorderWidth; }
            set { button.BorderWidth = value; }
        }
        public bool Animating { get { return button.Animating; } }

        /// <summary>
        /// Checked only selects CircleCheckedImage during painting and does not repaint on its own.
        /// </summary>
        public bool Checked
        {
            get { return circleChecked; }
            set { circleChecked = value; }
        }
        /// <summary>
        /// Reads and writes the button's Text, which is the text the button draws.
        /// </summary>
        public string Text
        {
            get { return button.Text; }
            set { button.Text = value; }
        }

        public Image CircleImage
        {
            get { return circleImage; }
            set { circleImage = value; }
        }
        public Image CircleHoverImage
        {
            get { return circleHoverImage; }
            set { circleHoverImage = value; }
        }
        public Image CircleDownImage
        {
            get { return circleDownImage; }
            set { circleDownImage = value; }
        }
        public Image CircleCheckedImage
        {
            get { return circleCheckedImage; }
            set { circleCheckedImage = value; }
        }
        public float MinWidth
        {
            get { return button.MinWidth; }
            set { button.MinWidth = value; }
        }
        public float MinHeight
        {
            get { return button.MinHeight; }
            set { button.MinHeight = value; }
        }
        public float Rotation
        {
            get { return button.Rotation; }
            set { button.Rotation = value; }
        }
        public float Scale
        {
            get { return button.Scale; }
            set { button.Scale = value; }
        }
        public bool AutoSize
        {
            get { return button.AutoSize; }
            set { button.AutoSize = value; }
        }
        public bool CircleVisible
        {
            get { return button.Visible; }
            set { button.Visible = value; }
        }
        public float CirclePadding
        {
            get { return button.Padding; }
            set { button.Padding = value; }
        }
        public int RectInflateValue
        {
            get { return button.RectInflateValue; }
            set { button.RectInflateValue = value; }
        }
        public CircularButton CircleParent
        {
            get { return button.Parent; }
            set { button.Parent = value; }
        }
        /// <summary>
        /// Options and Siplings are read-only references to the button's own collections.
        /// </summary>
        public CirculerButtonsCollection Options
        {
            get { return button.Options; }
        }
        public CirculerButtonsCollection Siplings
        {
            get { return button.Siplings; }
        }
        public bool UseSolidBrush
        {
            get { return button.UseSolidBrush; }
            set { button.UseSolidBrush = value; }
        }
        public CirculerButtonShape Shape
        {
            get { return button.Shape; }
            set { button.Shape = value; }
        }

        #endregion

        #region | Functions |

        /// <summary>
        /// Sets all six state colors to Transparent rather than Empty. The overrides in
        /// UpdateButtonState therefore still apply, and hover and pressed stay transparent too.
        /// Images and text colors are left unchanged.
        /// </summary>
        public void RemoveBackground()
        {
            this.CircleEdgeColor = Color.Transparent;
            this.CircleCenterColor = Color.Transparent;

            this.CircleHoverCenterColor = Color.Transparent;
            this.CircleHoverEdgeColor = Color.Transparent;

            this.CircleDownCenterColor = Color.Transparent;
            this.CircleDownEdgeColor = Color.Transparent;

            this.BackColor = Color.Transparent;

        }

        /// <summary>
        /// Hit-tests against the button's shape, passing Rectangle.Empty as the second argument.
        /// OnMouseMove uses it to decide hover.
        /// </summary>
        public bool ContainesPoint(Point pt)
        {
            return button.ContainesPoint(pt, Rectangle.Empty);
        }
        public void ReDraw()
        {
            button.ReDraw();
        }
        /// <summary>
        /// Delegates sizing to the button, which needs a Graphics to measure with.
        /// </summary>
        public void SizeToFit(Graphics g)
        {
            button.SizeToFit(g);
        }



        #endregion
        #endregion

    }
}
