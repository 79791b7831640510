/*
 * Builds and fills the application-settings panel where the user picks the default chart interval,
 * default period, whether share amounts feed volume values, and the rounding digit count. The
 * constructor runs a fixed sequence: it creates and positions the child controls, builds a master
 * table of period items, fills the interval list, loads the current values, and mirrors the layout
 * for Arabic. Whenever the interval selection changes, a handler rebuilds the period list from the
 * master table, keeping only the periods allowed for that interval kind. The current values come
 * mostly from static clsChartGlobaleProperties members, and the digit count comes from the
 * settings object passed to the constructor.
 */
namespace TickerChartLive.Views.Controls.ApplicationSettings
{
	using Common;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;
	using FenvoVo.CustomControls;
	using FenvoVo.CustomControls.ComboBox;
	using CustomComboBoxItem = FenvoVo.ComboDropDown.CustomComboBoxItem;
	using TickerChartDocking.Docking;
	using TickerChartLive;
	using TickerChartLive_Properties;
	using TickerChartLive.Services.ChartIntervals;
	using TickerChartLive.Services.TextTranslation;

	/// <summary>
	/// Lays out its children at fixed pixel positions inside a 425 by 400 area, and keeps the
	/// period choices tied to the chosen interval.
	/// </summary>
	public class ApplicationChartDefaultValuesPropertiesControl : UserControl
	{
		/// <summary>
		/// Settings object passed to the constructor; in this class it is only read, for
		/// NumberOfDigitsInChart when the numeric box is loaded.
		/// </summary>
		private TickerChartLive_Properties.clsApplicationProperties_ChartGlobaleSettings chartGlobalSettings;
		internal FenvoVo.CustomControls.CustomLabel lblBasicDefaultChartValues;
		/// <summary>
		/// Help button placed beside the interval combo; it is built with a tutorial id and needs
		/// no handling here.
		/// </summary>
		internal FenvoVo.CustomControls.CustomHelpButton ucDefaultChartPeriodControl;
		internal FenvoVo.CustomControls.CustomLabel lblIntervalValues;
		/// <summary>
		/// Each item's Tag is an IntervalInfo, which SetControlsProperties and the selection
		/// handler cast back to read the interval kind and repeat count.
		/// </summary>
		internal FenvoVo.CustomControls.ComboBox.CustomComboBox cmboDefaultInterval;
		internal FenvoVo.CustomControls.CustomLabel lblDefaultPeriod;
		/// <summary>
		/// Its items are cleared and rebuilt by CmboDefaultInterval_SelectedIndexChanged each time
		/// the interval changes, so its contents always depend on the current interval choice.
		/// </summary>
		internal FenvoVo.CustomControls.ComboBox.CustomComboBox cmboDefaultPeriod;
		internal FenvoVo.CustomControls.CustomHorizentalSeparator separator;
		/// <summary>
		/// Loaded from clsChartGlobaleProperties.UseValueOfSharesInCalculatingVolume in
		/// SetControlsProperties.
		/// </summary>
		internal FenvoVo.CustomControls.CustomCheckBox ckboxUseValueOfSharesInCalculatingVolume;
		internal FenvoVo.CustomControls.CustomLabel lblMaxDecimal;
		internal FenvoVo.CustomControls.CustomLabel lblRoundValue;
		/// <summary>
		/// Limited to 0 through 5 in InitDesigner, and loaded from the settings object's
		/// NumberOfDigitsInChart.
		/// </summary>
		internal FenvoVo.CustomControls.CustomNumericUpDown nudRoundValue;
		internal FenvoVo.CustomControls.CustomHelpButton TCImg_RoundValue;
		/// <summary>
		/// Master table of every period item keyed by its EnumPeriods value. The handler adds these
		/// same instances on each refill, so an item selected before a refill can still be found by
		/// Contains afterwards.
		/// </summary>
		private Dictionary<TickerChartLive_Properties.EnumPeriods, FenvoVo.ComboDropDown.CustomComboBoxItem> allChartDefaultPeriodsItems;
		/// <summary>
		/// Never assigned in this class, so it stays null and Dispose skips it.
		/// </summary>
		private Container components;

