/*
 * Shows a drop-down menu item's selection state through its back colour. Selected switches
 * BackColor between SelectionColor and white, hovering tints it only while the item is unselected,
 * and DoPaintMe fills the whole item with BackColor before the base drawing. A click marks this
 * item selected but does not clear its siblings; CustomSplitButton.ItemClicked does that for the
 * items in its list.
 */
using System.Drawing;
using System.Windows.Forms;
using Common;

namespace ChartControl4.GaldaTix.CustomControls.MenuItemsOverrides
{
    public class CustomToolStripItem:ToolStripMenuItem, IPainter
    {
        public CustomToolStripItem()
        {
            BackColor = Color.White;
        }


        private bool _isSelected;
        private Color _selectionColor;

        private Rectangle _destImageRect;
        private Rectangle _srcImageRect;

        /// <summary>
        /// If never assigned, this is Color.Empty, the default value of the struct.
        /// </summary>
        public Color SelectionColor
        {
            get { return _selectionColor; }
            set { _selectionColor = value; }
        }

        public Rectangle DestImageRect
        {
            get { return _destImageRect; }
            set { _destImageRect = value; }
        }

        public Rectangle SrcImageRect
        {
            get { return _srcImageRect; }
            set { _srcImageRect = value; }
        }

        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);
            Selected = true;
        }


        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);
            // Hover and leave colours are skipped for a selected item so that its selection colour
            // is not overwritten.
            if (!Selected)
                BackColor = Color.FromArgb(220, 230, 220);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            if (!Selected)
                BackColor = Color.White;

        }


        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
			DrawingUtils.paintMe(this, e);
        }
		
		public void DoPaintMe(System.Windows.Forms.PaintEventArgs e)
		{
            using (var bgBrush = new SolidBrush(BackColor))
            {
                e.Graphics.FillRectangle(bgBrush, new Rectangle(0, 0, Width, Height));
            }
            base.OnPaint(e);
		}
    

        public bool Selected
        {
            get { return _isSelected; }
            set {
                _isSelected = value;
                // Any hover tint is replaced here, so deselecting always returns the item to white
                // and selecting always shows SelectionColor.
                if (value)
                    BackColor = SelectionColor;
                else
                    BackColor = Color.White;
            }
        }

    }
}
