#pragma warning disable 612
#pragma warning disable 618

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using ObtaRia;
using RalreVel.TickerDrawing;
using TickerChartLib.TickerForm;
using ChartControl4.GaldaTix;
using Common;

namespace ChartControl4.RecognitionEngine
{
    /// <summary>
    /// Provides a panel letting to the user toggle the recognized pattern on chart and change it's color
    /// </summary>
    public class PatternSettingsControl : UserControl
    {
        /// <summary>
        /// Notifies that the check status has been changed
        /// </summary>
        public event EventHandler PatternVisibityChanged;

        /// <summary>
        /// Notifies that the chosen color has been changed
        /// </summary>
        public event EventHandler PatternColorChanged;

        private bool expanded = false;

        /// <summary>
        /// Determines whether the panel has been selected by the user
        /// </summary>
        [Browsable(false)]
        public bool Expanded
        {
            get { return expanded; }
            set { expanded = value; }
        }

        private Pattern pattern = null;
        /// <summary>
        /// Provides access to the recognized pattern
        /// </summary>
        public Pattern Pattern
        {
            get { return pattern; }
            set { pattern = value; }
        }

        private System.Drawing.Color collapsedColor;

        /// <summary>
        /// Background color to set when the control has not been selected by the user
        /// </summary>
        public System.Drawing.Color CollapsedColor
        {
            get { return collapsedColor; }
            set { collapsedColor = value; }
        }

        private System.Drawing.Color expandedColor;

        /// <summary>
        /// Background color to set when the control has been selected
        /// </summary>
        public System.Drawing.Color ExpandedColor
        {
            get { return expandedColor; }
            set { expandedColor = value; }
        }

        private bool isLoading;

        /// <summary>
        /// Precondition : none
        /// Postcondition :  none
        /// Description : Class Constructor
        /// </summary>
        public PatternSettingsControl()
        {
            // isLoading stays true until the pattern's values are copied into the child controls,
            // so the change handlers ignore those first assignments and do not write back to the
            // pattern or raise events.
            isLoading = true;
            InitDesigner();
        }

        private ChartPatternsPropertiesForm formOwner;
        /// <summary>
        /// Precondition : Pattern : Pattern class represents the recognized pattern on chart
        /// Postcondition : Pattern checkbox is set according to the given pattern visibility
        /// , and back and fore colors are set according to the given pattern properties.
        /// Description : Class Constructor
        /// </summary>
        public PatternSettingsControl(ChartPatternsPropertiesForm owner, Pattern pattern)
            : this()
        {
            // UserPaint with double buffering lets the control paint itself without flicker while
            // the swatch is redrawn on every color change.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            this.pattern = pattern;
            this.formOwner = owner;
            chkVisible.Text = pattern.Name;
            chkVisible.Checked = pattern.Visible;
            btnColor.Color = pattern.Color;
            // Cleared only after the checkbox and color button hold the pattern's values; clearing
            // it earlier would echo them back into the pattern and fire both events during
            // construction.
            isLoading = false;

            CollapsedColor = ObtaRia.Main.CurrentTheme.CustomDialogBox_BodyBackColor;
            ExpandedColor = ObtaRia.Main.CurrentTheme.CustomDialogBox_FooterBackColor;

            // RightToLeft may already be inherited here, and OnRightToLeftChanged will not fire
            // for a value that is already set, so the children are mirrored now as well.
            if (this.RightToLeft == RightToLeft.Yes) { ApplyRightToLeft(); }
        }

