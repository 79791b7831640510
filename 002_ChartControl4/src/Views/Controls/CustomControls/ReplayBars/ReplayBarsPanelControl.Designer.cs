using FenvoVo.CustomControls.CustomFlatButton;

namespace ChartControl4.Views.Controls.CustomControls.ReplayBars
{
    public partial class ReplayBarsPanelControl
    {
        #region Windows Fields

        private ReplayBarsSettingsControl _ReplayBarsSettingsControl;
        private FenvoVo.CustomControls.CustomFlatButton.CustomFlatButton _BtnCloseReplayBars;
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
        }

        #endregion Methods
    }

}
