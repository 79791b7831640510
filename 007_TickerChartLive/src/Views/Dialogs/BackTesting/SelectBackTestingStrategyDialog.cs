/*
 * Lets the user pick one back-testing entry from those held by cls_StrategyBackTesting_Operation,
 * narrowing the list by data interval, by category or strategies watchlist, and by the indicator
 * an entry uses. The three combo boxes form a cascade. Load fills the interval and category combos
 * and selects an interval. Each interval or category change rebuilds the indicator list, and
 * resetting that list to its first entry rebuilds the grid. A double-click on a grid cell, or OK
 * with a selected row, stores the row key in StrategyId and sets DialogResult to OK;
 * ReadOnlyInterval is read only at Load, while ShowUserStrategiesOnly shapes the category list at
 * Load and filters every grid fill.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartDocking.Docking;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.DisableConfuserRenaming;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Watchlist;
using ObtaRia;
using MessageBox = FenvoVo.Forms.MessageBox.Service.MessageBoxService;

// ReSharper disable ArrangeAccessorOwnerBody
// ReSharper disable InlineOutVariableDeclaration

namespace TickerChartLive.Views.Dialogs.BackTesting
{
    /// <summary>
    /// Built entirely in code by InitDesigner rather than from a designer file; its fixed
    /// coordinates are left-to-right positions, and UpdateLayout mirrors them when the language is
    /// Arabic.
    /// </summary>
    public class SelectBackTestingStrategyDialog : FenvoVo.CustomControls.CustomDialogBox
    {
        #region Properties

        /// <summary>
        /// Identifier of the chosen entry, taken from a grid row key; it stays null until a
        /// double-click or OK assigns it, so callers should read it only after DialogResult.OK.
        /// </summary>
        public string StrategyId {
            get { return _strategyId; }
            private set { _strategyId = value; }
        }

        /// <summary>
        /// A non-empty value locks the interval combo: "W" selects weekly, "M" monthly, and any
        /// other non-empty value selects All but still disables the combo. It is read only in the
        /// Load handler, so setting it after the form is shown has no effect.
        /// </summary>
        public string ReadOnlyInterval
        {
            get { return _readOnlyStrategyInterval; }
            set { _readOnlyStrategyInterval = value; }
        }

        /// <summary>
        /// When true, the MyIndicators and MyStrategies categories are left out, and the grid keeps
        /// only Indicator-type entries that are neither secured nor followed. The getter is
        /// private, so the caller must set this before the form loads.
        /// </summary>
        public bool ShowUserStrategiesOnly
        {
            private get { return _showUserStrategiesOnly; }
            set { _showUserStrategiesOnly = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the controls, then applies direction, texts, grid columns and mirroring in that
        /// order; UpdateLayout must follow InitDesigner because it mirrors the positions set there.
        /// Any exception is logged and not rethrown, so a failure leaves a partly built dialog
        /// instead of aborting construction.
        /// </summary>
        public SelectBackTestingStrategyDialog()
        {
            try
            {
                InitializeComponent();

                InitDesigner();

                IsResizable = false;
                ShowMaxButton = false;
                ShowMinButton = false;

                SetControlsDirection();
                SetControlsText();
                SetControlsProperties();
                UpdateLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Creates, positions and wires every child control. Layout is suspended and the grid sits
        /// between BeginInit and EndInit, so the many property changes are applied in one pass.
        /// </summary>
        private void InitDesigner()
        {
            this.lblSelectStrategyMsg = new FenvoVo.CustomControls.CustomHeadline();
            this.lblInterval = new FenvoVo.CustomControls.CustomLabel();
            this.cmboInterval = new FenvoVo.CustomControls.ComboBox.CustomComboBox(null);
            // Interval changes rebuild the indicator list; together with the category and
            // indicator handlers below, this wiring forms the filter cascade that ends in
            // FillStrategies.
            this.cmboInterval.ComboBox_SelectedIndexChanged += new FenvoVo.CustomControls.ComboBox.CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.cmboInterval_SelectedIndexChanged);
            this.lblStrategiesWatchist = new FenvoVo.CustomControls.CustomLabel();
            this.cmboStrategiesWatchlist = new FenvoVo.CustomControls.ComboBox.CustomComboBox(null);
            this.cmboStrategiesWatchlist.ComboBox_SelectedIndexChanged += new FenvoVo.CustomControls.ComboBox.CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.cmboStrategiesWatchlist_SelectedIndexChanged);
            this.lblIndicator = new FenvoVo.CustomControls.CustomLabel();
            this.cmboIndicator = new FenvoVo.CustomControls.ComboBox.CustomComboBox(null);
            this.cmboIndicator.ComboBox_SelectedIndexChanged += new FenvoVo.CustomControls.ComboBox.CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.cmboIndicator_SelectedIndexChanged);
            this.lblOptional = new FenvoVo.CustomControls.CustomHeadline();
            this.IGrid1 = new FenvoVo.CustomControls.CustomGridControl.CustomGrid();
            // A double-click accepts a strategy directly, dynamic formatting paints alternating
            // row colors, and current-row changes toggle the OK button.
            this.IGrid1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.IGrid1_MouseDoubleClick);
            this.IGrid1.CellDynamicFormatting += new EvteRio.Windows.iGridLib.iGCellDynamicFormattingEventHandler(this.CustomIGrid_CellDynamicFormatting);
            this.IGrid1.CurRowChanged += new System.EventHandler(this.CustomIGridOnCurRowChanged);
            this.btnOk = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            ((System.ComponentModel.ISupportInitialize)(this.IGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSelectStrategyMsg
            // 
            this.lblSelectStrategyMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectStrategyMsg.Location = new System.Drawing.Point(8, 48);
            this.lblSelectStrategyMsg.Size = new System.Drawing.Size(464, 19);
            this.lblSelectStrategyMsg.TabIndex = 24;
            this.lblSelectStrategyMsg.NonResizableFont = true;
            // 
            // lblInterval
            // 
            this.lblInterval.BackColor = System.Drawing.Color.Transparent;
            this.lblInterval.Location = new System.Drawing.Point(25, 78);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new System.Drawing.Size(120, 18);
            this.lblInterval.TabIndex = 25;
            this.lblInterval.NonResizableFont = true;
            // 
            // cmboInterval
            // 
            this.cmboInterval.BackColor = System.Drawing.Color.Transparent;
            this.cmboInterval.Location = new System.Drawing.Point(160, 78);
            this.cmboInterval.Name = "cmboInterval";
            this.cmboInterval.SelectedIndex = -1;
            this.cmboInterval.SelectedItem = null;
            this.cmboInterval.Size = new System.Drawing.Size(185, 23);
            this.cmboInterval.TabIndex = 43;
            this.cmboInterval.NonResizableFont = true;
            // 
            // lblStrategiesWatchist
            // 
            this.lblStrategiesWatchist.BackColor = System.Drawing.Color.Transparent;
            this.lblStrategiesWatchist.Location = new System.Drawing.Point(25, 115);
            this.lblStrategiesWatchist.Name = "lblStrategiesWatchist";
            this.lblStrategiesWatchist.Size = new System.Drawing.Size(100, 18);
            this.lblStrategiesWatchist.TabIndex = 25;
            this.lblStrategiesWatchist.NonResizableFont = true;
            // 
            // cmboStrategiesWatchlist
            // 
            this.cmboStrategiesWatchlist.BackColor = System.Drawing.Color.Transparent;
            this.cmboStrategiesWatchlist.Location = new System.Drawing.Point(160, 115);
            this.cmboStrategiesWatchlist.Name = "cmboStrategiesWatchlist";
            this.cmboStrategiesWatchlist.SelectedIndex = -1;
            this.cmboStrategiesWatchlist.SelectedItem = null;
            this.cmboStrategiesWatchlist.Size = new System.Drawing.Size(185, 23);
            this.cmboStrategiesWatchlist.TabIndex = 43;
            this.cmboStrategiesWatchlist.NonResizableFont = true;
            // 
            // lblIndicator
            // 
            this.lblIndicator.BackColor = System.Drawing.Color.Transparent;
            this.lblIndicator.Location = new System.Drawing.Point(25, 152);
            this.lblIndicator.Name = "lblIndicator";
            this.lblIndicator.Size = new System.Drawing.Size(100, 18);
            this.lblIndicator.TabIndex = 25;
            this.lblIndicator.NonResizableFont = true;
            // 
            // cmboIndicator
            // 
            this.cmboIndicator.BackColor = System.Drawing.Color.Transparent;
            this.cmboIndicator.Location = new System.Drawing.Point(160, 152);
            this.cmboIndicator.Name = "cmboIndicator";
            this.cmboIndicator.SelectedIndex = -1;
            this.cmboIndicator.SelectedItem = null;
            this.cmboIndicator.Size = new System.Drawing.Size(185, 23);
            this.cmboIndicator.TabIndex = 43;
            this.cmboIndicator.NonResizableFont = true;
            // 
            // lblOptional
            // 
            this.lblOptional.BackColor = System.Drawing.Color.Transparent;
            this.lblOptional.Location = new System.Drawing.Point(8, 191);
            this.lblOptional.Name = "lblOptional";
            this.lblOptional.Size = new System.Drawing.Size(464, 19);
            lblSelectStrategyMsg.NonResizableFont = true;
            // 
            // IGrid1
            // 
            this.IGrid1.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.Flat;
            this.IGrid1.GridLines.ExtendMode = EvteRio.Windows.iGridLib.iGGridLinesMode.ExtendToLastCol;
            IGrid1.Header.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Flat;
            IGrid1.Header.DrawSystem = false;
            IGrid1.Header.Height = 15;
            this.IGrid1.HotTracking = false;
            this.IGrid1.LayoutObject.Flags = EvteRio.Windows.iGridLib.iGLayoutFlags.AutoVScrollPolicyHasVScrollBar | EvteRio.Windows.iGridLib.iGLayoutFlags.HScrollPolicyAutoWhenOverLastColumn;
            this.IGrid1.Location = new System.Drawing.Point(25, 214);
            this.IGrid1.Name = "IGrid1";
            this.IGrid1.PageCapacity = 300;
            IGrid1.RowHeader.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Flat;
            IGrid1.RowHeader.DrawSystem = false;
            // Turned off again in SetControlsProperties, which runs later.
            IGrid1.RowHeader.Visible = true;
            this.IGrid1.RowHeader.Width = 19;
            IGrid1.ScrollBarSettings.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Flat;
            this.IGrid1.ScrollBarSettings.UseXPStyles = false;
            // Several rows can be selected, but btnOk_Click returns only the first selected row's
            // key.
            this.IGrid1.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.MultiExtended;
            // These gridline flags are replaced by the user's grid color settings in
            // SetControlsProperties.
            this.IGrid1.ShowHorizontalGridlines = true;
            this.IGrid1.ShowVerticalGridlines = true;
            this.IGrid1.SingleClickEdit = true;
            this.IGrid1.Size = new System.Drawing.Size(430, 230);
            this.IGrid1.TabIndex = 4;
            this.IGrid1.TreeCol = null;
            IGrid1.ShowHLastRowLine = true;
            IGrid1.HorizontalLastRowColor = Main.CurrentTheme.Grid_Gridlines_Horizontal_Color;
            this.IGrid1.SortByLevels = true;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(380, 465);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 22);
            this.btnOk.TabIndex = 48;
            this.btnOk.NonResizableFont = true;
            // OK starts disabled, and only CustomIGridOnCurRowChanged enables it, once a row is
            // selected.
            this.btnOk.Enabled = false;
            // 
            // frm_SelectBackTestingStrategy
            // 
            this.Controls.Add(this.IGrid1);
            this.Controls.Add(this.lblInterval);
            this.Controls.Add(this.cmboInterval);
            this.Controls.Add(this.lblStrategiesWatchist);
            this.Controls.Add(this.cmboStrategiesWatchlist);
            this.Controls.Add(this.lblIndicator);
            this.Controls.Add(this.cmboIndicator);
            this.Controls.Add(this.lblSelectStrategyMsg);
            this.Controls.Add(this.lblOptional);
            this.Controls.Add(this.btnOk);
            ((System.ComponentModel.ISupportInitialize)(this.IGrid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Sets the form-level properties and wires Load, which is where the combo boxes are first
        /// filled; nothing is listed until the form loads.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // frm_SelectBackTestingStrategy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Load += new System.EventHandler(this.frm_SelectBackTestingStrategy_Load);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 499);
            this.MaximizeBox = false;
            this.Text = "SelectBackTestingStrategy";
            this.MaximumSize = new System.Drawing.Size(1920, 1080);
            this.MinimizeBox = false;
            this.IsResizable = false;
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Controls Customization

        /// <summary>
        /// For Arabic, switches the form and the grid to right-to-left; control positions are
        /// mirrored separately by UpdateLayout.
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    this.RightToLeft = RightToLeft.Yes;
                    this.IGrid1.RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Looks up every caption through TcTextTranslation by key; the numeric second argument is
        /// passed through as given.
        /// </summary>
        private void SetControlsText()
        {
            try
            {
                TitleText = TcTextTranslation.ArabizingFormText("FrmSelectBackTestingStrategy_Title", 0);
                this.lblInterval.Text = TcTextTranslation.ArabizingFormText("FrmSelectBackTestingStrategy_lblInterval", 1);
                this.lblStrategiesWatchist.Text = TcTextTranslation.ArabizingFormText("FrmSelectBackTestingStrategy_lblStrategiesWatchist", 2);
                this.lblIndicator.Text = TcTextTranslation.ArabizingFormText("FrmSearch_lblIndicator", 8);
                this.lblSelectStrategyMsg.HeadlineText = TcTextTranslation.ArabizingFormText("FrmSelectBackTestingStrategy_msg", 6);
                this.lblOptional.HeadlineText = TcTextTranslation.ArabizingFormText("FrmSelectBackTestingStrategy_optional", 7);
                this.btnOk.Text = TcTextTranslation.ArabizingFormText("DialogButton_Ok", 4);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Defines two text columns keyed "Profit" and "StrategyName", both read-only and fixed in
        /// size and order, then copies grid colors from the user's application properties and the
        /// current theme. FillStrategies writes cells by these keys and DoResize matches on them,
        /// so any key change must be made in all three places.
        /// </summary>
        private void SetControlsProperties()
        {
            try
            {
                this.IGrid1.Header.AllowPress = false;
                this.IGrid1.RowHeader.Visible = false;

                // Exactly two columns; the widths of 66 set below are replaced by DoResize after
                // each fill.
                this.IGrid1.Cols.Count = 2;

                this.IGrid1.Cols[0].Key = "Profit";
                this.IGrid1.Cols[0].Text = TcTextTranslation.ArabizingFormText("FrmSelectBackTestingStrategy_Col_Profit", 32);
                this.IGrid1.Cols[0].Width = 66;
                this.IGrid1.Cols[0].ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
                this.IGrid1.Cols[0].CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
                this.IGrid1.Cols[0].CellStyle.ReadOnly = iGBool.True;
                this.IGrid1.Cols[0].CellStyle.Type = iGCellType.Text;
                this.IGrid1.Cols[0].CellStyle.TextTrimming = iGStringTrimming.Character;
                this.IGrid1.Cols[0].SortType = iGSortType.Alphabetic;
                this.IGrid1.Cols[0].AllowSizing = false;
                this.IGrid1.Cols[0].AllowMoving = false;
                this.IGrid1.Cols[0].ColHdrStyle.TextTrimming = iGStringTrimming.Character;
                this.IGrid1.Cols[0].ColHdrStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;

                this.IGrid1.Cols[1].Key = "StrategyName";
                this.IGrid1.Cols[1].Text = TcTextTranslation.ArabizingFormText("FrmSelectStrategy_Col_StrategyName", 33);
                this.IGrid1.Cols[1].Width = 66;
                this.IGrid1.Cols[1].ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
                this.IGrid1.Cols[1].CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
                this.IGrid1.Cols[1].CellStyle.ReadOnly = iGBool.True;
                this.IGrid1.Cols[1].CellStyle.Type = iGCellType.Text;
                this.IGrid1.Cols[1].CellStyle.TextTrimming = iGStringTrimming.Character;
                this.IGrid1.Cols[1].SortType = iGSortType.Alphabetic;
                this.IGrid1.Cols[1].AllowSizing = false;
                this.IGrid1.Cols[1].AllowMoving = false;
                this.IGrid1.Cols[1].ColHdrStyle.TextTrimming = iGStringTrimming.Character;
                this.IGrid1.Cols[1].ColHdrStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;

                this.IGrid1.DefaultRow.Height = 21;

                // Overrides the gridline defaults set in InitDesigner with the user's saved grid
                // settings.
                this.IGrid1.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
                this.IGrid1.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
                this.IGrid1.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
                this.IGrid1.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
                this.IGrid1.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
                this.IGrid1.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
                this.IGrid1.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
                this.IGrid1.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
                this.IGrid1.Header_BackColor1 = Main.CurrentTheme.Grid_Header_BackColor1;
                this.IGrid1.Header_BackColor2 = Main.CurrentTheme.Grid_Header_BackColor2;
                this.IGrid1.Header_ForeColor = Main.CurrentTheme.Grid_Header_ForeColor;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// For Arabic, mirrors each control horizontally with newX = Width - controlWidth - oldX.
        /// For example, on a form 480 wide, lblInterval at X 25 with width 120 moves to 480 - 120 -
        /// 25 = 335. Applying the formula twice gives back the original X, so this must run exactly
        /// once, after InitDesigner.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                if (Common.GlobalFlags.IsArabic)
                {
                    this.lblInterval.Location = new System.Drawing.Point(this.Width - this.lblInterval.Size.Width - this.lblInterval.Location.X, this.lblInterval.Location.Y);
                    this.cmboInterval.Location = new System.Drawing.Point(this.Width - this.cmboInterval.Size.Width - this.cmboInterval.Location.X, this.cmboInterval.Location.Y);

                    this.lblStrategiesWatchist.Location = new System.Drawing.Point(this.Width - this.lblStrategiesWatchist.Size.Width - this.lblStrategiesWatchist.Location.X, this.lblStrategiesWatchist.Location.Y);
                    this.cmboStrategiesWatchlist.Location = new System.Drawing.Point(this.Width - this.cmboStrategiesWatchlist.Size.Width - this.cmboStrategiesWatchlist.Location.X, this.cmboStrategiesWatchlist.Location.Y);

                    this.lblIndicator.Location = new System.Drawing.Point(this.Width - this.lblIndicator.Size.Width - this.lblIndicator.Location.X, this.lblIndicator.Location.Y);
                    this.cmboIndicator.Location = new System.Drawing.Point(this.Width - this.cmboIndicator.Size.Width - this.cmboIndicator.Location.X, this.cmboIndicator.Location.Y);

                    this.lblSelectStrategyMsg.Location = new System.Drawing.Point(this.Width - this.lblSelectStrategyMsg.Size.Width - this.lblSelectStrategyMsg.Location.X, this.lblSelectStrategyMsg.Location.Y);
                    this.lblOptional.Location = new System.Drawing.Point(this.Width - this.lblOptional.Size.Width - this.lblOptional.Location.X, this.lblOptional.Location.Y);

                    this.IGrid1.Location = new System.Drawing.Point(this.Width - this.IGrid1.Size.Width - this.IGrid1.Location.X, this.IGrid1.Location.Y);

                    this.btnOk.Location = new System.Drawing.Point(this.Width - this.btnOk.Size.Width - this.btnOk.Location.X, this.btnOk.Location.Y);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region Controls Events

        /// <summary>
        /// Fills the interval and category combos, then selects an interval, which starts the
        /// cascade: the interval change rebuilds the indicators, and their reset to the first entry
        /// fills the grid.
        /// </summary>
        private void frm_SelectBackTestingStrategy_Load(object sender, EventArgs eventArgs)
        {
            try
            {
                FillIntervals();
                FillStrategyTypes();

                // The category must be selected before the interval, because FillIndicators casts
                // this combo's SelectedItem and reads its ItemValue. It is set without raising
                // events, so FillIndicators runs once, from the interval change below. Index 0 is
                // MyIndicators, or All when ShowUserStrategiesOnly is true.
                cmboStrategiesWatchlist.SelectedIndexWithoutEvetns = 0;

                // Indices follow the order used in FillIntervals: 0 is All, 1 is W, 2 is M.
                if (string.IsNullOrEmpty(ReadOnlyInterval))
                {
                    cmboInterval.SelectedIndex = 0;
                }
                else
                {
                    switch (ReadOnlyInterval)
                    {
                        case "W":
                            cmboInterval.SelectedIndex = 1;
                            break;

                        case "M":
                            cmboInterval.SelectedIndex = 2;
                            break;

                        default:
                            cmboInterval.SelectedIndex = 0;
                            break;
                    }

                    // With a fixed interval, the combo is disabled and its label greyed, so the
                    // user can filter only by category and indicator.
                    this.cmboInterval.Enabled = false;
                    this.lblInterval.MarkAsDisabled = true;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        // controls

        private void cmboStrategiesWatchlist_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A new category or watchlist changes which entries qualify, so the indicator list
                // is rebuilt; that rebuild resets the indicator selection and so refills the grid.
                FillIndicators();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void cmboIndicator_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Rebuilds the grid for the newly chosen indicator; this is also reached each time
                // FillIndicators resets its selection to All.
                FillStrategies();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Collects the distinct indicators used by the entries that pass the current interval and
        /// category filters. They are listed after an All entry in first-seen order, and All is
        /// selected, which fires cmboIndicator_SelectedIndexChanged and refills the grid. Failures
        /// are logged, and the combo layout is always resumed.
        /// </summary>
        private void FillIndicators()
        {

            try
            {
                this.cmboIndicator.SuspendLayout();
                this.cmboIndicator.Items.Clear();


                List<string> lstUniqueIndicator = new List<string>();

                List<string> watchlistStrategies = null;
                // The category value is MyIndicators, MyStrategies, All or a watchlist ID, as
                // added by FillStrategyTypes; only a watchlist that IsUserMade accepts supplies a
                // membership list.
                string strategiesWatchlist = ((ExtendedComboBoxItem)this.cmboStrategiesWatchlist.SelectedItem).ItemValue;
                if (cls_StrategiesWatchlistOperation.Instance.IsUserMade(strategiesWatchlist))
                {
                    watchlistStrategies = cls_StrategiesWatchlistOperation.Instance.WatchlistStrategies(strategiesWatchlist);
                }

                string selectedInterval = ((ExtendedComboBoxItem)this.cmboInterval.SelectedItem).ItemValue;


                // Each entry must match the interval (or the All interval) and the category; the
                // continue statements inside the switch skip to the next entry of this foreach,
                // not just out of the switch.
                foreach (string key in cls_StrategyBackTesting_Operation.Instance.GetAllStrategies().Keys)
                {
                    cls_BackTesting_Info backTestingInfo = cls_StrategyBackTesting_Operation.Instance.GetStrategy(key);
                    if (selectedInterval == "All" || backTestingInfo.DataInterval == selectedInterval)
                    {
                        // Compared in lower case, so the All item built from
                        // StrategyType.All.ToString() matches "all". Any other value is treated as
                        // a watchlist, and an entry is kept only if the watchlist's list holds its
                        // Identifier; with no list, every entry is skipped.
                        switch (strategiesWatchlist.ToLower())
                        {
                            case "all":
                                break;

                            case "myindicators":
                                if (backTestingInfo.StrategyType != StrategyType.Indicator) continue;
                                break;

                            case "mystrategies":
                                if (backTestingInfo.StrategyType != StrategyType.Strategy) continue;
                                break;

                            default:
                                if (watchlistStrategies == null || !watchlistStrategies.Contains(backTestingInfo.Identifier)) continue;
                                break;
                        }

                        var strategyIndicators = cls_StrategyBackTesting_Operation.GetUniqueIndicatorInBackTestingInfo(backTestingInfo);

                        foreach (string strategyIndicator in strategyIndicators)
                        {
                            // The Contains check keeps each indicator once, in the order it was
                            // first met; for example, entries using [RSI, MACD] and [MACD, EMA]
                            // give RSI, MACD, EMA.
                            if (!lstUniqueIndicator.Contains(strategyIndicator))
                            {
                                lstUniqueIndicator.Add(strategyIndicator);
                            }
                        }
                    }
                }

                // All is always the first item, so index 0 below means no indicator filter, even
                // when no entries qualify.
                this.cmboIndicator.Items.Add(new ExtendedComboBoxItem("All", TcTextTranslation.ArabizingFormText("FrmSelectBackTestingStrategy_AllIndicators", 11)));

                foreach (string indicator in lstUniqueIndicator)
                {
                    this.cmboIndicator.Items.Add(new ExtendedComboBoxItem(indicator, indicator));
                }

                // Setting the index raises the change handler, which calls FillStrategies; this is
                // how every interval or category change reaches the grid.
                this.cmboIndicator.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                this.cmboIndicator.ResumeLayout();
            }
        }

        /// <summary>
        /// Interval changes take the same path as category changes: the indicators are rebuilt, and
        /// that rebuild refills the grid.
        /// </summary>
        private void cmboInterval_SelectedIndexChanged(object sender, EventArgs eventArgs)
        {
            try
            {
                FillIndicators();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Double-clicking a cell below the header accepts that row at once, without the OK button;
        /// clicks in the header or on empty grid space are ignored.
        /// </summary>
        private void IGrid1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.IGrid1.Header.Rows.FromY(e.Y) == null)
                {
                    iGCell cell = this.IGrid1.Cells.FromPoint(e.X, e.Y);

                    if (cell == null) return;

                    // Row keys hold the entry Identifier assigned in FillStrategies.
                    this.StrategyId = cell.RowKey;

                    // Setting DialogResult closes the form when it was shown modally, and returns
                    // OK to the caller.
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Shows an error box when no row is selected; otherwise returns the first selected row's
        /// key through StrategyId with DialogResult OK.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs eventArgs)
        {
            try
            {
                if (this.IGrid1.SelectedRows == null || this.IGrid1.SelectedRows.Count == 0)
                {
                    MessageBox.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("FrmSelectStrategy_InvalidStrategy", 0), "", TcTextTranslation.ArabizingFormText("MessageBoxButtons_OK", 5)), this);

                    return;
                }

                this.StrategyId = this.IGrid1.SelectedRows[0].Key;

                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Lists the category choices: MyIndicators and MyStrategies (unless
        /// ShowUserStrategiesOnly), then All, then every available strategies watchlist by ID and
        /// name. These item values are what FillIndicators and FillStrategies match in their
        /// switches. There is no catch here, so errors reach the Load handler's catch.
        /// </summary>
        private void FillStrategyTypes()
        {
            this.cmboStrategiesWatchlist.SuspendLayout();
            this.cmboStrategiesWatchlist.Items.Clear();

            if (!ShowUserStrategiesOnly)
            {
                this.cmboStrategiesWatchlist.Items.Add(new ExtendedComboBoxItem("MyIndicators", TcTextTranslation.ArabizingFormText("FrmBackTesting_enuStrategyType_Indicator", 10)));
                this.cmboStrategiesWatchlist.Items.Add(new ExtendedComboBoxItem("MyStrategies", TcTextTranslation.ArabizingFormText("FrmBackTesting_enuStrategyType_Strategy", 11)));
            }

            this.cmboStrategiesWatchlist.Items.Add(new ExtendedComboBoxItem(StrategyType.All.ToString(), TcTextTranslation.ArabizingFormText("FrmBackTesting_all", 12)));

            List<clsStrategyWatchlistInfo> lstAvailableWatchlists = cls_StrategiesWatchlistOperation.Instance.GetAllAvailableWatchlists();

            if (lstAvailableWatchlists.Count > 0)
            {
                foreach (clsStrategyWatchlistInfo watchlistInfo in lstAvailableWatchlists)
                {
                    this.cmboStrategiesWatchlist.Items.Add(new ExtendedComboBoxItem(watchlistInfo.WatchlistID, watchlistInfo.WatchlistName));
                }
            }

            this.cmboStrategiesWatchlist.ResumeLayout();
        }

        /// <summary>
        /// Adds All, W and M in that fixed order; the Load handler maps ReadOnlyInterval to these
        /// indices, so reordering them requires changing that switch. The value "All" is the
        /// wildcard both filters test for.
        /// </summary>
        private void FillIntervals()
        {
            this.cmboInterval.SuspendLayout();
            cmboInterval.Items.Clear();

            cmboInterval.Items.Add(new ExtendedComboBoxItem("All", TcTextTranslation.ArabizingFormText("FrmBackTesting_All", 31)));
            cmboInterval.Items.Add(new ExtendedComboBoxItem("W", TcTextTranslation.ArabizingFormText("FrmBackTesting_Week", 13)));
            cmboInterval.Items.Add(new ExtendedComboBoxItem("M", TcTextTranslation.ArabizingFormText("FrmBackTesting_Month", 14)));

            this.cmboInterval.ResumeLayout();
        }

        /// <summary>
        /// Clears and refills the grid with the entries that pass, in order, the
        /// ShowUserStrategiesOnly restriction, the interval, the category or watchlist, and the
        /// selected indicator. Each row's key is the entry Identifier, which the double-click and
        /// OK handlers return. An exception here goes to the calling handler's catch, while the
        /// finally block still resizes the columns, disables OK and resumes layout.
        /// </summary>
        private void FillStrategies()
        {
            try
            {
                this.IGrid1.SuspendLayout();
                this.IGrid1.Rows.Clear();

                List<string> watchlistStrategies = null;
                string strategiesWatchlist = ((ExtendedComboBoxItem)this.cmboStrategiesWatchlist.SelectedItem).ItemValue;
                if (cls_StrategiesWatchlistOperation.Instance.IsUserMade(strategiesWatchlist))
                {
                    watchlistStrategies = cls_StrategiesWatchlistOperation.Instance.WatchlistStrategies(strategiesWatchlist);
                }

                string selectedInterval = ((ExtendedComboBoxItem)this.cmboInterval.SelectedItem).ItemValue;
                string indicator = ((ExtendedComboBoxItem)this.cmboIndicator.SelectedItem).ItemValue;

                foreach (cls_BackTesting_Info backTestingInfo in cls_StrategyBackTesting_Operation.Instance.GetAllStrategies().Values)
                {
                    // In user-only mode, an entry survives only if it is an Indicator and is
                    // neither secured nor followed; for example, a secured Indicator is dropped.
                    if (ShowUserStrategiesOnly && ((backTestingInfo.StrategyType != StrategyType.Indicator) || backTestingInfo.IsSecured || backTestingInfo.IsFollowedStrategy)) continue;

                    if (selectedInterval == "All" || backTestingInfo.DataInterval == selectedInterval)
                    {
                        switch (strategiesWatchlist.ToLower())
                        {
                            case "all":
                                break;

                            case "myindicators":
                                if (backTestingInfo.StrategyType != StrategyType.Indicator) continue;
                                break;

                            case "mystrategies":
                                if (backTestingInfo.StrategyType != StrategyType.Strategy) continue;
                                break;

                            default:
                                if (watchlistStrategies == null || !watchlistStrategies.Contains(backTestingInfo.Identifier)) continue;
                                break;
                        }

                        // All keeps every entry; otherwise the chosen indicator must be among the
                        // entry's unique indicators.
                        if (indicator == "All" || cls_StrategyBackTesting_Operation.GetUniqueIndicatorInBackTestingInfo(backTestingInfo).Contains(indicator))
                        {
                            iGRow newRow = this.IGrid1.Rows.Add();

                            newRow.Key = backTestingInfo.Identifier;

                            // The Profit column holds the interval text from GetIntervalText for
                            // the entry's DataInterval.
                            newRow.Cells["Profit"].Value = cls_StrategyBackTesting_Operation.GetIntervalText(backTestingInfo.DataInterval);

                            // The general index symbol of the market behind the default watchlist
                            // is passed to the title format together with the strategy title.
                            string currentWatchlistID = WatchlistsService.Instance.GetDefaultWatchlistID();
                            string generalIndicator = MarketsInfoService.Instance.GetMarketGeneralIndexSymbol(currentWatchlistID);

                            newRow.Cells["StrategyName"].Value = Common.TextUtils.InforceRightToLeftDirectionForArarbicString(Common.GlobalFlags.IsArabic,
                                                                                                                             FormattingValuesUtilsForLive.Instance.FormatField("FormattingExpr_Strategy_1", cls_StrategyBackTesting_Operation.Instance.GetStrategyTitle(backTestingInfo.Identifier), generalIndicator));
                        }
                    }
                }

            }
            finally
            {
                // The rows were just replaced, so the column widths are recalculated for a scroll
                // bar that may have appeared or gone. OK is disabled because the old selection is
                // gone; CustomIGridOnCurRowChanged enables it again.
                DoResize();

                this.btnOk.Enabled = false;
                this.IGrid1.ResumeLayout();
            }
        }

        /// <summary>
        /// Alternates row backgrounds by index: even rows use DefaultColumnColor1 and odd rows
        /// DefaultColumnColor2, so row 0 gets Color1 and row 1 gets Color2; all cells share
        /// DefaultColumnFontColor.
        /// </summary>
        private void CustomIGrid_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                e.BackColor = e.RowIndex % 2 != 0 ? ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2 : ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
                e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Gives Profit a fixed 70 pixels and StrategyName the grid width minus 72, after
        /// subtracting the vertical scroll bar when it is visible. With no bar, a 430-wide grid
        /// gives StrategyName 358 pixels. Columns with other keys keep their width.
        /// </summary>
        private void DoResize()
        {
            try
            {
                // There is nothing to size before the columns exist.
                if (this.IGrid1.Cols.Count < 1)
                    return;

                // Calculating custom sizes for iGrid
                int width = this.IGrid1.Width;

                if (this.IGrid1.VScrollBar.Visible)
                    width = width - this.IGrid1.VScrollBar.Width;

                foreach (iGCol column in this.IGrid1.Cols)
                {
                    switch ((column.Key))
                    {
                        case "Profit":
                            column.Width = 70;
                            break;

                        case "StrategyName":
                            column.Width = width - 72;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Enables OK only while at least one row is selected. The handler is attached before btnOk
        /// is constructed, so the null checks cover the event being raised during control setup.
        /// </summary>
        private void CustomIGridOnCurRowChanged(object sender, EventArgs eventArgs)
        {
            if (this.btnOk == null || this.IGrid1 == null) return;

            if (this.IGrid1.SelectedRows == null || this.IGrid1.SelectedRows.Count < 1)
            {
                this.btnOk.Enabled = false;
                return;
            }
            this.btnOk.Enabled = true;
        }

        /// <summary>
        /// Disposes the components container when one exists, then lets the base form dispose its
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Fields

        /// <summary>
        /// The dialog's result, assigned only when a row is accepted.
        /// </summary>
        private string _strategyId;
        private string _readOnlyStrategyInterval;
        private bool _showUserStrategiesOnly;
        private IContainer components;
        private FenvoVo.CustomControls.CustomHeadline lblSelectStrategyMsg;
        private FenvoVo.CustomControls.CustomLabel lblInterval;
        private CustomComboBox cmboInterval;
        private FenvoVo.CustomControls.CustomLabel lblStrategiesWatchist;
        private CustomComboBox cmboStrategiesWatchlist;
        private FenvoVo.CustomControls.CustomLabel lblIndicator;
        private CustomComboBox cmboIndicator;
        private FenvoVo.CustomControls.CustomHeadline lblOptional;
        /// <summary>
        /// The grid of matching entries; its row keys are entry Identifiers.
        /// </summary>
        private CustomGrid IGrid1;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnOk;

        #endregion
    }
}
