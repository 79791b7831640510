using System.Diagnostics;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Common;
using FenvoVo.CustomControls;
using TickerChartLive_Properties;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.ChartSignature;
using TickerChartLive.Views.Dailogs.Chart;
using Microsoft.VisualBasic.CompilerServices;

namespace TickerChartLive.Views.Controls.ApplicationSettings
{
    [DesignerGenerated()]
    public class ApplicationChartOtherSettingsControl : System.Windows.Forms.UserControl
    {
        private clsApplicationProperties_ChartGlobaleSettings chartGlobalSettings;
        internal FenvoVo.CustomControls.CustomCheckBox chkDrawingCursorAppear;
        internal FenvoVo.CustomControls.CustomCheckBox chkPreserveZoom;
        internal FenvoVo.CustomControls.CustomHelpButton helpButton;
        internal FenvoVo.CustomControls.CustomCheckBox chkShowAppSignature;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnChartSignature;
        internal FenvoVo.CustomControls.CustomCheckBox chkShowYAxisPlusSign;
        internal FenvoVo.CustomControls.CustomCheckBox chkAdjustData;

        //UserControl overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.Container components = null;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            //ApplicationChartOtherSettingsControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ApplicationChartOtherSettingsControl";
            this.Size = new System.Drawing.Size(425, 400);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public ApplicationChartOtherSettingsControl(clsApplicationProperties_ChartGlobaleSettings applicationChartGlobalProperties)
        {
            //This call is required by the Windows Form Designer.
            AutoScaleMode = AutoScaleMode.None;
            InitializeComponent();
            InitDesigner();
            this.chartGlobalSettings = applicationChartGlobalProperties;
            //Add any initialization after the InitializeComponent() call

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetControlsDirection();
            SetControlsText();
            SetControlsProperties();
            UpdateLayout();
        }

