/*
 * A picture box that can sit in the custom status bar by implementing IStatusBarItem: it reports
 * its current Size as its measured size. Its image is the PictureBox image itself, and its font is
 * taken from the current theme's small font when it is constructed.
 */
using Common;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using ObtaRia;



namespace FenvoVo.CustomStatusBar
{
    public class AnimatedImageItem : PictureBox, IStatusBarItem
    {
         #region Form Designer Generated Codes
        private System.ComponentModel.Container components = null;
                    
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                    if (components != null)
                        components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }


        #endregion



        #region IStatusBarItem Members

        private Gravity gravity ;
      

        public Gravity Gravity
        {
            get { return gravity; }
            set { gravity = value; }
        }

        protected string _ItemText;
        public string ItemText
        {
            get { return _ItemText; }
            set { _ItemText = value; Invalidate(); }
        }

        protected Font _ItemFont;

        public Font ItemFont
        {
            get { return _ItemFont; }
            set { _ItemFont = value; }
        }

        protected Image _ItemImage;
        public Image ItemImage
        {
            // The getter and setter forward to PictureBox.Image, so setting this replaces the
            // displayed image directly.
            get { return Image; }
            set { Image = value; Invalidate(); }
        }


        /// <summary>
        /// The result is the current Size, so CustomStatusBar's layout pass assigns the same width
        /// back and only stretches the height to the bar's height.
        /// </summary>
        SizeF IStatusBarItem.MeasureSize()
        {
            return Size; 
        }

        #endregion

        public AnimatedImageItem()
        {
            _ItemText = "";
            _ItemFont = Main.CurrentTheme.SmallFont.NonResizableFont;
        }       
    }
}
