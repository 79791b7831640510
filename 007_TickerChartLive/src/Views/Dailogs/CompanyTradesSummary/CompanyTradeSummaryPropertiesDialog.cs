/*
 * A properties dialog for a company trade summary that edits a clsCompanyTradeSummaryProperties
 * object through four pages, picked from a list on the left and shown in one panel on the right.
 * Each time a page is picked, every page already created copies its edits back into the shared
 * properties object. All four pages are then fetched or lazily built, loaded from the object and
 * hidden, and only the picked one is shown. OK copies the edits back once more and ends with
 * DialogResult.OK. The combo at the bottom sets how widely the caller should apply the result, or
 * swaps in a new default properties object and closes the dialog.
 */
#pragma warning disable

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Common;

using TickerChartLive.Services;
using TickerChartLive.Services.CompanyTradeSummary;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.TextTranslation;

using ObtaRia;

using TickerChartLive_Properties;

using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.ComboBox;

using TickerChartLive.Views.Controls.CompanyTrades;
using TickerChartLive.Views.Controls.ColumnsSummary;

using TickerChartLive.Views.Dialogs.RestoreScreenPropertiesToDefault;

namespace TickerChartLive.Views.Dailogs.CompanyTradesSummary
{
	public class CompanyTradeSummaryPropertiesDialog : CustomDialogBox
	{


		#region Variables

		private Container components;
		/// <summary>
		/// Scope the caller reads after the dialog closes; the constructor sets it to PageOnly, and
		/// the combo handler or the restore dialog changes it.
		/// </summary>
		private ApplyPropertiesTo mCurrentApplyPropertiesTo;

		/// <summary>
		/// The object the pages edit, passed to each page when it is built; a restore to defaults
		/// replaces it with a new instance.
		/// </summary>
		private clsCompanyTradeSummaryProperties mProperties;
		/// <summary>
		/// Column infos resolved from the summary type in the constructor and passed to the columns
		/// summary page when it is built and whenever it is loaded.
		/// </summary>
		private AvailableColumnInfo[] mVisibleColumns;

		private CustomListBox lstSettings;
		private CustomGroupBox cmboSettingsPanel;
		private CustomComboBox cmboApplyPropertiesTo;
		private CustomButton btnOK;
		private CustomButton btnCancel;

		// Pages
		private CompanyTradesSummaryColumnColorControl columnsColorControl;
		/// <summary>
		/// Each page field stays null until its Get method builds it, and the same instance is then
		/// reused for the dialog's lifetime.
		/// </summary>
		private CompanyTradesSummaryBarChartSettingsControl summaryBarsSettingsControl;
		private CompanyTradesSummaryGrid_AdvanceFormatControl gridFormatControl;
		private ColumnsSummaryPropertiesControl columnsSummaryPropertiesControl;

		#endregion

		#region VS designer my.generated code

		/// <summary>
		/// Standard form disposal: the container is disposed only when disposing is true and it
		/// exists, then the base form cleans up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets only form-level size and scaling; the child controls are built in InitDesigner,
		/// which the constructor calls next.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();

