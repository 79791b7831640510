/*
 * A combo-box list entry that shows either the given image or the item's text form. It takes its
 * background and hover colors, and a small font, from the current theme when it is built.
 */
using System;
using ObtaRia;
using Common;
using System.Drawing;
using FenvoVo.Menu.FlatMenu;

namespace FenvoVo.Menu.Controls.ImageCombo
{
    public class CustomImageComboItemBase : FlatMenuSubItem
    {
        #region Members
        private int index;
        public int Index
        {
            get { return index; }
            set { index = value; }
        }
        private Common.FontMapper textFont;

        #endregion
        public CustomImageComboItemBase(object item)
        {
            if (item is Image)
            {
                Image = item as Image;
            }
            else
            {
                Text = ConversionUtils.ToString(item);
            }
            BackColor = Main.CurrentTheme.ComboBoxItemBackColor;
            _MenuSubItem_MouseHover_BackColor1 = Main.CurrentTheme.ComboBoxItemHoverBackColor2;

            textFont = Main.CurrentTheme.SmallFont;
        }

        public override System.Drawing.Font Font
        {
            get
            {
                // Falls back to the base font when the theme had no small font. The setter writes
                // only to the base, so a font set here stays hidden while textFont is non-null.
                return (textFont == null) ? base.Font : textFont.Font;
            }
            set
            {
                base.Font = value;
            }
        }
    }
}
