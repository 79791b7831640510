using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace TickerChartLive.Views.Controls.ApplicationSettings
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class ApplicationSelectedRowColorsControl : UserControl
    {

        //UserControl overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && _components != null)
                {
                    _components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        //Required by the Windows Form Designer
        private System.ComponentModel.Container _components;
        private TickerChartLive_Properties.clsApplicationProperties_GridColors _Properties;
        private FenvoVo.CustomControls.CustomLabel _lblSelectedRowColors;
        private FenvoVo.CustomControls.CustomCheckBox _chkSelectedRowColors;
        private FenvoVo.CustomControls.CustomLabel _lblSelectedRowBackColor;
        private FenvoVo.CustomControls.CustomLabel _lblSelectedRowFontColor;
        private FenvoVo.CustomControls.CustomLabel _lblSelectedRowBorderColor;
        private FenvoVo.CustomControls.CustomColorPicker _clrSelectedRowBackColor;
        private FenvoVo.CustomControls.CustomColorPicker _clrSelectedRowFontColor;
        private FenvoVo.CustomControls.CustomColorPicker _clrSelectedRowBorderColor;
        private FenvoVo.CustomControls.CustomButton.CustomButton _btnRestoreDefaults;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // ApplicationSelectedRowColorsControl
            // 
            AutoScaleDimensions = new SizeF(6.0F, 13.0F);
            AutoScaleMode = AutoScaleMode.None;
            Size = new Size(425, 400);
            ResumeLayout(false);
            PerformLayout();
        }

        public ApplicationSelectedRowColorsControl(TickerChartLive_Properties.clsApplicationProperties_GridColors Properties)
        {
            
            InitializeComponent();
            InitDesigner();
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            _Properties = Properties;
            SetControlsText();
            UpdateLayout();
            SetProperties(_Properties);

        }

        private void InitDesigner()
        {
            _lblSelectedRowColors = new FenvoVo.CustomControls.CustomLabel();
            _chkSelectedRowColors = new FenvoVo.CustomControls.CustomCheckBox();
            _lblSelectedRowBackColor = new FenvoVo.CustomControls.CustomLabel();
            _lblSelectedRowFontColor = new FenvoVo.CustomControls.CustomLabel();
            _lblSelectedRowBorderColor = new FenvoVo.CustomControls.CustomLabel();
            _clrSelectedRowBackColor = new FenvoVo.CustomControls.CustomColorPicker();
            _clrSelectedRowFontColor = new FenvoVo.CustomControls.CustomColorPicker();
            _clrSelectedRowBorderColor = new FenvoVo.CustomControls.CustomColorPicker();
            _btnRestoreDefaults = new FenvoVo.CustomControls.CustomButton.CustomButton();
            SuspendLayout();
            // 
            // _lblSelectedRowColors
            // 
            _lblSelectedRowColors.AutoSize = true;
            _lblSelectedRowColors.BackColor = Color.Transparent;
            _lblSelectedRowColors.Location = new Point(18, 2);
            _lblSelectedRowColors.NonResizableFont = true;
            // 
            // _lblSelectedRowBackColor
            // 
            _lblSelectedRowBackColor.AutoSize = true;
            _lblSelectedRowBackColor.BackColor = Color.Transparent;
            _lblSelectedRowBackColor.Location = new Point(_lblSelectedRowColors.Left + 10,
                                                          _lblSelectedRowColors.Bottom + 20);
            _lblSelectedRowBackColor.NonResizableFont = true;

            _clrSelectedRowBackColor.Color = Color.White;
            _clrSelectedRowBackColor.Location = new Point(_lblSelectedRowBackColor.Right + 20,
                                                          _lblSelectedRowBackColor.Top);
            _clrSelectedRowBackColor.Size = new Size(53, 19);

            _lblSelectedRowFontColor.AutoSize = true;
            _lblSelectedRowFontColor.BackColor = Color.Transparent;
            _lblSelectedRowFontColor.Location = new Point(_lblSelectedRowBackColor.Left,
                                                          _lblSelectedRowBackColor.Bottom + 15);
            _lblSelectedRowFontColor.NonResizableFont = true;

            _clrSelectedRowFontColor.Color = Color.White;
            _clrSelectedRowFontColor.Location = new Point(_lblSelectedRowFontColor.Right + 20,
                                                          _lblSelectedRowFontColor.Top);
            _clrSelectedRowFontColor.Size = new Size(53, 19);


            _lblSelectedRowBorderColor.AutoSize = true;
            _lblSelectedRowBorderColor.BackColor = Color.Transparent;
            _lblSelectedRowBorderColor.Location = new Point(_lblSelectedRowBackColor.Left,
                                                            _lblSelectedRowFontColor.Bottom + 15);
            _lblSelectedRowBorderColor.NonResizableFont = true;
            _lblSelectedRowBorderColor.SizeChanged += new EventHandler(LblSelectedRowBorderColor_SizeChanged);

            _clrSelectedRowBorderColor.Color = Color.White;
            _clrSelectedRowBorderColor.Location = new Point(_lblSelectedRowBorderColor.Right + 20,
                                                            _lblSelectedRowBorderColor.Top);
            _clrSelectedRowBorderColor.MouseOverImage = null;
            _clrSelectedRowBorderColor.Size = new Size(53, 19);

            _chkSelectedRowColors.AutoSize = true;
            _chkSelectedRowColors.BackColor = Color.Transparent;
            _chkSelectedRowColors.Location = new Point(_lblSelectedRowColors.Left + 10,
                                                       _lblSelectedRowBorderColor.Bottom + 15);
            _chkSelectedRowColors.NonResizableFont = true;

            _btnRestoreDefaults.Location = new Point(215, 375);
            _btnRestoreDefaults.Size = new Size(190, 22);
            _btnRestoreDefaults.NonResizableFont = true;
            _btnRestoreDefaults.Click += new EventHandler(BtnRestoreDefaults_Click);
            //
            // ApplicationSelectedRowColorsControl
            //
            Controls.Add(_lblSelectedRowColors);
            Controls.Add(_lblSelectedRowBackColor);
            Controls.Add(_clrSelectedRowBackColor);
            Controls.Add(_lblSelectedRowFontColor);
            Controls.Add(_clrSelectedRowFontColor);
            Controls.Add(_lblSelectedRowBorderColor);
            Controls.Add(_clrSelectedRowBorderColor);
            Controls.Add(_chkSelectedRowColors);
            Controls.Add(_btnRestoreDefaults);
            ResumeLayout(false);
            PerformLayout();
        }

        #region Control Event Methods

        private void SetControlsText()
        {
            _lblSelectedRowColors.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(Conversions.ToString(Operators.AddObject(-805077728, Operators.AddObject(805057894, -805057894))), 40);
            _chkSelectedRowColors.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(Conversions.ToString(Operators.SubtractObject(484777136, Operators.SubtractObject(-1083556435, 598809331))), 134);
            _lblSelectedRowBackColor.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(Conversions.ToString(Operators.AddObject(886240493, 886195031)), 41);
            _lblSelectedRowFontColor.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(Conversions.ToString(Operators.AddObject(92513437, 92476199)), 42);
            _lblSelectedRowBorderColor.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(Conversions.ToString(Operators.AddObject(235780744, 235736382)), 99);
            _btnRestoreDefaults.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(Conversions.ToString(Operators.XorObject(57420868, Operators.SubtractObject(57449470, 28602))), 27);
        }

        private void UpdateLayout()
        {
            if (!Common.GlobalFlags.IsArabic)
                return;

            foreach (Control ctrl in Controls)
            {
                ctrl.Location = new Point(Width - ctrl.Width - ctrl.Left, ctrl.Top);
                ctrl.RightToLeft = RightToLeft.Yes;
            }
        }

        #endregion

        #region Public Methods

        public void SetProperties(TickerChartLive_Properties.clsApplicationProperties_GridColors Properties)
        {
            _chkSelectedRowColors.Checked = Properties.UseGridSelectionCutomSettings;
            _clrSelectedRowBackColor.Color = Properties.SelectedRow_BackColor;
            _clrSelectedRowFontColor.Color = Properties.SelectedRow_FontColor;
            _clrSelectedRowBorderColor.Color = Properties.SelectedRow_BorderColor;
        }

        public void GetProperties()
        {
            _Properties.UseGridSelectionCutomSettings = _chkSelectedRowColors.Checked;
            _Properties.SelectedRow_BackColor = _clrSelectedRowBackColor.Color;
            _Properties.SelectedRow_FontColor = _clrSelectedRowFontColor.Color;
            _Properties.SelectedRow_BorderColor = _clrSelectedRowBorderColor.Color;
        }

        #endregion

        #region Event Methods

        private void LblSelectedRowBorderColor_SizeChanged(object sender, EventArgs e)
        {
            _clrSelectedRowFontColor.Left = _clrSelectedRowBackColor.Left = _clrSelectedRowBorderColor.Left = _lblSelectedRowBorderColor.Right + 20;
        }

        private void BtnRestoreDefaults_Click(object sender, EventArgs e)
        {
            if (FenvoVo.Forms.MessageBox.Service.MessageBoxService
                .ShowMessageBox
                     (new FenvoVo.Forms.MessageBox.Service.YesNoQuestionMessageBoxParams(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(Conversions.ToString(Operators.AddObject(805055058, Operators.SubtractObject(805057894, 2836))), 0), "", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(Conversions.ToString(Operators.SubtractObject(384241689, 38794)), 70)),
                     this.FindForm(), false) == DialogResult.Yes)
            {
                TickerChartLive_Properties.clsApplicationProperties_GridColors newClr = new TickerChartLive_Properties.clsApplicationProperties_GridColors();
                newClr.SetThemeColors();
                SetProperties(newClr);
            }


        }


        #endregion
    }
}
