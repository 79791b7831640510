/*
 * Shows one category name as a bordered chip with a small close button, and reports user actions
 * to its owner through two events. The constructor first applies the base size and border, then
 * builds the button and label with theme colors and font. It then sets the text, widens the chip
 * to fit the label and positions the controls for the current language. Clicking the button raises
 * CategoryDeleted, and double-clicking either the label or the chip background raises
 * CategoryDoubleClick, both with the chip as sender.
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
    public class PublishChartCategoryControl : UserControl
    {
        #region Events

        /// <summary>
        /// Raised by a double click on the label or on the chip background; the sender passed is
        /// this chip, not the label.
        /// </summary>
        public event OnCategoryDoubleClickEventHandler CategoryDoubleClick;
        public delegate void OnCategoryDoubleClickEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Raised when the close button is clicked; the chip does not remove itself, so a
        /// subscriber has to take it out of its parent.
        /// </summary>
        public event OnCategoryDeletedEventHandler CategoryDeleted;
        public delegate void OnCategoryDeletedEventHandler(object sender, EventArgs e);

        #endregion


        #region Designer Code

        internal Button btnClose;

        internal CustomLabel lbl_Category;

        private IContainer components;

        /// <summary>
        /// Handlers are attached before layout is suspended; where BackColor is assigned more than
        /// once, the final theme color is the one that stays.
        /// </summary>
        private void InitDesigner()
        {
            this.btnClose = new Button();
            this.btnClose.Click += new EventHandler(btnClose_Click);
            this.lbl_Category = new CustomLabel();
            this.lbl_Category.DoubleClick += new EventHandler(OnMouseDoubleClick);
            this.DoubleClick += new EventHandler(OnMouseDoubleClick);
            this.SuspendLayout();

            // btnClose
            this.btnClose.AutoSize = true;
            this.btnClose.BackColor = Color.Transparent;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.ImageAlign = ContentAlignment.TopLeft;
            this.btnClose.Location = new Point(1, 1);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(13, 13);
            this.btnClose.TabIndex = 0;
            this.btnClose.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.BackColor = SystemColors.Control;

            // The close mark is the theme image drawn centered as the background, so the button
            // carries no text.
            this.btnClose.BackgroundImage = Main.CurrentTheme.CustomColumn_FormulaBody_Math_CloseCondition;
            this.btnClose.BackgroundImageLayout = ImageLayout.Center;

            this.btnClose.BackColor = Main.CurrentTheme.CustomColumn_Condition_BackColor1;

            // lbl_Category
            this.lbl_Category.BackColor = SystemColors.Control;
            this.lbl_Category.Location = new Point(0, 0);
            this.lbl_Category.TabIndex = 6;
            this.lbl_Category.TextAlign = ContentAlignment.MiddleLeft;
            this.lbl_Category.BackColor = SystemColors.Control;
            this.lbl_Category.SetFont(Main.CurrentTheme.NormalFont.NonResizableFont);
            this.lbl_Category.LabelForeColor = Main.CurrentTheme.CustomColumn_Condition_Operand_FontColor;
            this.lbl_Category.MinimumSize = new Size(0, 30);
            this.lbl_Category.AutoSize = true;
            // Ten pixels of padding on each side keep the text off the border, and the 30-pixel
            // minimum height matches the chip height set in InitializeComponent.
            this.lbl_Category.Padding = new Padding(10, 0, 10, 0);
            this.lbl_Category.BackColor = Main.CurrentTheme.CustomColumn_Condition_BackColor1;

            this.BackColor = Main.CurrentTheme.CustomColumn_Condition_BackColor1;

            // PubilshChart_Category
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lbl_Category);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion


        #region Constructor

        public PublishChartCategoryControl(string category)
        {
            InitializeComponent();
            InitDesigner();

            this.lbl_Category.Text = category;

            // The label width is read after the text is set, so the chip follows the auto-sized
            // label plus 10 pixels; a 60-pixel label gives a 70-pixel chip.
            this.Width = lbl_Category.Width + 10;

            // UpdateLayout mirrors positions against Width, so it must run after Width is final.
            UpdateLayout();
        }

        #endregion

        #region Helper Procedures

        #region Translated Arabic Controls

        /// <summary>
        /// Mirrors X as Width minus X minus the element's width. With Width 70 and a 13-pixel
        /// button at X 1, the button goes to 70 - 1 - 13 = 56, at the right edge. In Arabic mode a
        /// 60-pixel label at X 0 moves to 70 - 0 - 60 = 10, and the button returns to X 1 on the
        /// left.
        /// </summary>
        private void UpdateLayout()
        {
            this.btnClose.Location = new Point(this.Width - this.btnClose.Location.X - this.btnClose.Width, this.btnClose.Location.Y);

            // move controls to the right (when Arabic) 
            if (!GlobalFlags.IsArabic)
                return;

            this.lbl_Category.Location = new Point(this.Width - this.lbl_Category.Location.X - this.lbl_Category.Width, this.lbl_Category.Location.Y);
            this.btnClose.Location = new Point(1, 1);
        }
        #endregion

        #endregion


        #region Control Events

        private void btnClose_Click(object sender, EventArgs e)
        {
            // With no subscriber nothing happens; the incoming EventArgs is forwarded unchanged
            // with this chip as sender.
            if (CategoryDeleted != null)
                CategoryDeleted(this, e);
        }

        private void OnMouseDoubleClick(object sender, EventArgs e)
        {
            if (CategoryDoubleClick != null)
                CategoryDoubleClick(this, e);
        }
        #endregion


        #region Overriden Methods

        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on an explicit Dispose call, not during
            // finalization.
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
            this.Size = new System.Drawing.Size(80, 30);
            this.BorderStyle = BorderStyle.FixedSingle;
        }
        #endregion
    }
}
