/*
 * Shows a themed, clickable box that displays the image of the selected ImagedComboItem and opens
 * a CustomImagedComboxDropDown below itself when clicked. Items are stored in the dropdown's Items
 * collection. Each item's Click is routed back to this control, which records the selection,
 * raises ItemSelected and repaints. Painting goes through DrawingUtils.paintMe with this control
 * as the IPainter. DoPaintMe draws the hover-dependent background, a rounded frame and the centred
 * image.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using FenvoVo.Menu.Controls.ImageCombo;
using ObtaRia;

namespace FenvoVo.CustomControls.CustomImagesCombo
{
    public class CustomImagesComboBox : UserControl, IPainter
    {
        /// <summary>
        /// Raised only from the item-click path, with this control as sender; assigning
        /// SelectedItem or SelectedIndex in code does not raise it.
        /// </summary>
        public delegate void ItemSelectedEventHandler(object sender, CustomImageComboItemBase selectedItem);

        private IContainer components = null;

        public event ItemSelectedEventHandler ItemSelected;

        /// <summary>
        /// Created once in the constructor from the theme's border colour and reused on every
        /// paint.
        /// </summary>
        private Pen framePen;

        /// <summary>
        /// True while the mouse is over the control; it makes DoPaintMe fill with HoverBackColor
        /// instead of BackColor.
        /// </summary>
        private bool hovered;

        private CustomImagedComboxDropDown dropdown;

        protected Color HoverBackColor { get; set; }

        private ImagedComboItem selectedItem;

        public ImagedComboItem SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Position of the selected item within dropdown.Items, or -1 when nothing is selected.
        /// Setting -1 clears the selection. Any other value looks up that position, and the as-cast
        /// leaves the selection null if the entry there is not an ImagedComboItem.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                if (selectedItem == null)
                    return -1;
                return dropdown.Items.IndexOf(selectedItem);
            }
            set
            {
                if (value == -1)
                {
                    selectedItem = null;
                    Invalidate();
                }
                else
                {
                    selectedItem = dropdown.Items[value] as ImagedComboItem;
                    Invalidate();
                }
            }
        }

        public CustomImagedComboxDropDown DropDown
        {
            get { return dropdown; }
        }

        /// <summary>
        /// Border, back and hover colours are read from ObtaRia.Main.CurrentTheme here, and the
        /// frame pen gets an arrow-anchor end cap.
        /// </summary>
        public CustomImagesComboBox()
        {
            Helpers.RequiredClasses.load();
            dropdown = new CustomImagedComboxDropDown();
            InitializeComponent();
            DoubleBuffered = true;
            framePen = new Pen(ObtaRia.Main.CurrentTheme.ComboBoxBorderColor, 1);
            framePen.EndCap = LineCap.ArrowAnchor;
            BackColor = ObtaRia.Main.CurrentTheme.ComboBoxBackColor;
            HoverBackColor = ObtaRia.Main.CurrentTheme.ComboBoxBackColorMouseHover;
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                        components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "CustomImagesComboBox";
            Size = new Size(61, 31);
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Only the first item added becomes the selection; later items leave it unchanged. Wiring
        /// Click to menu_SelectedItemChanged lets a choice made in the dropdown update this
        /// control.
        /// </summary>
        public void AddItem(ImagedComboItem item)
        {
            if (selectedItem == null)
            {
                selectedItem = item;
            }
            item.Click += menu_SelectedItemChanged;
            dropdown.Items.Add(item);
        }

        public void AddItems(ImagedComboItem[] items)
        {
            foreach (var item in items)
            {
                AddItem(item);
            }
        }

        /// <summary>
        /// Any movement over the control counts as hover. A repaint is requested only on the change
        /// from not hovered to hovered, so continued movement does not redraw every time.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            bool newHover = true;
            if (hovered != newHover)
            {
                hovered = newHover;
                Invalidate();
            }
            hovered = newHover;
        }

        /// <summary>
        /// Clearing hover and repainting brings back the normal BackColor.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hovered = false;
            Invalidate();
        }

        /// <summary>
        /// Matches the dropdown's width to this control and opens it 5 pixels below the bottom
        /// edge, converted to screen coordinates.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            dropdown.Width = Width;
            dropdown.Show(PointToScreen(new Point(0, Height + 5)));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawingUtils.paintMe(this, e);
        }

        /// <summary>
        /// When no item is selected nothing is drawn, not even the background or frame.
        /// SmoothingMode is switched to HighQuality and restored in finally, so the caller's
        /// Graphics keeps its previous mode even if drawing throws.
        /// </summary>
        public void DoPaintMe(PaintEventArgs e)
        {
            if (selectedItem == null)
                return;

            var prevMode = e.Graphics.SmoothingMode;
            try
            {
                e.Graphics.SmoothingMode = SmoothingMode.HighQuality;

                if (hovered)
                {
                    using (var brs = new SolidBrush(HoverBackColor))
                        e.Graphics.FillRectangle(brs, 0, 0, Width, Height);
                }
                else
                {
                    using (var brs = new SolidBrush(BackColor))
                        e.Graphics.FillRectangle(brs, 0, 0, Width, Height);
                }


                // Width - 1 and Height - 1 keep the 1-pixel frame's right and bottom edges inside
                // the client area.
                using (var frame = DrawingUtils.RoundedRectangle(new Rectangle(0, 0, Width - 1, Height - 1), 3, 0))
                {
                    e.Graphics.DrawPath(framePen, frame);
                }

                var currItem = selectedItem;
                // Integer division centres the image; for example, a 61-wide control and a 16-wide
                // image give x = 30 - 8 = 22. The image is drawn at its own size, and anything
                // outside the rectangle is cut off.
                e.Graphics.DrawImageUnscaledAndClipped(currItem.Image, new Rectangle(new Point(Width/2 - currItem.Image.Width/2, Height/2 - currItem.Image.Height/2),
                                                                                     new Size(currItem.Image.Width, currItem.Image.Height)));
            }
            finally
            {
                e.Graphics.SmoothingMode = prevMode;
            }
        }

        private void menu_SelectedItemChanged(object sender, EventArgs e)
        {
            // sender is the clicked item; a sender that is not an ImagedComboItem leaves the
            // selection null.
            selectedItem = sender as ImagedComboItem;
            if (ItemSelected != null)
                ItemSelected(this, selectedItem);
            Invalidate();
        }
    }
}