			//
			// CompanyTradeSummaryPropertiesDialog
			//
			this.AutoScaleDimensions = new SizeF(6.0F, 13.0F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new Size(710, 620);
			this.MaximizeBox = false;
			this.MaximumSize = new Size(1920, 1040);
			this.MinimizeBox = false;
			this.Name = "CustomPropertiesDialog";
			this.ShowIcon = false;
			this.Text = "NBoxPropertiesDialog";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		#region Properties

		public ApplyPropertiesTo ApplyProperties
		{
			get
			{
				return mCurrentApplyPropertiesTo;
			}
			set
			{
				mCurrentApplyPropertiesTo = value;
			}
		}

		/// <summary>
		/// After a restore to defaults this returns the new default object, not the instance passed
		/// to the constructor.
		/// </summary>
		public clsCompanyTradeSummaryProperties Properties
		{
			get
			{
				return mProperties;
			}
		}

		/// <summary>
		/// Takes an item key such as "CompanyTradesSummaryGridPage"; a name not in the list is
		/// silently ignored.
		/// </summary>
		public string CurrentTab
		{
			set
			{
				if (lstSettings.Items.ContainsName(value))
				{
					lstSettings.SelectedItem = lstSettings.Items[value];

				}
			}
		}

		/// <summary>
		/// Calls GetColumnsSummaryControl, so setting this builds the columns summary page if no
		/// page selection has built it yet.
		/// </summary>
		public int ColumnsSummaryCurrentRow
		{
			set
			{
				GetColumnsSummaryControl().CurrentRow = value;
			}
		}


		public string ColumnsSummaryCurrentColumn
		{
			set
			{
				GetColumnsSummaryControl().CurrentColumn = value;
			}
		}


		#endregion

		#region Constructor, Init and Set Controls

		/// <summary>
		/// InitDesigner must run before the SetControls methods because they use the controls it
		/// creates. mVisibleColumns must be set before any call to GetColumnsSummaryControl, which
		/// reads it.
		/// </summary>
		public CompanyTradeSummaryPropertiesDialog(clsCompanyTradeSummaryProperties properties)
		{
			InitializeComponent();
			InitDesigner();

			this.IsResizable = false;
			this.ShowMaxButton = false;
			this.ShowMinButton = false;
			this.StartPosition = FormStartPosition.CenterParent;

            mProperties = properties;
			ApplyProperties = ApplyPropertiesTo.PageOnly;

			// Get avaialble columns
			mVisibleColumns = AvailableColumnsService.Instance.GetColumnsInfo(CompanyTradeSummaryVisibleColumns.GetVisibleColumns(mProperties.CompanyTradeSummaryType));


			SetControlsDirection();
			SetControlsText();
			SetControlsProperties();
			UpdateLayout();
		}

		/// <summary>
		/// Controls are created and their events wired before any layout values are set. Layout:
		/// the list spans x 10 to 185 and the panel x 191 to 702, inside the 710-wide client area.
		/// OK spans 546 to 621 and Cancel 627 to 702, so Cancel's right edge lines up with the
		/// panel's.
		/// </summary>
		private void InitDesigner()
		{

			// Apply to combo 
			this.cmboApplyPropertiesTo = new CustomComboBox();

			// Ok button
			this.btnOK = new CustomButton();
			this.btnOK.Click += this.BtnOK_Click;

			// Cancel button
			this.btnCancel = new CustomButton();
			this.btnCancel.Click += this.BtnCancel_Click;

			this.cmboSettingsPanel = new CustomGroupBox();

			// lst Settings
			this.lstSettings = new CustomListBox();
			this.lstSettings.ItemSelected += this.LstSettings_CurCellChanged;

			this.SuspendLayout();

			// 
			// lstSettings
			this.lstSettings.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
			this.lstSettings.BorderStyle = BorderStyle.None;
			this.lstSettings.ItemWidth = 0;
			this.lstSettings.Location = new Point(10, 39);
			this.lstSettings.MultiSelect = false;
			this.lstSettings.Name = "lstSettings";
			this.lstSettings.Padding = new Padding(4);
			this.lstSettings.SelectedIndex = -1;
			this.lstSettings.SelectedItem = null;
			this.lstSettings.ShowTick = false;
			this.lstSettings.ShowVerticalScroll = true;
			this.lstSettings.Size = new Size(175, 530);
			this.lstSettings.TickDisplayMode = FenvoVo.CustomControls.TickDisplayMode.SelectedOnly;
			this.lstSettings.TickImage = null;
			this.lstSettings.NonResizableFont = true;

			// 
			// cmboSettingsPanel
			//
			this.cmboSettingsPanel.BackColor = Color.Transparent;
			this.cmboSettingsPanel.FlatStyle = FlatStyle.Flat;
			this.cmboSettingsPanel.Location = new Point(191, 39);
			this.cmboSettingsPanel.Margin = new Padding(0);
			this.cmboSettingsPanel.Name = "cmboGroup";
			this.cmboSettingsPanel.Padding = new Padding(0);
			this.cmboSettingsPanel.Size = new Size(511, 530);
			this.cmboSettingsPanel.TabStop = false;
			this.cmboSettingsPanel.Text = "GroupBox1";

			// 
			// cmboApplyPropertiesTo
			this.cmboApplyPropertiesTo.BackColor = Color.Transparent;
			this.cmboApplyPropertiesTo.Location = new Point(7, 584);
			this.cmboApplyPropertiesTo.Name = "cmboApplyPropertiesTo";
			this.cmboApplyPropertiesTo.SelectedIndex = -1;
			this.cmboApplyPropertiesTo.SelectedItem = null;
			this.cmboApplyPropertiesTo.Size = new Size(288, 24);
			this.cmboApplyPropertiesTo.NonResizableFont = true;
			this.cmboApplyPropertiesTo.ComboBox_SelectedIndexChanged += this.CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged;

			// 
			// btnOK
			this.btnOK.Location = new Point(546, 585);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 22);
			this.btnOK.NonResizableFont = true;

			// 
			// btnCancel
			this.btnCancel.Location = new Point(627, 585);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 22);
			this.btnCancel.NonResizableFont = true;

