using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Common;
using Common.ServerLogger;
using ObtaRia;

namespace FenvoVo.CustomGridControl
{
    /// <summary>
    /// This class represents a button that can be added to Grid cell.
    /// </summary>
    public class CustomGridButton
    {
        #region Fields

        /// <summary>
        /// The button rectangle
        /// </summary>
        private Rectangle buttonRectangle;

        /// <summary>
        /// The back color
        /// </summary>
        private Color backColor;

        /// <summary>
        /// The back color on mouse hover
        /// </summary>
        private Color backColorOnMouseHover;

        /// <summary>
        /// The fore color
        /// </summary>
        private Color forceColor;

        /// <summary>
        /// The fore color on mouse hover
        /// </summary>
        private Color forecolorOnMouseHover;

        /// <summary>
        /// The border color
        /// </summary>
        private Color borderColor;

        /// <summary>
        /// The border color on mouse hover
        /// </summary>
        private Color borderColorOnMouseHover;

        /// <summary>
        /// The client rectangle
        /// </summary>
        private Rectangle clientRectangle;

        /// <summary>
        /// The text
        /// </summary>
        private string text;

        /// <summary>
        /// The roundness diameter
        /// </summary>
        private int roundnessDiameter;

        /// <summary>
        /// The is mouse hover
        /// </summary>
        private bool isMouseHover;

        /// <summary>
        /// The button row key
        /// </summary>
        private string buttonRowKey;

        /// <summary>
        /// The font
        /// </summary>
        private Font font;

        /// <summary>
        /// The minimum size
        /// </summary>
        public int MinimumSize;

        /// <summary>
        /// this option will allow the control to draw its own border or not
        /// </summary>
        public bool DrawBorder;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the button rectangle.
        /// </summary>
        /// <value>
        /// The button rectangle.
        /// </value>
        public Rectangle ButtonRectangle
        {
            get { return buttonRectangle; }

            private set { buttonRectangle = value; }
        }

        /// <summary>
        /// Gets or sets the color of the back.
        /// </summary>
        /// <value>
        /// The color of the back.
        /// </value>
        public Color BackColor { set { backColor = value; } }

        /// <summary>
        /// Gets or sets the color of the back on mouse hover.
        /// </summary>
        /// <value>
        /// The color of the back on mouse hover.
        /// </value>
        public Color BackColorOnMouseHover { set { backColorOnMouseHover = value; } }

        /// <summary>
        /// Gets or sets the color of the fore.
        /// </summary>
        /// <value>
        /// The color of the fore.
        /// </value>
        public Color ForeColor { set { forceColor = value; } }

        /// <summary>
        /// Gets or sets the color of the fore on mouse hover.
        /// </summary>
        /// <value>
        /// The color of the fore on mouse
        /// </value>
        public Color ForeColorOnMouseHover { set { forecolorOnMouseHover = value; } }

        /// <summary>
        /// Gets or sets the color of the border.
        /// </summary>
        /// <value>
        /// The color of the border.
        /// </value>
        public Color BorderColor { set { borderColor = value; } }

        /// <summary>
        /// Gets or sets the color of the border on mouse hover.
        /// </summary>
        /// <value>
        /// The color of the border on mouse hover.
        /// </value>
        public Color BorderColorOnMouseHover { set { borderColorOnMouseHover = value; } }

        /// <summary>
        /// Gets or sets the client rectangle.
        /// </summary>
        /// <value>
        /// The client rectangle.
        /// </value>
        public Rectangle ClientRectangle
        {
            get { return clientRectangle; }

            set { clientRectangle = value; }
        }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        public string Text
        {
            get { return text; }

            set { text = value; }
        }

        /// <summary>
        /// Sets the diameter.
        /// </summary>
        /// <value>
        /// The diameter.
        /// </value>
        public int Diameter { set { roundnessDiameter = value; } }

