using System;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using ObtaRia;

namespace TickerChartDocking.Docking
{
	/// <summary>
	/// The options menu of a pane's caption: show or hide the toolbar, detach, title, tab colour,
	/// link colour, chart center, clone, print and close. Each item's Tag says what it does; the
	/// caption runs it. The toolbar items are named by the toolbar state they are shown in.
	/// </summary>
	public class OptionsContextMenu : InternalFlatContextMenu
	{
		private readonly FlatMenuSubItem m_autoLinkItem;

		/// <summary>
		/// Raised with the link colour picked in the link colour sub-menu.
		/// </summary>
		public event Action<AutoLinkColor> AutoLinkSelectedItemChanged;

		public OptionsContextMenu(DockPanel dockPanel, bool showPrintOptions, bool showChartCenterScreen, bool showCloneScreen, bool showCloseScreen)
		{
			RightToLeft = dockPanel.RightToLeft;

			MenuItems.Add(Item("Collapse", DockContentsHelper.Expand, "Show toolbar", Main.CurrentTheme.DockPanel_OptionsMenu_ShowToolbar));
			MenuItems.Add(Item("Expand", DockContentsHelper.COLLAPSE_SCREEN, "Hide toolbar", Main.CurrentTheme.DockPanel_OptionsMenu_HideToolbar));
			MenuItems.Add(Item("Detach", DockContentsHelper.DETACH, "Detach window", Main.CurrentTheme.DockPanel_OptionsMenu_DetachWindow));
			MenuItems.Add(Item("ChangeTitle", DockContentsHelper.CHANGE_TITLE, "Edit title", Main.CurrentTheme.DockPanel_OptionsMenu_EditTitle));
			MenuItems.Add(Item("ChangeTabColor", DockContentsHelper.CHANGE_TAB_COLOR, "Edit tab colour", Main.CurrentTheme.DockPanel_OptionsMenu_EditTabColor));

			m_autoLinkItem = Item("AutoLink", null, "Link colour", AutoLinkContextMenu.GetAutoLinkImage(AutoLinkColor.NoLink));
			AutoLinkColor[] autoLinks = { AutoLinkColor.NoLink, AutoLinkColor.Green, AutoLinkColor.Red, AutoLinkColor.Blue, AutoLinkColor.Brown, AutoLinkColor.Yellow };
			string[] autoLinkTexts = { "No link", "Green", "Red", "Blue", "Brown", "Yellow" };
			for (int i = 0; i < autoLinks.Length; i++)
			{
				AutoLinkColor autoLink = autoLinks[i];
				FlatMenuSubItem linkItem = Item(autoLinkTexts[i], null, autoLinkTexts[i], AutoLinkContextMenu.GetAutoLinkImage(autoLink));
				linkItem.Tag = autoLink;
				linkItem.Click += AutoLinkItem_Click;
				m_autoLinkItem.DropDownItems.Add(linkItem);
			}
			MenuItems.Add(m_autoLinkItem);

			FlatMenuSubItem chartCenterItem = Item("ChartCenterScreen", DockContentsHelper.ChartCenterScreen, "View in chart center", null);
			chartCenterItem.Visible = showChartCenterScreen;
			MenuItems.Add(chartCenterItem);

			if (showCloneScreen)
				MenuItems.Add(Item("CloneScreen", DockContentsHelper.CloneScreen, "Clone screen", null));
			if (showPrintOptions)
			{
				MenuItems.Add(Item("Print", DockContentsHelper.PRINT, "Print", Main.CurrentTheme.DockPanel_OptionsMenu_PrintWindow));
				MenuItems.Add(Item("PrintPreview", DockContentsHelper.PRINT_PREVIEW, "Print preview", Main.CurrentTheme.DockPanel_OptionsMenu_PrintPreviewWindow));
			}
			if (showCloseScreen)
				MenuItems.Add(Item("CloseScreen", DockContentsHelper.CLOSE_SCREEN, "Close", Main.CurrentTheme.DockPanel_Document_InactiveClose));
		}

		private static FlatMenuSubItem Item(string name, string tag, string text, Image image)
		{
			FlatMenuSubItem item = new FlatContextMenuSubItem();
			item.Name = name;
			item.Tag = tag;
			item.ItemText = text;
			item.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			item.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			item.TextFont = Main.CurrentTheme.NormalFont;
			item.ItemImage = image;
			item.ItemHoverImage = image;
			return item;
		}

		/// <summary>
		/// Marks the item of the given link colour in the link colour sub-menu.
		/// </summary>
		public void SetAutoLinkSelectedItem(AutoLinkColor autoLink)
		{
			foreach (ToolStripItem item in m_autoLinkItem.DropDownItems)
			{
				FlatMenuSubItem linkItem = item as FlatMenuSubItem;
				if (linkItem != null)
					linkItem.IsImageSelected = linkItem.Tag is AutoLinkColor && (AutoLinkColor)linkItem.Tag == autoLink;
			}
		}

		private void AutoLinkItem_Click(object sender, EventArgs e)
		{
			AutoLinkSelectedItemChanged?.Invoke((AutoLinkColor)((ToolStripItem)sender).Tag);
		}
	}
}
