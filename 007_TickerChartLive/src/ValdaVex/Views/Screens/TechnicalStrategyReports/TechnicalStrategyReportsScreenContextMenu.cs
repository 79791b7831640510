/*
 * Builds the right-click menu for the technical strategy reports grid and answers that menu's
 * questions about the current row through IContextMenuInfo. BuildContextMenuSymbol must run first:
 * it creates the menu, attaches it to the screen's grid and wires the Opening and click handlers.
 * Each time the menu opens, the Opening handler checks whether the mouse is over a header row.
 * Over a header, only the column items show; otherwise those items go under the OutReports
 * submenu, and the symbol items are shown or hidden by selection mode and row key. The getters
 * read the screen's grid, current row and properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Common.ServerLogger;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using TickerChartDocking.Docking;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Views.Screens.CompanyStrategyReport;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.Menu;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using ObtaRia;

namespace TickerChartLive.Views.Screens.TechnicalStrategyReports
{
	/// <summary>
	/// All menu fields below stay null until BuildContextMenuSymbol runs, so the Opening and click
	/// handlers assume it has been called.
	/// </summary>
	public class TechnicalStrategyReportsScreenContextMenu : IContextMenuInfo
	{
		private TechnicalStrategyReportsScreen _screen;
    private ContextMenuSymbolControl ContextMenu_Symbol;

    private FlatContextMenuSubItem ContextMenu_Symbol_ColumnsAutoResizeItem;
		private FlatMenuStripSeparator ContextMenu_Symbol_ColumnsAutoResizeItemSeparator1;
		private FlatContextMenuSubItem ContextMenu_Symbol_FreezeColumnItem;

		private FlatMenuStripSeparator ContextMenu_Symbol_OutReportsSeparator0;

    private FlatMenuStripSeparator ContextMenu_Symbol_OutFreezeSeparator;
    private FlatContextMenuSubItem ContextMenu_Symbol_OpenCompanyStrategyReportItem;

    
    private FlatContextMenuSubItem ContextMenu_Symbol_OutReports;
	
    private FlatMenuStripSeparator ContextMenu_Symbol_OutReportsSeparator;
		public TechnicalStrategyReportsScreenContextMenu(TechnicalStrategyReportsScreen technicalStrategyReports)
		{
			_screen = technicalStrategyReports;
		}

    public void BuildContextMenuSymbol()
    {
      // The menu gets this object as its info source, so its built-in items call back into
      // GetCompanySymbol, GetSelectedSymbols and the other getters below.
      ContextMenu_Symbol = new ContextMenuSymbolControl(175, this);

      ContextMenu_Symbol.Opening += ContextMenuSymbolOpening;

      // Attaching the menu to the grid is what makes a right-click on the grid open it and raise
      // ContextMenuSymbolOpening.
      _screen.CustomIGrid1.ContextMenuStrip = ContextMenu_Symbol;
      ContextMenu_Symbol.AddItem_CompanyNameItem();
      ContextMenu_Symbol.AddItem_OpenInScreenItem();
      ContextMenu_Symbol.AddItem_BrokerBuyAndSellItem();

      ContextMenu_Symbol_ColumnsAutoResizeItem =
        ContextMenu_Symbol.AddMenuItem(TcTextTranslation.ArabizingFormText("ContextMenu_Column_AutoResizeAll"),
          ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_ColumnsAutoResize, null,
          ContextMenu_ColumnsAutoReSize_Click);

      ContextMenu_Symbol_ColumnsAutoResizeItemSeparator1 = ContextMenu_Symbol.AddSeparator();

      ContextMenu_Symbol_FreezeColumnItem =
        ContextMenu_Symbol.AddMenuItem(TcTextTranslation.ArabizingFormText("ContextMenu_Column_Freeze"),
          ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_FreezeColumnImage, null,
          ContextMenuColumn_FreezeColumnItem_Click);

      ContextMenu_Symbol_OpenCompanyStrategyReportItem =
				ContextMenu_Symbol.AddMenuItem(TcTextTranslation.ArabizingFormText("TechnicalStratgyReportsScreen_ContextMenu_TecRepCompany"), null, null, ContextMenuSymbol_OpenCompanyStrategyReportItem_Click);
      ContextMenu_Symbol_OutFreezeSeparator = ContextMenu_Symbol.AddSeparator();

      // No click handler is given because this item only serves as a submenu; the column items are
      // added to it during opening.
      ContextMenu_Symbol_OutReports = ContextMenu_Symbol.AddMenuItem(TcTextTranslation.ArabizingFormText("TechnicalStratgyReportsScreen_ContextMenu_OutsReport"), null, null, null);
      
      
      ContextMenu_Symbol_OutReportsSeparator0 = ContextMenu_Symbol.AddSeparator();
      ContextMenu_Symbol.AddItem_AddCompanyToWatchlist(true, _screen);
      ContextMenu_Symbol.AddItem_ExportTo(false, false);
    }

    private void ContextMenuSymbolOpening(object sender, CancelEventArgs e)
    {
      // With no columns the handler returns without cancelling, so the menu shows with whatever
      // visibility the previous opening left.
      if (_screen.CustomIGrid1.Cols.Count == 0)
      {
        return;
      }
      iGHdrRowCollection hrCol = _screen.CustomIGrid1.Header.Rows;
      // A non-null result means the mouse Y falls on a header row, so only column commands make
      // sense.
      if (hrCol.FromY(_screen.CustomIGrid1.MouseLocation.Y) != null)
      {
        foreach (System.Windows.Forms.ToolStripItem item in ContextMenu_Symbol.MenuItems)
        {
          item.Visible = false;
        }
        ContextMenu_Symbol_ColumnsAutoResizeItem.Visible = true;
        ContextMenu_Symbol_ColumnsAutoResizeItemSeparator1.Visible = true;
        ContextMenu_Symbol_FreezeColumnItem.Visible = true;
        // A non-empty submenu means the three column items were nested there by an earlier
        // non-header opening, so they are added back to the top-level menu.
        if (ContextMenu_Symbol_OutReports.MenuItems.Count() != 0)
        {
          ContextMenu_Symbol.MenuItems.Add(ContextMenu_Symbol_ColumnsAutoResizeItem);
          ContextMenu_Symbol.MenuItems.Add(ContextMenu_Symbol_ColumnsAutoResizeItemSeparator1);
          ContextMenu_Symbol.MenuItems.Add(ContextMenu_Symbol_FreezeColumnItem);
        }
        return;
      }

      ContextMenu_Symbol_OutReportsSeparator0.Visible = true;
      ContextMenu_Symbol_OutReports.Visible = true;
      // The column items are added to the submenu only when it is empty, which is the state after
      // the header branch has taken them back.
      if (ContextMenu_Symbol_OutReports.MenuItems.Count() == 0)
			{
				ContextMenu_Symbol_OutReports.MenuItems.Add(ContextMenu_Symbol_ColumnsAutoResizeItem);
				ContextMenu_Symbol_OutReports.MenuItems.Add(ContextMenu_Symbol_ColumnsAutoResizeItemSeparator1);
				ContextMenu_Symbol_OutReports.MenuItems.Add(ContextMenu_Symbol_FreezeColumnItem);
			}

				// This check follows the nesting step, so an empty grid still leaves the column
				// items under the submenu while the menu is cancelled and not shown.
				if (_screen.CustomIGrid1.Rows.Count == 0)
      {
        e.Cancel = true;
        return;
      }

      // Read once and reused below for the submenu, the report item and its separator.
      var isGridMultiSelection = GetGrid().IsGridInMultiSelectionMode();
      // if multi-select mode and/or INDEX bar detected hiden last separator and all its relevant items
      if (isGridMultiSelection || (_screen.CustomIGrid1.Rows[_screen.CustomIGrid1.CurRowIndex].Key == null) || (_screen.CustomIGrid1.Rows[_screen.CustomIGrid1.CurRowIndex].Key == ValdaVexProperties.Main.CurrentProperties.IndexRowKey))
      {
        ContextMenu_Symbol_OutReportsSeparator0.Visible = false;
        ContextMenu_Symbol_OutReports.Visible = false;
      }

      // The company report item acts on one current row, so it is hidden whenever several rows can
      // be selected.
      ContextMenu_Symbol_OpenCompanyStrategyReportItem.Visible = !isGridMultiSelection;
      ContextMenu_Symbol_OutFreezeSeparator.Visible = !isGridMultiSelection;

      ContextMenu_Symbol.LoadAvailableWatchlists();
    }

    public void ContextMenu_ColumnsAutoReSize_Click(object sender, EventArgs e)
    {
      ServerLogger.Instance.LogAction(ServerLogMessageType.SymbolScreen_ContextMenu_AutoResizeAllClick, "", "");
      // Sizes every column to its content, for both header and body clicks.
      _screen.CustomIGrid1.Cols.AutoWidth();
    }

    private void ContextMenuColumn_FreezeColumnItem_Click(object sender, EventArgs e)
    {
      Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.SymbolScreen_ContextMenu_FreezeColumnClick, "", "");
      var contextMenuColumn = GetContextMenuColumn();
      if (contextMenuColumn == null)
      {
        return;
      }
      // Freezes every column up to and including the clicked one; for example, a clicked column
      // with Order 2 gives ColCount 3, freezing orders 0, 1 and 2.
      _screen.CustomIGrid1.FrozenArea.ColCount = contextMenuColumn.Order + 1;
    }

    private void ContextMenuSymbol_OpenCompanyStrategyReportItem_Click(object sender, EventArgs e)
    {
      // The key of the current row identifies the symbol; an empty or null key means no company
      // row, so nothing opens.
      string key = _screen.CustomIGrid1.Rows[_screen.CustomIGrid1.CurRowIndex].Key;

      if (string.IsNullOrEmpty(key))
      {
        return;
      }

      ServerLogger.Instance.LogAction(ServerLogMessageType.BroadcastEvent, "", "");
			CompanyStrategyReportsScreenParams screenParams = new CompanyStrategyReportsScreenParams(key);
			// The new report screen gets this screen's interval, so it opens on the same reporting
			// period.
			screenParams.TechnicalReportInterval = _screen.TechnicalReportInterval;
      DockableScreensService.Instance.OpenDockableWindow(screenParams);
    }

    private iGCol GetContextMenuColumn()
    {
      // The mouse position stored on the grid is the point where the menu was opened, not where
      // the item was clicked.
      var best = new Point(_screen.CustomIGrid1.MouseLocation.X, _screen.CustomIGrid1.MouseLocation.Y);
      string temp = null;
      if (_screen.CustomIGrid1.Header.Cells.FromPoint(best.X, best.Y) != null)
      {
        temp = _screen.CustomIGrid1.Header.Cells.FromPoint(best.X, best.Y).ColKey;
      }
      // When both a header cell and a body cell are hit, the body cell's column key wins because
      // it is assigned last.
      if (_screen.CustomIGrid1.Cells.FromPoint(best.X, best.Y) != null)
      {
        temp = _screen.CustomIGrid1.Cells.FromPoint(best.X, best.Y).ColKey;
      }
      if (temp == null)
      {
        return null;
      }
      // A key that no longer matches a column gives null, and the freeze click then does nothing.
      if (_screen.CustomIGrid1.Cols.KeyExists(temp))
      {
        return _screen.CustomIGrid1.Cols[temp];
      }
      return null;
    }

    public string GetCompanySymbol()
    {
      // Returns null in multi-select mode, for a row with no key, and for the index row, so
      // callers get a symbol only for a single real company row.
      if (GetGrid().IsGridInMultiSelectionMode() || (_screen.CustomIGrid1.Rows[_screen.CustomIGrid1.CurRowIndex].Key == null) || (_screen.CustomIGrid1.Rows[_screen.CustomIGrid1.CurRowIndex].Key == ValdaVexProperties.Main.CurrentProperties.IndexRowKey))
      {
        return null;
      }
      return _screen.CustomIGrid1.Rows[_screen.CustomIGrid1.CurRowIndex].Key;
    }
    public AutoLinkColor GetAutoLinkColor()
    {
      return _screen.AutoLink;
    }
    /// <summary>
    /// This screen has no price to offer, so the menu always receives null.
    /// </summary>
    public string GetCompanyPrice()
    {
      return null;
    }

    public string GetWatchListID()
    {
      return _screen.TechnicalStrategyReportsProperties.WatchlistID;
    }

    public CustomGrid GetGrid()
    {
      return _screen.CustomIGrid1;
    }

    /// <summary>
    /// Returns an empty list only when the grid is null. In single-selection mode the list holds
    /// exactly one entry, which can be null when GetCompanySymbol finds no company row.
    /// </summary>
    public List<string> GetSelectedSymbols()
    {
      List<string> result = new List<string>();
      var grid = _screen.CustomIGrid1;

      if (grid == null)
      {
        return result;
      }

      if (!GetGrid().IsGridInMultiSelectionMode())
      {
        result.Add(GetCompanySymbol());
        return result;
      }

      if (grid.SelectedCells != null)
      {
        // Keys come from visible selected cells first, then from visible selected rows. Entries
        // are not deduplicated, so a row reached both ways is listed twice.
        foreach (iGCell selectedCell in grid.SelectedCells)
        {
          if (selectedCell.Row.Visible)
          {
            string key = selectedCell.RowKey;
            if (!string.IsNullOrEmpty(key))
            {
              result.Add(key);
            }
          }
        }
      }

      if (grid.SelectedCells != null)
      {
        foreach (iGRow selectedRows in grid.SelectedRows)
        {
          if (selectedRows.Visible)
          {
            string key = selectedRows.Key;
            if (!string.IsNullOrEmpty(key))
            {
              result.Add(key);
            }
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Watchlist selection requests are ignored by this menu.
    /// </summary>
    public void SelectWatchlist(string watchlistID) {}
  }
}
