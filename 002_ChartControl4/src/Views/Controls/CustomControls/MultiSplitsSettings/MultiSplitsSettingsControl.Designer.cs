using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using ChartControl4.Views.Controls.CustomControls.SplitSettings;

namespace ChartControl4.Views.Controls.CustomControls.MultiSplitsSettings
{
    partial class MultiSplitsSettingsControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Size = new System.Drawing.Size(322, 431);
        }

        #endregion

        private CustomLabel lblTitle;
        private CustomPanel pnlSplits;
        private CustomHorizentalSeparator csepHorizentalLine;
        private CustomLabel lblNewSplit;
        private AddSplitSettingsControl acNewSplit;
    }
}
