using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using ObtaRia;

namespace FenvoVo.Menu.FlatMenu
{
    /// <summary>
    /// The flat menu bar: a MenuStrip filled with the theme's menu colour, with a line in the
    /// border colour under it; its FlatMenuItems paint themselves and open their sub-items below.
    /// </summary>
    public class FlatMenu : MenuStrip, IPainter
    {
        #region Declaration

        private Color _BorderColor;
        private bool _UseCalcualtedWidth;
        private Size _CalculatedSize;
        private Image _L_OverflowIcon;
        private Image _R_OverflowIcon;

        #endregion

        #region Constructor

        public FlatMenu()
        {
            _BorderColor = Main.CurrentTheme.Menu_BorderColor;
            this.BackColor = Main.CurrentTheme.Menu_BackColor;
            this.Padding = new Padding(0);
            this.GripStyle = ToolStripGripStyle.Hidden;
            this.RenderMode = ToolStripRenderMode.System;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        #endregion

        #region Properties

        public ToolStripItemCollection MenuItems
        {
            get { return this.Items; }
        }

        public Color BorderColor
        {
            get { return _BorderColor; }
            set { _BorderColor = value; }
        }

        /// <summary>
        /// When set, the menu takes the width its items need (see MeasureSize); when cleared, its
        /// owner sets the width.
        /// </summary>
        public bool UseCalcualtedWidth
        {
            get { return _UseCalcualtedWidth; }
            set
            {
                _UseCalcualtedWidth = value;
                if (value)
                {
                    MeasureSize();
                }
            }
        }

        /// <summary>
        /// Image of the overflow button while the menu runs right to left.
        /// </summary>
        public Image L_OverflowIcon
        {
            get { return _L_OverflowIcon; }
            set
            {
                _L_OverflowIcon = value;
                UpdateOverflowIcon();
            }
        }

        /// <summary>
        /// Image of the overflow button while the menu runs left to right.
        /// </summary>
        public Image R_OverflowIcon
        {
            get { return _R_OverflowIcon; }
            set
            {
                _R_OverflowIcon = value;
                UpdateOverflowIcon();
            }
        }

        #endregion

        #region Methods

        public FlatMenuStripSeparator AddSeparator()
        {
            FlatMenuStripSeparator separator = new FlatMenuStripSeparator();
            this.Items.Add(separator);
            return separator;
        }

        private void UpdateOverflowIcon()
        {
            this.OverflowButton.Image = this.RightToLeft == RightToLeft.Yes ? _L_OverflowIcon : _R_OverflowIcon;
        }

        protected override void OnRightToLeftChanged(System.EventArgs e)
        {
            base.OnRightToLeftChanged(e);
            UpdateOverflowIcon();
        }


        /// <summary>
        /// The size the visible items need side by side, padding and margins included; applied as
        /// the menu's width while UseCalcualtedWidth is set.
        /// </summary>
        public Size MeasureSize()
        {
            int width = this.Padding.Horizontal;
            int height = 0;
            foreach (ToolStripItem item in this.Items)
            {
                if (!item.Available)
                {
                    continue;
                }
                Size itemSize = item.GetPreferredSize(Size.Empty);
                width += itemSize.Width + item.Margin.Horizontal;
                height = System.Math.Max(height, itemSize.Height + item.Margin.Vertical);
            }
            _CalculatedSize = new Size(width, System.Math.Max(height + this.Padding.Vertical, this.Height));
            if (_UseCalcualtedWidth && this.Width != _CalculatedSize.Width)
            {
                this.Width = _CalculatedSize.Width;
            }
            return _CalculatedSize;
        }

        /// <summary>
        /// A menu of a transparent colour shows its parent beneath it, as Windows Forms paints such
        /// a control (the main window sets its menu transparent over its title bar); Mono's
        /// ToolStrip does not, and the fill of a transparent colour left the menu black.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (this.BackColor.A < 255 && this.Parent != null)
            {
                GraphicsState state = e.Graphics.Save();
                e.Graphics.TranslateTransform(-this.Left, -this.Top);
                PaintEventArgs parentArgs = new PaintEventArgs(e.Graphics, new Rectangle(e.ClipRectangle.X + this.Left, e.ClipRectangle.Y + this.Top, e.ClipRectangle.Width, e.ClipRectangle.Height));
                InvokePaintBackground(this.Parent, parentArgs);
                InvokePaint(this.Parent, parentArgs);
                e.Graphics.Restore(state);
            }
            DoPaintMe(e);
        }

        public virtual void DoPaintMe(PaintEventArgs e)
        {
            using (SolidBrush brush = new SolidBrush(this.BackColor))
            {
                e.Graphics.FillRectangle(brush, this.ClientRectangle);
            }

            using (Pen pen = new Pen(_BorderColor))
            {
                e.Graphics.DrawLine(pen, 0, this.Height - 1, this.Width, this.Height - 1);
            }
        }

        #endregion
    }
}
