/*
 * Provides a two-list editor for choosing which technical signals are visible. The left list shows
 * the signals from AvailableSignals that belong to the category picked in the combo box and are
 * not yet chosen. The right list shows the chosen signals in their stored order. ReloadProperties
 * seeds the shared ListedColumns key list and refills both lists. Double-clicks and the add and
 * remove buttons then move keys between the lists and keep ListedColumns in step. GetProperties
 * writes the right list's keys, in display order, into the settings object given to the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using TickerChartLive.Services.MarketScope;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.TechnicalSignals
{
    /// <summary>
    /// Nearly every handler and fill method catches its exceptions and logs them through
    /// ServerLogger, so a failure leaves the lists partly updated rather than stopping the host
    /// form.
    /// </summary>
    public class TechnicalSignals_EditSelectedSignals : UserControl
    {

        #region Fields


        ////--------------------_ Properties _--------------

        TickerChartLive_Properties.clsMarketScopeTechnicalSignalsProperties properties;

        /// <summary>
        /// Ordered signal keys currently chosen, mirroring the right list. It stays null until
        /// ReloadProperties runs, so the fill methods and MoveSignalToSelectedListed depend on that
        /// call coming first.
        /// </summary>
        private List<string> ListedColumns;
        
        #endregion

        #region Designer

        private System.ComponentModel.IContainer components;
        
        internal FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem btnRemoveColumn;
        internal FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem btnAddColumn;
        internal FenvoVo.CustomControls.CustomLabel lblSelectedColumns;
        internal FenvoVo.CustomControls.CustomLabel lblAvailableColumns;
        internal FenvoVo.CustomControls.CustomListBox lstSelectedColumns;
        internal FenvoVo.CustomControls.CustomListBox lstAvailableColumns;
        internal FenvoVo.CustomControls.CustomTextButton btnSelectAllSelectedColumns;
        internal FenvoVo.CustomControls.ComboBox.CustomComboBox cmboColumnsCategories;

        /// <summary>
        /// Standard container disposal; the child controls added in InitDesigner are disposed by
        /// the base UserControl through its Controls collection.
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
        /// Only sizes and names the control; the real child controls are built in InitDesigner,
        /// which the constructor calls right after this.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "TechnicalSignals_EditSelectedSignals";
            this.Size = new System.Drawing.Size(756, 532);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Creates every child control and wires its event before configuring it. The coordinates
        /// set below describe the left-to-right layout; UpdateLayout later mirrors them for Arabic.
        /// </summary>
        private void InitDesigner()
        {
            btnRemoveColumn = new FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem();
            // Remove and add buttons, list double-clicks, the category combo and the select-all
            // button each route to the handlers in the Events region.
            btnRemoveColumn.Click += btnRemoveSignal_Click;
            btnAddColumn = new FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem();
            btnAddColumn.Click += btnAddSignal_Click;
            lblSelectedColumns = new FenvoVo.CustomControls.CustomLabel();
            lblAvailableColumns = new FenvoVo.CustomControls.CustomLabel();
            lstSelectedColumns = new FenvoVo.CustomControls.CustomListBox();
            lstSelectedColumns.ItemDoubleClicked += lstSelectedSignals_CellDoubleClick;
            lstAvailableColumns = new FenvoVo.CustomControls.CustomListBox();
            lstAvailableColumns.ItemDoubleClicked += lstAvailableSignals_CellDoubleClick;
            // The designer leaves the combo empty with no selection; FillAllAvailableCategories
            // later fills it and selects the first entry.
            cmboColumnsCategories = new FenvoVo.CustomControls.ComboBox.CustomComboBox(null);
            cmboColumnsCategories.ComboBox_SelectedIndexChanged += cmboColumnsCategories_OnComboBoxSelectedIndexChanged;
            btnSelectAllSelectedColumns = new FenvoVo.CustomControls.CustomTextButton();
            btnSelectAllSelectedColumns.ButtonClicked += btnSelectAllSelectedColumns_ButtonClicked;
            this.SuspendLayout();
            // 
            // btnRemoveColumn
            // 
            btnRemoveColumn.Checked = false;
            btnRemoveColumn.IsMouseHover = false;
            btnRemoveColumn.ItemImage = null;
            btnRemoveColumn.ItemText = "";
            btnRemoveColumn.Location = new System.Drawing.Point(334, 256);
            btnRemoveColumn.Name = "btnRemoveColumn";
            btnRemoveColumn.Selectable = true;
            btnRemoveColumn.Size = new System.Drawing.Size(34, 33);
            btnRemoveColumn.Style = FenvoVo.AutoHideToolbar.ItemStyle.RoundButtons;
            btnRemoveColumn.TabIndex = 43;
            btnRemoveColumn.TextColor = System.Drawing.Color.Empty;
            btnRemoveColumn.NonResizableFont = true;
            // 
            // btnAddColumn
            // 
            btnAddColumn.Checked = false;
            btnAddColumn.IsMouseHover = false;
            btnAddColumn.ItemImage = null;
            btnAddColumn.ItemText = "";
            btnAddColumn.Location = new System.Drawing.Point(334, 209);
            btnAddColumn.Name = "btnAddColumn";
            btnAddColumn.Selectable = true;
            btnAddColumn.Size = new System.Drawing.Size(34, 33);
            btnAddColumn.Style = FenvoVo.AutoHideToolbar.ItemStyle.RoundButtons;
            btnAddColumn.TabIndex = 42;
            btnAddColumn.TextColor = System.Drawing.Color.Empty;
            btnAddColumn.NonResizableFont = true;
            // 
            // cmboColumnsCategories
            // 
            cmboColumnsCategories.BackColor = System.Drawing.Color.Transparent;
            cmboColumnsCategories.Location = new System.Drawing.Point(26, 45);
            cmboColumnsCategories.Name = "cmboColumnsCategories";
            cmboColumnsCategories.SelectedIndex = -1;
            cmboColumnsCategories.SelectedItem = null;
            cmboColumnsCategories.Size = new System.Drawing.Size(172, 26);
            cmboColumnsCategories.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            cmboColumnsCategories.NonResizableFont = true;
            // 
            // btnSelectAllSelectedColumns
            // 
            btnSelectAllSelectedColumns.BackColor = System.Drawing.Color.Transparent;
            btnSelectAllSelectedColumns.ButtonImage = null;
            btnSelectAllSelectedColumns.ButtonImageHover = null;
            btnSelectAllSelectedColumns.ButtonText = "";
            btnSelectAllSelectedColumns.Location = new System.Drawing.Point(406, 42);
            btnSelectAllSelectedColumns.Name = "btnSelectAllSelectedColumns";
            btnSelectAllSelectedColumns.Size = new System.Drawing.Size(172, 30);
            btnSelectAllSelectedColumns.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            btnSelectAllSelectedColumns.TabIndex = 17;
            btnSelectAllSelectedColumns.NonResizableFont = true;
            // 
            // lblSelectedColumns
            // 
            lblSelectedColumns.AutoSize = true;
            lblSelectedColumns.BackColor = System.Drawing.Color.Transparent;
            lblSelectedColumns.Location = new System.Drawing.Point(404, 20);
            lblSelectedColumns.Name = "lblSelectedColumns";
            lblSelectedColumns.Size = new System.Drawing.Size(109, 18);
            lblSelectedColumns.TabIndex = 41;
            // Placeholder text; SetControlsText replaces both label captions with translated
            // strings.
            lblSelectedColumns.Text = "-";
            lblSelectedColumns.NonResizableFont = true;
            // 
            // lblAvailableColumns
            // 
            lblAvailableColumns.AutoSize = true;
            lblAvailableColumns.BackColor = System.Drawing.Color.Transparent;
            lblAvailableColumns.Location = new System.Drawing.Point(24, 20);
            lblAvailableColumns.Name = "lblAvailableColumns";
            lblAvailableColumns.Size = new System.Drawing.Size(112, 18);
            lblAvailableColumns.TabIndex = 40;
            lblAvailableColumns.Text = "-";
            lblAvailableColumns.NonResizableFont = true;
            // 
            // lstSelectedColumns
            // 
            lstSelectedColumns.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
            lstSelectedColumns.BorderStyle = BorderStyle.None;
            lstSelectedColumns.ItemWidth = 0;
            lstSelectedColumns.Location = new System.Drawing.Point(407, 75);
            // MultiSelect is false here but setControlsProperties turns it on for both lists after
            // construction.
            lstSelectedColumns.MultiSelect = false;
            lstSelectedColumns.Name = "lstSelectedColumns";
            lstSelectedColumns.Padding = new Padding(4);
            lstSelectedColumns.SelectedIndex = -1;
            lstSelectedColumns.SelectedItem = null;
            lstSelectedColumns.ShowTick = false;
            lstSelectedColumns.ShowVerticalScroll = true;
            lstSelectedColumns.Size = new System.Drawing.Size(320, 367);
            lstSelectedColumns.TabIndex = 37;
            lstSelectedColumns.TickDisplayMode = FenvoVo.CustomControls.TickDisplayMode.CheckBox;
            lstSelectedColumns.TickImage = null;
            lstSelectedColumns.NonResizableFont = true;
            // 
            // lstAvailableColumns
            // 
            lstAvailableColumns.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
            lstAvailableColumns.BorderStyle = BorderStyle.None;
            lstAvailableColumns.ItemWidth = 0;
            lstAvailableColumns.Location = new System.Drawing.Point(27, 75);
            lstAvailableColumns.MultiSelect = false;
            lstAvailableColumns.Name = "lstAvailableColumns";
            lstAvailableColumns.Padding = new Padding(4);
            lstAvailableColumns.SelectedIndex = -1;
            lstAvailableColumns.SelectedItem = null;
            lstAvailableColumns.ShowTick = false;
            lstAvailableColumns.ShowVerticalScroll = true;
            lstAvailableColumns.Size = new System.Drawing.Size(270, 367);
            lstAvailableColumns.TabIndex = 36;
            lstAvailableColumns.TickDisplayMode = FenvoVo.CustomControls.TickDisplayMode.CheckBox;
            lstAvailableColumns.TickImage = null;
            lstAvailableColumns.NonResizableFont = true;
            // 
            // TechnicalSignals_EditSelectedSignals
            // 
            this.Controls.Add(btnRemoveColumn);
            this.Controls.Add(btnAddColumn);
            this.Controls.Add(lblSelectedColumns);
            this.Controls.Add(lblAvailableColumns);
            this.Controls.Add(lstSelectedColumns);
            this.Controls.Add(lstAvailableColumns);
            this.Controls.Add(cmboColumnsCategories);
            this.Controls.Add(btnSelectAllSelectedColumns);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        
        #endregion

        #region Constructor

        /// <summary>
        /// The call order matters here. Controls must exist (InitDesigner) before their direction,
        /// text and images are set, and UpdateLayout runs last so it mirrors the final sizes and
        /// positions. The lists stay empty until the owner calls ReloadProperties.
        /// </summary>
        public TechnicalSignals_EditSelectedSignals(TickerChartLive_Properties.clsMarketScopeTechnicalSignalsProperties Properties)
        {
            try
            {
                InitializeComponent();

                InitDesigner();

                // Replaces the Font scaling that InitializeComponent set, so the fixed pixel
                // coordinates from InitDesigner are kept as written.
                this.AutoScaleMode = AutoScaleMode.None;
                this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                this.SetStyle(ControlStyles.UserPaint, true);

                properties = Properties;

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

        #endregion

        #region  Form Methods
        
        /// <summary>
        /// Only affects Arabic mode. The labels and lists get right-to-left text, while the buttons
        /// and combo keep their default direction; their placement is handled by UpdateLayout.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;

            lblAvailableColumns.RightToLeft = RightToLeft.Yes;
            lstAvailableColumns.RightToLeft = RightToLeft.Yes;
            lblSelectedColumns.RightToLeft = RightToLeft.Yes;
            lstSelectedColumns.RightToLeft = RightToLeft.Yes;
        }

        /// <summary>
        /// Each caption goes through the translation helper together with its numeric argument; the
        /// designer's "-" and empty texts are replaced here.
        /// </summary>
        private void SetControlsText()
        {
            lblAvailableColumns.Text = TcTextTranslation.ArabizingFormText("Available signals", 10);
            lblSelectedColumns.Text = TcTextTranslation.ArabizingFormText("Selected signals", 11);
            btnSelectAllSelectedColumns.ButtonText = TcTextTranslation.ArabizingFormText("Select All selected signals", 68);
            
        }

        /// <summary>
        /// The arrow images swap in Arabic mode because UpdateLayout mirrors the layout and puts
        /// the chosen list on the left. That keeps each button's arrow pointing toward the list it
        /// moves signals into.
        /// </summary>
        private void setControlsProperties()
        {
            btnAddColumn.BackColor = System.Drawing.Color.Transparent;
            btnRemoveColumn.BackColor = System.Drawing.Color.Transparent;
            if (GlobalFlags.IsArabic)
            {
                btnAddColumn.ItemImage = Main.CurrentTheme.Watchlist_Image_Left;
                btnRemoveColumn.ItemImage = Main.CurrentTheme.Watchlist_Image_Right;
            }
            else
            {
                btnAddColumn.ItemImage = Main.CurrentTheme.Watchlist_Image_Right;
                btnRemoveColumn.ItemImage = Main.CurrentTheme.Watchlist_Image_Left;
            }
            // Both lists allow multi-selection so the add and remove buttons can move several
            // signals at once; only the chosen list shows ticks.
            lstAvailableColumns.MultiSelect = true;
            lstSelectedColumns.MultiSelect = true;
            lstSelectedColumns.ShowTick = true;
            lstSelectedColumns.TickImage = Main.CurrentTheme.Watchlist_Image_Tick;
            btnSelectAllSelectedColumns.ButtonImage = Main.CurrentTheme.Watchlist_Image_SelectAll;
            btnSelectAllSelectedColumns.ButtonImageHover = Main.CurrentTheme.Watchlist_Image_SelectAllHighlighted;
        }
      
        /// <summary>
        /// Mirrors each control horizontally in Arabic mode as newX = Width - controlWidth - oldX.
        /// For example, the available list at X 27 and width 270 in the 756-wide control moves to
        /// 756 - 270 - 27 = 459, and the chosen list at 407 and width 320 moves to 29, so the two
        /// lists trade sides. Y coordinates are unchanged. Running this twice would undo the
        /// mirror.
        /// </summary>
        private void UpdateLayout()
        {

            if (!GlobalFlags.IsArabic)
                return;

            lblAvailableColumns.Location = new System.Drawing.Point(this.Width - lblAvailableColumns.Size.Width / 1 - lblAvailableColumns.Location.X, lblAvailableColumns.Location.Y);
            lstAvailableColumns.Location = new System.Drawing.Point(this.Width - lstAvailableColumns.Size.Width / 1 - lstAvailableColumns.Location.X, lstAvailableColumns.Location.Y);
            btnAddColumn.Location = new System.Drawing.Point(this.Width - btnAddColumn.Size.Width / 1 - btnAddColumn.Location.X, btnAddColumn.Location.Y);
            btnRemoveColumn.Location = new System.Drawing.Point(this.Width - btnRemoveColumn.Size.Width / 1 - btnRemoveColumn.Location.X , btnRemoveColumn.Location.Y );
            lblSelectedColumns.Location = new System.Drawing.Point(this.Width - lblSelectedColumns.Size.Width / 1 - lblSelectedColumns.Location.X , lblSelectedColumns.Location.Y );
            cmboColumnsCategories.Location = new System.Drawing.Point(this.Width - cmboColumnsCategories.Size.Width / 1 - cmboColumnsCategories.Location.X , cmboColumnsCategories.Location.Y );
            lstSelectedColumns.Location = new System.Drawing.Point(this.Width - lstSelectedColumns.Size.Width / 1 - lstSelectedColumns.Location.X , lstSelectedColumns.Location.Y );
            btnSelectAllSelectedColumns.Location = new System.Drawing.Point(this.Width - btnSelectAllSelectedColumns.Size.Width / 1 - btnSelectAllSelectedColumns.Location.X , btnSelectAllSelectedColumns.Location.Y );
        }

        //***************************************************************************
        /// <summary>
        /// Fill all signals by categories.
        /// </summary>
        private void FillAllAvailableSignals(string categoryName)
        {
            // Layout is suspended outside the try and resumed after the catch, so the list resumes
            // even when filling fails.
            lstAvailableColumns.SuspendLayout();
            try
            {
                lstAvailableColumns.Items.Clear();
                // Rebuilds the list from scratch for each category: every catalogue signal is
                // scanned, and a signal is kept only if it is in this category and not already
                // chosen.
                SignalInfo[] enabledSignals = AvailableSignals.Instance.GetAllSignals();

                for (int i = 0; i < enabledSignals.Length; i++)
                {
                    SignalInfo signal = enabledSignals[i];
                    // Compares the enum name of the signal's category with the category value
                    // stored in the combo item. Those values come from SignalCategory.ToString()
                    // in FillAllAvailableCategories, so the ordinal, case-sensitive match lines
                    // up.
                    if (!string.Equals(signal.SignalCategory.ToString(), categoryName))
                        continue;

                    string name = signal.SignalKey;

                    // ListedColumns must be non-null here; keys already in the chosen list are
                    // left out so a signal never appears on both sides.
                    if (!ListedColumns.Contains(name))
                    {
                        var item1 = new CustomListBoxItem();
                        item1.Name = name;
                        item1.Text = AvailableSignals.Instance.GetSignalCaption(signal.SignalKey);
                        lstAvailableColumns.Items.Add(item1);
                    }
                }

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            lstAvailableColumns.ResumeLayout();
        }

        //***************************************************************************
        private void FillAllSelectedSignals()
        {
            try
            {

                // First collects a display item for each catalogue key that is also listed. The
                // second loop then adds the items in ListedColumns order rather than catalogue
                // order. Listed keys unknown to the catalogue are not displayed but stay in
                // ListedColumns.
                var columnHashList = new Dictionary<string, CustomListBoxItem>();

                foreach (string name in AvailableSignals.Instance.GetAllSignalsKeys())
                {
                    if (ListedColumns.IndexOf(name) == -1)
                        continue;

                    var item = new CustomListBoxItem();
                    item.Name = name;
                    item.Text = AvailableSignals.Instance.GetSignalCaption(name);

                    // A key repeated by GetAllSignalsKeys would make Dictionary.Add throw; that
                    // exception is logged and the chosen list is left unfilled.
                    columnHashList.Add(item.Name, item);
                }

                lstSelectedColumns.SuspendLayout();
                lstSelectedColumns.Items.Clear();

                foreach (string currentItem in ListedColumns)
                {
                    if (columnHashList.ContainsKey(currentItem))
                        lstSelectedColumns.Items.Add(columnHashList[currentItem]);
                }

                lstSelectedColumns.ResumeLayout();

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        //***************************************************************************
        private void FillAllAvailableCategories()
        {
            // Clears and refills the combo with four fixed categories. Each item's value is the
            // enum name used for filtering, and its text is the translated caption.
            cmboColumnsCategories.SuspendLayout();
            cmboColumnsCategories.Items.Clear();
            try
            {
              
                    cmboColumnsCategories.Items.Add(new ExtendedComboBoxItem(SignalCategory.Cross_MA_EMA.ToString(), TcTextTranslation.ArabizingFormText("Cross MA & EMA", 13)));
                    cmboColumnsCategories.Items.Add(new ExtendedComboBoxItem(SignalCategory.Cross_Different_Indicators.ToString(), TcTextTranslation.ArabizingFormText("Cross Indicators", 14)));
                    cmboColumnsCategories.Items.Add(new ExtendedComboBoxItem(SignalCategory.TechnicalSignals.ToString(), TcTextTranslation.ArabizingFormText("Technical Signals", 15)));
                    cmboColumnsCategories.Items.Add(new ExtendedComboBoxItem(SignalCategory.OverBought_OverSold.ToString(), TcTextTranslation.ArabizingFormText("Over Bought Signals", 16)));

                // Selects the first category, then fills the available list for it here rather
                // than through the selection-changed handler.
                cmboColumnsCategories.SelectedIndexWithoutEvetns = 0;
                // ItemValue holds the SignalCategory name, for example "Cross_MA_EMA" for the
                // first entry, which FillAllAvailableSignals compares with each signal's category
                // name.
                var categoryName = ((ExtendedComboBoxItem)cmboColumnsCategories.Items[0]).ItemValue;
                FillAllAvailableSignals(categoryName);
                cmboColumnsCategories.ResumeLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Entry point for loading a selection. It copies the caller's keys into a new
        /// ListedColumns list first, because the category fill filters against that list. The
        /// chosen list is then built in the given order. A null array makes the List constructor
        /// throw, and that exception is only logged.
        /// </summary>
        public void ReloadProperties(string[] visibleColumns)
        {
            try
            {
                ListedColumns = new List<string>(visibleColumns);
                FillAllAvailableCategories();
                FillAllSelectedSignals();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Reads keys from the chosen list itself, not from ListedColumns, so the saved order is
        /// the order shown on screen. The result replaces properties.VisibleSignals wholesale; an
        /// empty list yields an empty array.
        /// </summary>
        public void GetProperties()
        {
            var columns = new List<string>();

            try
            {
                for (int i = 0; i < lstSelectedColumns.Items.Count; i++)
                {
                    var item = lstSelectedColumns.Items[i];
                    columns.Add(item.Name);
                }
                
                
                properties.VisibleSignals = columns.ToArray();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region Events

        //***************************************************************************
        private void lstAvailableSignals_CellDoubleClick(object sender, CustomListBox.ItemActionEventArgs e)
        {
            try
            {
                string name = e.Item.Name;
                // Items without a Name carry no signal key, so they are ignored.
                if (name == null)
                    return;

                MoveSignalToSelectedListed(name);

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        //***************************************************************************
        private void lstSelectedSignals_CellDoubleClick(object sender, CustomListBox.ItemActionEventArgs e)
        {
            try
            {
                string name = e.Item.Name;
                if (name == null)
                    return;

                RemoveSignalFromSelectedListed(name);

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        //***************************************************************************
        private void btnAddSignal_Click(object sender, EventArgs e)
        {
            try
            {
                var signalKeys = new List<string>();

                foreach (CustomListBoxItem item in lstAvailableColumns.SelectedItems)
                {
                    // Hidden items are skipped even if selected. Repeated keys are harmless
                    // because MoveSignalToSelectedListed returns early for keys already chosen.
                    if (!item.Visible)
                        continue;

                    string name = item.Name;
                    if (name == null)
                        continue;

                    signalKeys.Add(name);
                }

                foreach (string signalKey in signalKeys)
                {
                    MoveSignalToSelectedListed(signalKey);
                }

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        //***************************************************************************
        /// <summary>
        /// Remove column button clicked.
        /// </summary>
        private void btnRemoveSignal_Click(object sender, EventArgs e)
        {
            try
            {
                var indKeys = new List<string>();

                foreach (CustomListBoxItem item in lstSelectedColumns.SelectedItems)
                {
                    if (!item.Visible)
                        continue;

                    string name = item.Name;
                    if (name == null)
                        continue;

                    if (indKeys.Contains(name))
                        continue;

                    indKeys.Add(name);
                }

                foreach (string indKey in indKeys)
                {
                    RemoveSignalFromSelectedListed(indKey);
                }

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        //***************************************************************************
        /// <summary>
        /// System category changed.
        /// </summary>
        private void cmboColumnsCategories_OnComboBoxSelectedIndexChanged(object sender, EventArgs eventArgs)
        {
            FillAllAvailableSignals(((ExtendedComboBoxItem)cmboColumnsCategories.SelectedItem).ItemValue);
        }

        /// <summary>
        /// Selects all rows in the chosen list, ready for the remove button to take them out in one
        /// click.
        /// </summary>
        private void btnSelectAllSelectedColumns_ButtonClicked(object sender, EventArgs e)
        {
            lstSelectedColumns.SelectAll();
        }

        #endregion

        #region Methods

        //***************************************************************************
        private void MoveSignalToSelectedListed(string signalKey)
        {
            try
            {
              
                if (lstSelectedColumns.Items.ContainsName(signalKey))
                    return;

                var item1 = new CustomListBoxItem();
                item1.Name = signalKey;
                // The caption is looked up again from the catalogue rather than copied from the
                // available row.
                item1.Text = AvailableSignals.Instance.GetSignalCaption(signalKey);
                lstSelectedColumns.Items.Add(item1);
                ListedColumns.Add(signalKey);
                lstAvailableColumns.Items.Remove(lstAvailableColumns.Items[signalKey]);

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        //***************************************************************************
        private void RemoveSignalFromSelectedListed(string signalKey)
        {
            try
            {

                bool signalBelongsToCurrentCategory = IsColumnBelongToCategory(((ExtendedComboBoxItem)cmboColumnsCategories.SelectedItem).ItemValue, signalKey);
                if (!lstAvailableColumns.Items.ContainsName(signalKey) && signalBelongsToCurrentCategory)
                {
                    //Only add it to source if it belong to the current category.
                    var item1 = new CustomListBoxItem();
                    item1.Name = signalKey;
                    // The caption is copied from the chosen row, so this must run before that row
                    // is removed below.
                    item1.Text = lstSelectedColumns.Items[signalKey].Text;
                    // The returned row is appended at the end rather than placed back at its
                    // catalogue position; it goes back into order only when the category is
                    // refilled.
                    lstAvailableColumns.Items.Add(item1);
                }

                //Remove column from columns list items.
                var index = ListedColumns.IndexOf(signalKey);
                if (index != -1)
                    ListedColumns.RemoveAt(index);

                // Removes the row by its current index, looked up through the name indexer.
                lstSelectedColumns.Items.RemoveAt(lstSelectedColumns.Items[signalKey].Index);

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        //***************************************************************************
        /// <summary>
        /// Check if the column is belong to system current category.
        /// </summary>
        private bool IsColumnBelongToCategory(string categoryName, string signalKey)
        {
            try
            {
                var result = AvailableSignals.Instance.GetSignalCategory(signalKey).ToString();

                if (string.Equals(result, categoryName))
                    return true;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return false;
        }

        #endregion
    }
}
