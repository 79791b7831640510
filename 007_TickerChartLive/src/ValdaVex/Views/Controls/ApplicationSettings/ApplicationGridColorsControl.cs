/*
 * Builds a two-pane colour settings page: a list of colour categories on the left and a group box
 * on the right that shows the editor for the chosen category. Selecting a list item clears the
 * group box and adds that category's editor, which is created on first use, cached in a field and
 * given the same clsApplicationProperties_GridColors object. The Highlighting and Price categories
 * are listed only when AuthorizationService grants FeatureType.Buy. GetProperties forwards to each
 * editor that has been created, so categories never opened leave the settings object unchanged.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using ObtaRia;
using ChartControl4;
using FenvoVo.CustomControls;
using Common.ServerLogger;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using Common;

namespace TickerChartLive.Views.Controls.ApplicationSettings
{
	public class ApplicationGridColorsControl : UserControl
	{
		private Container components = null;

		/// <summary>
		/// Passed to every category editor's constructor; this control itself reads and writes
		/// nothing in it.
		/// </summary>
		private clsApplicationProperties_GridColors GridColorsProp;

		internal cntrl_PanleEx MainLayoutPanel;
		internal CustomListBox lstSettings;
		internal CustomGroupBox grpSettings;

		private ApplicationGridColorsColumnColorsControl grpGridColorsColumnColorsControl;
		private ApplicationHighlightingColorsControl grpHighlightingColorsControl;
		private ApplicationSelectedRowColorsControl grpSelectedRowColorsControl;
		private ApplicationPriceColorsControl grpPriceColorsControl;
		private ApplicationGridlinesColorsControl grpGridlinesColorsControl;

		#region Constuctor/Destructuor
		/// <summary>
		/// base.Dispose runs in finally, so child controls are released even if components.Dispose
		/// throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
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

		private void InitializeComponent()
		{
			this.SuspendLayout();

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

			this.Name = "ApplicationGridColorsControl";
			this.Size = new System.Drawing.Size(580, 430);

			this.ResumeLayout(false);
		}

		public ApplicationGridColorsControl(clsApplicationProperties_GridColors properties)
		{
			try
			{
				this.AutoScaleMode = AutoScaleMode.None;
				InitializeComponent();

				InitDesigner();

				SetStyle(ControlStyles.AllPaintingInWmPaint, true);
				SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
				SetStyle(ControlStyles.UserPaint, true);

				// Assigned before setControlsProperties selects the first list item. The lazy
				// editor getters pass GridColorsProp into each editor's constructor, so an editor
				// created before this line would receive null.
				GridColorsProp = properties;
				this.SetControlsText();
				this.setControlsProperties();
			}
			catch (Exception e)
			{
				ServerLogger.Instance.LogError(e);
			}
		}
		#endregion

		#region Designer

		private void InitDesigner()
		{
			try
			{
				MainLayoutPanel = new cntrl_PanleEx();
				lstSettings = new CustomListBox();
				// The handler is attached as soon as the list exists, before setControlsProperties
				// adds the items and sets SelectedIndex.
				lstSettings.ItemSelected += lstSettings_ItemSelected;
				grpSettings = new CustomGroupBox();

				this.SuspendLayout();

				MainLayoutPanel.Controls.Add(lstSettings);
				MainLayoutPanel.Controls.Add(grpSettings);

				MainLayoutPanel.Dock = DockStyle.Fill;
				MainLayoutPanel.Location = new System.Drawing.Point(0, 0);
				MainLayoutPanel.Mirrored = false;
				MainLayoutPanel.Name = "MainLayoutPanel";
				MainLayoutPanel.Size = new System.Drawing.Size(580, 430);
				MainLayoutPanel.TabIndex = 0;

				lstSettings.BackColor = Main.CurrentTheme.ListBox_BackColor;
				lstSettings.BorderStyle = System.Windows.Forms.BorderStyle.None;
				lstSettings.ItemWidth = 0;
				lstSettings.Location = new System.Drawing.Point(30, 20);
				lstSettings.MultiSelect = false;
				lstSettings.Name = "lstSettings";
				lstSettings.Padding = new Padding(4); //this Control's padding;
				lstSettings.SelectedIndex = -1;
				lstSettings.SelectedItem = null;
				lstSettings.ShowTick = false;
				lstSettings.ShowVerticalScroll = true;
				lstSettings.Size = new System.Drawing.Size(130, 400);
				lstSettings.TabIndex = 9;
				lstSettings.TickDisplayMode = FenvoVo.CustomControls.TickDisplayMode.Full;
				lstSettings.TickImage = null;
				lstSettings.NonResizableFont = true;

				grpSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				grpSettings.Location = new System.Drawing.Point(167, 20);
				grpSettings.Name = "grpSettings";
				grpSettings.Size = new System.Drawing.Size(420, 400);
				grpSettings.TabIndex = 10;
				grpSettings.TabStop = false;
				grpSettings.Text = "GridColors:";

				this.Controls.Add(MainLayoutPanel);
				this.MainLayoutPanel.ResumeLayout(false);
				this.MainLayoutPanel.PerformLayout();
				this.ResumeLayout(false);
			}
			catch (Exception e)
			{
				ServerLogger.Instance.LogError(e);
			}
		}
		#endregion

		private void SetControlsText()
		{
		}

		protected override void OnRightToLeftChanged(EventArgs e)
		{
			base.OnRightToLeftChanged(e);
			MainLayoutPanel.Mirrored = true;
		}

		private void setControlsProperties()
		{
			try
			{
				grpSettings.BorderColor = System.Drawing.Color.Transparent;

				// The first argument is the key that lstSettings_ItemSelected switches on, and it
				// must match one of its cases exactly. The second is the translated caption shown
				// in the list. Without Buy authorisation the list holds three items instead of
				// five.
				AddNewWatchListToAvailableWatchlist("ColumnsColor", TcTextTranslation.ArabizingFormText("Columns Colors", 18));
				if (AuthorizationService.Instance.IsAuthorized(FeatureType.Buy))
				{
					AddNewWatchListToAvailableWatchlist("HighlightingColors", TcTextTranslation.ArabizingFormText("Highlighting Colors", 19));
				}
				AddNewWatchListToAvailableWatchlist("SelectedRowColor", TcTextTranslation.ArabizingFormText("Selected Row Color", 20));
				if (AuthorizationService.Instance.IsAuthorized(FeatureType.Buy))
				{
					AddNewWatchListToAvailableWatchlist("PriceColors", TcTextTranslation.ArabizingFormText("Price Colors", 21));
				}
				AddNewWatchListToAvailableWatchlist("GridLinesColor", TcTextTranslation.ArabizingFormText("Grid Lines Color", 22));
				// Index 0 is always the Columns Colors item, because it is added first and
				// unconditionally.
				lstSettings.SelectedIndex = 0;
			}
			catch (Exception e)
			{
				ServerLogger.Instance.LogError(e);
			}
		}

		/// <summary>
		/// Appends one list item whose Name is the lookup key and whose Text is the caption, with
		/// no image. If this fails, the error is logged and that category is left out of the list.
		/// </summary>
		private void AddNewWatchListToAvailableWatchlist(string settingKey, string settingName)
		{
			try
			{
				CustomListBoxItem item = new CustomListBoxItem();
				item.Name = settingKey;
				item.Text = settingName;
				item.Image = null;
				lstSettings.Items.Add(item);
			}
			catch (Exception e)
			{
				ServerLogger.Instance.LogError(e);
			}
		}

		private void lstSettings_ItemSelected(object sender, FenvoVo.CustomControls.CustomListBox.ItemActionEventArgs e)
		{
			try
			{
				// A null SelectedItem throws here, before the group box is cleared, so the
				// previous editor stays visible and the error is logged.
				string name = lstSettings.SelectedItem.Name;

				// Controls.Clear removes the current editor without disposing it, so the cached
				// instance keeps its edits and is added back when its category is chosen again. A
				// key with no matching case leaves the group box empty.
				grpSettings.Controls.Clear();

				grpSettings.Padding = new Padding(0);
				grpSettings.Margin = new Padding(0);

				switch (name)
				{
					case "ColumnsColor":
						grpSettings.Controls.Add(this.GridColorsColumnColorsControl);
						break;
					case "HighlightingColors":
						grpSettings.Controls.Add(this.HighlightingColorsControl);
						break;
					case "SelectedRowColor":
						grpSettings.Controls.Add(this.SelectedRowColorsControl);
						break;
					case "PriceColors":
						grpSettings.Controls.Add(this.PriceColorsControl);
						break;
					case "GridLinesColor":
						grpSettings.Controls.Add(this.GridlinesColorsControl);
						break;
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Created once on first access and then reused. It copies grpSettings' size at that moment
		/// (420x400), so later resizing of grpSettings does not reach it. The four getters below
		/// follow the same pattern for their own editors.
		/// </summary>
		private ApplicationGridColorsColumnColorsControl GridColorsColumnColorsControl
		{
			get
			{
				if (grpGridColorsColumnColorsControl != null) return grpGridColorsColumnColorsControl;
				grpGridColorsColumnColorsControl = new ApplicationGridColorsColumnColorsControl(GridColorsProp);
				grpGridColorsColumnColorsControl.Padding = new Padding(0);
				grpGridColorsColumnColorsControl.Margin = new Padding(0);
				grpGridColorsColumnColorsControl.Location = new System.Drawing.Point(0, 0);
				grpGridColorsColumnColorsControl.Size = grpSettings.Size;
				grpGridColorsColumnColorsControl.BackColor = System.Drawing.Color.Transparent;
				return grpGridColorsColumnColorsControl;
			}
		}

		private ApplicationHighlightingColorsControl HighlightingColorsControl
		{
			get
			{
				if (grpHighlightingColorsControl != null) return grpHighlightingColorsControl;
				grpHighlightingColorsControl = new ApplicationHighlightingColorsControl(GridColorsProp);
				grpHighlightingColorsControl.Padding = new Padding(0);
				grpHighlightingColorsControl.Margin = new Padding(0);
				grpHighlightingColorsControl.Location = new System.Drawing.Point(0, 0);
				grpHighlightingColorsControl.Size = grpSettings.Size;
				grpHighlightingColorsControl.BackColor = System.Drawing.Color.Transparent;
				return grpHighlightingColorsControl;
			}
		}

		private ApplicationSelectedRowColorsControl SelectedRowColorsControl
		{
			get
			{
				if (grpSelectedRowColorsControl != null) return grpSelectedRowColorsControl;
				grpSelectedRowColorsControl = new ApplicationSelectedRowColorsControl(GridColorsProp);
				grpSelectedRowColorsControl.Padding = new Padding(0);
				grpSelectedRowColorsControl.Margin = new Padding(0);
				grpSelectedRowColorsControl.Location = new System.Drawing.Point(0, 0);
				grpSelectedRowColorsControl.Size = grpSettings.Size;
				grpSelectedRowColorsControl.BackColor = System.Drawing.Color.Transparent;
				return grpSelectedRowColorsControl;
			}
		}

		private ApplicationPriceColorsControl PriceColorsControl
		{
			get
			{
				if (grpPriceColorsControl != null) return grpPriceColorsControl;
				grpPriceColorsControl = new ApplicationPriceColorsControl(GridColorsProp);
				grpPriceColorsControl.Padding = new Padding(0);
				grpPriceColorsControl.Margin = new Padding(0);
				grpPriceColorsControl.Location = new System.Drawing.Point(0, 0);
				grpPriceColorsControl.Size = grpSettings.Size;
				grpPriceColorsControl.BackColor = System.Drawing.Color.Transparent;
				return grpPriceColorsControl;
			}
		}

		private ApplicationGridlinesColorsControl GridlinesColorsControl
		{
			get
			{
				if (grpGridlinesColorsControl != null) return grpGridlinesColorsControl;
				grpGridlinesColorsControl = new ApplicationGridlinesColorsControl(GridColorsProp);
				grpGridlinesColorsControl.Padding = new Padding(0);
				grpGridlinesColorsControl.Margin = new Padding(0);
				grpGridlinesColorsControl.Location = new System.Drawing.Point(0, 0);
				grpGridlinesColorsControl.Size = grpSettings.Size;
				grpGridlinesColorsControl.BackColor = System.Drawing.Color.Transparent;
				return grpGridlinesColorsControl;
			}
		}

		/// <summary>
		/// Only editors whose category was selected at least once exist, and only they copy their
		/// values into GridColorsProp. There is no try block, so an exception from one editor stops
		/// the editors after it from saving.
		/// </summary>
		public void GetProperties()
		{
			if (grpGridColorsColumnColorsControl != null)
			{
				grpGridColorsColumnColorsControl.GetProperties();
			}
			if (grpHighlightingColorsControl != null)
			{
				grpHighlightingColorsControl.GetProperties();
			}
			if (grpSelectedRowColorsControl != null)
			{
				grpSelectedRowColorsControl.GetProperties();
			}
			if (grpPriceColorsControl != null)
			{
				grpPriceColorsControl.GetProperties();
			}
			if (grpGridlinesColorsControl != null)
			{
				grpGridlinesColorsControl.GetProperties();
			}
		}
	}
}