			// 
			// CompanyTradeSummaryPropertiesDialog
			// 
			this.Controls.Add(this.lstSettings);
			this.Controls.Add(this.cmboSettingsPanel);
			this.Controls.Add(this.cmboApplyPropertiesTo);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);

			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Only the Arabic setting changes anything; otherwise the form keeps its default
		/// direction.
		/// </summary>
		private void SetControlsDirection()
		{
			if (!GlobalFlags.IsArabic)
			{
				return;
			}

			this.RightToLeft = RightToLeft.Yes;
		}

		/// <summary>
		/// Each label comes from TcTextTranslation using its English text and a numeric id.
		/// </summary>
		private void SetControlsText()
		{
			this.TitleText = TcTextTranslation.ArabizingFormText("Properties", 17);
			this.btnOK.Text = TcTextTranslation.ArabizingFormText("OK", 29);
			this.btnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", 30);
		}

		private void SetControlsProperties()
		{
			this.lstSettings.Width = this.lstSettings.Width;
			// Each item's Name is the key that LstSettings_CurCellChanged switches on and that
			// CurrentTab looks up, so a renamed key must be changed in all three places.
			this.AddItemToList("CompanyTradesSummaryColumnsPage", TcTextTranslation.ArabizingFormText("Columns Color", 36), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_ColumnsColor);

			this.AddItemToList("CompanyTradesSummaryGridPage", TcTextTranslation.ArabizingFormText("General Settings", 27), ObtaRia.Main.CurrentTheme.Application_Settings_Image_GeneralSettings);
			this.AddItemToList("CompanyTradesSummaryGridFormatPage", TcTextTranslation.ArabizingFormText("Advance Format", 35), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_GridFormat);
			this.AddItemToList("CompanyTradesSummaryColumnsSummaryPage", TcTextTranslation.ArabizingFormText("Columns Summary", 0), ObtaRia.Main.CurrentTheme.Columns_Summary_Icon);

			// Starts the dialog on the first page, Columns Color.
			this.lstSettings.SelectedIndex = 0;

			// The order here is the contract for the combo handler: index 0 is PageOnly, index 1
			// is AllPages, and any other index, here 2, triggers restore to defaults.
			this.cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.PageOnly), TcTextTranslation.ArabizingFormText("Current Page", 39)));
			this.cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.AllPages), TcTextTranslation.ArabizingFormText("All Pages", 40)));
			this.cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem("RestoreToDefault", TcTextTranslation.ArabizingFormText("Restore to Default", 88)));

			// Index 0 agrees with the PageOnly value the constructor already assigned.
			this.cmboApplyPropertiesTo.SelectedIndex = 0;
		}

		/// <summary>
		/// Runs after the positions are set so that, for Arabic, the mirroring works on the final
		/// layout of the five controls.
		/// </summary>
		private void UpdateLayout()
		{
			if (!GlobalFlags.IsArabic)
			{
				return;
			}

			ControlMirroringUtils.MirrorControls(new Control[] { lstSettings, cmboSettingsPanel, cmboApplyPropertiesTo, btnOK, btnCancel }, false, false);
		}

		#endregion

		#region Events

		/// <summary>
		/// Builds one list entry whose Name is the lookup key and whose Text is the translated
		/// caption.
		/// </summary>
		private void AddItemToList(string settingKey, string settingName, System.Drawing.Image img)
		{
			var item = new CustomListBoxItem();

			item.Name = settingKey;
			item.Text = settingName;
			item.Image = img;

			lstSettings.Items.Add(item);
		}

		/// <summary>
		/// Switching pages first copies pending edits from each existing page into the properties,
		/// so edits on the page being left are not lost when the pages are reloaded below.
		/// </summary>
		private void LstSettings_CurCellChanged(object sender, CustomListBox.ItemActionEventArgs e)
		{
			string name = e.Item.Name;

			cmboSettingsPanel.Padding = new Padding(0);
			cmboSettingsPanel.Margin = new Padding(0);

			// Sync page properties
            if (columnsColorControl  != null)
			{
				columnsColorControl.GetProperties();
			}

			if (summaryBarsSettingsControl != null)
			{
                summaryBarsSettingsControl.GetProperties();
			}


			if (gridFormatControl != null)
			{
				gridFormatControl.GetProperties();
			}

			if (columnsSummaryPropertiesControl != null)
			{
				columnsSummaryPropertiesControl.GetProperties();
			}

			// Columns Color
            columnsColorControl  = GetColumnsColorControl();
			cmboSettingsPanel.Controls.Add(columnsColorControl );
			columnsColorControl.SetProperties();
			columnsColorControl.Visible = false;

			// Bar Charts and labels
            summaryBarsSettingsControl  = GetBarChartSettingsControl();
			cmboSettingsPanel.Controls.Add(summaryBarsSettingsControl );
			summaryBarsSettingsControl.SetProperties(mProperties);
			summaryBarsSettingsControl.Visible = false;

			// Format
			gridFormatControl = GetGridFormatControl();
			cmboSettingsPanel.Controls.Add(gridFormatControl);
			gridFormatControl.SetProperties(mProperties);
			gridFormatControl.Visible = false;

			// Columns Summary
			columnsSummaryPropertiesControl = GetColumnsSummaryControl();
			cmboSettingsPanel.Controls.Add(columnsSummaryPropertiesControl);
			columnsSummaryPropertiesControl.SetProperties(mVisibleColumns);
			columnsSummaryPropertiesControl.Visible = false;


			// Only the picked page becomes visible and is loaded again so it shows the values just
			// synced.
			switch (name)
			{
				case "CompanyTradesSummaryColumnsPage":
					{
						columnsColorControl.Visible = true;
						columnsColorControl.SetProperties();
						break;
					}
				case "CompanyTradesSummaryGridPage":
					{
						summaryBarsSettingsControl.Visible = true;
						summaryBarsSettingsControl.SetProperties(mProperties);
						break;
					}
				case "CompanyTradesSummaryGridFormatPage":
					{
						gridFormatControl.Visible = true;
						gridFormatControl.SetProperties(mProperties);
						break;
					}
				case "CompanyTradesSummaryColumnsSummaryPage":
					{
						columnsSummaryPropertiesControl.Visible = true;
						columnsSummaryPropertiesControl.SetProperties(mVisibleColumns);
						break;
					}
				// An unknown key leaves every page hidden.
				default:
					{
						break;
					}
			}
		}

		/// <summary>
		/// Indexes 0 and 1 only record the scope and leave the dialog open.
		/// </summary>
		private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cmboApplyPropertiesTo.SelectedIndex == 0)
			{
				ApplyProperties = ApplyPropertiesTo.PageOnly;
				return;
			}
			else if (cmboApplyPropertiesTo.SelectedIndex == 1)
			{
				ApplyProperties = ApplyPropertiesTo.AllPages;
				return;
			}

			// Any other index opens a restore confirmation dialog modally.
			RestorePropertiestoDefaultDialog frm = new RestorePropertiestoDefaultDialog();

			// No 
			if (frm.ShowDialog() != DialogResult.OK)
			{
				ApplyProperties = ApplyPropertiesTo.PageOnly;
				cmboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
				cmboApplyPropertiesTo.Refresh();
				return;
			}

            // On confirm, a freshly constructed properties object replaces the edited one,
            // discarding every page edit.
            var properties = new clsCompanyTradeSummaryProperties();
            mProperties = properties;
			// The scope comes from the choice made in the restore dialog, not from this combo.
			ApplyProperties = frm.ApplyProperties;

			// Closing with OK makes the caller apply the default object through Properties and the
			// scope through ApplyProperties.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		#endregion

		#region Custom Functions

		/// <summary>
		/// Builds the page once from mProperties, fills the panel from its top-left corner at the
		/// panel's size, and returns the cached instance on later calls.
		/// </summary>
		private CompanyTradesSummaryColumnColorControl GetColumnsColorControl()
		{
			if (columnsColorControl  != null)
			{
				return columnsColorControl ;
			}

            columnsColorControl  = new CompanyTradesSummaryColumnColorControl(mProperties);
            columnsColorControl .Padding = new Padding(0);
            columnsColorControl .Margin = new Padding(0);
            columnsColorControl .Location = new Point(0, 0);
            columnsColorControl .Size = cmboSettingsPanel.Size;
            columnsColorControl .BackColor = Color.Transparent;

			return columnsColorControl ;
		}

		/// <summary>
		/// Same lazy pattern as GetColumnsColorControl, for the general settings page.
		/// </summary>
		private CompanyTradesSummaryBarChartSettingsControl GetBarChartSettingsControl()
		{
			if (summaryBarsSettingsControl  != null)
			{
				return summaryBarsSettingsControl ;
			}

            summaryBarsSettingsControl  = new CompanyTradesSummaryBarChartSettingsControl(mProperties);
            summaryBarsSettingsControl .Padding = new Padding(0);
            summaryBarsSettingsControl .Margin = new Padding(0);
            summaryBarsSettingsControl .Location = new Point(0, 0);
            summaryBarsSettingsControl .Size = cmboSettingsPanel.Size;
            summaryBarsSettingsControl .BackColor = Color.Transparent;

			return summaryBarsSettingsControl ;
		}

		/// <summary>
		/// Same lazy pattern, for the advance format page.
		/// </summary>
		private CompanyTradesSummaryGrid_AdvanceFormatControl GetGridFormatControl()
		{
			if (gridFormatControl != null)
			{
				return gridFormatControl;
			}

			gridFormatControl =  new CompanyTradesSummaryGrid_AdvanceFormatControl(mProperties);
			gridFormatControl.Padding = new Padding(0);
			gridFormatControl.Margin = new Padding(0);
			gridFormatControl.Location = new System.Drawing.Point(0, 0);
			gridFormatControl.Size = cmboSettingsPanel.Size;
			gridFormatControl.BackColor = System.Drawing.Color.Transparent;

			return gridFormatControl;
		}

		/// <summary>
		/// Same lazy pattern, but the page takes the ColumnsSummaryProperties section of
		/// mProperties together with mVisibleColumns.
		/// </summary>
		private ColumnsSummaryPropertiesControl GetColumnsSummaryControl()
		{
			if (columnsSummaryPropertiesControl != null)
			{
				return columnsSummaryPropertiesControl;
			}

			columnsSummaryPropertiesControl = new ColumnsSummaryPropertiesControl(mProperties.ColumnsSummaryProperties, mVisibleColumns);
			columnsSummaryPropertiesControl.Padding = new Padding(0);
			columnsSummaryPropertiesControl.Margin = new Padding(0);
			columnsSummaryPropertiesControl.Location = new System.Drawing.Point(0, 0);
			columnsSummaryPropertiesControl.Size = cmboSettingsPanel.Size;
			columnsSummaryPropertiesControl.BackColor = System.Drawing.Color.Transparent;
			return columnsSummaryPropertiesControl;
		}




		#endregion

		#region Button Events

		/// <summary>
		/// Copies edits back only from pages that were built. If the user never opened the dialog's
		/// pages, the properties object keeps its incoming values.
		/// </summary>
		private void BtnOK_Click(object sender, EventArgs e)
		{
			if (columnsColorControl  != null)
			{
				columnsColorControl.GetProperties();
			}

			if (summaryBarsSettingsControl != null)
			{
                summaryBarsSettingsControl.GetProperties();
			}

			if (gridFormatControl != null)
			{
				gridFormatControl.GetProperties();
			}


			if (columnsSummaryPropertiesControl != null)
			{
				GetColumnsSummaryControl().GetProperties();
			}

			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Sets Cancel without copying anything back. Edits already synced into the shared
		/// properties object by earlier page switches remain in it.
		/// </summary>
		private void BtnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}
		#endregion
	}
}
