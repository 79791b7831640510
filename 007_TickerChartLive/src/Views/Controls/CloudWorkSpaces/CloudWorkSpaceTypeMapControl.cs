/*
 * Draws a one-row legend of three colored squares with captions for the Private, MyShare and
 * SharedWithMe workspace types. Each WorkSpaceTypeMapInfo holds one entry's colors, font and text,
 * and measures its own width on each Draw using the paint's Graphics. OnPaint places the entries
 * left to right, 30 pixels apart, starting each one from the previous entry's freshly measured
 * size. For Arabic, each rectangle goes through DrawingUtils.rtl, and the text is drawn right to
 * left.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.CloudWorkSpaces
{
    public class CloudWorkSpaceTypeMapControl : UserControl
    {
        WorkSpaceTypeMapInfo privateTypeInfo;
        WorkSpaceTypeMapInfo myShareTypeInfo;
        WorkSpaceTypeMapInfo sharedWithMeTypeInfo;
        private IContainer components;
        public CloudWorkSpaceTypeMapControl()
        {
            InitializeComponent();

            // InitializeComponent must run first because the WorkSpaceTypeMapInfo constructor
            // reads this control's Height (22) to set its own height to 20.
            privateTypeInfo = new WorkSpaceTypeMapInfo(this)
            {
                TypeColor = ObtaRia.Main.CurrentTheme.ctrl_CloudWorkSpace_PreviewWorkSpace_GrpAll_Private_BackColor, 
                TypeBorderColor = ObtaRia.Main.CurrentTheme.GroupBox_BorderColor, 
                TypeText = TcTextTranslation.ArabizingFormText("Private", 29),  
                Font = ObtaRia.Main.CurrentTheme.XSmallFont.NonResizableFont,
                ForeColor = ObtaRia.Main.CurrentTheme.LabelsForeColor
            };

            myShareTypeInfo = new WorkSpaceTypeMapInfo(this)
            {
                TypeColor = ObtaRia.Main.CurrentTheme.ctrl_CloudWorkSpace_PreviewWorkSpace_GrpAll_MyShare_BackColor,
                TypeBorderColor = ObtaRia.Main.CurrentTheme.GroupBox_BorderColor,
                TypeText = TcTextTranslation.ArabizingFormText("MyShare", 30),
                Font = ObtaRia.Main.CurrentTheme.XSmallFont.NonResizableFont,
                ForeColor = ObtaRia.Main.CurrentTheme.LabelsForeColor
            };

            sharedWithMeTypeInfo = new WorkSpaceTypeMapInfo(this)
            {
                TypeColor = ObtaRia.Main.CurrentTheme.ctrl_CloudWorkSpace_PreviewWorkSpace_GrpAll_SharedWithMe_BackColor,
                TypeBorderColor = ObtaRia.Main.CurrentTheme.GroupBox_BorderColor,
                TypeText = TcTextTranslation.ArabizingFormText("SharedWithMe", 31),
                Font = ObtaRia.Main.CurrentTheme.XSmallFont.NonResizableFont,
                ForeColor = ObtaRia.Main.CurrentTheme.LabelsForeColor
            };

            BackColor = Color.Transparent;
            this.Paint += OnPaint;
        }

        /// <summary>
        /// Antialiasing is set only for this paint; the finally block restores the previous mode
        /// even if drawing throws.
        /// </summary>
        private void OnPaint(object sender, PaintEventArgs e)
        {
            System.Drawing.Drawing2D.SmoothingMode originalSmoothing = e.Graphics.SmoothingMode;

            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            try
            {
                // Each entry is drawn before the next is placed, because Draw recomputes Size from
                // the measured text. For example, a 40-pixel caption gives 16 + 5 + 40 = 61, so
                // MyShare starts at 10 + 61 + 30 = 101.
                privateTypeInfo.Location = new Point(10, 0);
                privateTypeInfo.Draw(e.Graphics);

                myShareTypeInfo.Location = new Point(privateTypeInfo.Location.X + privateTypeInfo.Size.Width + 30, 0);
                myShareTypeInfo.Draw(e.Graphics);

                sharedWithMeTypeInfo.Location = new Point(myShareTypeInfo.Location.X + myShareTypeInfo.Size.Width + 30, 0);
                sharedWithMeTypeInfo.Draw(e.Graphics);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                e.Graphics.SmoothingMode = originalSmoothing;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();

            AutoScaleMode = AutoScaleMode.Font;
            Size = new Size(400, 22);
        }
    }

    public class WorkSpaceTypeMapInfo
    {
        private Size size;
        Point location;
        private Font font;
        private Color typeColor;
        private Color typeBorderColor;

        string typeText;

        private Color foreColor;

        /// <summary>
        /// boxWidth and spacing are fixed at 16 and 5 in the constructor; textWidth stays 0 until
        /// the first Draw measures the caption.
        /// </summary>
        private int boxWidth;
        private int spacing;
        private int textWidth;

        Control parentControl;

        public Size Size
        {
            get
            {
                return size;
            }

            // Only CalculateSize sets the size, so callers read it but cannot override it.
            private set
            {
                size = value;
            }
        }

        public Point Location
        {
            get
            {
                return location;
            }
            set
            {
                location = value;
            }
        }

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

        public Color TypeColor
        {
            get
            {
                return typeColor;
            }
            set
            {
                typeColor = value;
            }
        }

        public Color TypeBorderColor
        {
            get
            {
                return typeBorderColor;
            }
            set
            {
                typeBorderColor = value;
            }
        }

        public string TypeText
        {
            get
            {
                return typeText;
            }
            set
            {
                typeText = value;
            }
        }

        public Color ForeColor
        {
            get
            {
                return foreColor;
            }
            set
            {
                foreColor = value;
            }
        }

        /// <summary>
        /// The parent must already have its final height, since it is read here and again on every
        /// Draw.
        /// </summary>
        public WorkSpaceTypeMapInfo(Control parent)
        {
            boxWidth = 16;
            spacing = 5;
            parentControl = parent;
            // With no Graphics yet, the first size is 16 + 5 + 0 = 21 wide, until a paint measures
            // the caption.
            CalculateSize(null);
        }

        private void CalculateSize(Graphics g)
        {
            int strWidth = 0;
            // A null Graphics keeps the last measured textWidth and recomputes only the height,
            // and the width is rounded up so the caption is not clipped.
            if (g != null)
            {
                var measuredString = g.MeasureString(TypeText, Font);
                strWidth = (int)Math.Ceiling(measuredString.Width);
                textWidth = strWidth;
            }

            // The height follows the parent on every call; at the parent's 22 pixels that is 20.
            Size = new Size(boxWidth + spacing + textWidth, parentControl.Height - 2);
        }

        public void Draw(Graphics g)
        {
            CalculateSize(g);

            Rectangle drawingRect = new Rectangle(Location, Size);
            // The entry's rectangle goes through DrawingUtils.rtl with the Arabic flag and the
            // parent's client area before the square and the text are placed inside it.
            drawingRect = DrawingUtils.rtl(GlobalFlags.IsArabic, drawingRect, parentControl.ClientRectangle);

            // The square is 16x13, one pixel below the top; the caption starts 5 pixels after it,
            // using a literal equal to spacing.
            Rectangle box = new Rectangle(drawingRect.Location.X, drawingRect.Location.Y + 1, boxWidth, 13);
            Rectangle string_rect = new Rectangle(box.Right + 5, box.Location.Y, textWidth, drawingRect.Height);

            // The square and caption are passed through DrawingUtils.rtl again, this time relative
            // to the entry's own rectangle.
            box = DrawingUtils.rtl(GlobalFlags.IsArabic, box, drawingRect);
            string_rect = DrawingUtils.rtl(GlobalFlags.IsArabic, string_rect, drawingRect);

            using (SolidBrush brush = new SolidBrush(TypeColor))
                 g.FillRectangle(brush, box);

            using (Pen pen = new Pen(TypeBorderColor))
                 g.DrawRectangle(pen, box);

            // The caption is centered both ways without wrapping, and DirectionRightToLeft is
            // added only in Arabic mode.
            StringFormat stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.StringFormatType_ClientTrimmingWithoutWrap, StringAlignment.Center, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap );

            using (SolidBrush brush = new SolidBrush(ForeColor))
                TextUtils.DrawString(g, TypeText, Font, brush, string_rect, stringFormat, false);
        }
    }
}
