namespace ChartControl4.Views.Controls.CustomControls.CheckedTransparentSettings
{
    partial class CheckedTransparentSettingsControl
    {
        #region Windows Fields

        private System.ComponentModel.IContainer components = null;

        #endregion Windows Fields
        #region Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Size = new System.Drawing.Size(276, 38);
        }

        #endregion Methods
    }

}
