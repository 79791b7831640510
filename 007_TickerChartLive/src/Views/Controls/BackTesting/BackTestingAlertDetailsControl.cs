/*
 * Builds a panel that shows one back-testing strategy alert as a title above seven rows, each a
 * fixed-width caption label next to an auto-sized value label. The constructor runs a fixed
 * sequence: set the control's size, create and place the labels, switch to right-to-left for
 * Arabic, fill captions and values from the alert info, then mirror label positions for Arabic.
 * The order matters because filling needs the labels to exist, and mirroring reads the control
 * width and each label's width at that moment. Every step except the size setup catches and logs
 * its own exceptions, so a failing step leaves its labels partly filled while later steps still
 * run.
 */
using Common;
using System;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;
using TickerChartLive_Properties;
using Common.ServerLogger;
using FieldFormatter = Common.FormattingValuesUtilsForLive;

namespace TickerChartLive.Views.Controls.BackTesting
{
    /// <summary>
    /// A read-only panel; nothing in it changes after construction, so showing a different alert
    /// means building a new instance.
    /// </summary>
    public class BackTestingAlertDetailsControl : UserControl
    {
        #region Components Definitions
        /// <summary>
        /// Title label at the top; the caption and value fields below form seven rows at Y = 30,
        /// 53, 76, 99, 122, 145 and 168 (23 pixels apart), with captions at X = 10 and values at X
        /// = 94.
        /// </summary>
        internal CustomLabel lblTitle;
        internal CustomLabel lblCompanyCaption;
        internal CustomLabel lblCompanyValue;
        internal CustomLabel lblStrategyCaption;
        internal CustomLabel lblStrategyValue;
        internal CustomLabel lblSignalTypeCaption;
        internal CustomLabel lblSignalTypeValue;
        internal CustomLabel lblPriceCaption;
        internal CustomLabel lblPriceValue;
        internal CustomLabel lblIntervalCaption;
        internal CustomLabel lblIntervalValue;
        internal CustomLabel lblDateCaption;
        internal CustomLabel lblDateValue;
        internal CustomLabel lblTimeCaption;
        internal CustomLabel lblTimeValue;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        /// <summary>
        /// The alert info is read only in SetControlsText; a null alertInfo throws there and is
        /// logged, leaving every label except the captions empty.
        /// </summary>
        public BackTestingAlertDetailsControl(clsStrategyBackTestingAchievedAlertInfo alertInfo)
        {
            // InitDesigner, SetControlsDirection, SetControlsText and UpdateLayout each log their
            // own exceptions, so this catch mainly sees failures from InitializeComponent, which
            // has no handler of its own.
            try
            {
                InitializeComponent();
                InitDesigner();
                SetControlsDirection();
                SetControlsText(alertInfo);
                UpdateLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #region Initialize Components
        /// <summary>
        /// Builds the labels in code rather than in InitializeComponent, giving each its starting
        /// location and size and adding all of them to Controls in one batch.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                this.lblTitle = new FenvoVo.CustomControls.CustomLabel();
                this.lblCompanyCaption = new FenvoVo.CustomControls.CustomLabel();
                this.lblCompanyValue = new FenvoVo.CustomControls.CustomLabel();
                this.lblStrategyCaption = new FenvoVo.CustomControls.CustomLabel();
                this.lblStrategyValue = new FenvoVo.CustomControls.CustomLabel();
                this.lblSignalTypeCaption = new FenvoVo.CustomControls.CustomLabel();
                this.lblSignalTypeValue = new FenvoVo.CustomControls.CustomLabel();
                this.lblPriceCaption = new FenvoVo.CustomControls.CustomLabel();
                this.lblPriceValue = new FenvoVo.CustomControls.CustomLabel();
                this.lblIntervalCaption = new FenvoVo.CustomControls.CustomLabel();
                this.lblIntervalValue = new FenvoVo.CustomControls.CustomLabel();
                this.lblDateCaption = new FenvoVo.CustomControls.CustomLabel();
                this.lblDateValue = new FenvoVo.CustomControls.CustomLabel();
                this.lblTimeCaption = new FenvoVo.CustomControls.CustomLabel();
                this.lblTimeValue = new FenvoVo.CustomControls.CustomLabel();
                // Layout stays suspended while the fifteen labels are configured and added, then
                // runs once through ResumeLayout(false) and PerformLayout at the end.
                this.SuspendLayout();
                // 
                // lblTitle
                // 
                this.lblTitle.AutoSize = true;
                this.lblTitle.BackColor = System.Drawing.Color.Transparent;
                this.lblTitle.BackColor = Color.Transparent;
                // The title sits at Y = 3, above the first data row at Y = 30.
                this.lblTitle.Location = new System.Drawing.Point(10, 3);
                this.lblTitle.Size = new System.Drawing.Size(64, 18);
                // Only the title takes the theme's large bold font; the other labels set
                // NonResizableFont instead.
                this.lblTitle.FontMapper = Main.CurrentTheme.LargeBoldFont;
                // 
                // lblCompanyCaption
                // 
                this.lblCompanyCaption.AutoSize = false;
                this.lblCompanyCaption.BackColor = System.Drawing.Color.Transparent;
                this.lblCompanyCaption.Location = new System.Drawing.Point(10, 30);
                this.lblCompanyCaption.Size = new System.Drawing.Size(80, 18);
                this.lblCompanyCaption.NonResizableFont = true;
                // 
                // lblCompanyValue
                // 
                this.lblCompanyValue.AutoSize = true;
                this.lblCompanyValue.BackColor = System.Drawing.Color.Transparent;
                this.lblCompanyValue.Location = new System.Drawing.Point(94, 30);
                this.lblCompanyValue.Size = new System.Drawing.Size(64, 18);
                this.lblCompanyValue.NonResizableFont = true;
                // 
                // lblStrategyCaption
                // 
                this.lblStrategyCaption.AutoSize = false;
                this.lblStrategyCaption.BackColor = System.Drawing.Color.Transparent;
                this.lblStrategyCaption.Location = new System.Drawing.Point(10, 53);
                this.lblStrategyCaption.Size = new System.Drawing.Size(80, 18);
                this.lblStrategyCaption.NonResizableFont = true;
                // 
                // lblStrategyValue
                // 
                this.lblStrategyValue.AutoSize = true;
                this.lblStrategyValue.BackColor = System.Drawing.Color.Transparent;
                this.lblStrategyValue.Location = new System.Drawing.Point(94, 53);
                this.lblStrategyValue.Size = new System.Drawing.Size(64, 18);
                this.lblStrategyValue.NonResizableFont = true;
                // 
                // lblSignalTypeCaption
                // 
                this.lblSignalTypeCaption.AutoSize = false;
                this.lblSignalTypeCaption.BackColor = System.Drawing.Color.Transparent;
                this.lblSignalTypeCaption.Location = new System.Drawing.Point(10, 76);
                this.lblSignalTypeCaption.Size = new System.Drawing.Size(80, 18);
                this.lblSignalTypeCaption.NonResizableFont = true;
                // 
                // lblSignalTypeValue
                // 
                this.lblSignalTypeValue.AutoSize = true;
                this.lblSignalTypeValue.BackColor = System.Drawing.Color.Transparent;
                this.lblSignalTypeValue.Location = new System.Drawing.Point(94, 76);
                this.lblSignalTypeValue.Size = new System.Drawing.Size(64, 18);
                this.lblSignalTypeValue.NonResizableFont = true;
                // 
                // lblPriceCaption
                // 
                this.lblPriceCaption.AutoSize = false;
                this.lblPriceCaption.BackColor = System.Drawing.Color.Transparent;
                this.lblPriceCaption.Location = new System.Drawing.Point(10, 99);
                this.lblPriceCaption.Size = new System.Drawing.Size(80, 18);
                this.lblPriceCaption.NonResizableFont = true;
                // 
                // lblPriceValue
                // 
                this.lblPriceValue.AutoSize = true;
                this.lblPriceValue.BackColor = System.Drawing.Color.Transparent;
                this.lblPriceValue.Location = new System.Drawing.Point(94, 99);
                this.lblPriceValue.Size = new System.Drawing.Size(64, 18);
                this.lblPriceValue.NonResizableFont = true;
                // 
                // lblIntervalCaption
                // 
                this.lblIntervalCaption.AutoSize = false;
                this.lblIntervalCaption.BackColor = System.Drawing.Color.Transparent;
                this.lblIntervalCaption.Location = new System.Drawing.Point(10, 122);
                this.lblIntervalCaption.Size = new System.Drawing.Size(80, 18);
                this.lblIntervalCaption.NonResizableFont = true;
                // 
                // lblIntervalValue
                // 
                this.lblIntervalValue.AutoSize = true;
                this.lblIntervalValue.BackColor = System.Drawing.Color.Transparent;
                this.lblIntervalValue.Location = new System.Drawing.Point(94, 122);
                this.lblIntervalValue.Size = new System.Drawing.Size(64, 18);
                this.lblIntervalValue.NonResizableFont = true;
                // 
                // lblDateCaption
                // 
                this.lblDateCaption.AutoSize = false;
                this.lblDateCaption.BackColor = System.Drawing.Color.Transparent;
                this.lblDateCaption.Location = new System.Drawing.Point(10, 145);
                this.lblDateCaption.Size = new System.Drawing.Size(80, 18);
                this.lblDateCaption.NonResizableFont = true;
                // 
                // lblDateValue
                // 
                this.lblDateValue.AutoSize = true;
                this.lblDateValue.BackColor = System.Drawing.Color.Transparent;
                this.lblDateValue.Location = new System.Drawing.Point(94, 145);
                this.lblDateValue.Size = new System.Drawing.Size(64, 18);
                this.lblDateValue.NonResizableFont = true;
                // 
                // lblTimeCaption
                // 
                this.lblTimeCaption.AutoSize = false;
                this.lblTimeCaption.BackColor = System.Drawing.Color.Transparent;
                this.lblTimeCaption.Location = new System.Drawing.Point(10, 168);
                this.lblTimeCaption.Size = new System.Drawing.Size(80, 18);
                this.lblTimeCaption.NonResizableFont = true;
                // 
                // lblTimeValue
                // 
                this.lblTimeValue.AutoSize = true;
                this.lblTimeValue.BackColor = System.Drawing.Color.Transparent;
                this.lblTimeValue.Location = new System.Drawing.Point(94, 168);
                this.lblTimeValue.Size = new System.Drawing.Size(64, 18);
                this.lblTimeValue.NonResizableFont = true;
                // 
                // BackTestingAlertDetailsControl
                // 
                this.BackColor = Main.CurrentTheme.MainForm_BackColor;
                this.Controls.Add(this.lblTitle);
                this.Controls.Add(this.lblCompanyCaption);
                this.Controls.Add(this.lblCompanyValue);
                this.Controls.Add(this.lblStrategyCaption);
                this.Controls.Add(this.lblStrategyValue);
                this.Controls.Add(this.lblSignalTypeCaption);
                this.Controls.Add(this.lblSignalTypeValue);
                this.Controls.Add(this.lblPriceCaption);
                this.Controls.Add(this.lblPriceValue);
                this.Controls.Add(this.lblIntervalCaption);
                this.Controls.Add(this.lblIntervalValue);
                this.Controls.Add(this.lblDateCaption);
                this.Controls.Add(this.lblDateValue);
                this.Controls.Add(this.lblTimeCaption);
                this.Controls.Add(this.lblTimeValue);
                // ResumeLayout(false) skips the pending layout, and the explicit PerformLayout
                // then applies it once.
                this.ResumeLayout(false);
                this.PerformLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        /// <summary>
        /// Only the Arabic case is handled; otherwise RightToLeft keeps its inherited value.
        /// RightToLeft.Yes affects text direction but does not move child controls, which is why
        /// UpdateLayout recomputes their X positions.
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    this.RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void SetControlsText(clsStrategyBackTestingAchievedAlertInfo alertInfo)
        {
            try
            {
                // Captions are set before the parsing below, so they still appear if parsing
                // fails. Each call passes the English text with a numeric index; this control uses
                // 0 and 1 for the title and 3 to 9 for the captions.
                this.lblCompanyCaption.Text = TcTextTranslation.ArabizingFormText("Company", 3);
                this.lblStrategyCaption.Text = TcTextTranslation.ArabizingFormText("Strategy", 4);
                this.lblSignalTypeCaption.Text = TcTextTranslation.ArabizingFormText("Signal Type", 5);
                this.lblPriceCaption.Text = TcTextTranslation.ArabizingFormText("Price", 6);
                this.lblIntervalCaption.Text = TcTextTranslation.ArabizingFormText("Interval", 7);
                this.lblDateCaption.Text = TcTextTranslation.ArabizingFormText("Date", 8);
                this.lblTimeCaption.Text = TcTextTranslation.ArabizingFormText("Time", 9);

                // The lowercasing and the ignoreCase flag let any casing match the enum names. A
                // null signal type or a name with no matching member throws here, and the catch
                // then leaves the title and every value label empty.
                enumBackTestingSignalType lintType = (enumBackTestingSignalType)System.Enum.Parse(typeof(enumBackTestingSignalType), alertInfo.BackTestingSignalType.ToLower(), true);
                System.DateTime date = ConversionUtils.ParseDateTime(alertInfo.AchievedDateTime);

                // Only BUY uses the theme's up colour; every other signal type uses the down
                // colour.
                this.lblSignalTypeValue.LabelForeColor = (lintType == enumBackTestingSignalType.BUY ? Main.CurrentTheme.Grid_Price_Up_FontColor : Main.CurrentTheme.Grid_Price_Down_FontColor);
                // The title text depends only on IsCancelled: false gives "Strategy Alert", true
                // gives "Cancelled Strategy Alert".
                this.lblTitle.Text = (alertInfo.IsCancelled == false ? TcTextTranslation.ArabizingFormText("Strategy Alert", 0) : TcTextTranslation.ArabizingFormText("Cancelled Strategy Alert", 1));
                // When the symbol has no company info, every value label stays empty, and only the
                // title and the signal colour are set.
                var companyInfo = MarketsInfoService.Instance.GetCompanyInfo(alertInfo.CompanySymbol);
                if (companyInfo != null)
                {
                    // Shown as the company name and its symbol without abbreviation, joined by " -
                    // ".
                    this.lblCompanyValue.Text = companyInfo.Name + " - " + companyInfo.SymbolWithoutAbrv;
                    this.lblStrategyValue.Text = cls_StrategyBackTesting_Operation.Instance.GetStrategyTitle(alertInfo.StrategyId);
                    this.lblSignalTypeValue.Text = cls_StrategyBackTesting_Operation.GetSignalType(lintType);
                    // The price is formatted as the "Price" field for this symbol instead of with
                    // a fixed pattern.
                    this.lblPriceValue.Text = FieldFormatter.Instance.FormatField("Price", alertInfo.Price, alertInfo.CompanySymbol);
                    this.lblIntervalValue.Text = cls_StrategyBackTesting_Operation.GetIntervalText(alertInfo.Interval);
                    // The date row shows only the day part, day first and slash-separated, while
                    // the time row shows the same timestamp on a 24-hour clock with seconds.
                    this.lblDateValue.Text = ConversionUtils.ToString(date.Date, "dd/MM/yyyy");
                    this.lblTimeValue.Text = ConversionUtils.ToString(date, "HH:mm:ss");
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Mirrors each label horizontally for Arabic with newX = Width - labelWidth - oldX, so a
        /// label's gap from the left edge becomes its gap from the right edge. It runs once at
        /// construction, so resizing the control later does not mirror again.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    // With the 459-pixel width from InitializeComponent and the title's starting
                    // width of 64, X = 459 - 64 - 10 = 385, putting its right edge 10 pixels from
                    // the control's right edge.
                    this.lblTitle.Location = new Point(this.Width - this.lblTitle.Size.Width - this.lblTitle.Location.X, this.lblTitle.Location.Y);
                    // An 80-wide caption at X = 10 moves to 459 - 80 - 10 = 369, and its right
                    // edge lands at 449.
                    this.lblCompanyCaption.Location = new Point(this.Width - this.lblCompanyCaption.Size.Width - this.lblCompanyCaption.Location.X, this.lblCompanyCaption.Location.Y);
                    // A value label still 64 wide at X = 94 moves to 459 - 64 - 94 = 301, and its
                    // right edge lands at 365. That keeps the same 4-pixel gap before the caption
                    // at 369, now on the caption's left.
                    this.lblCompanyValue.Location = new Point(this.Width - this.lblCompanyValue.Size.Width - this.lblCompanyValue.Location.X, this.lblCompanyValue.Location.Y);
                    this.lblStrategyCaption.Location = new Point(this.Width - this.lblStrategyCaption.Size.Width - this.lblStrategyCaption.Location.X, this.lblStrategyCaption.Location.Y);
                    this.lblStrategyValue.Location = new Point(this.Width - this.lblStrategyValue.Size.Width - this.lblStrategyValue.Location.X, this.lblStrategyValue.Location.Y);
                    this.lblSignalTypeCaption.Location = new Point(this.Width - this.lblSignalTypeCaption.Size.Width - this.lblSignalTypeCaption.Location.X, this.lblSignalTypeCaption.Location.Y);
                    this.lblSignalTypeValue.Location = new Point(this.Width - this.lblSignalTypeValue.Size.Width - this.lblSignalTypeValue.Location.X, this.lblSignalTypeValue.Location.Y);
                    this.lblPriceCaption.Location = new Point(this.Width - this.lblPriceCaption.Size.Width - this.lblPriceCaption.Location.X, this.lblPriceCaption.Location.Y);
                    this.lblPriceValue.Location = new Point(this.Width - this.lblPriceValue.Size.Width - this.lblPriceValue.Location.X, this.lblPriceValue.Location.Y);
                    this.lblIntervalCaption.Location = new Point(this.Width - this.lblIntervalCaption.Size.Width - this.lblIntervalCaption.Location.X, this.lblIntervalCaption.Location.Y);
                    this.lblIntervalValue.Location = new Point(this.Width - this.lblIntervalValue.Size.Width - this.lblIntervalValue.Location.X, this.lblIntervalValue.Location.Y);
                    this.lblDateCaption.Location = new Point(this.Width - this.lblDateCaption.Size.Width - this.lblDateCaption.Location.X, this.lblDateCaption.Location.Y);
                    this.lblDateValue.Location = new Point(this.Width - this.lblDateValue.Size.Width - this.lblDateValue.Location.X, this.lblDateValue.Location.Y);
                    this.lblTimeCaption.Location = new Point(this.Width - this.lblTimeCaption.Size.Width - this.lblTimeCaption.Location.X, this.lblTimeCaption.Location.Y);
                    this.lblTimeValue.Location = new Point(this.Width - this.lblTimeValue.Size.Width - this.lblTimeValue.Location.X, this.lblTimeValue.Location.Y);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container holds no labels; they are in Controls, and base.Dispose
            // disposes child controls, so they are released there.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Must run first, because it sets the size that UpdateLayout mirrors against. Size is
        /// assigned twice, and only the last value, 459 by 200, takes effect.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(430, 196);
            this.Location = new System.Drawing.Point(7, 40);
            this.Size = new System.Drawing.Size(459, 200);
        }

    }
}
