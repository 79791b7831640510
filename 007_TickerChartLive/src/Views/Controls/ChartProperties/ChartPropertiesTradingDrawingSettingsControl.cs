/*
 * Builds a settings page for a chart-properties dialog with check boxes, a line-width bar, a
 * line-style image combo and a percentage spinner. Each control reads its starting value from the
 * dialog's DrawingsInfo and writes edits straight back to it. Every handler writes one
 * DrawingsInfo field and then raises ApplyChartPropertiesRequested with false so subscribers can
 * redraw the chart. Construction runs in a fixed order: build and lay out the controls, localize
 * their captions, load the five line-style images, then load the stored values. Some rows are
 * shown only when BrokersController reports the matching broker feature.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.CustomImagesCombo;
using FenvoVo.Menu.Controls.ImageCombo;
using TickerChartLive.Services.Trading;
using TickerChartLive.Views.Dialogs.ChartProperties;
using ChartControl4;
using Common.ServerLogger;
using Localization = TickerChartLive.Services.TextTranslation.TcTextTranslation;
namespace TickerChartLive.Views.Controls.ChartProperties
{
	public class ChartPropertiesTradingDrawingSettingsControl : UserControl
	{
		/// <summary>
		/// Signature of the apply request; every call in this class passes false.
		/// </summary>
		public delegate void ApplyChartPropertiesRequestedParameters(bool needToUpdateChartData);

		/// <summary>
		/// Backing field for the custom event accessors below. It stays null until the first
		/// handler subscribes, which is why each raise is guarded by a null check.
		/// </summary>
		private ApplyChartPropertiesRequestedParameters ApplyChartPropertiesRequestedEvent;

		/// <summary>
		/// Owning dialog, kept so ChartControlProperties and the RightToLeft setting can be read
		/// from it.
		/// </summary>
		private ChartPropertiesDialog _chartPropertiesDialog;

		/// <summary>
		/// Fill-docked container that holds every other control, so mirroring it on a direction
		/// change flips the whole page.
		/// </summary>
		private cntrl_PanleEx m_PanelData;

		private CustomLabel m_lblOrderSettings;

		private CustomCheckBox m_chkShowPositionsOnChart;

		private CustomCheckBox m_chkShowOrdersOnChart;

		private CustomCheckBox m_chkShowTransactionOnChart;

		private CustomCheckBox m_chkShowSmartOrdersOnChart;

		private CustomCheckBox m_chkInstantOrderPlacement;

		private CustomLabel m_lblDocument;

		private CustomLabel m_lblOrderExtendLinesLeft;

		private LineWidthBar m_barLineWidth;

		private CustomLabel m_lblLineStyle;

		private CustomImagesComboBox m_cmboLineStyle;

		private CustomLabel m_lblChartOrderXLocation;

		private CustomNumericUpDown m_numChartOrderLocation;

		private CustomLabel m_lblChartOrderXLocationPercentageLabel;

		private CustomCheckBox m_chkExtendsLine;

		private IContainer components;

		/// <summary>
		/// Explicit accessors that combine handlers into the backing field in subscription order.
		/// Delegate.Remove leaves the list unchanged when the given handler was never added.
		/// </summary>
		public event ApplyChartPropertiesRequestedParameters ApplyChartPropertiesRequested
		{
			add
			{
				this.ApplyChartPropertiesRequestedEvent = (ApplyChartPropertiesRequestedParameters)System.Delegate.Combine(this.ApplyChartPropertiesRequestedEvent, value);
			}
			remove
			{
				this.ApplyChartPropertiesRequestedEvent = (ApplyChartPropertiesRequestedParameters)System.Delegate.Remove(this.ApplyChartPropertiesRequestedEvent, value);
			}
		}

		/// <summary>
		/// Re-read from the owner on every access, so reads and writes always target the properties
		/// object the dialog currently exposes rather than a copy held here.
		/// </summary>
		private TickerChartLive_Properties.clsChartControlProperties ChartControlProperties
		{
			get
			{
				return this._chartPropertiesDialog.ChartControlProperties;
			}
		}

		/// <summary>
		/// The passed size replaces the 400x400 default set by InitializeComponent, before any
		/// child control is laid out.
		/// </summary>
		public ChartPropertiesTradingDrawingSettingsControl(ChartPropertiesDialog owner, Size size)
		{
			PerformanceMonitor.StartPerformanceHitSequence();
			this._chartPropertiesDialog = owner;
			// Must run first because it creates the components container that Dispose later
			// releases.
			this.InitializeComponent();
			this.Size = size;
			this.InitDesigner();
			// Runs after InitDesigner, because it overwrites the English captions assigned there
			// and sets captions InitDesigner leaves empty.
			this.SetControlsText();
			// Must precede SetProperties, which selects indexes 0 to 4 and needs all five items
			// already in the combo.
			this.FillCmboStyle();
			// No subscriber can be attached while the constructor runs, so any change handlers
			// these assignments trigger cannot raise ApplyChartPropertiesRequested yet.
			this.SetProperties();
			// Copied last; a resulting RightToLeftChanged goes through OnRightToLeftChanged, which
			// mirrors the panel.
			this.RightToLeft = this._chartPropertiesDialog.RightToLeft;
		}

		/// <summary>
		/// Lays rows out top to bottom, each positioned from the Bottom of the row above. Optional
		/// rows advance the running top only when visible.
		/// </summary>
		private void InitDesigner()
		{
			this.m_PanelData = new cntrl_PanleEx();
			this.m_lblOrderSettings = new CustomLabel();
			this.m_chkInstantOrderPlacement = new CustomCheckBox();
			this.m_chkShowPositionsOnChart = new CustomCheckBox();
			this.m_chkShowOrdersOnChart = new CustomCheckBox();
			this.m_chkShowTransactionOnChart = new CustomCheckBox();
			this.m_chkShowSmartOrdersOnChart = new CustomCheckBox();
			this.m_chkExtendsLine = new CustomCheckBox();
			this.m_lblOrderExtendLinesLeft = new CustomLabel();
			this.m_barLineWidth = new LineWidthBar();
			this.m_lblLineStyle = new CustomLabel();
			this.m_cmboLineStyle = new CustomImagesComboBox();
			this.m_lblChartOrderXLocation = new CustomLabel();
			this.m_numChartOrderLocation = new CustomNumericUpDown();
			this.m_lblChartOrderXLocationPercentageLabel = new CustomLabel();
			this.m_lblDocument = new CustomLabel();
			// Layout is suspended while the children are created and placed, then resumed once at
			// the end.
			this.m_PanelData.SuspendLayout();
			this.SuspendLayout();

			//
			// m_lblOrderSettings
			//
			this.m_lblOrderSettings.BackColor = Color.Transparent;
			// Anchor for the layout: the other rows take their X from this label's Left plus 15,
			// or from the positions check box's Left.
			this.m_lblOrderSettings.Location = new Point(10, 10);
			this.m_lblOrderSettings.Name = "m_lblOrderSettings";
			this.m_lblOrderSettings.Size = new Size(350, 18);
			this.m_lblOrderSettings.NonResizableFont = true;

			//
			// m_chkShowPositionsOnChart
			//
			this.m_chkShowPositionsOnChart.BackColor = Color.Transparent;
			// Worked example: the label spans y 10 to 28, so this box sits at (25, 43), ends at
			// 65, and the orders box below sits at y 75.
			this.m_chkShowPositionsOnChart.Location = new Point(m_lblOrderSettings.Left + 15, m_lblOrderSettings.Bottom + 15);
			this.m_chkShowPositionsOnChart.Name = "m_chkShowPositionsOnChart";
			this.m_chkShowPositionsOnChart.Size = new Size(250, 22);
			this.m_chkShowPositionsOnChart.TabIndex = 0;
			this.m_chkShowPositionsOnChart.Text = "Show Positions On Chart";
			this.m_chkShowPositionsOnChart.UseVisualStyleBackColor = false;
			this.m_chkShowPositionsOnChart.NonResizableFont = true;
			this.m_chkShowPositionsOnChart.CheckedChanged += new System.EventHandler(this.chkShowPositionsOnCheckedChanged);

			//
			// m_chkShowOrdersOnChart
			//
			this.m_chkShowOrdersOnChart.BackColor = Color.Transparent;
			this.m_chkShowOrdersOnChart.Location = new Point(m_chkShowPositionsOnChart.Left, m_chkShowPositionsOnChart.Bottom + 10);
			this.m_chkShowOrdersOnChart.Name = "m_chkShowOrdersOnChart";
			this.m_chkShowOrdersOnChart.Size = new Size(250, 22);
			this.m_chkShowOrdersOnChart.TabIndex = 1;
			this.m_chkShowOrdersOnChart.Text = "Show Orders On Chart";
			this.m_chkShowOrdersOnChart.UseVisualStyleBackColor = false;
			this.m_chkShowOrdersOnChart.NonResizableFont = true;
			this.m_chkShowOrdersOnChart.CheckedChanged += new System.EventHandler(this.chkShowOrdersOnCheckedChanged);
			// Running Y cursor for the optional rows. Worked example: orders box bottom 97 plus 10
			// gives 107.
			int top = this.m_chkShowOrdersOnChart.Bottom + 10;

			//
			// m_chkShowTransactionOnChart
			//
			this.m_chkShowTransactionOnChart.BackColor = Color.Transparent;
			this.m_chkShowTransactionOnChart.Location = new Point(m_chkShowPositionsOnChart.Left, top);
			this.m_chkShowTransactionOnChart.Size = new Size(250, 22);
			this.m_chkShowTransactionOnChart.TabIndex = 2;
			this.m_chkShowTransactionOnChart.UseVisualStyleBackColor = false;
			this.m_chkShowTransactionOnChart.NonResizableFont = true;
			this.m_chkShowTransactionOnChart.CheckedChanged += new System.EventHandler(this.chkShowTransactionOnCheckedChanged);
			// A hidden box is still placed at the current top but does not advance it, so the next
			// row takes the same Y.
			this.m_chkShowTransactionOnChart.Visible = BrokersController.ShowTransactionsOnChart();
			if (BrokersController.ShowTransactionsOnChart())
			{
				top = this.m_chkShowTransactionOnChart.Bottom + 10;
			}

			//
			// m_chkShowSmartOrdersOnChart
			//
			this.m_chkShowSmartOrdersOnChart.BackColor = Color.Transparent;
			this.m_chkShowSmartOrdersOnChart.Location = new Point(m_chkShowPositionsOnChart.Left, top);
			this.m_chkShowSmartOrdersOnChart.Size = new Size(250, 22);
			this.m_chkShowSmartOrdersOnChart.TabIndex = 2;
			this.m_chkShowSmartOrdersOnChart.UseVisualStyleBackColor = false;
			this.m_chkShowSmartOrdersOnChart.NonResizableFont = true;
			this.m_chkShowSmartOrdersOnChart.CheckedChanged += new System.EventHandler(this.chkShowSmartOrdersOnCheckedChanged);
			// Shown only when smart orders are both supported and enabled for display; otherwise
			// the instant-placement row reuses this Y.
			this.m_chkShowSmartOrdersOnChart.Visible = BrokersController.IsSmartOrderSupported() && BrokersController.ShowSmartOrdersOnChart();
			if (BrokersController.IsSmartOrderSupported() && BrokersController.ShowSmartOrdersOnChart())
			{
				top = this.m_chkShowSmartOrdersOnChart.Bottom + 10;
			}

			//
			// m_chkInstantOrderPlacement
			//
			this.m_chkInstantOrderPlacement.BackColor = Color.Transparent;
			this.m_chkInstantOrderPlacement.Location = new System.Drawing.Point(m_chkShowPositionsOnChart.Left, top);
			this.m_chkInstantOrderPlacement.Name = "m_chkInstantOrderPlacement";
			this.m_chkInstantOrderPlacement.Size = new System.Drawing.Size(260, 22);
			this.m_chkInstantOrderPlacement.TabIndex = 0;
			this.m_chkInstantOrderPlacement.Text = "Instant Order Placement";
			this.m_chkInstantOrderPlacement.UseVisualStyleBackColor = false;
			this.m_chkInstantOrderPlacement.NonResizableFont = true;
			this.m_chkInstantOrderPlacement.CheckedChanged += new System.EventHandler(this.chkInstantOrderPlacementOnCheckedChanged);
			// Visibility follows whether the broker allows updating an order on the chart without
			// the buy/sell screen.
			this.m_chkInstantOrderPlacement.Visible = BrokersController.IsAllowedToUpdateOrderOnChartWithoutShowingBuyAndSellScreen();
			if (BrokersController.IsAllowedToUpdateOrderOnChartWithoutShowingBuyAndSellScreen())
			{
				top = this.m_chkInstantOrderPlacement.Bottom + 10;
			}

			//
			// m_lblDocument
			//
			this.m_lblDocument.BackColor = Color.Transparent;
			// Worked example: with all three optional rows hidden, top stays 107 and this section
			// label lands at y 127.
			this.m_lblDocument.Location = new Point(this.m_lblOrderSettings.Left, top + 20);
			this.m_lblDocument.Name = "m_lblDocument";
			this.m_lblDocument.Size = new Size(350, 18);
			this.m_lblDocument.NonResizableFont = true;

			//
			// m_lblOrderExtendLinesLeft
			//
			this.m_lblOrderExtendLinesLeft.BackColor = Color.Transparent;
			this.m_lblOrderExtendLinesLeft.Location = new Point(m_chkShowPositionsOnChart.Left, this.m_lblDocument.Bottom + 19);
			this.m_lblOrderExtendLinesLeft.Name = "m_lblOrderExtendLinesLeft";
			this.m_lblOrderExtendLinesLeft.Size = new Size(120, 18);
			this.m_lblOrderExtendLinesLeft.NonResizableFont = true;

			//
			// m_barLineWidth
			//
			this.m_barLineWidth.LineSize = 1;
			// Sits 12 pixels right of its label and 5 pixels higher so the bar lines up with the
			// label's text.
			this.m_barLineWidth.Location = new Point(this.m_lblOrderExtendLinesLeft.Right + 12, this.m_lblOrderExtendLinesLeft.Top - 5);
			this.m_barLineWidth.Name = "m_barLineWidth";
			this.m_barLineWidth.Size = new Size(145, 18);
			this.m_barLineWidth.TabIndex = 2;
			this.m_barLineWidth.LineSizeChanged += new System.EventHandler(this.barLineWidthOnLineSizeChanged);

			//
			// m_lblLineStyle
			//
			this.m_lblLineStyle.BackColor = Color.Transparent;
			this.m_lblLineStyle.Location = new Point(m_chkShowPositionsOnChart.Left, this.m_lblOrderExtendLinesLeft.Bottom + 19);
			this.m_lblLineStyle.Name = "m_lblLineStyle";
			this.m_lblLineStyle.Size = new Size(120, 18);
			this.m_lblLineStyle.NonResizableFont = true;

			//
			// m_cmboLineStyle
			//
			this.m_cmboLineStyle.Location = new Point(this.m_lblLineStyle.Right + 20, this.m_lblLineStyle.Top - 5);
			this.m_cmboLineStyle.Name = "m_cmboLineStyle";
			// Starts with nothing selected; SetProperties chooses the item after FillCmboStyle has
			// loaded them.
			this.m_cmboLineStyle.SelectedIndex = -1;
			this.m_cmboLineStyle.SelectedItem = null;
			this.m_cmboLineStyle.Size = new Size(105, 23);
			this.m_cmboLineStyle.TabIndex = 3;
			this.m_cmboLineStyle.ItemSelected += new CustomImagesComboBox.ItemSelectedEventHandler(this.cmboLineStyle_ItemSelected);

			//
			// m_lblChartOrderXLocation
			//
			this.m_lblChartOrderXLocation.BackColor = Color.Transparent;
			this.m_lblChartOrderXLocation.Location = new Point(m_chkShowPositionsOnChart.Left, this.m_lblLineStyle.Bottom + 19);
			this.m_lblChartOrderXLocation.Name = "m_lblChartOrderXLocation";
			this.m_lblChartOrderXLocation.Size = new Size(120, 18);
			this.m_lblChartOrderXLocation.NonResizableFont = true;

			//
			// m_numChartOrderLocation
			//
			this.m_numChartOrderLocation.BackColor = Color.Transparent;
			this.m_numChartOrderLocation.Location = new Point(this.m_lblChartOrderXLocation.Right + 20, m_lblChartOrderXLocation.Top - 3);
			// Limits the X location to a percentage from 0 to 100, matching the "%" label placed
			// to its right.
			this.m_numChartOrderLocation.MaxValue = 100;
			this.m_numChartOrderLocation.MinValue = 0;
			this.m_numChartOrderLocation.Name = "m_numChartOrderLocation";
			// Placeholder only; SetProperties replaces it with the stored
			// ChartOrderXLocationPercentage.
			this.m_numChartOrderLocation.NumValue = 1;
			this.m_numChartOrderLocation.Size = new Size(50, 23);
			this.m_numChartOrderLocation.TabIndex = 4;
			this.m_numChartOrderLocation.ValueChanged += new System.EventHandler(this.numChartOrderLocationOnValueChanged);

			//
			// m_lblChartOrderXLocationPercentageLabel
			//
			this.m_lblChartOrderXLocationPercentageLabel.BackColor = Color.Transparent;
			this.m_lblChartOrderXLocationPercentageLabel.Location = new Point(this.m_numChartOrderLocation.Right + 2, m_lblChartOrderXLocation.Top);
			this.m_lblChartOrderXLocationPercentageLabel.Name = "m_lblChartOrderXLocationPercentageLabel";
			this.m_lblChartOrderXLocationPercentageLabel.Size = new Size(20, 18);
			this.m_lblChartOrderXLocationPercentageLabel.NonResizableFont = true;

			//
			// m_chkExtendsLine
			//
			this.m_chkExtendsLine.BackColor = Color.Transparent;
			this.m_chkExtendsLine.Location = new Point(m_chkShowPositionsOnChart.Left, this.m_lblChartOrderXLocation.Bottom + 19);
			this.m_chkExtendsLine.Name = "m_chkExtendsLine";
			this.m_chkExtendsLine.Size = new Size(200, 22);
			this.m_chkExtendsLine.TabIndex = 5;
			this.m_chkExtendsLine.UseVisualStyleBackColor = false;
			this.m_chkExtendsLine.NonResizableFont = true;
			this.m_chkExtendsLine.CheckedChanged += new System.EventHandler(this.chkExtendsLineOnCheckedChanged);

			// Every row is added whatever its visibility, so a hidden row stays in the panel and
			// keeps its handler.
			this.m_PanelData.Controls.Add(this.m_lblOrderSettings);
			this.m_PanelData.Controls.Add(this.m_chkShowPositionsOnChart);
			this.m_PanelData.Controls.Add(this.m_chkShowOrdersOnChart);
			this.m_PanelData.Controls.Add(this.m_chkShowTransactionOnChart);
			this.m_PanelData.Controls.Add(this.m_chkShowSmartOrdersOnChart);
			this.m_PanelData.Controls.Add(this.m_chkInstantOrderPlacement);
			this.m_PanelData.Controls.Add(this.m_lblDocument);
			this.m_PanelData.Controls.Add(this.m_lblOrderExtendLinesLeft);
			this.m_PanelData.Controls.Add(this.m_barLineWidth);
			this.m_PanelData.Controls.Add(this.m_lblLineStyle);
			this.m_PanelData.Controls.Add(this.m_cmboLineStyle);
			this.m_PanelData.Controls.Add(this.m_lblChartOrderXLocation);
			this.m_PanelData.Controls.Add(this.m_numChartOrderLocation);
			this.m_PanelData.Controls.Add(this.m_lblChartOrderXLocationPercentageLabel);
			this.m_PanelData.Controls.Add(this.m_chkExtendsLine);
			// Fills the user control, so the panel takes the size passed to the constructor.
			this.m_PanelData.Dock = DockStyle.Fill;
			this.m_PanelData.Location = new Point(0, 0);
			this.m_PanelData.Mirrored = false;
			this.m_PanelData.TabIndex = 0;
			this.Controls.Add(this.m_PanelData);
			// Resumes the panel before the user control so the children are laid out first.
			this.m_PanelData.ResumeLayout(true);
			this.m_PanelData.PerformLayout();
			this.ResumeLayout(true);
		}

		/// <summary>
		/// The English strings are passed as keys to the translation service together with a number
		/// for each caption.
		/// </summary>
		private void SetControlsText()
		{
			this.m_chkInstantOrderPlacement.Text = Localization.ArabizingFormText("Instant Order Placement", 12);
			this.m_chkShowPositionsOnChart.Text = Localization.ArabizingFormText("Show Positions On Chart", 1);
			this.m_chkShowOrdersOnChart.Text = Localization.ArabizingFormText("Show Orders On Chart", 2);
			this.m_chkExtendsLine.Text = Localization.ArabizingFormText("Extend TickerChart Portal.Trading lines to the left", 3);
			this.m_lblChartOrderXLocationPercentageLabel.Text = Localization.ArabizingFormText("%", 4);
			this.m_lblOrderExtendLinesLeft.Text = Localization.ArabizingFormText("Extend TickerChart Portal.Trading lines width:", 5);
			this.m_lblLineStyle.Text = Localization.ArabizingFormText("Trading Lines Style:", 6);
			this.m_lblChartOrderXLocation.Text = Localization.ArabizingFormText("Chart Order X Location:", 7);
			this.m_lblDocument.Text = Localization.ArabizingFormText("Document", 8);
			this.m_lblOrderSettings.Text = Localization.ArabizingFormText("Order settings", 9);
			this.m_chkShowTransactionOnChart.Text = Localization.ArabizingFormText("Show Transactions On Chart", 10);
			this.m_chkShowSmartOrdersOnChart.Text = Localization.ArabizingFormText("Show Smart Orders On Chart", 11);
		}

		/// <summary>
		/// Item order defines the index mapping shared by SetProperties and
		/// cmboLineStyle_ItemSelected: 0 Solid, 1 Dash, 2 Dot, 3 DashDot, 4 DashDotDot. Reordering
		/// here must be matched in both switches.
		/// </summary>
		private void FillCmboStyle()
		{
			ImagedComboItem myImagedComboItem = new ImagedComboItem(ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleSolid);
			ImagedComboItem myImagedComboItem2 = new ImagedComboItem(ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDashed);
			ImagedComboItem myImagedComboItem3 = new ImagedComboItem(ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDoted);
			ImagedComboItem myImagedComboItem4 = new ImagedComboItem(ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDashedDot);
			ImagedComboItem myImagedComboItem5 = new ImagedComboItem(ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDashedDotDot);
			this.m_cmboLineStyle.AddItems(new ImagedComboItem[]
			{
				myImagedComboItem,
				myImagedComboItem2,
				myImagedComboItem3,
				myImagedComboItem4,
				myImagedComboItem5
			});
		}

		/// <summary>
		/// Public, so the dialog can reload the page from DrawingsInfo. Calls made after the dialog
		/// subscribes can trigger the change handlers and so raise apply requests.
		/// </summary>
		public void SetProperties()
		{
			this.m_chkInstantOrderPlacement.Checked = this.ChartControlProperties.DrawingsInfo.InstantOrderPlacement;
			this.m_chkShowPositionsOnChart.Checked = this.ChartControlProperties.DrawingsInfo.ShowPositionsOnChart;
			this.m_chkShowOrdersOnChart.Checked = this.ChartControlProperties.DrawingsInfo.ShowOrdersOnChart;
			this.m_chkShowTransactionOnChart.Checked = this.ChartControlProperties.DrawingsInfo.ShowTransactionsOnChart;
			this.m_chkShowSmartOrdersOnChart.Checked = this.ChartControlProperties.DrawingsInfo.ShowSmartOrdersOnChart;
			this.m_chkExtendsLine.Checked = this.ChartControlProperties.DrawingsInfo.ExtendLinesLeft;
			this.m_numChartOrderLocation.NumValue = this.ChartControlProperties.DrawingsInfo.ChartOrderXLocationPercentage;
			this.m_barLineWidth.LineSize = this.ChartControlProperties.DrawingsInfo.ExtendLinesLeftWidth;
			// Maps the stored pen style to the combo index used in FillCmboStyle; for example
			// DashStyle.Dot selects index 2.
			DashStyle extendLinesLeftDashStyle = this.ChartControlProperties.DrawingsInfo.ExtendLinesLeftDashStyle;
			switch (extendLinesLeftDashStyle)
			{
			case DashStyle.Solid:
				this.m_cmboLineStyle.SelectedIndex = 0;
				return;
			case DashStyle.Dash:
				this.m_cmboLineStyle.SelectedIndex = 1;
				return;
			case DashStyle.Dot:
				this.m_cmboLineStyle.SelectedIndex = 2;
				return;
			case DashStyle.DashDot:
				this.m_cmboLineStyle.SelectedIndex = 3;
				return;
			case DashStyle.DashDotDot:
				this.m_cmboLineStyle.SelectedIndex = 4;
				return;
			// Any other style, such as DashStyle.Custom, leaves the combo selection as it was.
			default:
				return;
			}
		}

		/// <summary>
		/// Runs the base handling first, then sets the panel's Mirrored flag to true whenever the
		/// direction changes.
		/// </summary>
		protected override void OnRightToLeftChanged(System.EventArgs e)
		{
			base.OnRightToLeftChanged(e);
			this.m_PanelData.Mirrored = true;
		}

		/// <summary>
		/// Stores the spinner value cast to int as the order X location percentage; for example 37
		/// is stored as 37.
		/// </summary>
		private void numChartOrderLocationOnValueChanged(object sender, System.EventArgs eventArgs)
		{
			try
			{
				this.ChartControlProperties.DrawingsInfo.ChartOrderXLocationPercentage = (int)this.m_numChartOrderLocation.NumValue;
				if (this.ApplyChartPropertiesRequestedEvent != null)
				{
					ApplyChartPropertiesRequestedEvent(false);
				}
			}
			catch (System.Exception exception)
			{
				ServerLogger.Instance.LogError(exception);
			}
		}

		/// <summary>
		/// Copies the bar's LineSize into ExtendLinesLeftWidth, the same value SetProperties reads
		/// back into the bar.
		/// </summary>
		private void barLineWidthOnLineSizeChanged(object sender, System.EventArgs eventArgs)
		{
			try
			{
				this.ChartControlProperties.DrawingsInfo.ExtendLinesLeftWidth = this.m_barLineWidth.LineSize;
				if (this.ApplyChartPropertiesRequestedEvent != null)
				{
					ApplyChartPropertiesRequestedEvent(false);
				}
			}
			catch (System.Exception exception)
			{
				ServerLogger.Instance.LogError(exception);
			}
		}

		/// <summary>
		/// Toggles whether trading lines extend to the left; width and style apply through the
		/// other two handlers.
		/// </summary>
		private void chkExtendsLineOnCheckedChanged(object sender, System.EventArgs eventArgs)
		{
			try
			{
				this.ChartControlProperties.DrawingsInfo.ExtendLinesLeft = this.m_chkExtendsLine.Checked;
				if (this.ApplyChartPropertiesRequestedEvent != null)
				{
					ApplyChartPropertiesRequestedEvent(false);
				}
			}
			catch (System.Exception exception)
			{
				ServerLogger.Instance.LogError(exception);
			}
		}

		/// <summary>
		/// Writes the orders-on-chart flag and requests an apply with the same logging guard as the
		/// other handlers.
		/// </summary>
		private void chkShowOrdersOnCheckedChanged(object sender, System.EventArgs eventArgs)
		{
			try
			{
				this.ChartControlProperties.DrawingsInfo.ShowOrdersOnChart = this.m_chkShowOrdersOnChart.Checked;
				if (this.ApplyChartPropertiesRequestedEvent != null)
				{
					ApplyChartPropertiesRequestedEvent(false);
				}
			}
			catch (System.Exception exception)
			{
				ServerLogger.Instance.LogError(exception);
			}
		}

		/// <summary>
		/// Only reachable by the user when the box is visible, that is when
		/// BrokersController.ShowTransactionsOnChart returned true.
		/// </summary>
		private void chkShowTransactionOnCheckedChanged(object sender, System.EventArgs eventArgs)
		{
			try
			{
				this.ChartControlProperties.DrawingsInfo.ShowTransactionsOnChart = this.m_chkShowTransactionOnChart.Checked;
				if (this.ApplyChartPropertiesRequestedEvent != null)
				{
					ApplyChartPropertiesRequestedEvent(false);
				}
			}
			catch (System.Exception exception)
			{
				ServerLogger.Instance.LogError(exception);
			}
		}

		/// <summary>
		/// Only reachable by the user when smart orders are both supported and shown, per the
		/// visibility set in InitDesigner.
		/// </summary>
		private void chkShowSmartOrdersOnCheckedChanged(object sender, System.EventArgs eventArgs)
		{
			try
			{
				this.ChartControlProperties.DrawingsInfo.ShowSmartOrdersOnChart = this.m_chkShowSmartOrdersOnChart.Checked;
				if (this.ApplyChartPropertiesRequestedEvent != null)
				{
					ApplyChartPropertiesRequestedEvent(false);
				}
			}
			catch (System.Exception exception)
			{
				ServerLogger.Instance.LogError(exception);
			}
		}
		
		/// <summary>
		/// Writes the positions-on-chart flag, then requests an apply.
		/// </summary>
		private void chkShowPositionsOnCheckedChanged(object sender, System.EventArgs eventArgs)
		{
			try
			{
				this.ChartControlProperties.DrawingsInfo.ShowPositionsOnChart = this.m_chkShowPositionsOnChart.Checked;
				if (this.ApplyChartPropertiesRequestedEvent != null)
				{
					ApplyChartPropertiesRequestedEvent(false);
				}
			}
			catch (System.Exception exception)
			{
				ServerLogger.Instance.LogError(exception);
			}
		}

		/// <summary>
		/// Stores the instant-placement flag; the box is visible only when the broker allows
		/// on-chart order updates without the buy/sell screen.
		/// </summary>
		private void chkInstantOrderPlacementOnCheckedChanged(object sender, System.EventArgs eventArgs)
		{
			try
			{
				this.ChartControlProperties.DrawingsInfo.InstantOrderPlacement = this.m_chkInstantOrderPlacement.Checked;
				if (this.ApplyChartPropertiesRequestedEvent != null)
				{
					ApplyChartPropertiesRequestedEvent(false);
				}
			}
			catch (System.Exception exception)
			{
				ServerLogger.Instance.LogError(exception);
			}
		}

		/// <summary>
		/// Reads the combo's SelectedIndex instead of the passed item and maps it back to a
		/// DashStyle using the FillCmboStyle order.
		/// </summary>
		private void cmboLineStyle_ItemSelected(object sender, CustomImageComboItemBase selectedItem)
		{
			// Fallback: an index outside 0 to 4, such as -1, stores Solid.
			DashStyle extendLinesLeftDashStyle = DashStyle.Solid;
			int selectedIndex = this.m_cmboLineStyle.SelectedIndex;
			switch (selectedIndex)
			{
			case 0:
				extendLinesLeftDashStyle = DashStyle.Solid;
				break;
			case 1:
				extendLinesLeftDashStyle = DashStyle.Dash;
				break;
			case 2:
				extendLinesLeftDashStyle = DashStyle.Dot;
				break;
			case 3:
				extendLinesLeftDashStyle = DashStyle.DashDot;
				break;
			case 4:
				extendLinesLeftDashStyle = DashStyle.DashDotDot;
				break;
			}
			// Written unconditionally, so reselecting the current item still raises an apply
			// request.
			this.ChartControlProperties.DrawingsInfo.ExtendLinesLeftDashStyle = extendLinesLeftDashStyle;
			if (this.ApplyChartPropertiesRequestedEvent != null)
			{
				ApplyChartPropertiesRequestedEvent(false);
			}
		}

		/// <summary>
		/// Releases the components container created in InitializeComponent, then lets the base
		/// class dispose the child controls.
		/// </summary>
		protected override void Dispose(System.Boolean disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Creates the components container and a 400x400 default size, which the constructor then
		/// replaces with the passed size.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Size = new System.Drawing.Size(400, 400);
		}
	}
}
