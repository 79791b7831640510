/*
 * Supplies the right-click menu for choosing a content's auto-link color. It offers one entry per
 * AutoLinkColor, each with a theme-provided icon and label. The constructor copies the panel's
 * RightToLeft setting and builds the items once. Each item carries its color in Tag, so code
 * reading GetMenuItems can map a clicked item back to an AutoLinkColor. GetAutoLinkImage is static
 * and gives other code the same icon for a color without creating a menu.
 */
using System.ComponentModel;
using System.Windows.Forms;

using System.Drawing;

using Common;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using ObtaRia;


namespace TickerChartDocking.Docking
{
    public class AutoLinkContextMenu : InternalFlatContextMenu
    {
        /// <summary>
        /// Static initializers run once per type, so these theme colors, font and images are
        /// captured on first use of the class and do not follow a later theme change.
        /// </summary>
        private static Color dockPanelForecolor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
        private static FontMapper dockPanelFont = Main.CurrentTheme.NormalFont;


        private static Image autoLinkTrans = Main.CurrentTheme.DockPanel_AutoLink_NoLink;
        private static Image autoLinkGreen = Main.CurrentTheme.DockPanel_AutoLink_Green;
        private static Image autoLinkRed = Main.CurrentTheme.DockPanel_AutoLink_Red;
        private static Image autoLinkBlue = Main.CurrentTheme.DockPanel_AutoLink_Blue;
        private static Image autoLinkBrown = Main.CurrentTheme.DockPanel_AutoLink_Brown;
        private static Image autoLinkYellow = Main.CurrentTheme.DockPanel_AutoLink_Yellow;

        private DockPanel m_dockpanel;
        private IContainer components = null;


        /// <summary>
        /// Returns the live base collection, not a copy; changes made by callers affect this menu.
        /// </summary>
        public ToolStripItemCollection GetMenuItems()
        {
            return base.MenuItems ;
        }

        public AutoLinkContextMenu(DockPanel dockPanel)
        {
            InitializeComponent();
            m_dockpanel = dockPanel;

            // Copied once; a later change to the panel's RightToLeft is not reflected here.
            this.RightToLeft = m_dockpanel.RightToLeft;

            BuildMenu();
        }



        /// <summary>
        /// Clears first so that calling it again cannot leave duplicate entries; items are then
        /// added in the fixed order NoLink, Green, Red, Blue, Brown, Yellow.
        /// </summary>
        private void BuildMenu()
        {
            // Clear the MenuItems collection.
            base.MenuItems.Clear();

            string autoLink_NoLink = "عدم ارتباط";
            string autoLink_Green = " ارتباط سبز";
            string autoLink_Red = " ارتباط قرمز";
            string autoLink_Blue = " ارتباط آبی ";
            string autoLink_Brown = " ارتباط قهو ه ای";
            string autoLink_Yellow = "ارتباط زرد";

            // For right-to-left panels the labels are replaced with variants without the leading
            // and trailing spaces. A null panel keeps the first set of labels.
            if (m_dockpanel != null && m_dockpanel.IsRightToleft)
            {
                autoLink_NoLink = "عدم ارتباط";
                autoLink_Green = "ارتباط سبز";
                autoLink_Red = "ارتباط قرمز";
                autoLink_Blue = "ارتباط آبی";
                autoLink_Brown = "ارتباط قهوه ای";
                autoLink_Yellow = "ارتباط زرد";
            }



            base.MenuItems.Add(AutoLinkItem(AutoLinkColor.NoLink, autoLink_NoLink, autoLinkTrans));
            base.MenuItems.Add(AutoLinkItem(AutoLinkColor.Green, autoLink_Green, autoLinkGreen));
            base.MenuItems.Add(AutoLinkItem(AutoLinkColor.Red, autoLink_Red, autoLinkRed));
            base.MenuItems.Add(AutoLinkItem(AutoLinkColor.Blue, autoLink_Blue, autoLinkBlue));
            base.MenuItems.Add(AutoLinkItem(AutoLinkColor.Brown, autoLink_Brown, autoLinkBrown));
            base.MenuItems.Add(AutoLinkItem(AutoLinkColor.Yellow, autoLink_Yellow, autoLinkYellow));
 
        }



        /// <summary>
        /// Build the single menu item for an auto link color.
        /// </summary>
        /// <param name="autoLink">The auto link color this item selects.</param>
        /// <param name="autoLinkText">The text of the item.</param>
        /// <param name="autoLinkImage">The image of the item.</param>
        /// <returns>The single menu item</returns>
        FlatMenuSubItem AutoLinkItem(AutoLinkColor autoLink, string autoLinkText, Image autoLinkImage )
        {
            // A FlatContextMenuSubItem instance returned through its FlatMenuSubItem type.
            FlatMenuSubItem item = new FlatContextMenuSubItem();
            item.ItemText = autoLinkText ;
            item.TextColor = dockPanelForecolor;
            item.HoverTextColor = dockPanelForecolor;
            item.TextFont = dockPanelFont ;
            item.ItemImage = autoLinkImage;
            // Hover uses the same image, so the icon does not change under the mouse.
            item.ItemHoverImage = autoLinkImage;

            // The color travels in Tag; this is the only link between an item and the
            // AutoLinkColor it selects.
            item.Tag = autoLink;
            return item;
        }


        /// <summary>
        /// Any value outside the six listed colors falls back to the no-link image rather than
        /// returning null.
        /// </summary>
        public static Image GetAutoLinkImage(AutoLinkColor autoLink)
        {
            switch (autoLink)
            {
                case AutoLinkColor.NoLink:
                    return autoLinkTrans ;

                case AutoLinkColor.Green:
                    return autoLinkGreen ;

                case AutoLinkColor.Red:
                    return autoLinkRed ;

                case AutoLinkColor.Blue:
                    return autoLinkBlue;

                case AutoLinkColor.Brown:
                    return autoLinkBrown;

                case AutoLinkColor.Yellow :
                    return autoLinkYellow;

                default:
                    return autoLinkTrans ;
            }


        }
        /// <summary>
        /// Disposes the designer container only when called from Dispose() and the container
        /// exists, then lets the base menu release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }


        #region Custom Component Designer generated code
        /// <summary> 
        /// Required method for Core Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>    
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AutoLinkContextMenu
            // 
            this.ResumeLayout(false);

        }

        #endregion


    }

}