        /// <summary>
        /// Sets the is mouse hover.
        /// </summary>
        /// <value>
        /// The is mouse hover.
        /// </value>
        public bool IsMouseHover { set { isMouseHover = value; } }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomGridButton" /> class.
        /// </summary>
        /// <param name="rowKey">The row key.</param>
        public CustomGridButton(string rowKey)
        {
            MinimumSize = 50;
            roundnessDiameter = 7;
            backColor = Main.CurrentTheme.Grid_GridButton_BackColor;
            backColorOnMouseHover = Main.CurrentTheme.Grid_GridButton_BackColor_MouseHover;
            forceColor = Main.CurrentTheme.Grid_GridButton_ForeColor;
            forecolorOnMouseHover = Main.CurrentTheme.Grid_GridButton_ForeColor_MouseHover;
            borderColor = Main.CurrentTheme.Grid_GridButton_BorderColor;
            borderColorOnMouseHover = Main.CurrentTheme.Grid_GridButton_BorderColor_MouseHover;
            font = Main.CurrentTheme.XXSmallFont.NonResizableFont;
            buttonRowKey = rowKey;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Draws the components of the Control object.
        /// </summary>
        /// <param name="g">Graphics object created for Control.</param>
        public void DrawMe(Graphics g)
        {
            // The caller's smoothing mode is saved here and put back in the finally block, so
            // antialiasing set for the rounded corners never leaks into the rest of the cell
            // painting.
            SmoothingMode previousSmoothingState = g.SmoothingMode;

            try
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;

                // With no text nothing is drawn and ButtonRectangle keeps its value from the last
                // paint, so hit tests against it still see the old bounds.
                if (string.IsNullOrEmpty(Text))
                {
                    return;
                }

                // Hover picks all three colours together; SetMouseHover only changes the flag, so
                // the new colours show up on the next repaint.
                Color foreColor = isMouseHover ? forecolorOnMouseHover : forceColor;
                Color backColor = isMouseHover ? backColorOnMouseHover : this.backColor;
                Color borderColor = isMouseHover ? borderColorOnMouseHover : this.borderColor;

                // Width is the measured text width but never less than MinimumSize, plus 4 px of
                // padding. Height is the text height minus 1. The rectangle is centred in
                // ClientRectangle, shifted 3 px left and 1 px down. Example: a 100x20 cell at
                // (0,0) with text measuring 30x14 gives width 50, so the rectangle is (22, 4, 54,
                // 13).
                using (GraphicsPath gPath = new GraphicsPath())
                {
                    // Measure text size to set button width.
                    SizeF size = TextUtils.MeasureString(g, Text, font);

                    // Minimum button width.
                    int width = (int)Math.Max(size.Width, MinimumSize);

                    // Set button rectangle.
                    ButtonRectangle = new Rectangle((int)(ClientRectangle.X + (ClientRectangle.Width / 2.0) - (width / 2.0) - 3),
                                                    (int)(ClientRectangle.Y + (ClientRectangle.Height / 2.0) - (size.Height / 2.0) + 1),
                                                    width + 4, (int)size.Height - 1);

                    // The four quarter arcs go clockwise from the top-left corner, and
                    // GraphicsPath joins each arc to the next with a straight edge, which gives
                    // the top, right and bottom sides. A diameter larger than the rectangle's
                    // height makes the corners overlap.
                    gPath.AddArc(ButtonRectangle.X, ButtonRectangle.Y, roundnessDiameter, roundnessDiameter, 180, 90);
                    gPath.AddArc(ButtonRectangle.X + ButtonRectangle.Width - roundnessDiameter, ButtonRectangle.Y, roundnessDiameter, roundnessDiameter, 270, 90);
                    gPath.AddArc(ButtonRectangle.X + ButtonRectangle.Width - roundnessDiameter, ButtonRectangle.Y + ButtonRectangle.Height - roundnessDiameter, roundnessDiameter, roundnessDiameter, 0, 90);
                    gPath.AddArc(ButtonRectangle.X, ButtonRectangle.Y + ButtonRectangle.Height - roundnessDiameter, roundnessDiameter, roundnessDiameter, 90, 90);
                    // This closes the left side, ending at half a diameter below the top edge,
                    // where it meets the start of the first arc.
                    gPath.AddLine(ButtonRectangle.X, ButtonRectangle.Y + ButtonRectangle.Height - roundnessDiameter, ButtonRectangle.X, ButtonRectangle.Y + roundnessDiameter / 2);

                    // Fills path.
                    using (SolidBrush filBrush = new SolidBrush(backColor))
                    {
                        g.FillPath(filBrush, gPath);
                    }

                    // Draw border if needed
                    if (DrawBorder)
                    {
                        using (Pen gPen = new Pen(borderColor))
                        {
                            // The border follows the same path as the fill, so it is drawn after
                            // the fill and lies on top of its edge.
                            g.DrawPath(gPen, gPath);
                        }
                    }

                    // Build string format
                    StringFormat sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.ctrl_CommonButton, StringAlignment.Center, StringAlignment.Center, StringFormatFlags.NoWrap);

                    using (SolidBrush brush = new SolidBrush(foreColor))
                    {
                        // The text box keeps the measured text size and is centred inside
                        // ButtonRectangle using integer halves of the button size, so odd widths
                        // may shift the text by up to one pixel.
                        TextUtils.DrawString(g, Text, font, brush, new RectangleF(ButtonRectangle.X + ((ButtonRectangle.Width / 2) - (size.Width / 2)), ButtonRectangle.Y + ((ButtonRectangle.Height / 2) - (size.Height / 2)), size.Width, size.Height), sf, false);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any drawing error is logged and swallowed, so one bad cell does not stop the
                // whole grid from painting.
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                g.SmoothingMode = previousSmoothingState;
            }
        }

        /// <summary>
        /// Sets the mouse hover.
        /// </summary>
        /// <param name="rowKey">The row key.</param>
        public void SetMouseHover(string rowKey)
        {
            // Only the button whose row key equals the given key turns hover on. Calling this on
            // every button with the hovered row's key clears hover on the others, and a null key
            // matches only a button made with a null key.
            isMouseHover = buttonRowKey == rowKey;
        }

        #endregion
    }
}
