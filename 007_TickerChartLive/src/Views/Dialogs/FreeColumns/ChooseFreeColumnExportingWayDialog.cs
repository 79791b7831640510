/*
 * Asks whether to export only the current free column or all free columns linked to the chart, and
 * reports the answer through ExportingWay. Each of the two buttons sets ExportingWay and then sets
 * DialogResult to OK; the class has no Cancel button. The constructor builds the controls, applies
 * translated text and mirrors their positions when Arabic is active.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.FreeColumns;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.FreeColumns
{
    public class ChooseFreeColumnExportingWayDialog : CustomForm
    {

        #region ' Properties '

        private FreeColumnExportingWay _exportingWay;
        /// <summary>
        /// Keeps the enum's default value until one of the two buttons is clicked, so it is
        /// meaningful only when DialogResult is OK.
        /// </summary>
        public FreeColumnExportingWay ExportingWay
        {
            get { return _exportingWay; }
            set { _exportingWay = value; }
        }

        #endregion

        #region ' Constructor '

        public ChooseFreeColumnExportingWayDialog()
            : base()
        {
            InitializeComponent();
            InitDesigner();

            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            SetControlsText();
            // Called last, after the controls exist and have their text, because it moves every
            // control in Controls.
            UpdateLayout();
        }
        #endregion

        #region ' Initialize Designer Controls '

        private void InitDesigner()
        {
            _lblMessage = new CustomLabel();
            _btnCurrentColumn = new CustomButton();
            _btnMultipleColumns = new CustomButton();

            this.SuspendLayout();

            _lblMessage.BackColor = System.Drawing.Color.Transparent;
            _lblMessage.Location = new System.Drawing.Point(16, 47);
            _lblMessage.Size = new System.Drawing.Size(468, 60);
            _lblMessage.NonResizableFont = true;

            _btnCurrentColumn.Location = new System.Drawing.Point(60, 107);
            _btnCurrentColumn.Size = new System.Drawing.Size(178, 25);
            _btnCurrentColumn.NonResizableFont = true;
            _btnCurrentColumn.Click += BtnExportCurrentColumn_Click;

            // Placed 20 pixels to the right of the first button. That button's X of 60 plus its
            // width of 178 gives Right 238, so this button starts at 258 and ends at 436, inside
            // the 500-wide client area.
            _btnMultipleColumns.Location = new System.Drawing.Point(_btnCurrentColumn.Right + 20, 107);
            _btnMultipleColumns.Size = new System.Drawing.Size(178, 25);
            _btnMultipleColumns.NonResizableFont = true;
            _btnMultipleColumns.Click += BtnExportMultipColumns_Click;

            Controls.Add(_lblMessage);
            Controls.Add(_btnCurrentColumn);
            Controls.Add(_btnMultipleColumns);

            this.ResumeLayout(false);
        }

        #endregion

        #region ' Private Methods '

        private void SetControlsText()
        {
            TitleText = TcTextTranslation.ArabizingFormText("Export FreeColumns", 0);
            _lblMessage.Text = TcTextTranslation.ArabizingFormText("Do you want to export the current FreeColumn, or all FreeColumns currently linked to the chart?", 1);
            _btnCurrentColumn.Text = TcTextTranslation.ArabizingFormText("Current FreeColumn", 2);
            _btnMultipleColumns.Text = TcTextTranslation.ArabizingFormText("All FreeColumns", 3);
        }

        /// <summary>
        /// Mirrors each control for Arabic, with X becoming Width minus X minus the control's
        /// width. If Width is 500, the current-column button (X 60) moves to 262 and the
        /// all-columns button (X 258) moves to 64, so they swap sides.
        /// </summary>
        private void UpdateLayout()
        {
            if (!Common.GlobalFlags.IsArabic)
                return;

            this.RightToLeft = RightToLeft.Yes;
            foreach (Control control in Controls)
            {
                control.Location = new System.Drawing.Point(Width - control.Location.X - control.Width, control.Location.Y);
            }
        }


        private void BtnExportCurrentColumn_Click(object sender, EventArgs e)
        {
            // Both handlers end the dialog with OK, so only ExportingWay tells the caller which
            // button was used.
            ExportingWay = FreeColumnExportingWay.CurrentFreeColumn;
            DialogResult = DialogResult.OK;
        }

        private void BtnExportMultipColumns_Click(object sender, EventArgs e)
        {
            ExportingWay = FreeColumnExportingWay.MultipleFreeColumns;
            DialogResult = DialogResult.OK;
        }

        #endregion

        #region ' Dispose & Designer '

        /// <summary>
        /// components holds only the container created in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components = null;
        internal CustomLabel _lblMessage;
        internal CustomButton _btnCurrentColumn;
        internal CustomButton _btnMultipleColumns;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 149);
        }

        #endregion

    }
}
