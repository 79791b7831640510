/*
 * Builds the auto-hide strip docked at the top of the live chart screen and fills it with menu
 * buttons, drop-down sub-items, separators and a symbol search box. Items appear in the order the
 * calls run, and many are wired to handlers on this partial class. The strip is also stored in
 * Toolbar for the base chart screen, and many items are kept in fields so other members can reach
 * them after the build. Captions pass through TcTextTranslation.ArabizingFormText with a numeric
 * key; icons and colours come from ObtaRia.Main.CurrentTheme. Three Advanced Options entries
 * change with AuthorizationService results, and the whole build runs in one try block whose catch
 * only logs.
 */
using Common;
using System;
using System.Drawing;
using System.Windows.Forms;


namespace TickerChartLive.Views.Screens.Chart

{
	public partial class ChartLiveScreen: ChartScreen, TickerChartLive.Services.ChartIntervals.IChartCustomIntervals
	{

		/// <summary>
		/// Each call creates a new CustomAutoHideToolbar and adds it to Controls, so calling this a
		/// second time would put a second strip on the screen and overwrite every Toolbar_* field
		/// with items from the new one.
		/// </summary>
		private void BuildAutoHideToolbar()
		{
			//' Add a new autohidetoolbar, and fill it with buttons and seperators

			try
			{
				//' Initialize the AutoHideToolbar and add it to the ChartScreen
				this.CustomAutoHideToolbar1 = new FenvoVo.AutoHideToolbar.CustomAutoHideToolbar();
				// The strip joins the screen's Controls before Dock and Height are set, so it is
				// laid out again when those two properties change just below.
				this.Controls.Add(CustomAutoHideToolbar1);
				// With DockStyle.Top the strip takes the full width of the screen; the Height of
				// 30 set next is the only size it keeps.
				this.CustomAutoHideToolbar1.Dock = DockStyle.Top;
				this.CustomAutoHideToolbar1.Height = 30;

				//' Sending it to the back, means setting its Z-Order so that it is at the bottom of the list of 'Z-Ordered' docked controls placed at the top of the form.
				CustomAutoHideToolbar1.SendToBack();
				// Only the Arabic case sets RightToLeft here. Otherwise the strip keeps its
				// default, so under WinForms rules it reports the parent screen's RightToLeft
				// value.
				if (GlobalFlags.IsArabic)
					CustomAutoHideToolbar1.RightToLeft = RightToLeft.Yes;

				//' We need to set this in order that the chart screen knows where to place its scalling rectange
				this.Toolbar = CustomAutoHideToolbar1;

				//' Add intervals
				Toolbar_PublishIdea = CustomAutoHideToolbar1.AddMenuItem(string.Empty, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Publish Idea", 0), ObtaRia.Main.CurrentTheme.Chart_Publish_Chart_Pen, null, new EventHandler(MBI_PublishIdea_Click));

				// The publish button gets its own selected and hover colours from the theme, so it
				// does not use the strip's default look.
				Toolbar_PublishIdea.SelectedBorderColor = ObtaRia.Main.CurrentTheme.ToolBar_PublishChart_Button_BackColor;
				Toolbar_PublishIdea.SelectedBackgroundColor = ObtaRia.Main.CurrentTheme.ToolBar_PublishChart_Button_BackColor;
				Toolbar_PublishIdea.MouseHoverBorderColor = ObtaRia.Main.CurrentTheme.ToolBar_PublishChart_Button_HoverBackColor;
				Toolbar_PublishIdea.MouseHoverBackColor = ObtaRia.Main.CurrentTheme.ToolBar_PublishChart_Button_HoverBackColor;
				// This is the only top-level button built here that starts checked.
				Toolbar_PublishIdea.Checked = true;

				// Separators are plain controls added straight to the strip's Controls, so they
				// land between whichever items were added just before and after them.
				this.CustomAutoHideToolbar1.Controls.Add(new FenvoVo.AutoHideToolbar.FlatAutoHideToolbarSeprator());

				// Interval and Period pass the translated text as the first argument and an empty
				// second one, the reverse of the icon buttons such as Publish Idea and Technical
				// Drawings.
				Toolbar_Interval = CustomAutoHideToolbar1.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Interval", 95), string.Empty, ObtaRia.Main.CurrentTheme.Chart_Toolbar_Chart_Interval);

				// The handler is subscribed before FillIntervalsItems runs, so it is already
				// attached when the list is first filled and whenever the pop-up is about to show.
				Toolbar_Interval.ItemBeforePopUpShow += new EventHandler(this.Toolbar_Interval_BeforeOpening);
				FillIntervalsItems();

				// This separator is kept in a field, unlike the unnamed ones, so other members can
				// refer to it along with Toolbar_Interval.
				Toolbar_Interval_Seperator = new FenvoVo.AutoHideToolbar.FlatAutoHideToolbarSeprator();
				this.CustomAutoHideToolbar1.Controls.Add(Toolbar_Interval_Seperator);

				Toolbar_Period = CustomAutoHideToolbar1.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Period", 104), string.Empty, ObtaRia.Main.CurrentTheme.Chart_Toolbar_Chart_Period);

				// Period follows the same pattern as Interval: a before-pop-up handler, then
				// FillPeriodsItems, then a separator stored in its own field.
				Toolbar_Period.ItemBeforePopUpShow += new EventHandler(this.Toolbar_Period_BeforOpening);
				FillPeriodsItems();

				Toolbar_Period_Seperator = new FenvoVo.AutoHideToolbar.FlatAutoHideToolbarSeprator();
				this.CustomAutoHideToolbar1.Controls.Add(this.Toolbar_Period_Seperator);

				// The click handler is passed directly, so Technical Drawings acts as a single
				// button with no sub-items added here.
				Toolbar_TechnicalDrawings = CustomAutoHideToolbar1.AddMenuItem(string.Empty, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Technical Drawings", 160), ObtaRia.Main.CurrentTheme.Chart_Toolbar_Live_AutoHide_TechnicalDrawings, null, new EventHandler(MBI_TechnicalDrawingsShowHide_Click));

				this.CustomAutoHideToolbar1.Controls.Add(new FenvoVo.AutoHideToolbar.FlatAutoHideToolbarSeprator());

				// Indicators gets a click handler and also receives sub-items below. The list
				// starts with a separator, which comes ahead of the first sub-item.
				Toolbar_Indicators = CustomAutoHideToolbar1.AddMenuItem(string.Empty, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Indicators", 143), ObtaRia.Main.CurrentTheme.Chart_Toolbar_Chart_Indicators, null, new EventHandler(MBI_IndicatorsBeforeOpening));

				Toolbar_Indicators.AddSeparator();

				// The captions for the three indicator groups come from
				// CompanyCustomizationManager values, not from literals, before they are passed to
				// ArabizingFormText. The wording can therefore change with the customization keys
				// while the translation keys stay fixed.
				Toolbar_TechnicalIndicators = this.AddMenuSubItemWithoutImage(Toolbar_Indicators, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(CompanyCustomizationManager.Instance.GetCustomizationValue(CompanyCustomizationKeyManager.Instance.Keys.MenuTechnicalIndicatorsTitle), 327), null, new System.EventHandler(this.MBI_TechnicalIndicators_Activate));

				Toolbar_FinancialIndicators = this.AddMenuSubItemWithoutImage(Toolbar_Indicators, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(CompanyCustomizationManager.Instance.GetCustomizationValue(CompanyCustomizationKeyManager.Instance.Keys.MenuFinancialIndicatorsTitle), 328), null, new System.EventHandler(this.MBI_FinancialIndicators_Activate));
				Toolbar_ComparisonIndicators = this.AddMenuSubItemWithoutImage(Toolbar_Indicators, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(CompanyCustomizationManager.Instance.GetCustomizationValue(CompanyCustomizationKeyManager.Instance.Keys.MenuComparisonIndicatorsTitle), 330), null, new System.EventHandler(this.MBI_ComparisonIndicators_Activate));


				// This separator splits the three group entries from View All Indicators, which
				// opens through MBI_OtherIndicators_Activate.
				Toolbar_Indicators.AddSeparator();
				Toolbar_ViewAllIndicators = this.AddMenuSubItemWithoutImage(Toolbar_Indicators, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("View All Indicators", 144), null, new System.EventHandler(this.MBI_OtherIndicators_Activate));

				// No click handler is passed, so Moving Averages only opens its list. The
				// sub-items are not stored in fields because nothing after the build needs to find
				// them.
				Toolbar_MovingAverages = CustomAutoHideToolbar1.AddMenuItem(string.Empty, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Moving Averages", 145), ObtaRia.Main.CurrentTheme.Chart_Toolbar_Chart_MovingAverages);
				// Each moving-average period has its own handler: six simple entries, then a
				// separator and a custom entry, then the same layout for exponential.
				this.AddMenuSubItemWithoutImage(Toolbar_MovingAverages, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Simple 10", 146), null, new System.EventHandler(this.MBI_Simple10_Activate));
				this.AddMenuSubItemWithoutImage(Toolbar_MovingAverages, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Simple 20", 147), null, new System.EventHandler(this.MBI_Simple20_Activate));
				this.AddMenuSubItemWithoutImage(Toolbar_MovingAverages, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Simple 35", 148), null, new System.EventHandler(this.MBI_Simple35_Activate));
				this.AddMenuSubItemWithoutImage(Toolbar_MovingAverages, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Simple 50", 149), null, new System.EventHandler(this.MBI_Simple50_Activate));
				this.AddMenuSubItemWithoutImage(Toolbar_MovingAverages, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Simple 100", 150), null, new System.EventHandler(this.MBI_Simple100_Activate));
				this.AddMenuSubItemWithoutImage(Toolbar_MovingAverages, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Simple 200", 151), null, new System.EventHandler(this.MBI_Simple200_Activate));
				Toolbar_MovingAverages.AddSeparator();
				// The custom entries sit between separators so they stand apart from the fixed
				// periods on either side.
				this.AddMenuSubItemWithoutImage(Toolbar_MovingAverages, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Simple Custom", 152), null, new System.EventHandler(this.MBI_SimpleCustom_Activate));
				Toolbar_MovingAverages.AddSeparator();
				this.AddMenuSubItemWithoutImage(Toolbar_MovingAverages, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Exponential 10", 153), null, new System.EventHandler(this.MBI_Exponential10_Activate));
				this.AddMenuSubItemWithoutImage(Toolbar_MovingAverages, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Exponential 20", 154), null, new System.EventHandler(this.MBI_Exponential20_Activate));
				this.AddMenuSubItemWithoutImage(Toolbar_MovingAverages, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Exponential 35", 155), null, new System.EventHandler(this.MBI_Exponential35_Activate));
				this.AddMenuSubItemWithoutImage(Toolbar_MovingAverages, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Exponential 50", 156), null, new System.EventHandler(this.MBI_Exponential50_Activate));
				this.AddMenuSubItemWithoutImage(Toolbar_MovingAverages, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Exponential 100", 157), null, new System.EventHandler(this.MBI_Exponential100_Activate));
				this.AddMenuSubItemWithoutImage(Toolbar_MovingAverages, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Exponential 200", 158), null, new System.EventHandler(this.MBI_Exponential200_Activate));
				Toolbar_MovingAverages.AddSeparator();
				this.AddMenuSubItemWithoutImage(Toolbar_MovingAverages, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Exponential Custom", 159), null, new System.EventHandler(this.MBI_ExponentialCustom_Activate));

				// Volume Profile sub-items use AddMenuSubItem, which also takes a theme icon,
				// whereas the moving-average entries above use the variant with no image.
				Toolbar_VolumeProfile = CustomAutoHideToolbar1.AddMenuItem(string.Empty, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Volume Profile", 300), ObtaRia.Main.CurrentTheme.VolumeProfile);
				Toolbar_VolumeProfile_FixedRange = this.AddMenuSubItem(Toolbar_VolumeProfile, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Fixed Range", 301), ObtaRia.Main.CurrentTheme.VolumeProfile_FixedRange, null, new EventHandler(this.MBI_VolumeProfileFixedRange_Clicked));
				// Fixed Range sits alone above this separator; Visible Range and Intraday Session
				// share the group below it.
				Toolbar_VolumeProfile.AddSeparator();
				Toolbar_VolumeProfile_VisibleRange = this.AddMenuSubItem(Toolbar_VolumeProfile, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Visible Range", 302), ObtaRia.Main.CurrentTheme.VolumeProfile_VisibleRange, null, new EventHandler(this.MBI_VolumeProfileVisibleRange_Clicked));
				Toolbar_VolumeProfile_IntradaySession = this.AddMenuSubItem(Toolbar_VolumeProfile, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Intraday Session", 303), ObtaRia.Main.CurrentTheme.VolumeProfile_IntradaySession, null, new EventHandler(this.MBI_VolumeProfileIntradaySession_Clicked));
				this.CustomAutoHideToolbar1.Controls.Add(new FenvoVo.AutoHideToolbar.FlatAutoHideToolbarSeprator());

				// Price Style has no click handler; its entries are built by AddToolBarSubItem, a
				// different helper from the one used for the other lists.
				Toolbar_PriceStyle = CustomAutoHideToolbar1.AddMenuItem(string.Empty, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Price Style", 138), ObtaRia.Main.CurrentTheme.Chart_Toolbar_Chart_PriceStyle);
				// Assigned with = rather than +=, so this handler replaces any delegate already
				// held in ItemBeforePopUpShow instead of adding to it.
				Toolbar_PriceStyle.ItemBeforePopUpShow = new EventHandler(MBI_PriceStype_BeforeOpening);

				// Each price style is kept in its own field so other members can reach the entries
				// individually. They are added in the order Line, HLC, OHLC, Candle, Heikin-Ashi,
				// Hollow, Renko, PAF, Kagi and LB.
				Toolbar_PriceStyle_Line = AddToolBarSubItem(Toolbar_PriceStyle, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Line", 142), null, new EventHandler(this.MBI_Line_Activate));
				Toolbar_PriceStyle_HLC = AddToolBarSubItem(Toolbar_PriceStyle, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("HLC", 141), null, new EventHandler(this.MBI_HLC_Activate));
				Toolbar_PriceStyle_OHLC = AddToolBarSubItem(Toolbar_PriceStyle, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("OHLC", 140), null, new EventHandler(this.MBI_OHLC_Activate));
				Toolbar_PriceStyle_Candle = AddToolBarSubItem(Toolbar_PriceStyle, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Candle", 139), null, new EventHandler(this.MBI_CandleStick_Activate));

				Toolbar_PriceStyle_HeikinAshi = AddToolBarSubItem(Toolbar_PriceStyle, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("HeikinAshi", 75), null, new EventHandler(this.MBI_HeikinAshiStick_Activate));
				Toolbar_PriceStyle_HollowCandles = AddToolBarSubItem(Toolbar_PriceStyle, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Hollow", 76), null, new EventHandler(this.MBI_HollowCandleStick_Activate));

				// Renko, PAF, Kagi and LB are added straight after the candle styles, with no
				// separator between the groups.
				Toolbar_PriceStyle_Renko = AddToolBarSubItem(Toolbar_PriceStyle, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Renko", 99), null, new EventHandler(this.MBI_RenkoStick_Activate));
				Toolbar_PriceStyle_PointAndFigure = AddToolBarSubItem(Toolbar_PriceStyle, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("PAF", 129), null, new EventHandler(this.MBI_PointAndFigureStick_Activate));
				Toolbar_PriceStyle_Kagi = AddToolBarSubItem(Toolbar_PriceStyle, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Kagi", 132), null, new EventHandler(this.MBI_KagiStick_Activate));
				Toolbar_PriceStyle_LineBreak = AddToolBarSubItem(Toolbar_PriceStyle, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("LB", 136), null, new EventHandler(this.MBI_LineBreakStick_Activate));


				this.CustomAutoHideToolbar1.Controls.Add(new FenvoVo.AutoHideToolbar.FlatAutoHideToolbarSeprator());

				// This reads the strip's effective RightToLeft, which under WinForms rules can be
				// Yes through the parent screen even when the Arabic flag did not set it.
				if (this.CustomAutoHideToolbar1.RightToLeft == RightToLeft.Yes)
				{
					// In both branches Toolbar_Undo is added first and Toolbar_Redo second, each
					// keeping its own handler; only the caption text and theme icon passed to them
					// differ with RightToLeft.
					Toolbar_Undo = CustomAutoHideToolbar1.AddMenuItem(string.Empty, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Redo", 255), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_Redo, null, new EventHandler(this.MBI_Undo_Activate));
					Toolbar_Redo = CustomAutoHideToolbar1.AddMenuItem(string.Empty, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Undo", 256), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_Undo, null, new EventHandler(this.MBI_Redo_Activate));
				}
				else
				{
					Toolbar_Undo = CustomAutoHideToolbar1.AddMenuItem(string.Empty, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Undo", 255), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_Undo, null, new EventHandler(this.MBI_Undo_Activate));
					Toolbar_Redo = CustomAutoHideToolbar1.AddMenuItem(string.Empty, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Redo", 256), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_Redo, null, new EventHandler(this.MBI_Redo_Activate));
				}

				// SepAutoComplete is an existing field that is not created in this method, so it
				// must already hold a control before this line runs.
				this.CustomAutoHideToolbar1.Controls.Add(this.SepAutoComplete);

				// The constructor takes ExcludedCompanies.ExcludeIndexes, so the exclusion setting
				// is fixed when the search box is created.
				AutoCompleteTextBox = new FenvoVo.CustomControls.AutoCompleteTextBox.CustomAutoCompleteTextBoxControl(FenvoVo.CustomControls.AutoCompleteTextBox.ExcludedCompanies.ExcludeIndexes);
				// The search box follows the Arabic flag directly, not the strip's effective
				// RightToLeft that the Undo/Redo branch reads.
				AutoCompleteTextBox.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
				AutoCompleteTextBox.Width = 220;
				// DefaultText is set to the translated "Symbol Search" caption. The box is a fixed
				// 220 pixels wide, unlike the menu items whose size is set by AddMenuItem.
				AutoCompleteTextBox.DefaultText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Symbol Search", 46);

				// When a symbol is picked, ItemSelected calls
				// MBI_AutoCompleteTextBox_ItemSelected. The box is added to the strip only after
				// this event is wired.
				AutoCompleteTextBox.ItemSelected += MBI_AutoCompleteTextBox_ItemSelected;
				this.CustomAutoHideToolbar1.Controls.Add(AutoCompleteTextBox);

				this._AutoCompleteTextBox_Seperator = new FenvoVo.AutoHideToolbar.FlatAutoHideToolbarSeprator();
				this.CustomAutoHideToolbar1.Controls.Add(this._AutoCompleteTextBox_Seperator);

				// Advanced Options uses the caption-first argument order like Interval and Period.
				// Its ItemBeforePopUpShow handler runs before the long list below is shown.
				Toolbar_AdvanceOptions = CustomAutoHideToolbar1.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Advanced Options", 217), string.Empty, ObtaRia.Main.CurrentTheme.Chart_Toolbar_Live_AutoHide_AdvanceOptions);
				Toolbar_AdvanceOptions.ItemBeforePopUpShow += new EventHandler(this.ItemBeforePopUpShow);

				// The two extra-bars entries are not stored in fields; they only route clicks to
				// MBI_AddExtraSpace_Click and MBI_RemoveExtraSpace_Click.
				this.AddMenuSubItem(Toolbar_AdvanceOptions, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Add extra bars to the left", 202), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_ExtraSpaceLeft, null, new System.EventHandler(this.MBI_AddExtraSpace_Click));
				this.AddMenuSubItem(Toolbar_AdvanceOptions, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Remove extra bars added", 203), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_ExtraSpaceRight, null, new System.EventHandler(this.MBI_RemoveExtraSpace_Click));

				Toolbar_AdvanceOptions.AddSeparator();
				// The toggle entries from Move Chart down to Auto Year Breaks are each kept in a
				// field, so other members can reach them after the build.
				Toolbar_AdvanceOptions_MoveChart = this.AddMenuSubItem(Toolbar_AdvanceOptions, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Move chart to right", 218), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_MoveChart, null, new System.EventHandler(this.MBI_MoveChart_Click));

				Toolbar_AdvanceOptions_PriceLine = this.AddMenuSubItem(Toolbar_AdvanceOptions, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Price Line", 242), ObtaRia.Main.CurrentTheme.Chart_Toolbar_PriceLine_Toggle, null, new System.EventHandler(this.MBI_PriceLine_Click));

				Toolbar_AdvanceOptions_ExtendedSession = this.AddMenuSubItem(Toolbar_AdvanceOptions, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Extended Trading Hours", 326), ObtaRia.Main.CurrentTheme.Chart_ToolBar_ExtendedSession, null, new System.EventHandler(this.MBI_ExtendedSession_Click));

				Toolbar_AdvanceOptions_SessionBreaks = this.AddMenuSubItem(Toolbar_AdvanceOptions, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Auto Session Breaks", 276), ObtaRia.Main.CurrentTheme.Chart_Toolbar_Chart_Session_Breaks, null, new System.EventHandler(this.MBI_SessionBreaks_Click));

				Toolbar_AdvanceOptions_YearBreaks = this.AddMenuSubItem(Toolbar_AdvanceOptions, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Auto Year Breaks", 320), ObtaRia.Main.CurrentTheme.Chart_Toolbar_Chart_Yearly_Session_Breaks, null, new System.EventHandler(this.MBI_YearBreaks_Click));

				// The announcements entry is created in both branches with the same caption, icon
				// and handler. Only the parent differs: Toolbar_AdvanceOptions when StockNews is
				// authorized, null otherwise.
				if (Common.AuthorizationService.Instance.IsAuthorized(FeatureType.StockNews))
				{
					// When authorized, the entry goes straight under Advanced Options with no
					// separator before it.
					Toolbar_AdvanceOptions_ShowCompanyAnnouncement = this.AddMenuSubItem(Toolbar_AdvanceOptions, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Show Company Announcements", 265), ObtaRia.Main.CurrentTheme.Chart_Toolbar_News, null, new System.EventHandler(this.MBI_ShowCompanyAnnouncement_Click));
				}
				else
				{
					// The field is still assigned in this branch, but null is passed as the parent
					// instead of Toolbar_AdvanceOptions.
					Toolbar_AdvanceOptions_ShowCompanyAnnouncement = this.AddMenuSubItem(null, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Show Company Announcements", 265), ObtaRia.Main.CurrentTheme.Chart_Toolbar_News, null, new System.EventHandler(this.MBI_ShowCompanyAnnouncement_Click));
				}

				// The TickerTrade check also decides the separator: it is added only in the
				// authorized branch, so the market-depth group gets a divider only when it has
				// Advanced Options as its parent.
				if (Common.AuthorizationService.Instance.IsAuthorized(FeatureType.TickerTrade))
				{
					Toolbar_AdvanceOptions.AddSeparator();
					Toolbar_AdvanceOptions_ShowHideMarketDepth = this.AddMenuSubItem(Toolbar_AdvanceOptions, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Show/Hide Market Depth", 290), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_ShowHideMarketDepth, null, new System.EventHandler(this.MBI_ShowHideMarketDepth_Click));
				}
				else
				{
					// As with announcements, the market-depth field is assigned from a call that
					// passes null as the parent.
					Toolbar_AdvanceOptions_ShowHideMarketDepth = this.AddMenuSubItem(null, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Show/Hide Market Depth", 290), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_ShowHideMarketDepth, null, new System.EventHandler(this.MBI_ShowHideMarketDepth_Click));
				}

				// Trading Settings gets a null click handler and acts only as a sub-menu parent.
				// Its DropDownOpening subscription, made before any children are added, runs each
				// time the sub-menu opens.
				Toolbar_AdvanceOptions_TradingSettings = this.AddMenuSubItem(Toolbar_AdvanceOptions, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Trading Settings...", 295), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_Trading_ChartProperties, null, null);
				Toolbar_AdvanceOptions_TradingSettings.DropDownOpening += this.ToolbarTradingSettings_DropDownOpening;
				// The four show/hide trading entries are built with AddContextMenuSubItem under
				// Trading Settings and kept in fields, one handler each for positions, orders,
				// transactions and smart orders.
				Toolbar_AdvanceOptions_ShowHidePositions = this.AddContextMenuSubItem(Toolbar_AdvanceOptions_TradingSettings, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Show/Hide Positions", 297), null, null, new System.EventHandler(this.MBI_ShowHideTradingPositions_Click));
				Toolbar_AdvanceOptions_ShowHideOrders = this.AddContextMenuSubItem(Toolbar_AdvanceOptions_TradingSettings, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Show/Hide Orders", 298), null, null, new System.EventHandler(this.MBI_ShowHideTradingOrders_Click));
				Toolbar_AdvanceOptions_ShowHideTransactions = this.AddContextMenuSubItem(Toolbar_AdvanceOptions_TradingSettings, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Show/Hide Transactions", 299), null, null, new System.EventHandler(this.MBI_ShowHideTradingTransactions_Click));
				Toolbar_AdvanceOptions_ShowHideSmartOrders = this.AddContextMenuSubItem(Toolbar_AdvanceOptions_TradingSettings, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Show/Hide Smart Orders", 307), null, null, new System.EventHandler(this.MBI_ShowHideSmartOrders_Click));



				// The third authorization check follows the same pattern: the VolumeOverlay result
				// selects Toolbar_AdvanceOptions or null as the parent of the overlay-volume
				// entry.
				if (Common.AuthorizationService.Instance.IsAuthorized(FeatureType.VolumeOverlay))
				{
					Toolbar_AdvanceOptions_OverlayVolume = this.AddMenuSubItem(Toolbar_AdvanceOptions, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Overlay volume", 8), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_OverlayVolume, null, new System.EventHandler(this.MBI_Volume_Click));
				}
				else
				{
					Toolbar_AdvanceOptions_OverlayVolume = this.AddMenuSubItem(null, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Overlay volume", 8), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_OverlayVolume, null, new System.EventHandler(this.MBI_Volume_Click));
				}

				// This separator, and the ones after it, are added whatever the authorization
				// results, so the view-tool group below always starts after a divider.
				Toolbar_AdvanceOptions.AddSeparator();

				// Object Tree is not stored, while Chart Values and Data Box are kept in
				// Toolbar_ValuesScreen and Toolbar_DataBoxScreen.
				this.AddMenuSubItem(Toolbar_AdvanceOptions, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Object Tree", 243), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_ObjectTree, null, new System.EventHandler(this.MBI_ObjectTreeClick));
				Toolbar_ValuesScreen = this.AddMenuSubItem(Toolbar_AdvanceOptions, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Chart Values", 11), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_ChartValues, null, new System.EventHandler(this.MBI_ChartValues_Click));
				Toolbar_DataBoxScreen = this.AddMenuSubItem(Toolbar_AdvanceOptions, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Data Box", 9), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_DataBox, null, new System.EventHandler(this.MBI_DataBox_Click));

				// Refresh Chart sits between two separators, apart from the view tools above and
				// the export entries below.
				Toolbar_AdvanceOptions.AddSeparator();
				this.AddMenuSubItem(Toolbar_AdvanceOptions, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Refresh Chart", 10), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_RefreshChart, null, new System.EventHandler(this.MBI_RefreshChart_Click));
				Toolbar_AdvanceOptions.AddSeparator();
				// Save As Image and Print are plain click entries and are not stored in fields.
				this.AddMenuSubItem(Toolbar_AdvanceOptions, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Save As Image", 188), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_SaveAsImage, null, new System.EventHandler(this.MBI_SaveChartAsPicture_Click));
				this.AddMenuSubItem(Toolbar_AdvanceOptions, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Print", 221), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_Print, null, new System.EventHandler(this.MBI_PrintChart_Click));

				// Replay Bars is kept in Toolbar_AdvanceOptions_ReplayBars and sits directly after
				// Print with no separator.
				Toolbar_AdvanceOptions_ReplayBars = this.AddMenuSubItem(Toolbar_AdvanceOptions, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Replay Bars", 329), ObtaRia.Main.CurrentTheme.Chart_ReplayBars_ReplayIcon, null, new System.EventHandler(this.MBI_ReplayBars_Click));
				Toolbar_AdvanceOptions.AddSeparator();
				// Compare with... is given a click handler and also gets sub-items. Its
				// DropDownOpening subscription is made before the entries below exist, so it only
				// fires once they can be shown.
				Toolbar_AdvanceOptions_CompareWith = this.AddMenuSubItem(Toolbar_AdvanceOptions, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Compare with...", 225), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_CompareWith, null, new System.EventHandler(this.MBI_Period_Click));
				Toolbar_AdvanceOptions_CompareWith.DropDownOpening += this.MBI_AdvanceOptions_CompareWith_DropDownOpening;
				// Each comparison entry gets a FeatureType after it is created.
				Toolbar_AdvanceOptions_CompareWith_GeneralIndex = this.AddContextMenuSubItem(Toolbar_AdvanceOptions_CompareWith, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("General Index", 226), null, null, new System.EventHandler(this.MBI_CompareWithGeneralIndex_Click));
				// Every comparison entry is tagged right after AddContextMenuSubItem returns, so
				// its FeatureType is set before the drop-down can first open.
				Toolbar_AdvanceOptions_CompareWith_GeneralIndex.FeatureType = FeatureType.OverlayGeneralIndex;
				Toolbar_AdvanceOptions_CompareWith_SectorIndex = this.AddContextMenuSubItem(Toolbar_AdvanceOptions_CompareWith, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Sector Index", 227), null, null, new System.EventHandler(this.MBI_CompareWithSectorIndex_Click));
				Toolbar_AdvanceOptions_CompareWith_SectorIndex.FeatureType = FeatureType.OverlaySectorIndex;
				// The separator splits the two index overlays from "Other ...", which overlays
				// another company.
				Toolbar_AdvanceOptions_CompareWith.AddSeparator();
				Toolbar_AdvanceOptions_CompareWith_CompanyIndex = this.AddContextMenuSubItem(Toolbar_AdvanceOptions_CompareWith, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Other ...", 239), null, null, new System.EventHandler(this.MBI_CompareWithCompanyIndex_Click));
				Toolbar_AdvanceOptions_CompareWith_CompanyIndex.FeatureType = FeatureType.OverlayAnotherCompany;
			}
			catch (Exception ex)
			{
				// Any exception stops the build at that point and is only logged. Items added
				// before the failure stay on the strip, and the Toolbar_* fields after it keep
				// their earlier values.
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}
	}
}
