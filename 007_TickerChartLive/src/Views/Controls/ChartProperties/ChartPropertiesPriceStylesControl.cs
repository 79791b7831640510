/*
 * Shows and edits the price-style settings of the chart that a ChartPropertiesDialog owns, on a
 * panel of labels, combo boxes, color pickers and numeric fields. The constructor builds and
 * positions the controls, fills the combo lists, sets their texts, mirrors them for Arabic and
 * then loads the current values from the owner's properties while the initExecuted flag holds
 * every change handler silent. After that, each user edit writes one setting straight into the
 * owner's properties and raises ApplyChartPropertiesRequested. The bool passed is true for changes
 * to style, method, source or numbers and false for colors and coloring style.
 * UpdateScreenControls decides which controls are visible, and where they sit, for the selected
 * price style.
 */
using Common;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLib;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.ChartProperties;
using TickerChartLive_Properties;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;

namespace TickerChartLive.Views.Controls.ChartProperties
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
	public class ChartPropertiesPriceStylesControl : UserControl
	{
		/// <summary>
		/// Subscribers receive true when a change to style, method, price source or a numeric
		/// parameter is applied, and false when only a color, the wick option or the filled/hollow
		/// style changed.
		/// </summary>
		public delegate void ApplyChartPropertiesRequestedParameters(bool needToUpdateChartData);

		internal CustomLabel lblCategory;

		internal CustomComboBox CmboPriceStyle;

		internal CustomHelpButton CustomHelpButton1;

		/// <summary>
		/// Sits at the same position as lblSellColor; UpdateScreenControls shows it only for combo
		/// index 1, where it labels clrDownColor moved into clrUpColor's place.
		/// </summary>
		internal CustomLabel lblBuyColor;

		/// <summary>
		/// Labels the clrUpColor row in every style except index 1, where lblBuyColor takes its
		/// place.
		/// </summary>
		internal CustomLabel lblSellColor;

		internal CustomColorPicker clrUpColor;

		/// <summary>
		/// Labels the clrDownColor row, the second color row under the up color.
		/// </summary>
		internal CustomLabel lbTableCandelLinesThicknes;

		internal CustomColorPicker clrDownColor;

		internal CustomLabel lblWickColor;

		internal CustomColorPicker clrWickColor;

		internal CustomCheckBox chkWickColorAsCandle;

		internal CustomGroupBox gprStyle;

		internal CustomLabel lblStyleTitle;

		internal CustomRadioButton rbHollowColor;

		internal CustomRadioButton rbFilledColor;

		internal CustomLabel lblPriceSource;

		/// <summary>
		/// Shares its position with cmboPointAndFigurePriceSource; UpdateScreenControls shows at
		/// most one of the two.
		/// </summary>
		internal CustomComboBox cmboRenkoPriceSource;

		internal CustomComboBox cmboPointAndFigurePriceSource;

		internal CustomLabel lblMethod;

		internal CustomComboBox cmboMethod;

		internal CustomLabel lblATRLength;

		/// <summary>
		/// Also holds the line count for LineBreak, besides the ATR length of Renko, PointAndFigure
		/// and Kagi.
		/// </summary>
		internal CustomNumericUpDown numATRLength;

		internal CustomLabel lblReversalAmount;

		internal CustomNumericUpDown numReversalAmount;

		internal CustomLabel lblBoxSize;

		/// <summary>
		/// Also holds the Kagi reversal amount when the Kagi method is not ATR, besides the Renko
		/// and PointAndFigure box size.
		/// </summary>
		internal CustomNumericUpDown numBoxSiz;

		private global::System.ComponentModel.Container components = null;

		/// <summary>
		/// Backing delegate for ApplyChartPropertiesRequested; it stays null until the first
		/// subscriber, so each raise checks it first.
		/// </summary>
		private TickerChartLive.Views.Controls.ChartProperties.ChartPropertiesPriceStylesControl.ApplyChartPropertiesRequestedParameters ApplyChartPropertiesRequestedEvent;

		/// <summary>
		/// Dialog whose ChartControlProperties object every read and write in this control goes
		/// through.
		/// </summary>
		private ChartPropertiesDialog mOwner;

		/// <summary>
		/// While true, every change handler returns at once, so assigning values from code neither
		/// writes back into cc nor raises ApplyChartPropertiesRequested.
		/// </summary>
		private bool initExecuted = true;

		/// <summary>
		/// Disposes the components container when disposing and it exists; base.Dispose runs in the
		/// finally block, so it happens even if that call throws.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && this.components != null)
				{
					this.components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Sets only the control's own name, scaling mode and a default size; the constructor
		/// replaces the size afterwards, and the child controls are created in InitDesigner.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			base.SuspendLayout();
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.None;
			base.Name = "ChartPropertiesUpperLayout";
			base.Size = new global::System.Drawing.Size(627, 431);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Stores handlers in ApplyChartPropertiesRequestedEvent with Delegate.Combine and
		/// Delegate.Remove, so several subscribers are called in the order they were added.
		/// </summary>
		public event ChartPropertiesPriceStylesControl.ApplyChartPropertiesRequestedParameters ApplyChartPropertiesRequested
		{
			add
			{
				ApplyChartPropertiesRequestedEvent = (ApplyChartPropertiesRequestedParameters)global::System.Delegate.Combine(ApplyChartPropertiesRequestedEvent, value);
			}
			remove
			{
				ApplyChartPropertiesRequestedEvent = (ApplyChartPropertiesRequestedParameters)global::System.Delegate.Remove(ApplyChartPropertiesRequestedEvent, value);
			}
		}

		/// <summary>
		/// Fetches the owner's properties on each access rather than caching them, so every handler
		/// works on whatever object the dialog currently exposes.
		/// </summary>
		private clsChartControlProperties cc
		{
			get
			{
				return mOwner.ChartControlProperties;
			}
		}

		/// <summary>
		/// The order of steps matters: the combos must be filled before LoadProperties selects
		/// indexes, and the layout must exist before UpdateLayout mirrors it.
		/// </summary>
		public ChartPropertiesPriceStylesControl(ChartPropertiesDialog owner, Size size)
		{
			mOwner = owner;

			// Keeps all handlers silent through construction, so filling and loading the controls
			// below does not write to cc or ask the dialog to reapply.
			initExecuted = true;
			InitializeComponent();
			// Overrides the 627x431 size set by InitializeComponent with the size the owner passes
			// in.
			Size = size;
			BackColor = Color.Transparent;
			InitDesigner();

			FillControlsInfo();
			SetControlsText();

			UpdateLayout();

			LoadProperties();
			// From here on, user edits reach the handlers and take effect.
			initExecuted = false;

			RightToLeft = mOwner.RightToLeft;
		}

		/// <summary>
		/// Creates every child control, then places each one relative to a control placed earlier,
		/// so reordering these lines changes the layout. Controls that share a position, such as
		/// lblBuyColor and lblSellColor, or the two price source combos, are never visible
		/// together.
		/// </summary>
		private void InitDesigner()
		{
			lblCategory = new CustomLabel();
			CmboPriceStyle = new CustomComboBox(null);
			CustomHelpButton1 = new CustomHelpButton(Common.VideoTutorialID.MajorFeature_StyleSettings);
			lblBuyColor = new CustomLabel();
			lblSellColor = new CustomLabel();
			clrUpColor = new CustomColorPicker();
			clrDownColor = new CustomColorPicker();
			lbTableCandelLinesThicknes = new CustomLabel();
			lblWickColor = new CustomLabel();
			clrWickColor = new CustomColorPicker();
			chkWickColorAsCandle = new CustomCheckBox();
			gprStyle = new CustomGroupBox();
			lblStyleTitle = new CustomLabel();
			rbFilledColor = new CustomRadioButton();
			rbHollowColor = new CustomRadioButton();
			lblPriceSource = new CustomLabel();
			cmboRenkoPriceSource = new CustomComboBox(null);
			cmboPointAndFigurePriceSource = new CustomComboBox(null);
			lblMethod = new CustomLabel();
			cmboMethod = new CustomComboBox(null);
			lblATRLength = new CustomLabel();
			numATRLength = new CustomNumericUpDown();
			lblReversalAmount = new CustomLabel();
			numReversalAmount = new CustomNumericUpDown();
			lblBoxSize = new CustomLabel();
			numBoxSiz = new CustomNumericUpDown();
			SuspendLayout();
			lblCategory.BackColor = Color.Transparent;
			lblCategory.AutoSize = false;
			lblCategory.Location = new Point(10, 13);
			lblCategory.Size = new Size(40, 18);
			lblCategory.NonResizableFont = true;
			CmboPriceStyle.BackColor = Color.Transparent;
			// With lblCategory at (10, 13) and width 40, the combo lands at (60, 10), 10 pixels
			// right of the label and 3 pixels higher so their text lines up.
			CmboPriceStyle.Location = new Point(lblCategory.Right + 10, lblCategory.Top - 3);
			CmboPriceStyle.Size = new Size(148, 23);
			CmboPriceStyle.NonResizableFont = true;
			CmboPriceStyle.ComboBox_SelectedIndexChanged += CmboPriceStyle_SelectedIndexChanged;
			CustomHelpButton1.BackColor = Color.Transparent;
			CustomHelpButton1.AutoSize = true;
			CustomHelpButton1.Location = new Point(CmboPriceStyle.Right + 5, CmboPriceStyle.Top + 3);
			lblBuyColor.BackColor = Color.Transparent;
			lblBuyColor.AutoSize = false;
			// Lands at (25, 56): 15 pixels indented from lblCategory and 25 below its bottom at
			// 31.
			lblBuyColor.Location = new Point(lblCategory.Left + 15, lblCategory.Bottom + 25);
			lblBuyColor.Size = new Size(110, 18);
			lblBuyColor.NonResizableFont = true;
			lblSellColor.BackColor = Color.Transparent;
			lblSellColor.AutoSize = false;
			// Same position as lblBuyColor; the two labels take turns on this row.
			lblSellColor.Location = new Point(lblCategory.Left + 15, lblCategory.Bottom + 25);
			lblSellColor.Size = new Size(110, 18);
			lblSellColor.NonResizableFont = true;
			clrUpColor.Color = Color.Transparent;
			// With lblSellColor spanning 25 to 135 and Top 56, the picker sits at (145, 53).
			clrUpColor.Location = new Point(lblSellColor.Right + 10, lblSellColor.Top - 3);
			clrUpColor.Size = new Size(95, 23);
			clrUpColor.ColorChanged += ClrUpColor_ColorChanged;
			lbTableCandelLinesThicknes.BackColor = Color.Transparent;
			// This label sizes itself to its text, so the controls placed from its Right and
			// Bottom depend on the measured size.
			lbTableCandelLinesThicknes.AutoSize = true;
			lbTableCandelLinesThicknes.Location = new Point(lblSellColor.Left, lblSellColor.Bottom + 15);
			lbTableCandelLinesThicknes.Size = new Size(110, 18);
			lbTableCandelLinesThicknes.NonResizableFont = true;
			clrDownColor.Color = Color.Transparent;
			clrDownColor.Location = new Point(lbTableCandelLinesThicknes.Right + 10, lbTableCandelLinesThicknes.Top - 3);
			clrDownColor.Size = new Size(95, 23);
			clrDownColor.ColorChanged += ClrDownColor_ColorChanged;
			lblWickColor.BackColor = Color.Transparent;
			lblWickColor.AutoSize = false;
			lblWickColor.Location = new Point(lbTableCandelLinesThicknes.Left, lbTableCandelLinesThicknes.Bottom + 15);
			lblWickColor.Size = new Size(110, 18);
			lblWickColor.NonResizableFont = true;
			clrWickColor.Color = Color.Transparent;
			clrWickColor.Location = new Point(lblWickColor.Right + 10, lblWickColor.Top - 3);
			clrWickColor.Size = new Size(95, 23);
			clrWickColor.ColorChanged += ClrWickColor_ColorChanged;
			chkWickColorAsCandle.BackColor = Color.Transparent;
			chkWickColorAsCandle.AutoSize = true;
			chkWickColorAsCandle.Location = new Point(clrWickColor.Right + 10, clrWickColor.Top + 1);
			chkWickColorAsCandle.Size = new Size(101, 22);
			chkWickColorAsCandle.UseVisualStyleBackColor = false;
			chkWickColorAsCandle.NonResizableFont = true;
			chkWickColorAsCandle.CheckedChanged += ChkWickColorAsCandle_CheckedChanged;
			gprStyle.BackColor = Color.Transparent;
			// The style group goes under the wick row by default; UpdateScreenControls moves it up
			// for styles that have no wick row.
			gprStyle.Location = new Point(lblWickColor.Left, lblWickColor.Bottom + 15);
			gprStyle.Size = new Size(316, 100);
			gprStyle.ShowBorder = false;
			lblStyleTitle.BackColor = Color.Transparent;
			lblStyleTitle.Location = new Point(0, 0);
			lblStyleTitle.Size = new Size(160, 18);
			lblStyleTitle.NonResizableFont = true;
			rbFilledColor.BackColor = Color.Transparent;
			rbFilledColor.AutoSize = true;
			rbFilledColor.Location = new Point(25, 25);
			rbFilledColor.NonResizableFont = true;
			// Both radio buttons share CandleColorStyle_CheckedChanged, which reads the current
			// state of both rather than the sender.
			rbFilledColor.CheckedChanged += CandleColorStyle_CheckedChanged;
			rbHollowColor.BackColor = Color.Transparent;
			rbHollowColor.AutoSize = true;
			rbHollowColor.Location = new Point(25, 50);
			rbHollowColor.TabIndex = 13;
			rbHollowColor.NonResizableFont = true;
			rbHollowColor.CheckedChanged += CandleColorStyle_CheckedChanged;
			lblPriceSource.BackColor = Color.Transparent;
			lblPriceSource.AutoSize = false;
			// Takes the same row as lblWickColor; the wick row and the price source row are never
			// shown together.
			lblPriceSource.Location = new Point(lbTableCandelLinesThicknes.Left, lbTableCandelLinesThicknes.Bottom + 15);
			lblPriceSource.Size = new Size(110, 18);
			lblPriceSource.NonResizableFont = true;
			cmboPointAndFigurePriceSource.Location = new Point(lblPriceSource.Right + 10, lblPriceSource.Top - 3);
			cmboPointAndFigurePriceSource.Size = new Size(96, 23);
			cmboPointAndFigurePriceSource.ComboBox_SelectedIndexChanged += CmboPointAndFigurePriceSource_SelectedIndexChanged;
			cmboPointAndFigurePriceSource.NonResizableFont = true;
			// Same position as cmboPointAndFigurePriceSource; only the one for the selected style
			// is shown.
			cmboRenkoPriceSource.Location = new Point(lblPriceSource.Right + 10, lblPriceSource.Top - 3);
			cmboRenkoPriceSource.Size = new Size(96, 23);
			cmboRenkoPriceSource.ComboBox_SelectedIndexChanged += CmboRenkoPriceSource_SelectedIndexChanged;
			cmboRenkoPriceSource.NonResizableFont = true;
			lblMethod.BackColor = Color.Transparent;
			lblMethod.AutoSize = false;
			lblMethod.Location = new Point(lblPriceSource.Left, lblPriceSource.Bottom + 15);
			lblMethod.Size = new Size(110, 18);
			lblMethod.NonResizableFont = true;
			cmboMethod.Location = new Point(lblMethod.Right + 10, lblMethod.Top - 3);
			cmboMethod.Size = new Size(96, 23);
			cmboMethod.ComboBox_SelectedIndexChanged += CmboMethod_SelectedIndexChanged;
			cmboMethod.NonResizableFont = true;
			lblATRLength.BackColor = Color.Transparent;
			lblATRLength.AutoSize = false;
			lblATRLength.Location = new Point(lblMethod.Left, lblMethod.Bottom + 15);
			lblATRLength.Size = new Size(110, 18);
			lblATRLength.NonResizableFont = true;
			numATRLength.Location = new Point(lblATRLength.Right + 10, lblATRLength.Top - 3);
			// Whole numbers from 1 to 100, which the handler casts to int.
			numATRLength.DecimalPlaces = 0;
			numATRLength.Size = new Size(96, 23);
			numATRLength.MinValue = decimal.One;
			numATRLength.MaxValue = new decimal(100);
			numATRLength.ValueChanged += NumATRLength_ValueChanged;
			lblReversalAmount.BackColor = Color.Transparent;
			lblReversalAmount.AutoSize = false;
			lblReversalAmount.Location = new Point(lblATRLength.Left, lblATRLength.Bottom + 15);
			lblReversalAmount.Size = new Size(110, 18);
			lblReversalAmount.NonResizableFont = true;
			numReversalAmount.Location = new Point(lblReversalAmount.Right + 10, lblReversalAmount.Top - 3);
			numReversalAmount.DecimalPlaces = 0;
			numReversalAmount.Size = new Size(96, 23);
			numReversalAmount.MinValue = decimal.One;
			numReversalAmount.MaxValue = new decimal(100);
			numReversalAmount.ValueChanged += NumReversalAmount_ValueChanged;
			lblBoxSize.BackColor = Color.Transparent;
			lblBoxSize.AutoSize = false;
			// Fixed coordinates instead of relative ones; UpdateScreenControls restores these same
			// values (183 and 179) on every pass before any style-specific move.
			lblBoxSize.Location = new Point(23, 183);
			lblBoxSize.Size = new Size(110, 18);
			lblBoxSize.NonResizableFont = true;
			numBoxSiz.Location = new Point(145, 179);
			numBoxSiz.DecimalPlaces = 2;
			numBoxSiz.Size = new Size(96, 23);
			// The minimum is 0.01 (1 scaled by two decimal places); the maximum, built from three
			// all-ones 32-bit parts with scale 0, equals decimal.MaxValue.
			numBoxSiz.MinValue = new decimal(1, 0, 0, false, 2);
			numBoxSiz.MaxValue = new decimal(-1, -1, -1, false, 0);
			numBoxSiz.ValueChanged += NumBoxSizeValueChanged;
			Controls.Add(lblCategory);
			Controls.Add(CmboPriceStyle);
			Controls.Add(CustomHelpButton1);
			Controls.Add(lblBuyColor);
			Controls.Add(lblSellColor);
			Controls.Add(clrUpColor);
			Controls.Add(lbTableCandelLinesThicknes);
			Controls.Add(clrDownColor);
			Controls.Add(lblWickColor);
			Controls.Add(clrWickColor);
			Controls.Add(chkWickColorAsCandle);
			// The title and both radio buttons live inside gprStyle, so hiding the group hides
			// them too.
			gprStyle.Controls.Add(lblStyleTitle);
			gprStyle.Controls.Add(rbFilledColor);
			gprStyle.Controls.Add(rbHollowColor);
			Controls.Add(gprStyle);
			Controls.Add(lblPriceSource);
			Controls.Add(cmboRenkoPriceSource);
			Controls.Add(cmboPointAndFigurePriceSource);
			Controls.Add(lblMethod);
			Controls.Add(cmboMethod);
			Controls.Add(lblATRLength);
			Controls.Add(numATRLength);
			Controls.Add(lblReversalAmount);
			Controls.Add(numReversalAmount);
			Controls.Add(lblBoxSize);
			Controls.Add(numBoxSiz);
			ResumeLayout(false);
		}

		/// <summary>
		/// Sets the initial label texts through the translation helper. UpdateScreenControls later
		/// resets the texts of lblWickColor, lblBoxSize and lblATRLength on every pass and
		/// overrides two of them for Kagi and LineBreak.
		/// </summary>
		private void SetControlsText()
		{
			lblCategory.Text = TcTextTranslation.ArabizingFormText("r.SubLeftParenthesis", 13);
			lbTableCandelLinesThicknes.Text = TcTextTranslation.ArabizingFormText(". [ - - c. ^ . l . ; ^ &# . SixSpaceButtonText", 16);
			lblBuyColor.Text = TcTextTranslation.ArabizingFormText("Y . I . $ . _ . [ . b . a . I . `. Connector_9", 85);
			lblSellColor.Text = TcTextTranslation.ArabizingFormText(". $ . u . r . c . e .  .  . b.MajorSpace_5", 14);
			lblWickColor.Text = TcTextTranslation.ArabizingFormText(". $ . u . r . c . e .  . _. SAGrave_THISISABreakPoint4", 69);
			lblMethod.Text = TcTextTranslation.ArabizingFormText(". e . c . k . l . i . s . t . SAUAE_1129", 94);
			lblPriceSource.Text = TcTextTranslation.ArabizingFormText("R . e . v . S . Connector_19", 133);
			lblBoxSize.Text = TcTextTranslation.ArabizingFormText(". [ . -  . . . v . R.Count", 95);
			lblATRLength.Text = TcTextTranslation.ArabizingFormText(". l . e . p . i . M . SymbolClicked", 96);
			lblReversalAmount.Text = TcTextTranslation.ArabizingFormText(". [ -  . < . &# . ( . _ . - . b.LAR.Count", 130);
			chkWickColorAsCandle.Text = TcTextTranslation.ArabizingFormText("V.ToolTip_SettingsOpen._____Connector_26", 71);
			lblStyleTitle.Text = TcTextTranslation.ArabizingFormText("R.MenthodItemDryingSold", 88);
			rbFilledColor.Text = TcTextTranslation.ArabizingFormText(". [ - - . r . o . l . o . C . yellow_200_150_10", 89);
			rbHollowColor.Text = TcTextTranslation.ArabizingFormText("V.[ - -W.n.r.o.l.o.C.H.l.l.o.w.S.c.o.n.d", 90);
		}

		/// <summary>
		/// Only in Arabic mode, mirrors the listed controls horizontally; it runs after
		/// InitDesigner has placed every control, so it works on the finished left-to-right
		/// coordinates.
		/// </summary>
		private void UpdateLayout()
		{
			if (!GlobalFlags.IsArabic)
				return;
			ControlMirroringUtils.MirrorControls(new Control[] { lblCategory, CmboPriceStyle, CustomHelpButton1, lblBuyColor, lblSellColor, clrUpColor, lbTableCandelLinesThicknes, clrDownColor, lblWickColor, clrWickColor, chkWickColorAsCandle, lblPriceSource, cmboRenkoPriceSource, cmboPointAndFigurePriceSource, lblMethod, cmboMethod, lblATRLength, numATRLength, lblBoxSize, numBoxSiz, lblReversalAmount, numReversalAmount, lblStyleTitle, rbFilledColor, rbHollowColor, gprStyle }, false, false);
		}

		/// <summary>
		/// Fills the price style, method and price source combos; the order of items added in each
		/// defines the indexes that LoadProperties and the handlers map to settings.
		/// </summary>
		private void FillControlsInfo()
		{
			FillPriceStyles();
			FillStyles();
			FillPriceSources();
		}

		/// <summary>
		/// The ten items must stay in this order: indexes 0 to 9 map to Line_Open, Line_Close,
		/// OHLC_Bars, HLC_Bars, Candlestick, Heikin_Ashi, Renko, PointAndFigure, Kagi and LineBreak
		/// in LoadProperties and CmboPriceStyle_SelectedIndexChanged.
		/// </summary>
		private void FillPriceStyles()
		{
			CmboPriceStyle.Items.Add(TcTextTranslation.ArabizingFormText("M.ActivationFunctionSigmoidBipolarThreshold", 57));
			CmboPriceStyle.Items.Add(TcTextTranslation.ArabizingFormText("r.u.k.e.Spacebar", 58));
			CmboPriceStyle.Items.Add(TcTextTranslation.ArabizingFormText("r.e. .m.r.o.f.n.o.C.Cancell", 59));
			CmboPriceStyle.Items.Add(TcTextTranslation.ArabizingFormText("C.m.r.o.f.n.o.C.Cancel", 60));
			CmboPriceStyle.Items.Add(TcTextTranslation.ArabizingFormText("T.[ - p.o.r.D.Remove", 75));
			CmboPriceStyle.Items.Add(TcTextTranslation.ArabizingFormText("},{ | l -  .{ | T.[ - p.o.r.D.Remove", 76));
			CmboPriceStyle.Items.Add(TcTextTranslation.ArabizingFormText(".0.. .0.6.9.( -. t.i.s.x.E.0.0", 99));
			CmboPriceStyle.Items.Add(TcTextTranslation.ArabizingFormText("#ffffff00", 129));
			CmboPriceStyle.Items.Add(TcTextTranslation.ArabizingFormText("%.[ -  .;. -  . l .i.a.t.i.s.B.kconnector35", 132));
			CmboPriceStyle.Items.Add(TcTextTranslation.ArabizingFormText(".{ י .~. מ .I.}. .ALAMF_THISISOpeningTag2", 136));
		}

		/// <summary>
		/// Index 0 means Close for both combos; index 1 means Open for Renko and HighLow for
		/// PointAndFigure.
		/// </summary>
		private void FillPriceSources()
		{
			cmboRenkoPriceSource.Items.Add(TcTextTranslation.ArabizingFormText(".@ | s .y.l.p.p.u.S.ducation", 135));
			cmboRenkoPriceSource.Items.Add(TcTextTranslation.ArabizingFormText("4:00 PM", 138));
			cmboPointAndFigurePriceSource.Items.Add(TcTextTranslation.ArabizingFormText("V.][.[. .V .n .u .t .f .e .s . .`. .L.HEL", 135));
			cmboPointAndFigurePriceSource.Items.Add(TcTextTranslation.ArabizingFormText("9.W.:.^. .] .L.O. .V .n .u .t .f .e .s .  .ALAMF_ReturnChar<<11", 134));
		}

		/// <summary>
		/// The method combo is shared by Renko, PointAndFigure and Kagi: index 0 means ATR, and
		/// index 1 means BoxSize, or ReversalAmount for Kagi.
		/// </summary>
		private void FillStyles()
		{
			cmboMethod.Items.Add(TcTextTranslation.ArabizingFormText("d.e.t.r.u.b.l.l.i.T.d.t.e.s .{עי lڭmق.ALAMF_PressEscToCancel", 97));
			cmboMethod.Items.Add(TcTextTranslation.ArabizingFormText("V.[ - -W.n.r.o.l.o.C.H.l.l.o.w.S.c.o.n.d", 98));
		}

		/// <summary>
		/// Copies the stored settings into the controls: the style selects a combo index and, for
		/// the brick and reversal styles, their price source, method and the matching numeric
		/// field. The colors and the wick option follow for every style, then UpdateScreenControls
		/// arranges the panel. Handlers are silent only while initExecuted is true, as during
		/// construction.
		/// </summary>
		public void LoadProperties()
		{
			switch (cc.Chart_PriceStyle_Type)
			{
				case StockRenderType.HLC_Bars:
					CmboPriceStyle.SelectedIndexWithoutEvetns = 3;
					clrDownColor.Color = cc.Chart_PriceStyle_DownColor;
					break;
				case StockRenderType.OHLC_Bars:
					CmboPriceStyle.SelectedIndexWithoutEvetns = 2;
					clrDownColor.Color = cc.Chart_PriceStyle_DownColor;
					break;
				case StockRenderType.Line_Close:
					CmboPriceStyle.SelectedIndexWithoutEvetns = 1;
					break;
				case StockRenderType.Line_Open:
					CmboPriceStyle.SelectedIndexWithoutEvetns = 0;
					break;
				// Fastline has no entry in the combo, so the selection is left as it was.
				case StockRenderType.Fastline:
					break;
				case StockRenderType.Candlestick:
					CmboPriceStyle.SelectedIndexWithoutEvetns = 4;
					break;
				case StockRenderType.Heikin_Ashi:
					CmboPriceStyle.SelectedIndexWithoutEvetns = 5;
					break;
				case StockRenderType.Renko:
					CmboPriceStyle.SelectedIndexWithoutEvetns = 6;
					// An unlisted price source or method leaves its combo and numeric field as
					// they were.
					switch (cc.Chart_Renko_PriceSource)
					{
						case PriceSource.Close:
							cmboRenkoPriceSource.SelectedIndexWithoutEvetns = 0;
							break;
						case PriceSource.Open:
							cmboRenkoPriceSource.SelectedIndexWithoutEvetns = 1;
							break;
					}

					switch (cc.Chart_Renko_Method)
					{
						case RenkoSourceType.BoxSize:
							cmboMethod.SelectedIndexWithoutEvetns = 1;
							numBoxSiz.NumValue = (decimal)cc.Chart_Renko_BoxSize;
							break;
						case RenkoSourceType.ATR:
							cmboMethod.SelectedIndexWithoutEvetns = 0;
							numATRLength.NumValue = cc.Chart_RenkoATR_Length;
							break;
					}

					break;
				case StockRenderType.PointAndFigure:
					CmboPriceStyle.SelectedIndexWithoutEvetns = 7;
					switch (cc.Chart_PointAndFigure_PriceSource)
					{
						case PriceSource.Close:
							cmboPointAndFigurePriceSource.SelectedIndexWithoutEvetns = 0;
							break;
						case PriceSource.HighLow:
							cmboPointAndFigurePriceSource.SelectedIndexWithoutEvetns = 1;
							break;
					}

					// Both methods also load the reversal amount, because numReversalAmount is
					// shown for PointAndFigure whatever the method.
					switch (cc.Chart_PointAndFigure_Method)
					{
						case PointAndFigureSourceType.BoxSize:
							cmboMethod.SelectedIndexWithoutEvetns = 1;
							numBoxSiz.NumValue = (decimal)cc.Chart_PointAndFigure_BoxSize;
							numReversalAmount.NumValue = (decimal)cc.Chart_PointAndFigure_ReversalAmount;
							break;
						case PointAndFigureSourceType.ATR:
							cmboMethod.SelectedIndexWithoutEvetns = 0;
							numATRLength.NumValue = cc.Chart_PointAndFigure_ATR_Length;
							numReversalAmount.NumValue = (decimal)cc.Chart_PointAndFigure_ReversalAmount;
							break;
					}

					break;
				case StockRenderType.Kagi:
					CmboPriceStyle.SelectedIndexWithoutEvetns = 8;
					switch (cc.Chart_Kagi_Method)
					{
						case KagiSourceType.ReversalAmount:
							cmboMethod.SelectedIndexWithoutEvetns = 1;
							// The Kagi reversal amount is shown in the box size field, which
							// UpdateScreenControls relabels for Kagi.
							numBoxSiz.NumValue = (decimal)cc.Chart_Kagi_ReversalAmount;
							break;
						case KagiSourceType.ATR:
							cmboMethod.SelectedIndexWithoutEvetns = 0;
							numATRLength.NumValue = cc.Chart_KagiATR_Length;
							break;
					}

					break;
				case StockRenderType.LineBreak:
					CmboPriceStyle.SelectedIndexWithoutEvetns = 9;
					// LineBreak reuses the ATR length field for its number of lines.
					numATRLength.NumValue = cc.Chart_LineBreak_NumberOfLines;
					break;
			}

			clrUpColor.Color = cc.Chart_PriceStyle_UpColor;
			clrDownColor.Color = cc.Chart_PriceStyle_DownColor;
			chkWickColorAsCandle.Checked = cc.Chart_ColorWickAsCandle;
			// The single wick picker shows the up wick color; ValidateWickColor writes its value
			// to both wick colors.
			clrWickColor.Color = cc.ChartPriceStyleUpWickColor;
			UpdateScreenControls();
		}

		/// <summary>
		/// Applies the wick picker's color to both the up and the down wick color, then asks for a
		/// repaint without a data update.
		/// </summary>
		private void ValidateWickColor()
		{
			if (initExecuted)
				return;
			cc.ChartPriceStyleDownWickColor = clrWickColor.Color;
			cc.ChartPriceStyleUpWickColor = clrWickColor.Color;

			if (ApplyChartPropertiesRequestedEvent != null)
				ApplyChartPropertiesRequestedEvent(false);
		}

		/// <summary>
		/// Rebuilds the panel for the selected style: every optional control starts hidden,
		/// positions and texts go back to a baseline, and the switch then shows and moves the
		/// controls that style uses. The radio buttons are synced with cc without firing their
		/// handler, and the visibility is applied last. The redraw is suspended and always resumed
		/// in the finally block.
		/// </summary>
		private void UpdateScreenControls()
		{
			try
			{
				DrawingUtils.beginUpdate(this);
				// Each control may be added only once, since Dictionary.Add throws on a duplicate
				// key. Controls left out, such as the style combo and help button, are never
				// hidden here.
				var dicVisible = new Dictionary<Control, bool>();

				dicVisible.Add(lblBuyColor, false);
				dicVisible.Add(clrUpColor, false);
				dicVisible.Add(lblSellColor, false);
				dicVisible.Add(lbTableCandelLinesThicknes, false);
				dicVisible.Add(lblWickColor, false);
				dicVisible.Add(clrWickColor, false);
				dicVisible.Add(chkWickColorAsCandle, false);
				dicVisible.Add(lblMethod, false);
				dicVisible.Add(cmboMethod, false);
				dicVisible.Add(lblBoxSize, false);
				dicVisible.Add(numBoxSiz, false);
				dicVisible.Add(lblATRLength, false);
				dicVisible.Add(numATRLength, false);
				dicVisible.Add(lblReversalAmount, false);
				dicVisible.Add(numReversalAmount, false);
				dicVisible.Add(lblPriceSource, false);
				dicVisible.Add(cmboRenkoPriceSource, false);
				dicVisible.Add(cmboPointAndFigurePriceSource, false);
				dicVisible.Add(gprStyle, false);
				dicVisible.Add(clrDownColor, false);

				// Undoes moves made by earlier passes for index 1, Kagi or LineBreak, so switching
				// style never leaves a control where another style put it.
				clrDownColor.Top = lbTableCandelLinesThicknes.Top - 3;
				gprStyle.Top = lblWickColor.Bottom + 15;
				lblMethod.Top = lblPriceSource.Bottom + 15;
				cmboMethod.Top = lblMethod.Top - 3;
				lblATRLength.Top = lblMethod.Bottom + 15;
				numATRLength.Top = lblATRLength.Top - 3;

				lblBoxSize.Top = 183;
				numBoxSiz.Top = 179;

				// Restores the default texts, because the Kagi and LineBreak cases overwrite two
				// of these labels.
				lblWickColor.Text = TcTextTranslation.ArabizingFormText(".By n.i.Vyxv", 69);
				lblBoxSize.Text = TcTextTranslation.ArabizingFormText("bowCenter", 95);
				lblATRLength.Text = TcTextTranslation.ArabizingFormText("Vy nd", 96);
				bool closeReversalChart;
				
				// An index with no case, such as -1 when nothing is selected, leaves every control
				// in the dictionary hidden.
				switch (CmboPriceStyle.SelectedIndex)
				{
					case 0:
					case 4:
					case 5:
						dicVisible[lblSellColor] = true;
						dicVisible[clrUpColor] = true;
						dicVisible[lbTableCandelLinesThicknes] = true;
						dicVisible[clrDownColor] = true;
						dicVisible[lblWickColor] = true;
						dicVisible[clrWickColor] = true;
						dicVisible[chkWickColorAsCandle] = true;
						dicVisible[gprStyle] = true;
						break;
					// Line_Close shows a single color: lblBuyColor with clrDownColor moved onto
					// clrUpColor's spot, and the style group pulled up under that row.
					case 1:
						dicVisible[lblBuyColor] = true;
						dicVisible[clrDownColor] = true;
						dicVisible[gprStyle] = true;
						clrDownColor.Location = clrUpColor.Location;
						gprStyle.Top = lblBuyColor.Bottom + 15;
						break;
					case 2:
					case 3:
						dicVisible[lblSellColor] = true;
						dicVisible[clrUpColor] = true;
						dicVisible[lbTableCandelLinesThicknes] = true;
						dicVisible[clrDownColor] = true;
						dicVisible[gprStyle] = true;
						// The bar styles have no wick row, so the group moves up to 10 pixels
						// under the down color row.
						gprStyle.Top = lbTableCandelLinesThicknes.Bottom + 10;
						break;
					case 6:
						// The ATR method shows the ATR length row; any other method shows the box
						// size row instead, and both use the same rows.
						closeReversalChart = cc.Chart_Renko_Method == RenkoSourceType.ATR;
						dicVisible[lblSellColor] = true;
						dicVisible[clrUpColor] = true;
						dicVisible[lbTableCandelLinesThicknes] = true;
						dicVisible[clrDownColor] = true;
						dicVisible[lblPriceSource] = true;
						dicVisible[cmboRenkoPriceSource] = true;
						dicVisible[lblMethod] = true;
						dicVisible[cmboMethod] = true;
						dicVisible[lblATRLength] = closeReversalChart;
						dicVisible[numATRLength] = closeReversalChart;
						dicVisible[numBoxSiz] = !closeReversalChart;
						dicVisible[lblBoxSize] = !closeReversalChart;
						break;
					case 7:
						// Unlike Renko, the reversal amount row is shown for either method.
						closeReversalChart = cc.Chart_PointAndFigure_Method == PointAndFigureSourceType.ATR;
						dicVisible[lblSellColor] = true;
						dicVisible[clrUpColor] = true;
						dicVisible[lbTableCandelLinesThicknes] = true;
						dicVisible[clrDownColor] = true;
						dicVisible[lblPriceSource] = true;
						dicVisible[cmboPointAndFigurePriceSource] = true;
						dicVisible[lblMethod] = true;
						dicVisible[cmboMethod] = true;
						dicVisible[lblReversalAmount] = true;
						dicVisible[numReversalAmount] = true;
						dicVisible[lblATRLength] = closeReversalChart;
						dicVisible[numATRLength] = closeReversalChart;
						dicVisible[numBoxSiz] = !closeReversalChart;
						dicVisible[lblBoxSize] = !closeReversalChart;
						break;
					// Kagi has no price source row, so the box and ATR rows take the method row's
					// Top before the method row moves up to the price source row; doing the method
					// row first would place them all on one row.
					case 8:
						closeReversalChart = cc.Chart_Kagi_Method == KagiSourceType.ATR;
						dicVisible[lblSellColor] = true;
						dicVisible[clrUpColor] = true;
						dicVisible[lbTableCandelLinesThicknes] = true;
						dicVisible[clrDownColor] = true;
						dicVisible[lblMethod] = true;
						dicVisible[cmboMethod] = true;
						dicVisible[lblATRLength] = closeReversalChart;
						dicVisible[numATRLength] = closeReversalChart;
						dicVisible[numBoxSiz] = !closeReversalChart;
						dicVisible[lblBoxSize] = !closeReversalChart;
						// In this style the box size field holds the reversal amount, so it takes
						// the reversal label's text.
						lblBoxSize.Text = lblReversalAmount.Text;
						lblBoxSize.Top = lblMethod.Top;
						numBoxSiz.Top = cmboMethod.Top;
						lblATRLength.Top = lblMethod.Top;
						numATRLength.Top = cmboMethod.Top;
						lblMethod.Top = lblPriceSource.Top;
						cmboMethod.Top = cmboRenkoPriceSource.Top;
						break;
					case 9:
						dicVisible[lblSellColor] = true;
						dicVisible[clrUpColor] = true;
						dicVisible[lbTableCandelLinesThicknes] = true;
						dicVisible[clrDownColor] = true;
						dicVisible[lblATRLength] = true;
						dicVisible[numATRLength] = true;
						// The line count field takes the empty price source row and gets its own
						// label text.
						lblATRLength.Top = lblPriceSource.Top;
						numATRLength.Top = cmboRenkoPriceSource.Top;
						lblATRLength.Text = TcTextTranslation.ArabizingFormText("ocolTyp. .( .r . .c . e .m.ntr.Z", 137);
						break;
				}

				// Saves and restores the flag, so this works both during construction (true) and
				// from later handlers (false), while CandleColorStyle_CheckedChanged cannot write
				// the radio state back into cc.
				bool lastInitExecuted = initExecuted;
				initExecuted = true;
				// A coloring type other than Filled or Hollow leaves both radio buttons as they
				// are.
				if (cc.Chart_StockColoring_Type == StockColoringStyle.Filled)
				{
					rbFilledColor.Checked = true;
				}
				else if (cc.Chart_StockColoring_Type == StockColoringStyle.Hollow)
				{
					rbHollowColor.Checked = true;
				}

				initExecuted = lastInitExecuted;
				SetControlsVisibility(dicVisible);
			}
			finally
			{
				DrawingUtils.endUpdate(this);
			}
		}

		/// <summary>
		/// Sets Visible only where it differs from the wanted value, so unchanged controls get no
		/// redundant assignment.
		/// </summary>
		private void SetControlsVisibility(Dictionary<Control, bool> dicVisible)
		{
			foreach (Control key in dicVisible.Keys)
			{
				bool value = dicVisible[key];

				if (key.Visible != value)
				{
					key.Visible = value;
				}
			}
		}

		/// <summary>
		/// Writes the chosen style to cc and, for the brick and reversal styles, loads that style's
		/// own source, method and numbers into the shared controls. Renko, PointAndFigure and Kagi
		/// share these controls, so without this the previous style's values would stay on screen.
		/// It then rearranges the panel and asks for a data update.
		/// </summary>
		private void CmboPriceStyle_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (initExecuted)
				return;
			switch (CmboPriceStyle.SelectedIndex)
			{
				case 0:
					cc.Chart_PriceStyle_Type = StockRenderType.Line_Open;
					break;
				case 1:
					cc.Chart_PriceStyle_Type = StockRenderType.Line_Close;
					break;
				case 2:
					cc.Chart_PriceStyle_Type = StockRenderType.OHLC_Bars;
					// The bar styles reload the down color, because index 1 moves clrDownColor
					// into the up-color slot.
					clrDownColor.Color = cc.Chart_PriceStyle_DownColor;
					break;
				case 3:
					cc.Chart_PriceStyle_Type = StockRenderType.HLC_Bars;
					clrDownColor.Color = cc.Chart_PriceStyle_DownColor;
					break;
				case 4:
					cc.Chart_PriceStyle_Type = StockRenderType.Candlestick;
					break;
				case 5:
					cc.Chart_PriceStyle_Type = StockRenderType.Heikin_Ashi;
					break;
				case 6:
					cc.Chart_PriceStyle_Type = StockRenderType.Renko;
					switch (cc.Chart_Renko_PriceSource)
					{
						case PriceSource.Close:
							cmboRenkoPriceSource.SelectedIndexWithoutEvetns = 0;
							break;
						case PriceSource.Open:
							cmboRenkoPriceSource.SelectedIndexWithoutEvetns = 1;
							break;
					}

					switch (cc.Chart_Renko_Method)
					{
						case RenkoSourceType.BoxSize:
							cmboMethod.SelectedIndexWithoutEvetns = 1;
							// The numeric handlers check the current style and method, so if this
							// assignment raises ValueChanged, the value goes back into the same
							// setting it was read from.
							numBoxSiz.NumValue = (decimal)cc.Chart_Renko_BoxSize;
							break;
						case RenkoSourceType.ATR:
							cmboMethod.SelectedIndexWithoutEvetns = 0;
							numATRLength.NumValue = cc.Chart_RenkoATR_Length;
							break;
					}

					break;
				case 7:
					cc.Chart_PriceStyle_Type = StockRenderType.PointAndFigure;
					switch (cc.Chart_PointAndFigure_PriceSource)
					{
						case PriceSource.Close:
							cmboPointAndFigurePriceSource.SelectedIndexWithoutEvetns = 0;
							break;
						case PriceSource.HighLow:
							cmboPointAndFigurePriceSource.SelectedIndexWithoutEvetns = 1;
							break;
					}

					switch (cc.Chart_PointAndFigure_Method)
					{
						case PointAndFigureSourceType.BoxSize:
							cmboMethod.SelectedIndexWithoutEvetns = 1;
							numBoxSiz.NumValue = (decimal)cc.Chart_PointAndFigure_BoxSize;
							numReversalAmount.NumValue = (decimal)cc.Chart_PointAndFigure_ReversalAmount;
							break;
						case PointAndFigureSourceType.ATR:
							cmboMethod.SelectedIndexWithoutEvetns = 0;
							numATRLength.NumValue = cc.Chart_PointAndFigure_ATR_Length;
							numReversalAmount.NumValue = (decimal)cc.Chart_PointAndFigure_ReversalAmount;
							break;
					}

					break;
				case 8:
					cc.Chart_PriceStyle_Type = StockRenderType.Kagi;
					switch (cc.Chart_Kagi_Method)
					{
						case KagiSourceType.ReversalAmount:
							cmboMethod.SelectedIndexWithoutEvetns = 1;
							numBoxSiz.NumValue = (decimal)cc.Chart_Kagi_ReversalAmount;
							break;
						case KagiSourceType.ATR:
							cmboMethod.SelectedIndexWithoutEvetns = 0;
							numATRLength.NumValue = cc.Chart_KagiATR_Length;
							break;
					}

					break;
				case 9:
					cc.Chart_PriceStyle_Type = StockRenderType.LineBreak;
					numATRLength.NumValue = cc.Chart_LineBreak_NumberOfLines;
					break;
			}

			if (cc.Chart_PriceStyle_Type == StockRenderType.Renko || cc.Chart_PriceStyle_Type == StockRenderType.Kagi || cc.Chart_PriceStyle_Type == StockRenderType.PointAndFigure)
			{
				cmboMethod.Invalidate();
			}

			UpdateScreenControls();

			if (ApplyChartPropertiesRequestedEvent != null)
				ApplyChartPropertiesRequestedEvent(true);
		}

		/// <summary>
		/// Sets the method of the current style, where 0 is ATR and 1 is BoxSize (ReversalAmount
		/// for Kagi), and loads the matching numeric value. The flag is raised for the whole
		/// handler so those assignments and the rearrangement stay silent, and it is set to false
		/// at the end, not restored.
		/// </summary>
		private void CmboMethod_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (initExecuted)
				return;

			initExecuted = true;
			if (cc.Chart_PriceStyle_Type == StockRenderType.Renko)
			{
				switch (cmboMethod.SelectedIndex)
				{
					case 0:
						cc.Chart_Renko_Method = RenkoSourceType.ATR;
						numATRLength.NumValue = cc.Chart_RenkoATR_Length;
						break;
					case 1:
						cc.Chart_Renko_Method = RenkoSourceType.BoxSize;
						numBoxSiz.NumValue = (decimal)cc.Chart_Renko_BoxSize;
						break;
				}
			}
			else if (cc.Chart_PriceStyle_Type == StockRenderType.PointAndFigure)
			{
				switch (cmboMethod.SelectedIndex)
				{
					case 0:
						cc.Chart_PointAndFigure_Method = PointAndFigureSourceType.ATR;
						numATRLength.NumValue = cc.Chart_PointAndFigure_ATR_Length;
						numReversalAmount.NumValue = (decimal)cc.Chart_PointAndFigure_ReversalAmount;
						break;
					case 1:
						cc.Chart_PointAndFigure_Method = PointAndFigureSourceType.BoxSize;
						numBoxSiz.NumValue = (decimal)cc.Chart_PointAndFigure_BoxSize;
						numReversalAmount.NumValue = (decimal)cc.Chart_PointAndFigure_ReversalAmount;
						break;
				}
			}
			else if (cc.Chart_PriceStyle_Type == StockRenderType.Kagi)
			{
				switch (cmboMethod.SelectedIndex)
				{
					case 0:
						cc.Chart_Kagi_Method = KagiSourceType.ATR;
						numATRLength.NumValue = cc.Chart_KagiATR_Length;
						break;
					case 1:
						cc.Chart_Kagi_Method = KagiSourceType.ReversalAmount;
						numBoxSiz.NumValue = (decimal)cc.Chart_Kagi_ReversalAmount;
						break;
				}
			}

			// Shows the ATR row or the box row for the method just chosen, because
			// UpdateScreenControls reads the method from cc.
			UpdateScreenControls();

			if (ApplyChartPropertiesRequestedEvent != null)
				ApplyChartPropertiesRequestedEvent(true);
			initExecuted = false;
		}

		/// <summary>
		/// Index 0 stores Close and index 1 stores Open; any other index leaves the setting alone
		/// but still raises the update.
		/// </summary>
		private void CmboRenkoPriceSource_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (initExecuted)
				return;
			switch (cmboRenkoPriceSource.SelectedIndex)
			{
				case 0:
					cc.Chart_Renko_PriceSource = PriceSource.Close;
					break;
				case 1:
					cc.Chart_Renko_PriceSource = PriceSource.Open;
					break;
			}

			if (ApplyChartPropertiesRequestedEvent != null)
				ApplyChartPropertiesRequestedEvent(true);
		}

		/// <summary>
		/// Index 0 stores Close and index 1 stores HighLow for PointAndFigure.
		/// </summary>
		private void CmboPointAndFigurePriceSource_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (initExecuted)
				return;
			switch (cmboPointAndFigurePriceSource.SelectedIndex)
			{
				case 0:
					cc.Chart_PointAndFigure_PriceSource = PriceSource.Close;
					break;
				case 1:
					cc.Chart_PointAndFigure_PriceSource = PriceSource.HighLow;
					break;
			}

			if (ApplyChartPropertiesRequestedEvent != null)
				ApplyChartPropertiesRequestedEvent(true);
		}

		/// <summary>
		/// Writes the field into the box size of Renko or PointAndFigure, or the Kagi reversal
		/// amount, only when that style's method uses it. The decimal value (0.01 and up) is stored
		/// as a double, and the update is raised even when nothing was written.
		/// </summary>
		private void NumBoxSizeValueChanged(object sender, System.EventArgs e)
		{
			if (initExecuted)
				return;
			switch (cc.Chart_PriceStyle_Type)
			{
				case StockRenderType.Renko:
					if (cc.Chart_Renko_Method == RenkoSourceType.BoxSize)
					{
						cc.Chart_Renko_BoxSize = (double)numBoxSiz.NumValue;
					}

					break;
				case StockRenderType.PointAndFigure:
					if (cc.Chart_PointAndFigure_Method == PointAndFigureSourceType.BoxSize)
					{
						cc.Chart_PointAndFigure_BoxSize = (double)numBoxSiz.NumValue;
					}

					break;
				case StockRenderType.Kagi:
					if (cc.Chart_Kagi_Method == KagiSourceType.ReversalAmount)
					{
						cc.Chart_Kagi_ReversalAmount = (double)numBoxSiz.NumValue;
					}

					break;
			}

			if (ApplyChartPropertiesRequestedEvent != null)
				ApplyChartPropertiesRequestedEvent(true);
		}

		/// <summary>
		/// Stores the field as an int: the ATR length of Renko, PointAndFigure or Kagi when their
		/// method is ATR, and always the line count for LineBreak. With no decimals and a range of
		/// 1 to 100, the cast loses nothing.
		/// </summary>
		private void NumATRLength_ValueChanged(object sender, System.EventArgs e)
		{
			if (initExecuted)
				return;
			switch (cc.Chart_PriceStyle_Type)
			{
				case StockRenderType.Renko:
					if (cc.Chart_Renko_Method == RenkoSourceType.ATR)
					{
						cc.Chart_RenkoATR_Length = (int)numATRLength.NumValue;
					}

					break;
				case StockRenderType.PointAndFigure:
					if (cc.Chart_PointAndFigure_Method == PointAndFigureSourceType.ATR)
					{
						cc.Chart_PointAndFigure_ATR_Length = (int)numATRLength.NumValue;
					}

					break;
				case StockRenderType.Kagi:
					if (cc.Chart_Kagi_Method == KagiSourceType.ATR)
					{
						cc.Chart_KagiATR_Length = (int)numATRLength.NumValue;
					}

					break;
				case StockRenderType.LineBreak:
					cc.Chart_LineBreak_NumberOfLines = (int)numATRLength.NumValue;
					break;
			}

			if (ApplyChartPropertiesRequestedEvent != null)
				ApplyChartPropertiesRequestedEvent(true);
		}

		/// <summary>
		/// Only PointAndFigure uses a separate reversal amount; Kagi keeps its reversal amount in
		/// numBoxSiz.
		/// </summary>
		private void NumReversalAmount_ValueChanged(object sender, System.EventArgs e)
		{
			if (initExecuted)
				return;
			if (cc.Chart_PriceStyle_Type == StockRenderType.PointAndFigure)
			{
				cc.Chart_PointAndFigure_ReversalAmount = (double)numReversalAmount.NumValue;
			}

			if (ApplyChartPropertiesRequestedEvent != null)
				ApplyChartPropertiesRequestedEvent(true);
		}

		/// <summary>
		/// When wick colors follow the candle, the wick label is marked as disabled and the wick
		/// picker is turned off, so the chart needs only a repaint.
		/// </summary>
		private void ChkWickColorAsCandle_CheckedChanged(object sender, System.EventArgs e)
		{
			if (initExecuted)
				return;
			cc.Chart_ColorWickAsCandle = chkWickColorAsCandle.Checked;
			lblWickColor.MarkAsDisabled = chkWickColorAsCandle.Checked;
			clrWickColor.Enabled = (chkWickColorAsCandle.Checked == false);
			if (ApplyChartPropertiesRequestedEvent != null)
				ApplyChartPropertiesRequestedEvent(false);
		}

		private void ClrUpColor_ColorChanged(object sender, System.EventArgs e)
		{
			if (initExecuted)
				return;
			cc.Chart_PriceStyle_UpColor = clrUpColor.Color;
			if (ApplyChartPropertiesRequestedEvent != null)
				ApplyChartPropertiesRequestedEvent(false);
		}

		/// <summary>
		/// Starts from Hollow, so if neither radio is checked (briefly, while a switch is in
		/// progress), Hollow is stored. The value goes into the per-style array at the index of the
		/// current style's enum value.
		/// </summary>
		private void CandleColorStyle_CheckedChanged(object sender, System.EventArgs e)
		{
			if (initExecuted)
				return;
			var colorStyl = StockColoringStyle.Hollow;
			if (rbFilledColor.Checked)
			{
				colorStyl = StockColoringStyle.Filled;
			}
			else if(rbHollowColor.Checked)
			{
				colorStyl = StockColoringStyle.Hollow;
			}

			cc.Chart_PriceStyle_ColoringStyles[(int)cc.Chart_PriceStyle_Type] = colorStyl;
			if (ApplyChartPropertiesRequestedEvent != null)
				ApplyChartPropertiesRequestedEvent(false);
		}

		private void ClrDownColor_ColorChanged(object sender, System.EventArgs e)
		{
			if (initExecuted)
				return;
			cc.Chart_PriceStyle_DownColor = clrDownColor.Color;
			if (ApplyChartPropertiesRequestedEvent != null)
				ApplyChartPropertiesRequestedEvent(false);
		}

		/// <summary>
		/// The wick picker applies through ValidateWickColor, which sets both wick colors from this
		/// one picker.
		/// </summary>
		private void ClrWickColor_ColorChanged(object sender, System.EventArgs e)
		{
			ValidateWickColor();
		}
	}
}
