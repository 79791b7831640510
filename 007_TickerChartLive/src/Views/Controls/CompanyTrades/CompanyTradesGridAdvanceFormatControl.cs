/*
 * Builds, in code, a settings panel with two color pickers, two check boxes and a help button, and
 * copies values between them and a properties object handed to the constructor. The constructor
 * creates the controls, applies translated captions, clears both check boxes and, in Arabic mode,
 * mirrors every position from right to left. Callers fill the controls with SetProperties and
 * write them back with GetProperties. Before GetProperties writes, TrackSelection logs each check
 * box whose state differs from the stored value. Every try block logs its exception to
 * ServerLogger and swallows it, so a failure leaves the steps before it applied.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common.ServerLogger;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using ObtaRia;
using FenvoVo.CustomControls;

namespace TickerChartLive.Views.Controls.CompanyTrades
{
    public partial class CompanyTradesGridAdvanceFormatControl : UserControl
    {
        /// <summary>
        /// The properties object is kept by reference, and GetProperties writes into that same
        /// instance; the constructor never copies its values into the controls, so they show
        /// defaults until SetProperties is called.
        /// </summary>
        public CompanyTradesGridAdvanceFormatControl(clsCompanyTradeProperties Properties)
        {

            // Scaling is turned off so the fixed pixel points and sizes set in InitDesigner stay
            // as written, which the mirroring arithmetic in UpdateLayout works from.
            AutoScaleMode = AutoScaleMode.None;
            // This runs before any child exists; RightToLeft is an ambient WinForms property, so
            // the children added later inherit it unless they set their own.
            SetControlsDirection();
            InitializeComponent();
            InitDesigner();

            // Together with UserPaint and AllPaintingInWmPaint, this makes the control paint into
            // an off-screen buffer, which cuts down flicker.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);

            _propCompanyTrades = Properties;
            // This must follow InitDesigner, because it overwrites the English placeholder
            // captions set there. It also comes before UpdateLayout, so that auto-sized controls
            // can take their translated size before their widths feed the mirroring.
            SetControlsText();
            // Both check boxes start unchecked; no stored value is read here.
            setControlsProperties();
            // This must run last, after every control has its final size and caption, because each
            // mirrored X is worked out from the current width of the control.
            UpdateLayout();


        }
        private void InitDesigner()
        {
            try
            {
                // The child controls are created here instead of in InitializeComponent. If any
                // step throws, the catch only logs it, and later fields stay unset.
                _ColorPicker_SpecialTradeBackground = new FenvoVo.CustomControls.CustomColorPicker();
                _Label_Text = new FenvoVo.CustomControls.CustomLabel();
                _ColorPicker_SpecialTradeText = new FenvoVo.CustomControls.CustomColorPicker();
                _Label_Background = new FenvoVo.CustomControls.CustomLabel();
                _CheckBox_PriceTextbackground = new FenvoVo.CustomControls.CustomCheckBox();
                _CheckBox_CompanySummaryBar = new FenvoVo.CustomControls.CustomCheckBox();
                // The help button is built with a tutorial identifier; the code here sets only its
                // place and style.
                _HelpControl_CompanySummaryBar = new FenvoVo.CustomControls.CustomHelpButton(Common.VideoTutorialID.company_summary_toolbar);

                // Layout is held off while positions are set and children are added.
                // ResumeLayout(false) lifts the hold without a layout pass, and PerformLayout then
                // runs exactly one.
                SuspendLayout();


                // 
                // _ColorPicker_SpecialTradeBackground
                // 
                _ColorPicker_SpecialTradeBackground.Color = Color.White;
                _ColorPicker_SpecialTradeBackground.Image = null;
                _ColorPicker_SpecialTradeBackground.Location = new Point(207, 61);
                _ColorPicker_SpecialTradeBackground.MouseOverImage = null;
                _ColorPicker_SpecialTradeBackground.Name = "_ColorPicker_SpecialTradeBackground";
                _ColorPicker_SpecialTradeBackground.Size = new Size(80, 22);
                _ColorPicker_SpecialTradeBackground.TabIndex = 29;
                // 
                // _Label_Text
                // 
                _Label_Text.AutoSize = true;
                _Label_Text.BackColor = Color.Transparent;
                _Label_Text.Location = new Point(27, 64);
                _Label_Text.Name = "_Label_Text";
                _Label_Text.Size = new Size(168, 18);
                _Label_Text.TabIndex = 28;
                _Label_Text.Text = "Highlighted Text:";
                _Label_Text.NonResizableFont = true;
                // 
                // _ColorPicker_SpecialTradeText
                // 
                _ColorPicker_SpecialTradeText.Color = Color.White;
                _ColorPicker_SpecialTradeText.Image = null;
                _ColorPicker_SpecialTradeText.Location = new Point(207, 25);
                _ColorPicker_SpecialTradeText.MouseOverImage = null;
                _ColorPicker_SpecialTradeText.Name = "_ColorPicker_SpecialTradeText";
                _ColorPicker_SpecialTradeText.Size = new Size(80, 22);
                _ColorPicker_SpecialTradeText.TabIndex = 21;
                // 
                // _Label_Background
                // 
                _Label_Background.AutoSize = true;
                _Label_Background.BackColor = Color.Transparent;
                _Label_Background.Location = new Point(27, 28);
                _Label_Background.Name = "_Label_Background";
                _Label_Background.Size = new Size(170, 18);
                _Label_Background.TabIndex = 19;
                _Label_Background.Text = "Highlighted Background:";
                _Label_Background.NonResizableFont = true;
                // 
                // _CheckBox_PriceTextbackground
                // 
                _CheckBox_PriceTextbackground.BackColor = Color.Transparent;
                _CheckBox_PriceTextbackground.Location = new Point(27, 100);
                _CheckBox_PriceTextbackground.Name = "_CheckBox_PriceTextbackground";
                _CheckBox_PriceTextbackground.Size = new Size(230, 27);
                _CheckBox_PriceTextbackground.TabIndex = 20;
                _CheckBox_PriceTextbackground.Text = "Color price background";
                _CheckBox_PriceTextbackground.UseVisualStyleBackColor = false;
                _CheckBox_PriceTextbackground.NonResizableFont = true;
                // 
                // _CheckBox_CompanySummaryBar
                // 
                _CheckBox_CompanySummaryBar.BackColor = Color.Transparent;
                _CheckBox_CompanySummaryBar.Location = new Point(27, 140);
                _CheckBox_CompanySummaryBar.Name = "_CheckBox_CompanySummaryBar";
                _CheckBox_CompanySummaryBar.Size = new Size(230, 27);
                _CheckBox_CompanySummaryBar.TabIndex = 20;
                _CheckBox_CompanySummaryBar.Text = "Show Company Summary";
                _CheckBox_CompanySummaryBar.UseVisualStyleBackColor = false;
                _CheckBox_CompanySummaryBar.NonResizableFont = true;
                _CheckBox_CompanySummaryBar.AutoSize = true;
                // 
                // _HelpControl_CompanySummaryBar
                // 
                _HelpControl_CompanySummaryBar.BackColor = Color.Transparent;
                _HelpControl_CompanySummaryBar.AutoSize = true;
                _HelpControl_CompanySummaryBar.TabIndex = 6;
                // Arabic mode starts the help button at a different point. UpdateLayout later
                // mirrors that point as well, so its final X is Width minus the button width minus
                // 203.
                if (Common.GlobalFlags.IsArabic)
                {
                    _HelpControl_CompanySummaryBar.Location = new Point(203, 145);
                }
                else
                {
                    _HelpControl_CompanySummaryBar.Location = new Point(229, 141);
                }
                _HelpControl_CompanySummaryBar.Name = "_HelpControl_CompanySummaryBar";
                // 
                // CompanyTradesGridAdvanceFormatControl
                // 

                Controls.Add(_ColorPicker_SpecialTradeBackground);
                Controls.Add(_Label_Text);
                Controls.Add(_ColorPicker_SpecialTradeText);
                Controls.Add(_Label_Background);
                Controls.Add(_CheckBox_PriceTextbackground);
                Controls.Add(_CheckBox_CompanySummaryBar);
                Controls.Add(_HelpControl_CompanySummaryBar);
                ResumeLayout(false);
                PerformLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Only Arabic mode changes the direction; otherwise the value inherited from the parent is
        /// left as it is.
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                if (Common.GlobalFlags.IsArabic)
                {
                    RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// The English caption is passed as the fallback text, together with a numeric key, and
        /// each result replaces the placeholder caption set in InitDesigner.
        /// </summary>
        private void SetControlsText()
        {
            try
            {
                _Label_Background.Text = TcTextTranslation.ArabizingFormText("Highlighted Background:", 11);
                _Label_Text.Text = TcTextTranslation.ArabizingFormText("Highlighted Text:", 12);
                _CheckBox_PriceTextbackground.Text = TcTextTranslation.ArabizingFormText("Color price background", 21);
                _CheckBox_CompanySummaryBar.Text = TcTextTranslation.ArabizingFormText("Show Company Summary", 23);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Nothing is loaded here. The real values arrive only when SetProperties is called.
        /// </summary>
        private void setControlsProperties()
        {
            _CheckBox_PriceTextbackground.Checked = false;
            _CheckBox_CompanySummaryBar.Checked = false;
        }
        /// <summary>
        /// In Arabic mode, each control's X is reflected across the panel: the distance from the
        /// left edge becomes the distance from the right edge, and Y stays unchanged. In other
        /// modes, nothing moves.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                if (Common.GlobalFlags.IsArabic)
                {
                    // Worked example: with a panel width of 320, a label at X 27 that is 170 wide
                    // moves to 320 - 170 - 27 = 123. This leaves its right edge 27 pixels from the
                    // panel's right side. A second call would mirror it back again.
                    _Label_Background.Location = new System.Drawing.Point(this.Width - _Label_Background.Size.Width - _Label_Background.Location.X, _Label_Background.Location.Y);
                    _ColorPicker_SpecialTradeBackground.Location = new System.Drawing.Point(this.Width - _ColorPicker_SpecialTradeBackground.Size.Width - _ColorPicker_SpecialTradeBackground.Location.X, _ColorPicker_SpecialTradeBackground.Location.Y);
                    _Label_Text.Location = new System.Drawing.Point(this.Width - _Label_Text.Size.Width - _Label_Text.Location.X, _Label_Text.Location.Y);
                    _ColorPicker_SpecialTradeText.Location = new System.Drawing.Point(this.Width - _ColorPicker_SpecialTradeText.Size.Width - _ColorPicker_SpecialTradeText.Location.X, _ColorPicker_SpecialTradeText.Location.Y);
                    _CheckBox_PriceTextbackground.Location = new System.Drawing.Point(this.Width - _CheckBox_PriceTextbackground.Size.Width - _CheckBox_PriceTextbackground.Location.X, _CheckBox_PriceTextbackground.Location.Y);
                    _CheckBox_CompanySummaryBar.Location = new System.Drawing.Point(this.Width - _CheckBox_CompanySummaryBar.Size.Width - _CheckBox_CompanySummaryBar.Location.X, _CheckBox_CompanySummaryBar.Location.Y);
                    _HelpControl_CompanySummaryBar.Location = new System.Drawing.Point(this.Width - _HelpControl_CompanySummaryBar.Size.Width - _HelpControl_CompanySummaryBar.Location.X, _HelpControl_CompanySummaryBar.Location.Y);

                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Reloads the controls from the object given to the constructor, so callers can reset the
        /// panel to the stored values at any time.
        /// </summary>
        public void SetProperties()
        {
            SetProperties(_propCompanyTrades);
        }
        /// <summary>
        /// The text picker takes SpecialTrade_BackColor, and the background picker takes
        /// SpecialTrade_FontColor. GetProperties writes each picker back to the same property, so a
        /// round trip with no edits leaves both colors as they were.
        /// </summary>
        private void SetProperties(clsCompanyTradeProperties properties)
        {
            try
            {
                _ColorPicker_SpecialTradeText.Color = properties.SpecialTrade_BackColor;
                _ColorPicker_SpecialTradeBackground.Color = properties.SpecialTrade_FontColor;
                _CheckBox_PriceTextbackground.Checked = properties.PriceBackgroundColor;
                _CheckBox_CompanySummaryBar.Checked = properties.ShowCompanySummaryBar;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// TrackSelection has to run before the assignments. It compares the check boxes with the
        /// stored values, and once those values are overwritten they always match, so nothing would
        /// be logged.
        /// </summary>
        public void GetProperties()
        {
            try
            {
                TrackSelection();
                // If an assignment throws, the catch logs it, and the properties assigned before
                // it keep their new values.
                _propCompanyTrades.SpecialTrade_BackColor = _ColorPicker_SpecialTradeText.Color;
                _propCompanyTrades.SpecialTrade_FontColor = _ColorPicker_SpecialTradeBackground.Color;
                _propCompanyTrades.PriceBackgroundColor = _CheckBox_PriceTextbackground.Checked;
                _propCompanyTrades.ShowCompanySummaryBar = _CheckBox_CompanySummaryBar.Checked;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Logs one action per check box, and only when its state differs from the stored flag. For
        /// example, checking the price box when the stored value is false logs
        /// ColorPriceBackgroundChecked, and leaving it unchanged logs nothing.
        /// </summary>
        private void TrackSelection()
        {
            if (_CheckBox_PriceTextbackground.Checked != _propCompanyTrades.PriceBackgroundColor)
            {
                if (_CheckBox_PriceTextbackground.Checked)
                {
                    ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.ColorPriceBackgroundChecked);
                }
                else
                {
                    ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.ColorPriceBackgroundUnchecked);
                }
            }

            // This check is independent of the one above, so a single save can log zero, one or
            // two actions.
            if (_CheckBox_CompanySummaryBar.Checked != _propCompanyTrades.ShowCompanySummaryBar)
            {
                if (_CheckBox_CompanySummaryBar.Checked)
                {
                    ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.CompanyTradesPropertiesShowSummarybar);
                }
                else
                {
                    ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.CompanyTradesPropertiesHideSummarybar);
                }
            }
        }
    }
}
