#region Class imports

using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;
using TickerChartLive.Services.FreeColumns;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;

#endregion

namespace TickerChartLive.Views.Dialogs.FreeColumns
{
	/// <summary>
	/// Dialog to manage free columns export
	/// </summary>
	public class ExportMultipleFreeColumnsDialog : CustomDialogBox
	{
		#region Attributes

		/// <summary>
		/// Groupbox to wrap labels and list boxes
		/// </summary>
		internal CustomGroupBox gbFreeColumns;

		/// <summary>
		/// Label for the available columns list box
		/// </summary>
		internal CustomLabel LblAvailableColumns;

		/// <summary>
		/// Label shown above the available columns list box
		/// </summary>
		internal CustomLabel LblColumnsHint;

		/// <summary>
		/// List box with the available free columns as a list (available is a column control)
		/// </summary>
		internal CustomListBox LstAvailableColumns;

		/// <summary>
		/// Button to select all available free columns
		/// </summary>
		internal CustomTextButton BtnSelectAllAvailableColumns;

		/// <summary>
		/// To add free columns from available free columns list box to the selected list box
		/// </summary>
		internal FlatAutoHideToolbarItem BtnAddColumn;

		/// <summary>
		/// To remove free columns from the selected list box to the available list box
		/// </summary>
		internal FlatAutoHideToolbarItem BtnRemoveColumn;

		/// <summary>
		/// Label for the selected free columns list box
		/// </summary>
		internal CustomLabel LblSelectedColumns;

		/// <summary>
		///  List box with the selected free columns as a list (selected is a column control)
		/// </summary>
		internal CustomListBox LstSelectedColumns;

		/// <summary>
		/// Button to move up selected free column
		/// </summary>
		internal CustomTextButton BtnMoveUp;

        /// <summary>
        /// Button to move down selected free column
        /// </summary>
        internal CustomTextButton BtnMoveDown;

		/// <summary>
		/// Button to select all selected free columns
		/// </summary>
		internal CustomTextButton BtnSelectAllSelectedColumns;

		/// <summary>
		/// Button to export
		/// </summary>
		internal CustomButton BtnExport;

		/// <summary>
		/// Button to cancel
		/// </summary>
		internal CustomButton BtnCancel;

		/// <summary>
		/// Designer components container
		/// </summary>
		private IContainer components;

		#endregion

		#region Properties

		/// <summary>
		/// IDs of the free columns chosen for export
		/// </summary>
		public List<string> SelectedFreeColumnsIDs
		{
			// Built fresh from the selected list on every read, so callers get the on-screen order
			// at the moment they read it.
			get
			{
				return GetSelectedFreeColumns();
			}
		}

		#endregion

		#region Ctor

		/// <summary>
		/// Init dialog
		/// </summary>
		public ExportMultipleFreeColumnsDialog()
		{
			// ClientSize is set here first, because InitDesigner sizes the group box and places
			// Cancel from base.Width and base.Height. Swapping these two calls would lay out
			// against the default form size.
			InitializeComponent();
			InitDesigner();

			IsResizable = false;
			ShowMaxButton = false;
			ShowMinButton = false;
			SetControlsText();
			// Mirroring reads the final locations and widths, so it must run after InitDesigner
			// has placed every control. It only has an effect in Arabic.
			UpdateLayout();

			// The available list is filled last. The selected list starts empty, so Export stays
			// disabled until the user moves a column across.
			LoadAvailableFreeColumns();
		}

		/// <summary>
		/// Init designer components
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(532, 480);
		}

