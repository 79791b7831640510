/*
 * Drop-down for an image combo box, built on FlatContextMenu and sized from its items' images.
 */
using ObtaRia;
using FenvoVo.Menu;
using FenvoVo.Menu.ContextMenu;

namespace FenvoVo.CustomControls
{
    public class CustomImagedComboxDropDown : FlatContextMenu
    {
        public CustomImagedComboxDropDown()
        {
            this.BackColor = ObtaRia.Main.CurrentTheme.ComboBoxBackColor;
        }

        /// <summary>
        /// Skips separators, which add no height. Every other item is stretched to the menu width
        /// minus its horizontal padding and made image height plus 4 tall. Three items with
        /// 16-pixel images and no padding give 20 each, for a total of 61.
        /// </summary>
        protected override void ComputeSize(System.Drawing.Graphics g)
        {
            int height = 0;

            foreach (System.Windows.Forms.ToolStripItem item in this.Items)
            {
                if (item is FenvoVo.Menu.FlatMenu.FlatMenuStripSeparator)
                    continue;

                item.Width = this.Width - item.Padding.Right - item.Padding.Left;
                item.Height = item.Image.Height + 4;
                height += item.Height + item.Padding.Top + item.Padding.Bottom;
            }

            this.Height = height + 1;
        }
    }
}