        private void InitDesigner()
        {
            chkDrawingCursorAppear = new FenvoVo.CustomControls.CustomCheckBox();
            chkPreserveZoom = new FenvoVo.CustomControls.CustomCheckBox();
            chkShowAppSignature = new FenvoVo.CustomControls.CustomCheckBox();
            chkShowYAxisPlusSign = new FenvoVo.CustomControls.CustomCheckBox();
            btnChartSignature = new FenvoVo.CustomControls.CustomButton.CustomButton();
            chkAdjustData = new FenvoVo.CustomControls.CustomCheckBox();
            helpButton = new FenvoVo.CustomControls.CustomHelpButton(Common.VideoTutorialID.Application_Settings);
            SuspendLayout();
            // 
            // chkDrawingCursorAppear
            // 
            chkDrawingCursorAppear.BackColor = System.Drawing.Color.Transparent;
            chkDrawingCursorAppear.Location = new System.Drawing.Point(22, 3);
            chkDrawingCursorAppear.Size = new System.Drawing.Size(268, 22);
            chkDrawingCursorAppear.UseVisualStyleBackColor = false;
            chkDrawingCursorAppear.NonResizableFont = true;
            // 
            // chkPreserveZoom
            // 
            chkPreserveZoom.BackColor = System.Drawing.Color.Transparent;
            chkPreserveZoom.Location = new System.Drawing.Point(22, 41);
            chkPreserveZoom.Size = new System.Drawing.Size(350, 22);
            chkPreserveZoom.UseVisualStyleBackColor = false;
            chkPreserveZoom.NonResizableFont = true;
            // 
            // chkShowAppSignature
            // 
            chkShowAppSignature.BackColor = System.Drawing.Color.Transparent;
            chkShowAppSignature.Location = new System.Drawing.Point(22, 79);
            chkShowAppSignature.Size = new System.Drawing.Size(100, 22);
            chkShowAppSignature.UseVisualStyleBackColor = false;
            chkShowAppSignature.NonResizableFont = true;
            // 
            // btnChartSignature
            // 
            btnChartSignature.Location = new System.Drawing.Point(130, 78);
            btnChartSignature.Size = new System.Drawing.Size(90, 22);
            btnChartSignature.NonResizableFont = true;
            btnChartSignature.Click += btnChartSignature_clicked;
            // 
            // chkShowYAxisPlusSign
            // 
            chkShowYAxisPlusSign.BackColor = System.Drawing.Color.Transparent;
            chkShowYAxisPlusSign.Location = new System.Drawing.Point(22, 117);
            chkShowYAxisPlusSign.Size = new System.Drawing.Size(300, 22);
            chkShowYAxisPlusSign.TabIndex = 14;
            chkShowYAxisPlusSign.UseVisualStyleBackColor = false;
            chkShowYAxisPlusSign.NonResizableFont = true;
            chkShowYAxisPlusSign.Paint += chkShowYAxisPlusSign_Paint;
            // 
            // helpButton
            // 
            helpButton.BackColor = System.Drawing.Color.Transparent;
            helpButton.AutoSize = true;
            helpButton.Location = new System.Drawing.Point(290, 5);
            // 
            // chkAdjustData
            // 
            chkAdjustData.BackColor = System.Drawing.Color.Transparent;
            chkAdjustData.Location = new System.Drawing.Point(22, 155);
            chkAdjustData.Size = new System.Drawing.Size(450, 22);
            chkAdjustData.UseVisualStyleBackColor = false;
            chkAdjustData.NonResizableFont = true;
            // 
            // ApplicationChartOtherSettingsControl
            // 
            Controls.Add(chkDrawingCursorAppear);
            Controls.Add(chkPreserveZoom);
            Controls.Add(helpButton);
            Controls.Add(chkShowAppSignature);
            Controls.Add(btnChartSignature);
            Controls.Add(chkShowYAxisPlusSign);
            Controls.Add(chkAdjustData);
            ResumeLayout(false);
            PerformLayout();
        }
        private void chkShowYAxisPlusSign_Paint(object sender, PaintEventArgs e)
        {
            string strEnableYAxis1 = Services.TextTranslation.TcTextTranslation.ArabizingFormText("Show", 115);
            string strEnableYAxis2 = Services.TextTranslation.TcTextTranslation.ArabizingFormText("Plus Sign", 116);

            SizeF szStrEnableYAxis1 = TextUtils.MeasureString(e.Graphics, strEnableYAxis1, chkShowYAxisPlusSign.Font);
            SizeF szStrEnableYAxis2 = TextUtils.MeasureString(e.Graphics, strEnableYAxis2, chkShowYAxisPlusSign.Font);

            Image imgPlusSign = ObtaRia.Main.CurrentTheme.PlusSignImage;

            RectangleF rcStrEnableYAxis1 = new RectangleF(19f, 0, szStrEnableYAxis1.Width, chkShowYAxisPlusSign.Height);
            var imagePlusSignLocX = (float)rcStrEnableYAxis1.Right + 5;
            RectangleF rcImgPlusSign = new RectangleF(imagePlusSignLocX, 0.0f, imgPlusSign.Width, chkShowYAxisPlusSign.Height);
            var strEnableYAxis2RightLoc = (float)rcImgPlusSign.Right + 5;
            RectangleF rcStrEnableYAxis2 = new RectangleF(strEnableYAxis2RightLoc, 0, szStrEnableYAxis2.Width, chkShowYAxisPlusSign.Height);


            if (GlobalFlags.IsArabic)
            {
                rcStrEnableYAxis1.X = chkShowYAxisPlusSign.Width - rcStrEnableYAxis1.X - rcStrEnableYAxis1.Width;
                rcImgPlusSign.X = rcStrEnableYAxis1.X - rcImgPlusSign.Width - 5;
                rcStrEnableYAxis2.X = rcImgPlusSign.X - rcStrEnableYAxis2.Width - 5;
            }

            StringFormat strFormatXAxis = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.ComboStyle, StringAlignment.Center, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap : StringFormatFlags.NoWrap);
            using (SolidBrush brText = new SolidBrush(chkShowYAxisPlusSign.ForeColor))
            {
                TextUtils.DrawString(e.Graphics, strEnableYAxis1, chkShowYAxisPlusSign.Font, brText, new RectangleF(rcStrEnableYAxis1.X, 0, rcStrEnableYAxis1.Width, rcStrEnableYAxis1.Height),
                    strFormatXAxis);

                e.Graphics.DrawImageUnscaled(imgPlusSign, (int)rcImgPlusSign.X, (int)rcImgPlusSign.Y);

                TextUtils.DrawString(e.Graphics, strEnableYAxis2, chkShowYAxisPlusSign.Font, brText, new RectangleF(rcStrEnableYAxis2.X, 0, rcStrEnableYAxis2.Width, rcStrEnableYAxis2.Height),
                    strFormatXAxis);
            }
        }

