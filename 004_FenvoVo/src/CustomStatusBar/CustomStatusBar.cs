/*
 * A panel that hosts status bar items and lays them out each time it paints. OnPaint hands the
 * work to DrawingUtils.paintMe, and DoPaintMe, the IPainter callback, runs the base paint and then
 * repositions the children. Left-gravity items are packed from x = 0 rightwards, right-gravity
 * items from the right edge leftwards, and center items are centered. Each packed item is followed
 * by a 10-pixel gap.
 */
using System.Windows.Forms;
using System.Drawing;
using ObtaRia;
using Common;

namespace FenvoVo.CustomStatusBar
{
    public partial class CustomStatusBar : Panel, IPainter
    {
        public bool IsRightToLeft
        {
            get { return this.RightToLeft == RightToLeft.Yes; }
        }


        /// <summary>
        /// These are shared static layout values; FlatStatusbarItem uses MenuItemSpaceBetween as
        /// its gap between image and text.
        /// </summary>
        public static float MenuItemHeight = 26;
        public static float MenuItemSpaceBetween = 5;
        public static float MenuItemSpacing = 5;

        int startX;
        int startXRight;


        public CustomStatusBar()
        {
           
            InitializeComponent();
            // ResizeRedraw makes the bar repaint, and so rerun the layout, whenever it is resized.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);

            TabStop = true;
            Width = 100;
            BackColor = Color.Black;
        }

        protected override void OnPaint(PaintEventArgs e)
        {     
                DrawingUtils.paintMe(this,e);        
        }

       
        public void DoPaintMe(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
          
            RepositionMenuItems(g);
        }

        /// <summary>
        /// Both cursors are reset on every pass, so the layout is rebuilt from scratch each paint.
        /// </summary>
        protected void RepositionMenuItems(Graphics g)
        {
            startX = 0;
            startXRight = Width;
            // The loop variable is typed IStatusBarItem, so every child control must implement
            // that interface or the cast throws.
            foreach (IStatusBarItem item in Controls)
            {
                Control c = item as Control;
                //no reason to reposition for invisible Items.
                if (c == null || !c.Visible)
                    continue;

                // The right cursor is moved by the control's width from before MeasureSize resets
                // it. Example: Width 300 with right items 50 and 40 wide gives x = 250, then 240 -
                // 40 = 200.
                if (item.Gravity == Gravity.Right)
                    startXRight = startXRight - c.Width;
  
                SizeF size = item.MeasureSize();
                c.Width = (int)size.Width;
                c.Height = this.Height;
                int x = startX;
                if (item.Gravity == Gravity.Right)
                    x = startXRight;
                else if (item.Gravity == Gravity.Center)
                    x = (int)(Width / 2d - c.Width / 2d);
                // The height was just set to the bar's height, so this y is always 0.
                c.Location = new Point(x, (int)(this.Height / 2d - c.Height / 2d));
                // Center items advance neither cursor, so they can overlap left or right items.
                if (item.Gravity == Gravity.Left)
                    startX += 10 + c.Width;
                else if (item.Gravity == Gravity.Right)
                    startXRight -= 10;

            }

        }

       
    }
}
