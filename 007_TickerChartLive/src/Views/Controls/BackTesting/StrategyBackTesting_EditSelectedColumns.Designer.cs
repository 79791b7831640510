using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.VisualBasic.CompilerServices;

using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;

namespace TickerChartLive.Views.Controls.BackTesting
{

	[DesignerGenerated()]
	public class StrategyBackTesting_EditSelectedColumns : UserControl
	{
		private List<string> removedColumns;
		private List<string> addedColumns;
		internal CustomListBox lstAvailableCompanies;
		internal CustomListBox lstSelectedCompanies;
		internal CustomTextButton btnMoveDown;
		internal CustomTextButton btnMoveUp;
		internal CustomLabel label1;
		internal CustomLabel label2;
		internal FlatAutoHideToolbarItem btnAddCompany;
		internal FlatAutoHideToolbarItem btnRemoveCompany;
		internal CustomButton btnRestoreToDefault;

		internal CustomTextButton btnSelectAllSelectedColumns;
		private System.ComponentModel.Container components;
		private string[] visibleColumns;
		private string[] defaultColumns;
		private TickerChartLive.Services.AvailableColumns.AvailableColumnInfo[] availableColumns;

		public StrategyBackTesting_EditSelectedColumns(TickerChartLive.Services.AvailableColumns.AvailableColumnInfo[] availableColumns, string[] defaultColumns,  string[] visibleColumns)
		{
			this.removedColumns = new List<string>();
			this.addedColumns = new List<string>();
			try
			{
				this.AutoScaleMode = AutoScaleMode.None;
				this.InitializeComponent();


				this.visibleColumns = visibleColumns;
				this.defaultColumns = defaultColumns;
				this.availableColumns = availableColumns;


				this.InitDesigner();

				this.SetControlsDirection();
				this.SetControlsText();
				this.SetControlsProperties();
				this.UpdateLayout();

				this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
				this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
				this.SetStyle(ControlStyles.UserPaint, true);

			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}


		private void InitDesigner()
		{
			try
			{
                this.lstAvailableCompanies = new CustomListBox();
				this.lstAvailableCompanies.ItemDoubleClicked += this.lstAvailableCompanies_CellDoubleClick;
                this.lstSelectedCompanies = new CustomListBox();
				this.lstSelectedCompanies.ItemDoubleClicked += this.lstSelectedCompanies_CellDoubleClick;
                this.btnMoveDown = new CustomTextButton();
				this.btnMoveDown.MouseDown += this.btnMoveDown_Click;
                this.btnMoveUp = new CustomTextButton();
				this.btnMoveUp.MouseDown += this.btnMoveUp_Click;
                this.label1 = new CustomLabel();
                this.label2 = new CustomLabel();
                this.btnAddCompany = new FlatAutoHideToolbarItem();
				this.btnAddCompany.Click += this.btnAddCompany_Click;
                this.btnRemoveCompany = new FlatAutoHideToolbarItem();
				this.btnRemoveCompany.Click += this.btnRemoveCompany_Click;
                this.btnRestoreToDefault = new CustomButton();
				this.btnRestoreToDefault.Click += this.btnRestoreToDefault_Click;

                this.btnSelectAllSelectedColumns = new CustomTextButton();
				this.btnSelectAllSelectedColumns.ButtonClicked += this.btnSelectAllSelectedColumns_ButtonClicked;
				this.SuspendLayout();
				//
				//lstAvailableCompanies1
				//
				this.lstAvailableCompanies.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
				this.lstAvailableCompanies.BorderStyle = BorderStyle.None;
				this.lstAvailableCompanies.ItemWidth = 0;
				this.lstAvailableCompanies.Location = new System.Drawing.Point(19, 45);
				this.lstAvailableCompanies.MultiSelect = false;
				this.lstAvailableCompanies.Name = "lstAvailableCompanies1";
				this.lstAvailableCompanies.Padding = new Padding(4);
				this.lstAvailableCompanies.SelectedIndex = -1;
				this.lstAvailableCompanies.SelectedItem = null;
				this.lstAvailableCompanies.ShowTick = false;
				this.lstAvailableCompanies.ShowVerticalScroll = true;
				this.lstAvailableCompanies.PreventDeSelection = false;
				this.lstAvailableCompanies.Size = new System.Drawing.Size(194, 397);
				this.lstAvailableCompanies.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left));
				this.lstAvailableCompanies.TabIndex = 0;
				this.lstAvailableCompanies.TickDisplayMode = TickDisplayMode.TextOnly;
				this.lstAvailableCompanies.TickImage = null;
				this.lstAvailableCompanies.NonResizableFont = true;
				//
				//lstSelectedCompanies1
				//
				this.lstSelectedCompanies.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
				this.lstSelectedCompanies.BorderStyle = BorderStyle.None;
				this.lstSelectedCompanies.ItemWidth = 0;
				this.lstSelectedCompanies.Location = new System.Drawing.Point(299, 45);
				this.lstSelectedCompanies.MultiSelect = false;
				this.lstSelectedCompanies.Name = "lstSelectedCompanies1";
				this.lstSelectedCompanies.Padding = new Padding(4);
				this.lstSelectedCompanies.SelectedIndex = -1;
				this.lstSelectedCompanies.SelectedItem = null;
				this.lstSelectedCompanies.ShowTick = false;
				this.lstSelectedCompanies.PreventDeSelection = false;
				this.lstSelectedCompanies.ShowVerticalScroll = true;
				this.lstSelectedCompanies.Size = new System.Drawing.Size(194, 397);
				this.lstSelectedCompanies.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left));
				this.lstSelectedCompanies.TabIndex = 1;
				this.lstSelectedCompanies.TickDisplayMode = TickDisplayMode.TextOnly;
				this.lstSelectedCompanies.TickImage = null;
				this.lstSelectedCompanies.NonResizableFont = true;
				//
				//btnMoveDown1
				//
				this.btnMoveDown.ButtonImage = null;
				this.btnMoveDown.ButtonImageHover = null;
				this.btnMoveDown.ButtonText = null;
				this.btnMoveDown.Location = new System.Drawing.Point(401, 458);
				this.btnMoveDown.Name = "btnMoveDown1";
				this.btnMoveDown.Size = new System.Drawing.Size(110, 19);
				this.btnMoveDown.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left));
				this.btnMoveDown.TabIndex = 2;
				this.btnMoveDown.NonResizableFont = true;
				//
				//btnMoveUp1
				//
				this.btnMoveUp.ButtonImage = null;
				this.btnMoveUp.ButtonImageHover = null;
				this.btnMoveUp.ButtonText = null;
				this.btnMoveUp.Location = new System.Drawing.Point(304, 458);
				this.btnMoveUp.Name = "btnMoveUp1";
				this.btnMoveUp.Size = new System.Drawing.Size(87, 19);
				this.btnMoveUp.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left));
				this.btnMoveUp.TabIndex = 3;
				this.btnMoveUp.NonResizableFont = true;
				//
				//label1
				//
				this.label1.AutoSize = true;
				this.label1.BackColor = Color.Transparent;
				this.label1.Location = new System.Drawing.Point(16, 20);
				this.label1.Name = "label1";
				this.label1.Size = new System.Drawing.Size(120, 18);
				this.label1.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left));
				this.label1.TabIndex = 4;
				this.label1.Text = "Available Columns";
				this.label1.NonResizableFont = true;
				//
				//label2
				//
				this.label2.AutoSize = true;
				this.label2.BackColor = Color.Transparent;
				this.label2.Location = new System.Drawing.Point(296, 20);
				this.label2.Name = "label2";
				this.label2.Size = new System.Drawing.Size(117, 18);
				this.label2.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left));
				this.label2.TabIndex = 5;
				this.label2.Text = "Selected Columns";
				this.label2.NonResizableFont = true;
				//
				//btnAddCompany1
				//
				this.btnAddCompany.Checked = false;
				this.btnAddCompany.IsMouseHover = false;
				this.btnAddCompany.ItemImage = null;
				this.btnAddCompany.ItemText = "";
				this.btnAddCompany.Location = new System.Drawing.Point(241, 209);
				this.btnAddCompany.Name = "btnAddCompany1";
				this.btnAddCompany.Selectable = true;
				this.btnAddCompany.Size = new System.Drawing.Size(34, 33);
				this.btnAddCompany.Style = ItemStyle.Text;
				this.btnAddCompany.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left));
				this.btnAddCompany.TabIndex = 6;
				this.btnAddCompany.TextColor = Color.Empty;
				this.btnAddCompany.NonResizableFont = true;
				//
				//btnRemoveCompany1
				//
				this.btnRemoveCompany.Checked = false;
				this.btnRemoveCompany.IsMouseHover = false;
				this.btnRemoveCompany.ItemImage = null;
				this.btnRemoveCompany.ItemText = "";
				this.btnRemoveCompany.Location = new System.Drawing.Point(241, 256);
				this.btnRemoveCompany.Name = "btnRemoveCompany1";
				this.btnRemoveCompany.Selectable = true;
				this.btnRemoveCompany.Size = new System.Drawing.Size(34, 33);
				this.btnRemoveCompany.Style = ItemStyle.Text;
				this.btnRemoveCompany.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left));
				this.btnRemoveCompany.TabIndex = 7;
				this.btnRemoveCompany.TextColor = Color.Empty;
				this.btnRemoveCompany.NonResizableFont = true;
				//
				//btnRestoreToDefault1
				//
				this.btnRestoreToDefault.Location = new System.Drawing.Point(305, 492);
				this.btnRestoreToDefault.Name = "btnRestoreToDefault1";
				this.btnRestoreToDefault.Size = new System.Drawing.Size(170, 22);
				this.btnRestoreToDefault.TabIndex = 8;
				this.btnRestoreToDefault.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left));
				this.btnRestoreToDefault.NonResizableFont = true;
				//
				//btnSelectAllSelectedColumns1
				//
				this.btnSelectAllSelectedColumns.BackColor = Color.Transparent;
				this.btnSelectAllSelectedColumns.ButtonImage = null;
				this.btnSelectAllSelectedColumns.ButtonImageHover = null;
				this.btnSelectAllSelectedColumns.ButtonText = "Select All";
				this.btnSelectAllSelectedColumns.Location = new System.Drawing.Point(298, 42);
				this.btnSelectAllSelectedColumns.Name = "btnSelectAllSelectedColumns1";
				this.btnSelectAllSelectedColumns.Size = new System.Drawing.Size(156, 30);
				this.btnSelectAllSelectedColumns.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left));
				this.btnSelectAllSelectedColumns.TabIndex = 17;
				this.btnSelectAllSelectedColumns.NonResizableFont = true;
				//
				//ViewAndEditColumns
				//
				this.Controls.Add(this.btnRestoreToDefault);
				this.Controls.Add(this.btnRemoveCompany);
				this.Controls.Add(this.btnAddCompany);
				this.Controls.Add(this.label2);
				this.Controls.Add(this.label1);
				this.Controls.Add(this.btnMoveUp);
				this.Controls.Add(this.btnMoveDown);
				this.Controls.Add(this.lstSelectedCompanies);
				this.Controls.Add(this.lstAvailableCompanies);
				this.ResumeLayout(false);
				this.PerformLayout();

			}
            catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}


		private void SetControlsDirection()
		{
			try
			{
				if (Common.GlobalFlags.IsArabic)
				{
					this.label1.RightToLeft = RightToLeft.Yes;
					this.lstAvailableCompanies.RightToLeft = RightToLeft.Yes;
					this.label2.RightToLeft = RightToLeft.Yes;
					this.lstSelectedCompanies.RightToLeft = RightToLeft.Yes;
					this.btnMoveUp.RightToLeft = RightToLeft.Yes;
					this.btnMoveDown.RightToLeft = RightToLeft.Yes;
					this.btnRestoreToDefault.RightToLeft = RightToLeft.Yes;
				}
			}
		    catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}

		private void SetControlsText()
		{
			try
			{
				this.label1.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Available Columns", 56);
				this.label2.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Selected Columns", 57);
				this.btnMoveUp.ButtonText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Move Up", 58);
				this.btnMoveDown.ButtonText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Move Down", 59);
				this.btnRestoreToDefault.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Restore to default", 48);
				this.btnSelectAllSelectedColumns.ButtonText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Select All", 68);
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}


		private void SetControlsProperties()
		{
			try
			{

				this.btnMoveUp.ButtonImage = ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_Up;
				this.btnMoveUp.ButtonImageHover = ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_UpHighlighted;
				this.btnMoveDown.ButtonImage = ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_Down;
				this.btnMoveDown.ButtonImageHover = ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_DownHighlighted;


				this.btnAddCompany.BackColor = Color.Transparent;
				this.btnRemoveCompany.BackColor = Color.Transparent;
				if (Common.GlobalFlags.IsArabic)
				{
					this.btnAddCompany.ItemImage = ObtaRia.Main.CurrentTheme.Watchlist_Image_Left;
					this.btnRemoveCompany.ItemImage = ObtaRia.Main.CurrentTheme.Watchlist_Image_Right;
				}
				else
				{
					this.btnAddCompany.ItemImage = ObtaRia.Main.CurrentTheme.Watchlist_Image_Right;
					this.btnRemoveCompany.ItemImage = ObtaRia.Main.CurrentTheme.Watchlist_Image_Left;
				}


				this.lstAvailableCompanies.MultiSelect = true;
				this.lstSelectedCompanies.MultiSelect = true;
				this.lstSelectedCompanies.ShowTick = true;
				this.lstSelectedCompanies.TickImage = ObtaRia.Main.CurrentTheme.Watchlist_Image_Tick;
				this.btnSelectAllSelectedColumns.ButtonImage = ObtaRia.Main.CurrentTheme.Watchlist_Image_SelectAll;
				this.btnSelectAllSelectedColumns.ButtonImageHover = ObtaRia.Main.CurrentTheme.Watchlist_Image_SelectAllHighlighted;

			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}

		private void UpdateLayout()
		{
			try
			{
				if (Common.GlobalFlags.IsArabic)
				{
					foreach (Control ctl in this.Controls)
					{
						ctl.Location = new System.Drawing.Point((this.Width - ctl.Size.Width) - ctl.Location.X, ctl.Location.Y);
						ctl.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
					}
				}
			}
            catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}






		public void ReloadProperties()
		{
			try
			{
				this.FillAvailableColumns();
				this.FillAllSelectedColumns();
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}

		public string[] GetProperties()
		{

			this.visibleColumns = this.GetVisibleColumns();
			return this.visibleColumns;
		}


		private void FillAvailableColumns()
		{

			this.lstAvailableCompanies.SuspendLayout();
			this.lstAvailableCompanies.Items.Clear();
			this.addedColumns.Clear();

			try
			{
				foreach (var col in this.availableColumns)
				{
					if (col.Width != 0)
					{
						if (Array.IndexOf(this.visibleColumns, col.Name) != -1)
						{
							if (!this.removedColumns.Contains(col.Name))
							{
								continue;
							}
						}
						else if (this.addedColumns.Contains(col.Name))
						{
							continue;
						}


						var item = new CustomListBoxItem();
						item.Name = col.Name;
						item.Text = col.Caption;
						this.lstAvailableCompanies.Items.Add(item);
					}
				}

				this.lstAvailableCompanies.ResumeLayout();
			}
            catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
			this.lstAvailableCompanies.ResumeLayout();
		}

		private void FillAllSelectedColumns()
		{
			try
			{
				var dic = new Dictionary<string, CustomListBoxItem>();


				var visibleCols = this.visibleColumns;

				foreach (var col in this.availableColumns)
				{
					if (col.Width != 0)
					{
						if (Array.IndexOf(visibleCols, col.Name) != -1)
						{
							var item = new CustomListBoxItem();
							item.Name = col.Name;
							item.Text = col.Caption;
							dic.Add(item.Name, item);
						}
					}
				}



				this.lstSelectedCompanies.SuspendLayout();

				this.lstSelectedCompanies.Items.Clear();
				foreach (var colStr in visibleCols)
				{
					if (dic.ContainsKey(colStr))
					{
						this.lstSelectedCompanies.Items.Add(dic[colStr]);
					}
				}

				this.lstSelectedCompanies.ResumeLayout();


			}
            catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}

		private string[] GetVisibleColumns()
		{
			var colList = new List<string>();
			for (int i = 0; i <= this.lstSelectedCompanies.Items.Count - 1; i++)
			{
				CustomListBoxItem item = this.lstSelectedCompanies.Items[i];
				colList.Add(item.Name);
			}

			return colList.ToArray();
		}

	private	void RemoveColumnFromSelectedListed(string colName)
		{
			try
			{

				if (!this.removedColumns.Contains(colName))
				{
					this.removedColumns.Add(colName);
				}
				if (this.addedColumns.Contains(colName))
				{
					this.addedColumns.Remove(colName);
				}


				if (!this.lstAvailableCompanies.Items.ContainsName(colName))
				{
					var newItem = new CustomListBoxItem();
					newItem.Name = colName;
					newItem.Text = this.lstSelectedCompanies.Items[colName].Text;
					this.lstAvailableCompanies.Items.Add(newItem);
				}

				if (this.lstSelectedCompanies.Items.ContainsName(colName))
				{
					this.lstSelectedCompanies.Items.RemoveAt(this.lstSelectedCompanies.Items[colName].Index);
				}
			}
            catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}

	private	void MoveColumnToSelectedListed(string colName)
		{
			try
			{
				if (!this.lstSelectedCompanies.Items.ContainsName(colName))
				{
					if (this.removedColumns.Contains(colName))
					{
						this.removedColumns.Remove(colName);
					}
					if (!this.addedColumns.Contains(colName))
					{
						this.addedColumns.Add(colName);
					}



					var colInfo = TickerChartLive.Services.AvailableColumns.AvailableColumnsService.Instance.GetColumnInfo(colName, true);
					if (colInfo != null)
					{
						if (colInfo.Width != 0)
						{
							var newItem = new CustomListBoxItem();
							newItem.Name = colName;
							newItem.Text = this.lstAvailableCompanies.Items[colName].Text;
							this.lstSelectedCompanies.Items.Add(newItem);


							this.lstAvailableCompanies.Items.Remove(this.lstAvailableCompanies.Items[colName]);
						}
					}
				}
			}
            catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}


		private void lstAvailableCompanies_CellDoubleClick(object sender, CustomListBox.ItemActionEventArgs e)
		{
			try
			{
				var colName = e.Item.Name;
				if (colName != null)
				{
					this.MoveColumnToSelectedListed(colName);
				}
			}
		    catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}

		private void lstSelectedCompanies_CellDoubleClick(object sender, CustomListBox.ItemActionEventArgs e)
		{
			try
			{
				var colName = e.Item.Name;
				if (colName != null)
				{
					this.RemoveColumnFromSelectedListed(colName);
				}
			}
		    catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}




		private void btnMoveDown_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.lstSelectedCompanies.SelectedItems.Count >= 1)
				{
					int currIndex = this.lstSelectedCompanies.SelectedItems[0].Index;
					if ((this.lstSelectedCompanies.Items.Count - 1) > currIndex)
					{
						currIndex = currIndex + 1;
					}
					this.lstSelectedCompanies.SelectedItems[0].Index = currIndex;
				}
			}
		    catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}
		private void btnMoveUp_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.lstSelectedCompanies.SelectedItems.Count >= 1)
				{
					int currIndex = this.lstSelectedCompanies.SelectedItems[0].Index;
					if (currIndex > 0)
					{
						currIndex = currIndex - 1;
					}
					this.lstSelectedCompanies.SelectedItems[0].Index = currIndex;
				}
			}
		    catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}


		private void btnAddCompany_Click(object sender, EventArgs e)
		{
			try
			{
				List<string> selectedCols = new List<string>();
				foreach (var colItem in this.lstAvailableCompanies.SelectedItems)
				{
					if (colItem.Visible)
					{
						var colName = colItem.Name;
						if (colName != null)
						{
							selectedCols.Add(colName);
						}
					}
				}


				foreach (var colName in selectedCols)
				{
					this.MoveColumnToSelectedListed(colName);
				}
			}
		    catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}


		private void btnRemoveCompany_Click(object sender, EventArgs e)
		{
			try
			{
				List<string> selectedCols = new List<string>();
				foreach (var colItem in this.lstSelectedCompanies.SelectedItems)
				{
					if (colItem.Visible)
					{
						var colName = colItem.Name;
						if (colName != null)
						{
							if (!selectedCols.Contains(colName))
							{
								selectedCols.Add(colName);
							}
						}
					}
				}


				foreach (var colName in selectedCols)
				{
					this.RemoveColumnFromSelectedListed(colName);
				}

			}
		    catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}


		private void btnSelectAllSelectedColumns_ButtonClicked(object sender, EventArgs e)
		{
			try
			{
				this.lstSelectedCompanies.SelectAll();
			}
		    catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}


		private void btnRestoreToDefault_Click(object sender, EventArgs e)
		{
			Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.ClickedYesForRestoreDefaultColumns, "", "");

			try
			{
				if (FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.YesNoQuestionMessageBoxParams(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Restore to default", 0), "", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Are you sure you want to restore the default columns?", 63)), this.FindForm(), false) == DialogResult.Yes)
				{


					this.visibleColumns = this.defaultColumns;
					this.removedColumns.Clear();

					this.ReloadProperties();
				}
			}
            catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}


		[DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}


		[DebuggerStepThrough()]
        private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Name = "ViewAndEditColumns";
			this.Size = new System.Drawing.Size(562, 532);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
