/*
 * Provides the dialog for managing saved conditional formats: a list on the left shows each format
 * by name with its ID as the item Tag, and an editing control on the right holds the conditions of
 * the selected one. Selecting another item, adding, exporting and closing each call Save first.
 * Save checks the editor and writes it to the shared ConditionalFormattingService; if it fails,
 * the action is cancelled, and a selection change reverts to the previous item. ID and
 * _lastSelectedIndex record which format the editor holds. Load fills the list and preselects by
 * ID. Shown runs a pending file import or starts the add flow, and Arabic mode mirrors the layout.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.AddingObjectWays;
using TickerChartLive.Views.Dailogs.NameValidator;
using TickerChartLive.Views.Controls.ConditionalFormatting;
using ObtaRia;
using TickerChartLive.Services.NameValidator;
using Common.ServerLogger;

namespace TickerChartLive.Views.Dialogs.ConditionalFormatting
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public class ConditionalFormattingDialog : CustomDialogBox
	{
		/// <summary>
		/// Key of the format currently in the editor. A caller can set it before showing the dialog
		/// to preselect that format. Save uses it as the key to store under and as the entry to
		/// skip in the duplicate-name check.
		/// </summary>
		public string ID
		{
			get
			{
				return this._id;
			}

			set
			{
				this._id = value;
			}
		}

		/// <summary>
		/// When true before the dialog is shown, Shown opens the add flow at once, even if formats
		/// already exist.
		/// </summary>
		public bool AddNewConditionalFormat
		{
			get
			{
				return this._addNewConditionalFormat;
			}

			set
			{
				this._addNewConditionalFormat = value;
			}
		}

		private string _id;
		private bool _addNewConditionalFormat;
		/// <summary>
		/// Path of a file to import when the dialog is first shown. It is read only in
		/// frm_ConditionalFormatting_Shown.
		/// </summary>
		private string _conditionalFormattingFileToImport;
		/// <summary>
		/// Index of the list item whose data is loaded in the editor; -1 means nothing is loaded,
		/// so the next selection change skips Save. FillCtrlConditionalFormatting sets it, and
		/// adding or deleting resets it.
		/// </summary>
		private int _lastSelectedIndex;

		/// <summary>
		/// Order matters here. The child controls must exist (InitDesigner) before their texts and
		/// theme images are set. UpdateLayout runs last so that it mirrors the final positions.
		/// </summary>
		public ConditionalFormattingDialog()
		{
			this._lastSelectedIndex = -1;
			this.AutoScaleMode = AutoScaleMode.None;
			this.InitializeComponent();
			this.InitDesigner();
			this.IsResizable = false;
			this.ShowMaxButton = false;
			this.ShowMinButton = false;
			this.SetControlsDirection();
			this.SetControlsText();
			this.setControlsProperties();
			this.UpdateLayout();
		}

		private void InitDesigner()
		{
			this.ctrlConditionalFormatting = new ConditionalFormattingControl();
			this.btnDelete = new CustomTextButton();
			this.btnNew = new CustomTextButton();
			this.lst_ConditionsList = new CustomListBox();
			// The help button is bound to the conditional-formatting tutorial entry.
			this.btnHelp = new CustomHelpButton(VideoTutorialID.ConditionalFormatting);
			this.btnClose = new CustomButton();
			this.btnExport = new CustomButton();
			this.btnNew.BackColor = Color.Transparent;
			this.btnNew.ButtonImage = null;
			this.btnNew.ButtonImageHover = null;
			this.btnNew.ButtonText = "Add Format";
			this.btnNew.Location = new Point(18, 36);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new Size(70, 21);
			this.btnNew.TabIndex = 1;
			this.btnNew.NonResizableFont = true;
			this.btnNew.Click += this.btnAddConditionFormat_Click;
			this.btnDelete.BackColor = Color.Transparent;
			this.btnDelete.ButtonImage = null;
			this.btnDelete.ButtonImageHover = null;
			this.btnDelete.ButtonText = "Delete";
			this.btnDelete.Location = new Point(93, 36);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new Size(78, 21);
			this.btnDelete.TabIndex = 2;
			this.btnDelete.NonResizableFont = true;
			this.btnDelete.Click += this.BtnDeleteConditionFormat_Click;
			// Theme colours and images are read once, here and in setControlsProperties, so a
			// later theme change does not reach an open dialog.
			this.lst_ConditionsList.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
			this.lst_ConditionsList.BorderStyle = BorderStyle.None;
			this.lst_ConditionsList.ItemWidth = 0;
			this.lst_ConditionsList.Location = new Point(18, 62);
			this.lst_ConditionsList.MultiSelect = false;
			this.lst_ConditionsList.Name = "lst_ConditionsList";
			this.lst_ConditionsList.Padding = new Padding(4);
			this.lst_ConditionsList.SelectedIndex = -1;
			this.lst_ConditionsList.SelectedItem = null;
			this.lst_ConditionsList.ShowTick = false;
			this.lst_ConditionsList.ShowVerticalScroll = true;
			this.lst_ConditionsList.Size = new Size(200, 478);
			this.lst_ConditionsList.TabIndex = 3;
			this.lst_ConditionsList.TickDisplayMode = TickDisplayMode.SelectedOnly;
			this.lst_ConditionsList.TickImage = null;
			this.lst_ConditionsList.NonResizableFont = true;
			this.lst_ConditionsList.ItemSelected += this.LstUserFormattedConditionsItemSelected;
			this.btnExport.Location = new Point(18, 545);
			this.btnExport.Size = new Size(200, 28);
			this.btnExport.NonResizableFont = true;
			this.btnExport.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnExport.Button_Image_Idle = ObtaRia.Main.CurrentTheme.Watchlist_Export_Button;
			this.btnExport.Click += this.BtnExport_Click;
			this.btnHelp.BackColor = Color.Transparent;
			this.btnHelp.AutoSize = true;
			this.btnHelp.TabIndex = 6;
			this.btnHelp.Location = new Point(910, 49);
			this.btnHelp.Name = "btnHelp";
			this.btnClose.Location = new Point(865, 597);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(75, 22);
			this.btnClose.TabIndex = 21;
			this.btnClose.NonResizableFont = true;
			this.btnClose.Click += this.BtnClosing_Click;
			this.ctrlConditionalFormatting.BackColor = Color.Transparent;
			this.ctrlConditionalFormatting.Size = new Size(710, 533);
			this.ctrlConditionalFormatting.Location = new Point(230, 40);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnNew);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.lst_ConditionsList);
			this.Controls.Add(this.btnExport);
			this.Controls.Add(this.ctrlConditionalFormatting);
			this.ResumeLayout(false);
		}

		private void SetControlsDirection()
		{
			// Only the Arabic UI switches the form to right-to-left; otherwise the default
			// direction is kept.
			if (!GlobalFlags.IsArabic)
			{
				return;
			}

			this.RightToLeft = RightToLeft.Yes;
		}

		private void SetControlsText()
		{
			this.TitleText = TcTextTranslation.ArabizingFormText("Custom Column", 0);
			this.btnNew.ButtonText = TcTextTranslation.ArabizingFormText("Add Format", 1);
			this.btnDelete.ButtonText = TcTextTranslation.ArabizingFormText("Delete", 2);
			this.btnClose.Text = TcTextTranslation.ArabizingFormText("Close", 7);
			this.btnExport.Text = TcTextTranslation.ArabizingFormText("Export", 38);
		}

		private void setControlsProperties()
		{
			this.btnNew.ButtonImage = ObtaRia.Main.CurrentTheme.Watchlist_Image_Add;
			this.btnNew.ButtonImageHover = ObtaRia.Main.CurrentTheme.Watchlist_Image_AddHighlighted;
			this.btnDelete.ButtonImage = ObtaRia.Main.CurrentTheme.Watchlist_Image_Delete;
			this.btnDelete.ButtonImageHover = ObtaRia.Main.CurrentTheme.Watchlist_Image_DeleteHighlighted;
		}

		private void UpdateLayout()
		{
			if (!GlobalFlags.IsArabic)
			{
				return;
			}

			// Mirrors each control horizontally so its left margin becomes its right margin. For
			// example, btnNew at X 18 with width 70 moves to Width - 88. The Top|Right anchor then
			// keeps it pinned to the right edge.
			foreach (Control control in (IEnumerable) this.Controls)
			{
				control.Location = new Point(this.Width - control.Size.Width - control.Location.X, control.Location.Y);
				control.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			}
		}

		private void ClearConditionsPanel()
		{
			// The children are copied out first because disposing a control removes it from its
			// parent's collection. Disposing them while enumerating Controls would change the
			// collection mid-loop. Clear alone only detaches them and does not free them.
			List<Control> list = new List<Control>();
			foreach (Control control in (IEnumerable) this.ctrlConditionalFormatting.pnlConditions.Controls)
			{
				list.Add(control);
			}

			this.ctrlConditionalFormatting.pnlConditions.Controls.Clear();
			foreach (Control control in list)
			{
				control.Dispose();
			}
		}

		/// <summary>
		/// Runs before the form is first shown. With no preset ID, the first item is selected.
		/// Otherwise each item whose Tag equals ID is selected; the loop does not stop early, so
		/// the last match wins. object.Equals avoids a call on a null Tag.
		/// </summary>
		private void frm_ConditionalFormatting_Load(object sender, EventArgs e)
		{
			this.LoadConditionalFormats();

			if (this.ID == null)
			{
				if (this.lst_ConditionsList.Items.Count > 0)
				{
					this.lst_ConditionsList.SelectedIndex = 0;
				}
			}
			else
			{
				foreach (CustomListBoxItem customListBoxItem in this.lst_ConditionsList.Items)
				{
					if (object.Equals(customListBoxItem.Tag, this.ID))
					{
						this.lst_ConditionsList.SelectedItem = customListBoxItem;
					}
				}
			}

			// The name box is synced to the selected item here as well. If nothing matched the
			// preset ID, the editor is left untouched.
			if (this.lst_ConditionsList.SelectedItem != null)
			{
				this.ctrlConditionalFormatting.ConditionName = this.lst_ConditionsList.SelectedItem.Text;
			}
		}

		/// <summary>
		/// A successful import of the preset file ends here and skips the add flow. A failed import
		/// (null) falls through, so the add flow still opens if it was requested or the list is
		/// empty.
		/// </summary>
		private void frm_ConditionalFormatting_Shown(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(this.ConditionalFormattingFileToImport))
			{
				ConditionalFormattingInfo conditionalFormattingInfo = ConditionalFormattingService.Instance.ImportConditionalFormat(this, this.ConditionalFormattingFileToImport);
				if (conditionalFormattingInfo != null)
				{
					this.HandleImportedConditionalFormat(conditionalFormattingInfo);
					return;
				}
			}

			if (this.AddNewConditionalFormat || this.lst_ConditionsList.Items.Count < 1)
			{
				this.btnAddConditionFormat_Click(null, null);
			}
		}

		private void LstUserFormattedConditionsItemSelected(object sender, CustomListBox.ItemActionEventArgs e)
		{
			try
			{
				// The outgoing format is saved before the new one loads. If that fails, the old
				// index is restored without raising events so this handler does not run again. The
				// user stays on the unsaved format and sees the error.
				if (this._lastSelectedIndex != -1)
				{
					if (!this.Save())
					{
						this.lst_ConditionsList.SelectedIndexWithoutEvetns = this._lastSelectedIndex;
						return;
					}
				}

				// The list Tag holds the format ID. If the service returns null for it,
				// FillCtrlConditionalFormatting shows one blank condition instead. endUpdate sits
				// in finally so drawing resumes even if loading throws.
				ConditionalFormattingInfo conditionalFormatFromId = ConditionalFormattingService.Instance.GetConditionalFormatFromID(ConversionUtils.ToString(this.lst_ConditionsList.SelectedItem.Tag));
				DrawingUtils.beginUpdate(this.ctrlConditionalFormatting);
				this.FillCtrlConditionalFormatting(conditionalFormatFromId);
			}
			catch (Exception ex)
			{
				Exception exception = ex;
				ServerLogger.Instance.LogError(exception);
			}
			finally
			{
				DrawingUtils.endUpdate(this.ctrlConditionalFormatting);
			}
		}

		private void FillCtrlConditionalFormatting(ConditionalFormattingInfo conditionalFormattingInfo)
		{
			// Records the selection's ID and index first, so the next Save or selection change
			// targets this format. The editor is then cleared and rebuilt.
			this.ID = ConversionUtils.ToString(this.lst_ConditionsList.SelectedItem.Tag);
			this._lastSelectedIndex = this.lst_ConditionsList.SelectedIndex;
			this.ClearConditionsPanel();
			this.ctrlConditionalFormatting.Enabled = true;
			this.ctrlConditionalFormatting.ConditionName = this.lst_ConditionsList.SelectedItem.Text;
			if (conditionalFormattingInfo != null)
			{
				// Each stored FormatInfo becomes its own row control in pnlConditions. Save later
				// reads the rows back in panel order.
				foreach (FormatInfo formatInfo in conditionalFormattingInfo.ConditionalFormats)
				{
					SingleConditionConditionalFormattingControl conditionConditionalFormattingControl = new SingleConditionConditionalFormattingControl();
					this.ctrlConditionalFormatting.AddCondition(conditionConditionalFormattingControl);
					conditionConditionalFormattingControl.SetData(formatInfo);
				}
			}
			else
			{
				// A null format means nothing is stored yet (a newly named format), so the editor
				// starts with one empty condition.
				this.ctrlConditionalFormatting.AddNewCondition();
			}
		}

		/// <summary>
		/// Saves first so the exported file matches what the editor shows; a failed save aborts the
		/// export. Cancelling the file dialog returns silently. Any exception during lookup or
		/// writing is logged and reported as a possibly locked file.
		/// </summary>
		private void BtnExport_Click(object sender, EventArgs e)
		{
			string absoulteFilePath = null;

			if (!this.Save())
			{
				return;
			}

			try
			{
				int selectedIndex = this.lst_ConditionsList.SelectedItem.Index;
				string id = ConversionUtils.ToString(this.lst_ConditionsList.Items[selectedIndex].Tag);
				ConditionalFormattingInfo conditionalFormatFromId = ConditionalFormattingService.Instance.GetConditionalFormatFromID(id);
				string userDeskTopPath = FilesPaths.UserDeskTopPath;
				string conditionalFormatExportFileExtentionFilter = ConditionalFormattingService.Instance.ConditionalFormatExportFileExtentionFilter;
				if (!FileUtils.TrySaveFileUsingSaveFileDialog(this, conditionalFormatFromId.Name, userDeskTopPath, conditionalFormatExportFileExtentionFilter, out absoulteFilePath))
					return;
				ConditionalFormattingService.Instance.ExportConditionalFormat(conditionalFormatFromId, absoulteFilePath);
			}
			catch (Exception ex)
			{
				Exception exception = ex;
				ServerLogger.Instance.LogError(exception);
				MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "", TcTextTranslation.ArabizingFormText("Could not export the conditional format to the file. The file might be locked by another application", 45)), this, false);
			}
		}

		/// <summary>
		/// Saves the current format before anything else, so the editor can be reused for the new
		/// entry. Both "manual" and "import" paths go through the choice dialog. Cancelling it, or
		/// the name dialog, leaves the list unchanged.
		/// </summary>
		private void btnAddConditionFormat_Click(object sender, EventArgs e)
		{
			if (!this.Save())
			{
				return;
			}

			ChooseAddingWayDialog chooseAddingWayDialog = new ChooseAddingWayDialog(TcTextTranslation.ArabizingFormText("New Custom Format", 40), TcTextTranslation.ArabizingFormText("Add manually", 42), TcTextTranslation.ArabizingFormText("Import from file", 44), TcTextTranslation.ArabizingFormText("Custom Column", 39));
			if (chooseAddingWayDialog.ShowDialog(this) == DialogResult.Cancel)
			{
				return;
			}

			if (chooseAddingWayDialog.SelectedAddingWay == AddingObjectWay.New)
			{
				// The name dialog receives the service, presumably so it can check the name
				// against existing formats.
				CreateNewNameDialog createNewNameDialog = new CreateNewNameDialog(ConditionalFormattingService.Instance);
				if (createNewNameDialog.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}

				this.ID = ConditionalFormattingService.Instance.GetNewID();
				this.ctrlConditionalFormatting.ConditionName = createNewNameDialog.NewName;
				CustomListBoxItem customListBoxItem = new CustomListBoxItem(this.ctrlConditionalFormatting.ConditionName, this.ID);
				this.lst_ConditionsList.Items.Add(customListBoxItem);
				// Reset so that selecting the new item does not call Save. The current item was
				// already saved above, and a second Save would store the old conditions under the
				// new ID and name. With nothing stored under the new ID, the selection handler
				// shows one blank condition.
				this._lastSelectedIndex = -1;
				this.lst_ConditionsList.SelectedItem = customListBoxItem;
				// Invalidate forces OnPaint, which re-enables the editor, Delete and Export now
				// that the list has items.
				this.Invalidate();
				return;
			}
			else
			{
				string dialogTitle = TcTextTranslation.ArabizingFormText("Select a format to import from a file", 113);
				string userDeskTopPath = FilesPaths.UserDeskTopPath;
				string conditionalFormatImportFileExtentionFilter = ConditionalFormattingService.Instance.ConditionalFormatImportFileExtentionFilter;
				string fileToImport = null;

				// A cancelled open-file dialog or a failed import (null) adds nothing.
				if (FileUtils.TryOpenFileUsingOpenFileDialog(this, dialogTitle, userDeskTopPath, conditionalFormatImportFileExtentionFilter, out fileToImport))
				{
					ConditionalFormattingInfo conditionalFormattingInfo = ConditionalFormattingService.Instance.ImportConditionalFormat(this, fileToImport);

					if (conditionalFormattingInfo != null)
					{
						this.HandleImportedConditionalFormat(conditionalFormattingInfo);
					}
				}
			}
		}

		/// <summary>
		/// Selects the new item without events, so ItemSelected's Save and service lookup do not
		/// run. The editor is filled straight from the imported object, which also updates ID and
		/// _lastSelectedIndex. On the Shown path no Save precedes this.
		/// </summary>
		private void HandleImportedConditionalFormat(ConditionalFormattingInfo importedFormat)
		{
			CustomListBoxItem importedFormatAsListBoxItem = new CustomListBoxItem(importedFormat.Name, importedFormat.ID);
			this.lst_ConditionsList.Items.Add(importedFormatAsListBoxItem);
			this.lst_ConditionsList.SelectedItemWithoutEvents = importedFormatAsListBoxItem;
			this.FillCtrlConditionalFormatting(importedFormat);
			this.Invalidate();
		}

		private void BtnDeleteConditionFormat_Click(object sender, EventArgs e)
		{
			// A format in use by the current market watch cannot be deleted; only an error is
			// shown.
			if (ConditionalFormattingService.Instance.IsConditionFormatUsedInMarketWatch(this.ID))
			{
				MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "", TcTextTranslation.ArabizingFormText("The custom column is used in the current market watch. It cannot be deleted until it's removed from the market watch.", 18)), this, false);
			}
			else
			{
				if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Notification", 0), "", TcTextTranslation.ArabizingFormText("Do you want to delete this custom column?", 16)), this, false) != DialogResult.Yes)
					return;
				ConditionalFormattingService.Instance.DeleteConditionalFormat(this.ID);
				// The entry is removed from the service before the list. The removed index is the
				// current selection, which is the format held in ID.
				this.lst_ConditionsList.Items.RemoveAt(this.lst_ConditionsList.SelectedIndex);
				// Reset so that selecting index 0 next does not run Save. That Save would write
				// the deleted format's editor contents back under its ID and recreate it.
				this._lastSelectedIndex = -1;
				// When the last format is gone, the editor is emptied. Save then returns true at
				// once because the list is empty, so closing still works.
				if (this.lst_ConditionsList.Items.Count == 0)
				{
					this.ClearConditionsPanel();
					this.ctrlConditionalFormatting.ConditionName = "";
				}
				else
					this.lst_ConditionsList.SelectedIndex = 0;
			}
		}

		private void BtnClosing_Click(object sender, EventArgs e)
		{
			// The dialog closes with Yes only after a successful save; an invalid format keeps it
			// open.
			if (!this.Save())
			{
				return;
			}

			this.DialogResult = DialogResult.Yes;
			this.Close();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// Enabled states follow the item count on every repaint. This is why add, import and
			// delete call Invalidate after changing the list.
			bool hasItems = this.lst_ConditionsList.Items.Count > 0;
			this.ctrlConditionalFormatting.Enabled = hasItems;
			this.btnDelete.Enabled = hasItems;
			this.btnExport.Enabled = hasItems;
			base.Validate();
		}

		private void LoadConditionalFormats()
		{
			// A null or empty result leaves the list empty. Shown then opens the add flow because
			// no items exist.
			List<ConditionalFormattingInfo> allConditionalFormats = ConditionalFormattingService.Instance.GetAllConditionalFormats(false);

			if (allConditionalFormats == null || allConditionalFormats.Count < 1)
			{
				return;
			}

			foreach (ConditionalFormattingInfo conditionalFormattingInfo in allConditionalFormats)
			{
				CustomListBoxItem customListBoxItem = new CustomListBoxItem(conditionalFormattingInfo.Name, conditionalFormattingInfo.ID);
				this.lst_ConditionsList.Items.Add(customListBoxItem);
			}
		}

		/// <summary>
		/// Returns true when there is nothing to save (empty list) or the format was stored, and
		/// false after showing an error. The checks run in order: name not blank, name valid, name
		/// not used by another format (ID excluded), at least one condition row. The success box
		/// appears only when the service reports added; a save without it still returns true.
		/// </summary>
		private bool Save()
		{
			if (this.lst_ConditionsList.Items.Count == 0)
			{
				return true;
			}

			if (string.IsNullOrEmpty(this.ctrlConditionalFormatting.ConditionName.Trim()))
			{
				MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "", TcTextTranslation.ArabizingFormText("Please enter the custom column name", 13)), this, false);
				return false;
			}

			string message;

			if (!NameValidatorService.Instance.IsValidName(this.ctrlConditionalFormatting.ConditionName, out message))
			{
				MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "", message), this, false);
				return false;
			}

			if (NameValidatorService.Instance.IsNameUsed(ConditionalFormattingService.Instance, this.ID, this.ctrlConditionalFormatting.ConditionName, out message))
			{
				MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "", message), this, false);
				return false;
			}

			if (this.ctrlConditionalFormatting.pnlConditions.Controls.Count == 0)
			{
				MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Title", 0), "", TcTextTranslation.ArabizingFormText("At least one condition is required to have a valid format.", 19)), this, false);
				return false;
			}

			ConditionalFormattingInfo conditionalFormattingInfo = new ConditionalFormattingInfo(this.ID, this.ctrlConditionalFormatting.ConditionName);
			bool added;

			// A row whose GetData returns null is an error only when it is the first row. Later
			// null rows are dropped silently. For example, with three rows where the second is
			// null, the format is saved with two conditions.
			for (int index = 0; index < this.ctrlConditionalFormatting.pnlConditions.Controls.Count; index++)
			{
				// The cast assumes every child of pnlConditions is a single-condition row, as
				// FillCtrlConditionalFormatting and the editor's own add methods create.
				FormatInfo formatInfoFromUi = ((SingleConditionConditionalFormattingControl) this.ctrlConditionalFormatting.pnlConditions.Controls[index]).GetData();
				if (formatInfoFromUi != null)
				{
					conditionalFormattingInfo.ConditionalFormats.Add(formatInfoFromUi);
				}
				else if (index == 0)
				{
					MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "", TcTextTranslation.ArabizingFormText("Something is wrong in first sub condition.", 15)), this, false);
					return false;
				}
			}

			// The service is keyed by ID, so saving an existing ID replaces that format's
			// conditions and name.
			ConditionalFormattingService.Instance.AddConditionalFormat(this.ID, conditionalFormattingInfo, out added);

			if (added)
			{
				MessageBoxService.ShowMessageBox(new SuccessMessageBoxParams(TcTextTranslation.ArabizingFormText("Done", 0), "", TcTextTranslation.ArabizingFormText("Done", 14)), this, false);
			}

			return true;
		}

		/// <summary>
		/// Frees the components container if one exists. base.Dispose runs in finally, so the form
		/// is released even if that throws.
		/// </summary>
		[DebuggerNonUserCode()]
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
		/// Sets the form's base size and wires the Load and Shown handlers that drive list loading
		/// and the startup add/import flow.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.Load += this.frm_ConditionalFormatting_Load;
			this.Shown += this.frm_ConditionalFormatting_Shown;
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(955, 630);
			this.MaximizeBox = false;
			this.MaximumSize = new Size(1920, 1040);
			this.MinimizeBox = false;
			this.Name = "ConditionalFormattingDialog";
			this.ShowIcon = false;
			this.Text = "frm_ConditionalFormatting";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Write-only to callers; the private getter keeps reading inside the dialog, in Shown.
		/// </summary>
		public string ConditionalFormattingFileToImport
		{
			private get
			{
				return this._conditionalFormattingFileToImport;
			}
			set
			{
				this._conditionalFormattingFileToImport = value;
			}
		}

		/// <summary>
		/// Child controls are built in InitDesigner rather than here.
		/// </summary>
		internal CustomTextButton btnDelete, btnNew;
		internal CustomListBox lst_ConditionsList;
		internal CustomButton btnClose, btnExport;
		internal CustomHelpButton btnHelp;
		internal ConditionalFormattingControl ctrlConditionalFormatting;
		private System.ComponentModel.Container components;
	}
}
