/*
 * Builds a fixed-size panel that shows one paper-trading fill from a
 * clsPaperTradingRealTimeNotificationInfo: a coloured headline, then six caption/value label rows
 * for order id, quantity, price, commission, total and time. The constructor runs the setup steps
 * in a required order. InitializeComponent sets the 412-pixel width that InitDesigner uses to size
 * the headline. InitDesigner stacks the rows top to bottom, UpdateLayout then mirrors them
 * horizontally for Arabic, and SetNotificationInfo fills the values last. The headline is a
 * PaperTradingRealTimeNotificationHeadlineControl that draws its own caption in a buy or sell
 * colour.
 */
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Trading.PaperTrading;
using TickerChartLive_Properties;
using ObtaRia;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.Trading.PaperTrading
{
	public class PaperTradingRealTimeNotificationControl : UserControl
	{
		/// <summary>
		/// Set once by the constructor and read only by SetNotificationInfo; a null value leaves
		/// every value label and the headline caption unset.
		/// </summary>
		private clsPaperTradingRealTimeNotificationInfo notificationInfo;

		/// <summary>
		/// Sits at the top, 44 pixels high, and receives the order side and the formatted caption.
		/// </summary>
		internal PaperTradingRealTimeNotificationHeadlineControl headlineControl;

		/// <summary>
		/// Each row pairs a caption label at x = 10 (120 wide) with a value label at x = 150 (250
		/// wide), and both share the same Y.
		/// </summary>
		internal CustomLabel orderIdCaptionLabel;

		internal CustomLabel orderIdValueLabel;

		internal CustomLabel quantityCaptionLabel;

		internal CustomLabel quantityValueLabel;

		internal CustomLabel priceCaptionLabel;

		internal CustomLabel priceValueLabel;

		internal CustomLabel commissionCaptionLabel;

		internal CustomLabel commissionValueLabel;

		internal CustomLabel totalCaptionLabel;

		internal CustomLabel totalValueLabel;

		internal CustomLabel timeCaptionLabel;

		internal CustomLabel timeValueLabel;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The step order matters: UpdateLayout reads the positions that InitDesigner sets, and
		/// InitDesigner reads the Width that InitializeComponent sets.
		/// </summary>
		public PaperTradingRealTimeNotificationControl(clsPaperTradingRealTimeNotificationInfo notificationInfo)
		{
			this.notificationInfo = notificationInfo;
			this.InitializeComponent();
			this.InitDesigner();
			this.SetControlsDirection();
			this.SetControlsText();
			this.SetControlsProperties();
			// Runs only once, because mirroring a second time would move every control back to its
			// left-to-right position.
			this.UpdateLayout();
			this.SetNotificationInfo();
		}

		/// <summary>
		/// Creates and positions every child control by hand, using each row's Bottom to place the
		/// next row so that the rows never overlap.
		/// </summary>
		private void InitDesigner()
		{
			this.headlineControl = new PaperTradingRealTimeNotificationHeadlineControl();
			this.orderIdCaptionLabel = new CustomLabel();
			this.orderIdValueLabel = new CustomLabel();
			this.quantityCaptionLabel = new CustomLabel();
			this.quantityValueLabel = new CustomLabel();
			this.priceCaptionLabel = new CustomLabel();
			this.priceValueLabel = new CustomLabel();
			this.commissionCaptionLabel = new CustomLabel();
			this.commissionValueLabel = new CustomLabel();
			this.totalCaptionLabel = new CustomLabel();
			this.totalValueLabel = new CustomLabel();
			this.timeCaptionLabel = new CustomLabel();
			this.timeValueLabel = new CustomLabel();
			base.SuspendLayout();
			this.headlineControl.Location = new Point(0, 0);
			this.headlineControl.Name = bv.ajj.tE1kD1vbB(unchecked(-(805057894)) ^ -805146638);
			// Width is 412 at this point, from InitializeComponent, so the headline spans the full
			// control.
			this.headlineControl.Size = new Size(this.Width, 44);
			this.headlineControl.TextFont = ObtaRia.Main.CurrentTheme.Header2BoldFont.NonResizableFont;
			this.headlineControl.TabStop = false;
			this.orderIdCaptionLabel.BackColor = Color.Transparent;
			// The first row starts 15 pixels below the headline: 44 + 15 = 59.
			this.orderIdCaptionLabel.Location = new Point(10, this.headlineControl.Bottom + 15);
			this.orderIdCaptionLabel.Size = new Size(120, 18);
			this.orderIdCaptionLabel.NonResizableFont = true;
			this.orderIdValueLabel.BackColor = Color.Transparent;
			this.orderIdValueLabel.Location = new Point(150, this.orderIdCaptionLabel.Location.Y);
			this.orderIdValueLabel.Size = new Size(250, 18);
			this.orderIdValueLabel.NonResizableFont = true;
			this.quantityCaptionLabel.BackColor = Color.Transparent;
			// Each later row starts 10 pixels below the previous 18-pixel row, giving row tops of
			// 59, 87, 115, 143, 171 and 199.
			this.quantityCaptionLabel.Location = new Point(10, this.orderIdCaptionLabel.Bottom + 10);
			this.quantityCaptionLabel.Size = new Size(120, 18);
			this.quantityCaptionLabel.NonResizableFont = true;
			this.quantityValueLabel.BackColor = Color.Transparent;
			this.quantityValueLabel.Location = new Point(150, this.quantityCaptionLabel.Location.Y);
			this.quantityValueLabel.Size = new Size(250, 18);
			this.quantityValueLabel.NonResizableFont = true;
			this.priceCaptionLabel.BackColor = Color.Transparent;
			this.priceCaptionLabel.Location = new Point(10, this.quantityCaptionLabel.Bottom + 10);
			this.priceCaptionLabel.Size = new Size(120, 18);
			this.priceCaptionLabel.NonResizableFont = true;
			this.priceValueLabel.BackColor = Color.Transparent;
			// Only the price value gets its own foreground colour from the theme; the other labels
			// keep their defaults.
			this.priceValueLabel.LabelForeColor = ObtaRia.Main.CurrentTheme.Blue_Color;
			this.priceValueLabel.Location = new Point(150, this.priceCaptionLabel.Location.Y);
			this.priceValueLabel.Size = new Size(250, 18);
			this.priceValueLabel.NonResizableFont = true;
			this.commissionCaptionLabel.BackColor = Color.Transparent;
			this.commissionCaptionLabel.Location = new Point(10, this.priceCaptionLabel.Bottom + 10);
			this.commissionCaptionLabel.Size = new Size(120, 18);
			this.commissionCaptionLabel.NonResizableFont = true;
			this.commissionValueLabel.BackColor = Color.Transparent;
			this.commissionValueLabel.Location = new Point(150, this.commissionCaptionLabel.Location.Y);
			this.commissionValueLabel.Size = new Size(250, 18);
			this.commissionValueLabel.NonResizableFont = true;
			this.totalCaptionLabel.BackColor = Color.Transparent;
			this.totalCaptionLabel.Location = new Point(10, this.commissionCaptionLabel.Bottom + 10);
			this.totalCaptionLabel.Size = new Size(120, 18);
			this.totalCaptionLabel.NonResizableFont = true;
			this.totalValueLabel.BackColor = Color.Transparent;
			this.totalValueLabel.Location = new Point(150, this.totalCaptionLabel.Location.Y);
			this.totalValueLabel.Size = new Size(250, 18);
			this.totalValueLabel.NonResizableFont = true;
			this.timeCaptionLabel.BackColor = Color.Transparent;
			this.timeCaptionLabel.Location = new Point(10, this.totalCaptionLabel.Bottom + 10);
			this.timeCaptionLabel.Size = new Size(120, 18);
			this.timeCaptionLabel.NonResizableFont = true;
			this.timeValueLabel.BackColor = Color.Transparent;
			this.timeValueLabel.Location = new Point(150, this.timeCaptionLabel.Location.Y);
			this.timeValueLabel.Size = new Size(250, 18);
			this.timeValueLabel.NonResizableFont = true;
			// Overrides the 200-pixel height from InitializeComponent: the time row's bottom is
			// 199 + 18 = 217, so the height becomes 217 + 15 = 232.
			base.Height = this.timeValueLabel.Bottom + 15;
			this.BackColor = ObtaRia.Main.CurrentTheme.MainForm_BackColor;
			base.Controls.Add(this.headlineControl);
			base.Controls.Add(this.orderIdCaptionLabel);
			base.Controls.Add(this.orderIdValueLabel);
			base.Controls.Add(this.quantityCaptionLabel);
			base.Controls.Add(this.quantityValueLabel);
			base.Controls.Add(this.priceCaptionLabel);
			base.Controls.Add(this.priceValueLabel);
			base.Controls.Add(this.commissionCaptionLabel);
			base.Controls.Add(this.commissionValueLabel);
			base.Controls.Add(this.totalCaptionLabel);
			base.Controls.Add(this.totalValueLabel);
			base.Controls.Add(this.timeCaptionLabel);
			base.Controls.Add(this.timeValueLabel);
			// Passing false skips an immediate layout pass while resuming, and PerformLayout then
			// runs one pass after all the children have been added.
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private void SetControlsDirection()
		{
			// Left-to-right cultures keep the default RightToLeft setting.
			if (!GlobalFlags.IsArabic)
			{
				return;
			}
			base.RightToLeft = RightToLeft.Yes;
		}

		private void SetControlsText()
		{
			// Each caption text is run through TcTextTranslation together with its own numeric
			// argument, so the caption language follows the translation service.
			this.orderIdCaptionLabel.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -639176138), 0);
			this.quantityCaptionLabel.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1384818230 ^ 1384874274), 1);
			this.priceCaptionLabel.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -8089853), 8);
			this.commissionCaptionLabel.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1994635787), 7);
			this.totalCaptionLabel.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1879999832), 2);
			this.timeCaptionLabel.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1367462090 ^ 1367406558), 3);
		}

		private void SetControlsProperties()
		{
		}

		private void UpdateLayout()
		{
			// Mirrors each control's X inside the control width while keeping its Y and size
			// unchanged.
			if (!GlobalFlags.IsArabic)
			{
				return;
			}
			// With a 412-pixel width and a 412-wide headline at X 0, the new X is 412 - 412 - 0 =
			// 0, so the headline does not move.
			this.headlineControl.Location = new Point(this.Width - this.headlineControl.Size.Width - this.headlineControl.Location.X, this.headlineControl.Location.Y);
			// For example, the order id caption moves from X 10 to 412 - 120 - 10 = 282, and its
			// value label moves from X 150 to 412 - 250 - 150 = 12. This swaps the caption and
			// value columns.
			this.orderIdCaptionLabel.Location = new Point(this.Width - this.orderIdCaptionLabel.Size.Width - this.orderIdCaptionLabel.Location.X, this.orderIdCaptionLabel.Location.Y);
			this.orderIdValueLabel.Location = new Point(this.Width - this.orderIdValueLabel.Size.Width - this.orderIdValueLabel.Location.X, this.orderIdValueLabel.Location.Y);
			this.quantityCaptionLabel.Location = new Point(this.Width - this.quantityCaptionLabel.Size.Width - this.quantityCaptionLabel.Location.X, this.quantityCaptionLabel.Location.Y);
			this.quantityValueLabel.Location = new Point(this.Width - this.quantityValueLabel.Size.Width - this.quantityValueLabel.Location.X, this.quantityValueLabel.Location.Y);
			this.priceCaptionLabel.Location = new Point(this.Width - this.priceCaptionLabel.Size.Width - this.priceCaptionLabel.Location.X, this.priceCaptionLabel.Location.Y);
			this.priceValueLabel.Location = new Point(this.Width - this.priceValueLabel.Size.Width - this.priceValueLabel.Location.X, this.priceValueLabel.Location.Y);
			this.commissionCaptionLabel.Location = new Point(this.Width - this.commissionCaptionLabel.Size.Width - this.commissionCaptionLabel.Location.X, this.commissionCaptionLabel.Location.Y);
			this.commissionValueLabel.Location = new Point(this.Width - this.commissionValueLabel.Size.Width - this.commissionValueLabel.Location.X, this.commissionValueLabel.Location.Y);
			this.totalCaptionLabel.Location = new Point(this.Width - this.totalCaptionLabel.Size.Width - this.totalCaptionLabel.Location.X, this.totalCaptionLabel.Location.Y);
			this.totalValueLabel.Location = new Point(this.Width - this.totalValueLabel.Size.Width - this.totalValueLabel.Location.X, this.totalValueLabel.Location.Y);
			this.timeCaptionLabel.Location = new Point(this.Width - this.timeCaptionLabel.Size.Width - this.timeCaptionLabel.Location.X, this.timeCaptionLabel.Location.Y);
			this.timeValueLabel.Location = new Point(this.Width - this.timeValueLabel.Size.Width - this.timeValueLabel.Location.X, this.timeValueLabel.Location.Y);
		}

		/// <summary>
		/// Copies the fill details into the value labels and the headline. Price, commission and
		/// total are formatted for the symbol's market.
		/// </summary>
		private void SetNotificationInfo()
		{
			if (this.notificationInfo == null)
			{
				return;
			}
			this.orderIdValueLabel.Text = this.notificationInfo.Id;
			// Quantity comes from AchievedOrder and is formatted through ConversionUtils with its
			// own format argument.
			this.quantityValueLabel.Text = ConversionUtils.ToString(this.notificationInfo.AchievedOrder.Quantity, bv.ajj.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 739560805));
			this.priceValueLabel.Text = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(this.notificationInfo.Symbol, this.notificationInfo.Price, bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 246761604));
			this.commissionValueLabel.Text = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(this.notificationInfo.Symbol, this.notificationInfo.AchievedOrder.CommissionAmount, bv.ajj.tE1kD1vbB(766298353 ^ 766265915));
			// The total is price times quantity plus commission. For example, price 10.5 with
			// quantity 100 and commission 2 gives 1050 + 2 = 1052, formatted like the price.
			this.totalValueLabel.Text = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(this.notificationInfo.Symbol, this.notificationInfo.Price * (double)this.notificationInfo.AchievedOrder.Quantity + this.notificationInfo.AchievedOrder.CommissionAmount, bv.ajj.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1508539499));
			// The time format argument is picked per language, and the Arabic branch replaces the
			// default.
			string text = bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 17779690);
			if (GlobalFlags.IsArabic)
			{
				text = bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -103235909);
			}
			this.timeValueLabel.Text = ConversionUtils.ToString(this.notificationInfo.AchievedTime, text);
			// The headline uses this side at paint time to choose its buy or sell text colour.
			this.headlineControl.OrderSide = this.notificationInfo.AchievedOrder.Side;
			// The translated caption template receives the translated order side as argument 0 and
			// the symbol's company name as argument 1.
			this.headlineControl.Caption = string.Format(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-390272926 ^ -390213770), 4), PaperTradingService.TranslatePaperTradingOrderSide(this.notificationInfo.AchievedOrder.Side), MarketsInfoService.Instance.GetCompanyName(this.notificationInfo.Symbol));
		}

		/// <summary>
		/// Releases the designer container, then lets the base class dispose the child controls it
		/// owns.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Location = new Point(7, 40);
			base.Size = new Size(412, 200);
		}
	}
}
