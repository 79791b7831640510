/*
 * Draws a fixed 164×200 broker card entirely in its own Paint handler: a logo band, then a caption
 * and message while the pointer is away, and a Connect button with a visit link that fade in while
 * it hovers. The drawn parts are not child controls; each is laid out with Prepare, drawn onto the
 * paint Graphics, and hit-tested through its Rect. Mouse enter and leave start a
 * NumericAnimationObject that moves _currIntensity toward 100 or 0 through the IAnimatedControl
 * callbacks, each of which repaints. Mouse up raises ConnectClicked or SeeMoreClicked depending on
 * which drawn label is hovered.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using App.Localization;
using Common;
using Common.Animation;
using Common.ServerLogger;
using FenvoVo.CustomControls.DrawnControls;
using TickerChartLive.Properties;
using TickerChartLive.Services.TextTranslation;
using Theme = ObtaRia;

namespace TickerChartLive.Views.Controls.Trading.Common
{
    public class BrokerInfoControl : Panel, IAnimatedControl
    {
        /// <summary>
        /// Raised from MouseUp when the drawn visit link is hovered and the Connect button is not;
        /// the mouse event's sender and args are passed on.
        /// </summary>
        public event EventHandler SeeMoreClicked;
        /// <summary>
        /// Raised from MouseUp when the drawn Connect button is hovered; it wins over the link if
        /// both hover flags are set.
        /// </summary>
        public event EventHandler ConnectClicked;
        /// <summary>
        /// Fill color of the top band behind the logo. The constructor sets Transparent, so the
        /// card's BackColor shows there unless a caller changes it.
        /// </summary>
        public Color ImageBackColor
        {
            get { return _imageBackColor; }
            set { _imageBackColor = value; }
        }

        /// <summary>
        /// The constructor fixes the size from these. CONTROL_HEIGHT also sets the logo band: 200 -
        /// 80 = 120 px filled with ImageBackColor.
        /// </summary>
        private const int CONTROL_WIDTH = 164;
        private const int CONTROL_HEIGHT = 200;
        private const int LOGO_WIDTH = 130;
        private const int LOGO_HEIGHT = 110;
        private const int CORNER_RADIO = 5;
        private const int ANIMATION_DURATION = 100;

        private Image _logo;
        private String _caption;
        private String _message;
        private Color _imageBackColor;
        /// <summary>
        /// True from MouseEnter to MouseLeave. It chooses whether Paint draws the idle caption and
        /// message, and which border color is used.
        /// </summary>
        private bool _IsMouseOverControl;
        private DrawnImageControl _traderLogo;
        private DrawnLabelControl _captionTxt;
        private DrawnLabelControl _messageTxt;
        private DrawnLabelControl _connectButton;
        private DrawnLabelControl _visitUsLink;

        /// <summary>
        /// Vertical layout: the logo runs from 10 to 10 + 110 = 120, inside the 120 px band. The
        /// caption starts at 135 and the message at 150, and the hover layer reuses 135 and 150 for
        /// the button and the link.
        /// </summary>
        private readonly int _logoTopMargin = 10;
        private readonly int _captionTopMargin = 135;
        private readonly int _messageTopMargin = 150;
        #region prepering DrawingStuff For MousrHoverState!
        /// <summary>
        /// Offscreen surface for the hover layer. It is created on the first paint at the control's
        /// size and then reused, with grhoverState drawing into it; both are released in the
        /// Disposed handler.
        /// </summary>
        private Bitmap bmphoverState;
        private Graphics grhoverState;
        #endregion
        private NumericAnimationObject _animHoverState;
        /// <summary>
        /// Opacity of the hover layer in percent, from 0 (hidden) to 100. It is reset to 0 on
        /// MouseEnter and otherwise written only by SetAnimatedPropertyValue.
        /// </summary>
        private int _currIntensity;

        /// <summary>
        /// These styles make the control paint itself fully in Paint with double buffering, which
        /// avoids flicker while the animation repaints it many times.
        /// </summary>
        public BrokerInfoControl(Image logo, String caption, String message)
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            InitializeComponent();
            BackColor = Theme.Main.CurrentTheme.CustomDialogBox_BodyBackColor;
            ImageBackColor = Color.Transparent;
            _logo = logo;
            _caption = caption;
            _message = message;
            Size = new Size(CONTROL_WIDTH, CONTROL_HEIGHT);
            this.InitDesigner();
            _currIntensity = 0;
        }
        /// <summary>
        /// Builds the drawn parts with theme fonts and colors, and hooks the mouse, paint and
        /// dispose handlers. The parts are never added to Controls, so they appear only because
        /// Paint draws them and react only through MouseMove and MouseUp.
        /// </summary>
        private void InitDesigner()
        {
            _traderLogo = new DrawnImageControl();
            _traderLogo.BorderType = DrawnImageBorderType.RoundedRect;
            _traderLogo.BorderColor = Theme.Main.CurrentTheme.GroupBox_BorderColor;
            _traderLogo.Image = _logo;
            _traderLogo.SizeMode = DrawnImageSizeMode.CenterImage;

            _captionTxt = new DrawnLabelControl();
            _captionTxt.Font = Theme.Main.CurrentTheme.NormalBoldFont.NonResizableFont;
            _captionTxt.Text = _caption;
            _captionTxt.HoverForeColor = Theme.Main.CurrentTheme.LabelForeColor;
            _captionTxt.IdleForeColor = Theme.Main.CurrentTheme.LabelForeColor;
            _captionTxt.Alignment = StringAlignment.Center;

            _messageTxt = new DrawnLabelControl();
            _messageTxt.Font = Theme.Main.CurrentTheme.NormalBoldFont.NonResizableFont;
            _messageTxt.HoverForeColor = Theme.Main.CurrentTheme.BrokerControl_MessageForeColor;
            _messageTxt.IdleForeColor = Theme.Main.CurrentTheme.BrokerControl_MessageForeColor;
            _messageTxt.Text = _message;
            _messageTxt.Alignment = StringAlignment.Center;
            _messageTxt.LineAlignment = StringAlignment.Center;
            _messageTxt.IsMultiLineLabel = true;

            _connectButton = new DrawnLabelControl();
            _connectButton.Font = Theme.Main.CurrentTheme.NormalFont.NonResizableFont;
            _connectButton.HoverForeColor = Theme.Main.CurrentTheme.LabelForeColor;
            _connectButton.IdleForeColor = Theme.Main.CurrentTheme.LabelForeColor;
            _connectButton.BorderColor = Theme.Main.CurrentTheme.Button_BorderColor;
            _connectButton.BorderHoverColor = Theme.Main.CurrentTheme.Button_BorderColor_MouseHover;
            _connectButton.IdleBackColor1 = Theme.Main.CurrentTheme.Button_BackColor1;
            _connectButton.IdleBackColor2 = Theme.Main.CurrentTheme.Button_BackColor2;
            _connectButton.BorderRoundingRadius = 3;
            _connectButton.RoundedRect = true;
            _connectButton.Text = TcTextTranslation.ArabizingFormText(Resources.ResourceManagerLiveTrading.strConnect, 35);
            _connectButton.Alignment = StringAlignment.Center;
            _connectButton.LineAlignment = StringAlignment.Center;

            _visitUsLink = new DrawnLabelControl();
            _visitUsLink.Font = Theme.Main.CurrentTheme.NormalFont.NonResizableFont;
            _visitUsLink.HoverForeColor = Theme.Main.CurrentTheme.LinkLabelForeColorFocus;
            _visitUsLink.IdleForeColor = Theme.Main.CurrentTheme.LinkLabelForeColor;
            _visitUsLink.Text = TcTextTranslation.ArabizingFormText(Resources.ResourceManagerLiveTrading.strVisitUsForMore, 10);
            _visitUsLink.Alignment = StringAlignment.Center;
            _visitUsLink.LineAlignment = StringAlignment.Center;

            MouseEnter += this.BrokerInfoControl_MouseEnter;
            MouseLeave += this.BrokerInfoControl_MouseLeave;
            MouseMove += this.BrokerInfoControl_MouseMove;
            MouseUp += this.BrokerInfoControl_MouseUp;
            Paint += this.BrokerInfoControl_Paint;
            Disposed += BrokerInfoControl_Disposed;
        }
        /// <summary>
        /// Paint order is background and border, then logo, then the caption and message (only when
        /// the pointer is away), then the hover layer on top. During a fade-out _IsMouseOverControl
        /// is already false, so the caption reappears beneath the fading layer.
        /// </summary>
        private void BrokerInfoControl_Paint(Object sender, PaintEventArgs e)
        {
            DrawControlBackColorAndBorder(e.Graphics);
            this.DrawTraderLogo(e.Graphics);
            if (!_IsMouseOverControl)
            {
                int captionWidth = Width;
                SizeF captionSize = new SizeF(captionWidth, 29);
                Point captionLocation = new Point(0, _captionTopMargin);
                _captionTxt.Prepare(ClientRectangle, captionLocation, captionWidth, captionSize);

                SizeF messageSize = new SizeF(captionWidth, 50);
                Point messageLocation = new Point(0, _messageTopMargin);
                _messageTxt.Prepare(ClientRectangle, messageLocation, captionWidth, messageSize);

                _captionTxt.Draw(e.Graphics);
                _messageTxt.Draw(e.Graphics);
            }
            DrawOnMouseHoverStateWithOpacity(e);
        }

        /// <summary>
        /// Every paint redraws the hover layer into the cached bitmap and blends it at
        /// _currIntensity / 100; for example, 40 gives 0.4F. Because this runs on each paint, the
        /// Connect and link labels are prepared each time, which keeps their Rect values current
        /// for MouseMove hit testing. Exceptions are logged instead of escaping the paint handler.
        /// </summary>
        public void DrawOnMouseHoverStateWithOpacity(PaintEventArgs e)
        {
            try
            {
                if (bmphoverState == null || grhoverState == null)
                {
                    bmphoverState = new Bitmap(Width, Height);
                    grhoverState = Graphics.FromImage(bmphoverState);
                }
                this.DrawOnMouseHoverState(grhoverState);
                Image opaqueImage = bmphoverState.SetImageOpacity(_currIntensity / 100.0F);
                e.Graphics.DrawImage(opaqueImage, ClientRectangle);
            } catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }
        /// <summary>
        /// Repaints the whole card, including background, border and logo, rather than only the two
        /// labels. As the intensity rises, the full card blends from the idle picture to the hover
        /// picture.
        /// </summary>
        private void DrawOnMouseHoverState(Graphics g)
        {
            this.DrawControlBackColorAndBorder(g);
            this.DrawTraderLogo(g);

            int connectButtonWidth = Width;
            SizeF connectButtonSize = new SizeF(75, 22);
            // The button is 75×22 and centered. At width 164, x = 82 - 37.5 = 44.5, which
            // truncates to 44.
            Point connectButtonLocation = new Point((int)(Width / 2 - connectButtonSize.Width / 2), _captionTopMargin);
            _connectButton.Prepare(ClientRectangle, connectButtonLocation, connectButtonWidth, connectButtonSize);

            int visitUsWidth = Width;
            SizeF visitUsSize = new SizeF(visitUsWidth, 50);
            // The link is as wide as the control, so its x works out to 0.
            Point visitUsLocation = new Point((int)(Width / 2 - visitUsSize.Width / 2), _messageTopMargin);
            _visitUsLink.Prepare(ClientRectangle, visitUsLocation, visitUsWidth, visitUsSize);

            _connectButton.Draw(g);

            _visitUsLink.Draw(g);
        }

        private void DrawControlBackColorAndBorder(Graphics g)
        {
            // Clearing first matters because the same method paints both the screen and the reused
            // bitmap, so the previous frame must be wiped.
            g.Clear(BackColor);
            Color borderColor = _IsMouseOverControl ? Theme.Main.CurrentTheme.Button_BorderColor_MouseHover : Theme.Main.CurrentTheme.GroupBox_BorderColor;
            // Fills a band CONTROL_HEIGHT - 80 px tall from the top with ImageBackColor, with only
            // the first two corner flags set for rounding.
            using (var gp = DrawingUtils.RoundSpecificRectCorners(new Rectangle(0, 0, Width, CONTROL_HEIGHT - 80), CORNER_RADIO, true, true, false, false))
                using (var sb = new SolidBrush(ImageBackColor))
                    g.FillPath(sb, gp);
            DrawingUtils.DrawBorderSemiRoundCorners(g, ClientRectangle, borderColor, CORNER_RADIO, 0, 0, 0, 0);
        }
        private void DrawTraderLogo(Graphics g)
        {
            Size size = new Size(LOGO_WIDTH, LOGO_HEIGHT);
            Point location = new Point((Width - size.Width) / 2, _logoTopMargin);
            _traderLogo.Prepare(ClientRectangle, location, size);
            _traderLogo.Draw(g);
        }

        /// <summary>
        /// Hover flags change only on entering or leaving a label's Rect. Each change invalidates
        /// just that label's rectangle, so the hover color redraws without a full repaint. The
        /// cursor becomes a hand over either label and is assigned only when it actually changes.
        /// </summary>
        private void BrokerInfoControl_MouseMove(Object sender, MouseEventArgs e)
        {

            if (!_connectButton.IsMouseHover && _connectButton.Rect.Contains(e.Location))
            {
                _connectButton.IsMouseHover = true;
                Invalidate(_connectButton.Rect);
            }
            else if (_connectButton.IsMouseHover && !_connectButton.Rect.Contains(e.Location))
            {
                _connectButton.IsMouseHover = false;
                Invalidate(_connectButton.Rect);
            }
            if (!_visitUsLink.IsMouseHover && _visitUsLink.Rect.Contains(e.Location))
            {
                _visitUsLink.IsMouseHover = true;
                Invalidate(_visitUsLink.Rect);
            }
            else if (_visitUsLink.IsMouseHover && !_visitUsLink.Rect.Contains(e.Location))
            {
                _visitUsLink.IsMouseHover = false;
                Invalidate(_visitUsLink.Rect);
            }
            var inMenubar = _connectButton.IsMouseHover || _visitUsLink.IsMouseHover;
            if (Cursor != Cursors.Hand && inMenubar)
            {
                Cursor = Cursors.Hand;
            }
            else if (Cursor != Cursors.Default && !inMenubar)
            {
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Resetting to 0 makes every entry fade in from hidden. The new animation object replaces
        /// the field, and the "GetCurrIntensity" name is ignored by the get and set callbacks.
        /// </summary>
        private void BrokerInfoControl_MouseEnter(Object sender, EventArgs e)
        {
            _IsMouseOverControl = true;
            _currIntensity = 0;
            _animHoverState = new NumericAnimationObject(this, "GetCurrIntensity", ANIMATION_DURATION, 100);
            AnimationService.Instance.StartAnimation(_animHoverState);
            Invalidate();
        }

        /// <summary>
        /// Clearing both label hover flags stops a later MouseUp from raising an event. The
        /// fade-out starts from the current intensity, so leaving partway through a fade-in
        /// reverses from where it stopped.
        /// </summary>
        private void BrokerInfoControl_MouseLeave(Object sender, EventArgs e)
        {
            _IsMouseOverControl = false;
            _connectButton.IsMouseHover = false;
            _visitUsLink.IsMouseHover = false;
            if (Cursor != Cursors.Default)
            {
                Cursor = Cursors.Default;
            }
            _animHoverState = new NumericAnimationObject(this, "GetCurrIntensity", ANIMATION_DURATION, 0);
            AnimationService.Instance.StartAnimation(_animHoverState);
            Invalidate();
        }

        /// <summary>
        /// Dispatch relies on the hover flags kept by MouseMove, not on e.Location, and does not
        /// check which mouse button was released.
        /// </summary>
        private void BrokerInfoControl_MouseUp(Object sender, MouseEventArgs e)
        {
            if (_connectButton.IsMouseHover)
            {
                ConnectClicked?.Invoke(sender, e);
            }
            else if (_visitUsLink.IsMouseHover)
            {
                SeeMoreClicked?.Invoke(sender, e);
            }
        }

        public bool IsControlSupportsTransparentBackColor()
        {
            return false;
        }

        /// <summary>
        /// Animation callback. propertyName is ignored because only one value is animated. Each
        /// step invalidates the whole control so Paint blends the layer again at the new opacity.
        /// </summary>
        public void SetAnimatedPropertyValue(string propertyName, int value)
        {
            _currIntensity = value;
            Invalidate();
        }

        public int GetAnimatedPropertyValue(string propertyName)
        {
            return _currIntensity;
        }

        /// <summary>
        /// Releases the last animation object and the hover surface. The Graphics is disposed
        /// before the bitmap it draws on.
        /// </summary>
        private void BrokerInfoControl_Disposed(Object sender, EventArgs e)
        {
            _animHoverState?.Dispose();
            if (grhoverState != null)
            {
                grhoverState.Dispose();
                grhoverState = null;
            }    
            if (bmphoverState != null)
            {
                bmphoverState.Dispose();
                bmphoverState = null;
            }       
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
        }

        #endregion

        #region IAnimatedControl Members

        /// <summary>
        /// Explicit interface member that forwards to Control.IsHandleCreated.
        /// </summary>
        bool IAnimatedControl.IsHandleCreated
        {
            get { return this.IsHandleCreated; }
        }

        #endregion


    }
}
