/*
 * Provides a settings panel with one check box that holds whether the smart order dialog is shown
 * after a stop alert or order alert is added. The constructor builds the check box, applies
 * right-to-left and mirroring for Arabic, and sets its translated text. A host pushes the current
 * setting in through SetProperties and reads it back with GetProperties.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Common;
using ObtaRia;

using TickerChartLive.Services.Trading.PaperTrading;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.TextTranslation;



namespace TickerChartLive.Views.Controls.Trading.PaperTrading
{
    public class PaperTradingGeneralSettingsControl : UserControl
    {
        #region -- Members -------------------------------
        #endregion

        #region -- Constructor ---------------------------
        public PaperTradingGeneralSettingsControl()
        {
            InitializeComponent();
            // Set after InitializeComponent so this 400 by 349 size replaces the 400 by 400 it
            // assigns.
            this.Size = new Size(400, 349);
            InitDesigner();
            SetControlsDirection();
            SetControlsText();
            UpdateLayout();
        }
        #endregion

        #region -- Private Methods -----------------------
        private void InitDesigner()
        {
            chkAlertDialog = new FenvoVo.CustomControls.CustomCheckBox();

            //SuspendLayout
            this.SuspendLayout();

            //chkAlertDialog
            chkAlertDialog.BackColor = System.Drawing.Color.Transparent;
            chkAlertDialog.Location = new System.Drawing.Point(10, 10);
            chkAlertDialog.Size = new System.Drawing.Size(400, 22);
            chkAlertDialog.TabIndex = 0;
            chkAlertDialog.UseVisualStyleBackColor = false;
            chkAlertDialog.NonResizableFont = true;     


            //Me
            this.Controls.Add(chkAlertDialog);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Only sets right-to-left for Arabic; UpdateLayout handles the check box's position
        /// separately.
        /// </summary>
        private void SetControlsDirection()
        {
            if (GlobalFlags.IsArabic)
            {
                this.RightToLeft = RightToLeft.Yes;
            }
        }

        private void SetControlsText()
        {
            chkAlertDialog.Text = TcTextTranslation.ArabizingFormText("Show smart order dialog after adding a stop alert or order alert;إظهار الأمر الذكي الحوار بعد إضافة توقف تنبيه أمر التنبيه أو", 8);
        }

        public void UpdateLayout()
        {
            if (GlobalFlags.IsArabic)
            {
                ControlMirroringUtils.MirrorControls(new Control[] { chkAlertDialog }, false, false);
            }
        }
        #endregion

        #region -- Public Methods ------------------------
        /// <summary>
        /// Loads the stored flag into the check box. GetProperties returns whatever is checked when
        /// it is called, so the two form a round trip.
        /// </summary>
        public void SetProperties(bool showAddSmartOrderDialogAfterAddingAlert)
        {
            chkAlertDialog.Checked = showAddSmartOrderDialogAfterAddingAlert;
        }

        public bool GetProperties()
        {
            return chkAlertDialog.Checked;
        }
        #endregion

        #region -- Design --------------------------------
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        internal FenvoVo.CustomControls.CustomCheckBox chkAlertDialog;

        /// <summary>
        /// Dispose used resources.
        /// </summary>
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(400, 400);
        }
        #endregion

    }
}
