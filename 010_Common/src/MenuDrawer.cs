/*
 * Sizes and paints owner-drawn menu items described by a DrawableMenuItem, using static methods
 * that keep no state of their own. MeasureSize adds up padding, image slot, text and spacing to
 * give an item's preferred size. DrawTextAndIconMenuItem paints into the item's ClientRect in a
 * fixed order: background, then image, then text, then the lock icon beside the text. The
 * background is one of three DrawingUtils effects. Each rectangle is first worked out left to
 * right and then passed through DrawingUtils.rtl with a right-to-left flag.
 */
using System;
using System.Linq;

using System.Drawing;
using System.Windows.Forms;


namespace Common
{
    public class MenuDrawer
    {
        /// <summary>
        /// Returns the preferred size. Width is the horizontal content and selection padding plus
        /// the image slot and the text side by side; height is the vertical padding plus the taller
        /// of the two. ImageToTextSpacing is added once even with no image or text, and once more
        /// with the lock icon. Example: paddings summing to 6 each way, a 16x16 image with a 20x20
        /// minimum, text measured at 60x15 and spacing 4 give 6+20+63+4 = 93 by 6+20 = 26; a 12 px
        /// lock icon adds 16 to the width.
        /// </summary>
        public static Size MeasureSize(DrawableMenuItem drawer)
        {
            int width = drawer.ContentPadding.Left + drawer.ContentPadding.Right + drawer.SelectionPadding.Right + drawer.SelectionPadding.Left;
            int height = drawer.ContentPadding.Top + drawer.ContentPadding.Bottom + drawer.SelectionPadding.Top + drawer.SelectionPadding.Bottom;


            int imageWidth = 0;
            int imageHeight = 0;
            int textWidth = 0;
            int textHeight = 0;


            Image menuItemImage = drawer.ItemImage;
            if (menuItemImage != null)
            {
                // An image is never counted smaller than MinImageSize, so a 16x16 image with a
                // 20x20 minimum reserves 20x20.
                imageWidth = Math.Max(drawer.MinImageSize.Width, menuItemImage.Width);
                imageHeight = Math.Max(drawer.MinImageSize.Height, menuItemImage.Height);
            }
            else if (drawer.MaintaineImageSpace)
            {
                // With no image, MaintaineImageSpace still reserves the minimum slot. This matches
                // the shift DrawTextAndIconMenuItem applies to x in the same case. Otherwise the
                // slot stays zero.
                imageWidth = drawer.MinImageSize.Width;
                imageHeight = drawer.MinImageSize.Height;
            }

            // An empty string skips measuring and leaves the text at 0x0.
            if (drawer.ItemText != "")
            {
                Size res = TextRenderer.MeasureText(drawer.ItemText, drawer.TextFont);
                // The width is widened by 5% and truncated back to int, so 60 becomes 63 and 37
                // becomes 38.88 and then 38. This measure uses TextRenderer, while drawing
                // measures with Graphics.MeasureString, so the two widths can differ.
                textWidth = (int) (Math.Ceiling((decimal) res.Width) * (decimal) 1.05);
                textHeight = (int) Math.Ceiling((decimal) res.Height);
            }

            height += Math.Max(textHeight, imageHeight);
            width += imageWidth + textWidth + drawer.ImageToTextSpacing;

            if (drawer.ShowLockIcon)
            {
                // The lock width is added whenever ShowLockIcon is set, while
                // DrawTextAndIconMenuItem draws the icon only when the item has text.
                width += drawer.ImageToTextSpacing + drawer.LockImage.Width;
            }

            return new Size(width, height);
        }

        /// <summary>
        /// The idle, hover and selected backgrounds all fill ClientRect inset by the four
        /// SelectionPadding values and pass the same constant 5 to DrawingUtils.
        /// </summary>
        public static void DrawBackColorIdleEffect(Graphics g, DrawableMenuItem menuItem)
        {
            DrawingUtils.DrawSolidBackColor(g, menuItem.ClientRect, menuItem.IdleBackColor, 5, menuItem.SelectionPadding.Left, menuItem.SelectionPadding.Right, menuItem.SelectionPadding.Top, menuItem.SelectionPadding.Bottom);
        }

        public static void DrawHoverEffects(Graphics g, DrawableMenuItem menuItem)
        {
            DrawingUtils.DrawGradientColoredHover(g, menuItem.ClientRect, menuItem.MouseHoverBackColor1, menuItem.MouseHoverBackColor2, menuItem.MouseHoverBorderColor, 5, menuItem.SelectionPadding.Left, menuItem.SelectionPadding.Right, menuItem.SelectionPadding.Top, menuItem.SelectionPadding.Bottom);
        }