		public ApplicationChartDefaultValuesPropertiesControl(TickerChartLive_Properties.clsApplicationProperties_ChartGlobaleSettings chartGlobalProperties)
		{
			// These three styles together make the control paint itself into an off-screen buffer
			// during WM_PAINT, which reduces flicker when it is redrawn.
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			// InitializeComponent sets the 425-pixel width that UpdateLayout later uses when
			// mirroring positions.
			InitializeComponent();
			InitDesigner();
			this.chartGlobalSettings = chartGlobalProperties;
			// Must run before FillIntervals. The interval combo's handler, wired in InitDesigner,
			// indexes this dictionary whenever the selection change is raised, and FillIntervals
			// sets SelectedIndex.
			InitAllChartDefaultPeriodsItems();
			FillIntervals();
			SetControlsText();
			// Runs after FillIntervals so there are interval items to match. It selects the
			// interval before it searches the period list, so the period search only sees the
			// periods that the handler allowed for that interval.
			SetControlsProperties();
			// Runs last, so the texts have already been set and the auto-sized labels already have
			// their final widths when their mirrored positions are computed.
			UpdateLayout();
		}

		/// <summary>
		/// Creates every child control, sets its fixed position and size, wires the interval
		/// handler, and adds all twelve children to Controls. UpdateLayout later walks this
		/// collection.
		/// </summary>
		private void InitDesigner()
		{
			this.ucDefaultChartPeriodControl = new CustomHelpButton(VideoTutorialID.ApplicationSettings_DefaultChartValues_DefaultIntervalAndPeriods);
			this.lblBasicDefaultChartValues = new CustomLabel();
			this.lblIntervalValues = new CustomLabel();
			this.cmboDefaultInterval = new CustomComboBox(null);
			this.lblDefaultPeriod = new CustomLabel();
			this.cmboDefaultPeriod = new CustomComboBox(null);
			this.separator = new CustomHorizentalSeparator();
			this.lblRoundValue = new CustomLabel();
			this.nudRoundValue = new CustomNumericUpDown();
			this.lblMaxDecimal = new CustomLabel();
			this.TCImg_RoundValue = new CustomHelpButton(VideoTutorialID.ApplicationSettings_DefaultChartValues_CalcCountedValues);
			this.ckboxUseValueOfSharesInCalculatingVolume = new CustomCheckBox();
			// Layout is suspended while the children are configured and added, and is resumed at
			// the end of the method.
			this.SuspendLayout();
			//
			//lblBasicDefaultChartValues
			//
			this.lblBasicDefaultChartValues.BackColor = System.Drawing.Color.Transparent;
			this.lblBasicDefaultChartValues.Location = new System.Drawing.Point(19, 5);
			this.lblBasicDefaultChartValues.Size = new System.Drawing.Size(250, 18);
			this.lblBasicDefaultChartValues.NonResizableFont = true;
			//
			//lblIntervalValues
			//
			this.lblIntervalValues.BackColor = System.Drawing.Color.Transparent;
			this.lblIntervalValues.Location = new System.Drawing.Point(29, 34);
			this.lblIntervalValues.Size = new System.Drawing.Size(78, 18);
			this.lblIntervalValues.NonResizableFont = true;
			//
			//cmboDefaultInterval
			//
			this.cmboDefaultInterval.BackColor = System.Drawing.Color.Transparent;
			this.cmboDefaultInterval.Location = new System.Drawing.Point(107, 32);
			this.cmboDefaultInterval.Size = new System.Drawing.Size(136, 23);
			this.cmboDefaultInterval.NonResizableFont = true;
			// This handler is the only place the period combo gets items, so it must be attached
			// before FillIntervals changes the interval selection.
			this.cmboDefaultInterval.ComboBox_SelectedIndexChanged += new FenvoVo.CustomControls.ComboBox.CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(CmboDefaultInterval_SelectedIndexChanged);
			//
			//ucDefaultChartPeriodControl
			//
			this.ucDefaultChartPeriodControl.BackColor = System.Drawing.Color.Transparent;
			this.ucDefaultChartPeriodControl.AutoSize = true;
			this.ucDefaultChartPeriodControl.Location = new System.Drawing.Point(250, 35);
			//
			//lblDefaultPeriod
			//
			this.lblDefaultPeriod.BackColor = System.Drawing.Color.Transparent;
			this.lblDefaultPeriod.Location = new System.Drawing.Point(29, 64);
			this.lblDefaultPeriod.Size = new System.Drawing.Size(78, 18);
			this.lblDefaultPeriod.NonResizableFont = true;
			//
			//cmboDefaultPeriod
			//
			this.cmboDefaultPeriod.BackColor = System.Drawing.Color.Transparent;
			this.cmboDefaultPeriod.Location = new System.Drawing.Point(107, 62);
			this.cmboDefaultPeriod.Size = new System.Drawing.Size(136, 23);
			this.cmboDefaultPeriod.NonResizableFont = true;
			//
			//separator
			//
			this.separator.Location = new System.Drawing.Point(19, 96);
			this.separator.Size = new System.Drawing.Size(540, 2);
			//
			//ckboxUseValueOfSharesInCalculatingVolume
			//
			this.ckboxUseValueOfSharesInCalculatingVolume.BackColor = System.Drawing.Color.Transparent;
			this.ckboxUseValueOfSharesInCalculatingVolume.Location = new System.Drawing.Point(22, 122);
			this.ckboxUseValueOfSharesInCalculatingVolume.Size = new System.Drawing.Size(350, 22);
			this.ckboxUseValueOfSharesInCalculatingVolume.UseVisualStyleBackColor = false;
			this.ckboxUseValueOfSharesInCalculatingVolume.NonResizableFont = true;
			//
			//lblRoundValue
			//
			this.lblRoundValue.AutoSize = true;
			this.lblRoundValue.BackColor = System.Drawing.Color.Transparent;
			this.lblRoundValue.Location = new System.Drawing.Point(19, 160);
			this.lblRoundValue.Size = new System.Drawing.Size(96, 18);
			this.lblRoundValue.NonResizableFont = true;
			//
			//nudRoundValue
			//
			this.nudRoundValue.BackColor = System.Drawing.Color.Transparent;
			this.nudRoundValue.Location = new System.Drawing.Point(75, 157);
			// Range 0 through 5 with a starting value of 4. SetControlsProperties overwrites the
			// starting value with the stored digit count.
			this.nudRoundValue.MaxValue = new decimal(5);
			this.nudRoundValue.MinValue = new decimal(0);
			this.nudRoundValue.NumValue = new decimal(4);
			this.nudRoundValue.Size = new System.Drawing.Size(60, 23);
			//
			//lblMaxDecimal
			//
			this.lblMaxDecimal.AutoSize = true;
			this.lblMaxDecimal.BackColor = System.Drawing.Color.Transparent;
			this.lblMaxDecimal.Location = new System.Drawing.Point(140, 160);
			this.lblMaxDecimal.Size = new System.Drawing.Size(96, 18);
			this.lblMaxDecimal.NonResizableFont = true;
			//
			//TCImg_RoundValue
			//
			this.TCImg_RoundValue.BackColor = System.Drawing.Color.Transparent;
			this.TCImg_RoundValue.AutoSize = true;
			this.TCImg_RoundValue.Location = new System.Drawing.Point(316, 161);
			//
			//ApplicationChartControl
			//
			this.Controls.Add(this.ucDefaultChartPeriodControl);
			this.Controls.Add(this.lblBasicDefaultChartValues);
			this.Controls.Add(this.lblIntervalValues);
			this.Controls.Add(this.cmboDefaultInterval);
			this.Controls.Add(this.lblDefaultPeriod);
			this.Controls.Add(this.cmboDefaultPeriod);
			this.Controls.Add(this.separator);
			this.Controls.Add(this.lblMaxDecimal);
			this.Controls.Add(this.lblRoundValue);
			this.Controls.Add(this.nudRoundValue);
			this.Controls.Add(this.TCImg_RoundValue);
			this.Controls.Add(this.ckboxUseValueOfSharesInCalculatingVolume);
			// ResumeLayout(false) skips the immediate layout pass, and the explicit PerformLayout
			// call that follows runs it once with all children in place.
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Fills the master period table with sixteen entries. Each entry's Tag is the same
		/// EnumPeriods value as its key, and SetControlsProperties compares that Tag with the
		/// stored default period. Dictionary.Add throws on a repeated key, so this method must run
		/// only once.
		/// </summary>
		private void InitAllChartDefaultPeriodsItems()
		{
			this.allChartDefaultPeriodsItems = new Dictionary<TickerChartLive_Properties.EnumPeriods, FenvoVo.ComboDropDown.CustomComboBoxItem>();
			// Display text comes from TcTextTranslation.ArabizingFormText, called with the English
			// text and a numeric argument; the Tag keeps the enum value for later matching.
			this.allChartDefaultPeriodsItems.Add(TickerChartLive_Properties.EnumPeriods.Days_1, new FenvoVo.ComboDropDown.CustomComboBoxItem(TcTextTranslation.ArabizingFormText("1 Day",104), TickerChartLive_Properties.EnumPeriods.Days_1));
			this.allChartDefaultPeriodsItems.Add(TickerChartLive_Properties.EnumPeriods.Days_2, new FenvoVo.ComboDropDown.CustomComboBoxItem(TcTextTranslation.ArabizingFormText("2 Days",105), TickerChartLive_Properties.EnumPeriods.Days_2));
			this.allChartDefaultPeriodsItems.Add(TickerChartLive_Properties.EnumPeriods.Weeks_1, new FenvoVo.ComboDropDown.CustomComboBoxItem(TcTextTranslation.ArabizingFormText("1 Week",106), TickerChartLive_Properties.EnumPeriods.Weeks_1));
			this.allChartDefaultPeriodsItems.Add(TickerChartLive_Properties.EnumPeriods.Weeks_2, new FenvoVo.ComboDropDown.CustomComboBoxItem(TcTextTranslation.ArabizingFormText("2 Weeks",107), TickerChartLive_Properties.EnumPeriods.Weeks_2));
			this.allChartDefaultPeriodsItems.Add(TickerChartLive_Properties.EnumPeriods.Months_1, new FenvoVo.ComboDropDown.CustomComboBoxItem(TcTextTranslation.ArabizingFormText("1 Month",108), TickerChartLive_Properties.EnumPeriods.Months_1));
			this.allChartDefaultPeriodsItems.Add(TickerChartLive_Properties.EnumPeriods.Months_3, new FenvoVo.ComboDropDown.CustomComboBoxItem(TcTextTranslation.ArabizingFormText("3 Months",109), TickerChartLive_Properties.EnumPeriods.Months_3));
			this.allChartDefaultPeriodsItems.Add(TickerChartLive_Properties.EnumPeriods.Months_6, new FenvoVo.ComboDropDown.CustomComboBoxItem(TcTextTranslation.ArabizingFormText("6 Months",110), TickerChartLive_Properties.EnumPeriods.Months_6));
			this.allChartDefaultPeriodsItems.Add(TickerChartLive_Properties.EnumPeriods.Months_9, new FenvoVo.ComboDropDown.CustomComboBoxItem(TcTextTranslation.ArabizingFormText("9 Months",111), TickerChartLive_Properties.EnumPeriods.Months_9));
			this.allChartDefaultPeriodsItems.Add(TickerChartLive_Properties.EnumPeriods.Years_1, new FenvoVo.ComboDropDown.CustomComboBoxItem(TcTextTranslation.ArabizingFormText("1 Year",112), TickerChartLive_Properties.EnumPeriods.Years_1));
			this.allChartDefaultPeriodsItems.Add(TickerChartLive_Properties.EnumPeriods.Years_2, new FenvoVo.ComboDropDown.CustomComboBoxItem(TcTextTranslation.ArabizingFormText("2 Years",114), TickerChartLive_Properties.EnumPeriods.Years_2));
			this.allChartDefaultPeriodsItems.Add(TickerChartLive_Properties.EnumPeriods.Years_5, new FenvoVo.ComboDropDown.CustomComboBoxItem(TcTextTranslation.ArabizingFormText("2 Years",113), TickerChartLive_Properties.EnumPeriods.Years_5));
			this.allChartDefaultPeriodsItems.Add(TickerChartLive_Properties.EnumPeriods.Years_10, new FenvoVo.ComboDropDown.CustomComboBoxItem(TcTextTranslation.ArabizingFormText("10 Years",115), TickerChartLive_Properties.EnumPeriods.Years_10));
			this.allChartDefaultPeriodsItems.Add(TickerChartLive_Properties.EnumPeriods.Years_20, new FenvoVo.ComboDropDown.CustomComboBoxItem(TcTextTranslation.ArabizingFormText("20 Years",116), TickerChartLive_Properties.EnumPeriods.Years_20));
			this.allChartDefaultPeriodsItems.Add(TickerChartLive_Properties.EnumPeriods.All, new FenvoVo.ComboDropDown.CustomComboBoxItem(TcTextTranslation.ArabizingFormText("All",117), TickerChartLive_Properties.EnumPeriods.All));
			this.allChartDefaultPeriodsItems.Add(TickerChartLive_Properties.EnumPeriods.TheCurrent_Week, new FenvoVo.ComboDropDown.CustomComboBoxItem(TcTextTranslation.ArabizingFormText("Current Week",213), TickerChartLive_Properties.EnumPeriods.TheCurrent_Week));
			this.allChartDefaultPeriodsItems.Add(TickerChartLive_Properties.EnumPeriods.Max, new FenvoVo.ComboDropDown.CustomComboBoxItem(TcTextTranslation.ArabizingFormText("All",118), TickerChartLive_Properties.EnumPeriods.Max));
		}

		/// <summary>
		/// Assigns the translated captions. It runs before UpdateLayout because the auto-sized
		/// labels take their widths from their text.
		/// </summary>
		private void SetControlsText()
		{
			this.lblIntervalValues.Text = TcTextTranslation.ArabizingFormText("Interval:",80);
			this.lblDefaultPeriod.Text = TcTextTranslation.ArabizingFormText("Period:",81);
			this.lblBasicDefaultChartValues.Text = TcTextTranslation.ArabizingFormText("Default Chart Values",114);
			this.ckboxUseValueOfSharesInCalculatingVolume.Text = TcTextTranslation.ArabizingFormText("Use shares amount to volume values ",84);
			this.lblMaxDecimal.Text = TcTextTranslation.ArabizingFormText("Number Of Digits In Chart",92);
			this.lblRoundValue.Text = TcTextTranslation.ArabizingFormText("Round ",93);
		}

		/// <summary>
		/// Adds fourteen interval items in a fixed order, each tagged with an IntervalInfo of kind,
		/// repeat count and false. Selecting index 0 gives a starting choice before the stored
		/// default is applied.
		/// </summary>
		private void FillIntervals()
		{
			this.cmboDefaultInterval.Items.Add(new CustomComboBoxItem(TcTextTranslation.ArabizingFormText("Second(s)",95), new TickerChartLive.Services.ChartIntervals.IntervalInfo(TickerChartLive_Properties.EnumIntervals.Seconds, 1, false)));
			this.cmboDefaultInterval.Items.Add(new CustomComboBoxItem(TcTextTranslation.ArabizingFormText("Five (5)  Seconds",96), new TickerChartLive.Services.ChartIntervals.IntervalInfo(TickerChartLive_Properties.EnumIntervals.Seconds, 5, false)));
			this.cmboDefaultInterval.Items.Add(new CustomComboBoxItem(TcTextTranslation.ArabizingFormText("Ten (10)  Seconds",97), new TickerChartLive.Services.ChartIntervals.IntervalInfo(TickerChartLive_Properties.EnumIntervals.Seconds, 10, false)));
			this.cmboDefaultInterval.Items.Add(new CustomComboBoxItem(TcTextTranslation.ArabizingFormText("Fifteen (15)  Seconds",98), new TickerChartLive.Services.ChartIntervals.IntervalInfo(TickerChartLive_Properties.EnumIntervals.Seconds, 15, false)));
			this.cmboDefaultInterval.Items.Add(new CustomComboBoxItem(TcTextTranslation.ArabizingFormText("20 Seconds",212), new TickerChartLive.Services.ChartIntervals.IntervalInfo(TickerChartLive_Properties.EnumIntervals.Seconds, 20, false)));
			this.cmboDefaultInterval.Items.Add(new CustomComboBoxItem(TcTextTranslation.ArabizingFormText("Thirty (30)  Seconds",99), new TickerChartLive.Services.ChartIntervals.IntervalInfo(TickerChartLive_Properties.EnumIntervals.Seconds, 30, false)));
			this.cmboDefaultInterval.Items.Add(new CustomComboBoxItem(TcTextTranslation.ArabizingFormText("45 Second(s)",214), new TickerChartLive.Services.ChartIntervals.IntervalInfo(TickerChartLive_Properties.EnumIntervals.Seconds, 45, false)));
			// Both "1 Minute" entries exist: this one is Seconds with a repeat of 60, and a later
			// one is Minute with a repeat of 1. They are told apart only by the kind. As 60 % 15
			// is 0, this one gets the twelve-period list, while the Minute entry gets all sixteen.
			this.cmboDefaultInterval.Items.Add(new CustomComboBoxItem(TcTextTranslation.ArabizingFormText("1 Minute",100), new TickerChartLive.Services.ChartIntervals.IntervalInfo(TickerChartLive_Properties.EnumIntervals.Seconds, 60, false)));
			// 240 seconds is divisible by 15, so this entry also gets the longer seconds period
			// list.
			this.cmboDefaultInterval.Items.Add(new CustomComboBoxItem(TcTextTranslation.ArabizingFormText("4 Minutes",318), new TickerChartLive.Services.ChartIntervals.IntervalInfo(TickerChartLive_Properties.EnumIntervals.Seconds, 240, false)));
			this.cmboDefaultInterval.Items.Add(new CustomComboBoxItem(TcTextTranslation.ArabizingFormText("1 Minute",101), new TickerChartLive.Services.ChartIntervals.IntervalInfo(TickerChartLive_Properties.EnumIntervals.Minute, 1, false)));
			this.cmboDefaultInterval.Items.Add(new CustomComboBoxItem(TcTextTranslation.ArabizingFormText("1 Hour",102), new TickerChartLive.Services.ChartIntervals.IntervalInfo(TickerChartLive_Properties.EnumIntervals.Hour, 1, false)));
			this.cmboDefaultInterval.Items.Add(new CustomComboBoxItem(TcTextTranslation.ArabizingFormText("1 Day",103), new TickerChartLive.Services.ChartIntervals.IntervalInfo(TickerChartLive_Properties.EnumIntervals.Day, 1, false)));
			this.cmboDefaultInterval.Items.Add(new CustomComboBoxItem(TcTextTranslation.ArabizingFormText("1 Week",175), new TickerChartLive.Services.ChartIntervals.IntervalInfo(TickerChartLive_Properties.EnumIntervals.Week, 1, false)));
			this.cmboDefaultInterval.Items.Add(new CustomComboBoxItem(TcTextTranslation.ArabizingFormText("1 Month",215), new TickerChartLive.Services.ChartIntervals.IntervalInfo(TickerChartLive_Properties.EnumIntervals.Month, 1, false)));
			// Setting this index also fills the period combo when the combo raises its selection
			// event, because the handler is already attached.
			this.cmboDefaultInterval.SelectedIndex = 0;
		}

		/// <summary>
		/// Loads the stored defaults into the four inputs. It matches the interval first, then the
		/// period within the list the handler built for that interval, then sets the checkbox and
		/// the digit count.
		/// </summary>
		private void SetControlsProperties()
		{
			int intervalIndex = 0;
			// Walks the items with an explicit enumerator and disposes it in finally, which has
			// the same effect as a foreach loop.
			IEnumerator enumerator = this.cmboDefaultInterval.Items.GetEnumerator();

			try
			{
				TickerChartLive.Services.ChartIntervals.IntervalInfo current2;
				// The loop does not stop at a match, so if two items matched, the last one would
				// stay selected. If none matches, the selection stays at index 0 from
				// FillIntervals.
				while (enumerator.MoveNext())
				{
					FenvoVo.ComboDropDown.CustomComboBoxItem current = (FenvoVo.ComboDropDown.CustomComboBoxItem)enumerator.Current;
					current2 = (TickerChartLive.Services.ChartIntervals.IntervalInfo)current.Tag;
					// Both the kind and the repeat count must match. For example, a stored kind of
					// Minute with a repeat of 1 selects the second "1 Minute" entry, not the
					// Seconds-60 one.
					if (current2.Interval == TickerChartLive_Properties.clsChartGlobaleProperties.DefaultInterval && current2.IntervalRepeat == TickerChartLive_Properties.clsChartGlobaleProperties.IntervalRepeat)
					{
						// Changing the index here lets the handler rebuild the period combo, so
						// the period loop below searches the list for the stored interval.
						this.cmboDefaultInterval.SelectedIndex = intervalIndex;
					}
					intervalIndex++;
				}
			}
			finally
			{
				if (enumerator is IDisposable)
				{
					((IDisposable)enumerator).Dispose();
				}
			}

			// Only the periods allowed for the selected interval are searched. If the stored
			// period is not among them, the period selection is left as the handler set it.
			int periodIndex = 0;
			enumerator = this.cmboDefaultPeriod.Items.GetEnumerator();

			try
			{
				TickerChartLive_Properties.EnumPeriods current2;
				while (enumerator.MoveNext())
				{
					FenvoVo.ComboDropDown.CustomComboBoxItem current = (FenvoVo.ComboDropDown.CustomComboBoxItem)enumerator.Current;
					current2 = (TickerChartLive_Properties.EnumPeriods)current.Tag;
					// The Tag is the EnumPeriods value stored with each item in
					// InitAllChartDefaultPeriodsItems.
					if (current2 == TickerChartLive_Properties.clsChartGlobaleProperties.DefaultPeriod)
					{
						this.cmboDefaultPeriod.SelectedIndex = periodIndex;
					}
					periodIndex++;
				}
			}
			finally
			{
				if (enumerator is IDisposable)
				{
					((IDisposable)enumerator).Dispose();
				}
			}

			// This and the two matches above read static clsChartGlobaleProperties members, not
			// the chartGlobalSettings instance.
			this.ckboxUseValueOfSharesInCalculatingVolume.Checked = TickerChartLive_Properties.clsChartGlobaleProperties.UseValueOfSharesInCalculatingVolume;
			// Converted to decimal to feed the numeric box. The box's range is 0 to 5.
			this.nudRoundValue.NumValue = this.chartGlobalSettings.NumberOfDigitsInChart;
		}

		/// <summary>
		/// Does nothing unless GlobalFlags.IsArabic is set. In that case it mirrors every child
		/// horizontally and switches it to right-to-left. It runs once, at construction, so later
		/// resizes are not re-mirrored.
		/// </summary>
		private void UpdateLayout()
		{
			if (!GlobalFlags.IsArabic)
			{
				return;
			}
			IEnumerator enumerator = this.Controls.GetEnumerator();

			try
			{
				while (enumerator.MoveNext())
				{
					Control current = (Control)enumerator.Current;
					// The new X is the control width minus the child width minus the old X. For
					// example, with the 425-pixel width, the interval combo at X 107 and 136 wide
					// moves to 425 - 136 - 107 = 182.
					current.Location = new Point(this.Width - current.Width - current.Location.X, current.Location.Y);
					current.RightToLeft = RightToLeft.Yes;
				}
			}
			finally
			{
				if (enumerator is IDisposable)
				{
					((IDisposable)enumerator).Dispose();
				}
			}
		}

		/// <summary>
		/// Rebuilds the period list for the newly selected interval kind, using items from the
		/// master table. It assumes an interval item is selected, because it casts SelectedItem and
		/// its Tag directly.
		/// </summary>
		private void CmboDefaultInterval_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The old list is removed first, so only the periods for the new interval remain.
			this.cmboDefaultPeriod.Items.Clear();
			TickerChartLive.Services.ChartIntervals.IntervalInfo intervalInfo = (TickerChartLive.Services.ChartIntervals.IntervalInfo)((FenvoVo.ComboDropDown.CustomComboBoxItem)this.cmboDefaultInterval.SelectedItem).Tag;
			TickerChartLive_Properties.EnumIntervals interval = intervalInfo.Interval;
			int intervalRepeat = intervalInfo.IntervalRepeat;
			switch (interval)
			{
				case TickerChartLive_Properties.EnumIntervals.Seconds:
					// Repeats divisible by 15 (15, 30, 45, 60 and 240) get twelve periods, from
					// Days_1 to Years_10. Repeats of 1, 5, 10 and 20 skip this branch and get the
					// eight periods from Days_1 to Months_9.
					if (intervalRepeat % 15 == 0)
					{
						this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Days_1]);
						this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Days_2]);
						this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Weeks_1]);
						this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Weeks_2]);
						this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Months_1]);
						this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Months_3]);
						this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Months_6]);
						this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Months_9]);
						this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Years_1]);
						this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Years_2]);
						this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Years_5]);
						this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Years_10]);
						break;
					}
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Days_1]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Days_2]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Weeks_1]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Weeks_2]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Months_1]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Months_3]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Months_6]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Months_9]);
					break;
				case TickerChartLive_Properties.EnumIntervals.Minute:
					// Minute intervals get all sixteen periods, in the dictionary's enumeration
					// order.
					foreach (KeyValuePair<TickerChartLive_Properties.EnumPeriods, FenvoVo.ComboDropDown.CustomComboBoxItem> current in this.allChartDefaultPeriodsItems)
					{
						this.cmboDefaultPeriod.Items.Add(current.Value);
					}
					break;
				// Hour intervals get the thirteen periods from Weeks_2 onward, so Days_1, Days_2
				// and Weeks_1 are excluded.
				case TickerChartLive_Properties.EnumIntervals.Hour:
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Weeks_2]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Months_1]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Months_3]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Months_6]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Months_9]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Years_1]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Years_2]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Years_5]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Years_10]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Years_20]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.All]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.TheCurrent_Week]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Max]);
					break;
				// Day intervals get the eleven periods from Months_3 onward.
				case TickerChartLive_Properties.EnumIntervals.Day:
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Months_3]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Months_6]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Months_9]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Years_1]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Years_2]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Years_5]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Years_10]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Years_20]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.All]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.TheCurrent_Week]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Max]);
					break;
				// Week intervals get the nine periods from Months_9 onward.
				case TickerChartLive_Properties.EnumIntervals.Week:
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Months_9]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Years_1]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Years_2]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Years_5]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Years_10]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Years_20]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.All]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.TheCurrent_Week]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Max]);
					break;
				// Month intervals get six periods, from Years_5 onward. An interval kind not
				// listed in this switch leaves the period combo empty.
				case TickerChartLive_Properties.EnumIntervals.Month:
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Years_5]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Years_10]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Years_20]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.All]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.TheCurrent_Week]);
					this.cmboDefaultPeriod.Items.Add(this.allChartDefaultPeriodsItems[TickerChartLive_Properties.EnumPeriods.Max]);
					break;
			}
			// The reset runs only when the combo still reports a selected item that is not in the
			// new list. Index 0 is then selected without raising events; on an empty list that
			// index would have no item.
			if (this.cmboDefaultPeriod.SelectedItem != null && !this.cmboDefaultPeriod.Items.Contains(this.cmboDefaultPeriod.SelectedItem))
			{
				this.cmboDefaultPeriod.SelectedIndexWithoutEvetns = 0;
			}
		}

		/// <summary>
		/// Standard control disposal: owned components are released only on an explicit dispose,
		/// then the base class releases the window and children.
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
		/// Of the two AutoScaleMode assignments, the later one, None, is in effect, so the fixed
		/// pixel positions set in InitDesigner are not rescaled by font. The 425 by 400 size set
		/// here is the width that UpdateLayout mirrors against.
		/// </summary>
		private void InitializeComponent()
		{
			//
			//ApplicationChartControl
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Size = new System.Drawing.Size(425, 400);
		}
	}

}
