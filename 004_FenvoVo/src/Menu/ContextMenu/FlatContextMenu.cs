using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.Menu.FlatMenu;
using ObtaRia;

namespace FenvoVo.Menu.ContextMenu
{
    /// <summary>
    /// Flat pop-up menu: a ContextMenuStrip painted in the theme's menu colours whose items are
    /// stacked one under the other. Before it opens, ComputeSize measures the items and sizes the
    /// menu to the widest of them, never narrower than the minimum width it was made with.
    /// </summary>
    public class FlatContextMenu : ContextMenuStrip
    {
        /// <summary>
        /// Heights of the header row, also passed as the minimum width of a small menu.
        /// </summary>
        public enum eMenuHeaderHeight
        {
            Small = 20,
            Medium = 25,
            Large = 30
        }

        #region Declaration

        private int _MinWidth;
        private Color _BorderColor;

        #endregion

        #region Constructors

        public FlatContextMenu()
            : this(0)
        {
        }

        public FlatContextMenu(int minWidth)
        {
            _MinWidth = minWidth;
            _BorderColor = Main.CurrentTheme.Menu_BorderColor;
            this.BackColor = Main.CurrentTheme.Menu_BackColor;
            this.AutoSize = false;
            this.ShowImageMargin = false;
            this.ShowCheckMargin = false;
            this.DropShadowEnabled = false;
            this.Padding = new Padding(1);
            this.Renderer = new FlatMenuRenderer(this);
        }

        #endregion

        #region Properties

        public ToolStripItemCollection MenuItems
        {
            get { return this.Items; }
        }

        public int MinWidth
        {
            get { return _MinWidth; }
            set { _MinWidth = value; }
        }

        public Color BorderColor
        {
            get { return _BorderColor; }
            set { _BorderColor = value; }
        }

        /// <summary>
        /// Width added to the widest item.
        /// </summary>
        public virtual int ExtraWidthValue
        {
            get { return 10; }
        }

        #endregion

        #region Methods

        public FlatMenuStripSeparator AddSeparator()
        {
            FlatMenuStripSeparator separator = new FlatMenuStripSeparator();
            this.Items.Add(separator);
            return separator;
        }

        public new void Show(Control control, Point position)
        {
            ComputeSize();
            base.Show(control, position);
        }

        public new void Show(Control control, int x, int y)
        {
            Show(control, new Point(x, y));
        }

        public virtual new void Show(Point screenLocation)
        {
            ComputeSize();
            base.Show(screenLocation);
        }

        /// <summary>
        /// Opens at a screen point through the base ToolStripDropDown, without the override above.
        /// </summary>
        protected void NativeShow(Point screenLocation)
        {
            ComputeSize();
            base.Show(screenLocation);
        }

        protected override void OnOpening(CancelEventArgs e)
        {
            base.OnOpening(e);
            ComputeSize();
        }

        /// <summary>
        /// Measures the items and sizes the menu before it is first shown.
        /// </summary>
        public void ComputeInitialWidth(Graphics g)
        {
            ComputeSize(g);
        }

        /// <summary>
        /// Measures the items and sizes the menu again now, as for a menu about to open.
        /// </summary>
        public void EnforecComputeSize()
        {
            ComputeSize();
        }

        public void ComputeSize()
        {
            using (Graphics g = this.CreateGraphics())
            {
                ComputeSize(g);
            }
        }

        /// <summary>
        /// Width: the widest visible item but separators with its margins plus ExtraWidthValue, at least the
        /// minimum width; every item is then stretched to that width. Height: the items' heights
        /// with their margins. The menu's padding is added around both.
        /// </summary>
        protected virtual void ComputeSize(Graphics g)
        {
            int width = 0;
            int height = 0;

            foreach (ToolStripItem item in this.Items)
            {
                if (!item.Available)
                    continue;

                Size size;
                if (item is GenericMenuItem)
                    size = ((GenericMenuItem)item).CalculateSizeWithPaddingAndMargin(g);
                else
                    size = new Size(item is ToolStripSeparator ? 0 : item.Width + item.Margin.Horizontal, item.Height + item.Margin.Vertical);

                width = Math.Max(width, size.Width);
                height += size.Height;
            }

            width = Math.Max(width + ExtraWidthValue, _MinWidth);

            foreach (ToolStripItem item in this.Items)
            {
                item.Width = width - item.Margin.Horizontal;
            }

            this.Size = new Size(width + this.Padding.Horizontal, height + this.Padding.Vertical);
        }

        #endregion

        #region Renderer

        /// <summary>
        /// Fills the menu with its back colour and draws a one pixel border; the items paint
        /// themselves.
        /// </summary>
        private class FlatMenuRenderer : ToolStripRenderer
        {
            private FlatContextMenu _Menu;

            public FlatMenuRenderer(FlatContextMenu menu)
            {
                _Menu = menu;
            }

            protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
            {
                using (SolidBrush brush = new SolidBrush(_Menu.BackColor))
                {
                    e.Graphics.FillRectangle(brush, e.AffectedBounds);
                }
            }

            protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
            {
                using (Pen pen = new Pen(_Menu.BorderColor))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, e.ToolStrip.Width - 1, e.ToolStrip.Height - 1);
                }
            }
        }

        #endregion
    }
}
