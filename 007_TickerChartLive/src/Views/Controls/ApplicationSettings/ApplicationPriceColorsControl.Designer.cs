using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;

namespace TickerChartLive.Views.Controls.ApplicationSettings
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class ApplicationPriceColorsControl : UserControl
    {

        //UserControl overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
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
        internal FenvoVo.CustomControls.CustomButton.CustomButton _btnRestoreDefaults;
        internal FenvoVo.CustomControls.CustomColorPicker _clrPriceDown;
        internal FenvoVo.CustomControls.CustomColorPicker _clrPriceUp;
        internal FenvoVo.CustomControls.CustomLabel _lblPriceDown;
        internal FenvoVo.CustomControls.CustomLabel _lblPriceUp;
        internal FenvoVo.CustomControls.CustomLabel _lblPriceColorsTitle;
        private TickerChartLive_Properties.clsApplicationProperties_GridColors _Properties;

        
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.
        //Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // ApplicationPriceColorsControl
            // 
            AutoScaleDimensions = new SizeF(6.0F, 13.0F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(1624377527);
            Size = new Size(425, 400);
            ResumeLayout(false);
            PerformLayout();
        }

        public ApplicationPriceColorsControl(TickerChartLive_Properties.clsApplicationProperties_GridColors Properties)
        {
            
            AutoScaleMode = AutoScaleMode.None;
            InitializeComponent();
            InitDesigner();
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            _Properties = Properties;
            SetControlsDirection();
            SetControlsText();
            setControlsProperties();
            UpdateLayout();
            SetProperties(_Properties);
        }

        private void InitDesigner()
        {
            try
            {
                _btnRestoreDefaults = new FenvoVo.CustomControls.CustomButton.CustomButton();
                _btnRestoreDefaults.Click += new EventHandler(btnRestoreDefaults_Click);
                _clrPriceDown = new FenvoVo.CustomControls.CustomColorPicker();
                _clrPriceUp = new FenvoVo.CustomControls.CustomColorPicker();
                _lblPriceDown = new FenvoVo.CustomControls.CustomLabel();
                _lblPriceUp = new FenvoVo.CustomControls.CustomLabel();
                _lblPriceColorsTitle = new FenvoVo.CustomControls.CustomLabel();
                SuspendLayout();
                // 
                // _btnRestoreDefaults
                // 
                _btnRestoreDefaults.Location = new Point(215, 375);
                _btnRestoreDefaults.Name = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(-1714201480);
                _btnRestoreDefaults.Size = new Size(190, 22);
                _btnRestoreDefaults.TabIndex = 13;
                _btnRestoreDefaults.NonResizableFont = true;
                // 
                // _clrPriceDown
                // 
                _clrPriceDown.Color = Color.White;
                _clrPriceDown.Image = null;
                _clrPriceDown.Location = new Point(168, 86);
                _clrPriceDown.MouseOverImage = null;
                _clrPriceDown.Name = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(384179395);
                _clrPriceDown.Size = new Size(53, 19);
                _clrPriceDown.TabIndex = 11;
                // 
                // _clrPriceUp
                // 
                _clrPriceUp.Color = Color.White;
                _clrPriceUp.Image = null;
                _clrPriceUp.Location = new Point(168, 45);
                _clrPriceUp.MouseOverImage = null;
                _clrPriceUp.Name = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(473231260);
                _clrPriceUp.Size = new Size(53, 19);
                _clrPriceUp.TabIndex = 10;
                // 
                // _lblPriceDown
                // 
                _lblPriceDown.AutoSize = true;
                _lblPriceDown.BackColor = Color.Transparent;
                _lblPriceDown.Location = new Point(19, 86);
                _lblPriceDown.Name = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(1574703837);
                _lblPriceDown.Size = new Size(94, 18);
                _lblPriceDown.TabIndex = 9;
                _lblPriceDown.Text = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Operators.XorObject(-58931628, Microsoft.VisualBasic.CompilerServices.Operators.XorObject(20027011, 45226763)));
                _lblPriceDown.NonResizableFont = true;
                // 
                // _lblPriceUp
                // 
                _lblPriceUp.AutoSize = true;
                _lblPriceUp.BackColor = Color.Transparent;
                _lblPriceUp.Location = new Point(19, 45);
                _lblPriceUp.Name = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(1826049918);
                _lblPriceUp.Size = new Size(94, 18);
                _lblPriceUp.TabIndex = 8;
                _lblPriceUp.Text = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Operators.XorObject(955397425, Microsoft.VisualBasic.CompilerServices.Operators.AddObject(1694578987, 645036538)));
                _lblPriceUp.NonResizableFont = true;
                // 
                // _lblPriceColorsTitle
                // 
                _lblPriceColorsTitle.AutoSize = true;
                _lblPriceColorsTitle.BackColor = Color.Transparent;
                _lblPriceColorsTitle.Location = new Point(18, 2);
                _lblPriceColorsTitle.Name = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Operators.XorObject(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(598809331, Microsoft.VisualBasic.CompilerServices.Operators.SubtractObject(-484777136, 484777136)), -948038993));
                _lblPriceColorsTitle.Size = new Size(99, 19);
                _lblPriceColorsTitle.TabIndex = 7;
                _lblPriceColorsTitle.Text = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(-1384781304);
                _lblPriceColorsTitle.NonResizableFont = true;

                // 
                // ApplicationPriceColorsControl
                // 
                Controls.Add(_btnRestoreDefaults);
                Controls.Add(_clrPriceDown);
                Controls.Add(_clrPriceUp);
                Controls.Add(_lblPriceDown);
                Controls.Add(_lblPriceUp);
                Controls.Add(_lblPriceColorsTitle);
                ResumeLayout(false);
                PerformLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #region Control Event Methods

        private void SetControlsDirection()
        {
            try
            {
                if (!GlobalFlags.IsArabic)
                    return;

                _lblPriceColorsTitle.RightToLeft = RightToLeft.Yes;
                _lblPriceUp.RightToLeft = RightToLeft.Yes;
                _lblPriceDown.RightToLeft = RightToLeft.Yes;
                _btnRestoreDefaults.RightToLeft = RightToLeft.Yes;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void SetControlsText()
        {
            try
            {
                _lblPriceColorsTitle.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Operators.SubtractObject(-618506585, -618471139)), 48);
                _lblPriceUp.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Operators.XorObject(Microsoft.VisualBasic.CompilerServices.Operators.SubtractObject(1334836217, 1334791235), 1)), 49);
                _lblPriceDown.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Operators.XorObject(Microsoft.VisualBasic.CompilerServices.Operators.SubtractObject(-802984998, 753563447), Microsoft.VisualBasic.CompilerServices.Operators.XorObject(2102851114, 1428287658))), 50);
                _btnRestoreDefaults.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Operators.XorObject(1384818230, Microsoft.VisualBasic.CompilerServices.Operators.SubtractObject(1384780172, 38058))), 27);

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }


        private void setControlsProperties()
        {
            
        }



        #endregion

        #region Methods

        private void UpdateLayout()
        {
            try
            {
                if (!GlobalFlags.IsArabic)
                    return;

                _lblPriceColorsTitle.Location = new Point(Width - _lblPriceColorsTitle.Size.Width - _lblPriceColorsTitle.Location.X, _lblPriceColorsTitle.Location.Y);

                _lblPriceUp.Location = new Point(Width - _lblPriceUp.Size.Width - _lblPriceUp.Location.X, _lblPriceUp.Location.Y);

                _clrPriceUp.Location = new Point(Width - _clrPriceUp.Size.Width - _clrPriceUp.Location.X, _clrPriceUp.Location.Y);

                _lblPriceDown.Location = new Point(Width - _lblPriceDown.Size.Width - _lblPriceDown.Location.X, _lblPriceDown.Location.Y);

                _clrPriceDown.Location = new Point(Width - _clrPriceDown.Size.Width - _clrPriceDown.Location.X, _clrPriceDown.Location.Y);

                _btnRestoreDefaults.Location = new Point(Width - _btnRestoreDefaults.Size.Width - _btnRestoreDefaults.Location.X, _btnRestoreDefaults.Location.Y);

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        public void SetProperties(TickerChartLive_Properties.clsApplicationProperties_GridColors properties)
        {
            try
            {
                _clrPriceUp.Color = properties.PriceUpColor;
                _clrPriceDown.Color = properties.PriceDownColor;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        public void GetProperties()
        {
            try
            {
                _Properties.PriceUpColor = _clrPriceUp.Color;
                _Properties.PriceDownColor = _clrPriceDown.Color;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Event Methods

        private void btnRestoreDefaults_Click(object sender, EventArgs e)
        {
            try
            {
                if (FenvoVo.Forms.MessageBox.Service.MessageBoxService
                    .ShowMessageBox
                         (new FenvoVo.Forms.MessageBox.Service.YesNoQuestionMessageBoxParams(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(326188821, 326180897)), 0), "", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(Microsoft.VisualBasic.CompilerServices.Operators.XorObject(157566255, Microsoft.VisualBasic.CompilerServices.Operators.XorObject(600363259, 600372113)), 600363259)), 71)),
                         this.FindForm(), false) == DialogResult.Yes)
                {
                    TickerChartLive_Properties.clsApplicationProperties_GridColors newClr = new TickerChartLive_Properties.clsApplicationProperties_GridColors();
                    newClr.SetThemeColors();
                    SetProperties(newClr);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion
    }
}
