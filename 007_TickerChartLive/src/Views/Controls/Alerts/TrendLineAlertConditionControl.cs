/*
 * Builds the trend-line alert condition panel: a symbol box, a function combo and, when splits
 * apply, a split combo, laid out by hand and mirrored for Arabic. The constructor sets isLoading,
 * decides useSplits, then creates the controls, sets direction, text and layout, and fills the
 * combos, in that order because each later step uses controls made by InitDesigner. On Load,
 * SetAlertCondition restores the selection, loading ends, and one change event may be raised;
 * until then FireConditionChangedEvent drops every event. GetAlertCondition combines the selection
 * with the drawing data in alertParams into a TrendAlertEquation on the supplied alert info.
 */
namespace TickerChartLive.Views.Controls.Alerts {
	using Common;
	using Common.Market;
	using Common.ServerLogger;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using FenvoVo.CustomControls;
	using FenvoVo.CustomControls.AutoCompleteTextBox;
	using FenvoVo.CustomControls.ComboBox;
	using TickerChartLib;
	using TickerChartLive;
	using TickerChartLive.Services.Alerts;
	using TickerChartLive.Services.Markets;
	using TickerChartLive.Services.TextTranslation;
	using MarketPriceRounder = Common.FormattingValuesUtilsForLive;
public class TrendLineAlertConditionControl : AlertConditionControl
	{
		/// <summary>
		/// Raised through FireConditionChangedEvent after loading, when the symbol, function or
		/// split changes, and once on Load when control points exist.
		/// </summary>
		public sealed override event DelegateConditionChanged ConditionChangedEvent;
		
		// Methods
		public TrendLineAlertConditionControl(TrendAlertParams alertParams)
		{
			this.isLoading = true;
			try
			{
				this.alertParams = alertParams;
				// useSplits is true when alertParams carries at least one split, or when the saved
				// equation is marked UseSplit. In the second case Splits may be empty, so the
				// split entry and prices come from the saved equation.
				this.useSplits = (((this.alertParams.Splits != null) && (this.alertParams.Splits.Count > 0)) || ((this.alertParams.AlertInfo.EquationDescriptionInfo != null) && ((TickerChartLive_Properties.TrendAlertEquation) this.alertParams.AlertInfo.EquationDescriptionInfo).UseSplit));
				// InitializeComponent must run first, because it sets the 426-pixel width that
				// InitDesigner and UpdateLayout read from base.Width.
				this.InitializeComponent();
				this.InitDesigner();
				this.SetControlsDirection();
				this.SetControlsText();
				this.UpdateLayout();
				this.FillAvailableFunctions();
				if (this.useSplits)
				{
					this.FillAvailableSplits();
				}
				base.Load += new EventHandler(this.ctrl_TrendLineAlert_Load);
			}
			catch (Exception exception)
			{
				ServerLogger.Instance.LogError(exception, new object[0]);
			}
		}
		
		private void UpdateLayout()
		{
			if (GlobalFlags.IsArabic)
			{
				// Mirrors each control horizontally: new X = panel width - control width - old X.
				// Example: cmboFunction at X 139 (0x8b), 255 wide in a 426-wide panel, moves to
				// 426 - 255 - 139 = 32. The 418-wide headline at X 4 stays at 4.
				this.headlineControl.Location = new Point(((base.Width - this.headlineControl.Width) - this.headlineControl.Location.X), this.headlineControl.Location.Y);
				this.btnHelp.Location = new Point(((base.Width - this.btnHelp.Width) - this.btnHelp.Location.X), this.btnHelp.Location.Y);
				this.lblSymbol.Location = new Point(((base.Width - this.lblSymbol.Width) - this.lblSymbol.Location.X), this.lblSymbol.Location.Y);
				this.txtSymbol.Location = new Point(((base.Width - this.txtSymbol.Width) - this.txtSymbol.Location.X), this.txtSymbol.Location.Y);
				this.lblFunction.Location = new Point(((base.Width - this.lblFunction.Width) - this.lblFunction.Location.X), this.lblFunction.Location.Y);
				this.cmboFunction.Location = new Point(((base.Width - this.cmboFunction.Width) - this.cmboFunction.Location.X), this.cmboFunction.Location.Y);
				this.lblSplits.Location = new Point(((base.Width - this.lblSplits.Width) - this.lblSplits.Location.X), this.lblSplits.Location.Y);
				this.cmboSplits.Location = new Point(((base.Width - this.cmboSplits.Width) - this.cmboSplits.Location.X), this.cmboSplits.Location.Y);
			}
		}
		