		/// <summary>
		/// Init UI designer
		/// </summary>
		private void InitDesigner()
		{
			this.gbFreeColumns = new CustomGroupBox();
			this.LblAvailableColumns = new CustomLabel();
			this.LblColumnsHint = new CustomLabel();
			this.LstAvailableColumns = new CustomListBox();
			this.BtnSelectAllAvailableColumns = new CustomTextButton();
			this.BtnAddColumn = new FlatAutoHideToolbarItem();
			this.BtnRemoveColumn = new FlatAutoHideToolbarItem();
			this.LblSelectedColumns = new CustomLabel();
			this.LstSelectedColumns = new CustomListBox();
            this.BtnMoveUp = new CustomTextButton();
            this.BtnMoveDown = new CustomTextButton();
			this.BtnSelectAllSelectedColumns = new CustomTextButton();
			this.BtnExport = new CustomButton();
			this.BtnCancel = new CustomButton();

			// Layout stays suspended while controls are created and positioned, and is resumed
			// once all controls have been added.
			this.SuspendLayout();

			// Main groupbox to wrap inner controls
			this.gbFreeColumns.BackColor = Color.Transparent;
			this.gbFreeColumns.FlatStyle = FlatStyle.Flat;
			this.gbFreeColumns.Location = new Point(10, 40);
			// Width - 20 matches the left offset of 10, leaving a 10 px margin on each side.
			// Height - 94 leaves room for the title area above and the Export and Cancel row
			// below.
			this.gbFreeColumns.Size = new Size(base.Width - 20, base.Height - 94);

			// Populate controls
			// Available columns
			this.LblAvailableColumns.BackColor = Color.Transparent;
			this.LblAvailableColumns.Location = new Point(20, 12);
			this.LblAvailableColumns.Size = new Size(200, 18);
			this.LblAvailableColumns.NonResizableFont = true;

			// Columns hint
			this.LblColumnsHint.BackColor = Color.Transparent;
			this.LblColumnsHint.Location = new Point(20, 50);
			this.LblColumnsHint.Size = new Size(140, 18);
			this.LblColumnsHint.NonResizableFont = true;

			// Available columns list
			this.LstAvailableColumns.BackColor = Main.CurrentTheme.ListBox_BackColor;
			this.LstAvailableColumns.BorderStyle = BorderStyle.None;
			// The list sits 10 px under the hint label, and its Y is reused to align the selected
			// list.
			this.LstAvailableColumns.Location = new Point(20, this.LblColumnsHint.Bottom + 10);
			this.LstAvailableColumns.PreventDeSelection = false;
			this.LstAvailableColumns.Size = new Size(200, 260);
			this.LstAvailableColumns.NonResizableFont = true;
			this.LstAvailableColumns.MultiSelect = true;
			this.LstAvailableColumns.ItemDoubleClicked += LstAvailableColumns_CellDoubleClick;

			// Select all available columns button (transparent)
			this.BtnSelectAllAvailableColumns.BackColor = Color.Transparent;
			this.BtnSelectAllAvailableColumns.Location = new Point(20, this.LstAvailableColumns.Bottom + 12);
			this.BtnSelectAllAvailableColumns.Size = new Size(156, 30);
			this.BtnSelectAllAvailableColumns.NonResizableFont = true;
			this.BtnSelectAllAvailableColumns.ButtonImage = Main.CurrentTheme.Watchlist_Image_SelectAll;
			this.BtnSelectAllAvailableColumns.ButtonImageHover = Main.CurrentTheme.Watchlist_Image_SelectAllHighlighted;
			this.BtnSelectAllAvailableColumns.ButtonClicked += BtnSelectAllAvailableColumns_ButtonClicked;

			// Add free columns to selected columns list (transparent)
			this.BtnAddColumn.Selectable = true;
			this.BtnAddColumn.Size = new Size(34, 33);
			// Add and Remove sit in the 20 px gap column between the two lists. The selected
			// list's X is derived from Add's Right.
			this.BtnAddColumn.Location = new Point(this.LstAvailableColumns.Right + 20, 190);
			this.BtnAddColumn.Style = ItemStyle.Regular;
			this.BtnAddColumn.NonResizableFont = true;
			this.BtnAddColumn.BackColor = Color.Transparent;
			// In Arabic the arrows swap, so Add still points toward the selected list after the
			// layout is mirrored.
			this.BtnAddColumn.ItemImage = !GlobalFlags.IsArabic ? Main.CurrentTheme.Watchlist_Image_Right : Main.CurrentTheme.Watchlist_Image_Left;
			this.BtnAddColumn.Click += BtnAddColumn_Click;

			// Remove free columns from selected columns list (transparent)
			this.BtnRemoveColumn.Selectable = true;
			this.BtnRemoveColumn.Size = new Size(34, 33);
			this.BtnRemoveColumn.Location = new Point(this.LstAvailableColumns.Right + 20, this.BtnAddColumn.Bottom + 10);
			this.BtnRemoveColumn.Style = ItemStyle.Regular;
			this.BtnRemoveColumn.NonResizableFont = true;
			this.BtnRemoveColumn.BackColor = Color.Transparent;
			// Same swap for Remove, which always points opposite to Add.
			this.BtnRemoveColumn.ItemImage = !GlobalFlags.IsArabic ? Main.CurrentTheme.Watchlist_Image_Left : Main.CurrentTheme.Watchlist_Image_Right;
			this.BtnRemoveColumn.Click += BtnRemoveColumn_Click;

			// Selected columns
			this.LblSelectedColumns.BackColor = Color.Transparent;
			this.LblSelectedColumns.Location = new Point(this.BtnAddColumn.Right + 20, this.LblColumnsHint.Top);
			this.LblSelectedColumns.Size = new Size(140, 18);
			this.LblSelectedColumns.NonResizableFont = true;

			// Selected columns list
			this.LstSelectedColumns.BackColor = Main.CurrentTheme.ListBox_BackColor;
			this.LstSelectedColumns.BorderStyle = BorderStyle.None;
			this.LstSelectedColumns.Location = new Point(this.BtnAddColumn.Right + 20, this.LstAvailableColumns.Top);
			this.LstSelectedColumns.PreventDeSelection = false;
			this.LstSelectedColumns.Size = new Size(200, 240);
			this.LstSelectedColumns.NonResizableFont = true;
			this.LstSelectedColumns.TickImage = Main.CurrentTheme.Watchlist_Image_Tick;
			this.LstSelectedColumns.MultiSelect = true;
			this.LstSelectedColumns.ShowTick = true;
			this.LstSelectedColumns.ItemDoubleClicked += LstSelectedColumns_CellDoubleClick;

			// Move up selected column
            this.BtnMoveUp.ButtonImage = Main.CurrentTheme.MarketWatch_Properties_Image_Up;
			this.BtnMoveUp.ButtonImageHover = Main.CurrentTheme.MarketWatch_Properties_Image_UpHighlighted;
            this.BtnMoveUp.Location = new Point(this.LstSelectedColumns.Left + 40, this.LstSelectedColumns.Bottom + 5);
			this.BtnMoveUp.BackColor = Color.Transparent;
			this.BtnMoveUp.Size = new Size(60, 19);
			this.BtnMoveUp.NonResizableFont = true;
			this.BtnMoveUp.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
			this.BtnMoveUp.ButtonMouseDown += BtnMoveUp_MouseDownClick;

			// Move down selected column
            this.BtnMoveDown.ButtonImage = Main.CurrentTheme.MarketWatch_Properties_Image_Down;
            this.BtnMoveDown.ButtonImageHover = Main.CurrentTheme.MarketWatch_Properties_Image_DownHighlighted;
			this.BtnMoveDown.Location = new Point(this.BtnMoveUp.Right + 20, this.LstSelectedColumns.Bottom + 5);
			this.BtnMoveDown.Size = new Size(70, 19);
			this.BtnMoveDown.AutoSize = true;
			this.BtnMoveDown.NonResizableFont = true;
			this.BtnMoveDown.BackColor = Color.Transparent;
			this.BtnMoveDown.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
			this.BtnMoveDown.ButtonMouseDown += BtnMoveDown_MouseDownClick;

			// Select all selected columns (transparent)
			this.BtnSelectAllSelectedColumns.BackColor = Color.Transparent;
			this.BtnSelectAllSelectedColumns.Location = new Point(this.BtnAddColumn.Right + 20, this.BtnSelectAllAvailableColumns.Top);
			this.BtnSelectAllSelectedColumns.Size = new Size(156, 30);
			this.BtnSelectAllSelectedColumns.NonResizableFont = true;
			this.BtnSelectAllSelectedColumns.ButtonImage = Main.CurrentTheme.Watchlist_Image_SelectAll;
			this.BtnSelectAllSelectedColumns.ButtonImageHover = Main.CurrentTheme.Watchlist_Image_SelectAllHighlighted;
			this.BtnSelectAllSelectedColumns.ButtonClicked += BtnSelectAllSelectedColumns_ButtonClick;

			// Cancel button
			this.BtnCancel.Size = new Size(70, 23);
			// Cancel is anchored 13 px from the right and bottom edges of the form.
			this.BtnCancel.Location = new Point(base.Width - this.BtnCancel.Width - 13, base.Bottom - this.BtnCancel.Height - 13);
			this.BtnCancel.NonResizableFont = true;
			this.BtnCancel.Click += BtnCancel_Click;

			// Export button
			this.BtnExport.Size = new Size(70, 23);
			// Export is placed 10 px to the left of Cancel on the same row, so it must be
			// positioned after Cancel.
			this.BtnExport.Location = new Point(this.BtnCancel.Left - this.BtnExport.Width - 10, this.BtnCancel.Top);
			this.BtnExport.NonResizableFont = true;
			// Disabled until a column is selected.
			this.BtnExport.Enabled = false;
			this.BtnExport.Click += BtnExport_Click;

			// Add inner controls to the main groupbox
			this.gbFreeColumns.Controls.Add(this.LblAvailableColumns);
			this.gbFreeColumns.Controls.Add(this.LblColumnsHint);
			this.gbFreeColumns.Controls.Add(this.LstAvailableColumns);
			this.gbFreeColumns.Controls.Add(this.BtnSelectAllAvailableColumns);
			this.gbFreeColumns.Controls.Add(this.BtnAddColumn);
			this.gbFreeColumns.Controls.Add(this.BtnRemoveColumn);
			this.gbFreeColumns.Controls.Add(this.LblSelectedColumns);
			this.gbFreeColumns.Controls.Add(this.LstSelectedColumns);
			this.gbFreeColumns.Controls.Add(this.BtnMoveUp);
			this.gbFreeColumns.Controls.Add(this.BtnMoveDown);
			this.gbFreeColumns.Controls.Add(this.BtnSelectAllSelectedColumns);

			// Add controls to dialog controls collection
			this.Controls.Add(this.gbFreeColumns);
			this.Controls.Add(this.BtnExport);
			this.Controls.Add(this.BtnCancel);

			this.ResumeLayout(false);
		}

