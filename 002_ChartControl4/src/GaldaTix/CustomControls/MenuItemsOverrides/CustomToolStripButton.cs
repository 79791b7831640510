/*
 * Shows a tool-strip button with a hover image and a focus image. While the pointer is over it,
 * OnMouseEnter swaps Image for MouseEnterImage and OnMouseLeave restores the saved image. When
 * Selected is true, DoPaintMe stretches the focus image over the whole item before the base
 * drawing runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;

namespace ChartControl4.GaldaTix.CustomControls.MenuItemsOverrides
{

    public class CustomToolStripButton : ToolStripButton, IPainter
    {

        
        bool _isSelected = false;
        private Image _prevImg;
        private bool _isMouseInside;
        private Rectangle _destImageRect;
        private Rectangle _srcImageRect;
        private Image _focusImg = null;
        private Image _mouseEnterImg = null;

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

        public Image FoucsImage
        {
            get { return _focusImg; }
            set { _focusImg = value; }
        }

        public Image MouseEnterImage
        {
            get { return _mouseEnterImg; }
            set { _mouseEnterImg = value; }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
           // Both enter and leave return early when no hover image is set, so the saved image is
           // only put back after a matching save.
           if (MouseEnterImage == null) return;
            _prevImg = Image;
            Image = MouseEnterImage;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            if (MouseEnterImage == null) return;
            Image = _prevImg;

            Invalidate();
        }


        protected override void OnPaint(PaintEventArgs e)
        {
			DrawingUtils.paintMe(this, e);
        }
		
		public void DoPaintMe(PaintEventArgs e)
		{
        // The focus image takes priority over the hover image, and the base paint follows so the
        // standard content is drawn over the chosen background.
        if (_focusImg != null && _isSelected)
            {
               e.Graphics.DrawImage(FoucsImage,new Rectangle(0,0,Width,Height));
            }
            else if (_isMouseInside && MouseEnterImage != null)
            {
                
                e.Graphics.DrawImage(MouseEnterImage,new Rectangle(0,0,Width,Height));
            }

			base.OnPaint(e);
		}

        /// <summary>
        /// Setting Selected repaints, so the focus image appears or disappears at once.
        /// </summary>
        public bool Selected
        {
            get { return _isSelected; }
            set { _isSelected = value;
            Invalidate();
            }
        }
    }
}
