/*
 * Shows one tag as a compact bordered chip with a close button and raises events for the owner. It
 * uses the same pattern as the category chip but is shorter: 24 pixels high with tighter label
 * padding, and the button sits 6 pixels down. Construction applies the base size, builds the
 * themed button and label, sets the text, sizes the chip to the label and positions the controls.
 * Clicking the button raises TagDeleted, and double-clicking the label or the chip raises
 * TagDoubleClick, always with the chip as sender.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;

using FenvoVo.CustomControls;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;

namespace TickerChartLive.Views.Controls.Community.PublishChart
{
    public class PublishChartTagControl : UserControl
    {
        #region Events

        /// <summary>
        /// Fires for a double click on either the label or the chip background, and passes this
        /// chip as sender.
        /// </summary>
        public event OnTagDoubleClickEventHandler TagDoubleClick;
        public delegate void OnTagDoubleClickEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Fires only when the close button is clicked; removing the chip from its container is
        /// left to the subscriber.
        /// </summary>
        public event OnTagDeletedEventHandler TagDeleted;
        public delegate void OnTagDeletedEventHandler(object sender, EventArgs e);

        #endregion


        #region Designer Code

        internal Button btnClose;

        internal CustomLabel lbl_Tag;

        private IContainer components;

        private void InitDesigner()
        {
            this.btnClose = new Button();
            this.btnClose.Click += new EventHandler(btnClose_Click);
            this.lbl_Tag = new CustomLabel();
            this.lbl_Tag.DoubleClick += new EventHandler(OnMouseDoubleClick);
            this.DoubleClick += new EventHandler(OnMouseDoubleClick);
            this.SuspendLayout();

            // btnClose
            this.btnClose.AutoSize = true;
            this.btnClose.BackColor = Color.Transparent;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.ImageAlign = ContentAlignment.TopLeft;
            // A Y of 6 places the 13-pixel button near the vertical middle of the 24-pixel chip.
            this.btnClose.Location = new Point(1, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(13, 13);
            this.btnClose.TabIndex = 0;
            this.btnClose.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.BackColor = SystemColors.Control;

            this.btnClose.BackgroundImage = Main.CurrentTheme.CustomColumn_FormulaBody_Math_CloseCondition;
            this.btnClose.BackgroundImageLayout = ImageLayout.Center;

            this.btnClose.BackColor = Main.CurrentTheme.CustomColumn_Condition_BackColor1;

            // lbl_Tag
            this.lbl_Tag.BackColor = SystemColors.Control;
            this.lbl_Tag.Location = new Point(0, 0);
            this.lbl_Tag.TabIndex = 6;
            this.lbl_Tag.TextAlign = ContentAlignment.MiddleLeft;
            this.lbl_Tag.BackColor = SystemColors.Control;
            this.lbl_Tag.SetFont(Main.CurrentTheme.NormalFont.NonResizableFont);
            this.lbl_Tag.LabelForeColor = Main.CurrentTheme.CustomColumn_Condition_Operand_FontColor;
            // Padding of 5 by 1 with a 24-pixel minimum height keeps the tag label as tall as the
            // chip set in InitializeComponent.
            this.lbl_Tag.MinimumSize = new Size(0, 24);
            this.lbl_Tag.Padding = new Padding(5, 1, 5, 1);
            this.lbl_Tag.AutoSize = true;
            this.lbl_Tag.BackColor = Main.CurrentTheme.CustomColumn_Condition_BackColor1;

            this.BackColor = Main.CurrentTheme.CustomColumn_Condition_BackColor1;

            // PublishChartTag
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lbl_Tag);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion


        #region Constructor

        public PublishChartTagControl(string tag)
        {
            InitializeComponent();
            InitDesigner();
            this.lbl_Tag.Text = tag;
            // Width is taken after the text is assigned, so the chip is the auto-sized label width
            // plus 10; a 40-pixel label gives a 50-pixel chip.
            this.Width = ( lbl_Tag.Width) + 10;
            UpdateLayout();
        }

        #endregion

        #region Helper Procedures

        #region Translated Arabic Controls

        private void UpdateLayout()
        {
            // Moves the button to the right edge using Width minus X minus width: with Width 50
            // and a 13-pixel button, 50 - 1 - 13 = 36.
            this.btnClose.Location = new Point(this.Width - this.btnClose.Location.X - this.btnClose.Width, this.btnClose.Location.Y);

            // move controls to right (when Arabic)
            if (!GlobalFlags.IsArabic)
                return;

            // In Arabic mode the label at X 0 becomes flush right, at Width minus its width, and
            // the button is put back at (1, 6) on the left.
            this.lbl_Tag.Location = new Point(this.Width - this.lbl_Tag.Location.X - this.lbl_Tag.Width, this.lbl_Tag.Location.Y);
            this.btnClose.Location = new Point(1, 6);
        }
        #endregion

        #endregion


        #region Control Events

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Nothing is raised when there are no subscribers.
            if (TagDeleted != null)
                TagDeleted(this, e);
        }

        private void OnMouseDoubleClick(object sender, EventArgs e)
        {
            if (TagDoubleClick != null)
                TagDoubleClick(this, e);
        }


        #endregion


        #region Overriden Methods

        protected override void Dispose(bool disposing)
        {
            // Disposes the container only when disposing is true, then always lets the base class
            // release the control.
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(80, 24);
            this.BorderStyle = BorderStyle.FixedSingle;
        }
        #endregion
    }
}
