/*
 * A date picker control that pairs a masked text editor and an arrow button with a calendar
 * (DatePickerDropDown) shown as a popup inside a ToolStripDropDown. A date change in either half
 * is copied into the other through its CurrentDateNoEvent(s) property, and then ValueChanged is
 * raised once. Setting Value writes both halves and raises nothing. The two child controls are
 * laid out again whenever the control is resized or its RightToLeft changes, with the button on
 * the left when GlobalFlags.IsArabic is set.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Common;
using FenvoVo.CustomControls.DatePicker;
using ObtaRia;

namespace FenvoVo.CustomControls.FlatDatePicker
{
    public class FlatDatePicker : UserControl, IPainter
    {
        private CustomDateMaskedText dateEditor;
        private ImagedButton btnShowDropDown;
        private DatePicker.DatePickerDropDown dropDown;
        private ToolStripControlHost moreIndicatorHost;
        private ToolStripDropDown moreIndicatorDD;
        private System.ComponentModel.IContainer components;

        public event EventHandler ValueChanged;

        public bool DateOnly
        {
            set
            {
                dateEditor.DateOnly = value;
            }
            get
            {
                return dateEditor.DateOnly;
            }
        }

        /// <summary>
        /// The setter updates the editor and the calendar without raising ValueChanged; the getter
        /// reads only the editor.
        /// </summary>
        public DateTime Value
        {
            set
            {
                dateEditor.CurrentDateNoEvents = value;
                dropDown.CurrentDateNoEvent = value;
            }
            get
            {
                return dateEditor.CurrentDate;
            }
        }

        /// <summary>
        /// Reports focus when either child holds it, since input goes to the editor or the button
        /// rather than to the control itself.
        /// </summary>
        public override bool Focused
        {
            get
            {
                return dateEditor.Focused || btnShowDropDown.Focused;
            }
        }

        public FlatDatePicker()
        {
            // InitializeComponent sets Size, which runs OnSizeChanged before InitDesign has
            // created the children; the null check in OnSizeChanged covers that first call.
            InitializeComponent();
            InitDesign();
            BackColor = Color.Transparent;

            // Subscribed after the Transparent assignment, so that initial change never reaches
            // the handler.
            BackColorChanged += _BackColorChanged;
        }

        private void InitDesign()
        {
            SuspendLayout();

            btnShowDropDown = new ImagedButton();
            // These starting locations are replaced by SetupLocations on a later resize or
            // RightToLeft change.
            btnShowDropDown.Location = new Point(150, 0);
            btnShowDropDown.Size = new Size(30, 16);
            btnShowDropDown.Name = "btnShowDropDown";
            btnShowDropDown.BackgroundImage_Idle = ObtaRia.Main.CurrentTheme.PriceSelectorControl_Downward_Arrow;
            btnShowDropDown.BackgroundImage_Hover = ObtaRia.Main.CurrentTheme.PriceSelectorControl_Hover_Downward_Arrow;
            btnShowDropDown.BackgroundImage_Disabled = ObtaRia.Main.CurrentTheme.PriceSelectorControl_Downward_Arrow;
            btnShowDropDown.TabIndex = 0;
            btnShowDropDown.Click += btnShowDropDown_Click;

            dateEditor = new CustomDateMaskedText();
            dateEditor.AutoSize = false;
            dateEditor.Location = new Point(5, 0);
            dateEditor.Size = new Size(110, 35);
            dateEditor.TabIndex = 1;

            dateEditor.Dock = DockStyle.None;
            dateEditor.TextChanged += OnDateEditorTextChange;
            // DateChanged is hooked before dropDown exists, which is why TextEditorDateChanged
            // checks dropDown for null.
            dateEditor.DateChanged += TextEditorDateChanged;

            dropDown = new DatePicker.DatePickerDropDown();
            dropDown.Font = ObtaRia.Main.CurrentTheme.NormalAlwaysEnglishFont.NonResizableFont;
            dropDown.Size = new Size(308, 189);
            dropDown.Location = new Point(0, 0);
            dropDown.AutoScaleMode = AutoScaleMode.None;
            dropDown.AutoSize = false;
            dropDown.DateChanged += DropDownDateChanged;

            // Hosting the calendar in a ToolStripDropDown lets it float as a popup beyond the
            // control's own bounds.
            moreIndicatorHost = new ToolStripControlHost(dropDown);
            moreIndicatorHost.Padding = new Padding(0);
            moreIndicatorHost.Margin = new Padding(0);
            moreIndicatorHost.AutoSize = false;

            moreIndicatorDD = new ToolStripDropDown();
            moreIndicatorDD.Padding = new Padding(0);
            moreIndicatorDD.Margin = new Padding(0);
            moreIndicatorDD.Items.Add(moreIndicatorHost);

            moreIndicatorDD.Closing += DropDownClosing;
            moreIndicatorDD.Opening += DropDownOpening;

            // The editor starts out with the calendar's initial date.
            dateEditor.CurrentDateNoEvents = dropDown.CurrentDate;

            Controls.Add(dateEditor);
            Controls.Add(btnShowDropDown);

            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Both children get the same top, which centres the editor vertically: with Height 24 and
        /// an editor height of 16, the top is 24/2 - 16/2 = 4. The second child starts at the first
        /// child's Right edge.
        /// </summary>
        private void SetupLocations()
        {
            if (GlobalFlags.IsArabic)
            {
                btnShowDropDown.Location = new Point(0, Height / 2 - dateEditor.Height / 2);
                dateEditor.Location = new Point(btnShowDropDown.Right, Height / 2 - dateEditor.Height / 2);
            }
            else
            {
                dateEditor.Location = new Point(0, Height / 2 - dateEditor.Height / 2);
                btnShowDropDown.Location = new Point(dateEditor.Right, Height / 2 - dateEditor.Height / 2);
            }
        }

        #region IPainter Members

        /// <summary>
        /// Runs the base UserControl painting directly, not the OnPaint override below.
        /// </summary>
        public void DoPaintMe(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        #endregion

        #region Events
        public void DropDownDateChanged(object sender, EventArgs e)
        {
            // The popup is hidden first, so picking a date closes the calendar before the editor
            // and listeners see the new value.
            moreIndicatorDD.Hide();
            dateEditor.CurrentDateNoEvents = dropDown.CurrentDate;

            if (ValueChanged != null)
                ValueChanged(this, new EventArgs());
        }

        public void TextEditorDateChanged(object sender, EventArgs e)
        {
            if (dropDown == null) return;

            dropDown.CurrentDateNoEvent = dateEditor.CurrentDate;

            if (ValueChanged != null)
                ValueChanged(this, new EventArgs());
        }

        #endregion

        #region Event Handler
        private void btnShowDropDown_Click(object sender, EventArgs e)
        {
            // The width is forced to 205 on both the host and the calendar at every open, while
            // the current height is kept.
            moreIndicatorHost.Size = new System.Drawing.Size(205, dropDown.Height);
            dropDown.Size = new Size(205, dropDown.Height);
            int localTop = 0;
            // In right-to-left mode the popup's x offset is the calendar width (205). The y offset
            // puts the popup 2 pixels below the control, for example 26 when Height is 24.
            if (this.RightToLeft == System.Windows.Forms.RightToLeft.Yes)
                localTop = dropDown.Width;
            moreIndicatorDD.Show(this, new Point(localTop, this.Height + 2));
        }

        private void DropDownOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Each opening resets the calendar's view area before it is shown.
            dropDown.ResetViewArea();
        }

        private void OnDateEditorTextChange(object sender, System.EventArgs e)
        {
            // The editor's height follows the measured height of its current text in its own font.
            Size s = TextRenderer.MeasureText(dateEditor.Text, dateEditor.Font);
            dateEditor.Height = s.Height;
        }

        void _BackColorChanged(object sender, EventArgs e)
        {
            // A picker without a colour of its own shows its parent's, which may be transparent;
            // the editor's text boxes take only an opaque colour.
            if (BackColor.A == 255)
                dateEditor.ChangeTextBackColor(BackColor);
        }

        void DropDownClosing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // if the user wants to enter the current month but sets the editing of the year
            // when the set of the current month ends (closes) we should get into it again
            // instead of hiding the drop down 

            if (dropDown.DateViewArea1.ViewMode != DatePickerViewMode.ViewMonths)
            {
                // The close is cancelled only while the pointer is over the calendar. Clicks
                // elsewhere still close it, even outside month view.
                if (dropDown.ClientRectangle.Contains(dropDown.PointToClient(MousePosition)))
                    e.Cancel = true;
            }
        }
        #endregion

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // The guard skips the resize raised by InitializeComponent, before the children exist.
            if (btnShowDropDown != null)
                SetupLocations();
        }

        protected override void OnRightToLeftChanged(EventArgs e)
        {
            base.OnRightToLeftChanged(e);
            // The children always exist here, because the constructor has finished by the time
            // RightToLeft can change.
            SetupLocations();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Painting is handed to DrawingUtils.paintMe rather than done by the base class.
            DrawingUtils.paintMe(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer's components container is disposed here, and only when disposing
            // is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer Generated Code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Size = new System.Drawing.Size(140, 24);
        }
        #endregion

    }

}
