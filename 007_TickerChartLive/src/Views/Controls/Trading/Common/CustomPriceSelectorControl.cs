/*
 * Combines an editable price box (a CustomNumericUpDown child) with a drawn arrow button and a
 * popup list of prices. The list is a ComboDropDown hosted in a ToolStripDropDown through a
 * ToolStripControlHost. A click on the control's own surface toggles the popup through
 * ShowHideDropDown, and choosing an item parses its value back into the price box. _forceClosing
 * coordinates the popup's own auto-close with the closes made by this class, and painting goes
 * through DrawingUtils.paintMe with this control as the IPainter, where DoPaintMe draws the frame,
 * separator and arrow.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using FenvoVo;
using FenvoVo.CustomControls;
using Theme = ObtaRia;
using FontMapper = Common.FontMapper;
using NumberFormatter = Common.FormattingValuesUtilsForLive;

namespace TickerChartLive.Views.Controls.Trading.Common
{
    public class CustomPriceSelectorControl : UserControl, IPainter
    {
        /// <summary>
        /// Theme colors read once in the constructor and used by DoPaintMe and DrawArrowDown.
        /// </summary>
        private Color _borderColor;
        private Color _backColor;
        private Color _arrowColor;
        private FontMapper _defaultFont;
        private bool _usedNonResizableFont;
        private Font _userDefinedFont;

        /// <summary>
        /// Holds the edited price: range 0 to decimal.MaxValue, step 0.01, two decimal places.
        /// </summary>
        public CustomNumericUpDown numPriceSelector;
        private ComboDropDown _dropDown;
        private ToolStripDropDown _cm;
        /// <summary>
        /// Set true just before each close made by this class so the Closing handler lets it
        /// through. ShowHideDropDown resets it to false first.
        /// </summary>
        private bool _forceClosing;
        private IContainer components = null;


        /// <summary>
        /// An optional font goes only to the list items; the price box uses the control's Font. The
        /// initial price box size is based on the default size, and OnSizeChanged later replaces it
        /// with the 1 px inset layout.
        /// </summary>
        public CustomPriceSelectorControl(Font userDefinedFont = null)
        {
            _borderColor = Theme.Main.CurrentTheme.ComboBoxBorderColor;
            _backColor = Theme.Main.CurrentTheme.ComboBoxBackColor;
            _arrowColor = Theme.Main.CurrentTheme.ComboBoxArrowColor;
            _defaultFont = Theme.Main.CurrentTheme.SmallFont;
            InitializeComponent();

            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;

            numPriceSelector = new CustomNumericUpDown();

            _dropDown = new ComboDropDown();
            _dropDown.ItemKeyDown += _dropDown_ItemKeyDown;
            if (userDefinedFont != null)
            {
                _userDefinedFont = userDefinedFont;
                _dropDown.Items.UserDefinedFont = userDefinedFont;
            }
            numPriceSelector.BackColor = Color.Transparent;
            numPriceSelector.Location = new Point(5, 5);
            numPriceSelector.Size = new Size(Width - 15, Height - 10);
            numPriceSelector.MaxValue = decimal.MaxValue;
            numPriceSelector.MinValue = 0;
            numPriceSelector.Step = 0.01M;
            numPriceSelector.Font = Font;
            numPriceSelector.DecimalPlaces = 2;
            numPriceSelector.ShowBorder = false;
            numPriceSelector.GotFocus += NumPriceSelectorOnGotFocus;

            // With AutoSize off and no padding, the popup's size is set explicitly to the list's
            // size in ShowHideDropDown.
            _cm = new ToolStripDropDown();
            _cm.Closing += this.Closing;
            //prepare ToolStripDropDown
            _cm.AutoSize = false;
            _cm.Padding = Padding.Empty;
            _cm.Margin = Padding.Empty;

            _dropDown.Width = Width;
            _cm.BackColor = Theme.Main.CurrentTheme.ComboBoxBackColor;
            _dropDown.BorderColor = _borderColor;
            ToolStripControlHost tsh = new ToolStripControlHost(_dropDown);
            tsh.Anchor = AnchorStyles.None;
            tsh.AutoSize = false;
            tsh.Size = _dropDown.Size;
            tsh.Margin = Padding.Empty;
            tsh.Padding = Padding.Empty;
            _cm.Items.Add(tsh);

            AutoSize = false;

            _dropDown.ItemSelected += OnDropDownItemSelected;
            GotFocus += numPrice_GotFocus;
            Controls.Add(numPriceSelector);
        }

        /// <summary>
        /// Focus moving into the price box closes an open popup. The force flag stops Closing from
        /// cancelling this even when the pointer is over the control.
        /// </summary>
        private void NumPriceSelectorOnGotFocus(Object sender, EventArgs eventArgs)
        {
            if (_cm.Visible)
            {
                _forceClosing = true;
                _cm.Close();
            }
        }


        /// <summary>
        /// Reports the price box's focus, since numPrice_GotFocus passes this control's focus to
        /// it.
        /// </summary>
        public override bool Focused
        {
            get { return numPriceSelector.Focused; }
        }

        /// <summary>
        /// Setting true calls the toggle, so it closes an open popup but opens a closed one that
        /// has items. Setting false does nothing.
        /// </summary>
        public bool DropDownMenuNeedClosing { set {if (value)ShowHideDropDown();} }

        private void numPrice_GotFocus(Object sender, EventArgs e)
        {
            numPriceSelector.Focus();
        }
        
        protected override void OnPaint(PaintEventArgs e)
        {
            DrawingUtils.paintMe(this, e);
        }

        /// <summary>
        /// Hides the base Font so the price box font changes with it.
        /// </summary>
        public new Font Font
        {
            get { return base.Font; }
            set
            {
                base.Font = value;
                numPriceSelector.Font = value;
            }
        }

        private Font selectedFont
        {
            // A user-defined font wins. Otherwise the theme small font is used, in its
            // non-resizable form when NonResizableFont was set true.
            get { return _userDefinedFont ?? (_usedNonResizableFont ? _defaultFont.NonResizableFont : _defaultFont.Font); }
        }

        public bool NonResizableFont
        {
            set
            {
                _usedNonResizableFont = value;
                _dropDown.NonResizableFont = value;
            }
        }

        /// <summary>
        /// The frame uses width and height minus 1 so its 1 px border stays inside the client area.
        /// The 17 px button sits at the right edge, or at the left in right-to-left mode, with the
        /// separator on its inner edge. At width 100 the button covers 83–100 with the separator at
        /// 84; in RTL it covers 0–17 with the separator at 16.
        /// </summary>
        public void DoPaintMe(PaintEventArgs e)
        {
            base.OnPaint(e);

            int x = 0, y = 0;

            using (GraphicsPath path = DrawingUtils.RoundedRectangle(new Rectangle(x, y, ClientRectangle.Width - 1, ClientRectangle.Height - 1), 3, 0))
            using (SolidBrush brush = new SolidBrush(_backColor))
            {
                e.Graphics.FillPath(brush, path);
                using (Pen p = new Pen(_borderColor))
                    e.Graphics.DrawPath(p, path);
            }

            int lastButtonX = Width - 17;
            if (RightToLeft == RightToLeft.Yes) lastButtonX = 0;

            Rectangle btnArea = new Rectangle(lastButtonX, 0, 17, Height);

            int vSeparatorX = btnArea.X + 1;
            if (RightToLeft == RightToLeft.Yes) vSeparatorX = btnArea.Right - 1;

            DrawArrowDown(e.Graphics, btnArea);

            using (Pen p = new Pen(_borderColor))
                e.Graphics.DrawLine(p, new Point(vSeparatorX, 1), new Point(vSeparatorX, Height - 2));
        }
        /// <summary>
        /// Insets the price box by 1 px and reserves 17 px for the arrow. At 100×22 the box is
        /// 82×20 at (1,1), or at (17,1) in right-to-left mode. The list keeps the control's width
        /// and its measured height.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (RightToLeft == RightToLeft.Yes)
            {
                numPriceSelector.Location = new Point(17, 1);
            }
            else
            {
                numPriceSelector.Location = new Point(1, 1);
            }
            numPriceSelector.Size = new Size(Width - 18, Height - 2);
            if (_dropDown != null)
            {
                _dropDown.Size = new Size(Width, _dropDown.MeasuredHeight);
            }
            this.Invalidate();
        }
        /// <summary>
        /// With a 22 px high rect at Y 0, the tip is at y = 11 + 2 = 13 and the base runs from x-4
        /// to x+4 at y 8. The caller's smoothing mode is restored afterwards.
        /// </summary>
        private void DrawArrowDown(Graphics g, RectangleF rect)
        {
            SmoothingMode sm = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Point pMid = new Point((int)(rect.X + rect.Width / 2), (((int)(rect.Y + rect.Height)) / 2) + 2);
            Point p1 = pMid;
            p1.Offset(-4, -5);
            Point p2 = pMid;
            p2.Offset(4, -5);
            using (SolidBrush brush = new SolidBrush(_arrowColor))
            {
                g.FillPolygon(brush, new PointF[] { p1, p2, pMid, p1 });
            }
            g.SmoothingMode = sm;
        }
        protected override void OnParentRightToLeftChanged(EventArgs e)
        {
            base.OnParentRightToLeftChanged(e);
            _dropDown.RightToLeft = this.RightToLeft;
        }

        /// <summary>
        /// A click on the control would otherwise auto-close the popup, after which OnMouseClick
        /// would reopen it. Cancelling here instead lets the click's toggle close it with the force
        /// flag set.
        /// </summary>
        private void Closing(Object s, ToolStripDropDownClosingEventArgs e)
        {
            e.Cancel = ClientRectangle.Contains(PointToClient(MousePosition)) && !_forceClosing;
        }

        /// <summary>
        /// Builds an item from the current price formatted to its decimal places. It selects index
        /// 0, then that item, both through the WithoutEvents setters, before toggling the popup.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            var text = NumberFormatter.Instance.ToStringFormattedAccordingToDecimalPlaces((double)numPriceSelector.NumValue, numPriceSelector.DecimalPlaces, 2);
            var item = new ExtendedComboBoxItem(text,text);
            if (_dropDown.Items.Count > 0)
            {
                _dropDown.SelectedIndexWithoutEvetns = 0;
            }
            _dropDown.SelectedItemWithoutEvents = item;
            ShowHideDropDown();
        }

        public ComboDropDown.DropDownList Items
        {
            get
            {
                return _dropDown.Items;
            }
        }

        /// <summary>
        /// Toggles the popup. An empty list closes it and returns, and a visible popup is closed.
        /// Otherwise the width is the larger of the control and the list, and in right-to-left mode
        /// the right edges are aligned: width 80 with a 120 px list gives x = -40. The popup opens
        /// 2 px below the control, and the list gets focus.
        /// </summary>
        private void ShowHideDropDown()
        {
            _forceClosing = false;
            if (Items.Count == 0)
            {
                _forceClosing = true;
                _cm.Close();
                return;
            }
            if (_cm.Visible)
            {
                _forceClosing = true;
                _cm.Close();
                return;
            }
            int width = Width;
            width = Math.Max(width, _dropDown.ActualWidth);
            _dropDown.Size = new Size(width, _dropDown.MeasuredHeight);

            _cm.Size = _dropDown.Size;
            _dropDown.RightToLeft = this.RightToLeft;
            int dropDDownX = 0;
            if (RightToLeft == RightToLeft.Yes)
            {
                dropDDownX = Width - width;
            }
            _cm.Show(PointToScreen(new Point(dropDDownX, Height + 2)));
            _dropDown.EnsureSelectedVisible();
            _dropDown.Focus();
            _dropDown.Refresh();
        }

        /// <summary>
        /// Parses the chosen item's ItemValue into the price box, then closes the popup. This close
        /// does not set _forceClosing, so Closing cancels it only when the pointer is over the
        /// control itself.
        /// </summary>
        private void OnDropDownItemSelected(object sender, object item)
        {
            string itemText = ((ExtendedComboBoxItem)((ComboDropDown)sender).SelectedItem).ItemValue;
            numPriceSelector.NumValue = (decimal)ConversionUtils.ToDouble_WithHandlingSpecificValues(itemText);
            _cm.Close();
            this.Invalidate();
        }

        /// <summary>
        /// Enter inside the list calls the toggle, which closes the popup while it is open.
        /// </summary>
        private void _dropDown_ItemKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ShowHideDropDown();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "CustomPriceSelectorControl";
            this.ResumeLayout(false);
        }
    }
}
