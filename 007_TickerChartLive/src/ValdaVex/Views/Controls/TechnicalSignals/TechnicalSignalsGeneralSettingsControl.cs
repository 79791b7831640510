/*
 * Shows one check box that edits the color-whole-line flag of a technical signals properties
 * object. The constructor builds the box, sets its text and, for Arabic, switches it to
 * right-to-left and mirrors its position. ReloadProperties copies the flag into the box, and
 * GetProperties copies the box back into the object. Nothing changes the object until
 * GetProperties is called.
 */
namespace TickerChartLive.Views.Controls.TechnicalSignals
{
    public class TechnicalSignalsGeneralSettingsControl : System.Windows.Forms.UserControl
    {
        private TickerChartLive_Properties.clsMarketScopeTechnicalSignalsProperties signalsProperties;
        private FenvoVo.CustomControls.CustomCheckBox chkColorWholeLine;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Setting the text comes before UpdateLayout, so the mirrored position is worked out from
        /// the box's width after its text has been set.
        /// </summary>
        public TechnicalSignalsGeneralSettingsControl(TickerChartLive_Properties.clsMarketScopeTechnicalSignalsProperties Properties)
        {
            bw.ajz.adtl();
            InitializeComponent();
            InitDesigner();

            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);

            // Stored after InitDesigner, which does not read it; ReloadProperties and
            // GetProperties do, and would fail on a null object.
            signalsProperties = Properties;

            SetControlsDirection();
            SetControlsText();
            SetControlsProperties();
            UpdateLayout();
        }

        private void InitDesigner()
        {
            this.chkColorWholeLine = new FenvoVo.CustomControls.CustomCheckBox();
            this.chkColorWholeLine.Text = "";
            this.chkColorWholeLine.AutoSize = true;
            this.chkColorWholeLine.BackColor = System.Drawing.Color.Transparent;
            this.chkColorWholeLine.Location = new System.Drawing.Point(17, 25);
            this.chkColorWholeLine.Name = bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096089950);
            this.chkColorWholeLine.TabIndex = 66;
            this.chkColorWholeLine.NonResizableFont = true;

            this.Controls.Add(this.chkColorWholeLine);
        }

        private void SetControlsDirection()
        {
            if (!Common.GlobalFlags.IsArabic)
                return;

            this.chkColorWholeLine.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            this.chkColorWholeLine.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 17764618), 43);
        }

        private void SetControlsProperties()
        {
        }

        /// <summary>
        /// This method is public, and a second call with the same Width and box size puts the box
        /// back where it started: 756 − w − (756 − w − 17) = 17.
        /// </summary>
        public void UpdateLayout()
        {
            if (!Common.GlobalFlags.IsArabic)
                return;
            this.chkColorWholeLine.Location = new System.Drawing.Point(this.Width - this.chkColorWholeLine.Size.Width - this.chkColorWholeLine.Location.X, this.chkColorWholeLine.Location.Y);
        }

        public void ReloadProperties()
        {
            // Without this call the box stays unchecked, whatever the stored flag is.
            chkColorWholeLine.Checked = signalsProperties.ColorWholeLine;
        }

        public void GetProperties()
        {
            // Reads the box even if ReloadProperties never ran, so the flag would then be saved as
            // unchecked.
            signalsProperties.ColorWholeLine = chkColorWholeLine.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = bv.ajj.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536918147);
            this.Size = new System.Drawing.Size(756, 532);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
