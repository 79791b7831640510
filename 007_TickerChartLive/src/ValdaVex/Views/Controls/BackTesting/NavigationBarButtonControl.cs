/*
 * A custom-painted navigation bar button built on Panel that can also show a count of pending
 * notifications next to its caption. The mouse handlers only set hover and pressed flags and
 * invalidate, and the Paint handler turns those flags and the checked state into a gradient fill,
 * a border, centred text and the optional count. IncrementNotifications raises the counter and
 * starts an animation object from AnimationService that reads and writes BackColor1 through the
 * IAnimatedControl members. Checking the button or calling ResetNotificatons sets the counter back
 * to zero. The count is drawn only while ShowNotification is true and the counter is above zero.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using Common.Animation;
using ObtaRia;

namespace TickerChartLive.Views.Controls.BackTesting
{
    public class NavigationBarButtonControl : Panel, IAnimatedControl
    {

        #region Members
        private string _text;
        private bool _checked;
        private bool _showNotification;
        private FlashingColorAnimationObject _flashingColorAnimationObject;
        /// <summary>
        /// Notifications counted since the last reset; NotificationText shows this value and
        /// HasNotifications tests it.
        /// </summary>
        private int _IncrementNotifications;
        private int _notificationIconWidth = 0;
        /// <summary>
        /// Current gradient colours, starting from the bar's defaults; the paint handler overwrites
        /// them for checked, pressed or hovered states, and mouse leave and unchecking put the
        /// defaults back.
        /// </summary>
        private Color _backColor1 = NavigationBarControl.ButtonBackColor1;
        private Color _backColor2 = NavigationBarControl.ButtonBackColor2;
        private bool _isMouseEnter, _isMouseDown;

        private IContainer components;

        #endregion

        #region Constructor

        public NavigationBarButtonControl()
        {
            // With UserPaint and AllPaintingInWmPaint set, all drawing happens in the Paint
            // handler, buffered to reduce flicker.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true); //When this style is set to true, the BackColor of the control can be assigned Color.Transparent.

            InitializeComponent();

            // Assigning Color.Transparent to a control that lacks SupportsTransparentBackColor
            // throws, so this line must stay after the SetStyle calls.
            this.BackColor = Color.Transparent;

            MouseEnter += new EventHandler(NavigationBar_Button_MouseEnter);
            MouseLeave += new EventHandler(NavigationBar_Button_MouseLeave);
            MouseDown += new MouseEventHandler(NavigationBar_Button_MouseDown);
            MouseUp += new MouseEventHandler(NavigationBar_Button_MouseUp);
            Paint += new PaintEventHandler(NavigationBar_Button_Paint);
            // The Disposed handler releases the current animation object.
            Disposed += OnDisposed;
        }

        #endregion

        #region	Methods

        /// <summary>
        /// Top colour of the gradient, and also the value the animation reads and writes.
        /// </summary>
        public Color BackColor1
        {
            get { return _backColor1; }
            set { _backColor1 = value; }
        }

        public Color BackColor2
        {
            get { return _backColor2; }
            set { _backColor2 = value; }
        }

        private void NavigationBar_Button_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            // Checked wins over pressed, and pressed wins over hovered; when none apply,
            // BackColor1 and BackColor2 keep their last values, which are the defaults or whatever
            // the animation wrote.
            if (_checked)
            {
                BackColor1 = NavigationBarControl.ButtonCheckedBackColor1;
                BackColor2 = NavigationBarControl.ButtonCheckedBackColor2;
            }
            else if (_isMouseDown)
            {
                BackColor1 = NavigationBarControl.ButtonCheckedBackColor1;
                BackColor2 = NavigationBarControl.ButtonMouseHoverColor;
            }
            else if (_isMouseEnter)
            {
                BackColor1 = NavigationBarControl.ButtonMouseHoverColor;
                BackColor2 = NavigationBarControl.ButtonCheckedBackColor1;
            }

            // One pixel is taken off width and height so the one-pixel border stays inside the
            // client area; for a 100x30 button this gives (0,0,99,29) unchecked and (0,-1,99,30)
            // checked, which pushes the top border line out of view.
            Rectangle rect = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
            if (this.Checked)
            {
                rect = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y - 1, this.ClientRectangle.Width - 1, this.ClientRectangle.Height);
            }

            // The returned path is owned here and disposed by the using block; radius 10 means
            // 20x20 arcs at the bottom corners.
            using (GraphicsPath path = SemiRoundedRectangle(rect, 10))
            {
                // The gradient runs vertically over the full client height, not over the adjusted
                // rect.
                using (LinearGradientBrush br = new LinearGradientBrush(new Point(0, this.ClientRectangle.Top), new Point(0, this.ClientRectangle.Bottom), BackColor1, BackColor2))
                {
                    e.Graphics.FillPath(br, path);
                }
                using (Pen borderpen = new Pen(NavigationBarControl.BorderColor, 1))
                {
                    e.Graphics.DrawPath(borderpen, path);
                }
            }

            // The caption is measured and drawn with the parent's font, so Parent must be set when
            // painting.
            SizeF TextSize = e.Graphics.MeasureString(Text, Parent.Font);
            SizeF NotificationSize = e.Graphics.MeasureString(NotificationText, ObtaRia.Main.CurrentTheme.NormalNumberFont.NonResizableFont);
            StringFormat format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Near, StringAlignment.Center, StringAlignment.Center);

            // Without a visible count its size is zeroed, so the caption alone is centred.
            if (!HasNotifications)
            {
                NotificationSize = new SizeF(0, 0);
            }

            // Caption and count are centred together; with rect width 99, caption width 40 and
            // count width 10, X = 0 + 99/2 - 25 = 49 - 25 = 24, so the caption spans 24 to 64 and
            // the count starts at 66.
            RectangleF TextRect = new RectangleF(rect.X + rect.Width / 2 - (TextSize.Width + NotificationSize.Width) / 2,
                                                 rect.Y,
                                                 TextSize.Width,
                                                 rect.Height);

            RectangleF ImageRect = new RectangleF(TextRect.Right + 2,
                                                rect.Y + rect.Height / 2 - NotificationSize.Height / 2,
                                                NotificationSize.Width,
                                                NotificationSize.Height);



            // Both rectangles are first laid out left to right and then passed through
            // DrawingUtils.rtl with the Arabic flag and the button rectangle.
            TextRect = DrawingUtils.rtl(GlobalFlags.IsArabic, TextRect, rect);
            ImageRect = DrawingUtils.rtl(GlobalFlags.IsArabic, ImageRect, rect);

          
            // Despite its name, this holds the text colour; the checked text colour is used when
            // checked or hovered, but not for a press alone.
            Color buttonBackgroundColor = NavigationBarControl.ButtonTextColor;

            if (_checked || _isMouseEnter)
                buttonBackgroundColor = NavigationBarControl.ButtonCheckedTextColor;

            using (SolidBrush sb = new SolidBrush(buttonBackgroundColor))
            {
                TextUtils.DrawString(e.Graphics, Text, Parent.Font, sb, TextRect, format, false);
            }
            if (HasNotifications)
            {
                DrawNotification(e.Graphics, ImageRect);
            }
        }

        private void DrawNotification(Graphics g, RectangleF notificationRect)
        {
            StringFormat format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Near, StringAlignment.Center, StringAlignment.Center);

            using (SolidBrush sb = new SolidBrush(Main.CurrentTheme.MainMenu_Toolbar_StatusbarItem_NotificationColor))
            {
                g.DrawString(NotificationText, Main.CurrentTheme.NormalNumberFont.NonResizableFont, sb, notificationRect, format);
            }
        }

        /// <summary>
        /// Builds a shape with square top corners and rounded bottom corners, where cornerRadius
        /// &lt;&lt; 1 is the arc diameter; for (0,0,99,29) with radius 10, the top line runs from x
        /// 0 to 79, the right edge runs x 99 from y 0 to 9, and the arcs sit in boxes (79,9,20,20)
        /// and (0,9,20,20), joined by the path and closed back to the start. The caller disposes
        /// the path.
        /// </summary>
        public static GraphicsPath SemiRoundedRectangle(Rectangle boundingRect, int cornerRadius)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddLine(boundingRect.X, boundingRect.Y, boundingRect.Width - (cornerRadius << 1), boundingRect.Y);
            path.AddLine(boundingRect.Width, boundingRect.Y, boundingRect.Width, boundingRect.Y + boundingRect.Height - (cornerRadius << 1));
            path.AddArc(boundingRect.X + boundingRect.Width - (cornerRadius << 1), boundingRect.Y + boundingRect.Height - (cornerRadius << 1), cornerRadius << 1, cornerRadius << 1, 0, 90);
            path.AddArc(boundingRect.X, boundingRect.Y + boundingRect.Height - (cornerRadius << 1), cornerRadius << 1, cornerRadius << 1, 90, 90);
            path.CloseFigure();
            return path;
        }

        private void NavigationBar_Button_MouseEnter(object sender, EventArgs e)
        {
            _isMouseEnter = true;

            this.Cursor = Cursors.Hand;
            this.Invalidate();
        }

        /// <summary>
        /// Defaults are restored here because the paint handler leaves hover colours in place when
        /// no flag is set.
        /// </summary>
        private void NavigationBar_Button_MouseLeave(object sender, EventArgs e)
        {
            _isMouseEnter = false;
            BackColor1 = NavigationBarControl.ButtonBackColor1;
            BackColor2 = NavigationBarControl.ButtonBackColor2;

            this.Cursor = Cursors.Default;
            this.Invalidate();
        }

        /// <summary>
        /// Clearing the pressed flag lets the paint handler fall back to the hover or checked
        /// colours.
        /// </summary>
        private void NavigationBar_Button_MouseUp(object sender, MouseEventArgs e)
        {
            _isMouseDown = false;
            this.Invalidate();
        }

        private void NavigationBar_Button_MouseDown(object sender, MouseEventArgs e)
        {
            _isMouseDown = true;
            this.Invalidate();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// A checked button does not count notifications; it clears any count instead. Otherwise a
        /// new animation is created on BackColor1 with 800 and a colour derived from the theme's
        /// recording back colour, then the counter rises and the button repaints.
        /// </summary>
        public void IncrementNotifications()
        {
            if (Checked)
            {
                ResetNotificatons();
                return;
            }

            _flashingColorAnimationObject = new FlashingColorAnimationObject(
                this,
                "BackColor1",
                800,
                DrawingUtils.AdjustColor(Main.CurrentTheme.MainMenu_Toolbar_StatusbarItem_RecordingBackColor,2).ToArgb());
            
           AnimationService.Instance.StartAnimation(_flashingColorAnimationObject);

            _IncrementNotifications++;

            Invalidate();
        }

        /// <summary>
        /// Returns early when the count is already zero, which avoids a needless repaint.
        /// </summary>
        public void ResetNotificatons()
        {
            if (_IncrementNotifications == 0)
                return;

            _IncrementNotifications = 0;

            Invalidate();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Button text
        /// </summary>
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        /// <summary>
        /// Checking clears the notification count; unchecking restores the default gradient, since
        /// the paint handler would otherwise keep the checked colours. Both paths repaint.
        /// </summary>
        public bool Checked
        {
            get { return _checked; }
            set
            {
                _checked = value;

                if (_checked)
                {
                    ResetNotificatons();
                }
                else
                {
                    BackColor1 = NavigationBarControl.ButtonBackColor1;
                    BackColor2 = NavigationBarControl.ButtonBackColor2;
                }

                Invalidate();
            }
        }

        public bool ShowNotification
        {
            get { return _showNotification; }
            set
            {
                _showNotification = value;
                Invalidate();
            }
        }

        public int NotificationIconWidth
        {
            get { return _notificationIconWidth; }
        }

        /// <summary>
        /// True only when ShowNotification is on and at least one notification has been counted.
        /// </summary>
        public bool HasNotifications
        {
            get {
                if (_showNotification == false)
                    return false;
                
                return _IncrementNotifications > 0;
            }
        }

        /// <summary>
        /// The counter as plain decimal text, for example "3".
        /// </summary>
        public string NotificationText
        {
            get
            {
                return String.Format("{0}", _IncrementNotifications);
            }
        }

        #endregion

        #region IAnimatedControl interface implementation

        /// <summary>
        /// Explicit interface member that exposes the control's own handle state to the animation
        /// code.
        /// </summary>
        bool IAnimatedControl.IsHandleCreated
        {
            get { return IsHandleCreated; }
        }

        public bool IsControlSupportsTransparentBackColor()
        {
            return DrawingUtils.DoseControlSupportsTransparentBackColor(this);
        }
        /// <summary>
        /// The property name is ignored; the int is read as an ARGB value and applied to
        /// BackColor1, matching GetAnimatedPropertyValue.
        /// </summary>
        public void SetAnimatedPropertyValue(string propertyName, int value)
        {
            BackColor1 = Color.FromArgb(value);
        }

        public int GetAnimatedPropertyValue(string propertyName)
        {
            return BackColor1.ToArgb();
        }

        #endregion

        

        /// <summary>
        /// Only the animation object held at disposal time is disposed.
        /// </summary>
        private void OnDisposed(object sender, EventArgs eventArgs)
        {
            if (_flashingColorAnimationObject != null)
                _flashingColorAnimationObject.Dispose();
        }

        /// <summary>
        /// Disposes the designer container when disposing, then lets the base Panel clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
