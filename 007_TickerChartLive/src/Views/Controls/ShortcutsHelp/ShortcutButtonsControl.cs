/*
 * Lays out a horizontal row of chips with a separator between each neighbouring pair, then paints
 * them. Chips are added first and Recalcualte must run before Draw. Recalcualte measures every
 * chip, assigns its Rect, rebuilds the separator list and records the span of the row in Rect.
 * Draw only paints the chips in list order and then the separators. The layout direction depends
 * on GlobalFlags.IsArabic.
 */
using System.Collections.Generic;
using System.Drawing;

using Common;

namespace TickerChartLive.Views.Controls.ShortcutsHelp
{
   public class ShortcutButtonsControl
   {
      private Rectangle _Rect;

      public Rectangle Rect
      {
         get { return _Rect; }
         set { _Rect = value; }
      }

      /// <summary>
      /// Chips are kept in insertion order. Separators are rebuilt on every layout, one fewer than
      /// the chips.
      /// </summary>
      private List<ShortcutButtonViewerControl> _ShortcutButtons;
      private List<ShortcutButtonsSeparatorControl> _ShortcutSeparators;

      /// <summary>
      /// Adding a chip does not place it; the next Recalcualte does.
      /// </summary>
      public void AddShortCutButton(ShortcutButtonViewerControl button)
      {
         _ShortcutButtons.Add(button);
      }

      public void Draw(Graphics e)
      {
         foreach (ShortcutButtonViewerControl button in _ShortcutButtons)
            button.Draw(e);

         foreach (ShortcutButtonsSeparatorControl separator in _ShortcutSeparators)
            separator.Draw(e);
      }

      public void Recalcualte(Graphics g, Rectangle parentRect)
      {
         if (GlobalFlags.IsArabic)
         {
            PrepareArabicLayout(g, parentRect);
            return;
         }

         PrepareEnglishLayout(g, parentRect);
      }

      /// <summary>
      /// Places chips left to right, starting 5 pixels inside the parent's left edge, with 5 pixels
      /// on each side of every separator. Example with parent X 0, chip widths 57 and 40, and a
      /// separator 6 wide: the first chip spans 5..62, the separator 67..73, and the second chip
      /// 78..118. The end becomes 123, so Rect is (0,0,123,parent height). Rect's width is the
      /// absolute right end, so it matches the occupied span only when the parent starts at X 0.
      /// </summary>
      private void PrepareArabicLayout(Graphics g, Rectangle parentRect)
      {
         _ShortcutSeparators = new List<ShortcutButtonsSeparatorControl>();
         var nextLocationX = parentRect.Location.X + 5;
         for (int i = 0; i < _ShortcutButtons.Count; i++)
         {
            if (i > 0)
            {
               ShortcutButtonsSeparatorControl separator = new ShortcutButtonsSeparatorControl();
               Size sepSize = separator.CalcualteSize(g);
               // The separator's top is placed 5 pixels above the parent's vertical middle,
               // whatever its measured height.
               separator.Rectangle = new Rectangle(nextLocationX + 5,
                  parentRect.Top + parentRect.Height / 2 - 5,
                  sepSize.Width, sepSize.Height);

               _ShortcutSeparators.Add(separator);

               nextLocationX = separator.Rectangle.Right + 5;
            }

            ShortcutButtonViewerControl button = _ShortcutButtons[i];
            Size buttonSize = button.CalculateSize(g);

            int initX = nextLocationX;
            // Each chip is centred vertically on the parent's middle using its own height.
            int initY = parentRect.Y + parentRect.Height / 2 - buttonSize.Height / 2;

            button.Rect = new Rectangle(initX, initY, buttonSize.Width, buttonSize.Height);

            nextLocationX = nextLocationX + button.Rect.Width;
         }

         if (_ShortcutButtons.Count > 0)
            nextLocationX = nextLocationX + 5;

         var size = new Size(nextLocationX, parentRect.Height);
         var location = new Point(0, 0);

         this.Rect = new Rectangle(location, size);
      }

      private void PrepareEnglishLayout(Graphics g, Rectangle parentRect)
      {
         _ShortcutSeparators = new List<ShortcutButtonsSeparatorControl>();
         // Starts 5 pixels inside the parent's right edge and walks from the last chip to the
         // first, so the last added chip ends up rightmost. The separator goes before each chip
         // except the first one visited.
         var nextLocationX = parentRect.Location.X + parentRect.Width - 5;
         for (int i = _ShortcutButtons.Count - 1; i >= 0; i--)
         {
            if (i < _ShortcutButtons.Count - 1)
            {
               ShortcutButtonsSeparatorControl separator = new ShortcutButtonsSeparatorControl();
               Size sepSize = separator.CalcualteSize(g);
               separator.Rectangle = new Rectangle(nextLocationX - 5 - sepSize.Width,
                  parentRect.Top + parentRect.Height / 2 - 5,
                  sepSize.Width, sepSize.Height);

               _ShortcutSeparators.Add(separator);

               nextLocationX = separator.Rectangle.Left - 5;
            }

            ShortcutButtonViewerControl button = _ShortcutButtons[i];
            Size buttonSize = button.CalculateSize(g);

            int initX = nextLocationX - buttonSize.Width;
            int initY = parentRect.Y + parentRect.Height / 2 - buttonSize.Height / 2;

            button.Rect = new Rectangle(initX, initY, buttonSize.Width, buttonSize.Height);

            nextLocationX = nextLocationX - button.Rect.Width;
         }

         if (_ShortcutButtons.Count > 0)
            nextLocationX = nextLocationX - 5;

         // Example with parent X 0, width 300, chip widths 57 and 40, and a separator 6 wide: the
         // second chip spans 255..295, the separator 244..250, and the first chip 182..239. The
         // end becomes 177, giving Rect (177,0,123,parent height).
         var size = new Size(parentRect.Width - nextLocationX, parentRect.Height);
         var location = new Point(nextLocationX, 0);

         this.Rect = new Rectangle(location, size);
      }

      public ShortcutButtonsControl()
      {
         _ShortcutButtons = new List<ShortcutButtonViewerControl>();
         _ShortcutSeparators = new List<ShortcutButtonsSeparatorControl>();
      }
   }
}
