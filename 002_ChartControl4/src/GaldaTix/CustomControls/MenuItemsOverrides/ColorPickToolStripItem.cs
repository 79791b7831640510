/*
 * Draws a tool-strip split button with one colour swatch, or two overlapping swatches in
 * multi-colour mode, and lets the user pick each colour from a ColorMenuStripItem hosted in its
 * drop-down. A mouse press on a swatch records in ColorKey which colour is being edited, loads the
 * hosted picker with that colour and opens the drop-down. The picker's ColorSelected event then
 * reaches MenuColorSelected, which stores the colour in the matching field, raises Color1Changed
 * or Color2Changed and repaints. DoPaintMe computes the hit rectangles rect1 and rect2, so the
 * hit-test in OnMouseDown only works once the item has been painted.
 */
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using Common;
using System;

namespace ChartControl4.GaldaTix.CustomControls.MenuItemsOverrides
{
    public class ColorPickToolStripItem:ToolStripSplitButton, IPainter
    {
        /// <summary>
        /// This event is fired when a color is selected. It provides the selected color
        /// </summary>
        /// <param name="sender">object sending the event</param>
        /// <param name="color">the color that was selected</param>
        #pragma warning disable 1591
        public delegate void ColorSelectedEventHandler(object sender, Color color);
        #pragma warning restore 1591

        /// <summary>
        /// Backing delegates for Color1Changed and Color2Changed. The public events only add and
        /// remove handlers here, and MenuColorSelected is the one place that invokes them, passing
        /// this item as sender.
        /// </summary>
        private event ColorSelectedEventHandler mOnColorSelected;

		private event ColorSelectedEventHandler mOnColorSelected2;

        private Color _color;
        public event ColorSelectedEventHandler Color1Changed
        {
            add { this.mOnColorSelected += value; }
            remove { this.mOnColorSelected -= value; }
        }


        private Color _color2; 
        public event ColorSelectedEventHandler Color2Changed
        {
            add { this.mOnColorSelected2 += value; }
            remove { this.mOnColorSelected2 -= value; }
        }



        public Color Color
        {
            get { return _color; }
            set
            {
                _color = value;
                Invalidate();
            }
        }
         public Color Color2
        {
            get { return _color2; }
            set
            {
                _color2 = value;
            }
        }

        /// <summary>
        /// The constructor overwrites this initializer, and its parameter defaults to false, so a
        /// parameterless construction gives single-colour mode.
        /// </summary>
        private bool _multicolor = true;
        public bool MultiColor
        {
            get { return _multicolor; }
            set{ _multicolor = value;}
        }

        /// <summary>
        /// Hit areas for the first and second swatch, filled in by DoPaintMe. They start as
        /// Rectangle.Empty, whose Contains is false for every point, so a press before the first
        /// paint opens nothing.
        /// </summary>
        private Rectangle rect1;
        private Rectangle rect2;


        private ColorMenuStripItem cms=new ColorMenuStripItem();

        /// <summary>
        /// Which colour the open drop-down edits: 1 means Color, and MenuColorSelected treats any
        /// other value as Color2.
        /// </summary>
        private int ColorKey = 1;

        public ColorPickToolStripItem(bool multi=false)
        {
            // AutoSize is turned off so the fixed 100 by 100 size set below is kept, since the
            // swatch geometry is derived from Width and Height.
            AutoSize = false;
            MultiColor = multi;
            rect1 = Rectangle.Empty;
            rect2 = Rectangle.Empty;
            _color = Color.FromArgb(142, 131, 64);
            _color2 = Color.FromArgb(40, 149, 204);
         
            Width = 100;
			Height =100;
			
			// The picker is wrapped in a ToolStripControlHost so it can sit in the drop-down. Zero
			// host margin and zero drop-down padding let it fill the drop-down edge to edge.
			cms.ColorSelected+=new ColorMenuStripItem.ColorSelectedEventHandler(MenuColorSelected);
			ToolStripControlHost colorStripItemList= new ToolStripControlHost(cms);
			colorStripItemList.Margin =new  System.Windows.Forms.Padding(0);
			DropDown.Padding = new  System.Windows.Forms.Padding(0);
			DropDownItems.Add(colorStripItemList);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // rect1 is tested first, so in multi-colour mode a press where the squares overlap
            // edits the first colour, which matches the first swatch being drawn on top.
            if(rect1.Contains(e.Location))
            {
                ColorKey = 1;
                cms.Color = Color;
                ShowDropDown();
            }
            else if(rect2.Contains(e.Location))
            {
               
                ColorKey = 2;
                cms.Color = Color2; 
                ShowDropDown();
             }
     
        }
  
