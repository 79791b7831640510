/*
 * Builds a fixed-width panel showing the details of one triggered alert: a coloured headline plus
 * caption/value label rows for market, message, trigger value and trigger time, and, when they
 * apply, involved symbols, smart-order equation, order details and a failure reason. The
 * constructor runs a fixed sequence. InitializeComponent sets the 412-pixel width, and
 * InitDesigner creates and stacks the rows from that width. The text and direction steps follow,
 * then UpdateLayout mirrors X positions for Arabic. SetAlertInfo fills the values from the stored
 * alert, reveals the optional rows, moves them down and sets the final height. Errors in these
 * steps are logged, not thrown. The view-in-chart button closes the hosting ViewAlertsDialog with
 * a request flag set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.TextTranslation;
using Common;
using Common.ServerLogger;

namespace TickerChartLive.Views.Controls.Alerts
{
    /// <summary>
    /// Each detail row is a pair of labels: an "Lbl" caption at X 10 and a "Value" label at X 150.
    /// Rows are stacked top to bottom, each 10 pixels below the previous one's Bottom.
    /// </summary>
    public class AlertDetailsControl : UserControl
    {
        /// <summary>
        /// Designer container; this class never adds anything to it, so it stays null unless other
        /// code assigns it, and Dispose checks for that.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Alert passed to the constructor; SetAlertInfo reads its type, symbol, price, time,
        /// message, symbol list and ID.
        /// </summary>
        TickerChartLive_Properties.clsAlertRealTimeInfo m_AlertRealTimeInfo ;
        /// <summary>
        /// Headline across the top of the panel; SetAlertInfo gives it a caption, colours and image
        /// that depend on the alert type.
        /// </summary>
        internal AlertTypeHeadlineControl m_AlertHeadLine;
        internal FenvoVo.CustomControls.CustomLabel m_lblMarketLbl;
        internal FenvoVo.CustomControls.CustomLabel m_lblMarketValue;
        internal FenvoVo.CustomControls.CustomLabel m_lblMessageLbl;
        internal FenvoVo.CustomControls.CustomLabel m_lblMessageValue;
        /// <summary>
        /// Trigger-equation row starts at the same Y as the involved-symbols row and is shown only
        /// for alerts with a smart order.
        /// </summary>
        internal FenvoVo.CustomControls.CustomLabel m_lblTriggerEquationLbl;
        internal FenvoVo.CustomControls.CustomLabel m_lblTriggerEquationValue;
        internal FenvoVo.CustomControls.CustomLabel m_lblTrigerredAtLbl;
        internal FenvoVo.CustomControls.CustomLabel m_lblTrigerredAtValue;
        internal FenvoVo.CustomControls.CustomLabel m_lblAlertOnLbl;
        internal FenvoVo.CustomControls.CustomLabel m_lblAlertOnValue;
        internal FenvoVo.CustomControls.CustomLabel m_lblInvolvedSymbolsLbl;
        internal FenvoVo.CustomControls.CustomLabel m_lblInvolvedSymbolsValue;
        /// <summary>
        /// Order-details value is 36 pixels high, twice a normal row, so the row below it is placed
        /// from this value's Bottom rather than from its caption.
        /// </summary>
        internal FenvoVo.CustomControls.CustomLabel m_lblOrderDetailsLbl;
        internal FenvoVo.CustomControls.CustomLabel m_lblOrderDetailsValue;
        /// <summary>
        /// Order-status row is shown only for a failed smart order with a custom reason, below the
        /// order-details value.
        /// </summary>
        internal FenvoVo.CustomControls.CustomLabel m_lblOrderStatusLbl;
        internal FenvoVo.CustomControls.CustomLabel m_lblOrderStatusValue;
        /// <summary>
        /// Shown only for price and trend alerts; its click handler closes the parent dialog and
        /// asks it to show the alert in the chart.
        /// </summary>
        internal FenvoVo.CustomControls.CustomButton.CustomButton m_btnViewInChart;

        /// <summary>
        /// Disposes the designer container, then always calls the base Dispose through finally,
        /// which also disposes the child controls added to Controls.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            try
            {
                if( disposing )
                {
                    if(components != null)
                    {
                        components.Dispose();
                    }
                }
            }
            finally
            {
                base.Dispose( disposing );
            }
        }

        /// <summary>
        /// Sets the panel to 412x200 with font-based auto scaling. InitDesigner and UpdateLayout
        /// both read this.Width, so this must run before them. SetAlertInfo replaces the 200 height
        /// later.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Location = new System.Drawing.Point( 7, 40 );
            this.Size = new System.Drawing.Size( 412, 200 );

            this.ResumeLayout( false );
            this.PerformLayout();

        }

        /// <summary>
        /// Stores the alert first because SetAlertInfo reads it last. The steps run in the order
        /// their positions depend on. SetAlertInfo has no try block of its own, so its exceptions
        /// land in this catch and leave the panel partly filled.
        /// </summary>
        public AlertDetailsControl( TickerChartLive_Properties.clsAlertRealTimeInfo alertInfo )
        {
            try
            {
                m_AlertRealTimeInfo = alertInfo;

                this.InitializeComponent();

                InitDesigner();
                SetControlsDirection();
                SetControlsText();
                setControlsProperties();
                UpdateLayout();

                SetAlertInfo();
            }
            catch ( Exception ex )
            {
                ServerLogger.Instance.LogError( ex );
            }

        }

        /// <summary>
        /// Creates every label and the button, then gives each a location computed from the Bottom
        /// of the control above it. Each size is set before another control reads its Bottom. With
        /// a 44-pixel headline, the captions land at Y 59, 87, 115 and 143, and the first optional
        /// row lands at 171.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                m_AlertHeadLine = new AlertTypeHeadlineControl();

                m_lblMarketLbl = new FenvoVo.CustomControls.CustomLabel();
                m_lblMessageLbl = new FenvoVo.CustomControls.CustomLabel();
                m_lblTrigerredAtLbl = new FenvoVo.CustomControls.CustomLabel();
                m_lblAlertOnLbl = new FenvoVo.CustomControls.CustomLabel();
                m_lblTriggerEquationLbl = new FenvoVo.CustomControls.CustomLabel();
                m_lblInvolvedSymbolsLbl = new FenvoVo.CustomControls.CustomLabel();
                m_lblOrderDetailsLbl = new FenvoVo.CustomControls.CustomLabel();
                m_lblOrderStatusLbl = new FenvoVo.CustomControls.CustomLabel();
                m_lblMarketValue = new FenvoVo.CustomControls.CustomLabel();
                m_lblMessageValue = new FenvoVo.CustomControls.CustomLabel();
                m_lblTrigerredAtValue = new FenvoVo.CustomControls.CustomLabel();
                m_lblAlertOnValue = new FenvoVo.CustomControls.CustomLabel();
                m_lblTriggerEquationValue = new FenvoVo.CustomControls.CustomLabel();
                m_lblInvolvedSymbolsValue = new FenvoVo.CustomControls.CustomLabel();
                m_lblOrderDetailsValue = new FenvoVo.CustomControls.CustomLabel();
                m_lblOrderStatusValue = new FenvoVo.CustomControls.CustomLabel();
                m_btnViewInChart = new FenvoVo.CustomControls.CustomButton.CustomButton();
                // Wires the only event handler in the control; the button starts hidden, so the
                // handler runs only once SetAlertInfo shows it.
                m_btnViewInChart.Click += new System.EventHandler( btnViewAlertIn_Click );

                this.SuspendLayout();

                #region AlertHeadLine
                this.SuspendLayout();
                m_AlertHeadLine.Location = new Point( 0, 0 );
                m_AlertHeadLine.Name = "AlertHeadLine";
                // Headline spans the full control width, which is 412 here because
                // InitializeComponent has already run.
                m_AlertHeadLine.Size = new Size( this.Width, 44 );
                m_AlertHeadLine.TextFont = ObtaRia.Main.CurrentTheme.Header2BoldFont.NonResizableFont;
                m_AlertHeadLine.TabStop = false;
                m_AlertHeadLine.Type = AlertTypeHeadlineControl.HeadLineType.Bold_BottomLine;
                m_AlertHeadLine.TextAlignment = HorizontalAlignment.Center;
                #endregion

                #region lblMarketLbl
                m_lblMarketLbl.BackColor = Color.Transparent;
                // First row sits 15 pixels below the headline; 44 + 15 gives Y 59.
                m_lblMarketLbl.Location = new Point( 10, m_AlertHeadLine.Bottom + 15 );
                m_lblMarketLbl.Size = new Size( 120, 18 );
                m_lblMarketLbl.NonResizableFont = true;
                #endregion

                #region lblMarketValue
                m_lblMarketValue.BackColor = Color.Transparent;
                m_lblMarketValue.Location = new Point( 150, m_lblMarketLbl.Location.Y );
                m_lblMarketValue.Size = new Size( 250, 18 );
                m_lblMarketValue.NonResizableFont = true;
                #endregion

                #region lblMessageLbl
                m_lblMessageLbl.BackColor = Color.Transparent;
                m_lblMessageLbl.Location = new Point( 10, m_lblMarketLbl.Bottom + 10 );
                m_lblMessageLbl.Size = new Size( 120, 18 );
                m_lblMessageLbl.NonResizableFont = true;
                #endregion

                #region lblMessageValue
                m_lblMessageValue.BackColor = Color.Transparent;
                m_lblMessageValue.Location = new Point( 150, m_lblMessageLbl.Location.Y );
                m_lblMessageValue.Size = new Size( 250, 18 );
                m_lblMessageValue.NonResizableFont = true;
                #endregion

                #region lblTrigerredAtLbl
                m_lblTrigerredAtLbl.BackColor = Color.Transparent;
                m_lblTrigerredAtLbl.Location = new Point( 10, m_lblMessageLbl.Bottom + 10 );
                m_lblTrigerredAtLbl.Size = new Size( 120, 18 );
                m_lblTrigerredAtLbl.NonResizableFont = true;
                #endregion

                #region lblTrigerredAtValue
                m_lblTrigerredAtValue.BackColor = Color.Transparent;
                m_lblTrigerredAtValue.Location = new Point( 150, m_lblTrigerredAtLbl.Location.Y );
                m_lblTrigerredAtValue.Size = new Size( 250, 18 );
                m_lblTrigerredAtValue.NonResizableFont = true;
                #endregion

                #region lblAlertOnLbl
                m_lblAlertOnLbl.BackColor = Color.Transparent;
                m_lblAlertOnLbl.Location = new Point( 10, m_lblTrigerredAtLbl.Bottom + 10 );
                m_lblAlertOnLbl.Size = new Size( 120, 18 );
                m_lblAlertOnLbl.NonResizableFont = true;
                #endregion

                #region lblAlertValue
                m_lblAlertOnValue.BackColor = Color.Transparent;
                m_lblAlertOnValue.Location = new Point( 150, m_lblAlertOnLbl.Location.Y );
                m_lblAlertOnValue.Size = new Size( 250, 18 );
                m_lblAlertOnValue.NonResizableFont = true;
                #endregion

                #region lblInvolvedSymbolsLbl
                m_lblInvolvedSymbolsLbl.BackColor = Color.Transparent;
                m_lblInvolvedSymbolsLbl.Location = new Point( 10, m_lblAlertOnLbl.Bottom + 10 );
                m_lblInvolvedSymbolsLbl.Size = new Size( 120, 18 );
                // Optional rows start hidden; SetAlertInfo decides which ones to show and may move
                // them.
                m_lblInvolvedSymbolsLbl.Visible = false;
                m_lblInvolvedSymbolsLbl.NonResizableFont = true;
                #endregion

                #region lblInvolvedSymbolsValue
                m_lblInvolvedSymbolsValue.BackColor = Color.Transparent;
                m_lblInvolvedSymbolsValue.Location = new Point( 150, m_lblInvolvedSymbolsLbl.Location.Y );
                m_lblInvolvedSymbolsValue.Size = new Size( 250, 18 );
                m_lblInvolvedSymbolsValue.Visible = false;
                m_lblInvolvedSymbolsValue.NonResizableFont = true;
                #endregion

                #region lblTriggerEquationLbl
                m_lblTriggerEquationLbl.BackColor = Color.Transparent;
                // Placed at the same Y as the involved-symbols row, AlertOnLbl.Bottom + 10 = 171.
                // SetAlertInfo moves it below the symbols row when both are visible.
                m_lblTriggerEquationLbl.Location = new Point( 10, m_lblAlertOnLbl.Bottom + 10 );
                m_lblTriggerEquationLbl.Size = new Size( 120, 18 );
                m_lblTriggerEquationLbl.Visible = false;
                m_lblTriggerEquationLbl.NonResizableFont = true;
                #endregion

                #region lblTriggerEquationValue
                m_lblTriggerEquationValue.BackColor = Color.Transparent;
                m_lblTriggerEquationValue.Location = new Point( 150, m_lblTriggerEquationLbl.Location.Y );
                m_lblTriggerEquationValue.Size = new Size( 250, 18 );
                m_lblTriggerEquationValue.Visible = false;
                m_lblTriggerEquationValue.NonResizableFont = true;
                #endregion

                #region lblOrderDetailsLbl
                m_lblOrderDetailsLbl.BackColor = Color.Transparent;
                // Order details start at trigger-equation Bottom + 10 = 199. SetAlertInfo
                // recomputes this after it may have moved the equation row.
                m_lblOrderDetailsLbl.Location = new Point( 10, m_lblTriggerEquationLbl.Bottom + 10 );
                m_lblOrderDetailsLbl.Size = new Size( 120, 18 );
                m_lblOrderDetailsLbl.Visible = false;
                m_lblOrderDetailsLbl.NonResizableFont = true;
                #endregion

                #region lblOrderDetailsValue
                m_lblOrderDetailsValue.BackColor = Color.Transparent;
                m_lblOrderDetailsValue.Location = new Point( 150, m_lblOrderDetailsLbl.Location.Y );
                m_lblOrderDetailsValue.Size = new Size( 250, 36 );
                m_lblOrderDetailsValue.Visible = false;
                m_lblOrderDetailsValue.NonResizableFont = true;
                #endregion

                #region lblOrderStatusLbl
                m_lblOrderStatusLbl.BackColor = Color.Transparent;
                // Anchored to the 36-pixel details value, not its 18-pixel caption, so the status
                // row clears the taller value: 199 + 36 + 10 = 245.
                m_lblOrderStatusLbl.Location = new Point( 10, m_lblOrderDetailsValue.Bottom + 10 );
                m_lblOrderStatusLbl.Size = new Size( 140, 18 );
                m_lblOrderStatusLbl.Visible = false;
                m_lblOrderStatusLbl.NonResizableFont = true;
                #endregion

                #region lblOrderStatusValue
                m_lblOrderStatusValue.BackColor = Color.Transparent;
                m_lblOrderStatusValue.Location = new Point( 150, m_lblOrderStatusLbl.Location.Y );
                m_lblOrderStatusValue.Size = new Size( 250, 40 );
                m_lblOrderStatusValue.Visible = false;
                m_lblOrderStatusValue.NonResizableFont = true;
                #endregion

                #region BtnViewAlertIn
                m_btnViewInChart.Size = new Size( 200, 22);
                // Default button Y is AlertOnLbl.Bottom + 20 = 181. SetAlertInfo pushes it down
                // below whichever optional rows it reveals.
                m_btnViewInChart.Location = new Point(150, m_lblAlertOnLbl.Bottom+20);
                m_btnViewInChart.TabIndex = 5;
                m_btnViewInChart.Visible = false;
                #endregion

                // Background comes from the current theme. The headline and label fonts are also
                // taken as non-resizable theme fonts.
                this.BackColor = ObtaRia.Main.CurrentTheme.MainForm_BackColor;
                // All controls are added in one batch between SuspendLayout and ResumeLayout, so
                // layout is computed once.
                this.Controls.Add(m_AlertHeadLine);
                this.Controls.Add(m_lblMarketLbl);
                this.Controls.Add(m_lblAlertOnLbl);
                this.Controls.Add(m_lblTrigerredAtLbl);
                this.Controls.Add(m_lblMessageLbl);
                this.Controls.Add(m_lblInvolvedSymbolsLbl);
                this.Controls.Add(m_lblTriggerEquationLbl);
                this.Controls.Add(m_lblOrderDetailsLbl);
                this.Controls.Add(m_lblOrderStatusLbl);
                this.Controls.Add(m_lblMarketValue);
                this.Controls.Add(m_lblAlertOnValue);
                this.Controls.Add(m_lblTrigerredAtValue);
                this.Controls.Add(m_lblMessageValue);
                this.Controls.Add(m_lblInvolvedSymbolsValue);
                this.Controls.Add(m_lblTriggerEquationValue);
                this.Controls.Add(m_lblOrderDetailsValue);
                this.Controls.Add(m_lblOrderStatusValue);
                this.Controls.Add(m_btnViewInChart);

                this.ResumeLayout(false);
                this.PerformLayout();
            }
            catch ( Exception ex )
            {
                ServerLogger.Instance.LogError( ex );
            }

        }

        /// <summary>
        /// Only sets text direction for Arabic. RightToLeft does not move child controls, so
        /// UpdateLayout mirrors their X positions separately.
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                if( GlobalFlags.IsArabic )
                {
                    this.RightToLeft = RightToLeft.Yes;
                }
            }
            catch ( Exception ex )
            {
                ServerLogger.Instance.LogError( ex );
            }

        }

        /// <summary>
        /// Each caption comes from TcTextTranslation.ArabizingFormText given a literal and a
        /// number. SetAlertInfo later overwrites the message caption when a smart order exists.
        /// </summary>
        private void SetControlsText()
        {
            try
            {
                m_lblMarketLbl.Text = TcTextTranslation.ArabizingFormText("البحث في السوق", 70);
                m_lblTrigerredAtLbl.Text =TcTextTranslation.ArabizingFormText("على", 68);
                m_lblAlertOnLbl.Text =TcTextTranslation.ArabizingFormText("وقت التشغيل", 69);
                m_lblMessageLbl.Text = TcTextTranslation.ArabizingFormText("الرسالة", 88);
                m_lblInvolvedSymbolsLbl.Text = TcTextTranslation.ArabizingFormText("الرموز المعنية", 116);
                m_lblTriggerEquationLbl.Text = TcTextTranslation.ArabizingFormText("تفاصيل العمل", 201);
                m_lblOrderDetailsLbl.Text = TcTextTranslation.ArabizingFormText("تأكيد التوازن", 199);
                m_lblOrderStatusLbl.Text = TcTextTranslation.ArabizingFormText("حالة الطلب",200);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void setControlsProperties()
        {

        }

        /// <summary>
        /// Mirrors each control horizontally for Arabic with newX = Width - controlWidth - oldX,
        /// keeping Y. With Width 412, the market caption (X 10, width 120) moves to 282 and its
        /// value (X 150, width 250) moves to 12. SetAlertInfo later changes only Y values, so the
        /// mirrored X positions survive.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                if( GlobalFlags.IsArabic )
                {
                    m_AlertHeadLine.Location = new Point( this.Width - m_AlertHeadLine.Size.Width - m_AlertHeadLine.Location.X, m_AlertHeadLine.Location.Y );
                    m_lblMarketLbl.Location = new Point( this.Width - m_lblMarketLbl.Width - m_lblMarketLbl.Location.X, m_lblMarketLbl.Location.Y );
                    m_lblMarketValue.Location = new Point( this.Width - m_lblMarketValue.Width - m_lblMarketValue.Location.X, m_lblMarketValue.Location.Y );
                    m_lblTrigerredAtLbl.Location = new Point( this.Width - m_lblTrigerredAtLbl.Width - m_lblTrigerredAtLbl.Location.X, m_lblTrigerredAtLbl.Location.Y );
                    m_lblTrigerredAtValue.Location = new Point( this.Width - m_lblTrigerredAtValue.Width - m_lblTrigerredAtValue.Location.X, m_lblTrigerredAtValue.Location.Y );
                    m_lblAlertOnLbl.Location = new Point( this.Width - m_lblAlertOnLbl.Width - m_lblAlertOnLbl.Location.X, m_lblAlertOnLbl.Location.Y );
                    m_lblAlertOnValue.Location = new Point( this.Width - m_lblAlertOnValue.Width - m_lblAlertOnValue.Location.X, m_lblAlertOnValue.Location.Y );
                    m_lblMessageLbl.Location = new Point( this.Width - m_lblMessageLbl.Width - m_lblMessageLbl.Location.X, m_lblMessageLbl.Location.Y );
                    m_lblMessageValue.Location = new Point( this.Width - m_lblMessageValue.Width - m_lblMessageValue.Location.X, m_lblMessageValue.Location.Y );
                    m_lblInvolvedSymbolsLbl.Location = new Point( this.Width - m_lblInvolvedSymbolsLbl.Width - m_lblInvolvedSymbolsLbl.Location.X, m_lblInvolvedSymbolsLbl.Location.Y );
                    m_lblInvolvedSymbolsValue.Location = new Point( this.Width - m_lblInvolvedSymbolsValue.Width - m_lblInvolvedSymbolsValue.Location.X, m_lblInvolvedSymbolsValue.Location.Y );
                    m_lblTriggerEquationLbl.Location = new Point( this.Width - m_lblTriggerEquationLbl.Width - m_lblTriggerEquationLbl.Location.X, m_lblTriggerEquationLbl.Location.Y );
                    m_lblTriggerEquationValue.Location = new Point( this.Width - m_lblTriggerEquationValue.Width - m_lblTriggerEquationValue.Location.X, m_lblTriggerEquationValue.Location.Y );
                    m_lblOrderDetailsLbl.Location = new Point( this.Width - m_lblOrderDetailsLbl.Width - m_lblOrderDetailsLbl.Location.X, m_lblOrderDetailsLbl.Location.Y );
                    m_lblOrderDetailsValue.Location = new Point( this.Width - m_lblOrderDetailsValue.Width - m_lblOrderDetailsValue.Location.X, m_lblOrderDetailsValue.Location.Y );
                    m_lblOrderStatusLbl.Location = new Point( this.Width - m_lblOrderStatusLbl.Width - m_lblOrderStatusLbl.Location.X, m_lblOrderDetailsLbl.Location.Y );
                    m_lblOrderStatusValue.Location = new Point( this.Width - m_lblOrderStatusValue.Width - m_lblOrderStatusValue.Location.X, m_lblOrderStatusValue.Location.Y );
                    m_btnViewInChart.Location = new Point( this.Width - m_btnViewInChart.Width - m_btnViewInChart.Location.X, m_btnViewInChart.Location.Y );
                }
            }
            catch ( Exception ex )
            {
                ServerLogger.Instance.LogError( ex );
            }

        }

        /// <summary>
        /// Fills the panel from the stored alert in stages: headline per alert type, the fixed
        /// value rows, the optional symbols row, the optional smart-order rows, button visibility
        /// per type, and finally the height. Every Y adjustment keeps the control's current X, so
        /// Arabic mirroring from UpdateLayout is kept.
        /// </summary>
        private void SetAlertInfo()
        {
            // Sets the headline caption, theme colours and image for each listed alert type. There
            // is no default branch, so any other type leaves the headline without those values.
            switch( m_AlertRealTimeInfo.AlertInfo.AlertType )
            {
                case TickerChartLive_Properties.AlertType.PriceAlert:
                    {
                        m_AlertHeadLine.Caption = TcTextTranslation.ArabizingFormText( "تنبيه الرسم البياني", 104 );
                        m_AlertHeadLine.AlertBackColor = ObtaRia.Main.CurrentTheme.ChartAlertColor;
                        m_AlertHeadLine.AlertImage = ObtaRia.Main.CurrentTheme.ChartAlert_24;
                        m_AlertHeadLine.AlertFontColor = ObtaRia.Main.CurrentTheme.ChartAlertTextColor;
                        break;
                    }
                case TickerChartLive_Properties.AlertType.FilterAlert:
                    {
                        m_AlertHeadLine.Caption = TcTextTranslation.ArabizingFormText( "تنبيه المؤشر", 105 );
                        m_AlertHeadLine.AlertBackColor = ObtaRia.Main.CurrentTheme.FilterAlertColor;
                        m_AlertHeadLine.AlertImage = ObtaRia.Main.CurrentTheme.FilterAlert_24;
                        m_AlertHeadLine.AlertFontColor = ObtaRia.Main.CurrentTheme.FilterAlertTextColor;
                        break;
                    }
                case TickerChartLive_Properties.AlertType.TrendAlert:
                    {
                       m_AlertHeadLine.Caption = TcTextTranslation.ArabizingFormText( "تنبيه الاتجاه", 139 );
                       m_AlertHeadLine.AlertBackColor = ObtaRia.Main.CurrentTheme.TrendAlertColor;
                       m_AlertHeadLine.AlertImage = ObtaRia.Main.CurrentTheme.TrendAlert_24;
                       m_AlertHeadLine.AlertFontColor = ObtaRia.Main.CurrentTheme.TrendAlertTextColor;
                       break;
                    }

                case TickerChartLive_Properties.AlertType.Exception:
                    {
                        m_AlertHeadLine.Caption = TcTextTranslation.ArabizingFormText( "تنبيه", 103 );
                        m_AlertHeadLine.AlertBackColor = ObtaRia.Main.CurrentTheme.NormalAlertColor;
                        m_AlertHeadLine.AlertImage = ObtaRia.Main.CurrentTheme.NormalAlert_24;
                        m_AlertHeadLine.AlertFontColor = ObtaRia.Main.CurrentTheme.NormalAlertTextColor;
                        break;
                    }
                case TickerChartLive_Properties.AlertType.SmartOrder:
                    {
                        m_AlertHeadLine.Caption = TcTextTranslation.ArabizingFormText("إجراء تلقائي", 186);
                        m_AlertHeadLine.AlertBackColor = ObtaRia.Main.CurrentTheme.SmartAlertColor;
                        m_AlertHeadLine.AlertImage = ObtaRia.Main.CurrentTheme.SmartOrder_24;
                        m_AlertHeadLine.AlertFontColor = ObtaRia.Main.CurrentTheme.SmartAlertTextColor;
                        break;
                    }
            }

            // Market value shows the company name looked up from the alert's symbol through
            // MarketsInfoService.
            m_lblMarketValue.Text = TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetCompanyName( m_AlertRealTimeInfo.Symbol );
            // Filter alerts show "---" for the trigger value; every other type shows the achieved
            // price string.
            m_lblTrigerredAtValue.Text = m_AlertRealTimeInfo.AlertInfo.AlertType == TickerChartLive_Properties.AlertType.FilterAlert ? "---" : m_AlertRealTimeInfo.AchievedPrice;
            // Formatted with a 12-hour clock and an AM/PM designator ("hh" and "tt"), for example
            // 2024-01-05 03:15:00 PM.
            m_lblAlertOnValue.Text = ConversionUtils.ToString( m_AlertRealTimeInfo.AchievedTime, "yyyy-MM-dd hh:mm:ss tt" );
            m_lblMessageValue.Text = m_AlertRealTimeInfo.AlertInfo.Message;

            // The symbols row appears only when the alert involves two or more symbols; a
            // single-symbol alert keeps it hidden.
            if( m_AlertRealTimeInfo.AllSymbols.Count > 1 )
            {
                string[] symbolsName = new string[m_AlertRealTimeInfo.AllSymbols.Count];
                for( int i = 0; i < m_AlertRealTimeInfo.AllSymbols.Count; i++ )
                {
                    symbolsName[i] = TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetCompanyName( m_AlertRealTimeInfo.AllSymbols[i].Symbol );
                }

                // Company names are joined with ", " into one string, then trimmed to fit.
                string allSymbols = string.Join( ", ", symbolsName );

                // The text is trimmed to fit the value width and a 19-pixel height with a
                // right-side ellipsis. The label's height is then set from the measured height of
                // the trimmed text. The Graphics object is disposed by the using block.
                Size labelSize = new Size( m_lblInvolvedSymbolsValue.Width, 19 );
                using( Graphics gr = this.CreateGraphics() )
                {
                    m_lblInvolvedSymbolsValue.Text = TextUtils.TrimTextToASpecificSize( gr, allSymbols, ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont, labelSize, 5, TextUtils.ElipsisType.Right );
                    m_lblInvolvedSymbolsValue.Height = (int) Math.Ceiling(TextUtils
                        .MeasureString(gr, m_lblInvolvedSymbolsValue.Text,
                            ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont,
                            m_lblInvolvedSymbolsValue.Width).Height);
                }
                m_lblInvolvedSymbolsValue.Visible = true;
                m_lblInvolvedSymbolsLbl.Visible = true;
                // Button moves to 20 pixels under the possibly taller symbols value instead of its
                // default 181.
                m_btnViewInChart.Location = new Point(m_btnViewInChart.Location.X, m_lblInvolvedSymbolsValue.Bottom + 20);
            }

            // A smart order linked to this alert's ID switches the panel to smart-order mode. The
            // message row is relabelled and its value is replaced with the alert equation from
            // AlertsService.
            if( TickerChartLive.Services.SmartOrder.SmartOrdersService.Instance.GetSmartOrderByAlertId( m_AlertRealTimeInfo.AlertInfo.ID ) != null )
            {
                m_lblMessageLbl.Text = TcTextTranslation.ArabizingFormText( "شرط التشغيل", 5 );
                m_lblMessageValue.Text = TickerChartLive.Services.Alerts.AlertsService.GetAlertEquation( m_AlertRealTimeInfo.AlertInfo );

                var so = TickerChartLive.Services.SmartOrder.SmartOrdersService.Instance
                    .GetSmartOrderByAlertId( m_AlertRealTimeInfo.AlertInfo.ID );

                // The trigger-equation row shows the smart order's equation, and the order-details
                // row shows its status with details. Both come from SmartOrdersService.
                m_lblTriggerEquationValue.Text = TickerChartLive.Services.SmartOrder.SmartOrdersService
                    .GetSmartOrderEquation(so);
                m_lblOrderDetailsValue.Text =
                    TickerChartLive.Services.SmartOrder.SmartOrdersService
                        .GetSmartOrderStatusWithDetails(so);

                // The details text takes the theme's price-up colour only on SUCCESS; every other
                // status, including FAILED, uses the price-down colour.
                if (so.OrderStatus ==
                    TickerChartLive_Properties.SmartOrderStatus.SUCCESS)
                {
                    m_lblOrderDetailsValue.LabelForeColor = ObtaRia
                        .Main.CurrentTheme.Grid_Price_Up_FontColor;
                }
                else
                {
                    m_lblOrderDetailsValue.LabelForeColor = ObtaRia
                        .Main.CurrentTheme.Grid_Price_Down_FontColor;
                }

                // A failure reason is shown only when all three conditions hold: status is FAILED,
                // the reason type is Custom, and the custom message is non-empty.
                bool showReason = so.OrderStatus ==
                                  TickerChartLive_Properties.SmartOrderStatus
                                      .FAILED
                                  && so.FailedReasonType ==
                                  TickerChartLive_Properties
                                      .SmartOrderFailedReasonType.Custom
                                  && !string.IsNullOrEmpty(
                                      so.FailedReasonCustomMessage);
                if (showReason)
                {
                    m_lblOrderStatusValue.Text =
                        so.FailedReasonCustomMessage;
                }

                m_lblTriggerEquationLbl.Visible = true;
                m_lblTriggerEquationValue.Visible = true;
                m_lblOrderDetailsLbl.Visible = true;
                m_lblOrderDetailsValue.Visible = true;

                // When the symbols row is visible, the equation row moves below it; otherwise it
                // keeps the Y 171 slot the hidden symbols row would have used.
                if (m_lblInvolvedSymbolsValue.Visible)
                {
                    m_lblTriggerEquationLbl.Location = new Point(m_lblTriggerEquationLbl.Location.X, m_lblInvolvedSymbolsValue.Bottom + 10);
                    m_lblTriggerEquationValue.Location = new Point(m_lblTriggerEquationValue.Location.X, m_lblTriggerEquationLbl.Top);
                }
                // Order details are recomputed after the equation row may have moved, so they
                // always sit 10 pixels under it.
                m_lblOrderDetailsLbl.Location = new Point(m_lblOrderDetailsLbl.Location.X, m_lblTriggerEquationLbl.Bottom + 10);
                m_lblOrderDetailsValue.Location = new Point(m_lblOrderDetailsValue.Location.X, m_lblOrderDetailsLbl.Top);

                if (showReason)
                {
                    m_lblOrderStatusLbl.Visible = true;
                    m_lblOrderStatusValue.Visible = true;


                    // The status row goes 10 pixels under the order-details value, and the button
                    // goes 20 pixels under the status value.
                    m_lblOrderStatusLbl.Location = new Point(
                        m_lblOrderStatusLbl.Location.X,
                        m_lblOrderDetailsValue.Bottom + 10);
                    m_lblOrderStatusValue.Location = new Point(
                        m_lblOrderStatusValue.Location.X,
                        m_lblOrderStatusLbl.Top);
                    m_lblOrderStatusValue.LabelForeColor = ObtaRia
                        .Main.CurrentTheme.Grid_Price_Down_FontColor;

                    m_btnViewInChart.Location = new Point(
                        m_btnViewInChart.Location.X,
                        m_lblOrderStatusValue.Bottom + 20);
                }
                else
                {
                    // With no failure reason, the button goes 20 pixels under the order-details
                    // value.
                    m_btnViewInChart.Location = new Point(
                        m_btnViewInChart.Location.X,
                        m_lblOrderDetailsValue.Bottom + 20);
                }
               
            }

            // Price and trend alerts show the button with its translated caption. Filter and
            // exception alerts hide it. Smart-order and unlisted types keep the hidden state set
            // in InitDesigner.
            switch( m_AlertRealTimeInfo.AlertInfo.AlertType )
            {
                case TickerChartLive_Properties.AlertType.PriceAlert:
                case TickerChartLive_Properties.AlertType.TrendAlert:
                    {
                        m_btnViewInChart.Visible = true;
                        m_btnViewInChart.Text =
                            TcTextTranslation.ArabizingFormText(
                                "عرض في السوق Watch", 127);
                        break;
                    }

                case TickerChartLive_Properties.AlertType.FilterAlert:
                case TickerChartLive_Properties.AlertType.Exception:
                    {
                        m_btnViewInChart.Visible = false;
                        break;
                    }
            }

            // Height is taken from the first visible element in this priority order, plus a
            // 15-pixel margin. Example: a price alert with one symbol and no smart order keeps the
            // button at Y 181 with height 22, so Height = 203 + 15 = 218.
            if (m_btnViewInChart.Visible)
            {
                this.Height = m_btnViewInChart.Bottom + 15;
            }
            else if (m_lblOrderStatusValue.Visible)
            {
                this.Height = m_lblOrderStatusValue.Bottom + 15;
            }
            else if (m_lblOrderDetailsValue.Visible)
            {
                this.Height = m_lblOrderDetailsValue.Bottom + 15;
            }
            else if (m_lblInvolvedSymbolsValue.Visible)
            {
                this.Height = m_lblInvolvedSymbolsValue.Bottom + 15;
            }
            else
            {
                // With nothing optional shown, the alert-time caption is the lowest row: 161 + 15
                // = 176.
                this.Height = m_lblAlertOnLbl.Bottom + 15;
            }
        }

        /// <summary>
        /// Logs the action, then sets DialogResult to OK and ViewInChartRequested to true on the
        /// parent before closing it, so the caller finds both once the dialog ends. If the parent
        /// is not a ViewAlertsDialog, the cast throws and the error is only logged.
        /// </summary>
        private void btnViewAlertIn_Click( object sender, System.EventArgs e )
        {
            try
            {
                ServerLogger.Instance.LogAction( ServerLogMessageType.ViewAlertSymbolInWatchList, "", "" );

                ( (Views.Dialogs.Alerts.ViewAlertsDialog) this.Parent ).DialogResult = DialogResult.OK;
                ( (Views.Dialogs.Alerts.ViewAlertsDialog) this.Parent ).ViewInChartRequested = true;
                ( (Views.Dialogs.Alerts.ViewAlertsDialog) this.Parent ).Close();
            }
            catch ( Exception ex )
            {
                ServerLogger.Instance.LogError( ex );
            }
        }
    }
}
