/*
 * Builds a small panel with an image combo listing indicator render styles and a hidden Edit
 * button beside it. The constructor's order matters. InitializeComponent sizes the panel, and
 * InitDesigner creates and places both child controls. UpdateLayout then mirrors them for Arabic,
 * and FillRenderTypes loads the theme images. The last two steps need the children that
 * InitDesigner creates.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Common;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.CustomImagesCombo;
using FenvoVo.Menu.Controls.ImageCombo;
using ObtaRia;
using System.Drawing;

namespace ChartControl4.GaldaTix.Indicators
{
    public class IndicatorRenderTypesControl : UserControl
    {
        #region Variables

        /// <summary>
        /// Item indexes follow the order used in FillRenderTypes, with the optional custom entry
        /// last at index 7.
        /// </summary>
        public CustomImagesComboBox cmboRenderTypes;
        public CustomButton btnEdit;
        private bool isCustomIndicator;
        private IContainer components;

        #endregion

        #region Constructor

        public IndicatorRenderTypesControl(bool isCustomIndicator)
        {
            this.isCustomIndicator = isCustomIndicator;
            InitializeComponent();
            InitDesigner();
            UpdateLayout();
            FillRenderTypes();
        }

        #endregion

        #region Private Methods

        private void InitDesigner()
        {
            this.cmboRenderTypes = new CustomImagesComboBox();
            this.btnEdit = new CustomButton();
            SuspendLayout();

            //
            // cmb
            //
            this.cmboRenderTypes.Location = new Point(this.Left, 5);
            this.cmboRenderTypes.Size = new Size(85, 21);

            //
            // btnEdit
            //
            this.btnEdit.Size = new Size(60, 21);
            // Placed 5 pixels right of the combo. With this.Left at 0 and the combo 85 wide, that
            // puts the button at x 90.
            this.btnEdit.Location = new Point(this.cmboRenderTypes.Right + 5, 5);
            this.btnEdit.NonResizableFont = true;
            this.btnEdit.Text = FormTextLocalizer.ArabizingFormText("Edit", 103);
            // Starts hidden; nothing in this control shows it.
            this.btnEdit.Visible = false;

            Controls.Add(this.cmboRenderTypes);
            Controls.Add(this.btnEdit);
            ResumeLayout(false);
        }

        private void FillRenderTypes()
        {
            this.cmboRenderTypes.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_Indicators_Formula_Render_LineLine));
            this.cmboRenderTypes.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_Indicators_Formula_Render_LineDots));
            this.cmboRenderTypes.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_Indicators_Formula_Render_LineSlice));
            this.cmboRenderTypes.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_Indicators_Formula_Render_LineSolid));
            this.cmboRenderTypes.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_Indicators_Formula_Render_HollowCircle));
            this.cmboRenderTypes.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_Indicators_Formula_Render_StepLine));
            this.cmboRenderTypes.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_Indicators_Formula_Render_StepLineWithDiamonds));
            // The eighth, custom entry is added only for custom indicators, and its image depends
            // on the Arabic flag.
            if (this.isCustomIndicator) cmboRenderTypes.AddItem(new ImagedComboItem(GlobalFlags.IsArabic ? Main.CurrentTheme.Chart_Indicators_Formula_Render_Custom_Arabic : Main.CurrentTheme.Chart_Indicators_Formula_Render_Custom_English));
        }

        private void UpdateLayout()
        {
            // Non-Arabic layout keeps the positions set in InitDesigner.
            if (!GlobalFlags.IsArabic) return;
            Common.ControlMirroringUtils.MirrorControls(new Control[] { cmboRenderTypes, btnEdit }, true, false);
         }

        #endregion

        #region InheritedMethods
        /// <summary>
        /// WARNING: DONT CALL THIS METHOD TILL YOU ARE SURE WHAT ARE YOU DOING
        /// </summary>
        public void UpdateControlsSizeAndLocation()
        {
            // Arabic example: the combo sits at x 55, so the button goes to 55 - 50 - 5 = 0, left
            // of the combo. Otherwise the combo is at 0 and the button at 105 + 5 = 110. Both
            // controls are placed directly here instead of through the mirroring in UpdateLayout.
            this.cmboRenderTypes.Size = new Size(105, 21);
            this.btnEdit.Size = new Size(50, 21);
            this.cmboRenderTypes.Location = new Point(GlobalFlags.IsArabic ? 55 : 0, 5);
            this.btnEdit.Location = new Point(GlobalFlags.IsArabic ?
                    this.cmboRenderTypes.Left - this.btnEdit.Width - 5 :
                    this.cmboRenderTypes.Right + 5,
                    this.cmboRenderTypes.Top);
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the child controls belong to Controls
            // and are disposed by the base Control.Dispose.
            if (disposing && this.components != null)
                this.components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Sets the 160 by 30 default size and font scaling before InitDesigner creates the
        /// children.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new Size(160, 30);
        }

        #endregion
    }
}
