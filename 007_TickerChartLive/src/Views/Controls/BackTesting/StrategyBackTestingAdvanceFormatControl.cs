using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TickerChartLive.Views.Controls.BackTesting
{
    /// <summary>
    /// Settings panel for drawing back-tested strategies: chart style, averaging period, candle
    /// fill and outline colours, and a keep-up-fill option. For Arabic the layout is mirrored.
    /// </summary>
    public class StrategyBackTestingAdvanceFormatControl : UserControl
    {
        internal FenvoVo.CustomControls.CustomLabel lbl_PriceType;
        internal FenvoVo.CustomControls.ComboBox.CustomComboBox cb_CandleType;
        internal FenvoVo.CustomControls.CustomLabel lbl_MovingAvgPeriod;
        internal FenvoVo.CustomControls.CustomNumericUpDown nud_MovingAvgPeriod;
        internal FenvoVo.CustomControls.CustomHorizentalSeparator separator1;
        internal FenvoVo.CustomControls.CustomLabel lbl_BarUpFillColor;
        internal FenvoVo.CustomControls.CustomColorPicker clr_UpCandleFill;
        internal FenvoVo.CustomControls.CustomLabel lbl_BarDownFillColor;
        internal FenvoVo.CustomControls.CustomColorPicker clr_DownCandleFill;
        internal FenvoVo.CustomControls.CustomLabel lbl_BarOutlineColor;
        internal FenvoVo.CustomControls.CustomColorPicker clr_CandleOutline;
        internal FenvoVo.CustomControls.CustomHorizentalSeparator separator2;
        internal FenvoVo.CustomControls.CustomCheckBox chb_HollowCandles;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btn_Reset;
        internal FenvoVo.CustomControls.ComboBox.CustomComboBox cboRowMode;
        internal FenvoVo.CustomControls.CustomCheckBox chkShowAlertsColumn;
        internal FenvoVo.CustomControls.CustomNumericUpDown numRowHeight;
        internal FenvoVo.CustomControls.CustomColorPicker clrHeaderBackColor1;
        internal FenvoVo.CustomControls.CustomColorPicker clrHeaderBackColor2;
        internal FenvoVo.CustomControls.CustomColorPicker clrHeaderForeColor;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnApplyToDefault;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnApplyToAll;
        // The historical capital setting of the companies grid's format control.
        internal FenvoVo.CustomControls.CustomLabel lblHistoricalCapital;
        internal FenvoVo.CustomControls.CustomNumericUpDown HistoricalCapitalItem;
        private IContainer components;

        // The grid format panels name the restore button and the header colour pickers so.
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnRestoreToDefault { get { return btn_Reset; } }
        internal FenvoVo.CustomControls.CustomColorPicker Header_BackColor1 { get { return clrHeaderBackColor1; } }
        internal FenvoVo.CustomControls.CustomColorPicker Header_BackColor2 { get { return clrHeaderBackColor2; } }
        internal FenvoVo.CustomControls.CustomColorPicker Header_ForeColor { get { return clrHeaderForeColor; } }
        // The companies grid's format control names the same settings so.
        internal FenvoVo.CustomControls.ComboBox.CustomComboBox RowModeComboBox { get { return cboRowMode; } }
        internal FenvoVo.CustomControls.CustomNumericUpDown RowHeightNud { get { return numRowHeight; } }
        internal FenvoVo.CustomControls.CustomColorPicker SetButtonColor { get { return clrHeaderBackColor1; } }
        internal FenvoVo.CustomControls.CustomColorPicker ColorPickerSetButtonColor { get { return clrHeaderBackColor2; } }
        internal FenvoVo.CustomControls.CustomColorPicker SetTextColor { get { return clrHeaderForeColor; } }

        
        /// <summary>
        /// The order is fixed: build the controls, set direction, set captions, set defaults, then
        /// mirror the layout. Each step relies on the controls that InitDesigner creates.
        /// </summary>
        public StrategyBackTestingAdvanceFormatControl()
        {
            // DPI support is set up before any control is created.
            DpiHelper.DPISupport();

            // Scaling is turned off before the controls are built. Fixed pixel positions are then
            // used, with DPI handled by DpiHelper.
            AutoScaleMode = AutoScaleMode.None;

            InitializeComponent();

            InitDesigner();
            InitGridFormatDesigner();
            SetControlsDirection();
            SetControlsText();
            SetControlsProperties();

            // Runs last because it mirrors positions against the final Width and the control
            // sizes. Those are only known after InitializeComponent and InitDesigner have set
            // them.
            UpdateLayout();
        }

        /// <summary>
        /// Builds and positions every child control in code. Positions are in unscaled pixels
        /// because AutoScaleMode is turned off in the constructor.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                lbl_PriceType = new FenvoVo.CustomControls.CustomLabel();
                cb_CandleType = new FenvoVo.CustomControls.ComboBox.CustomComboBox(null);
                lbl_MovingAvgPeriod = new FenvoVo.CustomControls.CustomLabel();
                nud_MovingAvgPeriod = new FenvoVo.CustomControls.CustomNumericUpDown();
                separator1 = new FenvoVo.CustomControls.CustomHorizentalSeparator();
                lbl_BarUpFillColor = new FenvoVo.CustomControls.CustomLabel();
                clr_UpCandleFill = new FenvoVo.CustomControls.CustomColorPicker();
                lbl_BarDownFillColor = new FenvoVo.CustomControls.CustomLabel();
                clr_DownCandleFill = new FenvoVo.CustomControls.CustomColorPicker();
                lbl_BarOutlineColor = new FenvoVo.CustomControls.CustomLabel();
                clr_CandleOutline = new FenvoVo.CustomControls.CustomColorPicker();
                separator2 = new FenvoVo.CustomControls.CustomHorizentalSeparator();
                chb_HollowCandles = new FenvoVo.CustomControls.CustomCheckBox();
                btn_Reset = new FenvoVo.CustomControls.CustomButton.CustomButton();
                cboRowMode = new FenvoVo.CustomControls.ComboBox.CustomComboBox(null);
                chkShowAlertsColumn = new FenvoVo.CustomControls.CustomCheckBox();
                numRowHeight = new FenvoVo.CustomControls.CustomNumericUpDown();
                clrHeaderBackColor1 = new FenvoVo.CustomControls.CustomColorPicker();
                clrHeaderBackColor2 = new FenvoVo.CustomControls.CustomColorPicker();
                clrHeaderForeColor = new FenvoVo.CustomControls.CustomColorPicker();
                btnApplyToDefault = new FenvoVo.CustomControls.CustomButton.CustomButton();
                btnApplyToAll = new FenvoVo.CustomControls.CustomButton.CustomButton();

                // Layout is suspended while the fourteen controls are configured and added, so it
                // is computed once at ResumeLayout and PerformLayout.
                SuspendLayout();

                lbl_PriceType.AutoSize = true;
                lbl_PriceType.BackColor = Color.Transparent;
                lbl_PriceType.Location = new Point(16, 20);
                lbl_PriceType.Name = "lbl_PriceType";
                lbl_PriceType.Size = new Size(95, 18);
                lbl_PriceType.TabIndex = 11;
                lbl_PriceType.Text = "Chart Type :";
                lbl_PriceType.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                lbl_PriceType.NonResizableFont = true;

                cb_CandleType.BackColor = Color.Transparent;
                cb_CandleType.Location = new Point(170, 18);
                cb_CandleType.Name = "cb_CandleType";
                cb_CandleType.Padding = new Padding(4, 0, 4, 0);
                cb_CandleType.SelectedIndex = -1;
                cb_CandleType.SelectedItem = null;
                cb_CandleType.Size = new Size(190, 22);
                cb_CandleType.TabIndex = 12;
                cb_CandleType.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                cb_CandleType.NonResizableFont = true;

                lbl_MovingAvgPeriod.AutoSize = true;
                lbl_MovingAvgPeriod.BackColor = Color.Transparent;
                lbl_MovingAvgPeriod.Location = new Point(16, 57);
                lbl_MovingAvgPeriod.Name = "lbl_MovingAvgPeriod";
                lbl_MovingAvgPeriod.Size = new Size(77, 18);
                lbl_MovingAvgPeriod.TabIndex = 3;
                lbl_MovingAvgPeriod.Text = "Period :";
                lbl_MovingAvgPeriod.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                lbl_MovingAvgPeriod.NonResizableFont = true;

                nud_MovingAvgPeriod.BackColor = Color.Transparent;
                nud_MovingAvgPeriod.Location = new Point(171, 57);
                // The decimal int-array form is lo, mid, hi, flags, so this is 100. The period is
                // limited to 1 through 100.
                nud_MovingAvgPeriod.MaxValue = new decimal(new[] {100, 0, 0, 0});
                nud_MovingAvgPeriod.MinValue = new decimal(new[] {1, 0, 0, 0});
                nud_MovingAvgPeriod.Name = "nud_MovingAvgPeriod";
                // This starting value of 1 is replaced by 21 in SetControlsProperties.
                nud_MovingAvgPeriod.NumValue = new decimal(new[] {1, 0, 0, 0});
                nud_MovingAvgPeriod.Size = new Size(60, 23);
                nud_MovingAvgPeriod.TabIndex = 9;
                nud_MovingAvgPeriod.Text = "cCustomNumericUpDown1";
                nud_MovingAvgPeriod.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                // Separators at Y = 88 and Y = 203 split the panel into three groups: chart style,
                // candle colours, and the fill option.
                separator1.Location = new Point(19, 88);
                separator1.Name = "cCustomHorizentalSeparator1";
                separator1.Size = new Size(456, 2);
                separator1.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                lbl_BarUpFillColor.AutoSize = true;
                lbl_BarUpFillColor.BackColor = Color.Transparent;
                lbl_BarUpFillColor.Location = new Point(16, 99);
                lbl_BarUpFillColor.Name = "lbl_BarUpFillColor";
                lbl_BarUpFillColor.Size = new Size(134, 18);
                lbl_BarUpFillColor.TabIndex = 5;
                lbl_BarUpFillColor.Text = "Up Candle Fill Color :";
                lbl_BarUpFillColor.NonResizableFont = true;
                lbl_BarUpFillColor.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                clr_UpCandleFill.Color = Color.White;
                clr_UpCandleFill.Image = null;
                clr_UpCandleFill.Location = new Point(171, 99);
                clr_UpCandleFill.MouseOverImage = null;
                clr_UpCandleFill.Name = "clr_UpCandleFill";
                clr_UpCandleFill.Size = new Size(80, 22);
                clr_UpCandleFill.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                clr_UpCandleFill.TabIndex = 7;

                lbl_BarDownFillColor.AutoSize = true;
                lbl_BarDownFillColor.BackColor = Color.Transparent;
                lbl_BarDownFillColor.Location = new Point(16, 135);
                lbl_BarDownFillColor.Name = "lbl_BarDownFillColor";
                lbl_BarDownFillColor.Size = new Size(134, 18);
                lbl_BarDownFillColor.TabIndex = 14;
                lbl_BarDownFillColor.Text = "Down Candle Fill Color :";
                lbl_BarDownFillColor.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                lbl_BarDownFillColor.NonResizableFont = true;

                clr_DownCandleFill.Color = Color.White;
                clr_DownCandleFill.Image = null;
                clr_DownCandleFill.Location = new Point(171, 135);
                clr_DownCandleFill.MouseOverImage = null;
                clr_DownCandleFill.Name = "clr_DownCandleFill";
                clr_DownCandleFill.Size = new Size(80, 22);
                clr_DownCandleFill.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                clr_DownCandleFill.TabIndex = 15;

                lbl_BarOutlineColor.AutoSize = true;
                lbl_BarOutlineColor.BackColor = Color.Transparent;
                lbl_BarOutlineColor.Location = new Point(16, 172);
                lbl_BarOutlineColor.Name = "lbl_BarOutlineColor";
                lbl_BarOutlineColor.Size = new Size(125, 18);
                lbl_BarOutlineColor.TabIndex = 6;
                lbl_BarOutlineColor.Text = "Candle Outline Color :";
                lbl_BarOutlineColor.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                lbl_BarOutlineColor.NonResizableFont = true;

                clr_CandleOutline.Color = Color.White;
                clr_CandleOutline.Image = null;
                clr_CandleOutline.Location = new Point(171, 172);
                clr_CandleOutline.MouseOverImage = null;
                clr_CandleOutline.Name = "clr_CandleOutline";
                clr_CandleOutline.Size = new Size(80, 22);
                clr_CandleOutline.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                clr_CandleOutline.TabIndex = 8;

                separator2.Location = new Point(19, 203);
                separator2.Name = "cCustomHorizentalSeparator1";
                separator2.Size = new Size(456, 2);
                separator2.Anchor = AnchorStyles.Top | AnchorStyles.Left;


                chb_HollowCandles.BackColor = Color.Transparent;
                chb_HollowCandles.Location = new Point(19, 218);
                chb_HollowCandles.Name = "chb_HollowCandles";
                chb_HollowCandles.Size = new Size(222, 26);
                chb_HollowCandles.AutoSize = true;
                chb_HollowCandles.Text = "Preserve Up Candle Fill Color";
                chb_HollowCandles.UseVisualStyleBackColor = false;
                chb_HollowCandles.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                chb_HollowCandles.NonResizableFont = true;

                // 492 + 22 = 514, the control height, so the button sits flush against the bottom
                // edge.
                btn_Reset.Location = new Point(305, 492);
                btn_Reset.Name = "btn_Reset";
                btn_Reset.Size = new Size(170, 22);
                btn_Reset.TabIndex = 10;
                btn_Reset.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                btn_Reset.NonResizableFont = true;

                cboRowMode.Location = new Point(19, 256);
                cboRowMode.Name = "cboRowMode";
                cboRowMode.Size = new Size(190, 22);
                cboRowMode.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                chkShowAlertsColumn.BackColor = Color.Transparent;
                chkShowAlertsColumn.Location = new Point(19, 290);
                chkShowAlertsColumn.Name = "chkShowAlertsColumn";
                chkShowAlertsColumn.Size = new Size(222, 26);
                chkShowAlertsColumn.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                numRowHeight.Location = new Point(19, 326);
                numRowHeight.Name = "numRowHeight";
                numRowHeight.Size = new Size(80, 22);
                numRowHeight.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                clrHeaderBackColor1.Location = new Point(19, 362);
                clrHeaderBackColor1.Name = "clrHeaderBackColor1";
                clrHeaderBackColor1.Size = new Size(80, 22);
                clrHeaderBackColor1.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                clrHeaderBackColor2.Location = new Point(19, 396);
                clrHeaderBackColor2.Name = "clrHeaderBackColor2";
                clrHeaderBackColor2.Size = new Size(80, 22);
                clrHeaderBackColor2.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                clrHeaderForeColor.Location = new Point(19, 430);
                clrHeaderForeColor.Name = "clrHeaderForeColor";
                clrHeaderForeColor.Size = new Size(80, 22);
                clrHeaderForeColor.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                btnApplyToDefault.Location = new Point(19, 492);
                btnApplyToDefault.Name = "btnApplyToDefault";
                btnApplyToDefault.Size = new Size(130, 22);
                btnApplyToDefault.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                btnApplyToAll.Location = new Point(160, 492);
                btnApplyToAll.Name = "btnApplyToAll";
                btnApplyToAll.Size = new Size(130, 22);
                btnApplyToAll.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                Controls.Add(lbl_PriceType);
                Controls.Add(cb_CandleType);
                Controls.Add(lbl_MovingAvgPeriod);
                Controls.Add(nud_MovingAvgPeriod);
                Controls.Add(separator1);
                Controls.Add(lbl_BarUpFillColor);
                Controls.Add(clr_UpCandleFill);
                Controls.Add(lbl_BarDownFillColor);
                Controls.Add(clr_DownCandleFill);
                Controls.Add(lbl_BarOutlineColor);
                Controls.Add(clr_CandleOutline);
                Controls.Add(separator2);
                Controls.Add(chb_HollowCandles);
                Controls.Add(btn_Reset);
                Controls.Add(cboRowMode);
                Controls.Add(chkShowAlertsColumn);
                Controls.Add(numRowHeight);
                Controls.Add(clrHeaderBackColor1);
                Controls.Add(clrHeaderBackColor2);
                Controls.Add(clrHeaderForeColor);
                Controls.Add(btnApplyToDefault);
                Controls.Add(btnApplyToAll);
                ResumeLayout(false);
                PerformLayout();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Builds the historical capital row above the buttons, in unscaled pixels like
        /// InitDesigner.
        /// </summary>
        private void InitGridFormatDesigner()
        {
            try
            {
                lblHistoricalCapital = new FenvoVo.CustomControls.CustomLabel();
                HistoricalCapitalItem = new FenvoVo.CustomControls.CustomNumericUpDown();

                SuspendLayout();

                lblHistoricalCapital.AutoSize = true;
                lblHistoricalCapital.BackColor = Color.Transparent;
                lblHistoricalCapital.Location = new Point(19, 462);
                lblHistoricalCapital.Name = "lblHistoricalCapital";
                lblHistoricalCapital.Size = new Size(134, 18);
                lblHistoricalCapital.Text = "Historical Capital :";
                lblHistoricalCapital.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                lblHistoricalCapital.NonResizableFont = true;

                HistoricalCapitalItem.BackColor = Color.Transparent;
                HistoricalCapitalItem.Location = new Point(171, 460);
                HistoricalCapitalItem.MaxValue = new decimal(1000000000);
                HistoricalCapitalItem.MinValue = new decimal(0);
                HistoricalCapitalItem.Name = "HistoricalCapitalItem";
                HistoricalCapitalItem.Size = new Size(100, 22);
                HistoricalCapitalItem.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                Controls.Add(lblHistoricalCapital);
                Controls.Add(HistoricalCapitalItem);
                ResumeLayout(false);
                PerformLayout();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void SetControlsDirection()
        {
            try
            {
                // Left-to-right layouts keep the designer positions and do nothing here.
                if (!Common.GlobalFlags.IsArabic) return;
                // RightToLeft is an ambient property, so child controls inherit it and their text
                // and inner layout flip. Their Location values do not change, which is why
                // UpdateLayout moves them separately.
                RightToLeft = RightToLeft.Yes;
                return;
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
                // Each call passes the English caption and a numeric text id. This replaces the
                // placeholder captions assigned in InitDesigner.
                lbl_PriceType.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Chart Type :",
                        42);
                chb_HollowCandles.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(
                        "Preserve Up Candle Fill Color", 75);
                lbl_MovingAvgPeriod.Text =
                    TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Period :", 4);
                lbl_BarUpFillColor.Text =
                    TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Up Candle Fill Color :", 46) +
                    "";
                lbl_BarDownFillColor.Text =
                    TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Down Candle Fill Color :", 46) +
                    "";
                lbl_BarOutlineColor.Text =
                    TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Candle Outline Color :", 47);
                btn_Reset.Text =
                    TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Restore", 48);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Sets default choices: the candle style list, the fill option and the averaging period.
        /// </summary>
        private void SetControlsProperties()
        {
            try
            {
                // Each item pairs a fixed key with a translated caption. The key stays the same in
                // every language, while only the caption shown is translated.
                cb_CandleType.Items.Add(new Common.ExtendedComboBoxItem("Bar",
                    TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Candle", 31)));
                cb_CandleType.Items.Add(new Common.ExtendedComboBoxItem("ClosePrice",
                    TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(
                        "Hollow Candle", 32)));
                // Items must be added before this index is set. Index 1 is the second item
                // ("ClosePrice"), so the hollow-candle style is the default.
                cb_CandleType.SelectedIndex = 1;
                // Defaults to keeping the rising-candle fill colour.
                chb_HollowCandles.Checked = true;
                // Default averaging period, which lies within the 1 to 100 range set on the
                // control.
                nud_MovingAvgPeriod.NumValue = new decimal(21);
                // The grid panels read index 0 as column mode and index 1 as row mode.
                cboRowMode.Items.Add(new Common.ExtendedComboBoxItem("Columns", "Columns"));
                cboRowMode.Items.Add(new Common.ExtendedComboBoxItem("Rows", "Rows"));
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
                if (!Common.GlobalFlags.IsArabic) return;

                foreach (Control control in this.Controls)
                {
                    // Mirrors each control about the vertical centre line, keeping its distance
                    // from the far edge. With the width of 505 set in InitializeComponent, the
                    // chart-type label at X = 16 with width 95 moves to 505 - 95 - 16 = 394.
                    // Calling this a second time at the same width would move every control back,
                    // so it must run exactly once.
                    control.Location = new Point(this.Width - control.Size.Width - control.Location.X, control.Location.Y);
                    // Right anchoring keeps the mirrored gap to the right edge fixed if the
                    // control is later resized. Keeping the left anchor would hold the left gap
                    // instead and spoil the mirroring.
                    control.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                }

                return;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Releases the components container only when disposing explicitly. Child controls are
        /// released by the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the panel size (505 x 514) that the fixed control positions and the Arabic
        /// mirroring rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Size = new Size(505, 514);
            this.BackColor = Color.Transparent;
        }
    }
}
