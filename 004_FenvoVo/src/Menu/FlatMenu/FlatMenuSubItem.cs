using System.Drawing;
using System.Windows.Forms;
using ObtaRia;

namespace FenvoVo.Menu.FlatMenu
{
    /// <summary>
    /// Entry of a flat drop-down menu: a GenericMenuItem with the theme's sub-item colours and
    /// font, a 30 pixel minimum height and a 150 pixel minimum width; its own sub-items open to
    /// the side in a FlatMenuItemDropDown.
    /// </summary>
    public class FlatMenuSubItem : GenericMenuItem
    {
        #region Declaration

        protected Color _MenuSubItem_MouseHover_BackColor1;
        protected Color _MenuSubItem_MouseHover_BackColor2;
        protected Color _MenuSubItem_MouseHover_BorderColor;

        #endregion

        #region Constructor

        public FlatMenuSubItem()
            : base()
        {
            _MinHeight = 30;
            _MinWidth = 150;
            this.Margin = new Padding(0);
            ContentPadding = new Padding(10, 0, 10, 0);
            SelectionPadding = new Padding(2, 1, 2, 1);
            DropDownYAdjustment = 0;
            this.ForeColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            TextFont = Main.CurrentTheme.NormalFont;
            _MenuSubItem_MouseHover_BackColor1 = Main.CurrentTheme.Menu_SubItem_MouseHover_BackColor1;
            _MenuSubItem_MouseHover_BackColor2 = Main.CurrentTheme.Menu_SubItem_MouseHover_BackColor2;
            _MenuSubItem_MouseHover_BorderColor = Main.CurrentTheme.Menu_SubItem_MouseHover_BorderColor;
        }

        public FlatMenuSubItem(string text)
            : this()
        {
            ItemText = text;
        }

        #endregion

        #region Properties

        private bool _ShowArrow = true;

        /// <summary>
        /// Whether an item with sub-items shows the arrow that points to them.
        /// </summary>
        public bool ShowArrow
        {
            get { return _ShowArrow; }
            set { _ShowArrow = value; }
        }

        protected override Color MouseHoverBackColor1
        {
            get { return _MenuSubItem_MouseHover_BackColor1; }
        }

        protected override Color MouseHoverBackColor2
        {
            get { return _MenuSubItem_MouseHover_BackColor2; }
        }

        protected override Color MouseHoverBorderColor
        {
            get { return _MenuSubItem_MouseHover_BorderColor; }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Text and icon as every menu item, then the arrow of an item that has sub-items.
        /// </summary>
        protected override void DrawMenuItemTextAndIcon(Graphics g, Rectangle ClientRect, bool isMouseHover, bool isRightToLeft, bool alwaysRenderTextLeftToRight, Color hoverBackColor1, Color hoverBackColor2, Color borderColor, Color arrowColor)
        {
            base.DrawMenuItemTextAndIcon(g, ClientRect, isMouseHover, isRightToLeft, alwaysRenderTextLeftToRight, hoverBackColor1, hoverBackColor2, borderColor, arrowColor);
            DrawSubMenuArrow(g, isRightToLeft, arrowColor);
        }

        /// <summary>
        /// A small triangle 10 pixels from the far edge, pointing where the sub-items open.
        /// </summary>
        protected virtual void DrawSubMenuArrow(Graphics g, bool isRightToLeft, Color arrowColor)
        {
            if (!this.HasDropDownItems || !_ShowArrow)
                return;

            Rectangle rect = ClientRect;
            int y = rect.Top + rect.Height / 2;
            Point[] arrow;
            if (isRightToLeft)
            {
                int x = rect.Left + 10;
                arrow = new Point[] { new Point(x + 4, y - 4), new Point(x, y), new Point(x + 4, y + 4) };
            }
            else
            {
                int x = rect.Right - 11;
                arrow = new Point[] { new Point(x - 4, y - 4), new Point(x, y), new Point(x - 4, y + 4) };
            }

            using (SolidBrush brush = new SolidBrush(arrowColor))
            {
                g.FillPolygon(brush, arrow);
            }
        }

        /// <summary>
        /// Sub-items with children open to the side of the menu they stand in.
        /// </summary>
        protected override void DropDownCreated()
        {
            this.DropDownDirection = IsRightToLeft ? ToolStripDropDownDirection.Left : ToolStripDropDownDirection.Right;
        }

        /// <summary>
        /// In a flat context menu the menu measures its items and gives them all its width, so
        /// the item does not size itself again when it paints.
        /// </summary>
        protected override bool ShouldCalculateSize()
        {
            if (this.Owner is FenvoVo.Menu.ContextMenu.FlatContextMenu)
                return false;
            return base.ShouldCalculateSize();
        }

        protected override int getDropDownMinWidth()
        {
            return _MinWidth;
        }

        #endregion
    }
}