		/// <summary>
		/// Sets dialog and inner controls texts using TextTranslation service
		/// </summary>
		private void SetControlsText()
		{
		    TitleText = TcTextTranslation.ArabizingFormText("Choose Data to Export", 4);
            LblAvailableColumns.Text = TcTextTranslation.ArabizingFormText("Available Data", 9);
            LblColumnsHint.Text = TcTextTranslation.ArabizingFormText("Columns Hint", 5);
            LblSelectedColumns.Text = TcTextTranslation.ArabizingFormText("Selected Data", 6);
            BtnExport.Text = TcTextTranslation.ArabizingFormText("Done", 8);
            BtnSelectAllAvailableColumns.ButtonText = TcTextTranslation.ArabizingFormText("Select All Items", 7);
            BtnSelectAllSelectedColumns.ButtonText = TcTextTranslation.ArabizingFormText("Select All Items", 7);
            BtnMoveDown.ButtonText = TcTextTranslation.ArabizingFormText("Move Down", 36);
            BtnMoveUp.ButtonText = TcTextTranslation.ArabizingFormText("Move Up", 35);
            BtnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", 3);
		}

        /// <summary>
        /// Adapts controls layout to right-to-left settings
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            // RightToLeft alone does not move absolutely positioned controls, which is why the
            // loops below recompute every X.
            RightToLeft = RightToLeft.Yes;