		protected override void OnPaint(PaintEventArgs e)
		{
			Common.DrawingUtils.paintMe(this, e);
		}
		
    	public void DoPaintMe(PaintEventArgs e)
    	{
    			    
    		if (MultiColor)
            {
                // Worked example for 100 by 100: the offset is 33 and each square is 75 wide and
                // tall, so rect1 is (0,0,75,75) and rect2 is (33,33,75,75), overlapping from 33 to
                // 75 on both axes.
                int oneThirdofWidth = (int) (Width/3.0);
                int oneThirdofHeight = (int) (Height/3.0);


                int newOneThirdofWidth = (int) (Width - (Width/4.0));
                int newOneThirdofHeight = (int) (Height - (Height/4.0));

                rect1 = new Rectangle(0, 0, newOneThirdofWidth, newOneThirdofHeight);
                rect2 = new Rectangle(oneThirdofWidth, oneThirdofHeight, newOneThirdofWidth, newOneThirdofHeight);


                // The second swatch is drawn first so the first swatch paints over the overlap.
                // Each swatch is a white square with a light-grey outline one pixel inside its
                // edge and the colour inset by 2 pixels, which leaves a thin white band; for rect1
                // the colour fills (2,2,71,71).
                using (Brush bgBrush = new SolidBrush(Color.White))
                {
                    e.Graphics.FillRectangle(bgBrush, rect2);
                }
                using (var blackpen = new Pen(Color.FromArgb(202, 202, 202)))
                {
                    e.Graphics.DrawRectangle(blackpen, new Rectangle(oneThirdofWidth, oneThirdofHeight, newOneThirdofWidth-1, newOneThirdofHeight-1));
                }


                using (var br = new SolidBrush(_color2))
                {
                    e.Graphics.FillRectangle(br,
                                             new RectangleF(oneThirdofWidth + 2, oneThirdofHeight + 2, newOneThirdofWidth - 4,
                                                            newOneThirdofHeight - 4));
                }


                using (Brush bgBrush = new SolidBrush(Color.White))
                {
                    e.Graphics.FillRectangle(bgBrush, rect1);
                }

                using (var blackpen = new Pen(Color.FromArgb(202, 202, 202)))
                {
                    e.Graphics.DrawRectangle(blackpen, new Rectangle(0, 0, newOneThirdofWidth-1, newOneThirdofHeight-1));
                }


                using (var br = new SolidBrush(_color))
                {
                    e.Graphics.FillRectangle(br, new RectangleF(2, 2, newOneThirdofWidth - 4, newOneThirdofHeight - 4));
                }
            }
            else
            {
                // Single-colour mode: the whole item is one hit area and one swatch, built from
                // the same white, outline and inset-colour layers.
                rect1 = new Rectangle(0, 0,Width, Height);

                using (Brush bgBrush = new SolidBrush(Color.White))
                {
                    e.Graphics.FillRectangle(bgBrush, new Rectangle(0, 0, Width, Height));
                }

                using (var blackpen = new Pen(Color.FromArgb(202, 202, 202)))
                {
                    e.Graphics.DrawRectangle(blackpen, new Rectangle(0, 0, Width - 1, Height - 1));
                }


                using(var br = new SolidBrush(_color))
                {
                e.Graphics.FillRectangle(br, new RectangleF(2, 2, Width - 4, Height - 4));
                }

            }
    		
    	}
		
		
        /// <summary>
        /// This function raises the Color Selected event
        /// </summary>
        /// <param name="sender">object that sent the event</param>
		/// <param name="color">the color that was selected</param>
		private void MenuColorSelected(object sender, Color color)
        {
            // The fields are written directly rather than through the properties, and the one
            // Invalidate at the end repaints for either branch. Each handler is invoked only when
            // at least one subscriber exists.
            if (ColorKey == 1)
            {
                _color = color;
                if (mOnColorSelected != null)
                {
                    mOnColorSelected(this, _color);
                }
    
            }
            else
            {
                _color2 = color;
                if (mOnColorSelected2 != null)
                {
                    mOnColorSelected2(this, _color2);
                }
 

            }

            Invalidate();

        }
		
		


    }
}
