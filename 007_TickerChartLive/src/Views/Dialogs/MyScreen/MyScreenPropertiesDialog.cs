/*
 * Builds a modal dialog for editing the screen-layout properties object passed to its constructor.
 * The constructor creates the controls, mirrors them right-to-left for Arabic, and fills a list of
 * setting pages and a combo box of apply scopes. Selecting a list item creates one
 * MyScreenCustomLayoutControl inside the group box, built around that same properties object. OK
 * gathers values from that control, logs the chosen layout and returns DialogResult.OK. The
 * combo's third entry instead offers a restore-to-default dialog that, if confirmed, swaps in a
 * new properties object and closes at once; callers read Properties and ApplyProperties after the
 * dialog ends.
 */
using Common;
using Common.ServerLogger;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.MyScreen;
using TickerChartLive.Views.Dialogs.RestoreScreenPropertiesToDefault;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Dialogs.MyScreen
{
	/// <summary>
	///     Creates the form which will contain the user controls.
	/// </summary>
	public class MyScreenPropertiesDialog : CustomDialogBox
	{
		private Container components;

		/// <summary>
		/// Scope chosen in the combo box; the constructor starts it at ApplyToNewLayouts, and later
		/// either the combo handler or the restore dialog's choice overwrites it.
		/// </summary>
		private ApplyPropertiesTo _applyProperties;

		/// <summary>
		/// The object being edited; the layout control is built around this same reference, and a
		/// confirmed restore replaces it with a new clsMyScreenProperties.
		/// </summary>
		private clsMyScreenProperties _properties;

		internal global::FenvoVo.CustomControls.ComboBox.CustomComboBox cmboApplyPropertiesTo;

		internal global::FenvoVo.CustomControls.CustomButton.CustomButton btnOK;

		internal global::FenvoVo.CustomControls.CustomButton.CustomButton btnCancel;

		internal CustomGroupBox grpSettings;

		internal CustomListBox lstSettings;

		/// <summary>
		/// Created at most once, by setupCtrl on the first list selection, and null until then,
		/// which is why OK and the selection handler check it first.
		/// </summary>
		private MyScreenCustomLayoutControl myScreenLayoutControl;

		/// <summary>
		///     Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The finally block makes sure the base form is disposed even if disposing components
			// throws.
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		///     Required method for Designer support - do not modify
		///     the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(710, 620);
			MaximumSize = new System.Drawing.Size(1920, 1040);
			Name = bv.ajj.tE1kD1vbB(-2119370360 ^ -2119417032);
			Text = bv.ajj.tE1kD1vbB(-618471139 ^ -618505299);
			ResumeLayout(false);
			PerformLayout();
		}

		public ApplyPropertiesTo ApplyProperties
		{
			get
			{
				return _applyProperties;
			}
			set
			{
				_applyProperties = value;
			}
		}

		public clsMyScreenProperties Properties
		{
			get
			{
				return _properties;
			}
			private set
			{
				_properties = value;
			}
		}

		public MyScreenPropertiesDialog(clsMyScreenProperties properties)
		{
			// InitDesigner must run after InitializeComponent and before the text and item setup,
			// since those steps use the controls it creates.
			InitializeComponent();
			InitDesigner();
			base.IsResizable = false;
			base.ShowMaxButton = false;
			base.ShowMinButton = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			ApplyProperties = ApplyPropertiesTo.ApplyToNewLayouts;
			// Properties is set before setControlsProperties, because selecting the first list
			// item there can reach the handler that builds the layout control from it.
			Properties = properties;
			SetControlsDirection();
			SetControlsText();
			setControlsProperties();
			// UpdateLayout runs last so it mirrors the final positions set by InitDesigner.
			UpdateLayout();
		}

		private void InitDesigner()
		{
			try
			{
				// Controls get fixed pixel positions on the form, and each handler is attached
				// right after its control is created, so selections made later during setup
				// already reach the handlers.
				cmboApplyPropertiesTo = new CustomComboBox();
				btnOK = new CustomButton();
				btnOK.Click += btnOK_Click;
				btnCancel = new CustomButton();
				btnCancel.Click += btnCancel_Click;
				grpSettings = new CustomGroupBox();
				lstSettings = new CustomListBox();
				lstSettings.ItemSelected += lstSettings_CurCellChanged;
				SuspendLayout();
				cmboApplyPropertiesTo.BackColor = System.Drawing.Color.Transparent;
				cmboApplyPropertiesTo.Location = new System.Drawing.Point(7, 584);
				cmboApplyPropertiesTo.Name = bv.ajj.tE1kD1vbB(1384818230 ^ 1384824160);
				// Starts with no selection; items are added later in setControlsProperties.
				cmboApplyPropertiesTo.SelectedIndex = -1;
				cmboApplyPropertiesTo.SelectedItem = null;
				cmboApplyPropertiesTo.Size = new System.Drawing.Size(288, 24);
				cmboApplyPropertiesTo.TabIndex = 33;
				cmboApplyPropertiesTo.NonResizableFont = true;
				cmboApplyPropertiesTo.ComboBox_SelectedIndexChanged += CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged;
				btnOK.Location = new System.Drawing.Point(546, 585);
				btnOK.Name = bv.ajj.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1833829857);
				btnOK.Size = new System.Drawing.Size(75, 22);
				btnOK.TabIndex = 31;
				btnOK.NonResizableFont = true;
				btnCancel.Location = new System.Drawing.Point(627, 585);
				btnCancel.Name = bv.ajj.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -639119696);
				btnCancel.Size = new System.Drawing.Size(75, 22);
				btnCancel.TabIndex = 30;
				btnCancel.NonResizableFont = true;
				grpSettings.BackColor = System.Drawing.Color.Transparent;
				grpSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				grpSettings.Location = new System.Drawing.Point(191, 39);
				grpSettings.Margin = new System.Windows.Forms.Padding(0);
				grpSettings.Name = bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -573860142);
				grpSettings.Padding = new System.Windows.Forms.Padding(0);
				grpSettings.Size = new System.Drawing.Size(511, 530);
				grpSettings.TabIndex = 29;
				grpSettings.TabStop = false;
				grpSettings.Text = bv.ajj.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764985112);
				lstSettings.BackColor = Main.CurrentTheme.ListBox_BackColor;
				lstSettings.BorderStyle = System.Windows.Forms.BorderStyle.None;
				lstSettings.ItemWidth = 0;
				lstSettings.Location = new System.Drawing.Point(10, 39);
				lstSettings.MultiSelect = false;
				lstSettings.Name = bv.ajj.tE1kD1vbB(-850146419 ^ -850144907);
				lstSettings.Padding = new System.Windows.Forms.Padding(4);
				lstSettings.SelectedIndex = -1;
				lstSettings.SelectedItem = null;
				lstSettings.ShowTick = false;
				lstSettings.ShowVerticalScroll = true;
				lstSettings.Size = new System.Drawing.Size(175, 530);
				lstSettings.TabIndex = 28;
				lstSettings.TickDisplayMode = TickDisplayMode.SelectedOnly;
				lstSettings.TickImage = null;
				lstSettings.NonResizableFont = true;
				Controls.Add(cmboApplyPropertiesTo);
				Controls.Add(btnOK);
				Controls.Add(btnCancel);
				Controls.Add(grpSettings);
				Controls.Add(lstSettings);
				ResumeLayout(false);
				PerformLayout();
			}
			catch (Exception ex)
			{
				// Errors are logged to ServerLogger and swallowed, so the constructor continues
				// with whatever controls were created.
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void SetControlsDirection()
		{
			try
			{
				// Only the Arabic setting switches the form to right-to-left; otherwise the
				// inherited direction is kept.
				if (GlobalFlags.IsArabic)
				{
					RightToLeft = System.Windows.Forms.RightToLeft.Yes;
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void SetControlsText()
		{
			try
			{
				// Each caption passes through TcTextTranslation.ArabizingFormText together with a
				// numeric argument.
				base.TitleText = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 303870902), (byte)2);
				btnOK.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-(473256990)) ^ -473255842), (byte)29);
				btnCancel.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1017330724 ^ 1017325464), (byte)30);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void setControlsProperties()
		{
			try
			{
				lstSettings.Width = lstSettings.Width;
				// Adds the single settings page; its key is what lstSettings_CurCellChanged
				// compares to decide whether to show the layout control.
				AddNewWatchListToAvailableWatchlist(bv.ajj.tE1kD1vbB(1503303668 ^ 1503276310), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-(-326180897)) ^ 326203607), (byte)1), Main.CurrentTheme.MyScreen_DesignImage);
				// Selecting the first item can raise the selection handler, which creates the
				// layout control.
				lstSettings.SelectedIndex = 0;
				// Items are added in the order the change handler relies on: index 0 new layouts,
				// index 1 all layouts, index 2 the restore entry.
				cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.ApplyToNewLayouts), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(~1263060976 ^ -1263066189), (byte)39)));
				cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.ApplyToAllLayouts), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 18999878), (byte)40)));
				cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(bv.ajj.tE1kD1vbB(1367462090 ^ 1367460970), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-2119370360 ^ -2119376332), (byte)88)));
				// Selecting index 0 leaves ApplyProperties at ApplyToNewLayouts even if the change
				// handler fires.
				cmboApplyPropertiesTo.SelectedIndex = 0;
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void UpdateLayout()
		{
			try
			{
				// For Arabic, each control's X is mirrored across the form width as Width minus
				// control width minus old X, with Y unchanged. If Width were 710, lstSettings (X
				// 10, width 175) would move to 525, and btnOK (X 546, width 75) would move to 89.
				if (GlobalFlags.IsArabic)
				{
					CustomListBox customListBox = lstSettings;
					Point location = lstSettings.Location;
					customListBox.Location = new Point(Width - lstSettings.Size.Width - location.X, location.Y);
					CustomGroupBox customGroupBox = grpSettings;
					Point location2 = grpSettings.Location;
					customGroupBox.Location = new Point(Width - grpSettings.Size.Width - location2.X, location2.Y);
					CustomComboBox customComboBox = cmboApplyPropertiesTo;
					Point location3 = cmboApplyPropertiesTo.Location;
					customComboBox.Location = new Point(Width - cmboApplyPropertiesTo.Size.Width - location3.X, location3.Y);
					CustomButton customButton = btnOK;
					Point location4 = btnOK.Location;
					customButton.Location = new Point(Width - btnOK.Size.Width - location4.X, location4.Y);
					CustomButton customButton2 = btnCancel;
					Point location5 = btnCancel.Location;
					customButton2.Location = new Point(Width - btnCancel.Size.Width - location5.X, location5.Y);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// The key goes in Name, which the selection handler matches, while Text is what the user
		/// sees next to the image.
		/// </summary>
		private void AddNewWatchListToAvailableWatchlist(string settingKey, string settingName, System.Drawing.Image img)
		{
			try
			{
				CustomListBoxItem it = new CustomListBoxItem();
				it.Name = settingKey;
				it.Text = settingName;
				it.Image = img;
				lstSettings.Items.Add(it);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void lstSettings_CurCellChanged(object sender, CustomListBox.ItemActionEventArgs e)
		{
			try
			{
				string name = e.Item.Name;
				grpSettings.Padding = new Padding(0);
				grpSettings.Margin = new Padding(0);
				// Before switching pages, an existing layout control is asked for its values
				// through GetProperties.
				if (myScreenLayoutControl != null)
				{
					myScreenLayoutControl.GetProperties();
				}
				if (myScreenLayoutControl == null)
				{
					// On the first selection the control is created by setupCtrl, added to the
					// group box and loaded with SetProperties.
					grpSettings.Controls.Add(setupCtrl());
					myScreenLayoutControl.SetProperties();
				}
				// The control is hidden for every item and shown again, reloaded by SetProperties,
				// only when the item's key equals the layout page key.
				myScreenLayoutControl.Visible = false;
				if (name == bv.ajj.tE1kD1vbB(~1263060976 ^ -1263041811))
				{
					myScreenLayoutControl.Visible = true;
					myScreenLayoutControl.SetProperties();
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Indexes 0 and 1 map straight to a scope; any other index opens
			// RestorePropertiestoDefaultDialog.
			if (cmboApplyPropertiesTo.SelectedIndex == 0)
			{
				ApplyProperties = ApplyPropertiesTo.ApplyToNewLayouts;
				return;
			}
			if (cmboApplyPropertiesTo.SelectedIndex == 1)
			{
				ApplyProperties = ApplyPropertiesTo.ApplyToAllLayouts;
				return;
			}
			RestorePropertiestoDefaultDialog renamedialog3 = new RestorePropertiestoDefaultDialog();
			// If the restore is not confirmed, the scope resets to ApplyToNewLayouts and the combo
			// returns to index 0 through SelectedIndexWithoutEvetns, so this handler does not run
			// again.
			if (renamedialog3.ShowDialog() != System.Windows.Forms.DialogResult.OK)
			{
				ApplyProperties = ApplyPropertiesTo.ApplyToNewLayouts;
				cmboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
				cmboApplyPropertiesTo.Refresh();
				return;
			}
			// On confirmation Properties becomes a new clsMyScreenProperties, the scope comes from
			// the restore dialog, and the dialog closes with OK without passing through
			// btnOK_Click, so no layout is logged.
			Properties = new clsMyScreenProperties();
			ApplyProperties = renamedialog3.ApplyProperties;
			base.DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}

		private MyScreenCustomLayoutControl setupCtrl()
		{
			// Returns the existing control if there is one; otherwise it builds the control around
			// Properties, filling grpSettings from its top-left corner. It never adds the control
			// to a container; the caller does that.
			if (myScreenLayoutControl != null)
			{
				return myScreenLayoutControl;
			}
			myScreenLayoutControl = new MyScreenCustomLayoutControl(Properties);
			myScreenLayoutControl.Padding = new Padding(0);
			myScreenLayoutControl.Margin = new Padding(0);
			myScreenLayoutControl.Location = new Point(0, 0);
			myScreenLayoutControl.Size = grpSettings.Size;
			myScreenLayoutControl.BackColor = System.Drawing.Color.Transparent;
			return myScreenLayoutControl;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (myScreenLayoutControl != null)
			{
				// GetProperties runs before PropertiesLogging, which reads
				// Properties.MyScreenLayout.
				myScreenLayoutControl.GetProperties();
			}
			PropertiesLogging();
			// Setting DialogResult on a modally shown form ends the dialog, so no explicit Close
			// is needed.
			base.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void PropertiesLogging()
		{
			// The string form of MyScreenLayout is compared against six strings in turn, and the
			// matching ServerLogMessageType action is logged with empty arguments. At most one
			// action is logged, and a layout that matches none logs nothing.
			if (Properties.MyScreenLayout.ToString() == bv.ajj.tE1kD1vbB(-553394129 ^ -553428177))
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.MyScreenLayoutSettingClicked1x3Selected, "", "");
			}
			else if (Properties.MyScreenLayout.ToString() == bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -103178197))
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.MyScreenLayoutSettingClicked2x2Selected, "", "");
			}
			else if (Properties.MyScreenLayout.ToString() == bv.ajj.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1994532411))
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.MyScreenLayoutSettingClicked3x1Selected, "", "");
			}
			else if (Properties.MyScreenLayout.ToString() == bv.ajj.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764960534))
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.MyScreenLayoutSettingClicked2x3Selected, "", "");
			}
			else if (Properties.MyScreenLayout.ToString() == bv.ajj.tE1kD1vbB(50855004 ^ 50808596))
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.MyScreenLayoutSettingClicked3x2Selected, "", "");
			}
			else if (Properties.MyScreenLayout.ToString() == bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -200414480))
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.MyScreenLayoutSettingClicked3x3Selected, "", "");
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Only sets DialogResult to Cancel, which ends the modal dialog; it does not touch
			// Properties or ApplyProperties.
			base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}
	}
}
