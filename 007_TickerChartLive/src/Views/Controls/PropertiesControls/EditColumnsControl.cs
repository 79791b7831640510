/*
 * Lets the user choose which columns are shown and in what order, using an available list and a
 * selected list side by side. A caller first passes the current visible column names and every
 * column's info to ReloadProperties, then reads the final ordered choice back from
 * GetVisibleColumns. In between, double-clicks and the add and remove buttons move names between
 * the two lists, while the move buttons reorder the selected list. The added and removed name
 * lists record those moves so the available list can be rebuilt correctly when the category filter
 * changes. When GlobalFlags.IsArabic is set, the construction steps also switch the controls to
 * right-to-left and mirror the layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.TextTranslation;
using static ObtaRia.Main;

namespace TickerChartLive.Views.Controls.PropertiesControls
{
    public class EditColumnsControl : UserControl
    {
        #region Private objects

        /// <summary>
        /// Set once from the constructor argument. It drives both the combo's visibility and
        /// whether FillAvailableColumns and RemoveColumnFromSelectedListed filter by category; when
        /// false, every category is listed together.
        /// </summary>
        private bool isCategoryVisible;
        /// <summary>
        /// The names that were visible when ReloadProperties was last called. It is not changed by
        /// the user's moves, which are tracked separately in addedColumns and removedColumns.
        /// </summary>
        private string[] visibleColumnNames;
        /// <summary>
        /// Every known column's info, as passed to ReloadProperties; it stays null until that call,
        /// so the fill and category methods need ReloadProperties to have run first.
        /// </summary>
        private AvailableColumnInfo[] availableColumnInfos;
        /// <summary>
        /// Names moved out of the selected list since the last reload; a name is never kept in both
        /// this list and addedColumns.
        /// </summary>
        private List<string> removedColumns;
        /// <summary>
        /// Names moved into the selected list since the last reload; together with
        /// visibleColumnNames this decides which columns belong in the available list.
        /// </summary>
        private List<string> addedColumns;
        private IContainer components;

        #endregion

        #region Public objects

        internal CustomListBox lstAvailableColumns;
        internal CustomListBox lstSelectedColumns;
        internal CustomTextButton btnMoveDown;
        internal CustomTextButton btnMoveUp;
        internal CustomLabel lblAvailableColumns;
        internal CustomLabel lblSelectedColumns;
        internal FlatAutoHideToolbarItem btnAddColumn;
        internal FlatAutoHideToolbarItem btnRemoveColumn;
        internal CustomTextButton btnSelectAllSelectedColumns;
        internal CustomComboBox cmboColumnsCategories;

        #endregion

        #region Constructor

        /// <summary>
        /// The steps run in a fixed order: fields and tracking lists first, then the fixed-size
        /// surface, then the child controls, and only then their direction, text and images.
        /// UpdateLayout comes last because it mirrors positions that are final only after
        /// everything is added.
        /// </summary>
        public EditColumnsControl(bool showCategory = false)
        {
            bw.ajz.adtl();
            this.removedColumns = new System.Collections.Generic.List<String>();
            this.addedColumns = new System.Collections.Generic.List<String>();
            // Stored before InitDesigner, which reads it to show or hide the category combo and to
            // place the lists.
            this.isCategoryVisible = showCategory;
            InitializeComponent();
            InitDesigner();
            SetControlsDirection();
            SetControlsText();
            SetControlsProperties();
            UpdateLayout();
        }

        #endregion

        #region Private methods

        private void InitDesigner()
        {
            this.lstAvailableColumns = new CustomListBox();
            lstAvailableColumns.ItemDoubleClicked += lstAvailableCompanies_CellDoubleClick;

            this.lstSelectedColumns = new CustomListBox();
            lstSelectedColumns.ItemDoubleClicked += lstSelectedCompanies_CellDoubleClick;

            this.btnMoveDown = new CustomTextButton();
            this.btnMoveDown.MouseDown += btnMoveDown_Click;

            this.btnMoveUp = new CustomTextButton();
            this.btnMoveUp.MouseDown += btnMoveUp_Click;

            this.lblAvailableColumns = new CustomLabel();
            this.lblSelectedColumns = new CustomLabel();

            this.btnAddColumn = new FlatAutoHideToolbarItem();
            this.btnAddColumn.Click += btnAddCompany_Click;

            this.btnRemoveColumn = new FlatAutoHideToolbarItem();
            this.btnRemoveColumn.Click += btnRemoveCompany_Click;

            this.btnSelectAllSelectedColumns = new CustomTextButton();
            this.btnSelectAllSelectedColumns.ButtonClicked += btnSelectAllSelectedColumns_ButtonClicked;


            this.cmboColumnsCategories = new CustomComboBox();
            this.cmboColumnsCategories.ComboBox_SelectedIndexChanged += cmboColumnsCategories_OnComboBoxSelectedIndexChanged;

            // Layout is held off while the children are positioned and added, then resumed and run
            // once at the end of this method.
            this.SuspendLayout();

            this.cmboColumnsCategories.BackColor = System.Drawing.Color.Transparent;
            this.cmboColumnsCategories.Location = new System.Drawing.Point(18, 45);
            this.cmboColumnsCategories.Name = bv.ajj.tE1kD1vbB(267282873+157485802^424748419);
            this.cmboColumnsCategories.SelectedIndex = -1;
            this.cmboColumnsCategories.SelectedItem = null;
            this.cmboColumnsCategories.Size = new System.Drawing.Size(196, 26);
            this.cmboColumnsCategories.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.cmboColumnsCategories.NonResizableFont = true;
            // The list positions and heights below check this Visible value, so it must be set
            // before them.
            this.cmboColumnsCategories.Visible = isCategoryVisible;

            this.lblAvailableColumns.AutoSize = true;
            this.lblAvailableColumns.BackColor = System.Drawing.Color.Transparent;
            this.lblAvailableColumns.Location = new System.Drawing.Point(16, 20);
            this.lblAvailableColumns.Name = bv.ajj.tE1kD1vbB(-1549677808 ^ -1549751386);
            this.lblAvailableColumns.Size = new System.Drawing.Size(120, 18);
            this.lblAvailableColumns.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.lblAvailableColumns.TabIndex = 4;
            this.lblAvailableColumns.Text = bv.ajj.tE1kD1vbB(~-688718323 ^ 688677138);
            this.lblAvailableColumns.NonResizableFont = true;

            this.lblSelectedColumns.AutoSize = true;
            this.lblSelectedColumns.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectedColumns.Location = new System.Drawing.Point(296, 20);
            this.lblSelectedColumns.Name = bv.ajj.tE1kD1vbB((-1978999510 + 1210888160) ^ -768152564);
            this.lblSelectedColumns.Size = new System.Drawing.Size(117, 18);
            this.lblSelectedColumns.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.lblSelectedColumns.TabIndex = 5;
            this.lblSelectedColumns.Text = bv.ajj.tE1kD1vbB(-640206263 ^ -640263321);
            this.lblSelectedColumns.NonResizableFont = true;

            this.lstAvailableColumns.BackColor = CurrentTheme.ListBox_BackColor;
            this.lstAvailableColumns.BorderStyle = BorderStyle.None;
            this.lstAvailableColumns.ItemWidth = 0;
            // With the combo shown, the list starts 3 px below its bottom (45 + 26 + 3 = 74).
            // Without it, the list starts 10 px below the label (20 + 18 + 10 = 48 at the label's
            // set size).
            if (this.cmboColumnsCategories.Visible)
            {
                this.lstAvailableColumns.Location = new System.Drawing.Point(19, this.cmboColumnsCategories.Bottom + 3);
            }
            else
            {
                this.lstAvailableColumns.Location = new System.Drawing.Point(19, this.lblAvailableColumns.Bottom + 10);
            }
            this.lstAvailableColumns.MultiSelect = false;
            this.lstAvailableColumns.Name = bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -8075149);
            this.lstAvailableColumns.Padding = new System.Windows.Forms.Padding(4);
            this.lstAvailableColumns.SelectedIndex = -1;
            this.lstAvailableColumns.SelectedItem = null;
            this.lstAvailableColumns.ShowTick = false;
            this.lstAvailableColumns.ShowVerticalScroll = true;
            this.lstAvailableColumns.PreventDeSelection = false;
            // The list is 20 px shorter when it starts lower under the combo, so its bottom lands
            // near the same place in both layouts.
            if (this.cmboColumnsCategories.Visible)
            {
                this.lstAvailableColumns.Size = new System.Drawing.Size(194, 367);
            }
            else
            {
                this.lstAvailableColumns.Size = new System.Drawing.Size(194, 387);
            }
            this.lstAvailableColumns.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.lstAvailableColumns.TabIndex = 0;
            this.lstAvailableColumns.TickDisplayMode = FenvoVo.CustomControls.TickDisplayMode.ShowAlways;
            this.lstAvailableColumns.TickImage = null;
            this.lstAvailableColumns.NonResizableFont = true;


            this.lstSelectedColumns.BackColor = CurrentTheme.ListBox_BackColor;
            this.lstSelectedColumns.BorderStyle = BorderStyle.None;
            this.lstSelectedColumns.ItemWidth = 0;
            // The selected list uses the same top as the available list, so the two stay level.
            if (this.cmboColumnsCategories.Visible)
            {
                this.lstSelectedColumns.Location = new System.Drawing.Point(299, this.cmboColumnsCategories.Bottom + 3);
            }
            else
            {
                this.lstSelectedColumns.Location = new System.Drawing.Point(299, this.lblAvailableColumns.Bottom + 10);
            }
            this.lstSelectedColumns.MultiSelect = false;
            this.lstSelectedColumns.Name = bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -51585426);
            this.lstSelectedColumns.Padding = new System.Windows.Forms.Padding(4);
            this.lstSelectedColumns.SelectedIndex = -1;
            this.lstSelectedColumns.SelectedItem = null;
            this.lstSelectedColumns.ShowTick = false;
            this.lstSelectedColumns.PreventDeSelection = false;
            this.lstSelectedColumns.ShowVerticalScroll = true;
            if (this.cmboColumnsCategories.Visible)
            {
                this.lstSelectedColumns.Size = new System.Drawing.Size(194, 367);
            }
            else
            {
                this.lstSelectedColumns.Size = new System.Drawing.Size(194, 387);
            }
            this.lstSelectedColumns.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.lstSelectedColumns.TabIndex = 1;
            this.lstSelectedColumns.TickDisplayMode = FenvoVo.CustomControls.TickDisplayMode.ShowAlways;
            this.lstSelectedColumns.TickImage = null;
            this.lstSelectedColumns.NonResizableFont = true;

            this.btnMoveDown.ButtonImage = null;
            this.btnMoveDown.ButtonImageHover = null;
            this.btnMoveDown.ButtonText = null;
            this.btnMoveDown.Location = new System.Drawing.Point(401, 458);
            this.btnMoveDown.Name = bv.ajj.tE1kD1vbB((1799940252 - 291367419) ^ 1508622697);
            this.btnMoveDown.Size = new System.Drawing.Size(110, 19);
            this.btnMoveDown.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.btnMoveDown.TabIndex = 2;
            this.btnMoveDown.NonResizableFont = true;

            this.btnMoveUp.ButtonImage = null;
            this.btnMoveUp.ButtonImageHover = null;
            this.btnMoveUp.ButtonText = null;
            this.btnMoveUp.Location = new System.Drawing.Point(304, 458);
            this.btnMoveUp.Name = bv.ajj.tE1kD1vbB(-92476199 ^ -92417173);
            this.btnMoveUp.Size = new System.Drawing.Size(87, 19);
            this.btnMoveUp.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.btnMoveUp.TabIndex = 3;
            this.btnMoveUp.NonResizableFont = true;

            // The add and remove arrows sit in the gap between the two lists; their images are set
            // later in SetControlsProperties, according to the text direction.
            this.btnAddColumn.Checked = false;
            this.btnAddColumn.IsMouseHover = false;
            this.btnAddColumn.ItemImage = null;
            this.btnAddColumn.ItemText = "";
            this.btnAddColumn.Location = new System.Drawing.Point(241, 209);
            this.btnAddColumn.Name = bv.ajj.tE1kD1vbB(102178807 ^ 102137509);
            this.btnAddColumn.Selectable = true;
            this.btnAddColumn.Size = new System.Drawing.Size(34, 33);
            this.btnAddColumn.Style = FenvoVo.AutoHideToolbar.ItemStyle.EqualWordPadding;
            this.btnAddColumn.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.btnAddColumn.TabIndex = 6;
            this.btnAddColumn.TextColor = Color.Empty;
            this.btnAddColumn.NonResizableFont = true;

            this.btnRemoveColumn.Checked = false;
            this.btnRemoveColumn.IsMouseHover = false;
            this.btnRemoveColumn.ItemImage = null;
            this.btnRemoveColumn.ItemText = "";
            this.btnRemoveColumn.Location = new System.Drawing.Point(241, 256);
            this.btnRemoveColumn.Name = bv.ajj.tE1kD1vbB(-1290911907 ^ -1290838477);
            this.btnRemoveColumn.Selectable = true;
            this.btnRemoveColumn.Size = new System.Drawing.Size(34, 33);
            this.btnRemoveColumn.Style = FenvoVo.AutoHideToolbar.ItemStyle.EqualWordPadding;
            this.btnRemoveColumn.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.btnRemoveColumn.TabIndex = 7;
            this.btnRemoveColumn.TextColor = Color.Empty;
            this.btnRemoveColumn.NonResizableFont = true;

            this.btnSelectAllSelectedColumns.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectAllSelectedColumns.ButtonImage = null;
            this.btnSelectAllSelectedColumns.ButtonImageHover = null;
            this.btnSelectAllSelectedColumns.ButtonText = bv.ajj.tE1kD1vbB(849007752 ^ 848956742);
            this.btnSelectAllSelectedColumns.Location = new System.Drawing.Point(298, 42);
            this.btnSelectAllSelectedColumns.Name = bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1107818009);
            this.btnSelectAllSelectedColumns.Size = new System.Drawing.Size(156, 30);
            this.btnSelectAllSelectedColumns.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.btnSelectAllSelectedColumns.TabIndex = 17;
            this.btnSelectAllSelectedColumns.NonResizableFont = true;

            // The button sits beside the category combo, above the lists that start below it.
            // Without the combo the selected list starts at its height, so it is left out.
            if (this.cmboColumnsCategories.Visible)
                this.Controls.Add(this.btnSelectAllSelectedColumns);
            this.Controls.Add(this.btnRemoveColumn);
            this.Controls.Add(this.btnAddColumn);
            this.Controls.Add(this.lblSelectedColumns);
            this.Controls.Add(this.lblAvailableColumns);
            this.Controls.Add(this.btnMoveUp);
            this.Controls.Add(this.btnMoveDown);
            this.Controls.Add(this.lstSelectedColumns);
            this.Controls.Add(this.lstAvailableColumns);
            this.Controls.Add(this.cmboColumnsCategories);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Only Arabic mode changes anything here. Other controls keep the default direction, and
        /// positions are mirrored separately in UpdateLayout.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            lblAvailableColumns.RightToLeft = RightToLeft.Yes;
            lstAvailableColumns.RightToLeft = RightToLeft.Yes;
            lblSelectedColumns.RightToLeft = RightToLeft.Yes;
            lstSelectedColumns.RightToLeft = RightToLeft.Yes;
            btnMoveUp.RightToLeft = RightToLeft.Yes;
            btnMoveDown.RightToLeft = RightToLeft.Yes;
        }

        /// <summary>
        /// Replaces the label and button texts set in InitDesigner with the values returned by
        /// TcTextTranslation.ArabizingFormText, each with its own numeric argument.
        /// </summary>
        private void SetControlsText()
        {
            lblAvailableColumns.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1097170182 ^ -1097164474), 56);
            lblSelectedColumns.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 46089056), 57);
            btnMoveUp.ButtonText = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1574807925 ^ 1574810313), 58);
            btnMoveDown.ButtonText = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(2107136034 ^ 2107130782), 59);
            btnSelectAllSelectedColumns.ButtonText = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-553394129 ^ -553387117), 68);
        }

        private void SetControlsProperties()
        {
            btnMoveUp.ButtonImage = CurrentTheme.MarketWatch_Properties_Image_Up;
            btnMoveUp.ButtonImageHover = CurrentTheme.MarketWatch_Properties_Image_UpHighlighted;
            btnMoveDown.ButtonImage = CurrentTheme.MarketWatch_Properties_Image_Down;
            btnMoveDown.ButtonImageHover = CurrentTheme.MarketWatch_Properties_Image_DownHighlighted;
            btnAddColumn.BackColor = System.Drawing.Color.Transparent;
            btnRemoveColumn.BackColor = System.Drawing.Color.Transparent;

            // The layout is mirrored in Arabic mode, so the available list sits on the right.
            // Swapping the arrow images keeps add pointing toward the selected list and remove
            // pointing back.
            if (GlobalFlags.IsArabic)
            {
                btnAddColumn.ItemImage = CurrentTheme.Watchlist_Image_Left;
                btnRemoveColumn.ItemImage = CurrentTheme.Watchlist_Image_Right;
            }
            else
            {
                btnAddColumn.ItemImage = CurrentTheme.Watchlist_Image_Right;
                btnRemoveColumn.ItemImage = CurrentTheme.Watchlist_Image_Left;
            }

            // These values replace the single-select settings from InitDesigner, so several items
            // can be selected and moved in one click.
            lstAvailableColumns.MultiSelect = true;
            lstSelectedColumns.MultiSelect = true;

            lstSelectedColumns.ShowTick = true;
            lstSelectedColumns.TickImage = CurrentTheme.Watchlist_Image_Tick;
            btnSelectAllSelectedColumns.ButtonImage = CurrentTheme.Watchlist_Image_SelectAll;
            btnSelectAllSelectedColumns.ButtonImageHover = CurrentTheme.Watchlist_Image_SelectAllHighlighted;
        }

        /// <summary>
        /// In Arabic mode each child is mirrored across the control's width: X becomes Width minus
        /// the child's width minus the old X. For example, the add button at X 241, width 34, in
        /// the 505 px control moves to 505 - 34 - 241 = 230. The anchor is switched to the right
        /// edge.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            foreach (Control mControl in Controls)
            {
                mControl.Location = new System.Drawing.Point(Width - mControl.Size.Width - mControl.Location.X, mControl.Location.Y);
                mControl.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            }
        }

        #endregion
        #region public methods

        /// <summary>
        /// Starts a fresh editing session. Both tracking lists are reset first, so moves from an
        /// earlier session are dropped. The fields are then stored before filling, because both
        /// fill methods read them.
        /// </summary>
        public void ReloadProperties(string[] visibleColumns, AvailableColumnInfo[] availableColumns)
        {
            this.addedColumns = new System.Collections.Generic.List<String>();
            this.removedColumns = new System.Collections.Generic.List<String>();

            visibleColumnNames = visibleColumns;
            availableColumnInfos = availableColumns;

            // Categories are filled before the selected list. That call also fills the available
            // list for the first category, and it needs the tracking lists already cleared.
            FillAllAvailableCategories();
            FillAllSelectedColumns();
        }

        /// <summary>
        /// Fills the selected list in the order of visibleColumnNames, not the order of the column
        /// infos. Names with no matching info, or whose width is 0, are skipped.
        /// </summary>
        private void FillAllSelectedColumns()
        {
            Dictionary<String, CustomListBoxItem> mAvailableColumns = new Dictionary<String, CustomListBoxItem>();
            // A lookup by name is built first so the second loop can follow visibleColumnNames
            // order. Dictionary.Add throws if two visible infos share a name.
            foreach (AvailableColumnInfo mInfo in availableColumnInfos)
            {
                if (mInfo.Width != 0 && Array.IndexOf(visibleColumnNames, mInfo.Name) != -1)
                {
                    CustomListBoxItem mItem = new CustomListBoxItem();
                    mItem.Name = mInfo.Name;
                    mItem.Text = mInfo.Caption;
                    mAvailableColumns.Add(mItem.Name, mItem);

                }
            }

            lstSelectedColumns.SuspendLayout();
            lstSelectedColumns.Items.Clear();

            foreach (String mColumnName in visibleColumnNames)
            {
                if (mAvailableColumns.ContainsKey(mColumnName))
                {
                    lstSelectedColumns.Items.Add(mAvailableColumns[mColumnName]);
                }
            }
            lstSelectedColumns.ResumeLayout();
        }

        /// <summary>
        /// Adds one combo entry for each category found among the column infos, then selects the
        /// first entry. Reading Items[0] requires at least one column info.
        /// </summary>
        private void FillAllAvailableCategories()
        {
            cmboColumnsCategories.SuspendLayout();
            foreach (AvailableColumnInfo mColumnInfo in availableColumnInfos)
            {
                ExtendedComboBoxItem mComboBoxItem = new ExtendedComboBoxItem(mColumnInfo.Category.ToString(), AvailableColumnsService.Instance.GetCategoryText(mColumnInfo.Category));

                // Whether a repeated category is skipped depends on how ExtendedComboBoxItem
                // compares for equality.
                if (!cmboColumnsCategories.Items.Contains(mComboBoxItem))
                {
                    cmboColumnsCategories.Items.Add(mComboBoxItem);
                }
            }

            // After the first entry is selected, the list is filled directly for that category
            // here, not through the selection handler.
            cmboColumnsCategories.SelectedIndexWithoutEvetns = 0;
            String mCategoryName = ((ExtendedComboBoxItem)cmboColumnsCategories.Items[0]).ItemValue;
            FillAvailableColumns(mCategoryName);
            cmboColumnsCategories.ResumeLayout();
        }

        /// <summary>
        /// Rebuilds the available list from the column infos and the tracking lists. A column
        /// appears when it was visible but has since been removed, or when it was not visible and
        /// has not been added. Example: an initially visible "A" that the user removed appears; an
        /// initially hidden "B" that the user added does not.
        /// </summary>
        private void FillAvailableColumns(String categoryName)
        {
            lstAvailableColumns.SuspendLayout();
            lstAvailableColumns.Items.Clear();

            foreach (AvailableColumnInfo mColumnInfo in availableColumnInfos)
            {
                // Hidden-category and zero-width columns never appear in this list, whatever the
                // tracking lists say.
                if (mColumnInfo.Category == ColumnCategory.Hidden || mColumnInfo.Width == 0)
                {
                    continue;
                }
                if (
                    (Array.IndexOf(visibleColumnNames, mColumnInfo.Name) != -1 && removedColumns.Contains(mColumnInfo.Name)) ||
                    (Array.IndexOf(visibleColumnNames, mColumnInfo.Name) == -1 && !addedColumns.Contains(mColumnInfo.Name)))
                {
                    // Outside the chosen category a column is still listed when the combo is not
                    // in use, so every category shows at once.
                    if (mColumnInfo.Category.ToString() == categoryName || !isCategoryVisible)
                    {
                        CustomListBoxItem mItem = new CustomListBoxItem();
                        mItem.Name = mColumnInfo.Name;
                        mItem.Text = mColumnInfo.Caption;
                        lstAvailableColumns.Items.Add(mItem);
                    }
                }
            }

            lstAvailableColumns.ResumeLayout();
        }

        /// <summary>
        /// Ignores items without a name; otherwise moves the double-clicked column to the selected
        /// list.
        /// </summary>
        private void lstAvailableCompanies_CellDoubleClick(object sender, CustomListBox.ItemActionEventArgs e)
        {
            if (e.Item.Name == null)
            {
                return;
            }

            MoveColumnToSelectedListed(e.Item.Name);
        }

        /// <summary>
        /// Moves one column back to the available list and records the removal. If a later rebuild
        /// of the available list happens, FillAvailableColumns will show it again.
        /// </summary>
        private void RemoveColumnFromSelectedListed(String colName)
        {
            if (!removedColumns.Contains(colName))
                removedColumns.Add(colName);

            if (addedColumns.Contains(colName))
                addedColumns.Remove(colName);

            // Casts the combo's selected item, so it relies on FillAllAvailableCategories having
            // selected an entry, even when the combo is hidden.
            bool mIsItemExistInComboBoxCategory = IsColumnBelongToCategory(((ExtendedComboBoxItem)cmboColumnsCategories.SelectedItem).ItemValue, colName);

            // The column is only added to the visible list if it is not already there and, when
            // filtering is on, belongs to the shown category. Otherwise it stays recorded in
            // removedColumns and appears when its category is chosen.
            if (!lstAvailableColumns.Items.ContainsName(colName) && (!isCategoryVisible || mIsItemExistInComboBoxCategory))
            {
                CustomListBoxItem mItem = new CustomListBoxItem();
                mItem.Name = colName;
                // The caption is read from the selected list before the item is removed from it
                // below; reversing these steps would lose the text.
                mItem.Text = lstSelectedColumns.Items[colName].Text;
                lstAvailableColumns.Items.Add(mItem);
            }

            if (lstSelectedColumns.Items.ContainsName(colName))
                lstSelectedColumns.Items.RemoveAt(lstSelectedColumns.Items[colName].Index);
        }

        /// <summary>
        /// Moves one column from the available list to the selected list, appending it at the end.
        /// A name already selected returns before any tracking change, so repeats are harmless.
        /// </summary>
        private void MoveColumnToSelectedListed(String colName)
        {
            if (lstSelectedColumns.Items.ContainsName(colName))
            {
                return;
            }

            if (removedColumns.Contains(colName))
                removedColumns.Remove(colName);

            if (!addedColumns.Contains(colName))
                addedColumns.Add(colName);

            CustomListBoxItem mItem = new CustomListBoxItem();
            mItem.Name = colName;
            // The name's indexer on the available list is used for the caption, so the column must
            // currently be present in that list.
            mItem.Text = lstAvailableColumns.Items[colName].Text;
            lstSelectedColumns.Items.Add(mItem);

            // Removed only after the caption is copied into the new item.
            lstAvailableColumns.Items.Remove(lstAvailableColumns.Items[colName]);
        }

        /// <summary>
        /// Checks whether the column info with this name has the given category, by comparing the
        /// category's ToString with the combo value. Any exception is logged and treated as false.
        /// </summary>
        private bool IsColumnBelongToCategory(String categoryName, String columnName)
        {
            try
            {
                foreach (AvailableColumnInfo mColumnInfo in availableColumnInfos)
                {
                    if (mColumnInfo.Category.ToString() == categoryName && mColumnInfo.Name == columnName)
                    {
                        return true;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return false;
        }

        /// <summary>
        /// Ignores items without a name; otherwise returns the double-clicked column to the
        /// available list.
        /// </summary>
        private void lstSelectedCompanies_CellDoubleClick(object sender, CustomListBox.ItemActionEventArgs e)
        {
            if (e.Item.Name == null)
            {
                return;
            }

            RemoveColumnFromSelectedListed(e.Item.Name);
        }

        #endregion

        #region Private events

        /// <summary>
        /// Only the first selected item moves, and only when it is not last. At the last index it
        /// keeps its place. For example, in 5 items, index 4 stays 4 and index 2 becomes 3.
        /// </summary>
        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            if (lstSelectedColumns.SelectedItems.Count < 1)
            {
                return;
            }

            int selectedIndex = lstSelectedColumns.SelectedItems[0].Index;

            if (lstSelectedColumns.Items.Count - 1 > selectedIndex)
            {
                selectedIndex = selectedIndex + 1;
            }
            // The index, changed or not, is written back to the item's Index.
            lstSelectedColumns.SelectedItems[0].Index = selectedIndex;
        }

        /// <summary>
        /// Mirrors the move-down handler: the first selected item moves up one place, and index 0
        /// stays at 0.
        /// </summary>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            if (lstSelectedColumns.SelectedItems.Count < 1)
            {
                return;
            }

            int selectedIndex = lstSelectedColumns.SelectedItems[0].Index;

            if (selectedIndex > 0)
            {
                selectedIndex = selectedIndex - 1;
            }
            lstSelectedColumns.SelectedItems[0].Index = selectedIndex;
        }

        /// <summary>
        /// Names are gathered before any move. Moving removes items from the available list, which
        /// would otherwise change the collection being enumerated. Hidden and unnamed items are
        /// skipped.
        /// </summary>
        private void btnAddCompany_Click(object sender, EventArgs e)
        {
            List<String> mItemNamesList = new List<string>();

            foreach (CustomListBoxItem mItem in lstAvailableColumns.SelectedItems)
            {
                if (!mItem.Visible)
                {
                    continue;
                }

                String mName = mItem.Name;
                if (mName != null)
                {
                    mItemNamesList.Add(mName);
                }
            }

            foreach (String mItemName in mItemNamesList)
            {
                MoveColumnToSelectedListed(mItemName);
            }
        }

        /// <summary>
        /// As with adding, names are collected first because each removal changes the selected
        /// list. Here repeated names are also dropped before the removals run.
        /// </summary>
        private void btnRemoveCompany_Click(object sender, EventArgs e)
        {
            List<string> mItemNamesList = new List<string>();

            foreach (CustomListBoxItem mItem in lstSelectedColumns.SelectedItems)
            {
                if (!mItem.Visible)
                {
                    continue;
                }

                String mName = mItem.Name;
                if (mName != null && !mItemNamesList.Contains(mName))
                {
                    mItemNamesList.Add(mName);
                }
            }

            foreach (String mItemName in mItemNamesList)
            {
                RemoveColumnFromSelectedListed(mItemName);
            }
        }

        private void btnSelectAllSelectedColumns_ButtonClicked(object sender, EventArgs e)
        {
            lstSelectedColumns.SelectAll();
        }

        /// <summary>
        /// Rebuilding from the column infos, rather than filtering the current list, lets removed
        /// columns of the newly chosen category appear.
        /// </summary>
        private void cmboColumnsCategories_OnComboBoxSelectedIndexChanged(object sender, EventArgs eventArgs)
        {
            FillAvailableColumns(((ExtendedComboBoxItem)cmboColumnsCategories.SelectedItem).ItemValue);
        }

        /// <summary>
        /// Returns the selected list's names in their on-screen order, which is the column order
        /// after any move-up or move-down.
        /// </summary>
        public string[] GetVisibleColumns()
        {
            List<String> mVisibleColumns = new List<String>();
            for (int i = 0; i < lstSelectedColumns.Items.Count; i++)
            {
                CustomListBoxItem mItem = lstSelectedColumns.Items[i];
                mVisibleColumns.Add(mItem.Name);
            }

            return mVisibleColumns.ToArray();
        }
        #endregion

        #region Designer

        /// <summary>
        /// Disposes the component container created in InitializeComponent when disposing from
        /// code, then lets the base class clean up its child controls.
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
        /// Fixes the control at 505 x 514 by setting equal minimum and maximum sizes. The mirroring
        /// in UpdateLayout uses this width.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(505, 514);
            this.MinimumSize = new System.Drawing.Size(505, 514);
            this.MaximumSize = new System.Drawing.Size(505, 514);
            this.BackColor = System.Drawing.Color.Transparent;
        }

        #endregion
    }
}
