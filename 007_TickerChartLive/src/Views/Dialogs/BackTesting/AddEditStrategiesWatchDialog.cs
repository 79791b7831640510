/*
 * Builds a fixed-size dialog in which the user moves back-testing strategies between an
 * "available" list and a "selected" list, with the available list narrowed by three combo boxes:
 * data interval, strategy watchlist and indicator. The caller passes in the starting selection,
 * and on Load the dialog fills the selected list first. It then fills the interval and watchlist
 * combos and picks their first entries. Changing the interval or the watchlist rebuilds the
 * indicator combo, and changing the indicator rebuilds the available list, so each list depends on
 * the combos above it. Moves between the lists go through two helpers, and GetSelectedStrategies
 * reads the final selection back out of the selected list box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Common;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using TickerChartDocking.Docking;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.DisableConfuserRenaming;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;
using ServerLogger=Common.ServerLogger.ServerLogger;

namespace TickerChartLive.Views.Dialogs.BackTesting
{
    /// <summary>
    /// Summary description for AddEditStrategiesWatch.
    /// </summary>
    public class AddEditStrategiesWatchDialog : CustomDialogBox
    {
        #region ".:: VARIABLES ::."
        /// <summary>
        /// Holds the reference to the caller's list of strategy identifiers. It is read only once,
        /// in the Load handler, to fill the selected list box; later moves change the list box, not
        /// this list.
        /// </summary>
        List<string> _lstSelectedStrategies;
        private CustomGroupBox _grpWatchlist;
        private CustomHeadline _HeadlineWatchLists;
        private CustomLabel _lblInterval;
        private CustomComboBox _cmboInterval;
        private CustomLabel _lblStrategyWatchlist;
        private CustomComboBox _cmboStrategyWatchList;
        private CustomLabel _lblIndicators;
        private CustomComboBox _cmboIndicator;
        private CustomHeadline _HeadlineStrategies;
        private CustomListBox _lstAvailableStrategies;
        /// <summary>
        /// The list box of strategies currently chosen; each item's Name is a strategy identifier
        /// and its Text is the strategy title, and GetSelectedStrategies returns these Names.
        /// </summary>
        private CustomListBox _lstSelectedStrategies1;
        private FlatAutoHideToolbarItem _btnAdd;
        private FlatAutoHideToolbarItem _btnRemove;
        private CustomButton _btnClose;
        #endregion
        #region --========> .:: CONSTRUCTORS ::. <========--
        /// <summary>
        /// Constructor overload (1)
        /// </summary>
        public AddEditStrategiesWatchDialog(List<string> seletectedStrategies)
        {
            // The empty list is replaced on the next statement by the caller's reference, so a
            // null argument leaves this field null and the later foreach in LoadSelectedStrategies
            // throws, which that method catches and logs.
            _lstSelectedStrategies = new List<string>();
            try
            {
                this._lstSelectedStrategies = seletectedStrategies;
                // InitializeComponent must run before InitDesigner because it creates the
                // component container and sets the client size that UpdateLayout later mirrors
                // against.
                this.InitializeComponent();
                this.InitDesigner();
                base.IsResizable = false;
                base.ShowMaxButton = false;
                base.ShowMinButton = false;
                // Direction, text and properties are applied only after InitDesigner has created
                // every control, since each of these methods dereferences the control fields.
                this.SetControlsDirection();
                this.SetControlsText();
                this.setControlsProperties();
                // UpdateLayout runs last and reads the left-to-right positions InitDesigner
                // assigned, so it must follow InitDesigner and must not run twice.
                this.UpdateLayout();
            }
            catch (Exception ex)
            {
                // Any failure is logged and the dialog is still returned, possibly with some
                // controls unset.
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion
        #region --========> .:: Get/Set ::. <========--


        #endregion
        #region --========> .:: METHODS ::. <========--
        /// <summary>
        /// Method for InitDesigning the Controls
        /// </summary>
        /// <remarks></remarks>
        private void InitDesigner()
        {
            try
            {
                // Each control is created and its event handler attached before any property is
                // set, so handlers are in place when Load later sets the combo selections.
                _grpWatchlist = new CustomGroupBox();
                _HeadlineWatchLists = new CustomHeadline();
                _lblInterval = new CustomLabel();
                _cmboInterval = new CustomComboBox(null);
                // The interval and watchlist combos both lead to FillIndicators, and the indicator
                // combo leads to LoadAvailableStrategies, forming the chain interval or watchlist
                // → indicators → available strategies.
                _cmboInterval.ComboBox_SelectedIndexChanged += cmboInterval_SelectedIndexChanged;
                _lblStrategyWatchlist = new CustomLabel();
                _cmboStrategyWatchList = new CustomComboBox(null);
                _cmboStrategyWatchList.ComboBox_SelectedIndexChanged += cmboStrategiesWatchlist_SelectedIndexChanged;
                _lblIndicators = new CustomLabel();
                _cmboIndicator = new CustomComboBox(null);
                _cmboIndicator.ComboBox_SelectedIndexChanged += cmboIndicator_SelectedIndexChanged;
                _HeadlineStrategies = new CustomHeadline();
                _lstAvailableStrategies = new CustomListBox();
                // Double-clicking an item moves it to the other list, the same action the add and
                // remove buttons perform for a multi-selection.
                _lstAvailableStrategies.ItemDoubleClicked += lstAvailableStrategies_CellDoubleClick;
                _lstSelectedStrategies1 = new CustomListBox();
                _lstSelectedStrategies1.ItemDoubleClicked += lstSelectedStrategies_CellDoubleClick;
                _btnAdd = new FlatAutoHideToolbarItem();
                _btnAdd.Click += btnAddStrategy_Click;
                _btnRemove = new FlatAutoHideToolbarItem();
                _btnRemove.Click += btnRemoveStrategy_Click;
                _btnClose = new CustomButton();
                _btnClose.Click += btnCloseWatchlist_Click;
                // Layout is suspended on both the group box and the form while children are added
                // and positioned, and resumed at the end of this method.
                this._grpWatchlist.SuspendLayout();
                this.SuspendLayout();
                //
                //_grpWatchlist
                //
                this._grpWatchlist.BackColor = System.Drawing.Color.Transparent;
                this._grpWatchlist.Controls.Add(this._HeadlineWatchLists);
                this._grpWatchlist.Controls.Add(this._lblInterval);
                this._grpWatchlist.Controls.Add(this._cmboInterval);
                this._grpWatchlist.Controls.Add(this._lblStrategyWatchlist);
                this._grpWatchlist.Controls.Add(this._cmboStrategyWatchList);
                this._grpWatchlist.Controls.Add(this._lblIndicators);
                this._grpWatchlist.Controls.Add(this._cmboIndicator);
                this._grpWatchlist.Controls.Add(this._HeadlineStrategies);
                this._grpWatchlist.Controls.Add(this._lstAvailableStrategies);
                this._grpWatchlist.Controls.Add(this._lstSelectedStrategies1);
                this._grpWatchlist.Controls.Add(this._btnAdd);
                this._grpWatchlist.Controls.Add(this._btnRemove);
                this._grpWatchlist.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                // All positions below are left-to-right coordinates; under Arabic, UpdateLayout
                // mirrors them inside their parent.
                this._grpWatchlist.Location = new System.Drawing.Point(10, 39);
                this._grpWatchlist.Name = Extension.S(-1547446362 ^ -1547496560);
                this._grpWatchlist.Size = new System.Drawing.Size(635, 473);
                this._grpWatchlist.TabIndex = 12;
                this._grpWatchlist.TabStop = false;
                //
                //_HeadlineWatchLists
                //
                this._HeadlineWatchLists.BackColor = System.Drawing.Color.Transparent;
                // This headline text is overwritten by SetControlsText, which runs after this
                // method.
                this._HeadlineWatchLists.HeadlineText = Extension.S(-1955351771 ^ -1955364989) ;
                this._HeadlineWatchLists.Location = new System.Drawing.Point(18, 15);
                this._HeadlineWatchLists.Name = Extension.S(-1547446362 ^ -1547494550);
                this._HeadlineWatchLists.Size = new System.Drawing.Size(602, 18);
                this._HeadlineWatchLists.TabIndex = 28;
                this._HeadlineWatchLists.NonResizableFont = true;
                //
                //_lblInterval
                //
                this._lblInterval.BackColor = System.Drawing.Color.Transparent;
                this._lblInterval.Location = new System.Drawing.Point(25, 43);
                this._lblInterval.Name = Extension.S(2086189940 ^ 2086172926);
                this._lblInterval.Size = new System.Drawing.Size(120, 18);
                this._lblInterval.TabIndex = 25;
                this._lblInterval.NonResizableFont = true;
                //
                //_cmboInterval
                //
                this._cmboInterval.BackColor = System.Drawing.Color.Transparent;
                this._cmboInterval.Location = new System.Drawing.Point(160, 43);
                this._cmboInterval.Name = Extension.S(-1764987428 ^ -1764970800);
                // Each combo starts with no selection; the Load handler sets the first selections
                // after the items are filled.
                this._cmboInterval.SelectedIndex = -1;
                this._cmboInterval.SelectedItem = null;
                this._cmboInterval.Size = new System.Drawing.Size(185, 23);
                this._cmboInterval.TabIndex = 43;
                this._cmboInterval.NonResizableFont = true;
                //
                //_lblStrategyWatchlist
                //
                this._lblStrategyWatchlist.BackColor = System.Drawing.Color.Transparent;
                this._lblStrategyWatchlist.Location = new System.Drawing.Point(25, 74);
                this._lblStrategyWatchlist.Name = Extension.S(-805057894 ^ -805108098);
                this._lblStrategyWatchlist.Size = new System.Drawing.Size(100, 18);
                this._lblStrategyWatchlist.TabIndex = 25;
                this._lblStrategyWatchlist.NonResizableFont = true;
                //
                //_cmboStrategyWatchList
                //
                this._cmboStrategyWatchList.BackColor = System.Drawing.Color.Transparent;
                this._cmboStrategyWatchList.Location = new System.Drawing.Point(160, 74);
                this._cmboStrategyWatchList.Name = Extension.S(-407308164 ^ -407358104);
                this._cmboStrategyWatchList.SelectedIndex = -1;
                this._cmboStrategyWatchList.SelectedItem = null;
                this._cmboStrategyWatchList.Size = new System.Drawing.Size(185, 23);
                this._cmboStrategyWatchList.TabIndex = 43;
                this._cmboStrategyWatchList.NonResizableFont = true;
                //
                //_lblIndicators
                //
                this._lblIndicators.BackColor = System.Drawing.Color.Transparent;
                this._lblIndicators.Location = new System.Drawing.Point(25, 105);
                this._lblIndicators.Name = Extension.S(-697838288 ^ -697886714);
                this._lblIndicators.Size = new System.Drawing.Size(100, 18);
                this._lblIndicators.TabIndex = 25;
                this._lblIndicators.NonResizableFont = true;
                //
                //_cmboIndicator
                //
                this._cmboIndicator.BackColor = System.Drawing.Color.Transparent;
                this._cmboIndicator.Location = new System.Drawing.Point(160, 105);
                this._cmboIndicator.Name = Extension.S(-235736382 ^ -235782256);
                this._cmboIndicator.SelectedIndex = -1;
                this._cmboIndicator.SelectedItem = null;
                this._cmboIndicator.Size = new System.Drawing.Size(185, 23);
                this._cmboIndicator.TabIndex = 43;
                this._cmboIndicator.NonResizableFont = true;
                //
                //_HeadlineStrategies
                //
                this._HeadlineStrategies.BackColor = System.Drawing.Color.Transparent;
                this._HeadlineStrategies.HeadlineText = Extension.S(-266300288 ^ -266315738) ;
                this._HeadlineStrategies.Location = new System.Drawing.Point(18, 138);
                this._HeadlineStrategies.Name = Extension.S(592191197 ^ 592237485);
                this._HeadlineStrategies.Size = new System.Drawing.Size(602, 18);
                this._HeadlineStrategies.TabIndex = 28;
                this._HeadlineStrategies.NonResizableFont = true;
                //
                //_lstAvailableStrategies
                //
                this._lstAvailableStrategies.BackColor = Main.CurrentTheme.ListBox_BackColor;
                this._lstAvailableStrategies.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this._lstAvailableStrategies.Location = new System.Drawing.Point(20, 166);
                this._lstAvailableStrategies.PreventDeSelection = false;
                this._lstAvailableStrategies.Name = Extension.S(-596274364 ^ -596287798);
                this._lstAvailableStrategies.Size = new System.Drawing.Size(275, 289);
                this._lstAvailableStrategies.TabIndex = 19;
                this._lstAvailableStrategies.NonResizableFont = true;
                //
                //_lstStrategies1
                //
                this._lstSelectedStrategies1.BackColor = Main.CurrentTheme.ListBox_BackColor;
                this._lstSelectedStrategies1.BorderStyle = System.Windows.Forms.BorderStyle.None;
                // The two lists are laid out side by side in the 635-wide group box: available at
                // X 20 to 295, selected at X 345 to 620.
                this._lstSelectedStrategies1.Location = new System.Drawing.Point(345, 166);
                this._lstSelectedStrategies1.PreventDeSelection = false;
                this._lstSelectedStrategies1.Name = Extension.S(-1409005705 ^ -1408988471);
                this._lstSelectedStrategies1.Size = new System.Drawing.Size(275, 289);
                this._lstSelectedStrategies1.TabIndex = 25;
                this._lstSelectedStrategies1.NonResizableFont = true;
                //
                //_btnAdd
                //
                this._btnAdd.IsMouseHover = false;
                this._btnAdd.ItemImage = null;
                this._btnAdd.ItemText = "";
                // The add and remove buttons sit in the 50-pixel gap between the lists, at X 303
                // to 337, stacked at Y 250 and 298.
                this._btnAdd.Location = new System.Drawing.Point(303, 250);
                this._btnAdd.Name = Extension.S(886195031 ^ 886214331);
                this._btnAdd.Selectable = true;
                this._btnAdd.Size = new System.Drawing.Size(34, 33);
                this._btnAdd.Style = ItemStyle.Regular;
                this._btnAdd.TabIndex = 30;
                this._btnAdd.TextColor = Color.Empty;
                this._btnAdd.NonResizableFont = true;
                //
                //_btnRemove
                //
                this._btnRemove.IsMouseHover = false;
                this._btnRemove.ItemImage = null;
                this._btnRemove.ItemText = "";
                this._btnRemove.Location = new System.Drawing.Point(303, 298);
                this._btnRemove.Name = Extension.S(-618471139 ^ -618516719);
                this._btnRemove.Selectable = true;
                this._btnRemove.Size = new System.Drawing.Size(34, 33);
                this._btnRemove.Style = ItemStyle.Regular;
                this._btnRemove.TabIndex = 31;
                this._btnRemove.TextColor = Color.Empty;
                this._btnRemove.NonResizableFont = true;
                //
                //_btnClose
                //
                this._btnClose.Text = Extension.S(-1549677808 ^ -1549728478);
                // The close button is added to the form itself, not the group box, so UpdateLayout
                // mirrors it against the dialog width.
                this._btnClose.Location = new System.Drawing.Point(569, 533);
                this._btnClose.Name = Extension.S(351238485 ^ 351254293);
                this._btnClose.Size = new System.Drawing.Size(75, 22);
                this._btnClose.TabIndex = 8;
                this._btnClose.Text =  Extension.S(-850146419 ^ -850197057);
                this._btnClose.NonResizableFont = true;
                //
                //frmStrategiesWatchlist
                //
                this.Controls.Add(this._grpWatchlist);
                this.Controls.Add(this._btnClose);

                // Layout is resumed on the group box first, then on the form, reversing the order
                // it was suspended in.
                this._grpWatchlist.ResumeLayout(false);
                this._grpWatchlist.PerformLayout();

                this.ResumeLayout(false);

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Method for Setting the Controls Direction
        /// </summary>
        /// <remarks></remarks>
        private void SetControlsDirection()
        {
            try
            {
                // Right-to-left is switched on only for Arabic; otherwise the inherited setting is
                // left unchanged.
                if (GlobalFlags.IsArabic)
                {
                    this.RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Method for Setting the Text of the Controls
        /// </summary>
        /// <remarks></remarks>
        private void SetControlsText()
        {
            try
            {
                // Each caption is produced by TcTextTranslation.ArabizingFormText from a key
                // string and a number, replacing any text set earlier in InitDesigner.
                this.TitleText = TcTextTranslation.ArabizingFormText(Extension.S(-340941255 ^ -340921423), 26);
                this._lblInterval.Text = TcTextTranslation.ArabizingFormText(Extension.S(-1681582116 ^ -1681532486), 1);
                this._lblStrategyWatchlist.Text = TcTextTranslation.ArabizingFormText(Extension.S(1072515744 ^ 1072530630), 2);
                this._lblIndicators.Text = TcTextTranslation.ArabizingFormText(Extension.S(-473256990 ^ -473275004), 8);
                this._HeadlineWatchLists.HeadlineText = TcTextTranslation.ArabizingFormText(Extension.S(-996403759 ^ -996353097), 6);
                this._HeadlineStrategies.HeadlineText = TcTextTranslation.ArabizingFormText(Extension.S(-525581976 ^ -525562098), 7);
                this._btnClose.Text = TcTextTranslation.ArabizingFormText(Extension.S(-1253007126 ^ -1252985502), 15);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Method for Setting the Properties of Controls
        /// </summary>
        private void setControlsProperties()
        {
            try
            {
                this._btnAdd.BackColor = Color.Transparent;
                this._btnRemove.BackColor = Color.Transparent;
                // Under Arabic the lists swap sides after UpdateLayout, so the arrow images are
                // swapped too and the add button's image points toward wherever the selected list
                // ends up.
                if (GlobalFlags.IsArabic)
                {
                    this._btnAdd.ItemImage = Main.CurrentTheme.Watchlist_Image_Left;
                    this._btnRemove.ItemImage = Main.CurrentTheme.Watchlist_Image_Right;
                }
                else
                {
                    this._btnAdd.ItemImage = Main.CurrentTheme.Watchlist_Image_Right;
                    this._btnRemove.ItemImage = Main.CurrentTheme.Watchlist_Image_Left;
                }
                this._lstSelectedStrategies1.TickImage = Main.CurrentTheme.Watchlist_Image_Tick;
                // Both lists allow several items to be picked at once, which the add and remove
                // button handlers rely on when they walk SelectedItems.
                this._lstAvailableStrategies.MultiSelect = true;
                this._lstSelectedStrategies1.MultiSelect = true;
                this._lstSelectedStrategies1.ShowTick = true;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

        }

        /// <summary>
        /// Method for Updating the Layout of the Controls for RTL
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                // Mirroring uses newX = parentWidth − controlWidth − oldX. For example, in the
                // 635-wide group box the available list moves from X 20 to 635 − 275 − 20 = 340,
                // the selected list from 345 to 15, and the add button from 303 to 298, so the two
                // lists trade sides. Applying the formula again restores the original X.
                if (GlobalFlags.IsArabic)
                {
                    // The group box and close button belong to the form, so they are mirrored
                    // against the dialog width: a dialog width W puts the group box at W − 645 and
                    // the close button at W − 644.
                    _grpWatchlist.Location = new Point(base.Width - _grpWatchlist.Size.Width - _grpWatchlist.Location.X, _grpWatchlist.Location.Y);
                    _btnClose.Location = new Point(base.Width - _btnClose.Size.Width - _btnClose.Location.X, _btnClose.Location.Y);

                    // Controls inside the group box are mirrored against the group box width, not
                    // the dialog width.
                    _HeadlineStrategies.Location = new Point(_grpWatchlist.Width - _HeadlineStrategies.Size.Width - _HeadlineStrategies.Location.X, _HeadlineStrategies.Location.Y);
                    _lblInterval.Location = new Point(_grpWatchlist.Width - _lblInterval.Size.Width - _lblInterval.Location.X, _lblInterval.Location.Y);
                    _cmboInterval.Location = new Point(_grpWatchlist.Width - _cmboInterval.Size.Width - _cmboInterval.Location.X, _cmboInterval.Location.Y);

                    _lblStrategyWatchlist.Location = new Point(_grpWatchlist.Width - _lblStrategyWatchlist.Size.Width - _lblStrategyWatchlist.Location.X, _lblStrategyWatchlist.Location.Y);
                    _cmboStrategyWatchList.Location = new Point(_grpWatchlist.Width - _cmboStrategyWatchList.Size.Width - _cmboStrategyWatchList.Location.X, _cmboStrategyWatchList.Location.Y);

                    _lblIndicators.Location = new Point(_grpWatchlist.Width - _lblIndicators.Size.Width - _lblIndicators.Location.X, _lblIndicators.Location.Y);
                    _cmboIndicator.Location = new Point(_grpWatchlist.Width - _cmboIndicator.Size.Width - _cmboIndicator.Location.X, _cmboIndicator.Location.Y);

                    _HeadlineWatchLists.Location = new Point(_grpWatchlist.Width - _HeadlineWatchLists.Size.Width - _HeadlineWatchLists.Location.X, _HeadlineWatchLists.Location.Y);

                    _lstAvailableStrategies.Location = new Point(_grpWatchlist.Width - _lstAvailableStrategies.Size.Width - _lstAvailableStrategies.Location.X, _lstAvailableStrategies.Location.Y);
                    _btnAdd.Location = new Point(_grpWatchlist.Width - _btnAdd.Size.Width - _btnAdd.Location.X, _btnAdd.Location.Y);
                    _btnRemove.Location = new Point(_grpWatchlist.Width - _btnRemove.Size.Width - _btnRemove.Location.X, _btnRemove.Location.Y);
                    _lstSelectedStrategies1.Location = new Point(_grpWatchlist.Width - _lstSelectedStrategies1.Size.Width - _lstSelectedStrategies1.Location.X, _lstSelectedStrategies1.Location.Y);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void FillIntervals()
        {
            // Rebuilds the interval combo with three fixed entries. Each entry stores a value
            // string for the filters to compare, plus a translated display text.
            _cmboInterval.SuspendLayout();
            _cmboInterval.Items.Clear();

            _cmboInterval.Items.Add(new ExtendedComboBoxItem(Extension.S(688718322 ^ 688737750), TcTextTranslation.ArabizingFormText(Extension.S(102178807 ^ 102193055), 31)));
            _cmboInterval.Items.Add(new ExtendedComboBoxItem(Extension.S(955612057 ^ 955592335), TcTextTranslation.ArabizingFormText(Extension.S(1163703703 ^ 1163721321), 13)));
            _cmboInterval.Items.Add(new ExtendedComboBoxItem(Extension.S(791952941 ^ 791964411), TcTextTranslation.ArabizingFormText(Extension.S(-1753100291 ^ -1753120765), 14)));

            _cmboInterval.ResumeLayout();
        }

        private void FillStrategyTypes()
        {
            // The first three entries carry StrategyType names as values, and any user watchlists
            // follow, so index 0 is the StrategyType.All entry that the Load handler selects.
            _cmboStrategyWatchList.SuspendLayout();
            _cmboStrategyWatchList.Items.Clear();

            _cmboStrategyWatchList.Items.Add(new ExtendedComboBoxItem(StrategyType.All.ToString(), TcTextTranslation.ArabizingFormText(Extension.S(57449470 ^ 57463702), 10)));
            _cmboStrategyWatchList.Items.Add(new ExtendedComboBoxItem(StrategyType.Charting.ToString(), TcTextTranslation.ArabizingFormText(Extension.S(2107136034 ^ 2107117642), 11)));
            _cmboStrategyWatchList.Items.Add(new ExtendedComboBoxItem(StrategyType.TickerForm.ToString(), TcTextTranslation.ArabizingFormText(Extension.S(-1253007126 ^ -1252988798), 12)));

            //get the available watchlists
            List<clsStrategyWatchlistInfo> allAvailableStrategies;
            // Each watchlist returned here is appended with its WatchlistID as the value and its
            // WatchlistName as the display text; an empty result leaves only the three fixed
            // entries.
            allAvailableStrategies = cls_StrategiesWatchlistOperation.Instance.GetAllAvailableWatchlists();
            if (allAvailableStrategies.Count > 0)
            {
                foreach (clsStrategyWatchlistInfo cls in allAvailableStrategies)
                {
                    _cmboStrategyWatchList.Items.Add(new ExtendedComboBoxItem(cls.WatchlistID, cls.WatchlistName));
                }
            }

            _cmboStrategyWatchList.ResumeLayout();
        }

        private void FillIndicators()
        {
            try
            {
                // Rebuilds the indicator combo from every strategy that passes the current
                // interval and watchlist filters, then adds one fixed leading entry ahead of the
                // collected indicator IDs.
                _cmboIndicator.SuspendLayout();
                this._cmboIndicator.Items.Clear();

                List<string> list = new List<string>();
                List<string> lstWatchlistStrategies = null;

                // Both the watchlist combo and the interval combo must already have a selection: a
                // null SelectedItem makes this cast yield null, the ItemValue access throws, and
                // the catch below logs it, leaving the indicator combo empty.
                string watchlistId = ((ExtendedComboBoxItem)this._cmboStrategyWatchList.SelectedItem).ItemValue;
                // The membership list is fetched only for watchlists that IsUserMade reports as
                // user-made; for other values it stays null.
                if (cls_StrategiesWatchlistOperation.Instance.IsUserMade(watchlistId))
                {
                    lstWatchlistStrategies = cls_StrategiesWatchlistOperation.Instance.WatchlistStrategies(watchlistId);
                }

                string dataInterval = ((ExtendedComboBoxItem)this._cmboInterval.SelectedItem).ItemValue;
                // Iterates over a copy of the strategy keys, so the loop does not enumerate the
                // live key collection while GetStrategy is called for each key.
                foreach (string strategyId in new List<string>(cls_StrategyBackTesting_Operation.Instance.GetAllStrategies().Keys))
                {
                    cls_BackTesting_Info strategyInfo = cls_StrategyBackTesting_Operation.Instance.GetStrategy(strategyId);

                    // Unless the selected interval is the one fixed value that lets every interval
                    // through, strategies whose DataInterval differs from the selection are
                    // skipped.
                    if (dataInterval != Extension.S(351238485 ^ 351221105) && strategyInfo.DataInterval != dataInterval)
                        continue;

                    string listType = watchlistId.ToLower();
                    // The watchlist value is lower-cased and compared with three fixed strings.
                    // The first passes every strategy type, and the other two restrict to
                    // TickerForm or Charting strategies. Any other value is treated as a user
                    // watchlist and needs the strategy to be a member of it.
                    if (listType != Extension.S(-765338072 ^ -765357556))
                    {
                        if (listType == Extension.S(1994562847 ^ 1994544003))
                        {
                            if (strategyInfo.StrategyType != StrategyType.TickerForm)
                                continue;
                        }
                        else if (listType == Extension.S(240627106 ^ 240608020))
                        {
                            if (strategyInfo.StrategyType != StrategyType.Charting)
                                continue;
                        }
                        else if (lstWatchlistStrategies == null || !lstWatchlistStrategies.Contains(strategyInfo.Identifier))
                        {
                            // With no membership list, for example a value that IsUserMade
                            // rejects, every strategy is skipped here and the indicator combo ends
                            // up with only its leading entry.
                            continue;
                        }
                    }

                    // Indicator IDs are deduplicated with a linear Contains check, so they appear
                    // in the order first met across strategies; for example strategies with
                    // indicators A,B and B,C yield A, B, C.
                    foreach (string indicatorId in cls_StrategyBackTesting_Operation.GetUniqueIndicatorInBackTestingInfo(strategyInfo))
                    {
                        if (!list.Contains(indicatorId))
                        {
                            list.Add(indicatorId);
                        }
                    }
                }

                // The leading entry's value is the one fixed value that LoadAvailableStrategies
                // and MoveToAvailableWatchlist treat as "no indicator filter".
                this._cmboIndicator.Items.Add(new ExtendedComboBoxItem(Extension.S(-1127559149 ^ -1111617199 ^ 24415590), TcTextTranslation.ArabizingFormText(Extension.S(1203518936 ^ 1203504124), 11)));

                foreach (string indicatorId in list)
                {
                    this._cmboIndicator.Items.Add(new ExtendedComboBoxItem(indicatorId, indicatorId));
                }

                // Selecting index 0 picks the leading entry, and the indicator change handler then
                // rebuilds the available list.
                this._cmboIndicator.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                // Layout is resumed in finally so the combo is not left suspended when the rebuild
                // fails.
                _cmboIndicator.ResumeLayout();
            }
        }

        #endregion
        #region --========> .:: EVENTS ::. <========--

        /// <summary>
        /// Runs once the form loads, wired in InitializeComponent, and sets the starting state of
        /// both lists and all three combos.
        /// </summary>
        public void frm_StrategiesWatchlist_Load(object sender, EventArgs e)
        {
            try
            {
                //load the selected strategies
                LoadSelectedStrategies(_lstSelectedStrategies);

                // The selected list is filled before any combo is selected, so the available list
                // built later through the handler chain already excludes strategies that are
                // selected.
                FillIntervals();
                FillStrategyTypes();

                // The watchlist is selected through SelectedIndexWithoutEvetns before the interval
                // is set, so that FillIndicators, reached from the interval change, finds both
                // combos selected.
                this._cmboStrategyWatchList.SelectedIndexWithoutEvetns = 0;
                // Setting the interval leads through the handlers to FillIndicators and then
                // LoadAvailableStrategies, which fill the remaining combo and list.
                this._cmboInterval.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Any interval change rebuilds the indicator list, which in turn reloads the available
        /// strategies.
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
        /// A watchlist change goes through the same rebuild path as an interval change.
        /// </summary>
        private void cmboStrategiesWatchlist_SelectedIndexChanged(object sender, EventArgs e)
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
        /// Only the available list is rebuilt; the selected list keeps its items across filter
        /// changes.
        /// </summary>
        private void cmboIndicator_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.LoadAvailableStrategies();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Moves one double-clicked item from the available list to the selected list.
        /// </summary>
        private void lstAvailableStrategies_CellDoubleClick(object sender, CustomListBox.ItemActionEventArgs e)
        {
            try
            {
                string name = e.Item.Name;
                // Items without a Name cannot be looked up by identifier, so they are ignored.
                if (String.IsNullOrEmpty(name))
                    return;
                this.MoveToSelectedWatchlist(name, e.Item.Text);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Moves one double-clicked item back out of the selected list.
        /// </summary>
        private void lstSelectedStrategies_CellDoubleClick(object sender, CustomListBox.ItemActionEventArgs e)
        {
            try
            {
                string name = e.Item.Name;
                if (String.IsNullOrEmpty(name))
                    return;
                this.MoveToAvailableWatchlist(name, e.Item.Text);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Moves every chosen item from the available list to the selected list, with layout of
        /// both lists suspended during the move.
        /// </summary>
        private void btnAddStrategy_Click(object sender, EventArgs e)
        {
            this._lstAvailableStrategies.SuspendLayout();
            this._lstSelectedStrategies1.SuspendLayout();
            try
            {
                // Names and texts are gathered first and the moves happen afterwards, so the lists
                // are not changed while SelectedItems is being enumerated; keying by Name also
                // collapses duplicates.
                Dictionary<string, string> items = new Dictionary<string, string>();
                foreach (CustomListBoxItem item in this._lstAvailableStrategies.SelectedItems)
                {
                    // Hidden items and items without a Name are left where they are.
                    if (item.Visible&& item.Name!=null)
                        items[item.Name] = item.Text;
                }
                foreach (string key in items.Keys)
                {
                    this.MoveToSelectedWatchlist(key, items[key]);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            // The resume calls sit after the try/catch, and every exception is caught, so layout
            // is always resumed.
            this._lstSelectedStrategies1.ResumeLayout();
            this._lstAvailableStrategies.ResumeLayout();
        }

        /// <summary>
        /// Mirrors the add handler in the other direction, passing each chosen selected item to
        /// MoveToAvailableWatchlist.
        /// </summary>
        private void btnRemoveStrategy_Click(object sender, EventArgs e)
        {
            this._lstAvailableStrategies.SuspendLayout();
            this._lstSelectedStrategies1.SuspendLayout();
            try
            {
                Dictionary<string, string> items = new Dictionary<string, string>();
                foreach (CustomListBoxItem item in this._lstSelectedStrategies1.SelectedItems)
                {
                    if (item.Visible && item.Name != null)
                        items[item.Name] = item.Text;
                }
                foreach (string key in items.Keys)
                {
                    this.MoveToAvailableWatchlist(key, items[key]);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            this._lstSelectedStrategies1.ResumeLayout();
            this._lstAvailableStrategies.ResumeLayout();
        }

        /// <summary>
        /// The close button is the only shown path that sets DialogResult.OK, after which the
        /// caller can read GetSelectedStrategies.
        /// </summary>
        private void btnCloseWatchlist_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        /// <summary>
        /// Rebuilds the available list from every known strategy that is not already selected and
        /// that passes the interval, watchlist and indicator filters; these are the same rules
        /// FillIndicators uses, plus the indicator check.
        /// </summary>
        private void LoadAvailableStrategies()
        {
            try
            {
                this._lstAvailableStrategies.SuspendLayout();
                _lstAvailableStrategies.Items.Clear();

                string watchlistId = ((ExtendedComboBoxItem)this._cmboStrategyWatchList.SelectedItem).ItemValue;
                List<string> lstWatchlistStrategies = null;
                if (cls_StrategiesWatchlistOperation.Instance.IsUserMade(watchlistId))
                {
                    lstWatchlistStrategies = cls_StrategiesWatchlistOperation.Instance.WatchlistStrategies(watchlistId);
                }

                string dataInterval = ((ExtendedComboBoxItem)this._cmboInterval.SelectedItem).ItemValue;
                string indicatorId = ((ExtendedComboBoxItem)this._cmboIndicator.SelectedItem).ItemValue;

                foreach (cls_BackTesting_Info strategyInfo in cls_StrategyBackTesting_Operation.Instance.GetAllStrategies().Values)
                {
                    // Skipping strategies already in the selected list keeps each identifier in at
                    // most one of the two lists.
                    if (_lstSelectedStrategies1.Items.ContainsName(strategyInfo.Identifier))
                        continue;

                    if (dataInterval != Extension.S(1203518936 ^ 1203532284) && strategyInfo.DataInterval != dataInterval)
                        continue;

                    string listType = watchlistId.ToLower();
                    if (listType != Extension.S(2102383723 ^ 2102368335))
                    {
                        if (listType == Extension.S(-1361941312 ^ -1361927588))
                        {
                            if (strategyInfo.StrategyType != StrategyType.TickerForm)
                                continue;
                        }
                        else if (listType == Extension.S(-553394129 ^ -553439591))
                        {
                            if (strategyInfo.StrategyType != StrategyType.Charting)
                                continue;
                        }
                        else if (lstWatchlistStrategies == null || !lstWatchlistStrategies.Contains(strategyInfo.Identifier))
                        {
                            continue;
                        }
                    }

                    // Unless the leading "no filter" indicator entry is selected, only strategies
                    // whose unique indicators include the chosen indicator are listed.
                    if (indicatorId != Extension.S(102178807 ^ 102192083) && !cls_StrategyBackTesting_Operation.GetUniqueIndicatorInBackTestingInfo(strategyInfo).Contains(indicatorId))
                        continue;

                    // Name carries the identifier used for later lookups and moves, and Text
                    // carries the title from GetStrategyTitle.
                    CustomListBoxItem item = new CustomListBoxItem();
                    item.Name = strategyInfo.Identifier;
                    item.Text = cls_StrategyBackTesting_Operation.Instance.GetStrategyTitle(strategyInfo.Identifier);
                    _lstAvailableStrategies.Items.Add(item);
                }

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                this._lstAvailableStrategies.ResumeLayout();
            }
        }

        /// <summary>
        /// Replaces the contents of the selected list with the given identifiers, in their given
        /// order. An identifier for which GetStrategy returns null is dropped silently.
        /// </summary>
        public void LoadSelectedStrategies(List<string> lstStrategies)
        {
            try
            {
                this._lstSelectedStrategies1.SuspendLayout();
                _lstSelectedStrategies1.Items.Clear();
                foreach (string strategyId in lstStrategies)
                {
                    cls_BackTesting_Info strategyInfo = cls_StrategyBackTesting_Operation.Instance.GetStrategy(strategyId);
                    if (strategyInfo == null)
                        continue;

                    CustomListBoxItem item = new CustomListBoxItem();
                    item.Name = strategyInfo.Identifier;
                    item.Text = cls_StrategyBackTesting_Operation.Instance.GetStrategyTitle(strategyInfo.Identifier);
                    _lstSelectedStrategies1.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                this._lstSelectedStrategies1.ResumeLayout();
            }
        }

        /// <summary>
        /// Returns the Names of the selected list items in display order, which reflects any moves
        /// made in the dialog rather than the list passed to the constructor.
        /// </summary>
        public List<string> GetSelectedStrategies()
        {
            List<string> items = new List<string>();
            for (int i = 0; i < this._lstSelectedStrategies1.Items.Count; i++)
            {
                items.Add(this._lstSelectedStrategies1.Items[i].Name);
            }

            return items;
        }

        /// <summary>
        /// Adds the strategy to the selected list and removes the available item found through the
        /// string indexer with the same identifier; the selected list gets no filter check.
        /// </summary>
        private void MoveToSelectedWatchlist(string strategyId, string strategyName)
        {
            // add to selected strategies 

            CustomListBoxItem item = new CustomListBoxItem();
            item.Name = strategyId;
            item.Text = strategyName;
            _lstSelectedStrategies1.Items.Add(item);

            // remove from available watchlist 

            _lstAvailableStrategies.Items.Remove(_lstAvailableStrategies.Items[strategyId]);
        }

        /// <summary>
        /// Takes a strategy out of the selected list and puts it back into the available list only
        /// if it passes the current interval, watchlist and indicator filters, the same rules
        /// LoadAvailableStrategies applies.
        /// </summary>
        private void MoveToAvailableWatchlist(string strategyId, string strategyName)
        {
            // add to available strategies if in the current watchlist and strategyDataInterval 

            CustomListBoxItem item = new CustomListBoxItem();
            item.Name = strategyId;
            item.Text = strategyName;

            // remove from selected strategies 

            _lstSelectedStrategies1.Items.Remove(_lstSelectedStrategies1.Items[strategyId]);


            // The item has already been removed from the selected list at this point, so an
            // unknown strategy, or one that fails a filter below, ends up in neither list until
            // LoadAvailableStrategies rebuilds the available list.
            cls_BackTesting_Info cls_backTetingInfo = cls_StrategyBackTesting_Operation.Instance.GetStrategy(strategyId);
            if (cls_backTetingInfo == null)
                return;

            List<string> lstWatchlistStrategies = null;
            string watchlistId = ((ExtendedComboBoxItem)_cmboStrategyWatchList.SelectedItem).ItemValue;
            if (cls_StrategiesWatchlistOperation.Instance.IsUserMade(watchlistId))
            {
                lstWatchlistStrategies = cls_StrategiesWatchlistOperation.Instance.WatchlistStrategies(watchlistId);
            }

            string dataInterval = ((ExtendedComboBoxItem)_cmboInterval.SelectedItem).ItemValue;
            string indicatorId = ((ExtendedComboBoxItem)_cmboIndicator.SelectedItem).ItemValue;

            // These early returns repeat, rule for rule, the interval and watchlist checks in
            // LoadAvailableStrategies, so the available list stays the same as a full rebuild
            // would produce.
            if (dataInterval != Extension.S(1484074736 ^ 1484088020) && cls_backTetingInfo.DataInterval != dataInterval)
            {
                return;
            }

            string listType = watchlistId.ToLower();
            if (listType != Extension.S(251856853 ^ 251874289))
            {
                if (listType == Extension.S(373569671 ^ 373618203))
                {
                    if (cls_backTetingInfo.StrategyType != StrategyType.TickerForm)
                    {
                        return;
                    }
                }
                else if (listType == Extension.S(-1755728575 ^ -1755743241))
                {
                    if (cls_backTetingInfo.StrategyType != StrategyType.Charting)
                    {
                        return;
                    }
                }
                else if (lstWatchlistStrategies == null || !lstWatchlistStrategies.Contains(cls_backTetingInfo.Identifier))
                {
                    return;
                }
            }

            if (indicatorId != Extension.S(164329923 ^ 164312551) && !cls_StrategyBackTesting_Operation.GetUniqueIndicatorInBackTestingInfo(cls_backTetingInfo).Contains(indicatorId))
            {
                return;
            }

            // Reached only when every filter passes; the item reuses the id and name that were
            // passed in.
            _lstAvailableStrategies.Items.Add(item);
        }
        #region Desinger Genereated Code

        // Initializes the Component
        private IContainer icContainer = null;
        /// <summary>
        /// Disposes the component container created in InitializeComponent before the base class
        /// disposes the form and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && icContainer != null)
            {
                icContainer.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the form-level settings: a 654 by 566 client area, no maximize, minimize or icon,
        /// and the Load handler that starts the dialog's data flow.
        /// </summary>
        private void InitializeComponent()
        {
            icContainer = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = Extension.S(19717306 ^ 19665522);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            //
            //frmStrategiesWatchlist
            //
            this.ClientSize = new System.Drawing.Size(654, 566);
            this.Load += frm_StrategiesWatchlist_Load;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
        }

        #endregion
    }
}
