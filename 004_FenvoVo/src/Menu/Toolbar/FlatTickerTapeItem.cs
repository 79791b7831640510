/*
 * Draws a ticker-tape toolbar item whose hover highlight leaves out the area of its last element,
 * and passes mouse moves and leaves on to every element it contains.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomMenu;
using static FenvoVo.CustomMenu.Utilities;
using FenvoVo.Menu.FlatMenu;
using ObtaRia;

namespace FenvoVo.Menu.Toolbar
{
   public class FlatTickerTapeItem : FlatToolbarComplexItem
    {
      /// <summary>
      /// Raises the request that the next processRecomputeSizeRequest call, which needs a Graphics,
      /// passes on to CalculateSizeOnRequest.
      /// </summary>
      public void requestToRecomputeSize()
      {
         calculateSizeRequest = true;
      }

      public void processRecomputeSizeRequest(Graphics g)
      {
         CalculateSizeOnRequest(g);
      }

        /// <summary>
        /// Draws the hover band itself, widening the padding on the last element's side: the left
        /// in right-to-left mode, the right otherwise. It then calls the base with false as the
        /// hover flag, so no second highlight is drawn over it.
        /// </summary>
        protected override void DrawMenuItemTextAndIcon(Graphics g, Rectangle ClientRect, bool isMouseHover, bool isRightToLeft, bool alwaysRenderTextLeftToRight, Color backColor1, Color backColor2, Color mouseHoverBorderColor, Color arrowColor)
        {
         if (isMouseHover)
         {
            if (Selectable || MenuItems.Count() > 0)
            {
               FlatToolbarItem item = (Items.Elements[Items.Elements.Count - 1] as FlatToolbarItem);

               if (RightToLeft == RightToLeft.Yes)
               {
                  DrawingUtils.DrawGradientColoredHover(g, ClientRect, backColor1, backColor2, mouseHoverBorderColor, 5, SelectionPadding.Left + item.Width, SelectionPadding.Right, SelectionPadding.Top, SelectionPadding.Bottom);
               }
               else
               {
                  DrawingUtils.DrawGradientColoredHover(g, ClientRect, backColor1, backColor2, mouseHoverBorderColor, 5, SelectionPadding.Left, SelectionPadding.Right + item.Width, SelectionPadding.Top, SelectionPadding.Bottom);
               }
            }
         }

         base.DrawMenuItemTextAndIcon(g, ClientRect, false, isRightToLeft, alwaysRenderTextLeftToRight, backColor1, backColor2, mouseHoverBorderColor, arrowColor);
      }

        /// <summary>
        /// Every element receives each move, along with the parent control, and hit-tests it
        /// itself.
        /// </summary>
        public override void HandleMouseMove(Point point, Control parentControl)
        {
           foreach (FlatToolbarItem item in Items.Elements)
            {
                item.HandleMouseMove(point, parentControl);
            }
        }

        public override void HandleMouseLeave()
        {
           foreach (FlatToolbarItem item in Items.Elements)
            {
                item.HandleMouseLeave();
            }
        }
   }
}