            foreach (Control curCtrl in Controls)
            {
                // Flips each top-level control around the form's vertical centre: newX = Width - x
                // - width. For example, with Width 532, a 70-wide button at x 20 moves to 532 - 20
                // - 70 = 442.
                curCtrl.Location = new Point(Width - curCtrl.Location.X - curCtrl.Width, curCtrl.Location.Y);
            }

            foreach (Control curCtrl in gbFreeColumns.Controls)
            {
                // Same flip for the group box children, but measured against the group box width,
                // because their locations are relative to the box.
                curCtrl.Location = new Point(gbFreeColumns.Width - curCtrl.Location.X - curCtrl.Width, curCtrl.Location.Y);
            }
        }

		/// <summary>
		/// Load available columns titles and ids
		/// </summary>
		private void LoadAvailableFreeColumns()
		{
			LstAvailableColumns.SuspendLayout();

			LstAvailableColumns.Items.Clear();

			// Only columns flagged for the Market Watch or Live Sheet properties are offered.
			IEnumerator<FreeColumnInfo> enumerator = FreeColumnsService.Instance.GetAllFreeColumnsInfo(FreeColumnsIncludedType.PropertiesMarketWatch | FreeColumnsIncludedType.PropertiesLiveSheet).GetEnumerator();
			using (enumerator)
			{
				while (enumerator.MoveNext())
				{
					FreeColumnInfo curFreeCol = enumerator.Current;
					CustomListBoxItem curListBoxItem = new CustomListBoxItem(curFreeCol.Caption);
					curListBoxItem.Name = curFreeCol.Id;
					LstAvailableColumns.Items.Add(curListBoxItem);
				}
			}

			// The first available item is preselected so Add works without a click.
			LstAvailableColumns.SelectedIndex = 0;
			LstAvailableColumns.ResumeLayout();
		}

		/// <summary>
		/// Retrieves selected list of selected free columns IDs
		/// </summary>
		/// <returns></returns>
		private List<string> GetSelectedFreeColumns()
		{
			List<string> selectedFreeColumnsIDs = new List<string>();

			foreach (CustomListBoxItem curListBoxItem in LstSelectedColumns.Items)
			{
				string curFreeColumnId = curListBoxItem.Name;

				// Keeps the first occurrence of each ID and drops any repeat. The returned order
				// follows the selected list, so the Move Up/Down buttons decide the export order.
				if (!selectedFreeColumnsIDs.Contains(curFreeColumnId))
				{
					selectedFreeColumnsIDs.Add(curFreeColumnId);
				}
			}

			return selectedFreeColumnsIDs;
		}

		private void ChangeExportButtonEnableState()
		{
			// Export is allowed only while the selected list holds at least one item. Every path
			// that moves items calls this so the button stays in step.
			BtnExport.Enabled = LstSelectedColumns.Items.Count > 0;
		}
		#endregion

		#region Event handlers

		/// <summary>
		/// Manages double click for free columns list
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void LstAvailableColumns_CellDoubleClick(object sender, CustomListBox.ItemActionEventArgs e)
        {
			MoveItemToSelectedList(e.Item);
		}

		/// <summary>
		/// Manages double click for selected free columns list
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void LstSelectedColumns_CellDoubleClick(object sender, CustomListBox.ItemActionEventArgs e)
        {
			MoveItemToAvailableList(e.Item);
		}

		/// <summary>
		/// Manages adding free columns from available list to selected one
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnAddColumn_Click(object sender, EventArgs e)
		{
			// IDs are gathered first and items are moved afterwards. Moving removes items from the
			// available list, and that list is the one being walked here.
			List<string> selectedColsIds = new List<string>();
			
			foreach (CustomListBoxItem curListBoxItem in LstAvailableColumns.SelectedItems)
			{
				// Hidden items and items with an empty Name are skipped. The Name carries the
				// column ID used for lookup and export.
				if ((curListBoxItem.Visible))
				{
					string curValue = curListBoxItem.Name;
					if (!string.IsNullOrEmpty(curValue))
					{
						selectedColsIds.Add(curValue);
					}
				}
			}
			
			foreach (string curId in selectedColsIds)
			{
				CustomListBoxItem newListBoxItem = new CustomListBoxItem();
				newListBoxItem.Name = curId;
				// A fresh item is built and its caption is re-read from the service by ID, rather
				// than reusing the list item being removed.
				newListBoxItem.Text = FreeColumnsService.Instance.GetFreeColumnInfo(curId).Caption;

				MoveItemToSelectedList(newListBoxItem);
			}

			// Clears the old selection and falls back to the first remaining item, so a further
			// Add click has something to act on.
			LstAvailableColumns.SelectedItem = null;
			LstAvailableColumns.SelectedItems.Clear();

			if (LstAvailableColumns.Items.Count > 0)
			{
				LstAvailableColumns.Items[0].Selected = true;
				LstAvailableColumns.SelectedItems.Add(LstAvailableColumns.Items[0]);
				LstAvailableColumns.SelectedItem = LstAvailableColumns.Items[0];
			}

			ChangeExportButtonEnableState();
		}

		/// <summary>
		/// Manages removing free columns from selected to available list
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnRemoveColumn_Click(object sender, EventArgs e)
		{
			// Mirror of the Add handler: IDs are collected before any item leaves the selected
			// list.
			List<string> selectedColsIds = new List<string>();

			foreach (CustomListBoxItem curListBoxItem in LstSelectedColumns.SelectedItems)
			{
				if ((curListBoxItem.Visible))
				{
					string curValue = curListBoxItem.Name;
					if (!string.IsNullOrEmpty(curValue))
					{
						selectedColsIds.Add(curValue);
					}
				}
			}

			foreach (string curId in selectedColsIds)
			{
				CustomListBoxItem newListBoxItem = new CustomListBoxItem();
				newListBoxItem.Name = curId;
				newListBoxItem.Text = FreeColumnsService.Instance.GetFreeColumnInfo(curId).Caption;

				MoveItemToAvailableList(newListBoxItem);
			}

			// After removal, selection resets to the first remaining selected item. This also
			// gives Move Up/Down a target.
			LstSelectedColumns.SelectedItem = null;
			LstSelectedColumns.SelectedItems.Clear();

			if (LstSelectedColumns.Items.Count > 0)
			{
				LstSelectedColumns.Items[0].Selected = true;
				LstSelectedColumns.SelectedItems.Add(LstSelectedColumns.Items[0]);
				LstSelectedColumns.SelectedItem = LstSelectedColumns.Items[0];
			}

			// Also re-checked here, because removing the last selected item must disable Export.
			ChangeExportButtonEnableState();
		}

		/// <summary>
		/// Moves item to available free columns list
		/// </summary>
		/// <param name="curListBoxItem"></param>
		private void MoveItemToAvailableList(CustomListBoxItem curListBoxItem)
		{
			// Nothing happens for a null item or an empty source list.
			if ((curListBoxItem == null) || (LstSelectedColumns.Items.Count < 1))
			{
				return;
			}

			// The item is located in the source list by Name, which is the column ID. It is
			// matched by ID, not by object, because callers pass newly built items.
			LstSelectedColumns.Items.Remove(LstSelectedColumns.Items[curListBoxItem.Name]);

			string curItemName = curListBoxItem.Name;
			string curItemText = curListBoxItem.Text;

			// The ID is added only if it is not already in the target list, so repeated moves
			// cannot create duplicates. The new item becomes the target's current selection.
			if (!LstAvailableColumns.Items.ContainsName(curItemName))
			{
				CustomListBoxItem newListBoxItem = new CustomListBoxItem(curItemText);
				newListBoxItem.Name = curItemName;
				LstAvailableColumns.Items.Add(newListBoxItem);
				LstAvailableColumns.SelectedItem = newListBoxItem;
			}

			ChangeExportButtonEnableState();
		}
		
		/// <summary>
		/// Moves item to selected free columns list
		/// </summary>
		/// <param name="curListBoxItem"></param>
		private void MoveItemToSelectedList(CustomListBoxItem curListBoxItem)
		{
			// Same guard as the reverse move: no item or an empty available list means nothing to
			// do.
			if ((curListBoxItem == null) || (LstAvailableColumns.Items.Count < 1))
			{
				return;
			}

			// Removed by ID, for the same reason as in the reverse move.
			LstAvailableColumns.Items.Remove(LstAvailableColumns.Items[curListBoxItem.Name]);

			string curItemName = curListBoxItem.Name;
			string curItemText = curListBoxItem.Text;

			// The selected list never holds the same ID twice.
			if (!LstSelectedColumns.Items.ContainsName(curItemName))
			{
				CustomListBoxItem newListBoxItem = new CustomListBoxItem(curItemText);
				newListBoxItem.Name = curItemName;
				LstSelectedColumns.Items.Add(newListBoxItem);
				LstSelectedColumns.SelectedItem = newListBoxItem;
			}

			ChangeExportButtonEnableState();
		}

		/// <summary>
		/// Manages selecting all free columns from available list
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnSelectAllAvailableColumns_ButtonClicked(object sender, EventArgs e)
		{
			// The tick marks are switched on for the available list only when select-all is used.
			// The selected list has ticks from the start.
			LstAvailableColumns.ShowTick = true;
			LstAvailableColumns.SelectAll();
		}

		/// <summary>
		/// Manages selecting all free columns from selected list
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnSelectAllSelectedColumns_ButtonClick(object sender, EventArgs e)
		{
			LstSelectedColumns.SelectAll();
		}

		/// <summary>
		/// Selected free column moved up by it selection
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnMoveUp_MouseDownClick(object sender, EventArgs e)
		{
			// The reorder needs a non-empty list and a current item.
			if (LstSelectedColumns.Items.Count < 1)
			{
				return;
			}

			if (LstSelectedColumns.SelectedItem == null)
			{
				return;
			}

			// Only the single SelectedItem moves, even when several items are multi-selected.
			int intSelIndex = LstSelectedColumns.SelectedItem.Index;
			// The first item cannot move higher.
			if (intSelIndex == 0)
			{
				return;
			}

			LstSelectedColumns.SelectedItem.Index = intSelIndex - 1;
		}
		
		/// <summary>
		/// Selected free column moved down by it selection
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnMoveDown_MouseDownClick(object sender, EventArgs e)
		{
			if (LstSelectedColumns.Items.Count < 1)
			{
				return;
			}

			if (LstSelectedColumns.SelectedItem == null)
			{
				return;
			}

			int intSelIndex = LstSelectedColumns.SelectedItem.Index;
            // The last position is Count - 1. For example, with 4 items an item at index 3 stays
            // put.
            int maxIndex = LstSelectedColumns.Items.Count - 1;
			if (intSelIndex == maxIndex)
			{
				return;
			}

			LstSelectedColumns.SelectedItem.Index = intSelIndex + 1;
		}

		/// <summary>
		/// Export buton clicked
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnExport_Click(object sender, EventArgs e)
		{
			// Setting DialogResult closes the modal dialog. Callers then read
			// SelectedFreeColumnsIDs.
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Cancel button clicked
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Manages disposing resources
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// The designer container is disposed only on an explicit dispose, not during
			// finalization.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