		private void FillAvailableSplits()
		{
			try
			{
				this.cmboSplits.SuspendLayout();
				this.cmboSplits.Items.Clear();
				// A saved equation yields a single entry holding its stored split. Otherwise every
				// key of alertParams.Splits becomes an entry.
				if (this.alertParams.AlertInfo.EquationDescriptionInfo != null)
				{
					TickerChartLive_Properties.TrendAlertEquation savedEquation = (TickerChartLive_Properties.TrendAlertEquation) this.alertParams.AlertInfo.EquationDescriptionInfo;
					// The caption is the split times 100 passed through the market rounder, so a
					// split of 0.618 starts from about 61.8. The item Tag keeps the raw float,
					// which GetAlertCondition reads back.
					string splitText = ConversionUtils.ToString(MarketPriceRounder.Instance.RoundAccordingToMarket(this.alertParams.Symbol, (double) (((float) savedEquation.Split) * 100f), 3));
					this.cmboSplits.Items.Add(new CustomListBoxItem(splitText, (float) savedEquation.Split));
				}
				else
				{
					foreach (float split in this.alertParams.Splits.Keys)
					{
						string splitText = ConversionUtils.ToString(MarketPriceRounder.Instance.RoundAccordingToMarket(this.alertParams.Symbol, (double) (split * 100f), 3));
						this.cmboSplits.Items.Add(new CustomListBoxItem(splitText, split));
					}
				}
			}
			finally
			{
				// ResumeLayout in finally pairs with SuspendLayout even if a cast or lookup above
				// throws.
				this.cmboSplits.ResumeLayout();
			}
		}
		
