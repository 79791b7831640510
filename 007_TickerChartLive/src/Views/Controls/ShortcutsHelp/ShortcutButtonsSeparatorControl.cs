/*
 * Draws a single separator symbol, "|" by default, between shortcut buttons using the theme font
 * and colour. CalcualteSize reports the symbol's measured size so that a layout step can assign
 * Rectangle, and Draw then centres the symbol in that rectangle with no background or border.
 */
using System.Drawing;

using Common;

using ObtaRia;

namespace TickerChartLive.Views.Controls.ShortcutsHelp
{
   public class ShortcutButtonsSeparatorControl
   {
      /// <summary>
      /// Both Draw and CalcualteSize read this field directly, so changing the symbol changes both
      /// the measured size and the painted output.
      /// </summary>
      private string _SapartorSymbol = "|";

      public string SapartorSymbol
      {
         get { return _SapartorSymbol; }
         set { _SapartorSymbol = value; }
      }

      private Font _Font;

      public Font Font
      {
         get { return _Font; }
         set { _Font = value; }
      }

      private Color _ForeColor;

      public Color ForeColor
      {
         get { return _ForeColor; }
         set { _ForeColor = value; }
      }

      private Rectangle _Rectangle;

      public Rectangle Rectangle
      {
         get { return _Rectangle; }
         set { _Rectangle = value; }
      }

      public ShortcutButtonsSeparatorControl()
      {
         // This uses the theme's normal font, not the always-English font used by the button
         // labels.
         _Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
         _ForeColor = ObtaRia.Main.CurrentTheme.ShortcutButtonSeparator_ForeColor;
      }

      /// <summary>
      /// The symbol is centred on both axes inside Rectangle without wrapping; the brush is
      /// disposed in finally.
      /// </summary>
      public void Draw(Graphics g)
      {
         SolidBrush brush = new SolidBrush(ForeColor);
         try
         {
            StringFormat format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Multiline,
                    StringAlignment.Center, StringAlignment.Center, StringFormatFlags.NoWrap);

            TextUtils.DrawString(g, _SapartorSymbol, Font, brush, Rectangle, format, false);
         }
         finally
         {
            if (brush != null)
               brush.Dispose();
         }
      }

      /// <summary>
      /// Both dimensions are rounded up with no padding added, so a symbol measuring 4.3 by 15.6
      /// yields a size of 5 by 16.
      /// </summary>
      public Size CalcualteSize(Graphics g)
      {
         SizeF size = TextUtils.MeasureString(g, _SapartorSymbol, Font);
         int width = (int)System.Math.Ceiling(size.Width);
         int height = (int)System.Math.Ceiling(size.Height);

         return new Size(width, height);
      }
   }
}
