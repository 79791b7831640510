using System.Windows.Forms;

using System.Drawing;
using System;
using Microsoft.VisualBasic.CompilerServices;

using FenvoVo.CustomControls;

namespace TickerChartLive.Views.Dialogs.MarketWatch
{
    public partial class MarketWatchTitleDialog : CustomForm
    {
        //Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer

        private System.ComponentModel.Container components;
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            Load += frm_MarketWatchTitle_Load;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(358, 126);

            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size(1920, 1040);
            MinimizeBox = false;
            Name = "MarketWatchTitleDialog";
            ShowIcon = false;
            Text = "";
            ResumeLayout(false);
            PerformLayout();
        }

        #region Public Properties

        private string _Title;
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        #endregion

        #region Constructors

        public MarketWatchTitleDialog()
        {
            _Title = "";
            try
            {
                //This call is required by the Windows Form Designer.
                InitializeComponent();
                InitDesigner();

                IsResizable = false;
                ShowMaxButton = false;
                ShowMinButton = false;

                AcceptButton = btnOk;
                CancelButton = btnCancel;
                SetControlsDirection();
                SetControlsText();

                UpdateLayout();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Functions

        #region SetControlsProperties

        private void SetControlsDirection()
        {
            try
            {
                if (Common.GlobalFlags.IsArabic == false)
                    return;

                RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void SetControlsText()
        {
            try
            {
                TitleText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("MarketWatch", 0);

                lblTitle.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Title:", 1);
                btnOk.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("OK", 2);
                btnCancel.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Cancel", 3);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void UpdateLayout()
        {
            try
            {
                if (Common.GlobalFlags.IsArabic == false)
                    return;
                foreach (Control c in Controls)
                    c.Location = new System.Drawing.Point(this.Width - c.Size.Width - c.Location.X, c.Location.Y);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion


        public void frm_MarketWatchTitle_Load(object sender, System.EventArgs e)
        {
            try
            {
                txtTitle.Select();
                txtTitle.Text = _Title;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Event Handlers

        private void btnOk_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                _Title = txtTitle.Text;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void btnCancel_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion
    }
}
