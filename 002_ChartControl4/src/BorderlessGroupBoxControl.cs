using System.Drawing;
using System.Windows.Forms;
using Common;
using ObtaRia;

namespace ChartControl4
{
    /// <summary>
    /// This class inherits from System.Windows.Forms.Panel and disables the painting of panel's border. 
    /// In order to have the same look as the GroupBox it draw the text identifies the panel. 
    /// </summary>
    public class BorderlessGroupBoxControl : Panel
    {
        #region private vars

        private bool _mirrored = false;
        private bool _nonResizableFont = false;

        #endregion

        #region public properties

        /// <summary>
        /// This flag determines whether the control should load Left-To-Right or Right-To-Left.
        /// </summary>
        public bool Mirrored
        {
            get
            {
                return _mirrored;
            }
            set
            {
                // Skipping equal values avoids raising RightToLeftChanged when nothing changed.
                if (_mirrored.Equals(value))
                {
                    return;
                }
                _mirrored = value;
                // Raising RightToLeftChanged makes the control pick up the new CreateParams, so
                // the mirroring style bits are applied.
                this.OnRightToLeftChanged(System.EventArgs.Empty);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (this._nonResizableFont)
            {
                // Replaces the font on every background paint while the flag is set, so text size
                // ignores font scaling.
                this.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
            }
            SizeF sizef = TextUtils.MeasureString(e.Graphics, this.Text, this.Font);
            // draw text at top left corner
            using (SolidBrush brush = new SolidBrush(this.ForeColor))
            {
                TextUtils.DrawString(e.Graphics,
                    this.Text,
                    this.Font, 
                    brush,
                    DrawingUtils.rtl(Mirrored, new Rectangle(5, 5, (int)sizef.Width, (int)sizef.Height), ClientRectangle).Location,
                    false);
            }
        }

        /// <summary>
        /// Specifies mirroring applied to the panel
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = null;
                cp = new CreateParams();


                cp = base.CreateParams;
                // Mirroring is left off in the designer so the form designer lays out the control
                // normally.
                if (this.Mirrored && !this.DesignMode)
                {
                    cp.ExStyle |= 0x400000;	// WS_EX_LAYOUTRTL
                    cp.ExStyle |= 0x100000;	// WS_EX_NOINHERITLAYOUT (needed to avoid mirroring children controls)
                }
                return cp;
            }
        }

        public bool NonResizableFont
        {
            get { return _nonResizableFont; }
            set { _nonResizableFont = value; }
        }


        #endregion

    }
}