		private void InitDesigner()
		{
			// Builds every child control by hand. The fixed pixel positions here are the
			// left-to-right layout that UpdateLayout mirrors for Arabic.
			this.btnHelp = new CustomHelpButton(VideoTutorialID.TrendLineAlert);
			this.headlineControl = new AlertTypeHeadlineControl();
			base.SuspendLayout();
			this.headlineControl.BackColor = Color.Transparent;
			this.headlineControl.AlertAlphaBackColor = ObtaRia.Main.CurrentTheme.AlphaTrendAlertColor;
			this.headlineControl.AlertBackColor = ObtaRia.Main.CurrentTheme.TrendAlertColor;
			this.headlineControl.AlertImage = ObtaRia.Main.CurrentTheme.TrendAlert_24;
			this.headlineControl.Location = new Point(4, 2);
			this.headlineControl.Name = "ctrl_TrendLineAlert";
			this.headlineControl.Size = new Size((base.Width - 8), 34);
			this.headlineControl.TextFont = ObtaRia.Main.CurrentTheme.LargeFont.NonResizableFont;
			this.headlineControl.AlertFontColor = ObtaRia.Main.CurrentTheme.TrendAlertTextColor;
			this.headlineControl.TabStop = false;
			this.btnHelp.BackColor = Color.Transparent;
			this.btnHelp.AutoSize = true;
			this.btnHelp.TabIndex = 6;
			// Places the help button 23 (0x17) pixels left of the headline's right edge: 418 - 23
			// = 395.
			this.btnHelp.Location = new Point((this.headlineControl.Width - 0x17), 8);
			this.btnHelp.Name = "4i5-1/\u008cU:e~4(8\u0011";
			this.headlineControl.Controls.Add(this.btnHelp);
			this.lblSymbol = new CustomLabel();
			this.lblSymbol.AutoSize = false;
			this.lblSymbol.BackColor = Color.Transparent;
			this.lblSymbol.Location = new Point(0x40, 0x2d);
			this.lblSymbol.Name = "4i\n+2,df~8 /w;";
			this.lblSymbol.Size = new Size(70, 0x12);
			// This caption is replaced by SetControlsText.
			this.lblSymbol.Text = "w6V0~?8[fhs\f{";
			this.lblSymbol.NonResizableFont = true;
			this.lblSymbol.TabStop = false;
			this.txtSymbol = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.Indices);
			this.txtSymbol.Location = new Point(140, 40);
			this.txtSymbol.Name = "txtSymbol";
			this.txtSymbol.Size = new Size(0xfe, 0x1c);
			this.txtSymbol.TabIndex = 0;
			this.txtSymbol.DefaultText = ":2~U]m";
			// Picking a company raises ItemSelected, which only forwards to
			// FireConditionChangedEvent.
			this.txtSymbol.ItemSelected += new CustomAutoCompleteTextBoxControl.ItemSelectedEventHandler(this.txtSymbol_ItemSelected);
			this.lblFunction = new CustomLabel();
			this.lblFunction.AutoSize = true;
			this.lblFunction.BackColor = Color.Transparent;
			this.lblFunction.Location = new Point(0x40, 0x4e);
			this.lblFunction.Name = "\u001c1/&5~7\f \u00040<";
			this.lblFunction.Size = new Size(70, 0x12);
			this.lblFunction.NonResizableFont = true;
			this.lblFunction.NonResizableFont = true;
			this.lblFunction.TabStop = false;
			this.cmboFunction = new CustomComboBox(null);
			this.cmboFunction.BackColor = Color.Transparent;
			this.cmboFunction.Location = new Point(0x8b, 0x4b);
			this.cmboFunction.Name = "\u0002$\u001b>4*/7<~";
			this.cmboFunction.SelectedIndex = -1;
			this.cmboFunction.SelectedItem = null;
			this.cmboFunction.Size = new Size(0xff, 0x17);
			this.cmboFunction.TabIndex = 2;
			this.cmboFunction.Text = ":2~U]m";
			this.cmboFunction.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.cmboFunction_SelectedIndexChanged);
			this.cmboFunction.NonResizableFont = true;
			this.lblSplits = new CustomLabel();
			this.lblSplits.AutoSize = true;
			this.lblSplits.BackColor = Color.Transparent;
			this.lblSplits.Location = new Point(0x40, 0x6c);
			this.lblSplits.Name = "{1/&5~7\f \u00040<";
			this.lblSplits.Size = new Size(70, 0x12);
			this.lblSplits.NonResizableFont = true;
			this.lblSplits.NonResizableFont = true;
			this.lblSplits.TabStop = false;
			// The split label and combo are always created, but shown only when useSplits is true.
			this.lblSplits.Visible = this.useSplits;
			this.cmboSplits = new CustomComboBox(null);
			this.cmboSplits.BackColor = Color.Transparent;
			this.cmboSplits.Location = new Point(0x8b, 0x69);
			this.cmboSplits.Name = "\u0002$\u001b>4*/7<~";
			this.cmboSplits.SelectedIndex = -1;
			this.cmboSplits.SelectedItem = null;
			this.cmboSplits.Size = new Size(0xff, 0x17);
			this.cmboSplits.TabIndex = 3;
			this.cmboSplits.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.cmboSplits_SelectedIndexChanged);
			this.cmboSplits.NonResizableFont = true;
			this.cmboSplits.Visible = this.useSplits;
			int controlWidth = base.Width;
			// The panel height ends at the last visible combo: 105 + 23 = 128 with splits,
			// otherwise cmboFunction's bottom, 75 + 23 = 98.
			this.Size = new Size(controlWidth, this.useSplits ? this.cmboSplits.Bottom : this.cmboFunction.Bottom);
			base.Controls.Add(this.headlineControl);
			base.Controls.Add(this.txtSymbol);
			base.Controls.Add(this.lblSymbol);
			base.Controls.Add(this.lblFunction);
			base.Controls.Add(this.cmboFunction);
			base.Controls.Add(this.lblSplits);
			base.Controls.Add(this.cmboSplits);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
		
		private void SetControlsDirection()
		{
			if (GlobalFlags.IsArabic)
			{
				// Only the panel and the symbol box are switched to right-to-left here. Positions
				// are mirrored separately in UpdateLayout.
				base.RightToLeft = RightToLeft.Yes;
				this.txtSymbol.RightToLeft = RightToLeft.Yes;
			}
		}
		
		private void SetControlsText()
		{
			// Every caption is fetched through TcTextTranslation.ArabizingFormText, which
			// overwrites the lblSymbol placeholder set in InitDesigner.
			this.headlineControl.Caption = TcTextTranslation.ArabizingFormText("4i\n+2,df~o&5vxr;'7+o2$ \f[>", 0x8b);
			this.lblSymbol.Text = TcTextTranslation.ArabizingFormText("w6V0~?8[fhs\f{", 6);
			this.lblFunction.Text = TcTextTranslation.ArabizingFormText("\\O&a:4Uu", 8);
			this.lblSplits.Text = TcTextTranslation.ArabizingFormText(";w9]7~\r'2~U]mP", 0xc4);
		}
		
		private void FillAvailableFunctions()
		{
			try
			{
				this.cmboFunction.SuspendLayout();
				this.cmboFunction.Items.Clear();
				string drawingType = this.alertParams.DrawingType;
				string initMethod = this.alertParams.InitMethod;
				// A saved equation's drawing type and init method take precedence over
				// alertParams, so an edited alert shows the drawing name stored with it.
				if (this.alertParams.AlertInfo.EquationDescriptionInfo != null)
				{
					drawingType = ((TickerChartLive_Properties.TrendAlertEquation) this.alertParams.AlertInfo.EquationDescriptionInfo).DrawingType;
					initMethod = ((TickerChartLive_Properties.TrendAlertEquation) this.alertParams.AlertInfo.EquationDescriptionInfo).DrawingInitMethod;
				}
				string drawingName = AlertsService.GetTrendDrawingName(drawingType, initMethod);
				string firstFunctionCaption = string.Format(TcTextTranslation.ArabizingFormText(")\u001a^:1\n+vq?{!/&5~7\f#o ,h~3( \n+hfB", 150), drawingName);
				string secondFunctionCaption = string.Format(TcTextTranslation.ArabizingFormText(",\n&\n+hfV", 0x97), drawingName);
				// The first argument is the item value, which is stored as equation.Operation and
				// matched by SetCmboFunctionSelectedItem. The second is the caption with the
				// drawing name inserted.
				this.cmboFunction.Items.Add(new ExtendedComboBoxItem("~]n3 +1+", firstFunctionCaption));
				this.cmboFunction.Items.Add(new ExtendedComboBoxItem("0,2 &!~", secondFunctionCaption));
			}
			finally
			{
				this.cmboFunction.ResumeLayout();
			}
		}
		
		private void ctrl_TrendLineAlert_Load(object sender, EventArgs e)
		{
			try
			{
				// isLoading stays true through SetAlertCondition, so events raised by SetSymbol
				// and by selecting the first function are dropped. A single event follows below,
				// and only when control points exist.
				this.SetAlertCondition();
				this.isLoading = false;
				if (this.alertParams.ControlPoints != null)
				{
					this.FireConditionChangedEvent();
				}
			}
			catch (Exception exception)
			{
				ServerLogger.Instance.LogError(exception, new object[0]);
			}
		}
		
		private void cmboFunction_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.FireConditionChangedEvent();
		}
		
		private void SetAlertCondition()
		{
			// Symbols must hold at least one entry, and the first one is restored.
			this.SetSymbol(this.alertParams.AlertInfo.Symbols[0]);
			this.cmboSplits.SelectedIndexWithoutEvetns = 0;
			// A saved equation means an existing alert is being edited: its operation is
			// reselected, and both combos are locked.
			if (this.alertParams.AlertInfo.EquationDescriptionInfo != null)
			{
				this.SetCmboFunctionSelectedItem(this.alertParams.AlertInfo.EquationDescriptionInfo.Operation);
				this.cmboFunction.Enabled = false;
				this.cmboSplits.Enabled = false;
			}
			else
			{
				// New alerts default to the first function. This setter may raise
				// SelectedIndexChanged, which is ignored while loading.
				this.cmboFunction.SelectedIndex = 0;
			}
		}
		
		private void txtSymbol_ItemSelected(CompanyRowInfo company)
		{
			this.FireConditionChangedEvent();
		}
		
		private void cmboSplits_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.FireConditionChangedEvent();
		}
		
		private void FireConditionChangedEvent()
		{
			if (this.isLoading)
			{
				return;
			}
			if (this.ConditionChangedEvent != null)
			{
				this.ConditionChangedEvent();
			}
		}
		
		private void SetCmboFunctionSelectedItem(string functionName)
		{
			foreach (ExtendedComboBoxItem item1 in this.cmboFunction.Items)
			{
				// String != compares content, so items are matched by ItemValue text. With no
				// match, the selection is left as it was.
				if (item1.ItemValue != functionName)
				{
					continue;
				}
				this.cmboFunction.SelectedItemWithoutEvents = item1;
				break;
			}
		}
		
		private void SetSymbol(string symbol)
		{
			CompanyRowInfo info1 = MarketsInfoService.Instance.GetCompanyInfo(symbol);
			// An unknown symbol leaves the box editable so a company can be chosen. A known one is
			// preselected and locked.
			if (info1 == null)
			{
				this.txtSymbol.Enabled = true;
			}
			else
			{
				this.txtSymbol.Enabled = false;
				this.txtSymbol.SetSelectedItem(info1.Symbol);
				this.FireConditionChangedEvent();
			}
		}
		
		public override void GetAlertCondition(TickerChartLive_Properties.clsAlertInfo alertInfo, bool inEditMode)
		{
			// In edit mode nothing is written, and alertInfo keeps its existing equation. Nothing
			// is written either when no company is selected.
			if (!inEditMode)
			{
				CompanyRowInfo info1 = this.txtSymbol.SelectedCompany;
				if (info1 != null)
				{
					alertInfo.Symbols = new string[] { info1.Symbol };
					alertInfo.Market = info1.Market.Abrv;
					TickerChartLive_Properties.TrendAlertEquation equation = new TickerChartLive_Properties.TrendAlertEquation();
					equation.DrawingID = this.alertParams.DrawingID;
					equation.DrawingType = this.alertParams.DrawingType;
					equation.DrawingInitMethod = this.alertParams.InitMethod;
					equation.Date1 = this.alertParams.Date1;
					equation.Date2 = this.alertParams.Date2;
					if (this.useSplits)
					{
						equation.UseSplit = true;
						// The Tag is the float split. It is widened to double for storage and
						// narrowed back to float for the dictionary lookup, which gives the
						// original key because a float-to-double-to-float round trip is exact.
						equation.Split = (double) ((float) (((CustomListBoxItem) this.cmboSplits.SelectedItem).Tag));
						if ((this.alertParams.Splits != null) && (this.alertParams.Splits.Count > 0))
						{
							equation.Price1 = this.alertParams.Splits[((float) equation.Split)];
							// With splits, both prices are equal, giving a flat line at the
							// split's price.
							equation.Price2 = equation.Price1;
						}
						else
						{
							// Reached when useSplits came from a saved equation marked UseSplit
							// while Splits is empty, so that equation's Price1 is reused.
							equation.Price1 = ((TickerChartLive_Properties.TrendAlertEquation) this.alertParams.AlertInfo.EquationDescriptionInfo).Price1;
							equation.Price2 = equation.Price1;
						}
					}
					else
					{
						equation.Price1 = this.alertParams.Price1;
						equation.Price2 = this.alertParams.Price2;
					}
					equation.ExtendLeft = this.alertParams.ExtendLeft;
					equation.ExtendRight = this.alertParams.ExtendRight;
					equation.IsPointFliped = this.alertParams.IsPointFliped;
					equation.Logarithmic = this.alertParams.Logarithmic;
					equation.ChartGuid = this.alertParams.ChartGuid;
					equation.Symbol = this.alertParams.Symbol;
					equation.Interval = this.alertParams.Interval;
					equation.IntervalRepeat = this.alertParams.IntervalRepeat;
					equation.Period = this.alertParams.Period;
					equation.Operation = ((ExtendedComboBoxItem) this.cmboFunction.SelectedItem).ItemValue;
					// ControlPoints must be non-null here, since its Length sizes both arrays.
					equation.ControlPointsDates = new DateTime[this.alertParams.ControlPoints.Length];
					equation.ControlPointsPrices = new double[this.alertParams.ControlPoints.Length];
					for (int pointIndex = 0; pointIndex < this.alertParams.ControlPoints.Length; pointIndex++)
					{
						ObjectPoint controlPoint = this.alertParams.ControlPoints[pointIndex];
						// Each point's X is an OLE Automation date converted to DateTime, and its
						// Y is rounded for the selected symbol's market.
						equation.ControlPointsDates[pointIndex] = DateTime.FromOADate(controlPoint.X);
						equation.ControlPointsPrices[pointIndex] = MarketPriceRounder.Instance.RoundAccordingToMarket(alertInfo.Symbols[0], controlPoint.Y, 3);
					}
					alertInfo.EquationDescriptionInfo = equation;
				}
			}
		}
		
		public override bool IsValidCondition(out string errorMessage)
		{
			errorMessage = string.Empty;
			CompanyRowInfo info1 = this.txtSymbol.SelectedCompany;
			// A missing company is the only case that sets an error message and moves focus. A
			// missing function returns false with an empty message.
			if (info1 == null)
			{
				errorMessage = TcTextTranslation.ArabizingFormText(")/\0\0frY{,o >)~d\f-ddrl~", 0x37);
				this.txtSymbol.Focus();
				return false;
			}
			if (this.cmboFunction.SelectedItem == null)
			{
				return false;
			}
			return true;
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Sets only the container, font scaling and the starting 426 x 200 size. The children are
		/// built in InitDesigner.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			base.AutoScaleMode = AutoScaleMode.Font;
			this.Size = new Size(426, 200);
		}
		
		// Fields
		private bool useSplits;
		private TrendAlertParams alertParams;
		/// <summary>
		/// True from construction until Load has restored the condition. While it is set,
		/// FireConditionChangedEvent does nothing.
		/// </summary>
		private bool isLoading;
		private IContainer components;
		internal AlertTypeHeadlineControl headlineControl;
		internal CustomLabel lblSymbol;
		internal CustomAutoCompleteTextBoxControl txtSymbol;
		internal CustomLabel lblFunction;
		internal CustomComboBox cmboFunction;
		internal CustomLabel lblSplits;
		internal CustomComboBox cmboSplits;
		internal CustomHelpButton btnHelp;
	}
}
