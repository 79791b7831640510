using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using Common.Controls;
using ObtaRia;

namespace FenvoVo.CustomControls
{
    /// <summary>
    /// custom user control for windows Application, Just like TextBox with Search Image
    /// </summary>
    public class SearchTextBoxControl : UserControl, IPainter
    {
        #region Fields

        /// <summary>
        /// The key pressed
        /// </summary>
        private KeyPressedEventHandler keyPressed;

        /// <summary>
        /// The default text
        /// </summary>
        private string defaultText;

        /// <summary>
        /// The allow editing
        /// </summary>
        private bool allowEditing;

        /// <summary>
        /// The is streched
        /// </summary>
        private bool isStreched;

        /// <summary>
        /// The text box back colorr
        /// </summary>
        private Color textBoxBackColor;

        /// <summary>
        /// The text box search back color
        /// </summary>
        private Color textBoxSearchBackColor;

        /// <summary>
        /// The text box fore colorr
        /// </summary>
        private Color textBoxForeColor;

        /// <summary>
        /// The text box border color
        /// </summary>
        private Color textBoxBorderColor;

        /// <summary>
        /// The text box search im age
        /// </summary>
        private Image textBoxSearchIm;

        /// <summary>
        /// The text box font
        /// </summary>
        private Font textBoxFont;

        /// <summary>
        /// The txt inner
        /// </summary>
        private TextBox txtInner;

        /// <summary>
        /// The search image rectangle
        /// </summary>
        private Rectangle searchImageRect;

        /// <summary>
        /// The first time right click
        /// </summary>
        private bool firstTimeRightClick;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Called when [mouse down].
        /// </summary>
        public new EventHandler MouseDown;

        /// <summary>
        /// Called when [key down].
        /// </summary>
        public new KeyEventHandler KeyDown;

