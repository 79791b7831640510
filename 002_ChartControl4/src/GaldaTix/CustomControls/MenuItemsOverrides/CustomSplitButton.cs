/*
 * Implements a split button whose main part repeats the last item chosen from its drop-down, with
 * a face drawn from state images for the pressed, focused and hovered states. Items come in
 * through a CustomDropDownItemsList exposed in place of the base DropDownItems. Each added item
 * reports through NewItemAdded, which hooks its Click to ItemClicked and may take its image as the
 * button's image. ItemClicked marks the clicked CustomToolStripItem selected, clears the others,
 * copies its image onto the button and stores it in lastImageSet, and OnClick replays that item
 * when the main part rather than the arrow is clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;

namespace ChartControl4.GaldaTix.CustomControls.MenuItemsOverrides
{
    public class CustomSplitButton:ToolStripSplitButton, IPainter
    {
        private bool _isMouseInside;
        /// <summary>
        /// True from a mouse press until the next release, click or paint; DoPaintMe clears it
        /// after drawing.
        /// </summary>
        private bool _isMouseuppressed;
        private  Rectangle _destImageRect;
        private Rectangle _srcImageRect;
        private Image _focusImg = null;
        private Image _mouseEnterImg = null;
        private Image _mouseDownImg = null;
        private int originalWidth;
        private CustomDropDownItemsList _menuitemslist;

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

        public Image MouseDownImage
        {
            get { return _mouseDownImg; }
            set { _mouseDownImg = value; }
        }

        private bool _menuItemFoucsed ;

        private bool MenuItemFoucsed
        {
            get { return _menuItemFoucsed; }
            set { _menuItemFoucsed = value; }
        }


        protected override void OnDropDownItemClicked(ToolStripItemClickedEventArgs e)
        {
            base.OnDropDownItemClicked(e);
        }

        public CustomSplitButton(ToolStrip owner) 
       {
          
           // The list receives the owner, an empty initial item array and this button, and its
           // ItemAdded event is how the button learns of new items.
           _menuitemslist = new CustomDropDownItemsList(owner, new ToolStripItem[0],this);
           _menuitemslist.ItemAdded += NewItemAdded;
            DropDown.DropShadowEnabled = false;
             BackColor = owner.BackColor;
           Owner =owner;
           originalWidth = Width;
           ImageScaling=ToolStripItemImageScaling.None;    
        }



        /// <summary>
        /// The drop-down item whose image the button currently shows. OnClick calls its
        /// PerformClick, so while it is null a click on the main part replays nothing.
        /// </summary>
        private ToolStripItem lastImageSet;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            _isMouseuppressed = false;


            // A click on the arrow part opens the drop-down instead, so only a click on the main
            // part replays the remembered item.
            if (!DropDownButtonPressed)
            {
                if (lastImageSet != null)
                {
                    lastImageSet.PerformClick();
                }
            }
 

        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _isMouseuppressed = true;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _isMouseuppressed = false;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            // Hover tint. OnMouseLeave restores the owner's back colour, and DoPaintMe clears to
            // BackColor, which is why the tint shows.
            BackColor =Color.FromArgb(250,250,250);
           _isMouseInside = true;
            originalWidth = (int)(Width - (Width / 3.0));
            
           
        
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            BackColor = Owner.BackColor;
            _isMouseInside = false;
            originalWidth = Width;
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
			DrawingUtils.paintMe(this, e);
        }
		
		public void DoPaintMe(PaintEventArgs e)
		{
            // State images are tried in priority order: pressed or drop-down open first, then
            // focused, then hovered. Each is stretched over the whole item, and base.OnPaint runs
            // afterward so the base drawing lands on top.
            e.Graphics.Clear(this.BackColor);;
                
        if (_isMouseuppressed || DropDownButtonPressed)
            {
                if (MouseDownImage != null)e.Graphics.DrawImage(MouseDownImage, new Rectangle(0, 0, Width, Height));
            }
            else if (_menuItemFoucsed && _focusImg != null)
            {
                    e.Graphics.DrawImage(FoucsImage,new Rectangle(0,0,Width,Height));
             
            }
            else if (_isMouseInside && MouseEnterImage != null)
            {
                 e.Graphics.DrawImage(MouseEnterImage,new Rectangle(0,0,Width,Height));
            }
            _isMouseuppressed = false;
            
            
            base.OnPaint(e);
            
		}

        /// <summary>
        /// Hides the base DropDownItems, so code typed against CustomSplitButton adds through the
        /// custom list, while code holding a ToolStripSplitButton reference still reaches the base
        /// collection.
        /// </summary>
        public new CustomDropDownItemsList DropDownItems
        { 
             get { return _menuitemslist;}
        }

        void NewItemAdded(object sender, ToolStripItem item)
        {
            // Only the first added item that has an image, arriving while the button has none,
            // sets the default. GetType().Equals matches CustomToolStripItem exactly, so
            // subclasses are not marked selected. Every item, with or without an image, gets the
            // click hook.
            if (Image == null && item.Image != null)
            {
                Image = item.Image;
                if(item.GetType().Equals(typeof(CustomToolStripItem)))
                {
                    ((CustomToolStripItem)item).Selected = true;
                }
                lastImageSet = item;
            }
            item.Click += ItemClicked;
        }

        void ItemClicked(object sender, EventArgs e)
        {
            // Walks base.DropDownItems rather than the custom list, selecting the sender and
            // deselecting the other exact CustomToolStripItem entries, so at most one is shown
            // selected.
            foreach (ToolStripItem ddi in base.DropDownItems)
            {
                if (ddi.GetType().Equals(typeof(CustomToolStripItem)))
                {
                    if (ddi.Equals(sender))
                    {
                        ((CustomToolStripItem)ddi).Selected = true;
                        Image = ddi.Image;
                        lastImageSet = ddi;
                    }
                    else
                    {
                        ((CustomToolStripItem)ddi).Selected = false;
                    }
                }
            }
        }



    }
}
