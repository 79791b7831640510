/*
 * Holds the text, theme colours, font and padding for one shortcut-key label and paints it onto a
 * caller-supplied Graphics; it is a plain object, not a WinForms control. A layout step can call
 * CalculateSize to get the box width for the current text and font, then assign Rect before
 * calling Draw. Draw paints an antialiased rounded box unless BorderLess is set, then centres the
 * text inside the padded area.
 */
using System.Drawing;
using System.Windows.Forms;

using Common;

namespace TickerChartLive.Views.Controls.ShortcutsHelp
{
   public class ShortcutButtonViewerControl
   {
      /// <summary>
      /// Draw takes all of its placement from this rectangle; Location is not read by any method
      /// shown here.
      /// </summary>
      private Rectangle _Rect;

      public Rectangle Rect
      {
         get { return _Rect; }
         set { _Rect = value; }
      }

      /// <summary>
      /// When true, Draw skips the rounded box entirely and paints only the text.
      /// </summary>
      private bool _BorderLess;

      public bool BorderLess
      {
         get { return _BorderLess; }
         set { _BorderLess = value; }
      }

      private Point _Location;

      public Point Location
      {
         get { return _Location; }
         set { _Location = value; }
      }

      private string _Text;

      public string Text
      {
         get { return _Text; }
         set { _Text = value; }
      }

      private Font _Font;

      public Font Font
      {
         get { return _Font; }
         set { _Font = value; }
      }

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
         set { _ForeColor = value; }
      }

      /// <summary>
      /// Left and Right widen the size from CalculateSize, while Top and Bottom only shrink the
      /// text area in Draw.
      /// </summary>
      private Padding _Padding;

      public Padding Padding
      {
         get { return _Padding; }
         set { _Padding = value; }
      }

      /// <summary>
      /// Width is the measured text width rounded up plus the horizontal padding, less one pixel;
      /// for example, text measuring 30.2 with the default padding gives 10 + 31 + 10 - 1 = 50.
      /// </summary>
      public Size CalculateSize(Graphics g)
      {
         int width;
         // Height is fixed and does not depend on the font or on the vertical padding.
         int height = 40;

         SizeF textSize = TextUtils.MeasureString(g, Text, Font);
         width = (int)System.Math.Ceiling(textSize.Width);

         return new Size(Padding.Left + width + Padding.Right - 1, height);
      }

      /// <summary>
      /// Defaults come from the current theme, and the font is the theme's always-English,
      /// non-resizable one.
      /// </summary>
      public ShortcutButtonViewerControl()
      {
         Padding = new Padding(10, 5, 10, 2);
         Font = ObtaRia.Main.CurrentTheme.NormalAlwaysEnglishFont.NonResizableFont;
         BackColor = ObtaRia.Main.CurrentTheme.ShortcutButton_BackColor;
         BorderColor = ObtaRia.Main.CurrentTheme.ShortcutButton_BorderColor;
         ForeColor = ObtaRia.Main.CurrentTheme.ShortcutButton_ForeColor;
      }

      public void Draw(Graphics g)
      {
         // All three rectangles share X, Y and width and differ only in height by one pixel each,
         // so outlining all three thickens the bottom edge into a shadow-like strip.
         Rectangle shadowRect = new Rectangle(Rect.X, Rect.Y, Rect.Width, Rect.Height - 2);
         Rectangle shadowRect2 = new Rectangle(Rect.X, Rect.Y, Rect.Width, Rect.Height - 1);
         Rectangle shadowRect3 = new Rectangle(Rect.X, Rect.Y, Rect.Width, Rect.Height);

         if (!BorderLess)
         {
            //Draw a rectangle arround the control
            var bkgndSmt = g.SmoothingMode;

            // The caller's smoothing mode is restored in finally so that antialiasing does not
            // leak into later drawing on the same Graphics.
            try
            {
               g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

               using (var p = DrawingUtils.RoundedRectangle(shadowRect, 5, 0))
               {
                  using (SolidBrush brush = new SolidBrush(BackColor))
                     g.FillPath(brush, p);

                  using (var borderPen = new Pen(BorderColor, 1.0f))
                      g.DrawPath(borderPen, p);
               }

               // These two extra outlines are drawn without a fill and only add the lower shadow
               // lines below the filled box.
               using (var p = DrawingUtils.RoundedRectangle(shadowRect2, 5, 0))
               {
                  using (var borderPen = new Pen(BorderColor, 1.0f))
                     g.DrawPath(borderPen, p);
               }

               using (var p3 = DrawingUtils.RoundedRectangle(shadowRect3, 5, 0))
               {
                  using (var borderPen = new Pen(BorderColor, 1.0f))
                     g.DrawPath(borderPen, p3);
               }
            }
            finally
            {
               g.SmoothingMode = bkgndSmt;
            }
         }

         //Draw text in the middle of the drawn rect and with specific padding...
         Rectangle textRect = new Rectangle(shadowRect.X,
                                            shadowRect.Y + Padding.Top,
                                            shadowRect.Width,
                                            shadowRect.Height - Padding.Top - Padding.Bottom);
         // The text area is based on the box that is two pixels shorter: with a Rect height of 40
         // it starts Padding.Top (5) below the top and is 38 - 5 - 2 = 31 pixels tall.
         SolidBrush textBrush = new SolidBrush(ForeColor);
         try
         {
            // The text is centred on both axes without wrapping, and it is drawn even when
            // BorderLess is set.
            StringFormat format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Multiline,
                    StringAlignment.Center, StringAlignment.Center, StringFormatFlags.NoWrap);
            TextUtils.DrawString(g, Text, Font, textBrush, textRect, format, false);
         }
         finally
         {
            // The brush is released in finally so it is disposed even if drawing throws.
            if (textBrush != null)
               textBrush.Dispose();
         }
      }
   }
}