        /// <summary>
        /// Occurs when [key pressed].
        /// </summary>
        public event KeyPressedEventHandler KeyPressed { add { keyPressed += value; } remove { keyPressed -= value; } }

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets the default text.
        /// </summary>
        /// <value>
        /// The default text.
        /// </value>
        public string DefaultText
        {
            set
            {
                defaultText = value;
                Invalidate();
                SearchTextBox_Leaving(this, new EventArgs());
            }

            get { return defaultText; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [allow editing].
        /// then textbox is used to Show the selected text. in that case text shoudn't be editable
        /// </summary>
        /// <value>
        ///   <c>true</c> if [allow editing]; otherwise, <c>false</c>.
        /// </value>
        public bool AllowEditing
        {
            set { allowEditing = value; }

            get { return allowEditing; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is streched.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is streched; otherwise, <c>false</c>.
        /// </value>
        public bool IsStreched
        {
            set { isStreched = value; }

            get { return isStreched; }
        }

        /// <summary>
        /// Gets the inner text box.
        /// </summary>
        /// <value>
        /// The inner text box.
        /// </value>
        public TextBox InnerTextBox { get { return txtInner; } }

        /// <summary>
        /// Gets or sets the text box back color.
        /// </summary>
        /// <value>
        /// The text box back color.
        /// </value>
        public Color TextBoxBackColor { get { return textBoxBackColor; } set { textBoxBackColor = value; } }

        /// <summary>
        /// Gets or sets the color of the text box search back.
        /// </summary>
        /// <value>
        /// The color of the text box search back.
        /// </value>
        public Color TextBoxSearchBackColor { get { return textBoxSearchBackColor; } set { textBoxSearchBackColor = value; } }

        /// <summary>
        /// Gets or sets the text box fore color.
        /// </summary>
        /// <value>
        /// The text box fore color.
        /// </value>
        public Color TextBoxForeColor { get { return textBoxForeColor; } set { textBoxForeColor = value; } }

        /// <summary>
        /// Gets or sets the color of the text box border.
        /// </summary>
        /// <value>
        /// The color of the text box border.
        /// </value>
        public Color TextBoxBorderColor { get { return textBoxBorderColor; } set { textBoxBorderColor = value; } }

        /// <summary>
        /// Gets or sets the text box search image.
        /// </summary>
        /// <value>
        /// The text box search image.
        /// </value>
        public Image TextBoxSearchImage { get { return textBoxSearchIm; } set { textBoxSearchIm = value; } }

        /// <summary>
        /// Gets or sets the text box font.
        /// </summary>
        /// <value>
        /// The text box font.
        /// </value>
        public Font TextBoxFont { get { return textBoxFont; } set { textBoxFont = value; txtInner.Font = value; } }

        #endregion Properties

        #region Instructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchTextBoxControl"/> class.
        /// </summary>
        public SearchTextBoxControl()
        {
            defaultText = "";
            firstTimeRightClick = true;
            TextBoxBackColor = Main.CurrentTheme.AutoCompleteTextBox_BackColor;
            TextBoxSearchBackColor = Main.CurrentTheme.AutoCompleteTextBox_SearchBackColor;
            TextBoxForeColor = Main.CurrentTheme.AutoCompleteTextBox_ForeColor;
            TextBoxBorderColor = Main.CurrentTheme.AutoCompleteTextBox_BorderColor;
            TextBoxSearchImage = Main.CurrentTheme.AutoCompleteTextBox_SearchImage;

            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            Width = 290;
            AllowEditing = true;

            InitializeComponent();
            InitDesinger();
            TextBoxFont = Main.CurrentTheme.SmallFont.NonResizableFont;
            Enter += SearchTextBox_Entering;
            Leave += SearchTextBox_Leaving;
        }

        #endregion Instructor

        #region Methods

        /// <summary>
        /// Method will initial all properties for child control that compose our control.
        /// </summary>
        private void InitDesinger()
        {
            // create arabic textbox
            txtInner = new ArabicNumTextBox();
            txtInner.Dock = DockStyle.None;
            txtInner.BorderStyle = BorderStyle.None;
            txtInner.Multiline = false;
            txtInner.AutoSize = false;
            txtInner.BackColor = TextBoxBackColor;
            txtInner.ForeColor = TextBoxForeColor;
            txtInner.Font = TextBoxFont;
            txtInner.TextChanged += TextBox_TextChanged;
            txtInner.MouseDown += TextBox_MouseDown;
            txtInner.MouseUp += TextBox_MouseUp;
            txtInner.LostFocus += TextBox_LostFocus;
            txtInner.MouseDoubleClick += TextBox_DoubleClick;
            txtInner.KeyPress += TextBox_KeyPress;
            txtInner.KeyDown += TextBox_KeyDown;

            // add it to the controls
            Controls.Add(txtInner);
        }

        /// <summary>
        /// Updates the controls location.
        /// </summary>
        private void UpdateControlsLocation()
        {
            if (RightToLeft == RightToLeft.Yes)
            {
                txtInner.Location = new Point(3, 5);
                txtInner.Size = new Size(Width - 38, Height - 10);
                searchImageRect = new Rectangle(Width - 27, 2, 26, Height - 8);
            }
            else
            {
                txtInner.Location = new Point(33, 5);
                txtInner.Size = new Size(Width - txtInner.Location.X - 2, Height - 10);
                searchImageRect = new Rectangle(2, 2, 26, Height - 6);
            }
        }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        public override string Text { get { return txtInner != null ? txtInner.Text : base.Text; } set { base.Text = value; txtInner.Text = value; } }

        /// <summary>
        /// Handles the KeyPress event of the textBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyPressEventArgs"/> instance containing the event data.</param>
        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!AllowEditing)
            {
                // then editing is not allowed
                e.Handled = true;

                if (GetSelectedItem() != null)
                {
                    txtInner.SelectAll();
                }

                if (keyPressed != null)
                {
                    keyPressed(e);
                }
            }
        }

        /// <summary>
        /// Handles the KeyDown event of the TextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (char.IsLetterOrDigit((char)e.KeyCode))
            {
                return;
            }

            if (!AllowEditing)
            {
                e.SuppressKeyPress = true;

                if (e.KeyCode == Keys.Escape)
                {
                    return;
                }

                if (KeyDown != null)
                {
                    KeyDown(sender, e);
                }

                return;
            }

            if (e.KeyCode == Keys.Return)
            {
                if (GetSelectedItem() != null)
                {
                    txtInner.SelectAll();
                }
            }
        }

        /// <summary>
        /// Handles the TextChanged event of the TextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the MouseUp event of the TextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void TextBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (!string.IsNullOrEmpty(Text))
            {
                if (firstTimeRightClick)
                {
                    txtInner.SelectAll();
                }
            }

            firstTimeRightClick = false;
        }