        public static void DrawSelectionEffects(Graphics g, DrawableMenuItem menuItem)
        {
            // Passing SelectedBackgroundColor as both gradient colors makes the selected
            // background a single flat color.
            DrawingUtils.DrawGradientColoredHover(g, menuItem.ClientRect, menuItem.SelectedBackgroundColor, menuItem.SelectedBackgroundColor, menuItem.SelectedBorderColor, 5, menuItem.SelectionPadding.Left, menuItem.SelectionPadding.Right, menuItem.SelectionPadding.Top, menuItem.SelectionPadding.Bottom);
        }

        /// <summary>
        /// Places the lock icon ImageToTextSpacing to the right of the text rect, vertically
        /// centered in ClientRect. The text rect is first run through rtl with the item's own flag.
        /// The icon rect then goes through rtl keyed on GlobalFlags.IsArabic.
        /// </summary>
        private static void DrawLockIcon(Graphics g, DrawableMenuItem menuItem, Rectangle textRect)
        {
            textRect = DrawingUtils.rtl(menuItem.IsRightToLeft, textRect, menuItem.ClientRect);

            Rectangle imageRect = new Rectangle(textRect.Right + menuItem.ImageToTextSpacing,
                                                menuItem.ClientRect.Y + (menuItem.ClientRect.Height - menuItem.LockImage.Height) / 2,
                                                menuItem.LockImage.Width,
                                                menuItem.LockImage.Height);

            imageRect = DrawingUtils.rtl(GlobalFlags.IsArabic, imageRect, menuItem.ClientRect);
            g.DrawImage(menuItem.LockImage, imageRect);
        }

