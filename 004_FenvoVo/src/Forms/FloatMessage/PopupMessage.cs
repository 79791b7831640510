/*
 * Shows a borderless, topmost popup with a title, an optional icon and a message, centered over a
 * parent form. The popup closes after a 3-second timer tick, or when its close icon is clicked.
 * The close icon is drawn only while the mouse is over the form. The title, close, icon and
 * message rectangles are computed on the first successful paint and passed through
 * DrawingUtils.rtl for Arabic. Later paints reuse them, and the mouse handlers hit-test against
 * the stored close rectangle.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using ObtaRia;
using Common;
using Common.ServerLogger;


namespace FenvoVo.Forms.FloatMessage
{
    public partial class PopupMessage : Form
    {
        /// <summary>
        /// The setter repaints only the close-icon area, and only when the state changes, because
        /// that icon is the only thing that depends on hover.
        /// </summary>
        private bool mouseInsideArea
        {
            get { return _message_Inside; }
            set
            {
                if (_message_Inside != value)
                {
                    _message_Inside = value;
                    Invalidate(closeRect);
                }
            }
        }
        private bool _message_Inside = false;

        private Color borderColor;
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

        private System.Drawing.Image closeImage;
        public System.Drawing.Image CloseImage
        {
            get { return closeImage; }
            set { closeImage = value; }
        }

        private System.Drawing.Image messageImage;
        public System.Drawing.Image MessageImage
        {
            get { return messageImage; }
            set { messageImage = value; }
        }

        private string title;
        public string TitleText
        {
            get { return title; }
            set { title = value; }
        }

        private Font titleFont;
        public Font TitleFont
        {
            get { return titleFont; }
            set { titleFont = value; }
        }

        private Color titleForeColor;
        public Color TitleForeColor
        {
            get { return titleForeColor; }
            set { titleForeColor = value; }
        }

        private string message;
        public string MessageText
        {
            get { return message; }
            set { message = value; }
        }

        private Font messageFont;
        public Font MessageFont
        {
            get { return messageFont; }
            set { messageFont = value; }
        }

        private Color messageForeColor;
        public Color MessageForeColor
        {
            get { return messageForeColor; }
            set { messageForeColor = value; }
        }

       
        private Form parent;
        private System.Windows.Forms.Timer timer;

        /// <summary>
        /// Height of the title band and width of the icon column, in pixels.
        /// </summary>
        private int TitleBarHeight = 40;
        private int MessageImageSpace = 30;
        Rectangle clientRect;
        Rectangle titleRect;
        Rectangle closeRect;
        Rectangle messageImageRect;
        Rectangle messageRect;
        Rectangle messageImageRectTemp;

        /// <summary>
        /// Set to true until the layout step of the paint handler finishes. An exception there
        /// leaves it true, so the next paint retries the layout.
        /// </summary>
        private bool calculateRect = true;

        public PopupMessage(Form  parent ,Image image , string title, string message)
        {
            this.parent = parent;
            InitializeComponent();
            TopMost = true;
            // With this size and padding the layout is: title at (30,10) and 410×40; icon column
            // at (30,50) and 30×90; message at (60,50) and 390×90.
            this.Size = new Size( 450, 160);
            this.Padding = new Padding(30, 10, 10, 30);
            MessageImage = image;
            TitleText = title;
            MessageText = message;
            BackColor = Main.CurrentTheme.ChildForm_BackColor;
            BorderColor = Main.CurrentTheme.GroupBox_BorderColor;
            TitleFont = Main.CurrentTheme.NormalFont.NonResizableFont;
            MessageFont = Main.CurrentTheme.NormalFont.NonResizableFont;
            MessageForeColor = Main.CurrentTheme.LabelForeColor;
            TitleForeColor = Main.CurrentTheme.LabelForeColor;
            CloseImage = Main.CurrentTheme.Chart_DrawingProperties_Close_Image;
            MinimizeBox = false;
            MaximizeBox = false;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;

            timer = new System.Windows.Forms.Timer();
            timer.Interval = 3000;
            // A WinForms timer ticks on the UI thread, so closing the form from the tick is
            // allowed. The first tick closes the popup.
            timer.Tick += new EventHandler(DisposeTimer_Tick);
            timer.Start();

            this.Load += new EventHandler(PopupMessage_Load);
            this.Paint += new PaintEventHandler(PopupMessage_Paint);
            this.MouseEnter += new EventHandler(PopupMessage_MouseEnter);
            this.MouseLeave += new EventHandler(PopupMessage_MouseLeave);
            this.MouseMove += new MouseEventHandler(PopupMessage_MouseMove);
            this.MouseClick += new MouseEventHandler(PopupMessage_MouseClick);
        }

        void PopupMessage_Load(object sender, EventArgs e)
        {
            // Centers on the parent. Example: a parent at (100,100) that is 800×600 gives x =
            // 100+400-225 = 275 and y = 100+300-80 = 320.
            this.Location = new Point(parent.Location.X + parent.Width / 2 - Size.Width / 2, parent.Location.Y + parent.Height / 2 - Size.Height / 2);
        }

        void PopupMessage_MouseMove(object sender, MouseEventArgs e)
        {
            // The hover flag is also set here, so any movement over the form marks it as hovered.
            mouseInsideArea = true;
            if (closeRect.Contains(e.Location))
            {
                this.Cursor = Cursors.Hand;
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
        }

        void PopupMessage_MouseLeave(object sender, EventArgs e)
        {
            mouseInsideArea = false;
        }

        void PopupMessage_MouseEnter(object sender, EventArgs e)
        {
            mouseInsideArea = true;
        }

        void PopupMessage_MouseClick(object sender, MouseEventArgs e)
        {
            // closeRect is empty until the first paint computes it, so clicks before then close
            // nothing.
            if (closeRect.Contains(e.Location))
            {
                CloseScreen();
            }
        }

        void DisposeTimer_Tick(object sender, EventArgs e)
        {
            CloseScreen();
        }

        private void CloseScreen()
        {
            // The timer is stopped and disposed before Close, so a manual close is not followed by
            // a later tick.
            timer.Stop();
            timer.Dispose();
            Close();
        }

        void PopupMessage_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (calculateRect)
                {               
            // One pixel narrower and shorter than the client area, because DrawRectangle draws its
            // outline one pixel past the right and bottom edges. A 450×160 form gives a 449×159
            // rectangle whose outline stays inside the form.
            clientRect = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width - 1,
                        this.ClientRectangle.Height - 1);
            titleRect = new Rectangle(this.Padding.Left,
                this.Padding.Top, this.Width - (this.Padding.Left+this.Padding.Right), TitleBarHeight);
            // Pinned 10 px from the top and right edges. Example: a 16 px image lands at x =
            // 450-16-10 = 424.
            closeRect = new Rectangle(this.Width - CloseImage.Width - 10,
                10, CloseImage.Width, CloseImage.Height);

            messageImageRect = new Rectangle(this.Padding.Left, titleRect.Bottom, MessageImageSpace, this.Height - titleRect.Height - this.Padding.Bottom);
            messageImageRectTemp = new Rectangle();
            if (MessageImage != null)
            {
                    messageImageRectTemp.X= messageImageRect.X;
                    // Centers the icon vertically in its column. Example: a column at y = 50 with
                    // height 90 and a 32 px image gives y = 50+45-16 = 79.
                    messageImageRectTemp.Y = messageImageRect.Y + messageImageRect.Height / 2 - MessageImage.Height / 2;
                    messageImageRectTemp.Width = MessageImage.Width;
                    messageImageRectTemp.Height = MessageImage.Height;
                   

            }

            messageRect = new Rectangle(messageImageRect.Right, titleRect.Bottom, (this.Width - messageImageRect.Right), this.Height - titleRect.Height - this.Padding.Bottom);
            if (MessageImage == null)
            {
                // With no icon, the text area grows leftward into the unused image column and
                // keeps a 20 px indent. This is computed once, before any mirroring.
                messageRect =new Rectangle(messageImageRect.Location.X+20, messageRect.Y,messageImageRect.Width - 20 + messageRect.Width, messageRect.Height);
            }

               
                // Every layout rectangle is passed through DrawingUtils.rtl with the same Arabic
                // flag and client area, so the rectangles stay consistent with each other.
                titleRect = DrawingUtils.rtl(GlobalFlags.IsArabic, titleRect, this.ClientRectangle);
                closeRect = DrawingUtils.rtl(GlobalFlags.IsArabic, closeRect, this.ClientRectangle);
                messageImageRect = DrawingUtils.rtl(GlobalFlags.IsArabic, messageImageRect, this.ClientRectangle);
                messageRect = DrawingUtils.rtl(GlobalFlags.IsArabic, messageRect, this.ClientRectangle);
                if (MessageImage != null)
                {
                    // The temporary icon rectangle is only meaningful when an image exists, so
                    // only then is it passed through rtl.
                    messageImageRectTemp = DrawingUtils.rtl(GlobalFlags.IsArabic, messageImageRectTemp, this.ClientRectangle);

                }

                calculateRect = false;
                }
            using (SolidBrush clientRectBrush = new SolidBrush(this.BackColor))
            {
                // The whole client area is filled before the border, so the border sits on top of
                // the fill.
                e.Graphics.FillRectangle(clientRectBrush, ClientRectangle);
            }
            using (Pen borderPen = new Pen(BorderColor))
            {
                e.Graphics.DrawRectangle(borderPen, clientRect);
            }

            StringFormat sf;
            // Text is left-aligned (near) horizontally and centered vertically. In Arabic mode the
            // right-to-left flag is added, and NoClip lets text draw past its rectangle.
            sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.DefaultText, StringAlignment.Near,
                StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoClip : StringFormatFlags.NoClip);

            using (SolidBrush numberBrush = new SolidBrush(TitleForeColor))
            {
                TextUtils.DrawString(e.Graphics, TitleText, TitleFont, numberBrush,
                    titleRect, sf, false);
            }
            if (mouseInsideArea)
            {
                // The close icon appears only while hovered. The hover setter invalidates this
                // exact rectangle, so toggling it redraws just the icon.
                e.Graphics.DrawImage(CloseImage, closeRect);
            }

            if (MessageImage != null)
            {
                e.Graphics.DrawImage(MessageImage, messageImageRectTemp);
            }
            using (SolidBrush numberBrush = new SolidBrush(MessageForeColor))
            {
                TextUtils.DrawString(e.Graphics, MessageText, MessageFont, numberBrush,
                    messageRect, sf, false);
            }
        }
        catch (Exception ex)
            {
                // Exceptions are logged instead of leaving the Paint handler. For example, a null
                // CloseImage throws while closeRect is computed.
                ServerLogger.Instance.LogError(ex);
            }
        }
    }
}
