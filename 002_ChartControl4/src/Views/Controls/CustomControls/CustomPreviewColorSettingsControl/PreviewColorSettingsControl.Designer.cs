namespace ChartControl4.Views.Controls.CustomControls.CustomPreviewColorSettingsControl
{
    public partial class PreviewColorSettingsControl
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
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Size = new System.Drawing.Size(22, 22);
        }

        #endregion Methods
    }
}