        private void SetControlsDirection()
        {
            if (GlobalFlags.IsArabic)
            {
                chkDrawingCursorAppear.RightToLeft = RightToLeft.Yes;
                chkPreserveZoom.RightToLeft = RightToLeft.Yes;
                helpButton.RightToLeft = RightToLeft.Yes;
                chkShowYAxisPlusSign.RightToLeft = RightToLeft.Yes;
                chkShowAppSignature.RightToLeft = RightToLeft.Yes;
                btnChartSignature.RightToLeft = RightToLeft.Yes;
            }
        }
        private void SetControlsText()
        {
            chkDrawingCursorAppear.Text = TcTextTranslation.ArabizingFormText("Drawing Icon with Cursor", 86);
            chkPreserveZoom.Text = TcTextTranslation.ArabizingFormText("Preserve Zoom Range When Loading a New Chart", 91);
            chkShowAppSignature.Text = TcTextTranslation.ArabizingFormText("Signature", 101);
            btnChartSignature.Text = TcTextTranslation.ArabizingFormText("Signature", 102);

            chkAdjustData.Text = TcTextTranslation.ArabizingFormText("Adjust intraday 1 minute data when there are missing", 220);
        }

        public void SetControlsProperties()
        {
            chkDrawingCursorAppear.Checked = clsChartGlobaleProperties.ShowDrawingIconWithCursor;
            chkPreserveZoom.Checked = clsChartGlobaleProperties.PreserveZoom;
            chkShowAppSignature.Checked = chartGlobalSettings.ShowSignature;
            chkShowYAxisPlusSign.Checked = clsChartGlobaleProperties.ShowPlusSign;
            chkAdjustData.Checked = clsChartGlobaleProperties.AdjustData;
        }

        private void UpdateLayout()
        {
            if (GlobalFlags.IsArabic)
            {
                chkDrawingCursorAppear.Location = new Point(this.Width - chkDrawingCursorAppear.Size.Width - chkDrawingCursorAppear.Location.X, chkDrawingCursorAppear.Location.Y);
                chkPreserveZoom.Location = new Point(this.Width - chkPreserveZoom.Size.Width - chkPreserveZoom.Location.X, chkPreserveZoom.Location.Y);
                chkShowAppSignature.Location = new Point(this.Width - chkShowAppSignature.Size.Width - chkShowAppSignature.Location.X, chkShowAppSignature.Location.Y);
                btnChartSignature.Location = new Point(this.Width - btnChartSignature.Size.Width - btnChartSignature.Location.X, btnChartSignature.Location.Y);
                chkShowYAxisPlusSign.Location = new Point(this.Width - chkShowYAxisPlusSign.Size.Width - chkShowYAxisPlusSign.Location.X, chkShowYAxisPlusSign.Location.Y);
                chkAdjustData.Location = new Point(this.Width - chkAdjustData.Size.Width - chkAdjustData.Location.X, chkAdjustData.Location.Y);
                helpButton.Location = new Point(this.Width - helpButton.Size.Width - helpButton.Location.X, helpButton.Location.Y);
            }
        }

        private void btnChartSignature_clicked(object sender, EventArgs e)
        {
            var chartSignature = new ChartSignature();
            if (!string.IsNullOrEmpty(chartGlobalSettings.SignatureFormat))
            {
                chartSignature.FromFormat(chartGlobalSettings.SignatureFormat);
            }
            if (new ChartSignatureDialog(chartSignature, (Bitmap)null, RectangleF.Empty).ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            chartGlobalSettings.SignatureFormat = chartSignature.ToFormat();
            chartGlobalSettings.ShowSignature = true;
            chkShowAppSignature.Checked = true;
        }
    }
}
