using Common;
using Common.ServerLogger;
using System;
using System.Drawing;
using System.Windows.Forms;
using ObtaRia;

namespace FenvoVo.CustomControls
{
    /// <summary>
    /// Draws an image centred above a wrapped message. Only a clickable type reacts to the mouse:
    /// hovering over the message shows the hand cursor and the hover colour, and pressing a button
    /// raises WarningMessageClick.
    /// </summary>
    public class WarningMessageControl : UserControl
    {
        #region Properties 
        // Properties
        public Image Image { get; set; }
        public Font TextFont { get; set; }
        public Color HoverForeColor { get; set; }

        public Color IdleForeColor { get; set; }

        /// <summary>
        /// The hover colour can only appear for clickable types, because Hovered never becomes true
        /// for NotClickable.
        /// </summary>
        private Color MessageColor
        {
            get
            {
                if (Hovered)
                {
                    return HoverForeColor;
                }
                return IdleForeColor;
            }
        }

        public string Message { get; set; }

        private bool Hovered
        {
            get { return _Hovered; }
            // Repaints so that a change in hover state shows at once in the message colour.
            set
            {
                _Hovered = value;
                Invalidate();
            }
        }
        #endregion

        #region members 
        // Members
        public delegate void WarningMessageClickEventHandler();
        // Events
        public event WarningMessageClickEventHandler WarningMessageClick;
        /// <summary>
        /// This is rebuilt on every Paint and used as the hover and click area. It stays empty
        /// until the first paint, so the control reacts to no mouse input before then.
        /// </summary>
        private Rectangle _MessageRectangle;
        private WarningMessageType _WarningMessageType;
        private bool _Hovered;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Constructor 

        // Constructors
        public WarningMessageControl(WarningMessageType type)
        {          
            _MessageRectangle = Rectangle.Empty;
            _WarningMessageType = type;
            // The theme values are read once here, so a later theme change does not reach an
            // existing control.
            Image = Main.CurrentTheme.CloudWorkSpaces_EmptyWorkSpacesImage;
            TextFont = Main.CurrentTheme.LargeBoldFont.NonResizableFont;
            HoverForeColor = Main.CurrentTheme.LinkLabelForeColorFocus;
            // A non-clickable message uses the plain label colour so it does not look like a link.
            if (_WarningMessageType == WarningMessageType.NotClickable)
            {
                IdleForeColor = Main.CurrentTheme.LabelForeColor;
            }
            else
            {
                IdleForeColor = Main.CurrentTheme.LinkLabelForeColor;
            }
            InitializeComponent();
            Paint += cntrl_WarningMessage_Paint;
            MouseMove += cntrl_WarningMessage_MouseMove;
            MouseDown += cntrl_WarningMessage_MouseDown;
            SizeChanged += cntrl_WarningMessage_SizeChanged;
        }

        #endregion

        #region Events and Delegates
        /// <summary>
        /// Writes the warning message with the image on top and the message on the bottom.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cntrl_WarningMessage_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                const int OUTER_MARGIN = 5;
                const int IMAGE_TEXT_MARGIN = 10;
                // Get the sizes for the message and the wraped image.
                SizeF textSize = e.Graphics.MeasureString(Message, TextFont, Width - OUTER_MARGIN);
                int contentWidth = (int)Math.Ceiling(textSize.Width);
                int contentHeight = (int)Math.Ceiling(textSize.Height) + Image.Height + IMAGE_TEXT_MARGIN;
                // Get the X and Y to start with.
                int x = Width / 2 - contentWidth / 2;
                int y = Height / 2 - contentHeight / 2;
                // Make sure we do not do minus and go out the control.
                x = Math.Max(x, OUTER_MARGIN);
                y = Math.Max(y, OUTER_MARGIN);
                // Get the entire area
                Rectangle contentRectangle = new Rectangle(x, y, contentWidth, contentHeight);
                // Calculate the image rectangle.
                Rectangle imageRectangle = new Rectangle(contentRectangle.X + contentWidth / 2 - Image.Width / 2,
                    contentRectangle.Y, Image.Width, Image.Height);
                // Calculate the message rectangle
                _MessageRectangle = new Rectangle(contentRectangle.X,
                    imageRectangle.Bottom + IMAGE_TEXT_MARGIN, contentRectangle.Width, contentRectangle.Height - imageRectangle.Height);
                // Draw the image
                e.Graphics.DrawImage(Image, imageRectangle);
                // Draw the text.
                StringFormat format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.GenericTypographic,
                    StringAlignment.Center, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
                // Get the correct color.
                using (SolidBrush brush = new SolidBrush(MessageColor))
                {
                    TextUtils.DrawString(e.Graphics, Message, TextFont, brush, _MessageRectangle, format);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            
        }

        /// <summary>
        /// Checks if we hovered only on the text or no. 
        /// If yes use the hover color and the hand cursor.
        /// Else reset it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cntrl_WarningMessage_MouseMove(object sender, MouseEventArgs e)
        {
            if (_WarningMessageType == WarningMessageType.NotClickable)
            {
                return;
            }
            // The hit test uses the rectangle from the last paint, not one computed from the
            // current size.
            if(_MessageRectangle.Contains(e.Location)) 
            {
                // If the hover was true return.
                if (Hovered)
                {
                    // Returning early avoids calling Invalidate again on every move while the
                    // pointer stays inside.
                    return;
                }
                // Hover...
                Hovered = true;
                Cursor = Cursors.Hand;
            }
            else
            {
                if (!Hovered)
                {
                    return;
                }
                Hovered = false;
                Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// This fires on a press of any mouse button, and only while the pointer was last seen over
        /// the message.
        /// </summary>
        private void cntrl_WarningMessage_MouseDown(object sender, MouseEventArgs e)
        {
            if (_WarningMessageType == WarningMessageType.NotClickable)
            {
                return;
            }
            // If we already hovered the cntrl.
            if (Hovered)
            {
                // Call the Events 
                if (WarningMessageClick != null)
                {
                    WarningMessageClick();
                }
            }
        }

        /// <summary>
        /// The layout is computed from Width and Height during Paint, so a resize must force a
        /// repaint.
        /// </summary>
        private void cntrl_WarningMessage_SizeChanged(object sender, EventArgs e)
        {
            Invalidate();
        }
        #endregion

        #region Designer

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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
        #endregion
        #endregion
    }
}
