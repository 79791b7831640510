using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Common;
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using TickerChartLive;
using TickerChartLive.Services.MarketScope;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using ObtaRia;
namespace TickerChartLive.Views.Controls.MarketScope
{
	[DesignerGenerated()]
	public class MarketScopeEditSelectedActionsControl : UserControl
	{
		private TickerChartLive_Properties.clsMarketScopeProperties m_MarketScopeProperties;
		internal FlatAutoHideToolbarItem btnRemoveAction;
		internal FlatAutoHideToolbarItem btnAddAction;
		internal CustomLabel lblSelectedList;
		internal CustomLabel lblAvailableList;
		internal CustomListBox lstSelectedActions;
		internal CustomListBox lstAvailableActions;
		private Container components;
		private readonly ProfilerControl mobjProfilerControl = new ProfilerControl();
		public MarketScopeEditSelectedActionsControl(clsMarketScopeProperties properties)
		{
			mobjProfilerControl.PrintCurrentStackTrace();
			try
			{
				this.AutoScaleMode = AutoScaleMode.None;
				//This call is required by the Windows Form Designer.
				InitializeComponent();
				//Add any initialization after the InitializeComponent() call
				InitDesigner();
				this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
				this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
				this.SetStyle(ControlStyles.UserPaint, true);
				m_MarketScopeProperties = properties;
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
		private void InitDesigner()
		{
			try
			{
				var designer_btnRemoveAction = new FlatAutoHideToolbarItem();
				designer_btnRemoveAction.Click += new System.EventHandler(btnRemoveAction_Click);
				btnRemoveAction = designer_btnRemoveAction;
				var designer_btnAddAction = new FlatAutoHideToolbarItem();
				designer_btnAddAction.Click += new System.EventHandler(btnAddAction_Click);
				btnAddAction = designer_btnAddAction;
				lblSelectedList = new CustomLabel();
				lblAvailableList = new CustomLabel();
				var designer_lstSelectedActions = new CustomListBox();
				designer_lstSelectedActions.ItemDoubleClicked += lstSelectedActions_CellDoubleClick;
				lstSelectedActions = designer_lstSelectedActions;
				var designer_lstAvailableActions = new CustomListBox();
				designer_lstAvailableActions.ItemDoubleClicked += lstAvailableActions_CellDoubleClick;
				lstAvailableActions = designer_lstAvailableActions;
				this.SuspendLayout();
				//
				//btnRemoveAction
				//
				this.btnRemoveAction.Checked = false;
				this.btnRemoveAction.IsMouseHover = false;
				this.btnRemoveAction.ItemImage = null;
				this.btnRemoveAction.ItemText = "";
				this.btnRemoveAction.Location = new Point(234, 256);
				this.btnRemoveAction.Name = "btnRemoveAction";
				this.btnRemoveAction.Selectable = true;
				this.btnRemoveAction.Size = new Size(34, 33);
				this.btnRemoveAction.Style = ItemStyle.CheckBox;
				this.btnRemoveAction.TabIndex = 43;
				this.btnRemoveAction.TextColor = Color.Empty;
				this.btnRemoveAction.NonResizableFont = true;
				//
				//btnAddAction
				//
				this.btnAddAction.Checked = false;
				this.btnAddAction.IsMouseHover = false;
				this.btnAddAction.ItemImage = null;
				this.btnAddAction.ItemText = "";
				this.btnAddAction.Location = new Point(234, 209);
				this.btnAddAction.Name = "btnAddAction";
				this.btnAddAction.Selectable = true;
				this.btnAddAction.Size = new Size(34, 33);
				this.btnAddAction.Style = ItemStyle.CheckBox;
				this.btnAddAction.TabIndex = 42;
				this.btnAddAction.TextColor = Color.Empty;
				this.btnAddAction.NonResizableFont = true;
				//
				//lblSelectedList
				//
				this.lblSelectedList.AutoSize = true;
				this.lblSelectedList.BackColor = Color.Transparent;
				this.lblSelectedList.Location = new Point(304, 25);
				this.lblSelectedList.Name = "lblSelectedList";
				this.lblSelectedList.Size = new Size(109, 18);
				this.lblSelectedList.TabIndex = 41;
				this.lblSelectedList.Text = "AvailableList";
				this.lblSelectedList.NonResizableFont = true;
				//
				//lblAvailableList
				//
				this.lblAvailableList.AutoSize = true;
				this.lblAvailableList.BackColor = Color.Transparent;
				this.lblAvailableList.Location = new Point(24, 25);
				this.lblAvailableList.Name = "lblAvailableList";
				this.lblAvailableList.Size = new Size(112, 18);
				this.lblAvailableList.TabIndex = 40;
				this.lblAvailableList.Text = "AdditionalData";
				this.lblAvailableList.NonResizableFont = true;
				//
				//lstSelectedActions
				//
				this.lstSelectedActions.BackColor = Main.CurrentTheme.ListBox_BackColor;
				this.lstSelectedActions.BorderStyle = BorderStyle.None;
				this.lstSelectedActions.ItemWidth = 0;
				this.lstSelectedActions.Location = new Point(307, 55);
				this.lstSelectedActions.MultiSelect = false;
				this.lstSelectedActions.Name = "lstSelectedActions";
				this.lstSelectedActions.Padding = new Padding(4);
				this.lstSelectedActions.SelectedIndex = -1;
				this.lstSelectedActions.SelectedItem = null;
				this.lstSelectedActions.ShowTick = false;
				this.lstSelectedActions.ShowVerticalScroll = true;
				this.lstSelectedActions.Size = new Size(170, 367);
				this.lstSelectedActions.TabIndex = 37;
				this.lstSelectedActions.TickDisplayMode = TickDisplayMode.OnSelected;
				this.lstSelectedActions.TickImage = null;
				this.lstSelectedActions.NonResizableFont = true;
				//
				//lstAvailableActions
				//
				this.lstAvailableActions.BackColor = Main.CurrentTheme.ListBox_BackColor;
				this.lstAvailableActions.BorderStyle = BorderStyle.None;
				this.lstAvailableActions.ItemWidth = 0;
				this.lstAvailableActions.Location = new Point(27, 55);
				this.lstAvailableActions.MultiSelect = false;
				this.lstAvailableActions.Name = "lstAvailableActions";
				this.lstAvailableActions.Padding = new Padding(4);
				this.lstAvailableActions.SelectedIndex = -1;
				this.lstAvailableActions.SelectedItem = null;
				this.lstAvailableActions.ShowTick = false;
				this.lstAvailableActions.ShowVerticalScroll = true;
				this.lstAvailableActions.Size = new Size(170, 367);
				this.lstAvailableActions.TabIndex = 36;
				this.lstAvailableActions.TickDisplayMode = TickDisplayMode.OnSelected;
				this.lstAvailableActions.TickImage = null;
				this.lstAvailableActions.NonResizableFont = true;
				//
				//MarketScopeEditSelectedActionsControl
				//
				this.Controls.Add(this.btnRemoveAction);
				this.Controls.Add(this.btnAddAction);
				this.Controls.Add(this.lblSelectedList);
				this.Controls.Add(this.lblAvailableList);
				this.Controls.Add(this.lstSelectedActions);
				this.Controls.Add(this.lstAvailableActions);
				this.ResumeLayout(false);
				this.PerformLayout();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		//UserControl overrides dispose to clean up the component list.
		[DebuggerNonUserCode()]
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
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Name = "MarketScopeEditSelectedActionsControl";
			this.Size = new Size(506, 532);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void SetControlsDirection()
		{
			try
			{
				if (GlobalFlags.IsArabic)
				{
					this.lblAvailableList.RightToLeft = RightToLeft.Yes;
					this.lstAvailableActions.RightToLeft = RightToLeft.Yes;
					this.lblSelectedList.RightToLeft = RightToLeft.Yes;
					this.lstSelectedActions.RightToLeft = RightToLeft.Yes;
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
				this.lblAvailableList.Text = TcTextTranslation.ArabizingFormText("AdditionalData", 22);
				this.lblSelectedList.Text = TcTextTranslation.ArabizingFormText("AvailableList", 23);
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
				this.btnAddAction.BackColor = Color.Transparent;
				this.btnRemoveAction.BackColor = Color.Transparent;
				if (GlobalFlags.IsArabic)
				{
					this.btnAddAction.ItemImage = Main.CurrentTheme.Watchlist_Image_Left;
					this.btnRemoveAction.ItemImage = Main.CurrentTheme.Watchlist_Image_Right;
				}
				else
				{
					this.btnAddAction.ItemImage = Main.CurrentTheme.Watchlist_Image_Right;
					this.btnRemoveAction.ItemImage = Main.CurrentTheme.Watchlist_Image_Left;
				}
				this.lstAvailableActions.MultiSelect = true;
				this.lstSelectedActions.MultiSelect = true;
				this.lstSelectedActions.ShowTick = true;
				this.lstSelectedActions.TickImage = Main.CurrentTheme.Watchlist_Image_Tick;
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
				if (GlobalFlags.IsArabic)
				{
					lblAvailableList.Location = new Point(this.Width - lblAvailableList.Size.Width - lblAvailableList.Location.X, lblAvailableList.Location.Y);
					lstAvailableActions.Location = new Point(this.Width - lstAvailableActions.Size.Width - lstAvailableActions.Location.X, lstAvailableActions.Location.Y);
					btnAddAction.Location = new Point(this.Width - btnAddAction.Size.Width - btnAddAction.Location.X, btnAddAction.Location.Y);
					btnRemoveAction.Location = new Point(this.Width - btnRemoveAction.Size.Width - btnRemoveAction.Location.X, btnRemoveAction.Location.Y);
					lblSelectedList.Location = new Point(this.Width - lblSelectedList.Size.Width - lblSelectedList.Location.X, lblSelectedList.Location.Y);
					lstSelectedActions.Location = new Point(this.Width - lstSelectedActions.Size.Width - lstSelectedActions.Location.X, lstSelectedActions.Location.Y);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void FillAllAvailableActions()
		{
			this.lstAvailableActions.SuspendLayout();
			try
			{
				this.lstAvailableActions.Items.Clear();
				string[] visibleActions = m_MarketScopeProperties.VisibleActions;
				string[] allActionsKeys = AvailableActions.Instance.GetAllActionsKeys();
				long lastIndex = Information.UBound(allActionsKeys, 1);
				long index = 0L;
				while (index <= lastIndex)
				{
					string actionKey = allActionsKeys[(int)index];
					if (Array.IndexOf(visibleActions, actionKey) == -1)
					{
						CustomListBoxItem customListBoxItem = new CustomListBoxItem();
						customListBoxItem.Name = actionKey;
						customListBoxItem.Text = AvailableActions.Instance.GetActionCaption(actionKey);
						this.lstAvailableActions.Items.Add(customListBoxItem);
					}
					index += 1L;
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
			this.lstAvailableActions.ResumeLayout();
		}
		private void FillAllSelectedActions()
		{
			try
			{
				var selectedItems = new Dictionary<string, CustomListBoxItem>();
				string[] visibleActions = m_MarketScopeProperties.VisibleActions;
				string[] allActionsKeys = AvailableActions.Instance.GetAllActionsKeys();
				long lastIndex = Information.UBound(allActionsKeys, 1);
				long index = 0L;
				while (index <= lastIndex)
				{
					string actionKey = allActionsKeys[(int)index];
					if (Array.IndexOf(visibleActions, actionKey) != -1)
					{
						var actionItem = new CustomListBoxItem();
						actionItem.Name = actionKey;
						actionItem.Text = AvailableActions.Instance.GetActionCaption(actionKey);
						selectedItems.Add(actionItem.Name, actionItem);
					}
					index += 1L;
				}
				this.lstSelectedActions.SuspendLayout();
				this.lstSelectedActions.Items.Clear();
				allActionsKeys = visibleActions;
				int position = 0;
				while (position < allActionsKeys.Length)
				{
					string key = allActionsKeys[position];
					if (selectedItems.ContainsKey(key))
					{
						this.lstSelectedActions.Items.Add(selectedItems[key]);
					}
					position++;
				}
				this.lstSelectedActions.ResumeLayout();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		private void MoveActionToSelectedListed(string actionKey)
		{
			try
			{
				if (!this.lstSelectedActions.Items.ContainsName(actionKey))
				{
					CustomListBoxItem addAction = new CustomListBoxItem();
					addAction.Name = actionKey;
					addAction.Text = AvailableActions.Instance.GetActionCaption(actionKey);
					this.lstSelectedActions.Items.Add(addAction);
					this.lstAvailableActions.Items.Remove(this.lstAvailableActions.Items[actionKey]);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		private void RemoveActionFromSelectedListed(string actionKey)
		{
			try
			{
				if (!this.lstAvailableActions.Items.ContainsName(actionKey))
				{
					CustomListBoxItem removeAction = new CustomListBoxItem();
					removeAction.Name = actionKey;
					removeAction.Text = this.lstSelectedActions.Items[actionKey].Text;
					this.lstAvailableActions.Items.Add(removeAction);
				}
				this.lstSelectedActions.Items.RemoveAt(this.lstSelectedActions.Items[actionKey].Index);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		public void ReloadProperties()
		{
			try
			{
				this.FillAllAvailableActions();
				this.FillAllSelectedActions();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		public void GetProperties()
		{
			try
			{
				var actionNames = new List<string>();
				int index = 0;
				while (index < this.lstSelectedActions.Items.Count)
				{
					CustomListBoxItem customListBoxItem = this.lstSelectedActions.Items[index];
					actionNames.Add(customListBoxItem.Name);
					index++;
				}
				m_MarketScopeProperties.VisibleActions = actionNames.ToArray();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void lstAvailableActions_CellDoubleClick(object sender, CustomListBox.ItemActionEventArgs e)
		{
			try
			{
				string name = e.Item.Name;
				if (name != null)
				{
					this.MoveActionToSelectedListed(name);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		private void lstSelectedActions_CellDoubleClick(object sender, CustomListBox.ItemActionEventArgs e)
		{
			try
			{
				string name = e.Item.Name;
				if (name != null)
				{
					this.RemoveActionFromSelectedListed(name);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		private void btnAddAction_Click(object sender, EventArgs e)
		{
			try
			{
				var list = new List<string>();
				IEnumerator<CustomListBoxItem> enumerator = ((IEnumerable<CustomListBoxItem>)this.lstAvailableActions.SelectedItems).GetEnumerator();
				try
				{
					do
					{
						if (!enumerator.MoveNext())
						{
							break;
						}
						CustomListBoxItem current = enumerator.Current;
						if (current.Visible)
						{
							string name = current.Name;
							if (name != null)
							{
								list.Add(name);
							}
						}
					}
					while (true);
				}
				finally
				{
					enumerator.Dispose();
				}
				IEnumerator<string> enumerator2 = list.GetEnumerator();
				while (enumerator2.MoveNext())
				{
					string current2 = enumerator2.Current;
					this.MoveActionToSelectedListed(current2);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		private void btnRemoveAction_Click(object sender, EventArgs e)
		{
			try
			{
				var list = new List<string>();
				IEnumerator<CustomListBoxItem> enumerator = ((IEnumerable<CustomListBoxItem>)this.lstSelectedActions.SelectedItems).GetEnumerator();
				try
				{
					do
					{
						if (!enumerator.MoveNext())
						{
							break;
						}
						CustomListBoxItem current = enumerator.Current;
						if (current.Visible)
						{
							string name = current.Name;
							if (name != null && !list.Contains(name))
							{
								list.Add(name);
							}
						}
					}
					while (true);
				}
				finally
				{
					enumerator.Dispose();
				}
				IEnumerator<string> enumerator2 = list.GetEnumerator();
				while (enumerator2.MoveNext())
				{
					string current2 = enumerator2.Current;
					this.RemoveActionFromSelectedListed(current2);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
	}
}