        private void InitDesigner()
        {

            // The child positions below are computed from this 320x40 size, so changing it means
            // the layout has to be checked again.
            this.Size = new Size(320, 40);

           int control_spacing = 5;

            chkVisible = new CustomCheckBox();
            btnColor = new ChooseColorIconControl();
            // btnImage is never added to Controls; it is only used as a drawing helper inside
            // Painter, so it gets no chart control.
            btnImage = new CircularButton(null);
            btnImageContainer = new ImagedButton();

            this.SuspendLayout();
            CustomHorizentalSeparator underline = new CustomHorizentalSeparator();
            underline.Height = 1;
            underline.Dock = DockStyle.Bottom;
            this.Controls.Add(underline);

            btnImageContainer.Size = new Size(30, 30);
            btnImageContainer.UserPaint += new PaintEventHandler(Painter);
            // Centered vertically: 40 / 2 - 30 / 2 puts the swatch at y = 15.
            btnImageContainer.Location = new Point(control_spacing , this.Height / 2 - btnImageContainer.Height / 2);
            
           
            chkVisible.CheckedChanged += new EventHandler(checkEnabled_changed);

            chkVisible.Text = "Visible";
            chkVisible.UseVisualStyleBackColor = false;
            chkVisible.NonResizableFont = true;
            chkVisible.AutoSize = false;
            chkVisible.Size = new Size(210, 22);
            // Placed just right of the swatch: 5 + 30 + 5 = 40.
            chkVisible.Location = new Point(btnImageContainer.Location.X + btnImageContainer.Width + control_spacing ,this.Height / 2 - chkVisible.Height / 2);

            btnColor.Color = Color.Lime;
            btnColor.ColorChanged += new EventHandler(backColor_changed);
            btnColor.Size = new Size(40, 31);
			btnColor.BackColor = Color.Transparent; 
            // Right-aligned with the same spacing: 320 - 40 - 5 gives x = 275.
            btnColor.Location = new Point(this.Width-btnColor.Width- control_spacing, this.Height / 2 - btnColor.Height / 2);
            btnColor.Image = ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_EditFillImage;

            this.Controls.Add(btnImageContainer);
            this.Controls.Add(chkVisible);
            this.Controls.Add(btnColor);


            this.ResumeLayout(true);
        }

        /// <summary>
        /// Precondition : none.
        /// Postcondition : none.
        /// Description : This method mirrors all components of the
        /// patternSettingsUserControl horizontally.
        /// </summary>
        private void ApplyRightToLeft()
        {
            // Mirrors the child positions horizontally so the right-to-left layout matches the
            // left-to-right one.
            Common.ControlMirroringUtils.MirrorChildren(this, null);
        }

        /// <summary>
        /// Precondition : none
        /// Postcondition : none
        /// Description : This method mirrors the patternSettingsUserControl
        /// when its layout is right to left.
        /// </summary>
        protected override void OnRightToLeftChanged(EventArgs e)
        {
            base.OnRightToLeftChanged(e);
            // Mirrors again on each change to Yes; each call mirrors the current positions.
            if (this.RightToLeft == RightToLeft.Yes) { ApplyRightToLeft(); }
        }


        /// <summary>
        /// Redraws the swatch with the pattern's current color on every paint of the container, so
        /// a Refresh after a color change shows the new color. It reads pattern without a null
        /// check, so a pattern must be set before the container paints.
        /// </summary>
        private void Painter(object sender, PaintEventArgs e)
        {
            this.btnImage.AutoSize = false;
            this.btnImage.BackColor = pattern.Color;
            this.btnImage.BorderColor = pattern.Color;
            this.btnImage.Image = null;
            this.btnImage.Text = string.Empty;
            // A 2-pixel inset on each side: a 30x30 container gives a 26x26 circle.
            this.btnImage.ClientRect = new RectangleF(2, 2, this.btnImageContainer.Width - 4, this.btnImageContainer.Height - 4);
            btnImage.Draw(e.Graphics);
        }
        /// <summary>
        /// Precondition : none
        /// Postcondition : none
        /// Description : This event handler changes the pattern back color accordingly and
        /// fires PatternColorChanged event.
        /// </summary>
        private void backColor_changed(object sender, EventArgs e)
        {
            // Skips the writes and the event while loading, and when no pattern is attached.
            if (isLoading || pattern == null) return;
            pattern.Color = btnColor.Color;
            // Repaints so the swatch drawn in Painter picks up the new color before listeners are
            // notified.
            this.Refresh();
            if (PatternColorChanged != null)
                PatternColorChanged(this, e);
        }

        /// <summary>
        /// Precondition : none
        /// Postcondition : none
        /// Description : This event handler changes the pattern visibility property
        /// accordingly and fires PatternVisibityChanged event.
        /// </summary>
        private void checkEnabled_changed(object sender, EventArgs e)
        {
            if (isLoading || pattern == null) return;
            pattern.Visible = chkVisible.Checked;
            if (PatternVisibityChanged != null)
                PatternVisibityChanged(this, e);
		}

        /// <summary>
        /// Precondition : bool : Determines whether the panel has been selected.
        /// Postcondition : none
        /// Description : This method sets the control's BackColor according to its
        /// selection value.
        /// </summary>
        public void SetSelected(bool selected)
        {
            // Only the background changes; the Expanded property is not updated here.
            this.BackColor = selected ? this.ExpandedColor : this.CollapsedColor;
        }

        #region Designer Variables

        internal CustomCheckBox chkVisible;
        internal ChooseColorIconControl btnColor;
        internal CircularButton btnImage;
        internal ImagedButton btnImageContainer;

        #endregion // Designer Variables
    }
}
