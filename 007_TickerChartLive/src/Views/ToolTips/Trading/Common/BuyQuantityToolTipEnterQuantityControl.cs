/*
 * Builds a fixed grid of flat buttons that edit a non-negative integer quantity and reports each
 * edit through QuantityChanged. Plus and minus step by one and keep repeating while the left
 * button is held, driven by a timer whose interval halves on every step. The other buttons add or
 * subtract the amount stored in their Tag, and C resets the quantity to zero. Every button path
 * ends in QuantityUpdated, while assigning Quantity directly raises nothing. The constructor sizes
 * the control first, lays the buttons out against that width, mirrors them for Arabic, and creates
 * the timer last.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls.CustomFlatButton;
using FenvoVo.CustomControls.NumericPlusMinusControl;
using FenvoVo.CustomControls;
using ObtaRia;

namespace TickerChartLive.Views.ToolTips.Trading.Common
{
    public class BuyQuantityToolTipEnterQuantityControl : UserControl
    {
        /// <summary>
        /// Raised with the current Quantity after each button edit, including presses that leave
        /// the value unchanged, such as minus at zero.
        /// </summary>
        public event EventHandler<QuantityChangedEventArgs> QuantityChanged;

        /// <summary>
        /// Which step the repeat timer performs. The plus or minus mouse-down sets it before
        /// enabling the timer, and Timer_Tick reads it.
        /// </summary>
        private NumericValueOperations clickedBtn;

        private int _Quantity;
        private Panel panel;
        private CustomFlatButton btnC;
        private CustomFlatButton btnMinus;
        private CustomFlatButton btnPlus;
        private CustomFlatButton btnSuggested1;
        private CustomFlatButton btnSuggested50;
        private CustomFlatButton btnSuggested250;
        private CustomFlatButton btnSuggested1000;
        private CustomFlatButton btnSuggested_1;
        private CustomFlatButton btnSuggested_50;
        private CustomFlatButton btnSuggested_250;
        private CustomFlatButton btnSuggested_1000;
        private CustomHorizentalSeparator hrHorizentalSeparator;
        private Timer timer1;
        private IContainer components;

        /// <summary>
        /// Plain backing-field access: setting it neither clamps the value nor raises
        /// QuantityChanged, so a caller that assigns it directly gets no event.
        /// </summary>
        public int Quantity
        {
            get
            {
                return _Quantity;
            }
            set
            {
                _Quantity = value;
            }
        }

        public BuyQuantityToolTipEnterQuantityControl()
        {
            this.BackColor = Color.Transparent;
            
            // InitializeComponent must run before InitDesigner, because the separator and panel
            // take their widths from the 346-pixel Width set there. UpdateLayout must run after
            // InitDesigner, since it mirrors the positions InitDesigner assigns.
            InitializeComponent();
            InitDesigner();
            UpdateLayout();

            InitTimer();
        }

        /// <summary>
        /// Lays out three rows of buttons, each 35 pixels high and 86 wide, with 2-pixel gaps,
        /// starting at x = -2. Row one holds minus, plus and a double-width C, and rows two and
        /// three hold the positive and negative suggested amounts. Worked positions: columns start
        /// at -2, 86, 174 and 262, and rows start at y = -2, 35 and 72. The last row ends at 107,
        /// where the separator sits, and the panel is 109 high.
        /// </summary>
        private void InitDesigner()
        {
            int btnQuantityY = -2;
            int btnWidth = 86;
            
            panel = new Panel();
            btnC = new CustomFlatButton();
            btnMinus = new CustomFlatButton();
            btnPlus = new CustomFlatButton();
            btnSuggested1 = new CustomFlatButton();
            btnSuggested50 = new CustomFlatButton();
            btnSuggested250 = new CustomFlatButton();
            btnSuggested1000 = new CustomFlatButton();
            btnSuggested_1 = new CustomFlatButton();
            btnSuggested_50 = new CustomFlatButton();
            btnSuggested_250 = new CustomFlatButton();
            btnSuggested_1000 = new CustomFlatButton();
            hrHorizentalSeparator = new CustomHorizentalSeparator();
            
            SuspendLayout();

            int btnHeight = 35;

            btnMinus.Size = new Size(btnWidth, btnHeight);
            btnMinus.Location = new Point(-2, btnQuantityY);
            btnMinus.Text = "â€’";

            btnMinus.MouseDown += BtnMinus_MouseDown;
            btnMinus.MouseUp += BtnMinus_MouseUp;
            // InitButtonColoring also sets ButtonFont, so the larger font for minus and plus has
            // to be assigned after this call or it would be overwritten.
            InitButtonColoring(btnMinus);
            btnMinus.ButtonFont = Main.CurrentTheme.Header2NumberFont;
            btnMinus.NonResizableFont = true;

            btnPlus.Size = new Size(btnWidth, btnHeight);
            btnPlus.Location = new Point(btnMinus.Right + 2, btnQuantityY);
            btnPlus.Text = "+";

            btnPlus.MouseDown += BtnPlus_MouseDown;
            btnPlus.MouseUp += BtnPlus_MouseUp;
            InitButtonColoring(btnPlus);
            btnPlus.ButtonFont = Main.CurrentTheme.Header2NumberFont;
            btnPlus.NonResizableFont = true;

            // C spans two columns plus the gap between them, 86 * 2 + 2 = 174 pixels, and starts
            // at 174 to line up with the last two suggested columns.
            btnC.Size = new Size(btnWidth * 2 + 2, btnHeight);
            btnC.Location = new Point(btnPlus.Right + 2, btnQuantityY);
            btnC.Text = "C";

            btnC.MouseClick += Btn_C_MouseClick;
            btnC.NonResizableFont = true;
            InitButtonColoring(btnC);

            // Each later row starts 2 pixels below the previous one: -2 + 35 + 2 = 35 for the
            // positive amounts, then 35 + 35 + 2 = 72 for the negative ones.
            btnQuantityY = btnPlus.Bottom + 2;

            //Suggested Quantity
            btnSuggested1.Size = new Size(btnWidth, btnHeight);
            btnSuggested1.Location = new Point(-2, btnQuantityY);
            btnSuggested1.Text = "1";
            // The label reads "1" and the Tag is 1, and btnSuggestedButton_Click adds the Tag, so
            // this button adds 1.
            btnSuggested1.Tag = 1;
            btnSuggested1.NonResizableFont = true;

            btnSuggested1.MouseClick += btnSuggestedButton_Click;
            InitButtonColoring(btnSuggested1);

            btnSuggested50.Size = new Size(btnWidth, btnHeight);
            btnSuggested50.Location = new Point(btnSuggested1.Right + 2, btnQuantityY);
            btnSuggested50.Text = "50";
            // Tag holds a boxed int that btnSuggestedButton_Click unboxes with (int), so every
            // suggested Tag must stay an int rather than another numeric type.
            btnSuggested50.Tag = 50;
            btnSuggested50.NonResizableFont = true;

            btnSuggested50.MouseClick += btnSuggestedButton_Click;
            InitButtonColoring(btnSuggested50);

            btnSuggested250.Size = new Size(btnWidth, btnHeight);
            btnSuggested250.Location = new Point(btnSuggested50.Right + 2, btnQuantityY);
            btnSuggested250.Text = "250";
            btnSuggested250.Tag = 250;
            btnSuggested250.NonResizableFont = true;

            btnSuggested250.MouseClick += btnSuggestedButton_Click;
            InitButtonColoring(btnSuggested250);

            btnSuggested1000.Size = new Size(btnWidth, btnHeight);
            btnSuggested1000.Location = new Point(btnSuggested250.Right + 2, btnQuantityY);
            btnSuggested1000.Text = "1K";
            btnSuggested1000.Tag = 1000;
            btnSuggested1000.NonResizableFont = true;
            btnSuggested1000.MouseClick += btnSuggestedButton_Click;
            InitButtonColoring(btnSuggested1000);

            btnQuantityY = btnSuggested1.Bottom + 2;

            btnSuggested_1.Size = new Size(btnWidth, btnHeight);
            btnSuggested_1.Location = new Point(-2, btnQuantityY);
            btnSuggested_1.Text = "-1";
            // The label reads "-1" and the Tag is -1, so this button subtracts 1 before the result
            // is clamped at 0.
            btnSuggested_1.Tag = -1;
            btnSuggested_1.NonResizableFont = true;

            btnSuggested_1.MouseClick += btnSuggestedButton_Click;
            InitButtonColoring(btnSuggested_1);

            btnSuggested_50.Size = new Size(btnWidth, btnHeight);
            btnSuggested_50.Location = new Point(btnSuggested_1.Right + 2, btnQuantityY);
            btnSuggested_50.Text = "-50";
            btnSuggested_50.Tag = -50;
            btnSuggested_50.NonResizableFont = true;

            btnSuggested_50.MouseClick += btnSuggestedButton_Click;
            InitButtonColoring(btnSuggested_50);

            btnSuggested_250.Size = new Size(btnWidth, btnHeight);
            btnSuggested_250.Location = new Point(btnSuggested_50.Right + 2, btnQuantityY);
            btnSuggested_250.Text = "-250";
            btnSuggested_250.Tag = -250;
            btnSuggested_250.NonResizableFont = true;

            btnSuggested_250.MouseClick += btnSuggestedButton_Click;
            InitButtonColoring(btnSuggested_250);

            btnSuggested_1000.Size = new Size(btnWidth, btnHeight);
            btnSuggested_1000.Location = new Point(btnSuggested_250.Right + 2, btnQuantityY);
            btnSuggested_1000.Text = "-1K";
            btnSuggested_1000.Tag = -1000;
            btnSuggested_1000.NonResizableFont = true;

            btnSuggested_1000.MouseClick += btnSuggestedButton_Click;
            InitButtonColoring(btnSuggested_1000);


            //hr
            hrHorizentalSeparator.Location = new Point(0, btnSuggested_1000.Bottom);
            hrHorizentalSeparator.Size = new Size(Width - 1, 2);

            //panelContainer
            panel.Location = new Point(0,0);
            panel.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
            panel.Size = new Size(Width, hrHorizentalSeparator.Bottom);

            Controls.Add(panel);

            panel.Controls.Add(btnC);
            panel.Controls.Add(btnMinus);
            panel.Controls.Add(btnPlus);
            panel.Controls.Add(btnSuggested1);
            panel.Controls.Add(btnSuggested50);
            panel.Controls.Add(btnSuggested250);
            panel.Controls.Add(btnSuggested1000);
            panel.Controls.Add(btnSuggested_1);
            panel.Controls.Add(btnSuggested_50);
            panel.Controls.Add(btnSuggested_250);
            panel.Controls.Add(btnSuggested_1000);
            panel.Controls.Add(hrHorizentalSeparator);

            // ResumeLayout(false) resumes without forcing an immediate layout pass. Every child
            // was positioned absolutely above, so nothing waits on one.
            ResumeLayout(false);
        }

        /// <summary>
        /// Mirrors each control about the centre of its container when the Arabic flag is set,
        /// using newLeft = containerWidth - width - left. Example: minus, at left -2 and width 86
        /// in the 346-wide panel, moves to 346 - 86 + 2 = 262, the slot the last column had. The
        /// outer loop covers direct children, here the full-width panel at 0, which stays at 0.
        /// </summary>
        private void UpdateLayout()
        {
            if (global::Common.GlobalFlags.IsArabic)
            {
                foreach (Control c in Controls)
                {
                    c.Location = new Point(Width - c.Width - c.Left, c.Top);
                }

                foreach (Control c in panel.Controls)
                {
                    c.Location = new Point(panel.Width - c.Width - c.Left, c.Top);
                }
            }
        }

        /// <summary>
        /// Applies the shared theme colours. Idle and hover back colours are the same, so hovering
        /// shows only through the fore colour change, and the border and pressed back colour are
        /// transparent. TabStop is turned off so Tab never moves focus onto these buttons.
        /// </summary>
        private void InitButtonColoring(CustomFlatButton customButton)
        {
            customButton.Button_BorderColor_Idle = Color.Transparent;
            customButton.Button_Pressed_BackColor = Color.Transparent;

            customButton.Button_BackColor_Idle = ObtaRia.Main.CurrentTheme.OrderDetailsControls_BackColor;
            customButton.Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.OrderDetailsControls_BackColor;
            customButton.Button_BorderColor_Hover = Color.Transparent;
            customButton.Button_ForeColor_Hover = ObtaRia.Main.CurrentTheme.PaperTrading_BuyAndSell_Calc_Pnl_ForeColor; ;
            customButton.Button_ForeColor_Idle = Main.CurrentTheme.TradingLabelForeColor;
            customButton.CornerRadius = 0;
            customButton.TabStop = false;
            customButton.ButtonFont = ObtaRia.Main.CurrentTheme.NormalNumberFont;
        }

        private void InitTimer()
        {
            // Left disabled here; it runs only between a left mouse-down and the matching mouse-up
            // on plus or minus.
            timer1 = new Timer();
            timer1.Tick += Timer_Tick; //add event
        }

        /// <summary>
        /// Halves the repeat interval before changing the value, so holding the button speeds up.
        /// The mouse-down sets 500 and this first call drops it to 250. Later ticks give 125, 62,
        /// 31, 15 and 7, and halving stops once the interval is 10 or less. At zero the quantity
        /// stays put, but the interval still shrinks and the caller still raises the event.
        /// </summary>
        private void DecrementValue()
        {
            if (timer1.Interval > 10)
            {
                timer1.Interval = (timer1.Interval) / 2;
            }

            if (Quantity == 0)
            {
                return;
            }

            Quantity -= 1;
        }

        /// <summary>
        /// Follows the same halving schedule as DecrementValue, but places no upper bound on the
        /// quantity.
        /// </summary>
        private void IncrementValue()
        {
            if (timer1.Interval > 10)
            {
                timer1.Interval = (timer1.Interval) / 2;
            }

            Quantity += 1;
        }

        private void QuantityUpdated()
        {
            if (QuantityChanged != null)
            {
                QuantityChanged(this, new QuantityChangedEventArgs(Quantity));
            }
        }

        /// <summary>
        /// Shared by all eight suggested buttons. The amount comes from the sender's Tag, and the
        /// sum is clamped at zero afterwards. Example: a quantity of 30 with the -50 button gives
        /// -20, which Math.Max turns into 0.
        /// </summary>
        void btnSuggestedButton_Click(object sender, EventArgs e)
        {
            var customBtn = (CustomFlatButton)sender;

            Quantity += (int)customBtn.Tag;

            Quantity = Math.Max(Quantity, 0);
            QuantityUpdated();
        }

        /// <summary>
        /// Only a left release stops the repeat, which matches the mouse-down handler, since that
        /// starts the repeat only for the left button.
        /// </summary>
        void BtnPlus_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            timer1.Enabled = false;
        }

        /// <summary>
        /// Applies one step at once on press and leaves further steps to the timer. clickedBtn is
        /// set before the timer is enabled, so the first tick already knows the direction.
        /// </summary>
        void BtnPlus_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                clickedBtn = NumericValueOperations.Increment;

                timer1.Interval = 500;
                timer1.Enabled = true;
                IncrementValue();
                QuantityUpdated();
            }
        }

        void BtnMinus_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            timer1.Enabled = false;
        }

        /// <summary>
        /// Works like BtnPlus_MouseDown but steps downward; the immediate step leaves the quantity
        /// alone when it is already 0.
        /// </summary>
        void BtnMinus_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                clickedBtn = NumericValueOperations.Decrement;

                timer1.Interval = 500;
                timer1.Enabled = true;
                DecrementValue();
                QuantityUpdated();
            }
        }

        /// <summary>
        /// Repeats the step chosen at mouse-down and raises the event on every tick, even when a
        /// decrement at zero leaves the value unchanged.
        /// </summary>
        void Timer_Tick(object sender, EventArgs e)
        {
            switch (clickedBtn)
            {
                case NumericValueOperations.Increment:
                    IncrementValue();
                    break;
                case NumericValueOperations.Decrement:
                    DecrementValue();
                    break;
            }

            QuantityUpdated();
        }

        /// <summary>
        /// Only a left click resets the quantity, but the event is raised for any mouse button,
        /// carrying the unchanged value in that case.
        /// </summary>
        void Btn_C_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Quantity = 0;
            }
            QuantityUpdated();
        }

        /// <summary>
        /// Disposes the container created in InitializeComponent, then hands off to the base
        /// control's cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets a fixed 346 by 127 size with automatic scaling turned off, so the pixel coordinates
        /// in InitDesigner apply exactly as written.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Size = new System.Drawing.Size(346, 127);
        }
    }
}