        /// <summary>
        /// Paints one item. Hover takes precedence over selection, and selection over idle, so a
        /// hovered selected item shows the hover effect. x starts at the left content padding and
        /// moves right past the image slot before the text is placed.
        /// </summary>
        public static void DrawTextAndIconMenuItem(Graphics g, DrawableMenuItem menuItem)
        {
            int x = menuItem.ClientRect.X + menuItem.ContentPadding.Left;
            int y = 0;

            if (menuItem.ShowHover)
            {
                DrawHoverEffects(g, menuItem);
            }
            else if (menuItem.Selected)
            {
                DrawSelectionEffects(g, menuItem);
            }
            else
            {
                DrawBackColorIdleEffect(g, menuItem);
            }

            Image menuItemImage = menuItem.ItemImage;
            // The hover image replaces the normal one only while hovering and only if it exists.
            // The text-width calculations further down still use ItemImage.
            if (menuItem.ShowHover && menuItem.ItemHoverImage != null)
            {
                menuItemImage = menuItem.ItemHoverImage;
            }
            if (menuItemImage != null)
            {

                if (menuItem.ItemText == "") //Center image vertically if there is no text
                {
                    // The image is centered vertically: ClientRect Y 10, height 30 and a 16 px
                    // image give y = 10 + 15 - 8 = 17. InverseImageLocation moves the image to the
                    // right edge, inside the right content padding.
                    y = (int) (menuItem.ClientRect.Y + menuItem.ClientRect.Height / 2.0 - menuItemImage.Height / 2.0);
                    Rectangle imageRect = new Rectangle(x, y, menuItemImage.Width, menuItemImage.Height);
                    if (menuItem.InverseImageLocation)
                    {
                        imageRect = new Rectangle(menuItem.ClientRect.X + menuItem.ClientRect.Width - menuItemImage.Width - menuItem.ContentPadding.Right, y, menuItemImage.Width, menuItemImage.Height);
                    }
                    imageRect = DrawingUtils.rtl(menuItem.IsRightToLeft, imageRect, menuItem.ClientRect);
                    if (menuItem.Enabled)
                    {
                        g.DrawImageUnscaledAndClipped(menuItemImage, imageRect);
                    }
                    else
                    {
                        // Disabled items draw the image through drawAlphaImage at 0.7f instead of
                        // unscaled.
                        DrawingUtils.drawAlphaImage(g, menuItemImage, imageRect, 0.7f);
                    }
                }
                else
                {
                    y = (int) (menuItem.ClientRect.Y + (menuItem.ClientRect.Height / 2.0 - menuItemImage.Height / 2.0));
                    int imageX = x;
                    if (menuItem.InverseImageLocation)
                    {
                        imageX = menuItem.ClientRect.X + menuItem.ClientRect.Width - menuItemImage.Width - menuItem.ContentPadding.Right;
                    }
                    Rectangle imageRect = new Rectangle(imageX, y, menuItemImage.Width, menuItemImage.Height);
                    imageRect = DrawingUtils.rtl(menuItem.IsRightToLeft, imageRect, menuItem.ClientRect);
                    if (menuItem.IsImageSelected)
                    {
                        // A selected image gets a hover-colored frame 4 px larger on every side.
                        // It is drawn before the image, so the image is painted on top of it.
                        Rectangle strokeRect = new Rectangle(imageRect.X - 4, imageRect.Y - 4, imageRect.Width + 8, imageRect.Height + 8);
                        DrawingUtils.DrawGradientColoredHover(g, strokeRect, menuItem.MouseHoverBackColor1, menuItem.MouseHoverBackColor2, menuItem.MouseHoverBorderColor, 3, 0, 0, 0, 0);
                    }

                    if (menuItem.Enabled)
                    {
                        g.DrawImageUnscaledAndClipped(menuItemImage, imageRect);
                    }
                    else
                    {
                        DrawingUtils.drawAlphaImage(g, menuItemImage, imageRect, 0.7f);
                    }
                    if (!menuItem.InverseImageLocation)
                    {
                        // x advances only when the image is on the left. The advance uses the
                        // wider of the image and MinImageSize, as MeasureSize does.
                        x += Math.Max(menuItemImage.Width, menuItem.MinImageSize.Width) + menuItem.ImageToTextSpacing;
                    }
                }
            }
            else if (menuItem.MaintaineImageSpace)
            {
                x += menuItem.MinImageSize.Width + menuItem.ImageToTextSpacing;
            }

            if (!String.IsNullOrEmpty(menuItem.ItemText))
            {
                // NoWrap is always set; DirectionRightToLeft is added only for right-to-left items
                // that do not force left-to-right text.
                StringFormat stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.GenericTypographic, menuItem.Alignement, menuItem.LineAlignement, menuItem.IsRightToLeft ? (menuItem.AlwaysRenderTextLeftToRight ? StringFormatFlags.NoWrap : StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft) : StringFormatFlags.NoWrap);

                String txt = TextUtils.InforceRightToLeftDirectionForArarbicString(menuItem.IsRightToLeft, menuItem.ItemText);
                SizeF s = g.MeasureString(txt, menuItem.TextFont);

                int width = (int) Math.Ceiling((decimal) s.Width);
                int height = (int) Math.Ceiling((decimal) s.Height);
                y = (int) (menuItem.ClientRect.Y + (menuItem.ClientRect.Height / 2.0 - s.Height / 2.0));
                int imageWidth = menuItem.ItemImage == null ? 0 : menuItem.ItemImage.Width;
                int lockWidth = menuItem.CustomPurposeImage == null ? 0 : menuItem.CustomPurposeImage.Width + 5;
                int actualTxtWidth = width;
                // The text width is capped only when ItemImage or CustomPurposeImage is present.
                // The cap is ClientRect width less spacing, both content paddings, the image width
                // and the custom image width plus 5. Example: width 200, spacing 4, paddings 6 and
                // 6 and a 16 px image leave 168, so text measured at 180 gets a 168 px rect.
                if (imageWidth != 0 || lockWidth != 0)
                {
                    actualTxtWidth = menuItem.ClientRect.Width - menuItem.ImageToTextSpacing - menuItem.ContentPadding.Left - menuItem.ContentPadding.Right - imageWidth - lockWidth;
                }
                Rectangle txtRect = new Rectangle(x, y, Math.Min(width, actualTxtWidth), height);

                if (menuItem.ItemImage != null && menuItem.InverseImageLocation)
                {
                    // With an image on the right, the text spans from x to the image's left gap.
                    // Both ends are absolute coordinates, so the width is their difference.
                    txtRect = new Rectangle(x, y, menuItem.ClientRect.X + menuItem.ClientRect.Width - menuItem.ItemImage.Width - menuItem.ContentPadding.Right - menuItem.ImageToTextSpacing - x, height);
                }
                // The rect goes through rtl only after its left-to-right position and width are
                // settled, and the lock icon is placed from this result.
                txtRect = DrawingUtils.rtl(menuItem.IsRightToLeft, txtRect, menuItem.ClientRect);
                Color txtColor = menuItem.TextColor;
                // The hover color replaces TextColor while hovering, but DrawText still swaps in
                // DisabledTextColor for a disabled item whatever the hover state.
                if (menuItem.ShowHover)
                {
                    txtColor = menuItem.HoverTextColor;
                }
                DrawText(g, txt, menuItem.Enabled, txtColor, menuItem.TextFont, txtRect, menuItem.DisabledTextColor, stringFormat);


                if (menuItem.ShowLockIcon)
                {
                    MenuDrawer.DrawLockIcon(g, menuItem, txtRect);
                }
            }
        }


        private static void DrawText(Graphics g, string txt, bool enabled, Color textColor, Font font, Rectangle textRect, Color disabledTextColor, StringFormat stringFormat)
        {
            Color txtC = textColor;
            if (!enabled) txtC = disabledTextColor;
            // The brush lives only for this one DrawString call and is disposed right after it.
            using (SolidBrush tBrush = new SolidBrush(txtC))
            {
                TextUtils.DrawString(g, txt, font, tBrush, textRect, stringFormat, false);
            }
        }

    }
}