        /// <summary>
        /// Gets the selected item.
        /// </summary>
        /// <returns></returns>
        private string GetSelectedItem()
        {
            // if result selected
            string text = txtInner.Text.Trim();

            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            if (text == DefaultText)
            {
                return null;
            }

            return text;
        }

        /// <summary>
        /// Handles the MouseDown event of the TextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void TextBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (MouseDown != null)
            {
                MouseDown(this, e);
            }
        }

        /// <summary>
        /// Handles the LostFocus event of the TextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void TextBox_LostFocus(object sender, EventArgs e)
        {
            firstTimeRightClick = true;
        }

        /// <summary>
        /// Handles the DoubleClick event of the TextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void TextBox_DoubleClick(object sender, MouseEventArgs e)
        {
            txtInner.SelectAll();
        }

        /// <summary>
        /// Handles the Entering event of the SearchTextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void SearchTextBox_Entering(object sender, EventArgs e)
        {
            if (txtInner.Text == defaultText)
            {
                txtInner.Text = "";
            }
        }

        /// <summary>
        /// Handles the Leaving event of the SearchTextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void SearchTextBox_Leaving(object sender, EventArgs e)
        {
            if (txtInner.Text.Trim() == "")
            {
                txtInner.Text = defaultText;
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.Paint" /> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.PaintEventArgs" /> that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            DrawingUtils.paintMe(this, e);
        }

        /// <summary>
        /// Paint Menthod.
        /// </summary>
        /// <param name="e">The <see cref="PaintEventArgs" /> instance containing the event data.</param>
        public void DoPaintMe(PaintEventArgs e)
        {
            base.OnPaint(e);

            Rectangle rect = new Rectangle(1, 2, Width - 2, Height - 5);

            using (GraphicsPath path = DrawingUtils.RoundedRectangle(rect, 3, 0))
            {
                // Fill background
                using (SolidBrush backB = new SolidBrush(TextBoxSearchBackColor))
                {
                    e.Graphics.FillPath(backB, path);
                }

                // draw border
                using (Pen borderPen = new Pen(TextBoxBorderColor))
                {
                    e.Graphics.DrawPath(borderPen, path);
                }
            }

            using (Pen borderPen = new Pen(TextBoxBorderColor))
            {
                if (RightToLeft == RightToLeft.Yes)
                {
                    e.Graphics.DrawLine(borderPen, new Point(Width - 28, rect.Top), new Point(Width - 28, rect.Bottom));
                }
                else
                {
                    e.Graphics.DrawLine(borderPen, new Point(28, rect.Top), new Point(28, rect.Bottom));
                }
            }

            UpdateControlsLocation();
            e.Graphics.DrawImageUnscaledAndClipped(TextBoxSearchImage, new Rectangle(searchImageRect.X + ((searchImageRect.Width - TextBoxSearchImage.Width) / 2), searchImageRect.Y + 2 + ((searchImageRect.Height - TextBoxSearchImage.Height) / 2), TextBoxSearchImage.Width, TextBoxSearchImage.Height));
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.None;
            ResumeLayout(false);
        }

        #endregion Component Designer generated code

        /// <summary>
        /// oA delegate used to define Custom event,
        /// is called when a key is pressed when AllewEditing property is false
        /// </summary>
        /// <param name="args">The <see cref="KeyPressEventArgs"/> instance containing the event data.</param>
        public delegate void KeyPressedEventHandler(KeyPressEventArgs args);

        #endregion Methods
    }
}
