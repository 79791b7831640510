/*
 * Shows a grid's columns in a list and lets the user set, per column, two alternating row
 * background and font colors, plus optionally a double-click screen and a conditional format. The
 * selected list item's Name is the key used for every store. UpdateCurColumnProperties loads that
 * column into the pickers, checkbox and combos, and each editor's handler writes its change back
 * for the same key. Colors are written into the caller's own colors object, which ColumnsSettings
 * returns. A constructor builds and lays out the controls, and SetProperties must then be called
 * to fill the column list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomGridControl;
using TickerChartLive.Services;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.MarketWatch;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive_Properties;
using ObtaRia;
using TextTranslation = TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.PropertiesControls
{

	/// <summary>
	/// A fixed-size panel: the column list sits on the left, and the title, checkbox, four color
	/// pickers, a four-row sample grid and the two combos sit on the right.
	/// </summary>
	public class EditColumnsColorControl : UserControl
	{

		#region Private fields

		/// <summary>
		/// Column descriptors looked up by Name with a linear scan; when several share a Name, the
		/// last match wins. Only entries with a non-empty Name and a non-zero Width appear in the
		/// list.
		/// </summary>
		internal AvailableColumnInfo[] visibleColumnsInfo;

		/// <summary>
		/// Holds per-column color overrides keyed by column Name. A column counts as custom-colored
		/// only while HasDefaults returns true for its key; otherwise the theme colors apply.
		/// </summary>
		internal clsMarketWatchColumnsColors marketWatchColumnsColors;
		/// <summary>
		/// A read-only alias that returns the same object reference as marketWatchColumnsColors.
		/// </summary>
		internal clsMarketWatchColumnsColors _columnsColors => marketWatchColumnsColors;

		/// <summary>
		/// Assigned only by the four-argument constructor. Every use is behind showDblClickScreen,
		/// so it is never touched when that flag is false.
		/// </summary>
		internal clsMarketWatchColumnDblClickScreen marketWatchColumnDblClickScreen;

		/// <summary>
		/// Created at declaration so it exists in both constructors; only the four-argument
		/// constructor loads it from the caller's string.
		/// </summary>
		internal cls_MarketWatch_ColumnsConditionalFormat marketWatchColumnsConditionalFormat = new cls_MarketWatch_ColumnsConditionalFormat();

		/// <summary>
		/// Fixed by the constructor. It controls whether the conditional format combo is visible,
		/// filled and allowed to write.
		/// </summary>
		private bool showConditionalFormat;

		/// <summary>
		/// Fixed by the constructor. It controls whether the double-click combo, its separator,
		/// label and help button are shown, and whether the combo's handler writes.
		/// </summary>
		private bool showDblClickScreen;

		#endregion

		#region Components

		internal CustomLabel lblAvailableColumns;

		internal CustomListBox lstAvailableColumns;

		internal CustomLabel lblTitle;

		internal CustomCheckBox chkTakenFromGridSettings;

		internal CustomLabel lblFirstRowBackColor;

		internal CustomLabel lblFirstRowFontColor;

		internal CustomLabel lblSecondRowBackColor;

		internal CustomLabel lblSecondRowFontColor;

		internal CustomColorPicker clrSecondRowBackColor;

		internal CustomColorPicker clrFirstRowFontColor;

		internal CustomColorPicker clrFirstRowBackColor;

		internal CustomColorPicker clrSecondRowFontColor;

		internal CustomVerticalSeparator CustomVerticalSeparator1;

		internal CustomHorizentalSeparator CustomHorizentalSeparator2;

		internal CustomHorizentalSeparator CustomHorizentalSeparator1;

		internal CustomGrid grdExample;

		internal CustomLabel lblColumnColors;

		internal CustomComboBox cmboDblClickDefaultScreen;

		internal CustomLabel lblDblClickDefaultScreen;

		internal CustomComboBox cmboColumnConditionalForamt;

		internal CustomHelpButton ctlHelpButton1;

		/// <summary>
		/// Created in InitializeComponent and disposed in Dispose; no control shown here is added
		/// to it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#endregion

		#region Public interface

		/// <summary>
		/// Sets the identification of the currently selected column.
		/// Used to identify the column more easily.
		/// </summary>
		public string CurrentColumn
		{
			// Selects the list item whose Name equals the value; an unknown name leaves the
			// current selection unchanged. There is no getter.
			set
			{
				if (lstAvailableColumns.Items.ContainsName(value))
				{ 
					lstAvailableColumns.SelectedItem = lstAvailableColumns.Items[value];
				}
			}
		}

		/// <summary>
		/// The column colours being edited: the caller's own object, changed in place.
		/// </summary>
		public clsMarketWatchColumnsColors ColumnsSettings
		{
			// Returns the object passed to the constructor, not a copy, so the caller already sees
			// every edit made by UpdateColor and DeleteDefaults.
			get { return marketWatchColumnsColors; }
		}

		/// <summary>
		/// Full variant: both combos are shown, and the conditional format store is loaded from the
		/// given string.
		/// </summary>
		public EditColumnsColorControl(AvailableColumnInfo[] visibleColumns, clsMarketWatchColumnsColors columnsColors, string columnsConditionalFormat, clsMarketWatchColumnDblClickScreen columnsDblClickScreen)
		{
			try
			{
				// The flags and stores are set before any controls are built, because
				// SetControlsProperties and the event handlers read them.
				showConditionalFormat = true;
				showDblClickScreen = true;
				visibleColumnsInfo = visibleColumns;
				marketWatchColumnsColors = columnsColors;
				marketWatchColumnsConditionalFormat.ColumnsConditionalFormatting = columnsConditionalFormat;
				marketWatchColumnDblClickScreen = columnsDblClickScreen;
				// InitializeComponent must run first because it sets the fixed Width of 505 that
				// UpdateLayout mirrors against; InitDesigner must come next so that the later
				// steps find their controls.
				InitializeComponent();
				InitDesigner();
				SetControlsDirection();
				SetControlsText();
				SetControlsProperties();
				// UpdateLayout runs last, after every control has its final size and visibility,
				// because it mirrors positions using each control's Width.
				UpdateLayout();
			}
			catch (Exception ex)
			{
				// Any exception in the build sequence is logged and swallowed, so the caller
				// receives a control that may be only partly set up.
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Colors-only variant: both combos and their labels, separators and help button are
		/// hidden. The double-click store stays null and the conditional format store stays empty.
		/// </summary>
		public EditColumnsColorControl(AvailableColumnInfo[] visibleColumns, clsMarketWatchColumnsColors columnsColors)
		{
			try
			{
				showConditionalFormat = false;
				showDblClickScreen = false;
				visibleColumnsInfo = visibleColumns;
				marketWatchColumnsColors = columnsColors;
				InitializeComponent();
				InitDesigner();
				SetControlsDirection();
				SetControlsText();
				SetControlsProperties();
				UpdateLayout();
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Creates every child control, wires its events, and gives it its English default text and
		/// left-to-right position. SetControlsText later replaces the texts, and UpdateLayout
		/// mirrors the positions in Arabic mode.
		/// </summary>
		private void InitDesigner()
		{
			grdExample = new CustomGrid();
			CustomVerticalSeparator1 = new CustomVerticalSeparator();
			CustomHorizentalSeparator2 = new CustomHorizentalSeparator();
			CustomHorizentalSeparator1 = new CustomHorizentalSeparator();
			clrSecondRowFontColor = new CustomColorPicker();
			// Handlers are attached here, before SetControlsProperties sets initial values. Any
			// event those values raise therefore reaches the handlers, which guard against a
			// missing selection.
			clrSecondRowFontColor.ColorChanged += clrSecondRowFontColor_ColorChanged;
			clrFirstRowBackColor = new CustomColorPicker();
			clrFirstRowBackColor.ColorChanged += clrFirstRowBackColor_ColorChanged;
			clrFirstRowFontColor = new CustomColorPicker();
			clrFirstRowFontColor.ColorChanged += clrFirstRowFontColor_ColorChanged;
			clrSecondRowBackColor = new CustomColorPicker();
			clrSecondRowBackColor.ColorChanged += clrSecondRowBackColor_ColorChanged;
			lblSecondRowFontColor = new CustomLabel();
			lblSecondRowBackColor = new CustomLabel();
			lblFirstRowFontColor = new CustomLabel();
			lblFirstRowBackColor = new CustomLabel();
			chkTakenFromGridSettings = new CustomCheckBox();
			chkTakenFromGridSettings.CheckedChanged += chkTakenFromGridSettings_CheckedChanged;
			lblTitle = new CustomLabel();
			lstAvailableColumns = new CustomListBox();
			// Selecting a list item drives UpdateCurColumnProperties, which is the only path that
			// loads a column's settings into the editors.
			lstAvailableColumns.ItemSelected += lstAvailableColumns_CurCellChanged;
			lblAvailableColumns = new CustomLabel();
			lblColumnColors = new CustomLabel();
			cmboDblClickDefaultScreen = new CustomComboBox(null);
			lblDblClickDefaultScreen = new CustomLabel();
			cmboColumnConditionalForamt = new CustomComboBox(null);
			ctlHelpButton1 = new CustomHelpButton(VideoTutorialID.DoubleClickActionProperties);
			cmboDblClickDefaultScreen.ComboBox_SelectedIndexChanged += cmboDblClickDefaultScreen_ComboBox_SelectedIndexChanged;
			cmboColumnConditionalForamt.ComboBox_SelectedIndexChanged += cmboColumnConditionalForamt_ComboBox_SelectedIndexChanged;
			((System.ComponentModel.ISupportInitialize)grdExample).BeginInit();
			// Layout is suspended while the controls are set up, and the grid is wrapped in
			// BeginInit/EndInit, so neither recalculates on every property change.
			SuspendLayout();
			// 
			// lblAvailableColumns
			// 
			lblAvailableColumns.AutoSize = true;
			lblAvailableColumns.BackColor = Color.Transparent;
			lblAvailableColumns.Location = new Point(16, 20);
			lblAvailableColumns.Name = "lblAvailableColumns";
			lblAvailableColumns.Size = new Size(95, 18);
			lblAvailableColumns.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			lblAvailableColumns.TabIndex = 0;
			lblAvailableColumns.Text = "Available Columns:";
			lblAvailableColumns.NonResizableFont = true;

			// 
			// lstAvailableColumns
			// 
			lstAvailableColumns.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
			lstAvailableColumns.BorderStyle = BorderStyle.None;
			lstAvailableColumns.ForeColor = SystemColors.WindowText;
			lstAvailableColumns.ItemWidth = 0;
			lstAvailableColumns.Location = new Point(18, 50);
			lstAvailableColumns.MultiSelect = false;
			lstAvailableColumns.Name = "lstAvailableColumns";
			lstAvailableColumns.Padding = new Padding(4);
			lstAvailableColumns.SelectedIndex = -1;
			lstAvailableColumns.SelectedItem = null;
			lstAvailableColumns.ShowTick = false;
			lstAvailableColumns.ShowVerticalScroll = true;
			lstAvailableColumns.Size = new Size(174, 443);
			lstAvailableColumns.TabIndex = 1;
			lstAvailableColumns.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			lstAvailableColumns.TickDisplayMode = TickDisplayMode.TickAndText;
			lstAvailableColumns.TickImage = null;
			lstAvailableColumns.NonResizableFont = true;
			// 
			// CustomVerticalSeparator1
			// 
			CustomVerticalSeparator1.Location = new Point(209, 50);
			CustomVerticalSeparator1.Name = "CustomVerticalSeparator1";
			CustomVerticalSeparator1.Size = new Size(2, 443);
			CustomVerticalSeparator1.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			CustomVerticalSeparator1.TabIndex = 14;
			// 
			// CustomHorizentalSeparator2
			// 
			CustomHorizentalSeparator2.Location = new Point(223, 322);
			CustomHorizentalSeparator2.Name = "CustomHorizentalSeparator2";
			CustomHorizentalSeparator2.Size = new Size(270, 2);
			CustomHorizentalSeparator2.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			CustomHorizentalSeparator2.TabIndex = 14;
			// 
			// lblColumnColors
			// 
			lblColumnColors.BackColor = Color.Transparent;
			lblColumnColors.Location = new Point(223, 335);
			lblColumnColors.Name = "lblColumnColors";
			lblColumnColors.Size = new Size(250, 18);
			lblColumnColors.AutoSize = false;
			lblColumnColors.TabIndex = 3;
			lblColumnColors.Text = "The grid's column colors:";
			lblColumnColors.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			lblColumnColors.NonResizableFont = true;
			// 
			// cmboDblClickDefaultScreen
			// 
			cmboDblClickDefaultScreen.BackColor = Color.Transparent;
			cmboDblClickDefaultScreen.Location = new Point(223, 360);
			cmboDblClickDefaultScreen.Name = "cmboDblClickDefaultScreen";
			cmboDblClickDefaultScreen.SelectedIndex = -1;
			cmboDblClickDefaultScreen.SelectedItem = null;
			cmboDblClickDefaultScreen.Size = new Size(200, 23);
			cmboDblClickDefaultScreen.TabIndex = 27;
			cmboDblClickDefaultScreen.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			cmboDblClickDefaultScreen.NonResizableFont = true;
			// 
			// ctlHelpButton1
			// 
			ctlHelpButton1.BackColor = Color.Transparent;
			ctlHelpButton1.AutoSize = true;
			ctlHelpButton1.TabIndex = 6;
			if ((GlobalFlags.IsArabic))
			{
				ctlHelpButton1.Location = new Point(475, 336);
			}
			else
			{
				ctlHelpButton1.Location = new Point(475, 336);
			}
			ctlHelpButton1.Name = "ctlHelpButton1";
			ctlHelpButton1.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			// 
			// lblDblClickDefaultScreen
			// 
			lblDblClickDefaultScreen.BackColor = Color.Transparent;
			lblDblClickDefaultScreen.Location = new Point(223, 405);
			lblDblClickDefaultScreen.Name = "lblDblClickDefaultScreen";
			lblDblClickDefaultScreen.Size = new Size(250, 18);
			lblDblClickDefaultScreen.TabIndex = 3;
			lblDblClickDefaultScreen.Text = "Double click default screen:";
			lblDblClickDefaultScreen.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			lblDblClickDefaultScreen.NonResizableFont = true;
			// 
			// cmboColumnConditionalForamt
			// 
			cmboColumnConditionalForamt.BackColor = Color.Transparent;
			cmboColumnConditionalForamt.Location = new Point(223, 430);
			cmboColumnConditionalForamt.Name = "cmboColumnConditionalForamt";
			cmboColumnConditionalForamt.SelectedIndex = -1;
			cmboColumnConditionalForamt.SelectedItem = null;
			cmboColumnConditionalForamt.Size = new Size(200, 23);
			cmboColumnConditionalForamt.TabIndex = 27;
			cmboColumnConditionalForamt.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			cmboColumnConditionalForamt.NonResizableFont = true;
			// 
			// CustomHorizentalSeparator1
			// 
			CustomHorizentalSeparator1.Location = new Point(223, 397);
			CustomHorizentalSeparator1.Name = "CustomHorizentalSeparator1";
			CustomHorizentalSeparator1.Size = new Size(270, 2);
			CustomHorizentalSeparator1.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			CustomHorizentalSeparator1.TabIndex = 14;
			// 
			// lblTitle
			// 
			lblTitle.BackColor = Color.Transparent;
			lblTitle.Location = new Point(223, 18);
			lblTitle.Name = "lblTitle";
			lblTitle.Size = new Size(269, 18);
			lblTitle.TabIndex = 3;
			lblTitle.Text = "Set color properties for column: <Column Name>";
			lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			lblTitle.NonResizableFont = true;
			// 
			// chkTakenFromGridSettings
			// 
			chkTakenFromGridSettings.BackColor = Color.Transparent;
			chkTakenFromGridSettings.Location = new Point(226, 50);
			chkTakenFromGridSettings.Name = "chkTakenFromGridSettings";
			chkTakenFromGridSettings.Size = new Size(207, 27);
			chkTakenFromGridSettings.TabIndex = 4;
			chkTakenFromGridSettings.Text = "Taken from Market Watch colors settings";
			chkTakenFromGridSettings.UseVisualStyleBackColor = false;
			chkTakenFromGridSettings.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			chkTakenFromGridSettings.NonResizableFont = true;
			// 
			// lblFirstRowBackColor
			// 
			lblFirstRowBackColor.AutoSize = true;
			lblFirstRowBackColor.BackColor = Color.Transparent;
			lblFirstRowBackColor.Location = new Point(223, 86);
			lblFirstRowBackColor.Name = "lblFirstRowBackColor";
			lblFirstRowBackColor.Size = new Size(136, 18);
			lblFirstRowBackColor.TabIndex = 5;
			lblFirstRowBackColor.Text = "First Row Back Color:";
			lblFirstRowBackColor.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			lblFirstRowBackColor.NonResizableFont = true;
			// 
			// clrFirstRowBackColor
			// 
			clrFirstRowBackColor.Color = Color.White;
			clrFirstRowBackColor.Image = null;
			clrFirstRowBackColor.Location = new Point(412, 83);
			clrFirstRowBackColor.MouseOverImage = null;
			clrFirstRowBackColor.Name = "clrFirstRowBackColor";
			clrFirstRowBackColor.Size = new Size(80, 22);
			clrFirstRowBackColor.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			clrFirstRowBackColor.TabIndex = 11;
			// 
			// lblFirstRowFontColor
			// 
			lblFirstRowFontColor.AutoSize = true;
			lblFirstRowFontColor.BackColor = Color.Transparent;
			lblFirstRowFontColor.Location = new Point(223, 118);
			lblFirstRowFontColor.Name = "lblFirstRowFontColor";
			lblFirstRowFontColor.Size = new Size(134, 18);
			lblFirstRowFontColor.TabIndex = 6;
			lblFirstRowFontColor.Text = "First Row Font Color:";
			lblFirstRowFontColor.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			lblFirstRowFontColor.NonResizableFont = true;
			// 
			// clrFirstRowFontColor
			// 
			clrFirstRowFontColor.Color = Color.White;
			clrFirstRowFontColor.Image = null;
			clrFirstRowFontColor.Location = new Point(412, 115);
			clrFirstRowFontColor.MouseOverImage = null;
			clrFirstRowFontColor.Name = "clrFirstRowFontColor";
			clrFirstRowFontColor.Size = new Size(80, 22);
			clrFirstRowFontColor.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			clrFirstRowFontColor.TabIndex = 10;
			// 
			// lblSecondRowBackColor
			// 
			lblSecondRowBackColor.AutoSize = true;
			lblSecondRowBackColor.BackColor = Color.Transparent;
			lblSecondRowBackColor.Location = new Point(223, 150);
			lblSecondRowBackColor.Name = "lblSecondRowBackColor";
			lblSecondRowBackColor.Size = new Size(158, 18);
			lblSecondRowBackColor.TabIndex = 7;
			lblSecondRowBackColor.Text = "Second Row Back Color:";
			lblSecondRowBackColor.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			lblSecondRowBackColor.NonResizableFont = true;
			// 
			// clrSecondRowBackColor
			// 
			clrSecondRowBackColor.Color = Color.White;
			clrSecondRowBackColor.Image = null;
			clrSecondRowBackColor.Location = new Point(412, 147);
			clrSecondRowBackColor.MouseOverImage = null;
			clrSecondRowBackColor.Name = "clrSecondRowBackColor";
			clrSecondRowBackColor.Size = new Size(80, 22);
			clrSecondRowBackColor.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			clrSecondRowBackColor.TabIndex = 9;
			// 
			// lblSecondRowFontColor
			// 
			lblSecondRowFontColor.AutoSize = true;
			lblSecondRowFontColor.BackColor = Color.Transparent;
			lblSecondRowFontColor.Location = new Point(223, 182);
			lblSecondRowFontColor.Name = "lblSecondRowFontColor";
			lblSecondRowFontColor.Size = new Size(156, 18);
			lblSecondRowFontColor.TabIndex = 8;
			lblSecondRowFontColor.Text = "Second Row Font Color:";
			lblSecondRowFontColor.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			lblSecondRowFontColor.NonResizableFont = true;
			// 
			// clrSecondRowFontColor
			// 
			clrSecondRowFontColor.Color = Color.White;
			clrSecondRowFontColor.Image = null;
			clrSecondRowFontColor.Location = new Point(412, 179);
			clrSecondRowFontColor.MouseOverImage = null;
			clrSecondRowFontColor.Name = "clrSecondRowFontColor";
			clrSecondRowFontColor.Size = new Size(80, 22);
			clrSecondRowFontColor.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			clrSecondRowFontColor.TabIndex = 12;
			// 
			// grdExample
			// 
            grdExample.BorderColor = ObtaRia.Main.CurrentTheme.Grid_BorderColor;
			grdExample.Header.Visible = false;
			grdExample.VerticalGridlinesColor = ObtaRia.Main.CurrentTheme.Grid_Gridlines_Vertical_Color;
			grdExample.HorizontalGridlinesColor = ObtaRia.Main.CurrentTheme.Grid_Gridlines_Horizontal_Color;
			grdExample.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.Flat3D;
			grdExample.Grid_Selection_ForeColor = Color.Empty;
			grdExample.GridLines.ExtendMode = EvteRio.Windows.iGridLib.iGGridLinesMode.Fill;
			grdExample.Header.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Flat;
			grdExample.Header.DrawSystem = false;
			grdExample.Header.Height = 21;
			grdExample.HotTracking = false;
			grdExample.LayoutObject.Flags = EvteRio.Windows.iGridLib.iGLayoutFlags.FirstLastRowMargin | EvteRio.Windows.iGridLib.iGLayoutFlags.TextTrimming;
			grdExample.Location = new Point(228, 220);
			grdExample.Name = "grdExample";
			grdExample.PageCapacity = 300;
			grdExample.RowHeader.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Flat;
			grdExample.RowHeader.DrawSystem = false;
			// Replaced by SetControlsProperties, which hides the row header once the grid's single
			// column and four rows are configured.
			grdExample.RowHeader.Visible = true;
			grdExample.RowHeader.Width = 37;
			grdExample.ScrollBarSettings.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Flat;
			grdExample.ScrollBarSettings.UseXPStyles = false;
			grdExample.SelCellsForeColor = Color.Empty;
			grdExample.SelCellsForeColorNoFocus = Color.Empty;
			grdExample.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.MultiExtended;
			grdExample.ShowHorizontalGridlines = false;
			grdExample.ShowVerticalGridlines = true;
			grdExample.SingleClickEdit = true;
			grdExample.Size = new Size(264, 86);
			grdExample.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			grdExample.TabIndex = 15;
			grdExample.NonResizableFont = true;
			// The order of these Add calls sets the z-order, and it is also the order in which
			// UpdateLayout walks the Controls collection.
			Controls.Add(ctlHelpButton1);
			Controls.Add(grdExample);
			Controls.Add(CustomVerticalSeparator1);
			Controls.Add(CustomHorizentalSeparator1);
			Controls.Add(CustomHorizentalSeparator2);
			Controls.Add(clrSecondRowFontColor);
			Controls.Add(clrFirstRowBackColor);
			Controls.Add(clrFirstRowFontColor);
			Controls.Add(clrSecondRowBackColor);
			Controls.Add(lblSecondRowFontColor);
			Controls.Add(lblSecondRowBackColor);
			Controls.Add(lblFirstRowFontColor);
			Controls.Add(lblFirstRowBackColor);
			Controls.Add(chkTakenFromGridSettings);
			Controls.Add(lblTitle);
			Controls.Add(lstAvailableColumns);
			Controls.Add(lblAvailableColumns);
			Controls.Add(lblColumnColors);
			Controls.Add(cmboDblClickDefaultScreen);
			Controls.Add(lblDblClickDefaultScreen);
			Controls.Add(cmboColumnConditionalForamt);
			((System.ComponentModel.ISupportInitialize)grdExample).EndInit();
			// Passing false defers the layout pass to the explicit PerformLayout call that
			// follows, which then runs it once.
			ResumeLayout(false);
			PerformLayout();

		}

		/// <summary>
		/// Applies only in Arabic mode: it switches the labels, list, combos, pickers and sample
		/// grid to right-to-left. Their positions are mirrored separately in UpdateLayout.
		/// </summary>
		private void SetControlsDirection()
		{
			if (!GlobalFlags.IsArabic)
			{
				return;
			}

			lblAvailableColumns.RightToLeft = RightToLeft.Yes;
			lstAvailableColumns.RightToLeft = RightToLeft.Yes;
			lblColumnColors.RightToLeft = RightToLeft.Yes;
			cmboDblClickDefaultScreen.RightToLeft = RightToLeft.Yes;
			lblDblClickDefaultScreen.RightToLeft = RightToLeft.Yes;
			cmboColumnConditionalForamt.RightToLeft = RightToLeft.Yes;
			lblTitle.RightToLeft = RightToLeft.Yes;
			chkTakenFromGridSettings.RightToLeft = RightToLeft.Yes;
			lblFirstRowBackColor.RightToLeft = RightToLeft.Yes;
			clrFirstRowBackColor.RightToLeft = RightToLeft.Yes;
			lblFirstRowFontColor.RightToLeft = RightToLeft.Yes;
			clrFirstRowFontColor.RightToLeft = RightToLeft.Yes;
			lblSecondRowBackColor.RightToLeft = RightToLeft.Yes;
			clrSecondRowBackColor.RightToLeft = RightToLeft.Yes;
			lblSecondRowFontColor.RightToLeft = RightToLeft.Yes;
			clrSecondRowFontColor.RightToLeft = RightToLeft.Yes;
			grdExample.RightToLeft = RightToLeft.Yes;
		}

		/// <summary>
		/// Replaces the designer texts with the results of ArabizingFormText. The title is
		/// formatted with an empty column name, and lblColumnColors is blanked, until
		/// UpdateCurColumnProperties fills both for the selected column.
		/// </summary>
		private void SetControlsText()
		{
			lblAvailableColumns.Text = TextTranslation.TcTextTranslation.ArabizingFormText("الحقول المتاحة", 49);
			lblColumnColors.Text = "";
			lblDblClickDefaultScreen.Text = TextTranslation.TcTextTranslation.ArabizingFormText("النافذة الإفتراضية للنقر المزدوج", 71);
			lblTitle.Text = String.Format(TextTranslation.TcTextTranslation.ArabizingFormText("تحديد خصائص الألوان ,{0 :العمود}", 50), "");
			chkTakenFromGridSettings.Text = TextTranslation.TcTextTranslation.ArabizingFormText("مأخوذ من إعدادات الألوان لمراقب السوق", 51);
			lblFirstRowBackColor.Text = TextTranslation.TcTextTranslation.ArabizingFormText("نافذة ألوان السطر الأول:", 52);
			lblFirstRowFontColor.Text = TextTranslation.TcTextTranslation.ArabizingFormText("لون الخلفية للسطر الأول:", 53);
			lblSecondRowBackColor.Text = TextTranslation.TcTextTranslation.ArabizingFormText("لون خط السطر الأول:", 54);
			lblSecondRowFontColor.Text = TextTranslation.TcTextTranslation.ArabizingFormText("لون الخط للسطر الثاني:", 55);
		}

		/// <summary>
		/// Fills the combos, sets the checkbox's default state, builds the sample grid, and applies
		/// the visibility flags chosen by the constructor.
		/// </summary>
		private void SetControlsProperties()
		{
			if (showDblClickScreen)
			{
				cmboDblClickDefaultScreen.SuspendLayout();
				cmboDblClickDefaultScreen.Items.Add(new ExtendedComboBoxItem(ColumnDoubleClickWindow.AdvChart.ToString(), TextTranslation.TcTextTranslation.ArabizingFormText("نافذة المخطط المتقدم", 28)));
				cmboDblClickDefaultScreen.Items.Add(new ExtendedComboBoxItem(ColumnDoubleClickWindow.BackOffice.ToString(), TextTranslation.TcTextTranslation.ArabizingFormText("نافذة أعمال المكاتب", 24)));
				cmboDblClickDefaultScreen.Items.Add(new ExtendedComboBoxItem(ColumnDoubleClickWindow.Filter.ToString(), TextTranslation.TcTextTranslation.ArabizingFormText("فتح نافذة الفلتر", 27)));
				cmboDblClickDefaultScreen.Items.Add(new ExtendedComboBoxItem(ColumnDoubleClickWindow.Data.ToString(), TextTranslation.TcTextTranslation.ArabizingFormText("فتح نافذة البيانات", 26)));
				cmboDblClickDefaultScreen.Items.Add(new ExtendedComboBoxItem(ColumnDoubleClickWindow.Main.ToString(), TextTranslation.TcTextTranslation.ArabizingFormText("النافذة الرئيسية", 25)));
				// Each entry's ItemValue is the enum member's name, which is what the selection
				// handler later parses back. Two translated parts are joined with character 160, a
				// non-breaking space, so the display text does not wrap between them.
				cmboDblClickDefaultScreen.Items.Add(new ExtendedComboBoxItem(ColumnDoubleClickWindow.Order.ToString(), TextTranslation.TcTextTranslation.ArabizingFormText("نافذة الأوامر", 29) + Convert.ToChar(160) + TextTranslation.TcTextTranslation.ArabizingFormText("بيانات الليمت", 30)));
				cmboDblClickDefaultScreen.Items.Add(new ExtendedComboBoxItem(ColumnDoubleClickWindow.OrderMarket.ToString(), TextTranslation.TcTextTranslation.ArabizingFormText("نافذة الأوامر", 29) + Convert.ToChar(160) + TextTranslation.TcTextTranslation.ArabizingFormText("بيانات السوق", 31)));
				cmboDblClickDefaultScreen.Items.Add(new ExtendedComboBoxItem(ColumnDoubleClickWindow.Overview.ToString(), TextTranslation.TcTextTranslation.ArabizingFormText("نافذة الأوامر", 29) + Convert.ToChar(160) + TextTranslation.TcTextTranslation.ArabizingFormText("نظرة عامة", 32)));
				cmboDblClickDefaultScreen.Items.Add(new ExtendedComboBoxItem(ColumnDoubleClickWindow.RegUnRegStockChart.ToString(), TextTranslation.TcTextTranslation.ArabizingFormText("فتح الطلبات واللتمت والنظرة العامة", 33) + Convert.ToChar(160) + TextTranslation.TcTextTranslation.ArabizingFormText("بيانات مسجل/غير مسجل", 34)));
				cmboDblClickDefaultScreen.Items.Add(new ExtendedComboBoxItem(ColumnDoubleClickWindow.RegUnRegStockDetails.ToString(), TextTranslation.TcTextTranslation.ArabizingFormText("فتح الطلبات واللتمت والنظرة العامة", 33) + Convert.ToChar(160) + TextTranslation.TcTextTranslation.ArabizingFormText("تفاصيل", 35)));
				cmboDblClickDefaultScreen.Items.Add(new ExtendedComboBoxItem(ColumnDoubleClickWindow.None.ToString(), TextTranslation.TcTextTranslation.ArabizingFormText("لا شئ", 0)));
				cmboDblClickDefaultScreen.Items.Add(new ExtendedComboBoxItem(ColumnDoubleClickWindow.NotSelected.ToString(), TextTranslation.TcTextTranslation.ArabizingFormText("መ Not Selected", 0)));
				cmboDblClickDefaultScreen.Items.Add(new ExtendedComboBoxItem(ColumnDoubleClickWindow.LimitDepth.ToString(), TextTranslation.TcTextTranslation.ArabizingFormText("جدول اللتمت", 37)));
				cmboDblClickDefaultScreen.Items.Add(new ExtendedComboBoxItem(ColumnDoubleClickWindow.TimeAndSale.ToString(), TextTranslation.TcTextTranslation.ArabizingFormText("بيع وقت", 87)));
				// The combo starts on index 0, the AdvChart entry, until a column is selected.
				cmboDblClickDefaultScreen.SelectedIndexWithoutEvetns = 0;
				cmboDblClickDefaultScreen.ResumeLayout();
			}

			// The combo is filled only when the feature is authorized. If the flag is set without
			// authorization, the combo is visible but has no items.
			if (showConditionalFormat && AuthorizationService.Instance.IsAuthorized(FeatureType.ConditionalFormatting))
			{
				cmboColumnConditionalForamt.SuspendLayout();
				var tmpCFormats = ConditionalFormattingService.Instance.GetAllConditionalFormats(true);
				// Index 0 is a plain translated string rather than an ExtendedComboBoxItem. The
				// selection handler treats any index below 1 as "no format" and never casts this
				// entry.
				cmboColumnConditionalForamt.Items.Add(TextTranslation.TcTextTranslation.ArabizingFormText("لا شئ", 72));
				foreach (var info in tmpCFormats)
				{
					cmboColumnConditionalForamt.Items.Add(new ExtendedComboBoxItem(info.ID, info.Name));
				}

				cmboColumnConditionalForamt.SelectedIndexWithoutEvetns = 0;
				cmboColumnConditionalForamt.ResumeLayout();
			}

			// The checkbox starts checked, so the pickers start disabled and no column is treated
			// as custom-colored.
			chkTakenFromGridSettings.Checked = true;

			grdExample.Cols.Count = 1;
			// The single column is two pixels narrower than the grid (264 − 2 = 262), so it fits
			// inside the grid's border.
			grdExample.Cols[0].Width = grdExample.Width - 2;
			grdExample.Cols[0].ColHdrStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;
			grdExample.Cols[0].CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;
			grdExample.Cols[0].CellStyle.ReadOnly = EvteRio.Windows.iGridLib.iGBool.False;
			grdExample.Cols[0].CellStyle.Selectable = EvteRio.Windows.iGridLib.iGBool.True;
			grdExample.Cols[0].SortType = EvteRio.Windows.iGridLib.iGSortType.None;
			grdExample.Cols[0].AllowSizing = false;
			grdExample.Header.AllowPress = false;
			grdExample.RowHeader.Visible = false;
			// There are four sample rows: rows 0 and 2 take the first-row colors and rows 1 and 3
			// take the second-row colors, as set in UpdateSampleGrid.
			grdExample.Rows.Count = 4;
			grdExample.Rows[0].Cells[0].Value = TextTranslation.TcTextTranslation.ArabizingFormText("نظرة عامة على الأعمدة:", 60);
			grdExample.Rows[1].Cells[0].Value = TextTranslation.TcTextTranslation.ArabizingFormText("نظرة عامة على الصف:", 61);
			grdExample.Rows[2].Cells[0].Value = TextTranslation.TcTextTranslation.ArabizingFormText("نظرة عامة على الأعمدة:", 60);
			grdExample.Rows[3].Cells[0].Value = TextTranslation.TcTextTranslation.ArabizingFormText("نظرة عامة على الصف:", 61);

			// The help button, the top separator and lblColumnColors follow showDblClickScreen.
			// The lower separator and lblDblClickDefaultScreen follow showConditionalFormat.
			ctlHelpButton1.Visible = showDblClickScreen;

			CustomHorizentalSeparator2.Visible = showDblClickScreen;
			lblColumnColors.Visible = showDblClickScreen;
			cmboDblClickDefaultScreen.Visible = showDblClickScreen;

			CustomHorizentalSeparator1.Visible = showConditionalFormat;
			lblDblClickDefaultScreen.Visible = showConditionalFormat;
			cmboColumnConditionalForamt.Visible = showConditionalFormat;
		}

		private void UpdateLayout()
		{
			if (!GlobalFlags.IsArabic)
			{
				return;
			}

			// Mirrors each child horizontally across the control's fixed Width and anchors it to
			// the right.
			foreach (Control control in Controls)
			{
				// For example, with Width 505, the picker at X 412 and width 80 moves to 505 − 80
				// − 412 = 13, and the list at X 18 and width 174 moves to 505 − 174 − 18 = 313.
				control.Location = new Point(Width - control.Width - control.Location.X, control.Location.Y);
				control.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			}
		}

		/// <summary>
		/// Sets available columns.
		/// </summary>
		/// <param name="visibleColumns">Collection of available columns.</param>
		public void SetProperties(AvailableColumnInfo[] visibleColumns)
		{
			// The array is replaced, not merged, and the list is rebuilt from it. The constructors
			// never fill the list themselves.
			visibleColumnsInfo = visibleColumns;
			FillAllAvailableColumns();

		}

		private void FillAllAvailableColumns()
		{
			// Requires visibleColumnsInfo to be non-null; null entries inside the array are
			// skipped.
			lstAvailableColumns.SuspendLayout();
			lstAvailableColumns.Items.Clear();

			// For example, for [null, {Name "A", Width 0}, {Name "B", Width 60}], only B becomes a
			// list item.
			foreach (var info in visibleColumnsInfo)
			{
				if (info == null)
				{
					continue;
				}

				if (info.Name == "")
				{
					continue;
				}

				if (info.Width == 0)
				{
					continue;
				}

				// The item's Name is the key used by every store; its Text, the caption, is only
				// displayed.
				var columnItem = new CustomListBoxItem();
				lstAvailableColumns.Items.Add(columnItem);
				columnItem.Name = info.Name;
				columnItem.Text = info.Caption;
			}

			lstAvailableColumns.SelectedIndex = 0;

			lstAvailableColumns.ResumeLayout();

			// When no column qualifies, the whole control is disabled, so no handler can act
			// without a selection.
			Enabled = (lstAvailableColumns.Items.Count != 0);
		}

		#endregion

		#region Control event handlers

		private void lstAvailableColumns_CurCellChanged(object sender, CustomListBox.ItemActionEventArgs e)
		{
			UpdateCurColumnProperties();
		}

		#endregion

		#region Public methods

		internal void UpdateCurColumnProperties()
		{
			// Nothing is changed when the list has no selection, for example after an empty fill.
			if (lstAvailableColumns.SelectedItem == null)
			{
				return;
			}

			// The key comes from Name, while the labels show the item's Text.
			var key = lstAvailableColumns.SelectedItem.Name;

			lblColumnColors.Text = string.Format(TextTranslation.TcTextTranslation.ArabizingFormText("نظرة عامة على الأعمدة: ,{0 :عمود}", 65), lstAvailableColumns.SelectedItem.Text);
			lblTitle.Text = String.Format(TextTranslation.TcTextTranslation.ArabizingFormText("تحديد خصائص الألوان ,{0 :العمود}", 50), lstAvailableColumns.SelectedItem.Text);


			// The combos are set before the colors. Each is updated only when its feature is
			// shown, since the double-click store is null in the colors-only variant.
			if (showDblClickScreen)
			{
				SetColumnDblClick_DefaultScreen(key);
			}

			if (showConditionalFormat)
			{
				SetColumnConditionalFormat(key);
			}

			// Stored overrides map Even to the first-row pickers and Odd to the second-row
			// pickers, the same mapping UpdateColor uses when saving.
			if (marketWatchColumnsColors.HasDefaults(key))
			{
				var colColors = marketWatchColumnsColors.ColumnDefaults(key);
				chkTakenFromGridSettings.Checked = false;
				clrFirstRowBackColor.Color = colColors.Even_BackColor;
				clrFirstRowFontColor.Color = colColors.Even_ForeColor;
				clrSecondRowBackColor.Color = colColors.Odd_BackColor;
				clrSecondRowFontColor.Color = colColors.Odd_ForeColor;
			}
			else
			{
				// The checkbox is set before the pickers are assigned. If an assignment raises
				// ColorChanged, UpdateColor returns at its checkbox test, so theme colors are
				// never saved as per-column overrides.
				chkTakenFromGridSettings.Checked = true;

				// The last entry whose Name matches the key is used, and null entries are skipped.
				AvailableColumnInfo column = null;
				foreach (var info in visibleColumnsInfo)
				{
					if (info != null)
					{
						if (info.Name == key)
                        {
                            column = info;
                        }
					}
				}

				// Background colors alternate between the theme's Color1 and Color2, and one font
				// color serves both rows. A ThemeColor outside these four cases leaves the pickers
				// unchanged.
				switch (column.ThemeColor)
				{
				case ColumnColor.DefaultColor:
					clrFirstRowBackColor.Color = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
					clrFirstRowFontColor.Color = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
					clrSecondRowBackColor.Color = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2;
					clrSecondRowFontColor.Color = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
					break;
				case ColumnColor.UpColor:
					clrFirstRowBackColor.Color = ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1;
					clrFirstRowFontColor.Color = ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor;
					clrSecondRowBackColor.Color = ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2;
					clrSecondRowFontColor.Color = ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor;
					break;
				case ColumnColor.DownColor:
					clrFirstRowBackColor.Color = ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1;
					clrFirstRowFontColor.Color = ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor;
					clrSecondRowBackColor.Color = ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2;
					clrSecondRowFontColor.Color = ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor;
					break;
				case ColumnColor.PriceColor:
					clrFirstRowBackColor.Color = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1;
					clrFirstRowFontColor.Color = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor;
					clrSecondRowBackColor.Color = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2;
					clrSecondRowFontColor.Color = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor;
					break;
				}
			}

			// Repaints the sample after the pickers hold their final values. Any earlier repaint
			// triggered by the checkbox may have used the previous column's colors.
			UpdateSampleGrid(key);
		}

		#endregion

		#region Conditional formatting

		private void SetColumnConditionalFormat(string tmpKey)
		{
			// An empty or null ID selects index 0, meaning "none". An ID the service no longer
			// knows is also shown as "none", but the stored entry itself is left in place.
			var conditionalFormatSelected = marketWatchColumnsConditionalFormat.GetColumnConditionalFormattingID(tmpKey);
			if (string.IsNullOrEmpty(conditionalFormatSelected))
			{
				cmboColumnConditionalForamt.SelectedIndexWithoutEvetns = 0;
			}
			else if (ConditionalFormattingService.Instance.IsConditionalFormatExist(conditionalFormatSelected))
			{
				// The search value is a new item carrying the stored ID and the column key, and
				// the IndexOf result is used directly as the index.
				var tmpIndex = cmboColumnConditionalForamt.Items.IndexOf(new ExtendedComboBoxItem(conditionalFormatSelected, tmpKey));
				cmboColumnConditionalForamt.SelectedIndexWithoutEvetns = tmpIndex;
			}
			else
			{
				cmboColumnConditionalForamt.SelectedIndexWithoutEvetns = 0;
			}

			cmboColumnConditionalForamt.Refresh();
		}

		#endregion

		#region Double click default screen

		private void SetColumnDblClick_DefaultScreen(string colKey)
		{
			// A stored screen takes precedence; without one, the column's own
			// MarketWatchDoubleClickWindow is shown.
			var dblClickScreen = marketWatchColumnDblClickScreen.GetDblClickScreen(colKey);
			if (!dblClickScreen.HasValue)
			{
				AvailableColumnInfo columnInfo = null;
				foreach (var info in visibleColumnsInfo)
				{
					if (info.Name == colKey)
                    {
                        columnInfo = info;
                    }
				}

				// The fallback comes from the last descriptor whose Name matches the key.
				dblClickScreen = columnInfo.MarketWatchDoubleClickWindow;
			}

			UpdateComboDblClickDefaultScreenSelectedItem(dblClickScreen);
		}

		private void UpdateComboDblClickDefaultScreenSelectedItem(ColumnDoubleClickWindow? window)
		{
			// The shown entry is the one whose ItemValue equals the enum member's name; for
			// example, Filter matches the item created from
			// ColumnDoubleClickWindow.Filter.ToString().
			if (window.HasValue)
			{
				foreach (ExtendedComboBoxItem item in cmboDblClickDefaultScreen.Items)
				{
					if (item.ItemValue == window.Value.ToString())
					{
						cmboDblClickDefaultScreen.SelectedItem = item;
						return;
					}
				}
			}

			// A null value, or a value with no matching entry, falls back to index 0. These
			// setters are not the WithoutEvetns variant, so any change event they raise reaches
			// the selection handler.
			cmboDblClickDefaultScreen.SelectedIndex = 0;
		}

		#endregion 

		#region Combo selection

		private void cmboDblClickDefaultScreen_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!showDblClickScreen)
			{
				return;
			}

			// The selected column's Name is the key; a null or empty Name stores nothing.
			var key = lstAvailableColumns.SelectedItem.Name;
			if (string.IsNullOrEmpty(key))
			{
				return;
			}

			// The ItemValue is turned back into the enum by name; for example, "OrderMarket"
			// parses to ColumnDoubleClickWindow.OrderMarket, and that value is stored for the key.
			marketWatchColumnDblClickScreen.SetDblClickScreen(key, (ColumnDoubleClickWindow)Enum.Parse(typeof(ColumnDoubleClickWindow), ((ExtendedComboBoxItem)cmboDblClickDefaultScreen.SelectedItem).ItemValue));
		}

		private void cmboColumnConditionalForamt_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!showConditionalFormat)
			{
				return;
			}

			var key = lstAvailableColumns.SelectedItem.Name;
			if (string.IsNullOrEmpty(key))
            {
                return;
            }

			// Both index 0, the "none" entry, and −1, no selection, remove the column's format
			// entry instead of storing one.
			if (cmboColumnConditionalForamt.SelectedIndex < 1)
			{
				marketWatchColumnsConditionalFormat.DeleteConditionalFormattingForColumn(key);
				return;
			}
			// The stored value is the format's ID, taken from info.ID when the combo was filled,
			// not its display name.
			var conditionalFormatSelectedValue = ((ExtendedComboBoxItem)cmboColumnConditionalForamt.SelectedItem).ItemValue;
			marketWatchColumnsConditionalFormat.AddConditionalFormatting(key, conditionalFormatSelectedValue);
		}

		#endregion

		private void chkTakenFromGridSettings_CheckedChanged(object sender, EventArgs e)
		{
			// When checked, the pickers are disabled and their labels are greyed; when unchecked,
			// the pickers are enabled and the labels look enabled.
			clrFirstRowBackColor.Enabled = !chkTakenFromGridSettings.Checked;
			clrFirstRowFontColor.Enabled = !chkTakenFromGridSettings.Checked;
			clrSecondRowBackColor.Enabled = !chkTakenFromGridSettings.Checked;
			clrSecondRowFontColor.Enabled = !chkTakenFromGridSettings.Checked;
			lblFirstRowBackColor.MarkAsDisabled = chkTakenFromGridSettings.Checked;
			lblFirstRowFontColor.MarkAsDisabled = chkTakenFromGridSettings.Checked;
			lblSecondRowBackColor.MarkAsDisabled = chkTakenFromGridSettings.Checked;
			lblSecondRowFontColor.MarkAsDisabled = chkTakenFromGridSettings.Checked;

			// With no selection, only the enabled state changes and nothing is saved.
			if (!(lstAvailableColumns.SelectedItem == null))
			{
				if (chkTakenFromGridSettings.Checked)
				{
					// Checking the box discards the column's saved overrides, so the column falls
					// back to theme colors. Unchecking saves nothing until a picker changes and
					// UpdateColor runs.
					marketWatchColumnsColors.DeleteDefaults(lstAvailableColumns.SelectedItem.Name);
				}
				// Repaints the sample in either state; in the checked state it shows the theme
				// colors.
				UpdateSampleGrid(lstAvailableColumns.SelectedItem.Name);
			}

		}

		private void clrFirstRowBackColor_ColorChanged(object sender, EventArgs e)
		{
			// Each picker handler passes only its own color and null for the other three;
			// UpdateColor fills those three from the current values.
			UpdateColor(lstAvailableColumns.SelectedItem, clrFirstRowBackColor.Color, null, null, null);
		}

		private void clrFirstRowFontColor_ColorChanged(object sender, EventArgs e)
		{
			UpdateColor(lstAvailableColumns.SelectedItem, null, clrFirstRowFontColor.Color, null, null);
		}

		private void clrSecondRowBackColor_ColorChanged(object sender, EventArgs e)
		{
			UpdateColor(lstAvailableColumns.SelectedItem, null, null, clrSecondRowBackColor.Color, null);
		}

		private void clrSecondRowFontColor_ColorChanged(object sender, EventArgs e)
		{
			UpdateColor(lstAvailableColumns.SelectedItem, null, null, null, clrSecondRowFontColor.Color);
		}

		private void UpdateColor(CustomListBoxItem curCell, Color? firstBackColor, Color? firstForeColor, Color? secondBackColor, Color? secondForeColor)
		{
			// No action is taken without a selected column, without a key, or while the checkbox
			// is checked, so theme colors are never stored as overrides.
			if (curCell == null)
            {
                return;
            }

			var key = curCell.Name;
			if (key == null)
			{
				return;
			}

			if (chkTakenFromGridSettings.Checked)
			{
				return;
			}

			// The base values are the saved overrides when they exist; otherwise all four current
			// picker colors form the first override set.
			clsMarketWatchColumnColor colColors = null;
			if (marketWatchColumnsColors.HasDefaults(key))
			{
				colColors = marketWatchColumnsColors.ColumnDefaults(key);
			}
			else
			{
				colColors = new clsMarketWatchColumnColor(clrFirstRowBackColor.Color, clrFirstRowFontColor.Color, clrSecondRowBackColor.Color, clrSecondRowFontColor.Color);
			}

			// Only the changed slot takes the new color, and the other three keep their base
			// values. For example, with saved overrides (W, B, G, B), changing the second-row
			// background to Y saves (W, B, Y, B).
			if (!firstBackColor.HasValue)
			{
				firstBackColor = colColors.Even_BackColor;
			}
			if (!firstForeColor.HasValue)
			{
				firstForeColor = colColors.Even_ForeColor;
			}
			if (!secondBackColor.HasValue)
			{
				secondBackColor = colColors.Odd_BackColor;
			}
			if (!secondForeColor.HasValue)
			{
				secondForeColor = colColors.Odd_ForeColor;
			}

			// Writes into the caller's colors object under the column's key, creating or replacing
			// that column's overrides.
			marketWatchColumnsColors.UpdateDefaults(key, firstBackColor.Value, firstForeColor.Value, secondBackColor.Value, secondForeColor.Value);

			// Repaints the sample with the picker colors, because the checkbox is unchecked on
			// this path.
			UpdateSampleGrid(key);
		}

		private void UpdateSampleGrid(string colKey)
		{
			// When checked, the sample shows the theme colors for the column's ThemeColor rather
			// than the picker values. The title and column header are not changed on this branch.
			if (chkTakenFromGridSettings.Checked)
			{
				// Use theme colors
				AvailableColumnInfo columnAvailableInfo = null;
				foreach (var info in visibleColumnsInfo)
				{
					if (info != null && info.Name == colKey)
					{
						columnAvailableInfo = info;
					}
				}

				if (columnAvailableInfo == null)
				{
					return;
				}

				// Every value starts as White, and a ThemeColor outside the four cases leaves them
				// White.
				var backColor1 = Color.White;
				var fontColor1 = Color.White;
				var backColor2 = Color.White;
				var fontColor2 = Color.White;

				switch (columnAvailableInfo.ThemeColor)
				{
				case ColumnColor.DefaultColor:
					backColor1 = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
					fontColor1 = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
					backColor2 = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2;
					fontColor2 = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
					break;
				case ColumnColor.UpColor:
					backColor1 = ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1;
					fontColor1 = ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor;
					backColor2 = ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2;
					fontColor2 = ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor;
					break;
				case ColumnColor.DownColor:
					backColor1 = ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1;
					fontColor1 = ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor;
					backColor2 = ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2;
					fontColor2 = ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor;
					break;
				case ColumnColor.PriceColor:
					backColor1 = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1;
					fontColor1 = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor;
					backColor2 = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2;
					fontColor2 = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor;
					break;
				}

				// Rows 0 and 2 take the first-row colors, and rows 1 and 3 take the second-row
				// colors.
				grdExample.Rows[0].BackColor = backColor1;
				grdExample.Rows[1].BackColor = backColor2;
				grdExample.Rows[2].BackColor = backColor1;
				grdExample.Rows[3].BackColor = backColor2;

				grdExample.Rows[0].ForeColor = fontColor1;
				grdExample.Rows[1].ForeColor = fontColor2;
				grdExample.Rows[2].ForeColor = fontColor1;
				grdExample.Rows[3].ForeColor = fontColor2;
			}
			else
			{
				// An unknown key leaves the sample, title and header unchanged.
				AvailableColumnInfo column = null;
				foreach (var info in visibleColumnsInfo)
				{
					if (info != null && info.Name == colKey)
					{
						column = info;
					}
				}

				if (column == null)
                {
                    return;
                }

				// On this branch, the title and the sample's column header show the column's
				// caption.
				lblTitle.Text = String.Format(TextTranslation.TcTextTranslation.ArabizingFormText("تحديد خصائص الألوان ,{0 :العمود}", 50), column.Caption);
				grdExample.Cols[0].Text = column.Caption;
				grdExample.Rows[0].BackColor = clrFirstRowBackColor.Color;
				grdExample.Rows[1].BackColor = clrSecondRowBackColor.Color;
				grdExample.Rows[2].BackColor = clrFirstRowBackColor.Color;
				grdExample.Rows[3].BackColor = clrSecondRowBackColor.Color;

				grdExample.Rows[0].ForeColor = clrFirstRowFontColor.Color;
				grdExample.Rows[1].ForeColor = clrSecondRowFontColor.Color;
				grdExample.Rows[2].ForeColor = clrFirstRowFontColor.Color;
				grdExample.Rows[3].ForeColor = clrSecondRowFontColor.Color;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Disposes the component container before the base class disposes the child controls.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Minimum and maximum size both equal the size of 505 by 514, so the control cannot be
		/// resized. The Width that UpdateLayout mirrors against therefore stays 505.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			AutoScaleMode = AutoScaleMode.Font;
			Size = new Size(505, 514);
			MinimumSize = new Size(505, 514);
			MaximumSize = new Size(505, 514);
			BackColor = Color.Transparent;
		}

	}
}
