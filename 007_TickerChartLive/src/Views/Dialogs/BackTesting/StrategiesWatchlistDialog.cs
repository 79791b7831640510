/*
 * Lets the user manage named strategy watchlists: a list of watchlists on the left and, for the
 * selected one, its name, a filtered pool of available strategies and the strategies assigned to
 * it. Construction builds, captions and mirrors the controls. Load fills the interval and
 * strategy-type filters, whose change handlers rebuild the indicator filter and then the available
 * pool, and then loads the watchlists and selects one. Strategy edits stay in the controls until
 * SaveWatchlistStrategies writes them to the watchlist store under _mCurrentWatchlistID, which
 * happens when another watchlist is selected or the close button is pressed, while adding,
 * renaming and deleting watchlists go to the store at once. The two strategy lists are kept apart
 * by ID: loading the pool skips IDs already assigned, and each move adds to one list and removes
 * from the other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Remoting;
using System.Windows.Forms;

using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.Forms.MessageBox.Service;

using TickerChartDocking.Docking;

using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.NameValidator;
using TextTranslation = TickerChartLive.Services.TextTranslation;

using ObtaRia;

using Common;
using Common.ServerLogger;

namespace TickerChartLive.Views.Dialogs.BackTesting
{
    /// <summary>
    /// A fixed-size dialog whose controls are created in code. A caller can set WatchlistID to
    /// choose the initial watchlist and read IsSelectedStrategyWatchlistChanged to learn whether
    /// anything was edited.
    /// </summary>
    public class StrategiesWatchlistDialog : CustomDialogBox
    {

        /// <summary>
        /// Set to false in the constructor and only ever set to true afterwards: by any strategy
        /// move between the two lists, by adding a watchlist, and by the delete handler once it
        /// gets past its two early exits. Nothing resets it while the dialog lives, so it means
        /// "changed at least once", not "changed since the last save".
        /// </summary>
        private bool _mIsSelectedStrategyWatchlistChanged;
        public bool IsSelectedStrategyWatchlistChanged
        {
            get
            {
                return _mIsSelectedStrategyWatchlistChanged;
            }
            private set
            {
                _mIsSelectedStrategyWatchlistChanged = value;
            }
        }


        /// <summary>
        /// ID of the watchlist to preselect. Only the Load handler reads it, so it must be set
        /// before the dialog loads. Null or empty selects the first watchlist, and an ID that
        /// matches no list item leaves nothing selected.
        /// </summary>
        private string _mWatchlistID = null;
        public string WatchlistID {
            get {
                return _mWatchlistID;
            }
            set {
                _mWatchlistID = value;
            }
        }


        /// <summary>
        /// The order of the steps matters. InitializeComponent creates the container and hooks Load
        /// and Shown. InitDesigner creates every control the later steps touch. SetControlsText
        /// runs before UpdateLayout so auto-sized labels already have their final text when their
        /// positions are mirrored. Any exception is only logged, so a failure part way still
        /// returns a partly built dialog.
        /// </summary>
        public StrategiesWatchlistDialog()
        {
            IsSelectedStrategyWatchlistChanged = false;

            try
            {
                InitializeComponent();

                InitDesigner();

                // UpdateLayout mirrors positions against the current width only once, so the form
                // must not change size afterwards.
                IsResizable = false;
                ShowMaxButton = false;
                ShowMinButton = false;


                SetControlsDirection();

                SetControlsText();

                setControlsProperties();

                UpdateLayout();

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }


        #region " Component Designer generated code "
        /// <summary>
        /// Creates each control, wires its events and sets its fixed position, size and tab order.
        /// Children of gbWatchlist use coordinates relative to the group box. Placeholder captions
        /// and null images set here are replaced later by SetControlsText and
        /// setControlsProperties, so visible text and images belong there, not here.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                btnAddWatchlist = new CustomTextButton();
                btnAddWatchlist.Click += btnAddWatchlist_Click;
                btnDeleteWatchlist = new CustomTextButton();
                btnDeleteWatchlist.Click += btnDeleteWatchlist_Click;
                lstWatchlist = new CustomListBox();
                // Paint keeps the enabled state of the editing controls in step with the number of
                // watchlists. ItemSelected drives the save of the old watchlist and the load of
                // the new one.
                lstWatchlist.Paint += lstWatchlist_Paint;
                lstWatchlist.ItemSelected += lstWatchlist_CurCellChanged;
                gbWatchlist = new CustomGroupBox();
                lblWatchlistName = new CustomLabel();
                txtWatchlistName = new CustomTextBox();
                // A rename is validated and committed only when the name box loses focus, not on
                // each keystroke.
                txtWatchlistName.TextBox_TextLostFocus += txtWatchlistName_TextBox_TextLostFocus;
                cHeadlineAvailableStrategies = new CustomHeadline();
                lblIntervals = new CustomLabel();
                cmboInterval = new CustomComboBox();
                // A change of interval or strategy type rebuilds the indicator filter. The
                // indicator combo in turn rebuilds the available-strategies pool.
                cmboInterval.ComboBox_SelectedIndexChanged += cmboInterval_SelectedIndexChanged;
                lblStrategyType = new CustomLabel();
                cmboStrategyType = new CustomComboBox();
                cmboStrategyType.ComboBox_SelectedIndexChanged += cmboStrategyType_SelectedIndexChanged;
                lblIndicators = new CustomLabel();
                cmboIndicator = new CustomComboBox();
                cmboIndicator.ComboBox_SelectedIndexChanged += cmboIndicator_SelectedIndexChanged;
                cHeadlineSelectedtrategies = new CustomHeadline();
                lstAvailableStrategies = new CustomListBox();
                // Double-clicking an item moves that single strategy to the other list, as the
                // arrow buttons do for every highlighted item.
                lstAvailableStrategies.ItemDoubleClicked += lstAvailableStrategies_CellDoubleClick;
                lstSelectedStrategies = new CustomListBox();
                lstSelectedStrategies.ItemDoubleClicked += lstSelectedStrategies_CellDoubleClick;
                btnAddStrategy = new FlatAutoHideToolbarItem();
                btnAddStrategy.Click += btnAddStrategy_Click;
                btnRemoveStrategy = new FlatAutoHideToolbarItem();
                btnRemoveStrategy.Click += btnRemoveStrategy_Click;
                btnSelectAllAvailableStrategies = new CustomTextButton();
                btnSelectAllAvailableStrategies.ButtonClicked += btnSelectAllAvailableStrategies_Clicked;
                btnSelectAllSelectedStrategies = new CustomTextButton();
                btnSelectAllSelectedStrategies.ButtonClicked += btnSelectAllSelectedStrategies_Clicked;
                btnCloseWatchlist = new FenvoVo.CustomControls.CustomButton.CustomButton();
                btnCloseWatchlist.Click += btnCloseWatchlist_Click;
                // Layout is suspended while all properties are set and resumed once at the end.
                // The group box is resumed before the form.
                gbWatchlist.SuspendLayout();
                SuspendLayout();


                // 
                // btnAddWatchlist
                // 
                btnAddWatchlist.BackColor = Color.Transparent;
                btnAddWatchlist.ButtonImage = null;
                btnAddWatchlist.ButtonImageHover = null;
                btnAddWatchlist.ButtonText = "TCTXT_Add";
                btnAddWatchlist.Location = new Point(9, 39);
                btnAddWatchlist.Name = "btnAddWatchlist";
                btnAddWatchlist.Size = new Size(70, 21);
                btnAddWatchlist.TabIndex = 15;
                btnAddWatchlist.NonResizableFont = true;


                // 
                // btnDeleteWatchlist
                // 
                btnDeleteWatchlist.BackColor = Color.Transparent;
                btnDeleteWatchlist.ButtonImage = null;
                btnDeleteWatchlist.ButtonImageHover = null;
                btnDeleteWatchlist.ButtonText = "TCTXT_Delete";
                btnDeleteWatchlist.Location = new Point(84, 39);
                btnDeleteWatchlist.Name = "btnDeleteWatchlist";
                btnDeleteWatchlist.Size = new Size(78, 21);
                btnDeleteWatchlist.TabIndex = 16;
                btnDeleteWatchlist.NonResizableFont = true;


                // 
                // lstWatchlist
                // 
                lstWatchlist.BackColor = Main.CurrentTheme.ListBox_BackColor;
                lstWatchlist.BorderStyle = BorderStyle.None;
                lstWatchlist.Location = new Point(9, 65);
                lstWatchlist.Name = "lstWatchlist";
                lstWatchlist.Size = new Size(200, 507);
                lstWatchlist.TabIndex = 14;
                lstWatchlist.NonResizableFont = true;


                // 
                // gbWatchlist
                // 
                gbWatchlist.BackColor = Color.Transparent;
                // Everything to the right of the watchlist list, the name box, filters, both
                // strategy lists and their buttons, lives inside gbWatchlist, so UpdateLayout
                // mirrors these against the group box width and not the form width.
                gbWatchlist.Controls.Add(lblWatchlistName);
                gbWatchlist.Controls.Add(txtWatchlistName);
                gbWatchlist.Controls.Add(cHeadlineAvailableStrategies);
                gbWatchlist.Controls.Add(lblIntervals);
                gbWatchlist.Controls.Add(cmboInterval);
                gbWatchlist.Controls.Add(lblStrategyType);
                gbWatchlist.Controls.Add(cmboStrategyType);
                gbWatchlist.Controls.Add(lblIndicators);
                gbWatchlist.Controls.Add(cmboIndicator);
                gbWatchlist.Controls.Add(cHeadlineSelectedtrategies);
                gbWatchlist.Controls.Add(lstAvailableStrategies);
                gbWatchlist.Controls.Add(lstSelectedStrategies);
                gbWatchlist.Controls.Add(btnAddStrategy);
                gbWatchlist.Controls.Add(btnRemoveStrategy);
                gbWatchlist.Controls.Add(btnSelectAllAvailableStrategies);
                gbWatchlist.Controls.Add(btnSelectAllSelectedStrategies);
                gbWatchlist.FlatStyle = FlatStyle.Flat;
                gbWatchlist.Location = new Point(222, 39);
                gbWatchlist.Name = "gbWatchlist";
                gbWatchlist.Size = new Size(641, 533);
                gbWatchlist.TabIndex = 12;
                gbWatchlist.TabStop = false;


                // 
                // lblWatchlistName
                // 
                lblWatchlistName.AutoSize = true;
                lblWatchlistName.BackColor = Color.Transparent;
                lblWatchlistName.Location = new Point(20, 14);
                lblWatchlistName.Name = "lblWatchlistName";
                lblWatchlistName.Size = new Size(105, 18);
                lblWatchlistName.TabIndex = 13;
                lblWatchlistName.Text = "Strategies Watchlist";
                lblWatchlistName.NonResizableFont = true;


                // 
                // txtWatchlistName
                // 
                txtWatchlistName.Location = new Point(130, 13);
                txtWatchlistName.Name = "txtWatchlistName";
                txtWatchlistName.Size = new Size(352, 22);
                txtWatchlistName.TabIndex = 17;
                txtWatchlistName.Text = "";
                txtWatchlistName.NonResizableFont = true;


                // 
                // cHeadlineAvailableStrategies
                // 
                cHeadlineAvailableStrategies.BackColor = Color.Transparent;
                cHeadlineAvailableStrategies.HeadlineText = "ß";
                cHeadlineAvailableStrategies.Location = new Point(18, 45);
                cHeadlineAvailableStrategies.Name = "cHeadlineAvailableStrategies";
                cHeadlineAvailableStrategies.Size = new Size(602, 18);
                cHeadlineAvailableStrategies.TabIndex = 28;
                cHeadlineAvailableStrategies.NonResizableFont = true;


                // 
                // lblIntervals
                // 
                lblIntervals.BackColor = Color.Transparent;
                lblIntervals.Location = new Point(25, 73);
                lblIntervals.Name = "lblIntervals";
                lblIntervals.Size = new Size(120, 18);
                lblIntervals.TabIndex = 25;
                lblIntervals.NonResizableFont = true;


                // 
                // cmboInterval
                // 
                cmboInterval.BackColor = Color.Transparent;
                cmboInterval.Location = new Point(160, 73);
                cmboInterval.Name = "cmboInterval";
                // Each filter combo starts with no selection. Load fills the items and selects
                // index 0.
                cmboInterval.SelectedIndex = -1;
                cmboInterval.SelectedItem = null;
                cmboInterval.Size = new Size(185, 23);
                cmboInterval.TabIndex = 43;
                cmboInterval.NonResizableFont = true;


                // 
                // lblStrategyType
                // 
                lblStrategyType.BackColor = Color.Transparent;
                lblStrategyType.Location = new Point(25, 104);
                lblStrategyType.Name = "lblStrategyType";
                lblStrategyType.Size = new Size(100, 18);
                lblStrategyType.TabIndex = 25;
                lblStrategyType.NonResizableFont = true;


                // 
                // cmboStrategyType
                // 
                cmboStrategyType.BackColor = Color.Transparent;
                cmboStrategyType.Location = new Point(160, 104);
                cmboStrategyType.Name = "cmboStrategyType";
                cmboStrategyType.SelectedIndex = -1;
                cmboStrategyType.SelectedItem = null;
                cmboStrategyType.Size = new Size(185, 23);
                cmboStrategyType.TabIndex = 43;
                cmboStrategyType.NonResizableFont = true;


                // 
                // lblIndicators
                // 
                lblIndicators.BackColor = Color.Transparent;
                lblIndicators.Location = new Point(25, 135);
                lblIndicators.Name = "lblIndicators";
                lblIndicators.Size = new Size(100, 18);
                lblIndicators.TabIndex = 25;
                lblIndicators.NonResizableFont = true;


                // 
                // cmboIndicator
                // 
                cmboIndicator.BackColor = Color.Transparent;
                cmboIndicator.Location = new Point(160, 135);
                cmboIndicator.Name = "cmboIndicator";
                cmboIndicator.SelectedIndex = -1;
                cmboIndicator.SelectedItem = null;
                cmboIndicator.Size = new Size(185, 23);
                cmboIndicator.TabIndex = 43;
                cmboIndicator.NonResizableFont = true;


                // 
                // cHeadlineSelectedtrategies
                // 
                cHeadlineSelectedtrategies.BackColor = Color.Transparent;
                cHeadlineSelectedtrategies.HeadlineText = "ß";
                cHeadlineSelectedtrategies.Location = new Point(18, 168);
                cHeadlineSelectedtrategies.Name = "cHeadlineSelectedtrategies";
                cHeadlineSelectedtrategies.Size = new Size(602, 18);
                cHeadlineSelectedtrategies.TabIndex = 28;
                cHeadlineSelectedtrategies.NonResizableFont = true;


                // 
                // lstAvailableStrategies
                // 
                lstAvailableStrategies.BackColor = Main.CurrentTheme.ListBox_BackColor;
                lstAvailableStrategies.BorderStyle = BorderStyle.None;
                lstAvailableStrategies.Location = new Point(20, 196);
                lstAvailableStrategies.PreventDeSelection = false;
                lstAvailableStrategies.Name = "lstAvailableStrategies";
                lstAvailableStrategies.Size = new Size(275, 289);
                lstAvailableStrategies.TabIndex = 19;
                lstAvailableStrategies.NonResizableFont = true;


                // 
                // lstSelectedStrategies
                // 
                lstSelectedStrategies.BackColor = Main.CurrentTheme.ListBox_BackColor;
                lstSelectedStrategies.BorderStyle = BorderStyle.None;
                lstSelectedStrategies.Location = new Point(345, 196);
                lstSelectedStrategies.PreventDeSelection = false;
                lstSelectedStrategies.Name = "lstSelectedStrategies";
                lstSelectedStrategies.Size = new Size(275, 289);
                lstSelectedStrategies.TabIndex = 25;
                lstSelectedStrategies.NonResizableFont = true;


                // 
                // btnAddStrategy
                // 
                btnAddStrategy.IsMouseHover = false;
                btnAddStrategy.ItemImage = null;
                btnAddStrategy.ItemText = "";
                // The two arrow buttons sit in the gap between the lists. The available list ends
                // at x 20 + 275 = 295 and the selected list starts at 345, and a button spans 303
                // to 337.
                btnAddStrategy.Location = new Point(303, 280);
                btnAddStrategy.Name = "btnAddStrategy";
                btnAddStrategy.Selectable = true;
                btnAddStrategy.Size = new Size(34, 33);
                btnAddStrategy.Style = ItemStyle.Regular;
                btnAddStrategy.TabIndex = 30;
                btnAddStrategy.TextColor = Color.Empty;
                btnAddStrategy.NonResizableFont = true;


                // 
                // btnRemoveStrategy
                // 
                btnRemoveStrategy.IsMouseHover = false;
                btnRemoveStrategy.ItemImage = null;
                btnRemoveStrategy.ItemText = "";
                btnRemoveStrategy.Location = new Point(303, 328);
                btnRemoveStrategy.Name = "btnRemoveStrategy";
                btnRemoveStrategy.Selectable = true;
                btnRemoveStrategy.Size = new Size(34, 33);
                btnRemoveStrategy.Style = ItemStyle.Regular;
                btnRemoveStrategy.TabIndex = 31;
                btnRemoveStrategy.TextColor = Color.Empty;
                btnRemoveStrategy.NonResizableFont = true;


                // 
                // btnSelectAllAvailableStrategies
                // 
                btnSelectAllAvailableStrategies.BackColor = Color.Transparent;
                btnSelectAllAvailableStrategies.ButtonImage = null;
                btnSelectAllAvailableStrategies.ButtonImageHover = null;
                btnSelectAllAvailableStrategies.ButtonText = "x";
                btnSelectAllAvailableStrategies.Location = new Point(20, 490);
                btnSelectAllAvailableStrategies.Name = "btnSelectAllAvailableStrategies";
                btnSelectAllAvailableStrategies.Size = new Size(156, 30);
                btnSelectAllAvailableStrategies.TabIndex = 17;
                btnSelectAllAvailableStrategies.NonResizableFont = true;


                // 
                // btnSelectAllSelectedStrategies
                // 
                btnSelectAllSelectedStrategies.BackColor = Color.Transparent;
                btnSelectAllSelectedStrategies.ButtonImage = null;
                btnSelectAllSelectedStrategies.ButtonImageHover = null;
                btnSelectAllSelectedStrategies.ButtonText = "ß";
                btnSelectAllSelectedStrategies.Location = new Point(345, 490);
                btnSelectAllSelectedStrategies.Name = "btnSelectAllSelectedStrategies";
                btnSelectAllSelectedStrategies.Size = new Size(152, 30);
                btnSelectAllSelectedStrategies.TabIndex = 29;
                btnSelectAllSelectedStrategies.NonResizableFont = true;


                // 
                // btnCloseWatchlist
                // 
                btnCloseWatchlist.Location = new Point(787, 593);
                btnCloseWatchlist.Name = "btnCloseWatchlist";
                btnCloseWatchlist.Size = new Size(75, 22);
                btnCloseWatchlist.TabIndex = 8;
                btnCloseWatchlist.NonResizableFont = true;


                // Only these five controls belong to the form itself. All the others were added to
                // gbWatchlist above.
                Controls.Add(btnDeleteWatchlist);
                Controls.Add(btnAddWatchlist);
                Controls.Add(lstWatchlist);
                Controls.Add(gbWatchlist);
                Controls.Add(btnCloseWatchlist);

                gbWatchlist.ResumeLayout(false);
                gbWatchlist.PerformLayout();

                ResumeLayout(false);

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private IContainer components;

        /// <summary>
        /// Disposes the component container only when called from Dispose rather than from a
        /// finalizer, then lets the base class dispose the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets a client area of 872 by 626, which fits the group box ending at x 222 + 641 = 863
        /// and the close button row at y 593. It also hooks Load and Shown, where the data loading
        /// and the automatic prompt for a first watchlist happen.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Text = "";
            ClientSize = new Size(872, 626);
            Load += frm_StrategiesWatchlist_Load;
            Shown += frm_StrategiesWatchlist_Shown;
        }
        #endregion


        #region "Control Value Declaration"

        /// <summary>
        /// Internal, so other code in the same assembly can reach these controls directly.
        /// </summary>
        internal CustomTextButton btnAddWatchlist;
        internal CustomTextButton btnDeleteWatchlist;
        internal CustomListBox lstWatchlist;
        internal CustomGroupBox gbWatchlist;
        internal CustomLabel lblWatchlistName;
        internal CustomTextBox txtWatchlistName;

        internal CustomHeadline cHeadlineAvailableStrategies;
        internal CustomLabel lblIntervals;
        internal CustomComboBox cmboInterval;
        internal CustomLabel lblStrategyType;
        internal CustomComboBox cmboStrategyType;
        internal CustomLabel lblIndicators;
        internal CustomComboBox cmboIndicator;
        internal CustomHeadline cHeadlineSelectedtrategies;
        internal CustomListBox lstAvailableStrategies;
        internal CustomListBox lstSelectedStrategies;
        internal FlatAutoHideToolbarItem btnAddStrategy;
        internal FlatAutoHideToolbarItem btnRemoveStrategy;
        internal CustomTextButton btnSelectAllAvailableStrategies;
        internal CustomTextButton btnSelectAllSelectedStrategies;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnCloseWatchlist;

        /// <summary>
        /// ID of the watchlist whose name and strategies are shown in the editing controls. It is
        /// null until the first selection has loaded. It is read to save those edits before
        /// switching watchlists or closing, and it is cleared on delete so the removed watchlist is
        /// not written back.
        /// </summary>
        private string _mCurrentWatchlistID = null;

        #endregion

        #region "Methods"

        /// <summary>
        /// Only sets the form's reading direction for Arabic. The control positions are mirrored
        /// separately in UpdateLayout.
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Looks up every visible caption by key through the translation service, including the
        /// form title. Because it runs before UpdateLayout, the auto-sized label is measured with
        /// its translated text.
        /// </summary>
        private void SetControlsText()
        {
            try
            {
                // 
                // frm_StrategiesWatchlist
                // 
                TitleText = TextTranslation.TcTextTranslation.ArabizingFormText("frm_StrategiesWatchlist", 26);

                btnAddWatchlist.ButtonText = TextTranslation.TcTextTranslation.ArabizingFormText("ChartBox_AddIndivatorButton_Text", 7);
                btnDeleteWatchlist.ButtonText = TextTranslation.TcTextTranslation.ArabizingFormText("ChartBox_AddIndivatorButton_Tooltip", 8);
                lblWatchlistName.Text = TextTranslation.TcTextTranslation.ArabizingFormText("TCTXT_Name", 9);
                btnCloseWatchlist.Text = TextTranslation.TcTextTranslation.ArabizingFormText("TCTXT_Close", 15);

                lblIntervals.Text = TextTranslation.TcTextTranslation.ArabizingFormText("Livescreen_lblChartIntervalSelector_Text", 1);
                lblStrategyType.Text = TextTranslation.TcTextTranslation.ArabizingFormText("frm_StrategiesWatchlist_lblStrategyType_Text", 2);
                lblIndicators.Text = TextTranslation.TcTextTranslation.ArabizingFormText("frm_StrategiesWatchlist_lblIndicators_Text", 8);

                cHeadlineAvailableStrategies.HeadlineText = TextTranslation.TcTextTranslation.ArabizingFormText("frm_StrategiesWatchlist_lblAvailableStrategies_Text", 6);
                cHeadlineSelectedtrategies.HeadlineText = TextTranslation.TcTextTranslation.ArabizingFormText("frm_StrategiesWatchlist_lblSelectedStrategies_Text", 7);

                btnSelectAllAvailableStrategies.ButtonText = TextTranslation.TcTextTranslation.ArabizingFormText("frm_StrategiesWatchlist_btnSelectAllAvailableStrategies_Text", 14);
                btnSelectAllSelectedStrategies.ButtonText = TextTranslation.TcTextTranslation.ArabizingFormText("frm_StrategiesWatchlist_btnSelectAllSelectedStrategies_Text", 14);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Applies theme images and list behaviour that the designer step left empty. It runs after
        /// InitDesigner because every control it touches must already exist.
        /// </summary>
        private void setControlsProperties()
        {
            try
            {
                btnAddWatchlist.ButtonImage = Main.CurrentTheme.Watchlist_Image_Add;
                btnAddWatchlist.ButtonImageHover = Main.CurrentTheme.Watchlist_Image_AddHighlighted;

                btnDeleteWatchlist.ButtonImage = Main.CurrentTheme.Watchlist_Image_Delete;
                btnDeleteWatchlist.ButtonImageHover = Main.CurrentTheme.Watchlist_Image_DeleteHighlighted;

                btnSelectAllAvailableStrategies.ButtonImage = Main.CurrentTheme.Watchlist_Image_SelectAll;
                btnSelectAllAvailableStrategies.ButtonImageHover = Main.CurrentTheme.Watchlist_Image_SelectAllHighlighted;

                btnSelectAllSelectedStrategies.ButtonImage = Main.CurrentTheme.Watchlist_Image_SelectAll;
                btnSelectAllSelectedStrategies.ButtonImageHover = Main.CurrentTheme.Watchlist_Image_SelectAllHighlighted;

                btnAddStrategy.BackColor = System.Drawing.Color.Transparent;
                btnRemoveStrategy.BackColor = System.Drawing.Color.Transparent;

                // The arrow images are swapped for right-to-left because mirroring also swaps the
                // lists. For Arabic the available list moves to x 641 - 275 - 20 = 346, on the
                // right, and the selected list moves to 641 - 275 - 345 = 21, on the left, so
                // adding moves strategies leftwards.
                if (GlobalFlags.IsArabic)
                {
                    btnAddStrategy.ItemImage = Main.CurrentTheme.Watchlist_Image_Left;
                    btnRemoveStrategy.ItemImage = Main.CurrentTheme.Watchlist_Image_Right;
                }
                else
                {
                    btnAddStrategy.ItemImage = Main.CurrentTheme.Watchlist_Image_Right;
                    btnRemoveStrategy.ItemImage = Main.CurrentTheme.Watchlist_Image_Left;
                }

                // The selected list starts with ticks shown. The two select-all buttons later move
                // the ticks to whichever list was bulk-selected.
                lstSelectedStrategies.TickImage = Main.CurrentTheme.Watchlist_Image_Tick;

                // Multi-select lets the arrow buttons move several strategies at once, since their
                // handlers walk SelectedItems.
                lstAvailableStrategies.MultiSelect = true;
                lstSelectedStrategies.MultiSelect = true;

                lstSelectedStrategies.ShowTick = true;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Mirrors each control horizontally for Arabic with newX = parentWidth - controlWidth -
        /// oldX. Form-level controls use the form Width and group box children use
        /// gbWatchlist.Width. Applying the formula twice returns the original x, since W - w - (W -
        /// w - x) = x, so this must run exactly once. It uses each control's size at the time of
        /// the call.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    // For example, the add button (width 70 at x 9) moves to Width - 79, so its
                    // right edge ends 9 pixels from the form's right edge, as its left edge was
                    // from the left.
                    btnAddWatchlist.Location = new Point(Width - btnAddWatchlist.Size.Width - btnAddWatchlist.Location.X, btnAddWatchlist.Location.Y);
                    btnDeleteWatchlist.Location = new Point(Width - btnDeleteWatchlist.Size.Width - btnDeleteWatchlist.Location.X, btnDeleteWatchlist.Location.Y);
                    lstWatchlist.Location = new Point(Width - lstWatchlist.Size.Width - lstWatchlist.Location.X, lstWatchlist.Location.Y);
                    gbWatchlist.Location = new Point(Width - gbWatchlist.Size.Width - gbWatchlist.Location.X, gbWatchlist.Location.Y);
                    // Example: the watchlist-name label at x 20 with a designed width of 105 moves
                    // to 641 - 105 - 20 = 516 inside the group box. An auto-sized translated width
                    // changes that result.
                    lblWatchlistName.Location = new Point(gbWatchlist.Width - lblWatchlistName.Size.Width - lblWatchlistName.Location.X, lblWatchlistName.Location.Y);
                    txtWatchlistName.Location = new Point(gbWatchlist.Width - txtWatchlistName.Size.Width - txtWatchlistName.Location.X, txtWatchlistName.Location.Y);
                    btnCloseWatchlist.Location = new Point(Width - btnCloseWatchlist.Size.Width - btnCloseWatchlist.Location.X, btnCloseWatchlist.Location.Y);
                    cHeadlineAvailableStrategies.Location = new Point(gbWatchlist.Width - cHeadlineAvailableStrategies.Size.Width - cHeadlineAvailableStrategies.Location.X, cHeadlineAvailableStrategies.Location.Y);
                    lblIntervals.Location = new Point(gbWatchlist.Width - lblIntervals.Size.Width - lblIntervals.Location.X, lblIntervals.Location.Y);
                    cmboInterval.Location = new Point(gbWatchlist.Width - cmboInterval.Size.Width - cmboInterval.Location.X, cmboInterval.Location.Y);
                    lblStrategyType.Location = new Point(gbWatchlist.Width - lblStrategyType.Size.Width - lblStrategyType.Location.X, lblStrategyType.Location.Y);
                    cmboStrategyType.Location = new Point(gbWatchlist.Width - cmboStrategyType.Size.Width - cmboStrategyType.Location.X, cmboStrategyType.Location.Y);
                    lblIndicators.Location = new Point(gbWatchlist.Width - lblIndicators.Size.Width - lblIndicators.Location.X, lblIndicators.Location.Y);
                    cmboIndicator.Location = new Point(gbWatchlist.Width - cmboIndicator.Size.Width - cmboIndicator.Location.X, cmboIndicator.Location.Y);
                    cHeadlineSelectedtrategies.Location = new Point(gbWatchlist.Width - cHeadlineSelectedtrategies.Size.Width - cHeadlineSelectedtrategies.Location.X, cHeadlineSelectedtrategies.Location.Y);
                    lstAvailableStrategies.Location = new Point(gbWatchlist.Width - lstAvailableStrategies.Size.Width - lstAvailableStrategies.Location.X, lstAvailableStrategies.Location.Y);
                    btnSelectAllAvailableStrategies.Location = new Point(gbWatchlist.Width - btnSelectAllAvailableStrategies.Size.Width - btnSelectAllAvailableStrategies.Location.X, btnSelectAllAvailableStrategies.Location.Y);
                    btnAddStrategy.Location = new Point(gbWatchlist.Width - btnAddStrategy.Size.Width - btnAddStrategy.Location.X, btnAddStrategy.Location.Y);
                    btnRemoveStrategy.Location = new Point(gbWatchlist.Width - btnRemoveStrategy.Size.Width - btnRemoveStrategy.Location.X, btnRemoveStrategy.Location.Y);
                    lstSelectedStrategies.Location = new Point(gbWatchlist.Width - lstSelectedStrategies.Size.Width - lstSelectedStrategies.Location.X, lstSelectedStrategies.Location.Y);
                    btnSelectAllSelectedStrategies.Location = new Point(gbWatchlist.Width - btnSelectAllSelectedStrategies.Size.Width - btnSelectAllSelectedStrategies.Location.X, btnSelectAllSelectedStrategies.Location.Y);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion


        #region "Events"

        /// <summary>
        /// Fills both filter combos, then loads the watchlists and selects one. The selection
        /// raises ItemSelected, which loads that watchlist into the editing controls.
        /// _mCurrentWatchlistID is still null at that point, so nothing is saved first.
        /// </summary>
        public void frm_StrategiesWatchlist_Load(object sender, EventArgs e)
        {
            try
            {
                FillIntervals();
                FillStrategyTypes();

                // The strategy type is set before the interval. Setting the interval reaches
                // FillIndicators, which reads both combos' selected items and would throw on a
                // null strategy-type selection.
                cmboStrategyType.SelectedIndexWithoutEvetns = 0;
                cmboInterval.SelectedIndex = 0;

                LoadAvailableWatchlists();

                if (lstWatchlist.Items.Count > 0)
                {
                    if (string.IsNullOrEmpty(WatchlistID))
                    {
                        // With no preferred ID the first watchlist is opened.
                        lstWatchlist.SelectedIndex = 0;
                    }
                    else
                    {
                        // Items are matched on Name, which holds the watchlist ID. The caption is
                        // not used.
                        foreach (CustomListBoxItem item in lstWatchlist.Items)
                        {
                            if (item.Name != this.WatchlistID)
                            {
                                continue;
                            }
                            lstWatchlist.SelectedItem = item;
                            break;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Shown runs after Load, so the list is already filled. With no watchlists at all, the
        /// user is taken straight into creating one, and the null arguments are harmless because
        /// the add handler ignores them.
        /// </summary>
        public void frm_StrategiesWatchlist_Shown(object sender, EventArgs e)
        {
            try
            {
                if (lstWatchlist.Items.Count < 1)
                    btnAddWatchlist_Click(null, null);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Runs on every repaint of the watchlist list, so the enabled state follows the item count
        /// after any add or delete without explicit calls. The filter combos are not in this set,
        /// so they stay usable when the list is empty.
        /// </summary>
        private void lstWatchlist_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                var isNotEmpty = lstWatchlist.Items.Count > 0;

                btnDeleteWatchlist.Enabled = isNotEmpty;
                // The watchlist list itself is disabled when it is empty.
                lstWatchlist.Enabled = isNotEmpty;

                lblWatchlistName.MarkAsDisabled = !isNotEmpty;
                txtWatchlistName.Enabled = isNotEmpty;

                cHeadlineAvailableStrategies.Enabled = isNotEmpty;
                lstAvailableStrategies.Enabled = isNotEmpty;
                btnSelectAllAvailableStrategies.Enabled = isNotEmpty;
                btnAddStrategy.Enabled = isNotEmpty;
                btnRemoveStrategy.Enabled = isNotEmpty;
                lstSelectedStrategies.Enabled = isNotEmpty;
                btnSelectAllSelectedStrategies.Enabled = isNotEmpty;

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Switches the editing controls to the newly selected watchlist. When nothing is selected,
        /// SelectedItem is null and the resulting exception is only logged.
        /// </summary>
        private void lstWatchlist_CurCellChanged(object sender, CustomListBox.ItemActionEventArgs e)
        {
            try
            {
                // The previous watchlist must be saved before loading the new one.
                // LoadWatchlistStrategiesList overwrites the name box and the selected list, and
                // those are exactly what the save reads.
                if (_mCurrentWatchlistID != null)
                    SaveWatchlistStrategies(_mCurrentWatchlistID);

                string curWatchlistID = lstWatchlist.SelectedItem.Name;

                LoadWatchlistStrategiesList(curWatchlistID);
                // The available pool is rebuilt after the selected list because it skips IDs
                // already in the selected list. Reversing the order would show strategies of the
                // old watchlist's selection.
                LoadAvailableStrategies();

                //store watchlist current selected for back tracking usage
                _mCurrentWatchlistID = curWatchlistID;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Validates and applies a rename of the selected watchlist. Each rejection restores the
        /// stored name in the box and shows a message. The checks run in order: unchanged, invalid,
        /// already used, blank.
        /// </summary>
        private void txtWatchlistName_TextBox_TextLostFocus(object sender, EventArgs e)
        {
            try
            {
                string watchlistID = lstWatchlist.SelectedItem.Name;
                string curWatchListName = cls_StrategiesWatchlistOperation.Instance.GetWatchlistName(watchlistID);

                // The comparison ignores case, so changing "Tech" to "TECH" returns here without a
                // rename. The box still holds "TECH", though, and SaveWatchlistStrategies later
                // passes the box text to UpdateWatchlist.
                if (txtWatchlistName.Text.Equals(curWatchListName, StringComparison.OrdinalIgnoreCase))
                    return;

                string msg;
                // The name validator supplies the message shown to the user in msg.
                if (!NameValidatorService.Instance.IsValidName(txtWatchlistName.Text, out msg))
                {
                    txtWatchlistName.Text = curWatchListName;
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TextTranslation.TcTextTranslation.ArabizingFormText("TCTXT_Invalid", 0), "", msg), this);
                    return;
                }

                string strOut;
                // The store and the current watchlist ID are passed along with the new name, and
                // strOut carries the message for the error box.
                var nameUsed = NameValidatorService.Instance.IsNameUsed(cls_StrategiesWatchlistOperation.Instance, watchlistID,
                                                        txtWatchlistName.Text,
                                                        out strOut);
                if (nameUsed)
                {
                    txtWatchlistName.Text = curWatchListName;
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TextTranslation.TcTextTranslation.ArabizingFormText("TCTXT_Error", 0), "", strOut), this);
                    txtWatchlistName.Text = curWatchListName;
                    txtWatchlistName.Focus();
                    return;
                }

                // Whitespace-only names are caught here by trimming only for the check. A name
                // that passes is stored untrimmed.
                if (string.IsNullOrEmpty(txtWatchlistName.Text.Trim()))
                {
                    txtWatchlistName.Text = curWatchListName;
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TextTranslation.TcTextTranslation.ArabizingFormText("TCTXT_Error", 0), "", TextTranslation.TcTextTranslation.ArabizingFormText("frm_StrategiesWatchlist_txtWatchlistName_TextBox_TextLostFocus_Text", 27)), this);
                    return;
                }

                if (!txtWatchlistName.Text.Equals(curWatchListName, StringComparison.OrdinalIgnoreCase))
                {
                    cls_StrategiesWatchlistOperation.Instance.RenameWatchList(watchlistID, txtWatchlistName.Text);
                }

                // The list item is found by watchlist ID through the name indexer. Refresh
                // repaints it so the new caption shows at once.
                lstWatchlist.Items[watchlistID].Text = txtWatchlistName.Text;
                lstWatchlist.Refresh();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void lstAvailableStrategies_CellDoubleClick(object sender, CustomListBox.ItemActionEventArgs e)
        {
            try
            {
                // The changed flag is raised before the empty-ID check, so even a double click
                // that moves nothing marks the dialog as changed.
                IsSelectedStrategyWatchlistChanged = true;

                string strategyID = e.Item.Name;
                if (string.IsNullOrEmpty(strategyID))
                    return;

                MoveToSelectedWatchlist(strategyID, e.Item.Text);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void lstSelectedStrategies_CellDoubleClick(object sender, CustomListBox.ItemActionEventArgs e)
        {
            try
            {
                IsSelectedStrategyWatchlistChanged = true;

                string strategyID = e.Item.Name;
                if (string.IsNullOrEmpty(strategyID))
                    return;

                MoveToAvailableWatchlist(strategyID, e.Item.Text);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Moves every highlighted, visible strategy from the available pool to the selected list.
        /// The changed flag is raised even when nothing is highlighted.
        /// </summary>
        private void btnAddStrategy_Click(object sender, EventArgs e)
        {
            IsSelectedStrategyWatchlistChanged = true;

            // Layout is suspended outside the try and resumed after it. Because the catch does not
            // rethrow, the resume runs whether or not a move fails.
            lstAvailableStrategies.SuspendLayout();
            lstSelectedStrategies.SuspendLayout();

            try
            {
                //first we create a copy of selected indicators, then after adding them all we remove them,
                //so the data of the selected items won't change after we start removing items. (To keep the integrity of the selected items data)
                Dictionary<string, string> lstSelectedIndicators = new Dictionary<string, string>();

                foreach (CustomListBoxItem item in lstAvailableStrategies.SelectedItems)
                {
                    // Hidden and nameless items are skipped. Keying by ID also drops any duplicate
                    // entries before moving.
                    if (item.Visible && (item.Name != null))
                    {
                        lstSelectedIndicators[item.Name] = item.Text;
                    }
                }

                //Adding all selected items
                foreach (string strategyID in lstSelectedIndicators.Keys)
                {
                    // Each move removes the strategy from the available pool. That is why the loop
                    // walks the copied dictionary and not SelectedItems.
                    MoveToSelectedWatchlist(strategyID, lstSelectedIndicators[strategyID]);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            lstSelectedStrategies.ResumeLayout();
            lstAvailableStrategies.ResumeLayout();
        }

        /// <summary>
        /// The mirror of btnAddStrategy_Click: moves every highlighted, visible strategy out of the
        /// selected list back toward the pool.
        /// </summary>
        private void btnRemoveStrategy_Click(object sender, EventArgs e)
        {
            IsSelectedStrategyWatchlistChanged = true;

            lstAvailableStrategies.SuspendLayout();
            lstSelectedStrategies.SuspendLayout();

            try
            {
                //first we create a copy of selected indicators, then after adding them all we remove them,
                //so the data of the selected items won't change after we start removing items. (To keep the integrity of the selected items data)
                Dictionary<string, string> lstSelectedIndicators = new Dictionary<string, string>();

                // selected indicators that needs to be removed from selected
                foreach (CustomListBoxItem item in lstSelectedStrategies.SelectedItems)
                {
                    if (item.Visible && (item.Name != null))
                    {
                        lstSelectedIndicators[item.Name] = item.Text;
                    }
                }

                foreach (string strategyID in lstSelectedIndicators.Keys)
                {
                    // A strategy moved back that fails the current filters leaves both lists. It
                    // reappears only when a filter change reloads the pool, which includes it
                    // again because it is no longer selected.
                    MoveToAvailableWatchlist(strategyID, lstSelectedIndicators[strategyID]);
                }

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            lstSelectedStrategies.ResumeLayout();
            lstAvailableStrategies.ResumeLayout();
        }

        /// <summary>
        /// The tick marks move to the list being bulk-selected, so only one list shows them at a
        /// time.
        /// </summary>
        private void btnSelectAllAvailableStrategies_Clicked(object sender, EventArgs e)
        {
            try
            {
                lstSelectedStrategies.ShowTick = false;
                lstAvailableStrategies.ShowTick = true;

                lstAvailableStrategies.SelectAll();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Same as the available-list button, applied to the selected list.
        /// </summary>
        private void btnSelectAllSelectedStrategies_Clicked(object sender, EventArgs e)
        {
            try
            {
                lstAvailableStrategies.ShowTick = false;
                lstSelectedStrategies.ShowTick = true;

                lstSelectedStrategies.SelectAll();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Saves the watchlist on screen before closing, the same save that a watchlist switch
        /// performs.
        /// </summary>
        private void btnCloseWatchlist_Click(object sender, EventArgs e)
        {
            try
            {
                if (_mCurrentWatchlistID != null)
                    SaveWatchlistStrategies(_mCurrentWatchlistID);

                Close();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Asks the watchlist service to create a watchlist, adds it to the list and selects it. A
        /// declined creation changes nothing.
        /// </summary>
        private void btnAddWatchlist_Click(object sender, EventArgs e)
        {
            try
            {
                string watchlistID;
                string watchlistName;
                // The service returns whether the user approved and passes the new ID and name
                // back through the out parameters. The dialog is passed along as the owner.
                bool approved = cls_StrategiesWatchlistOperation.CreateNewWatchList(out watchlistID, out watchlistName, this, true);

                if (approved)
                {
                    CustomListBoxItem item = AddNewWatchListToAvailableWatchlist(watchlistID, watchlistName);

                    //first call automatically go to cmbWatchlists_curcellchange, second time you must update current watchlist manually
                    if (item != null)
                        lstWatchlist.SelectedItem = item;

                    IsSelectedStrategyWatchlistChanged = true;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Deletes the selected watchlist after two checks and a confirmation, then selects a
        /// neighbour.
        /// </summary>
        private void btnDeleteWatchlist_Click(object sender, EventArgs e)
        {
            try
            {
                // With nothing selected, the user gets an information message and the handler
                // returns before the changed flag and the screen restart.
                if (lstWatchlist.SelectedItem == null)
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TextTranslation.TcTextTranslation.ArabizingFormText("TCTXT_Information", 0), "", TextTranslation.TcTextTranslation.ArabizingFormText("frm_StrategiesWatchlist_btnDeleteWatchlist_Click_Text", 28)), this);
                    return;
                }
                else
                {
                    string watchlistID = lstWatchlist.SelectedItem.Name;
                    // A watchlist currently chosen in the back-testing dialog cannot be deleted.
                    // The handler returns early.
                    if (StrategyBackTestingDialog.Instance.IsStrategyWatchListIsSelected(watchlistID))
                    {
                        MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TextTranslation.TcTextTranslation.ArabizingFormText("TCTXT_Error", 0), "", TextTranslation.TcTextTranslation.ArabizingFormText("frm_StrategiesWatchlist_btnDeleteWatchlist_Click_Text", 29)), this);
                        return;
                    }
                    else
                    {
                        var messageBoxParam = new YesNoQuestionMessageBoxParams(TextTranslation.TcTextTranslation.ArabizingFormText("TCTXT_Confirmation", 0),
                                                                                "",
                                                                                TextTranslation.TcTextTranslation.ArabizingFormText("frm_StrategiesWatchlist_btnDeleteWatchlist_Click_Text", 30));
                        var msgrslt = MessageBoxService.ShowMessageBox(messageBoxParam, this);

                        if (msgrslt == System.Windows.Forms.DialogResult.Yes)
                        {
                            // The store entry is removed before the list item.
                            cls_StrategiesWatchlistOperation.Instance.Delete(watchlistID);
                            // Cleared before changing the selection, so the ItemSelected handler
                            // does not save the deleted watchlist's controls back. Its save also
                            // looks the ID up in lstWatchlist, where it no longer exists.
                            _mCurrentWatchlistID = null;

                            // The index is captured before removal to choose the neighbour.
                            int selectedIndex = lstWatchlist.SelectedItem.Index;
                            lstWatchlist.Items.RemoveAt(selectedIndex);
                            // Cleared so the deleted watchlist's strategies are not left on screen
                            // when no other watchlist gets selected.
                            lstSelectedStrategies.Items.Clear();

                            // The item above the removed one is selected. For example, deleting
                            // index 2 of 4 selects index 1. Deleting index 0 selects the new first
                            // item if any remain. Deleting the only watchlist selects nothing, and
                            // the next paint disables the editing controls.
                            if (selectedIndex > 0)
                            {
                                selectedIndex--;
                                lstWatchlist.SelectedIndex = selectedIndex; //goes to curWatchList curCellChanged and update curWatchlist
                            }
                            else if (lstWatchlist.Items.Count > 0)
                                lstWatchlist.SelectedIndex = 0;
                        }
                    }
                }

                // Reached after the confirmation is answered either Yes or No, but not after the
                // two early returns.
                IsSelectedStrategyWatchlistChanged = true;

                //restart any screen that the user is watching the strategy watchlist on 
                TcAppSharedMethods.RestartAllOpenedScreens(false);
            }

            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #region " Available indicators methods "

        /// <summary>
        /// A new interval can change which indicators the matching strategies use, so the indicator
        /// filter is rebuilt, and that resets it to "All".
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
        /// A new strategy type can likewise change the set of indicators, so the indicator filter
        /// is rebuilt.
        /// </summary>
        private void cmboStrategyType_SelectedIndexChanged(object sender, EventArgs e)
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
        /// The indicator filter is the last of the three, so only the pool is rebuilt here. The
        /// selected list is left untouched.
        /// </summary>
        private void cmboIndicator_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                LoadAvailableStrategies();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Offers the three resolutions as interval filters. The ItemValue of each entry is the
        /// string compared against each strategy's DataInterval.
        /// </summary>
        private void FillIntervals()
        {
            cmboInterval.SuspendLayout();

            cmboInterval.Items.Clear();
            cmboInterval.Items.Add(new ExtendedComboBoxItem(ResolutionType.Day, TextTranslation.TcTextTranslation.ArabizingFormText("TCTXT_Day", 31)));
            cmboInterval.Items.Add(new ExtendedComboBoxItem(ResolutionType.Intraday, TextTranslation.TcTextTranslation.ArabizingFormText("LiveScreen_TimeComBo_Min_Text", 13)));
            cmboInterval.Items.Add(new ExtendedComboBoxItem(ResolutionType.Second, TextTranslation.TcTextTranslation.ArabizingFormText("LiveScreen_TimeComBo_Sec_Text", 14)));

            cmboInterval.ResumeLayout();
        }

        /// <summary>
        /// Each entry's value is the enum member name. FillIndicators parses it back with
        /// Enum.Parse, and LoadAvailableStrategies and MoveToAvailableWatchlist compare it as a
        /// string, so the values must stay as ToString output.
        /// </summary>
        private void FillStrategyTypes()
        {
            cmboStrategyType.SuspendLayout();
            cmboStrategyType.Items.Clear();

            cmboStrategyType.Items.Add(new ExtendedComboBoxItem(StrategyType.Backtesting.ToString(), TextTranslation.TcTextTranslation.ArabizingFormText("frm_StrategiesWatchlist_FillStrategyTypes_Text", 10)));
            cmboStrategyType.Items.Add(new ExtendedComboBoxItem(StrategyType.Oscillator.ToString(), TextTranslation.TcTextTranslation.ArabizingFormText("frm_StrategiesWatchlist_FillStrategyTypes_Text", 11)));
            cmboStrategyType.Items.Add(new ExtendedComboBoxItem(StrategyType.Overlay.ToString(), TextTranslation.TcTextTranslation.ArabizingFormText("frm_StrategiesWatchlist_FillStrategyTypes_Text", 12)));

            cmboStrategyType.ResumeLayout();
        }

        /// <summary>
        /// Fill the indicators ComboBox (cmboIndicator) with the indicators used by the strategies
        /// which match the strategy type ComboBox (cmboStrategyType) and the interval ComboBox (cmboInterval)
        /// </summary>
        private void FillIndicators()
        {
            try
            {
                cmboIndicator.SuspendLayout();

                cmboIndicator.Items.Clear();

                // Collects indicator IDs in first-seen order without repeats. For example,
                // strategies using X and Y, then Y and Z, give the combo All, X, Y, Z.
                var lstIndicatorsOut = new List<string>();

                // The cast and parse throw when no strategy type or interval is selected. The
                // catch then leaves the indicator combo empty, because it was already cleared, and
                // the finally still resumes layout.
                string strategyTypeString = ((ExtendedComboBoxItem)cmboStrategyType.SelectedItem).ItemValue;
                StrategyType strategyType = (StrategyType)Enum.Parse(typeof(StrategyType), strategyTypeString);

                string interval = ((ExtendedComboBoxItem)cmboInterval.SelectedItem).ItemValue;

                // The loop walks a copy of the strategy IDs, so the live collection is not
                // enumerated while each strategy is fetched.
                foreach (string strategyID in new List<string>(cls_StrategyBackTesting_Operation.Instance.GetAllStrategies().Keys))
                {
                    var curStrategy = cls_StrategyBackTesting_Operation.Instance.GetStrategy(strategyID);

                    // The interval must match unless the selected value is the store's "all
                    // resolutions" constant. The strategy-type test below works the same way with
                    // StrategyType.ALL.
                    if ((interval != cls_StrategyBackTesting_Operation.ResolutionAll) && (curStrategy.DataInterval != interval))
                        continue;

                    if ((strategyType != StrategyType.ALL) && (curStrategy.StrategyType != strategyType))
                        continue;

                    foreach (var indicatorID in cls_StrategyBackTesting_Operation.GetUniqueIndicatorInBackTestingInfo(curStrategy))
                    {
                        if (!lstIndicatorsOut.Contains(indicatorID))
                            lstIndicatorsOut.Add(indicatorID);
                    }
                }

                // "All" is always the first entry, so resetting to index 0 below removes any
                // indicator filtering.
                cmboIndicator.Items.Add(new ExtendedComboBoxItem(cls_StrategyBackTesting_Operation.IndicatorAll, TextTranslation.TcTextTranslation.ArabizingFormText("TCTXT_All", 11)));

                foreach (string indicatorID in lstIndicatorsOut)
                {
                    cmboIndicator.Items.Add(new ExtendedComboBoxItem(indicatorID, indicatorID));
                }

                // Selecting index 0 goes through cmboIndicator's change handler, so the pool is
                // rebuilt with the new indicator set.
                cmboIndicator.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                cmboIndicator.ResumeLayout();
            }
        }
        #endregion

        #region "private functions"

        /// <summary>
        /// Loads the name and the strategies of the given watchlist into the name box and the selected strategies list
        /// </summary>
        private void LoadWatchlistStrategiesList(string curWatchlistID)
        {
            try
            {
                // Overwrites any unsaved name edit in the box, which is why the selection handler
                // saves the previous watchlist before calling this.
                txtWatchlistName.Text = cls_StrategiesWatchlistOperation.Instance.GetWatchlistName(curWatchlistID);
                var selectedIndicators = cls_StrategiesWatchlistOperation.Instance.WatchlistStrategies(curWatchlistID);

                LoadSelectedStrategies(selectedIndicators);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Writes the name box and the IDs in the selected list, in list order, to the given
        /// watchlist, then updates that watchlist's caption. The ID must be the one whose contents
        /// are on screen and must still be in lstWatchlist, since the caption update indexes the
        /// list by it.
        /// </summary>
        private void SaveWatchlistStrategies(string curWatchlisthID)
        {
            try
            {
                var strategies = GetSelectedStrategies();

                cls_StrategiesWatchlistOperation.Instance.UpdateWatchlist(curWatchlisthID, txtWatchlistName.Text, strategies);

                lstWatchlist.Items[curWatchlisthID].Text = txtWatchlistName.Text;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Load the strategies into the available strategies list box
        /// </summary>
        private void LoadAvailableStrategies()
        {
            try
            {
                lstAvailableStrategies.SuspendLayout();
                lstAvailableStrategies.Items.Clear();

                // Oscillator is the default when the value matches none of the three names. Values
                // from FillStrategyTypes always match one of them.
                StrategyType strategyType = StrategyType.Oscillator;
                var itemValue = ((ExtendedComboBoxItem)cmboStrategyType.SelectedItem).ItemValue;
                if (itemValue == StrategyType.Backtesting.ToString())
                {
                    strategyType = StrategyType.Backtesting;
                }
                else if (itemValue == StrategyType.Overlay.ToString())
                {
                    strategyType = StrategyType.Overlay;
                }
                else if (itemValue == StrategyType.Oscillator.ToString())
                {
                    strategyType = StrategyType.Oscillator;
                }


                string interval = ((ExtendedComboBoxItem)cmboInterval.SelectedItem).ItemValue;
                string indicatorID = ((ExtendedComboBoxItem)cmboIndicator.SelectedItem).ItemValue;

                foreach (var strategy in cls_StrategyBackTesting_Operation.Instance.GetAllStrategies().Values)
                {
                    // Strategies already in the selected list are left out, which keeps the two
                    // lists apart.
                    if (lstSelectedStrategies.Items.ContainsName(strategy.Identifier))
                    {
                        continue;
                    }

                    if((interval != cls_StrategyBackTesting_Operation.ResolutionAll) && (strategy.DataInterval != interval))
                        continue;
                    if ((strategyType != StrategyType.ALL) && (strategy.StrategyType != strategyType))
                        continue;
                    // The indicator filter keeps a strategy only when its set of unique indicators
                    // contains the chosen ID. For example, with Y chosen, a strategy using X and Y
                    // stays and one using only Z is dropped.
                    if ((indicatorID != cls_StrategyBackTesting_Operation.IndicatorAll) && !cls_StrategyBackTesting_Operation.GetUniqueIndicatorInBackTestingInfo(strategy).Contains(indicatorID))
                        continue;

                    var item = new CustomListBoxItem();
                    item.Name = strategy.Identifier;
                    // The caption comes from the strategy's title lookup, while Name holds the
                    // identifier that every move and save uses.
                    item.Text = cls_StrategyBackTesting_Operation.Instance.GetStrategyTitle(strategy.Identifier);

                    lstAvailableStrategies.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                lstAvailableStrategies.ResumeLayout();
            }
        }

        /// <summary>
        /// Replaces the selected list with the given strategy IDs, in order. IDs with no matching
        /// strategy are skipped, so the next save drops them from the watchlist, because saving
        /// writes only the IDs shown in the list.
        /// </summary>
        public void LoadSelectedStrategies(List<string> lstStrategies)
        {
            try
            {
                lstSelectedStrategies.SuspendLayout();
                lstSelectedStrategies.Items.Clear();

                foreach (var strategyId in lstStrategies)
                {
                    var strategy = cls_StrategyBackTesting_Operation.Instance.GetStrategy(strategyId);
                    if (strategy == null)
                    {
                        continue;
                    }

                    var item = new CustomListBoxItem();
                    item.Name = strategy.Identifier;
                    item.Text = cls_StrategyBackTesting_Operation.Instance.GetStrategyTitle(strategy.Identifier);

                    lstSelectedStrategies.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                lstSelectedStrategies.ResumeLayout();
            }
        }

        /// <summary>
        /// Returns the IDs of all items in the selected list in display order, not just the
        /// highlighted ones. This is what gets saved as the watchlist's contents.
        /// </summary>
        public List<string> GetSelectedStrategies()
        {
            var lstOut = new List<string>();

            for (int i = 0; i < lstSelectedStrategies.Items.Count; i++)
            {
                lstOut.Add(lstSelectedStrategies.Items[i].Name);
            }

            return lstOut;
        }

        /// <summary>
        ///  Loads the available watchlists to the watchlist list box
        /// </summary>
        private void LoadAvailableWatchlists()
        {
            // Suspended before the try and resumed in the finally, so the list's layout is
            // restored even if the store throws.
            lstWatchlist.SuspendLayout();
            try
            {
                lstWatchlist.Items.Clear();

                // Watchlists are shown in the order the store returns them.
                foreach (var item in cls_StrategiesWatchlistOperation.Instance.GetAllAvailableWatchlists())
                {
                    AddNewWatchListToAvailableWatchlist(item.WatchlistID, item.WatchlistName);
                }

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                lstWatchlist.ResumeLayout();
            }
        }

        /// <summary>
        /// Appends the strategy to the end of the selected list and removes it from the pool by ID.
        /// No filter check is needed in this direction, since any strategy may be selected.
        /// </summary>
        private void MoveToSelectedWatchlist(string strategyId, string strategyName)
        {
            var item = new CustomListBoxItem();
            item.Name = strategyId;
            item.Text = strategyName;

            lstSelectedStrategies.Items.Add(item);
            // The pool item is looked up by Name, which holds the strategy ID.
            lstAvailableStrategies.Items.Remove(lstAvailableStrategies.Items[strategyId]);
        }

        /// <summary>
        /// Takes the strategy out of the selected list and returns it to the pool only if it still
        /// exists and passes the current interval, type and indicator filters. These are the same
        /// tests LoadAvailableStrategies applies, so a move-back and a full reload agree.
        /// </summary>
        private void MoveToAvailableWatchlist(string strategyId, string strategyName)
        {
            var item = new CustomListBoxItem();
            item.Name = strategyId;
            item.Text = strategyName;

            //remove the item
            lstSelectedStrategies.Items.Remove(lstSelectedStrategies.Items[strategyId]);

            // A strategy that no longer exists is dropped from both lists.
            var strategy = cls_StrategyBackTesting_Operation.Instance.GetStrategy(strategyId);
            if (strategy == null)
            {
                return;
            }

            // Same value-to-type mapping as in LoadAvailableStrategies. The two must stay in step,
            // or a moved-back strategy could show up where a reload would hide it.
            StrategyType strategyType = StrategyType.Oscillator;
            var itemValue = ((ExtendedComboBoxItem)cmboStrategyType.SelectedItem).ItemValue;
            if (itemValue == StrategyType.Backtesting.ToString())
            {
                strategyType = StrategyType.Backtesting;
            }
            else if (itemValue == StrategyType.Overlay.ToString())
            {
                strategyType = StrategyType.Overlay;
            }
            else if (itemValue == StrategyType.Oscillator.ToString())
            {
                strategyType = StrategyType.Oscillator;
            }

            string interval = ((ExtendedComboBoxItem)cmboInterval.SelectedItem).ItemValue;
            string indicatorID = ((ExtendedComboBoxItem)cmboIndicator.SelectedItem).ItemValue;


            if ((interval != cls_StrategyBackTesting_Operation.ResolutionAll) && (strategy.DataInterval != interval))
                return;
            if ((strategyType != StrategyType.ALL) && (strategy.StrategyType != strategyType))
                return;
            if ((indicatorID != cls_StrategyBackTesting_Operation.IndicatorAll) && !cls_StrategyBackTesting_Operation.GetUniqueIndicatorInBackTestingInfo(strategy).Contains(indicatorID))
                return;

            // Appended at the end of the pool, not at the position a full reload would give it.
            lstAvailableStrategies.Items.Add(item);
        }

        /// <summary>
        /// Adds one watchlist to the list, keyed by ID in Name with the name as caption. It returns
        /// the new item, or null after logging a failure, so callers must check for null before
        /// selecting it.
        /// </summary>
        private CustomListBoxItem AddNewWatchListToAvailableWatchlist(string watchlistID, string watchlistName)
        {
            try
            {
                var item = new CustomListBoxItem();
                item.Name = watchlistID;
                item.Text = watchlistName;

                lstWatchlist.Items.Add(item);

                return item;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

        #endregion

        #endregion
    }
}
