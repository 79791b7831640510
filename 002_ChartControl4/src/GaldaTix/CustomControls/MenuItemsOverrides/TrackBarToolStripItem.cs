/*
 * Implements a four-level vertical slider drawn as a background image plus a handle image placed
 * at one of four fixed heights. Value is the 1-based level index. Clicking near a level selects it
 * and raises ValueChanged, while pressing on the handle starts a drag that OnMouseMove follows
 * until OnMouseUp ends it. DoPaintMe sets the level heights, so mouse presses are ignored until
 * the item has been painted with a handle image.
 */
using System.Windows.Forms;
using System.Drawing;
using System;
using Common;

namespace ChartControl4.GaldaTix.CustomControls.MenuItemsOverrides
{
    public class TrackBarToolStripItem:ToolStripButton, IPainter
    {
        /// <summary>
        /// This event is fired when the value changes
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Press point on the handle. A non-empty value marks an active drag, and OnMouseUp resets
        /// it.
        /// </summary>
        private Point _lastPoint;
        private int[] _levelArray;
        private Image _handleImage;
        private int _selectedIndex=1;
        private Point _location;

        public Image HandleImage
        {
            get { return _handleImage; }
            set { _handleImage = value; }
        }

        /// <summary>
        /// 1-based level index, which DoPaintMe reduces to 4 when it is larger. Setting Value
        /// repaints but does not raise ValueChanged.
        /// </summary>
        public int Value
        {
            get { return _selectedIndex; }
            set
            {
                _selectedIndex = value;
                Invalidate();
            }
        }

        public TrackBarToolStripItem()
        {
         
            _lastPoint = Point.Empty;
            _location =Point.Empty;
            _selectedIndex = 1;
        }

        private void UpdateLocations()
        {
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (HandleImage == null || _levelArray == null) return;

            Rectangle rect = new Rectangle(_location,HandleImage.Size);        
            // A press on the handle only begins a drag and keeps the current value.
            if (rect.Contains(e.Location))
            {
                _lastPoint = e.Location;
                return;
            }

            // Otherwise the first level within 15 pixels of the pointer's Y wins. For Y 40 the
            // distances are 42, 12, 20 and 48, so Value becomes 2; a press farther than 15 pixels
            // from every level changes nothing.
            for(int i=0;i<=_levelArray.Length-1;i++)
            {
                if(Math.Abs(e.Y-_levelArray[i])>=0 && Math.Abs(e.Y-_levelArray[i])<=15)
                {
                    _selectedIndex = i+1;
                    if (ValueChanged != null) ValueChanged(this, new EventArgs());
                    break;
                }
               
            }

            Invalidate();
        }
        

        protected override void OnMouseMove(MouseEventArgs mea)
        {
            base.OnMouseMove(mea);

            if (HandleImage == null)  return;

            if (_lastPoint.IsEmpty ==false && mea.Button==MouseButtons.Left)
            {
                for(int i=0;i<=_levelArray.Length-1;i++)
                {
                    // While dragging, a level is taken only at a distance of 11 or 12 pixels, and
                    // only if it differs from the current one. For example, Y 72 is 12 from 60,
                    // giving Value 3.
                    if(Math.Abs(mea.Y-_levelArray[i])>10 && Math.Abs(mea.Y-_levelArray[i])<13 && _selectedIndex != i + 1)
                    {
                        _selectedIndex = i+1;
                        if (ValueChanged != null) ValueChanged(this, new EventArgs());
                        break;
                    }
                }

                Invalidate();
            }     
            
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _lastPoint = Point.Empty;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
			DrawingUtils.paintMe(this, e);
        }
		
		public void DoPaintMe(PaintEventArgs e)
		{
            if (Image != null)
            {
               // The background image is centred horizontally at the top and clipped to its own
               // size; Width 30 and a 20-pixel image give x 5.
               e.Graphics.DrawImageUnscaledAndClipped(Image,new Rectangle((int)((Width/2.0) - (Image.Width/2.0)),0,Image.Width,Image.Height) );
            }

            if (_handleImage != null)
            {
                // Top edge of the handle for each of the four levels. The handle is centred
                // horizontally, so Width 30 and a 10-pixel handle give x 10.
                _levelArray = new int[] { -2, 28, 60,88 };
               if(_selectedIndex>_levelArray.Length)
                  _selectedIndex=4;

                  _location = new Point((Width/2)-_handleImage.Width/2 , _levelArray[_selectedIndex - 1]);
                e.Graphics.DrawImageUnscaled(_handleImage, _location);
            }

		}
    }
}
