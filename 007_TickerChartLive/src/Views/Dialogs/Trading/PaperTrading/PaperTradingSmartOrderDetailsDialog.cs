/*
 * Shows a fixed-size, read-only dialog that summarizes one paper-trading smart order and the alert
 * it depends on. The constructor looks up the order's account, then its alert, then the company
 * for the alert's first symbol, and stops with a Cancel result as soon as one of these returns
 * null. Otherwise it builds the controls, applies right-to-left layout and translated text, and
 * fills two two-column grids: order details, and status and execution details. It then sizes the
 * panel, the button and the dialog from the bottom of the second grid. Cell colors are not stored
 * but assigned on each paint by the two CellDynamicFormatting handlers.
 */
using Common;
using Common.Market;
using Common.ServerLogger;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.ControlPaint;
using EvteRio.Windows.iGridLib.ScrollBar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.CustomGridControl;
using TickerChartLive.Properties;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.SmartOrder;
using TickerChartLive.Services.Trading.PaperTrading;
using TickerChartLive_Properties;
using ObtaRia;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.Trading.PaperTrading
{
	/// <summary>
	/// Everything is built in the constructor, and the Init methods assume that smartOrderInfo,
	/// alertInfo and companyInfo are already non-null.
	/// </summary>
	public class PaperTradingSmartOrderDetailsDialog : CustomDialogBox
	{
		/// <summary>
		/// The order on display; gridAlertDetails_CellDynamicFormatting reads its status again on
		/// every paint, so status colors follow this object.
		/// </summary>
		private clsSmartOrderInfo smartOrderInfo;

		/// <summary>
		/// Alert found through the order's AlertId; it supplies the condition text in the order
		/// grid and the symbol used to find companyInfo.
		/// </summary>
		private clsAlertInfo alertInfo;

		internal FenvoVo.CustomControls.ChartDrawingProperty.CustomPanel pnlContainer;

		internal FenvoVo.CustomControls.CustomLabel lblOrderDetailsTitle;

		internal FenvoVo.CustomControls.CustomGridControl.CustomGrid gridOrderDetails;

		internal FenvoVo.CustomControls.CustomLabel lblAlertDetailsTitle;

		internal FenvoVo.CustomControls.CustomGridControl.CustomGrid gridAlertDetails;

		internal FenvoVo.CustomControls.CustomButton.CustomButton btnOK;

		/// <summary>
		/// Company of the alert's first symbol; it gives the name and market rows and the symbol
		/// used to format the achieved price.
		/// </summary>
		private Common.Market.CompanyRowInfo companyInfo;

		/// <summary>
		/// Container created in InitializeComponent and disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The three lookups run in order: account, alert, company. A failure sets DialogResult to
		/// Cancel and returns before InitializeComponent, so every control field stays null in that
		/// case.
		/// </summary>
		public PaperTradingSmartOrderDetailsDialog(clsSmartOrderInfo smartOrderInfo)
		{
			bw.ajz.adtl();
			this.smartOrderInfo = smartOrderInfo;
			// The account is only checked for existence; its info is not kept.
			if (PaperTradingService.Instance.Accounts.GetAccountInfo(this.smartOrderInfo.AccountId) == null)
			{
				base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				return;
			}
			this.alertInfo = AlertsService.Instance.Alerts.GetAlertInfoById(this.smartOrderInfo.AlertId);
			if (this.alertInfo == null)
			{
				base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				return;
			}
			// Only the first symbol of the alert is used.
			this.companyInfo = MarketsInfoService.Instance.GetCompanyInfo(this.alertInfo.Symbols[0]);
			if (this.companyInfo == null)
			{
				base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				return;
			}
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			// InitializeComponent must run before InitDesigner, because it sets the ClientSize
			// that InitDesigner reads through Width and Height to size the panel and place the
			// button.
			this.InitializeComponent();
			this.InitDesigner();
			base.IsResizable = false;
			base.ShowMaxButton = false;
			base.ShowMinButton = false;
			// Direction is set before UpdateLayout, and both depend on the same
			// GlobalFlags.IsArabic check.
			this.SetControlsDirection();
			this.SetControlsText();
			this.UpdateLayout();
			// The grids are filled after layout, and InitGridAlertDetails sets the alert grid's
			// final height, which the next three lines build on.
			this.InitGridOrderDetails();
			this.InitGridAlertDetails();
			// With 4 alert rows the grid is 142 high and starts at 355 inside the panel, so its
			// bottom is 497. The panel then becomes 527 high, its bottom is 31 + 527 = 558, the
			// button top is 573, its bottom is 595, and the dialog is 607 high. A fifth row adds
			// 35 to each of these.
			this.pnlContainer.Height = this.gridAlertDetails.Bottom + 30;
			this.btnOK.Top = this.pnlContainer.Bottom + 15;
			base.Height = this.btnOK.Bottom + 12;
		}

		/// <summary>
		/// Creates the controls and stacks them vertically inside the panel, each top taken from
		/// the previous control's Bottom. The title sits at y 14 with height 35, so its bottom is
		/// 49. The order grid starts at 51 and is 247 high, ending at 298. The alert title is at
		/// 318 and ends at 353, and the alert grid starts at 355.
		/// </summary>
		private void InitDesigner()
		{
			this.pnlContainer = new FenvoVo.CustomControls.ChartDrawingProperty.CustomPanel();
			this.lblOrderDetailsTitle = new FenvoVo.CustomControls.CustomLabel();
			this.gridOrderDetails = new FenvoVo.CustomControls.CustomGridControl.CustomGrid();
			// The formatting handlers are attached before any rows exist, so the first paint is
			// already colored.
			this.gridOrderDetails.CellDynamicFormatting += new iGCellDynamicFormattingEventHandler(this.gridOrderDetails_CellDynamicFormatting);
			this.lblAlertDetailsTitle = new FenvoVo.CustomControls.CustomLabel();
			this.gridAlertDetails = new FenvoVo.CustomControls.CustomGridControl.CustomGrid();
			this.gridAlertDetails.CellDynamicFormatting += new iGCellDynamicFormattingEventHandler(this.gridAlertDetails_CellDynamicFormatting);
			this.btnOK = new FenvoVo.CustomControls.CustomButton.CustomButton();
			base.SuspendLayout();
			this.pnlContainer.Location = new System.Drawing.Point(1, 31);
			this.pnlContainer.BackColor = Color.Transparent;
			// The size comes from the form's ClientSize set in InitializeComponent; the
			// constructor later replaces the height.
			this.pnlContainer.Size = new System.Drawing.Size(base.Width - 2, base.Height - 78);
			this.pnlContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.pnlContainer.Controls.Add(this.lblOrderDetailsTitle);
			this.pnlContainer.Controls.Add(this.gridOrderDetails);
			this.pnlContainer.Controls.Add(this.lblAlertDetailsTitle);
			this.pnlContainer.Controls.Add(this.gridAlertDetails);
			this.lblOrderDetailsTitle.AutoSize = false;
			this.lblOrderDetailsTitle.Location = new System.Drawing.Point(20, 14);
			this.lblOrderDetailsTitle.Name = bv.ajj.tE1kD1vbB(-553394129 ^ -553455167);
			this.lblOrderDetailsTitle.Size = new System.Drawing.Size(this.pnlContainer.Width - 40, 35);
			this.lblOrderDetailsTitle.TabIndex = 26;
			this.lblOrderDetailsTitle.NonResizableFont = true;
			this.lblOrderDetailsTitle.TextAlign = ContentAlignment.MiddleCenter;
			this.lblOrderDetailsTitle.LabelForeColor = Main.CurrentTheme.PaperTrading_OrderDetails_Label_ForeColor;
			this.lblOrderDetailsTitle.FontMapper = Main.CurrentTheme.Header2BoldFont;
			this.gridOrderDetails.Location = new System.Drawing.Point(21, this.lblOrderDetailsTitle.Bottom + 2);
			this.gridOrderDetails.Name = bv.ajj.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1833895745);
			// 247 is 7 rows of 35 plus 2, the same rule InitGridAlertDetails uses. Both scrollbars
			// are turned off, so every row must fit in this height.
			this.gridOrderDetails.Size = new System.Drawing.Size(this.pnlContainer.Width - 42, 247);
			this.gridOrderDetails.TabIndex = 1;
			this.gridOrderDetails.VScrollBar.Visibility = iGScrollBarVisibility.Never;
			this.gridOrderDetails.HScrollBar.Visibility = iGScrollBarVisibility.Never;
			this.gridOrderDetails.BorderColor = this.gridOrderDetails.HorizontalGridlinesColor;
			this.gridOrderDetails.NonResizableFont = true;
			this.lblAlertDetailsTitle.AutoSize = false;
			this.lblAlertDetailsTitle.Location = new System.Drawing.Point(20, this.gridOrderDetails.Bottom + 20);
			this.lblAlertDetailsTitle.Name = bv.ajj.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1251672521);
			this.lblAlertDetailsTitle.Size = new System.Drawing.Size(this.pnlContainer.Width - 40, 35);
			this.lblAlertDetailsTitle.TabIndex = 26;
			this.lblAlertDetailsTitle.NonResizableFont = true;
			this.lblAlertDetailsTitle.TextAlign = ContentAlignment.MiddleCenter;
			this.lblAlertDetailsTitle.LabelForeColor = Main.CurrentTheme.Nordevio_OrderDetails_Label_ForeColor;
			this.lblAlertDetailsTitle.FontMapper = Main.CurrentTheme.Header2BoldFont;
			this.gridAlertDetails.Location = new System.Drawing.Point(21, this.lblAlertDetailsTitle.Bottom + 2);
			this.gridAlertDetails.Name = bv.ajj.tE1kD1vbB(80464608 ^ 80407806);
			// This height is provisional; InitGridAlertDetails replaces it based on the row count.
			this.gridAlertDetails.Size = new System.Drawing.Size(this.pnlContainer.Width - 42, 72);
			this.gridAlertDetails.TabIndex = 1;
			this.gridAlertDetails.VScrollBar.Visibility = iGScrollBarVisibility.Never;
			this.gridAlertDetails.HScrollBar.Visibility = iGScrollBarVisibility.Never;
			this.gridAlertDetails.BorderColor = this.gridAlertDetails.HorizontalGridlinesColor;
			this.gridAlertDetails.NonResizableFont = true;
			// The button is right-aligned 15 px from the form edge; its Top is reset in the
			// constructor once the panel height is final.
			this.btnOK.Location = new System.Drawing.Point(base.Width - this.btnOK.Width - 15, this.pnlContainer.Bottom + 15);
			this.btnOK.Name = bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 979078187);
			this.btnOK.Size = new System.Drawing.Size(75, 22);
			this.btnOK.TabIndex = 25;
			this.btnOK.NonResizableFont = true;
			this.btnOK.Click += new System.EventHandler(btnOK_Click);
			// Only the button and the panel belong to the form directly; the labels and grids are
			// children of the panel, so their coordinates are relative to it.
			base.Controls.Add(this.btnOK);
			base.Controls.Add(this.pnlContainer);
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// Left-to-right is left as the default; only the Arabic flag switches the whole form.
		/// </summary>
		private void SetControlsDirection()
		{
			if (!GlobalFlags.IsArabic)
			{
				return;
			}
			base.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
		}

		/// <summary>
		/// Every text goes through ArabizingFormText. The order title appends the order's ID to its
		/// translated caption.
		/// </summary>
		private void SetControlsText()
		{
			base.TitleText = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1361941312 ^ -1361884542), 0);
			this.btnOK.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1624486835 ^ -1624413681), 1);
			this.lblOrderDetailsTitle.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -211317177), 2) + this.smartOrderInfo.ID;
			this.lblAlertDetailsTitle.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 329568818), 4);
		}

		/// <summary>
		/// Mirrors the button horizontally: new X = (Width − button width) − old X, so the gap it
		/// had on the right becomes its gap on the left. With Width 600 and a 75-wide button at X
		/// 510, the right gap is 15, and the new X is 525 − 510 = 15.
		/// </summary>
		private void UpdateLayout()
		{
			if (!GlobalFlags.IsArabic)
			{
				return;
			}
			Point location = this.btnOK.Location;
			int x = base.Width;
			Size size = this.btnOK.Size;
			int freeWidth = x - size.Width;
			location = this.btnOK.Location;
			this.btnOK.Location = new Point(freeWidth - location.X, this.btnOK.Location.Y);
		}

		/// <summary>
		/// Fills exactly seven rows: company name, market name, alert condition, smart order
		/// condition, create date, update date, and side with type. In each row the first
		/// assignment is a translated caption and the second is the order's value.
		/// </summary>
		private void InitGridOrderDetails()
		{
			this.InitGridSettings(this.gridOrderDetails);
			this.gridOrderDetails.Rows.Count = 7;
			this.gridOrderDetails.Rows[0].Cells[bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089906831)].Value = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-390272926 ^ -390214112), 5);
			this.gridOrderDetails.Rows[0].Cells[bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880014154)].Value = this.companyInfo.Name;
			this.gridOrderDetails.Rows[1].Cells[bv.ajj.tE1kD1vbB(1163703703 ^ 1163760639)].Value = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(240627106 ^ 240552928), 6);
			this.gridOrderDetails.Rows[1].Cells[bv.ajj.tE1kD1vbB(138115654 ^ 138044748)].Value = MarketsInfoService.Instance.GetMarketName(this.companyInfo.Market.Abrv);
			this.gridOrderDetails.Rows[2].Cells[bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -67782900)].Value = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 373628613), 20);
			this.gridOrderDetails.Rows[2].Cells[bv.ajj.tE1kD1vbB(-1658829411 ^ -1658758505)].Value = AlertsService.GetAlertEquation(this.alertInfo);
			this.gridOrderDetails.Rows[3].Cells[bv.ajj.tE1kD1vbB(638094120 << 3 ^ 809860904)].Value = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1290911907 ^ -1290856161), 16);
			this.gridOrderDetails.Rows[3].Cells[bv.ajj.tE1kD1vbB(769030715 ^ 769090865)].Value = SmartOrdersService.GetSmartOrderEquation(this.smartOrderInfo);
			this.gridOrderDetails.Rows[4].Cells[bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 561939684)].Value = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1982731255 ^ -1982805429), 13);
			// A missing CreateDate shows a fixed placeholder text instead of a formatted date;
			// UpdateDate on the next row follows the same rule.
			this.gridOrderDetails.Rows[4].Cells[bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -67793298)].Value = ((!this.smartOrderInfo.CreateDate.HasValue) ? bv.ajj.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2082666990) : ConversionUtils.ToString(this.smartOrderInfo.CreateDate.Value, bv.ajj.tE1kD1vbB(-2063618334 ^ -2063615666)));
			this.gridOrderDetails.Rows[5].Cells[bv.ajj.tE1kD1vbB(-1753100291 ^ -1753159275)].Value = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 17725956), 14);
			this.gridOrderDetails.Rows[5].Cells[bv.ajj.tE1kD1vbB(-1982731255 ^ -1982795005)].Value = ((!this.smartOrderInfo.UpdateDate.HasValue) ? bv.ajj.tE1kD1vbB(unchecked(-(805057894)) ^ -805053510) : ConversionUtils.ToString(this.smartOrderInfo.UpdateDate.Value, bv.ajj.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424764175)));
			this.gridOrderDetails.Rows[6].Cells[bv.ajj.tE1kD1vbB(834744009 ^ 834668705)].Value = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536949427), 21);
			// Side and type are each translated and then inserted into a translated format
			// template with string.Format.
			this.gridOrderDetails.Rows[6].Cells[bv.ajj.tE1kD1vbB(896650702 ^ 896586436)].Value = string.Format(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 17725956), 3), SmartOrdersService.TranslateSmartOrderSide(this.smartOrderInfo.OrderSide), SmartOrdersService.TranslateSmartOrderType(this.smartOrderInfo.OrderType));
		}

		private void InitGridAlertDetails()
		{
			// The same condition is repeated in gridAlertDetails_CellDynamicFormatting to color
			// row 1; both must change together.
			bool showFailedReason = this.smartOrderInfo.OrderStatus == SmartOrderStatus.FAILED && this.smartOrderInfo.FailedReasonType == SmartOrderFailedReasonType.PriceConditionNotMeet;
			this.InitGridSettings(this.gridAlertDetails);
			// 4 rows normally, or 5 when the failed-reason row is shown.
			this.gridAlertDetails.Rows.Count = ((!showFailedReason) ? 4 : 5);
			// rowIndex advances after each row, so the failed-reason row, when present, pushes the
			// date, price and order ID rows down by one.
			int rowIndex = 0;
			this.gridAlertDetails.Rows[rowIndex].Cells[bv.ajj.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1494268437)].Value = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 18929592), 18);
			this.gridAlertDetails.Rows[rowIndex].Cells[bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1817239990)].Value = SmartOrdersService.GetSmartOrderStatusWithDetails(this.smartOrderInfo);
			rowIndex++;
			if (showFailedReason)
			{
				this.gridAlertDetails.Rows[rowIndex].Cells[bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1817237720)].Value = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1190242219 ^ 1190167017), 8);
				this.gridAlertDetails.Rows[rowIndex].Cells[bv.ajj.tE1kD1vbB(769030715 ^ 769090865)].Value = this.smartOrderInfo.FailedReasonCustomMessage;
				rowIndex++;
			}
			this.gridAlertDetails.Rows[rowIndex].Cells[bv.ajj.tE1kD1vbB(-407308164 ^ -407249388)].Value = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1899139937), 15);
			this.gridAlertDetails.Rows[rowIndex].Cells[bv.ajj.tE1kD1vbB(240627106 ^ 240562856)].Value = ((!this.smartOrderInfo.AchievedDate.HasValue) ? bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -200458102) : ConversionUtils.ToString(this.smartOrderInfo.AchievedDate.Value, bv.ajj.tE1kD1vbB(138115654 ^ 138112490)));
			rowIndex++;
			// The placeholder stays unless AchievedPrice is non-empty and converts to a value
			// above zero, so a zero or negative price also shows the placeholder.
			string text = bv.ajj.tE1kD1vbB(-340941255 ^ -340936935);
			if (!string.IsNullOrEmpty(this.smartOrderInfo.AchievedPrice))
			{
				double price = ConversionUtils.ToDouble(this.smartOrderInfo.AchievedPrice);
				if (price > 0.0)
				{
					// The price is formatted according to the market rules of the company's
					// symbol.
					text = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(this.companyInfo.Symbol, (double)price, bv.ajj.tE1kD1vbB(769030715 ^ 769063153));
				}
			}
			this.gridAlertDetails.Rows[rowIndex].Cells[bv.ajj.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -765396928)].Value = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1203575706), 19);
			this.gridAlertDetails.Rows[rowIndex].Cells[bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096073738)].Value = text;
			rowIndex++;
			this.gridAlertDetails.Rows[rowIndex].Cells[bv.ajj.tE1kD1vbB(unchecked(-(-72006433)) ^ 72064329)].Value = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(638094120 << 3 ^ 809860866), 17);
			// An empty or null OrderID shows a fixed placeholder text.
			this.gridAlertDetails.Rows[rowIndex].Cells[bv.ajj.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 912938779)].Value = ((!string.IsNullOrEmpty(this.smartOrderInfo.OrderID)) ? this.smartOrderInfo.OrderID : bv.ajj.tE1kD1vbB(112865589 << 1 ^ 225735498));
			// The height is the row count times the 35-pixel row height set in InitGridSettings,
			// plus 2, giving 142 for 4 rows and 177 for 5. The constructor then uses this grid's
			// Bottom to size the panel and the form.
			this.gridAlertDetails.Height = this.gridAlertDetails.Rows.Count * this.gridAlertDetails.DefaultRow.Height + 2;
		}

		/// <summary>
		/// Shared setup for both grids, run before any rows are added: two columns 138 and 420
		/// pixels wide, 35-pixel rows, 1-pixel grid lines, flat scrollbars and no selection.
		/// </summary>
		private void InitGridSettings(FenvoVo.CustomControls.CustomGridControl.CustomGrid grid)
		{
			// With both headers hidden, the grid shows only its caption and value rows.
			grid.Header.Visible = false;
			grid.RowHeader.Visible = false;
			grid.BorderStyle = iGBorderStyle.Flat;
			grid.FollowGlobalSettings = false;
			this.AddColumnToGrid(grid, bv.ajj.tE1kD1vbB(-1290911907 ^ -1290856139), "", 138, false, false);
			this.AddColumnToGrid(grid, bv.ajj.tE1kD1vbB(164329923 ^ 164259529), "", 420, false, false);
			grid.DefaultRow.Height = 35;
			grid.GridLines.Vertical.Width = 1;
			grid.GridLines.Horizontal.Width = 1;
			grid.GridLines.HorizontalLastRow.Width = 1;
			grid.GridLines.VerticalLastCol.Width = 1;
			grid.ScrollBarSettings.Appearance = iGControlPaintAppearance.Flat;
			grid.ScrollBarSettings.BackColor = Main.CurrentTheme.Grid_Scrollbar_BackColor;
			grid.ScrollBarSettings.ForeColor = Main.CurrentTheme.Grid_scrollbar_ForeColor;
			grid.ScrollBarSettings.UseXPStyles = false;
			// No selection and no focus rectangle, because the grid is for display only.
			grid.SelectionMode = iGSelectionMode.None;
			grid.FocusRect = false;
			grid.ShowVerticalGridlines = true;
			// Grid line and selection colors are copied once from the application's grid colors.
			// The cell colors, by contrast, are rebuilt on each paint by the formatting handlers.
			grid.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
			grid.ShowHorizontalGridlines = true;
			grid.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
			grid.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
			grid.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
			grid.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
			grid.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
		}

		/// <summary>
		/// Creates a column through AddDefaultColumn and then fixes it in place: it cannot be
		/// sized, moved or sorted, its cells are not selectable, and text is left-middle aligned
		/// with no trimming.
		/// </summary>
		private void AddColumnToGrid(FenvoVo.CustomControls.CustomGridControl.CustomGrid grid, string colKey, string colText, int colWidth, bool isNumeric, bool isSortable = true)
		{
			EvteRio.Windows.iGridLib.Collections.iGCol iGCol = grid.AddDefaultColumn(colKey, colText, colWidth, isNumeric, isSortable, false);
			iGCol.CellStyle.Type = iGCellType.Default;
			iGCol.SortType = iGSortType.None;
			iGCol.CellStyle.ReadOnly = iGBool.False;
			iGCol.CellStyle.Selectable = iGBool.False;
			iGCol.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
			iGCol.CellStyle.TextTrimming = iGStringTrimming.None;
			iGCol.CellStyle.Enabled = iGBool.True;
			iGCol.AllowSizing = false;
			iGCol.AllowMoving = false;
			iGCol.SortType = iGSortType.None;
		}

		/// <summary>
		/// Runs for each cell paint and builds the color scheme from the current application grid
		/// colors each time. Column 0 gets Odd_BackColor with Even_ForeColor, and column 1 gets
		/// Even_BackColor with Odd_ForeColor. Exceptions are logged and not rethrown, so a
		/// formatting error does not leave the event.
		/// </summary>
		private void gridOrderDetails_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
		{
			try
			{
				clsMarketWatchColumnColor columnColorsCurrentScheme = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
				iGCellDynamicFormattingEventArgs iGCellDynamicFormattingEventArg = e;
				Color odd_BackColor;
				if (e.ColIndex % 2 != 1)
				{
					odd_BackColor = columnColorsCurrentScheme.Odd_BackColor;
				}
				else
				{
					odd_BackColor = columnColorsCurrentScheme.Even_BackColor;
				}
				iGCellDynamicFormattingEventArg.BackColor = odd_BackColor;
				iGCellDynamicFormattingEventArgs iGCellDynamicFormattingEventArg1 = e;
				Color even_ForeColor;
				if (e.ColIndex % 2 != 1)
				{
					even_ForeColor = columnColorsCurrentScheme.Even_ForeColor;
				}
				else
				{
					even_ForeColor = columnColorsCurrentScheme.Odd_ForeColor;
				}
				iGCellDynamicFormattingEventArg1.ForeColor = even_ForeColor;
			}
			catch (Exception exception)
			{
				ServerLogger.Instance.LogError(exception, new object[0]);
			}
		}

		/// <summary>
		/// Applies the same column colors as the order grid handler, then overrides the fore color
		/// of the status cell and of the failed-reason cell.
		/// </summary>
		private void gridAlertDetails_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
		{
			try
			{
				clsMarketWatchColumnColor columnColorsCurrentScheme = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
				iGCellDynamicFormattingEventArgs iGCellDynamicFormattingEventArg = e;
				Color odd_BackColor;
				if (e.ColIndex % 2 != 1)
				{
					odd_BackColor = columnColorsCurrentScheme.Odd_BackColor;
				}
				else
				{
					odd_BackColor = columnColorsCurrentScheme.Even_BackColor;
				}
				iGCellDynamicFormattingEventArg.BackColor = odd_BackColor;
				iGCellDynamicFormattingEventArgs iGCellDynamicFormattingEventArg1 = e;
				Color even_ForeColor;
				if (e.ColIndex % 2 != 1)
				{
					even_ForeColor = columnColorsCurrentScheme.Even_ForeColor;
				}
				else
				{
					even_ForeColor = columnColorsCurrentScheme.Odd_ForeColor;
				}
				iGCellDynamicFormattingEventArg1.ForeColor = even_ForeColor;
				// Row 0, column 1 is the status cell: Achieved uses PriceUpColor, FAILED uses
				// PriceDownColor, and PENDING uses the theme's pending color. Any other status
				// keeps the column fore color.
				if (e.RowIndex == 0 && e.ColIndex == 1)
				{
					if (this.smartOrderInfo.OrderStatus == SmartOrderStatus.Achieved)
					{
						e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
					}
					else if (this.smartOrderInfo.OrderStatus == SmartOrderStatus.FAILED)
					{
						e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
					}
					else if (this.smartOrderInfo.OrderStatus == SmartOrderStatus.PENDING)
					{
						e.ForeColor = Main.CurrentTheme.SmartOrder_PendingStatus_ForeColor;
					}
				}
				else if (e.RowIndex == 1 && e.ColIndex == 1 && this.smartOrderInfo.OrderStatus == SmartOrderStatus.FAILED && this.smartOrderInfo.FailedReasonType == SmartOrderFailedReasonType.PriceConditionNotMeet)
				{
					e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
				}
			}
			catch (Exception exception)
			{
				ServerLogger.Instance.LogError(exception, new object[0]);
			}
		}

		/// <summary>
		/// The only path in this dialog that sets an OK result.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			base.DialogResult = System.Windows.Forms.DialogResult.OK;
			base.Close();
		}

		/// <summary>
		/// Disposes the components container, when one exists, before the base dialog.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets a ClientSize of 604 × 637 that InitDesigner reads to size the panel. The
		/// constructor later sets the final height from the button's bottom.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = bv.ajj.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2082721458);
			base.ClientSize = new System.Drawing.Size(604, 637);
		}
	}
}
