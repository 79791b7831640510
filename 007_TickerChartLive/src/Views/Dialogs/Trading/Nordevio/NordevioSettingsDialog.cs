/*
 * Provides a modal settings dialog for two Nordevio options, working on local copies that the
 * caller reads back after the dialog closes. The constructor loads both flags from the application
 * properties, builds the controls, mirrors them for Arabic, sets the captions and adds the single
 * settings tab. Selecting that tab creates the general settings page once, puts it in the main
 * panel and fills it with the stored flags. OK copies the page's values into the two public
 * properties and closes with DialogResult.OK. The application properties themselves are never
 * written here, so saving the results is left to the caller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Views.Controls.Trading.Nordevio;
using ObtaRia;
using FenvoVo.CustomControls;
using CustomListBox = FenvoVo.CustomControls.CustomListBox;
using CustomListBoxItem = FenvoVo.CustomControls.CustomListBoxItem;
using CustomButton = FenvoVo.CustomControls.CustomButton;

namespace TickerChartLive.Views.Dialogs.Trading.Nordevio
{
	public class NordevioSettingsDialog : CustomDialogBox
	{
		#region Fields

		/// <summary>
		/// Working copy of the option. It is filled from the application properties in the
		/// constructor and changes again only in BtnOk_Click.
		/// </summary>
		private bool showAddSmartOrderDialogAfterAddingAlert;
		private bool rememberMe;
		private CustomListBox lstSettings;
		private CustomGroupBox pnlMainArea;
		private CustomButton.CustomButton btnOk;
		private CustomButton.CustomButton btnCancel;
		/// <summary>
		/// Set to the list's selected index on each tab selection and otherwise not read.
		/// </summary>
		private int selectedTabIndex = -1;
		private NordevioGeneralSettingsControl nordevioGeneralSettingsControl;

		#endregion

		#region Properties

		public bool ShowAddSmartOrderDialogAfterAddingAlert
		{
			get { return showAddSmartOrderDialogAfterAddingAlert; }
			private set { showAddSmartOrderDialogAfterAddingAlert = value; }
		}

		public bool RememberMe
		{
			get { return rememberMe; }
			private set { rememberMe = value; }
		}

		/// <summary>
		/// Selects the list item whose Name equals the value, for example "AdvancedSettings". If no
		/// item matches, the current selection is left as it is.
		/// </summary>
		public string CurrentTab
		{
			set
			{
				foreach (CustomListBoxItem item in lstSettings.Items)
				{
					if (item.Name != value)
					{
						continue;
					}
					lstSettings.SelectedItem = item;
					break;
				}
			}
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Reads the stored flags before any control exists, so the page can later be filled from
		/// the two properties.
		/// </summary>
		public NordevioSettingsDialog()
		{
			ShowAddSmartOrderDialogAfterAddingAlert = ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.ShowAddSmartOrderDialogAfterAddingAlert;
			RememberMe = ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.RememberMe;

			InitializeComponent();

			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			WindowState = FormWindowState.Normal;
			IsResizable = false;
			ShowIcon = false;
			ShowMinButton = false;
			ShowMaxButton = false;

			// InitDesigner has to run first, because UpdateLayout and SetControlsText use the
			// controls it creates.
			InitDesigner();
			UpdateLayout();
			SetControlsText();

			// Runs last, after the list and the main panel exist. lstSettings_ItemSelected needs
			// both of them.
			AddNeededSettingTabs();
		}

		#endregion

		#region Private Methods

		private void InitDesigner()
		{
			SuspendLayout();
			// 
			// pnlMainArea
			// 
			pnlMainArea = new CustomGroupBox();
			pnlMainArea.BackColor = Color.Transparent;
			pnlMainArea.FlatStyle = FlatStyle.Flat;

			// The list covers x 8 to 190, and the panel covers x 195 to 645 inside the 655 wide
			// client area. Both end at y 360, just above the buttons at y 374.
			pnlMainArea.Location = new Point(195, 36);
			pnlMainArea.Size = new Size(450, 324);
			pnlMainArea.TabStop = false;
			//
			// btnOk
			//
			btnOk = new CustomButton.CustomButton();
			btnOk.Location = new Point(482, 374);
			btnOk.Size = new Size(75, 22);
			btnOk.NonResizableFont = true;

			btnOk.Click += BtnOk_Click;
			//
			// btnCancel
			//
			btnCancel = new CustomButton.CustomButton();
			btnCancel.Location = new Point(563, 374);
			btnCancel.Size = new Size(75, 22);
			btnCancel.NonResizableFont = true;

			btnCancel.Click += BtnCancel_Click;
			//
			// lstSettings
			//
			lstSettings = new CustomListBox();
			lstSettings.BackColor = Main.CurrentTheme.ListBox_BackColor; 
            lstSettings.BorderStyle = BorderStyle.None;
			lstSettings.ItemWidth = 0;
			lstSettings.Location = new Point(8, 36);
			lstSettings.MultiSelect = false;
			lstSettings.SelectedIndex = -1;
			lstSettings.SelectedItem = null;
			lstSettings.ShowTick = false;
			lstSettings.ShowVerticalScroll = true;
			lstSettings.Size = new Size(182, 324);
			lstSettings.TickDisplayMode = FenvoVo.CustomControls.TickDisplayMode.SelectedOnly;
			lstSettings.TickImage = null;
			lstSettings.NonResizableFont = true;

			lstSettings.ItemSelected += lstSettings_ItemSelected;
			// Add Controls
			Controls.Add(lstSettings);
			Controls.Add(btnOk);
			Controls.Add(btnCancel);
			Controls.Add(pnlMainArea);
			ResumeLayout(false);
		}

		private void UpdateLayout()
		{
			// Only Arabic layouts change. Otherwise the left-to-right positions from InitDesigner
			// stay in place.
			if (!GlobalFlags.IsArabic)
			{
				return;
			}

			RightToLeft = RightToLeft.Yes;
			// Mirrors the positions of the four top-level controls to fit the right-to-left form.
			ControlMirroringUtils.MirrorControls(new Control[] { lstSettings, pnlMainArea, btnOk, btnCancel }, false, false);
		}

		private void SetControlsText()
		{
			TitleText = "AppDict.Nordevio_Settings_Dialog_Title".ArabizingFormText(0);
			btnOk.Text = "AppDict.Nordevio_Settings_Dialog_Btn_Ok".ArabizingFormText(1);
			btnCancel.Text = "AppDict.Nordevio_Settings_Dialog_Btn_Cancel".ArabizingFormText(2);
		}

		private void AddNeededSettingTabs()
		{
			// The item's Name is the key used by CurrentTab and lstSettings_ItemSelected. Text
			// only sets the caption that is shown.
			var tabAdvancedSetting = new CustomListBoxItem();
			tabAdvancedSetting.Name = "AdvancedSettings";
			tabAdvancedSetting.Text = "AppDict.Nordevio_Settings_Dialog_General_Settings_Title".ArabizingFormText(4);
			tabAdvancedSetting.Image = Main.CurrentTheme.MarketWatch_Properties_Image_Advanced_Setting;

			lstSettings.Items.Add(tabAdvancedSetting);

			if (lstSettings.SelectedItem == null)
			{
				lstSettings.SelectedItem = tabAdvancedSetting;
			}
		}

		private void lstSettings_ItemSelected(object sender, CustomListBox.ItemActionEventArgs itemActionEventArgs)
		{
			pnlMainArea.Padding = new Padding(0);
			pnlMainArea.Margin = new Padding(0);
			// Reads SelectedItem, not the event arguments, so the method expects an item to be
			// selected.
			string tabName = lstSettings.SelectedItem.Name;

			selectedTabIndex = lstSettings.SelectedIndex;
			nordevioGeneralSettingsControl = GeneralSettingsControl;
			// Every selection adds the same cached page to the panel again.
			pnlMainArea.Controls.Add(GeneralSettingsControl);
			// The page is refilled from the dialog's stored values, which change only on OK.
			nordevioGeneralSettingsControl.SetProperties(ShowAddSmartOrderDialogAfterAddingAlert, RememberMe);
			nordevioGeneralSettingsControl.Visible = false;

			// Only the "AdvancedSettings" item makes the page visible. For any other name the page
			// stays hidden.
			if (tabName == "AdvancedSettings")
			{
				nordevioGeneralSettingsControl.Visible = true;
			}
		}

		/// <summary>
		/// Creates the page on first access and caches it in nordevioGeneralSettingsControl.
		/// </summary>
		private NordevioGeneralSettingsControl GeneralSettingsControl
		{
			get
			{
				if (nordevioGeneralSettingsControl != null)
				{
					return nordevioGeneralSettingsControl;
				}

				nordevioGeneralSettingsControl =
					new NordevioGeneralSettingsControl();
				nordevioGeneralSettingsControl.BackColor = Color.Transparent;
				nordevioGeneralSettingsControl.Dock = DockStyle.None;
				nordevioGeneralSettingsControl.Location = new Point(0, 10);
				// Sized from the panel: 450 - 37 = 413 wide and 324 - 8 = 316 tall, placed 10
				// pixels down from the panel's top.
				nordevioGeneralSettingsControl.Size = new Size(pnlMainArea.Width - 37, pnlMainArea.Height - 8);
				nordevioGeneralSettingsControl.Parent = pnlMainArea;

				// The page is mirrored here once, when it is created, because UpdateLayout runs
				// before the page exists.
				if (GlobalFlags.IsArabic)
				{
					ControlMirroringUtils.MirrorControls(new Control[]
					{nordevioGeneralSettingsControl}, false, false);
				}

				return nordevioGeneralSettingsControl;
			}
		}

		#endregion

		#region Events

		private void BtnOk_Click(object sender, EventArgs eventArgs)
		{
			// Reads from the page created by a tab selection, so the page must have been created
			// before OK is clicked.
			ShowAddSmartOrderDialogAfterAddingAlert = nordevioGeneralSettingsControl.GetShowAddSmartOrderDialogAfterAddingAlertValue();
			RememberMe = nordevioGeneralSettingsControl.GetRememberMeValue();

			// Setting DialogResult closes the modal dialog. The caller should read the two
			// properties only after an OK result.
			DialogResult = DialogResult.OK;
		}		

		private void BtnCancel_Click(object sender, EventArgs eventArgs)
		{
			// Leaves both properties at the values loaded in the constructor.
			DialogResult = DialogResult.Cancel;
		}

		#endregion

		/// <summary>
		/// InitializeComponent creates this container, and Dispose releases it together with the
		/// form.
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(655, 410);
			Text = "NordevioSettingsDialog";
		}
	}
}
