/*
 * Builds and runs the two right-click menus of the market watch grid: a symbol menu, installed as
 * the grid's ContextMenuStrip, and a column menu shown when the click lands on the header.
 * InitContextMenu builds both once. The column items are created in ContextMenuColumn and then
 * moved, as the same objects, between that menu and the symbol menu's Columns Settings submenu,
 * depending on where the user clicks. Each opening event recomputes visibility, ticks and the
 * lists of addable columns and conditional formats from the current row, the current column and
 * the column services. Click handlers mostly check authorization and the connection, log the
 * action, then open a dialog or change the grid, its properties or its conditional formatting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using FenvoVo.CustomControls.CustomGridControl;
using TickerChartDocking.Docking;
using FenvoVo.Menu;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using ObtaRia;
using Common;
using Common.ServerLogger;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Views.Dialogs.ApplicationSettings;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Notes;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.FreeColumns;
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.FinancialColumn;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.CustomColumn;
using TickerChartLive.Views.Dialogs.TechnicalStrategy;
using TickerChartLive.Views.Dialogs.FreeColumns;
using TickerChartLive.Views.Dialogs.ConditionalFormatting;
using TickerChartLive.Views.Dialogs.FinancialColumn;
using TickerChartLive.Views.Dialogs.Notes;
using System.Linq;
using System.Collections.Concurrent;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using FenvoVo.Forms.MessageBox.Service;
using System.Drawing;
using TickerChartLive.Views.Dialogs.MarketWatch;

namespace TickerChartLive.Views.Screens.MarketWatch
{
    /// <summary>
    /// Implements IContextMenuInfo, and BuildContextMenuSymbol passes this instance to
    /// ContextMenuSymbolControl. The interface members in the Function region answer with the
    /// grid's current symbol, selection, watchlist, auto-link colour and grid. One instance serves
    /// one MarketWatchScreen. Every read of rows or columns goes through that screen's CustomIGrid1
    /// and uses either CurRowIndex/CurColIndex or the mouse location, so a handler acts on whatever
    /// is current when it runs.
    /// </summary>
    public class MarketWatchScreenContextMenu : TickerChartLive.Views.Controls.ContextMenu.IContextMenuInfo
    {
        #region Fields

        /// <summary>
        /// The MarketWatch
        /// </summary>
        private MarketWatchScreen marketWatchScreen;

        /// <summary>
        /// The context menu symbol
        /// </summary>
        private TickerChartLive.Views.Controls.ContextMenu.ContextMenuSymbolControl ContextMenuSymbol;

        /// <summary>
        /// Normal alert entry and its separator in the symbol menu; ContextMenuSymbolOpening hides
        /// both while the grid is in multi-selection mode.
        /// </summary>
        private FlatContextMenuSubItem ContextMenuSymbol_AddNormalAlertItem;
        private FlatMenuStripSeparator ContextMenuSymbol_NormalAlertItemSeparator;

        /// <summary>
        /// Smart order entry and separator, shown only for a single row when the broker checks in
        /// ContextMenuSymbolOpening all pass for the row's company.
        /// </summary>
        private FlatContextMenuSubItem ContextMenuSymbol_AddSmartOrderItem;
        private FlatMenuStripSeparator ContextMenuSymbol_SmartOrderItemSeparator;

        /// <summary>
        /// Columns Settings submenu of the symbol menu. While the symbol menu is open it holds the
        /// column menu's items, and it is hidden in multi-selection mode or when the current row
        /// has an empty key.
        /// </summary>
        private FlatContextMenuSubItem ContextMenuSymbol_ColumnsSettingItem;
        private FlatMenuStripSeparator ContextMenuSymbol_ColumnsSettingItem_Separator;
        /// <summary>
        /// Notes submenu with add and remove entries; the remove entry is enabled only when the
        /// current row's company already has a note.
        /// </summary>
        private FlatContextMenuSubItem ContextMenuSymbol_Notes;
        private FlatContextMenuSubItem ContextMenuSymbol_Notes_AddNote;
        private FlatContextMenuSubItem ContextMenuSymbol_Notes_RemoveNote;
        private FlatMenuStripSeparator ContextMenuSymbol_Notes_Separator;
        /// <summary>
        /// Filter log entry; its checked state is copied from MarketWatchProperties.ShowFilterLog
        /// each time the symbol menu opens, and its click goes to the screen's FilterLog_Click.
        /// </summary>
        private FlatContextMenuSubItem ContextMenuSymbol_ShowFilterLogItem;
        private FlatMenuStripSeparator ContextMenuSymbol_ShowFilterLogItem_Separator;
        /// <summary>
        /// Columns summary entry; its checked state is copied from ShowColumnsSummary on each
        /// opening, and its click goes to the screen's ColumnsSummary_Click.
        /// </summary>
        private FlatContextMenuSubItem ContextMenuSymbol_ShowColumnsSummaryItem;
        private FlatMenuStripSeparator ContextMenuSymbol_ColumnsSummaryItem_Separator;
        /// <summary>
        /// Single-row entries that ContextMenuSymbolOpening hides while several rows are selected.
        /// </summary>
        private FlatContextMenuSubItem ContextMenuSymbol_MarketWatch_InstantDetailedQuoteItem;
        private FlatContextMenuSubItem ContextMenuSymbol_GridColorsItem;
        private FlatContextMenuSubItem ContextMenuSymbol_PropertiesItem;

        /// <summary>
        /// The internal context menu strip
        /// </summary>
        private InternalFlatContextMenu ContextMenuColumn;
        /// <summary>
        /// Column menu items. The header item shows the clicked column's caption, and only
        /// ContextMenuColumnOpening makes it visible, so it never shows inside the Columns Settings
        /// submenu.
        /// </summary>
        private FlatContextMenuSubItem ContextMenuColumn_RemoveColumnItemHeader;
        private FlatContextMenuSubItem ContextMenuColumn_EditColumnColorItem;
        private FlatMenuStripSeparator ContextMenuColumn_ColorItem_Separator;
        /// <summary>
        /// Add New submenu; each of its entries opens a dialog that creates a new column of one
        /// kind, or a new conditional format.
        /// </summary>
        private FlatContextMenuSubItem ContextMenuColumn_AddNewDropDown;
        private FlatContextMenuSubItem ContextMenuColumn_AddNewCustomColumnItem;
        private FlatContextMenuSubItem ContextMenuColumn_AddNewTechnicalStrategyItem;
        private FlatContextMenuSubItem ContextMenuColumn_AddNewFinancialColumnItem;
        private FlatContextMenuSubItem ContextMenuColumn_AddNewFreeColumnItem;
        private FlatContextMenuSubItem ContextMenuColumn_AddNewConditionalFormatItem;
        private FlatMenuStripSeparator ContextMenuColumn_AddNewFlatMenuItemSeparator;
        /// <summary>
        /// Edit entries, one per column kind. ColumnsMenuOpening hides all of them, then shows the
        /// one that matches the current column when that column is not secure.
        /// </summary>
        private FlatContextMenuSubItem ContextMenuColumn_EditCustomColumnItem;
        private FlatContextMenuSubItem ContextMenuColumn_EditTechnicalStrategyItem;
        private FlatContextMenuSubItem ContextMenuColumn_EditFinancialColumnItem;
        private FlatContextMenuSubItem ContextMenuColumn_EditFreeColumnItem;
        private FlatMenuStripSeparator ContextMenuColumn_ColumnsSettingItem_Separator;
        /// <summary>
        /// Remove entry, hidden for the five fixed column keys listed in ColumnsMenuOpening.
        /// </summary>
        private FlatContextMenuSubItem ContextMenuColumn_RemoveColumnItem;

        /// <summary>
        /// Despite the ContextMenuSymbol prefix, this item and the ContextMenuSymbol_* items below
        /// are all added to ContextMenuColumn by BuildContextMenuColumn, not to the symbol menu.
        /// </summary>
        private FlatContextMenuSubItem ContextMenuSymbol_EditColumnsItem;
        /// <summary>
        /// Freeze entry; it acts on the column under the mouse location, not on CurColIndex.
        /// </summary>
        private FlatContextMenuSubItem ContextMenuColumn_FreezeColumnItem;
        private FlatMenuStripSeparator ContextMenuColumn_EditColumnsItem_Separator;
        /// <summary>
        /// Icon columns submenu with four toggles; each time the submenu opens, every toggle's
        /// image is set from the matching MarketWatchProperties flag.
        /// </summary>
        private FlatContextMenuSubItem ContextMenuSymbol_IconColumnsDropDown;
        private FlatContextMenuSubItem ContextMenuSymbol_IconColumnsDropDown_FlagsColumnItem;
        private FlatContextMenuSubItem ContextMenuSymbol_IconColumnsDropDown_NotesColumnItem;
        private FlatContextMenuSubItem ContextMenuSymbol_IconColumnsDropDown_AlertsColumnItem;
        private FlatContextMenuSubItem ContextMenuSymbol_IconColumnsDropDown_NewsColumnItem;
        private FlatMenuStripSeparator ContextMenuColumn_EditColumnsItemColors_Separator;
        /// <summary>
        /// Auto resize entry, which widens or narrows every column at once.
        /// </summary>
        private FlatContextMenuSubItem ContextMenuSymbol_PricingColumnsDropDown_ColumnsAutoReSize;
        private FlatMenuStripSeparator ContextMenuColumn_ReSizeItem_Separator;
        /// <summary>
        /// Headers under Add Columns, one per column kind. Each opening fills them with saved
        /// columns of that kind that are not yet in the grid, and a header with no entries is
        /// disabled.
        /// </summary>
        private FlatContextMenuSubItem ContextMenuSymbol_PricingColumnsDropDown_AddColumns_CustomColumnDropDownHeader;
        private FlatContextMenuSubItem ContextMenuSymbol_PricingColumnsDropDown_AddColumns_FinancialColumnDropDownHeader;
        private FlatContextMenuSubItem ContextMenuSymbol_PricingColumnsDropDown_AddColumns_TechnicalStrategyColumnDropDownHeader;
        private FlatContextMenuSubItem ContextMenuSymbol_PricingColumnsDropDown_AddColumns_FreeColumnDropDownHeader;
        /// <summary>
        /// Apply Conditional Format submenu, rebuilt on every opening with one tickable entry per
        /// saved conditional format.
        /// </summary>
        private FlatContextMenuSubItem ContextMenuSymbol_PricingColumnsDropDown_AddColumns_ConditionalFormatSubMenu;
        /// <summary>
        /// Add Columns parent item that holds the four headers above.
        /// </summary>
        private FlatContextMenuSubItem ContextMenuSymbol_AddColumnsDropDown;
        #endregion

        #region Constructors

        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="marketWatchScreen">The market watch</param>
        public MarketWatchScreenContextMenu(MarketWatchScreen marketWatchScreen)
        {
            // Only stores the screen. No menu exists until InitContextMenu runs, and every member
            // that touches a menu field depends on that call having happened.
            this.marketWatchScreen = marketWatchScreen;
        }

        /// <summary>
        /// Runs when the Columns Settings submenu of the symbol menu opens. The column items sit in
        /// that submenu at this point, so they get the same refresh the column menu gets. The
        /// caption header stays hidden here because only ContextMenuColumnOpening turns it on.
        /// </summary>
        private void ContextMenuSymbol_ColumnsSettingItem_DropDownOpening(object sender, EventArgs e)
        {
            // ColumnsMenuOpening indexes Cols with CurColIndex, which cannot work on a grid with
            // no columns, so the refresh is skipped then.
            if (marketWatchScreen.CustomIGrid1.Cols.Count == 0)
                return;

            ColumnsMenuOpening();
        }

        #endregion

        /// <summary>
        /// Builds both menus once per instance; a later call finds ContextMenuColumn already set
        /// and does nothing. The screen must call this before any menu can open, because the
        /// opening handlers and ColumnsMenuOpening dereference the item fields created here.
        /// </summary>
        public void InitContextMenu()
        {
            if (ContextMenuColumn == null)
            {
                // ContextMenuColumn must exist before BuildContextMenuColumn runs, because every
                // column item is added to it. The items start out in this menu and move into the
                // symbol submenu the first time the symbol menu opens.
                ContextMenuColumn = new InternalFlatContextMenu();
                // The Opening handler refreshes the column items and fills the caption whenever
                // the column menu is shown on its own.
                ContextMenuColumn.Opening += ContextMenuColumnOpening;

                // The column menu is built first, then the symbol menu, which also installs itself
                // as the grid's ContextMenuStrip.
                BuildContextMenuColumn();
                BuildContextMenuSymbol();
            }
        }

        /// <summary>
        /// Shared refresh for the column items, called from the column menu's Opening and from the
        /// Columns Settings DropDownOpening. It hides the remove entry and every edit entry, then
        /// shows those that fit the column at CurColIndex, then rebuilds the conditional format
        /// list and the four Add Columns lists. Callers must make sure CurColIndex points at an
        /// existing column.
        /// </summary>
        private void ColumnsMenuOpening()
        {
            //remove item
            ContextMenuColumn_RemoveColumnItemHeader.Visible = false;
            ContextMenuColumn_RemoveColumnItem.Visible = false;
            // The items are reused from one opening to the next, so everything is hidden first;
            // without this reset, an editable column would leave its edit entry showing for the
            // next column.
            ContextMenuColumn_AddNewFlatMenuItemSeparator.Visible = false;

            //edit item
            ContextMenuColumn_EditCustomColumnItem.Visible = false;
            ContextMenuColumn_EditTechnicalStrategyItem.Visible = false;
            ContextMenuColumn_EditFinancialColumnItem.Visible = false;
            ContextMenuColumn_EditFreeColumnItem.Visible = false;
            ContextMenuColumn_ColumnsSettingItem_Separator.Visible = false;

            // The Add New conditional format entry is re-enabled on every opening, whatever the
            // column.
            ContextMenuColumn_AddNewConditionalFormatItem.Enabled = true;

            // The column key drives every choice below. A column without a key leaves all remove
            // and edit entries hidden and skips the list rebuilds, so the lists keep what they
            // held after the previous opening.
            string colKey = marketWatchScreen.CustomIGrid1.Cols[marketWatchScreen.CustomIGrid1.CurColIndex].Key;

            if (colKey == null)
                return;

            //Remove item
            if (colKey != "Arrow_Test" &&
                colKey != "CompanyAlert" &&
                colKey != "CompanyNote" &&
                colKey != "ArabicCompanyLongName" &&
                colKey != "CompanyLongName")
            {
                // The five fixed keys named in the condition above can never be removed from here;
                // every other column gets the remove entry and its separator.
                // SetColumnOrderAfterCallerColumn counts the same five keys.
                ContextMenuColumn_RemoveColumnItem.Visible = true;
                ContextMenuColumn_AddNewFlatMenuItemSeparator.Visible = true;
            }

            // Each column kind is tested on its own, one after another, so a key known to more
            // than one service would show each matching edit entry. The shared settings separator
            // is shown whenever at least one edit entry is.
            if (CustomColumnService.Instance.IsCustomColumn(colKey))
            {
                CustomColumnInfo columnInfo = CustomColumnService.Instance.GetCustomColumnInfo(colKey);

                if (columnInfo != null)
                {
                    // A secure custom column gets no edit entry, and neither does a null info.
                    if (!columnInfo.IsSecure)
                    {
                        ContextMenuColumn_ColumnsSettingItem_Separator.Visible = true;
                        ContextMenuColumn_EditCustomColumnItem.Visible = true;
                    }
                }
            }

            // Technical strategy columns follow the same rule: editable only when the info exists
            // and is not secure.
            if (TechnicalStrategyService.Instance.IsTechnicalStrategyColumn(colKey))
            {
                TechnicalStrategyInfo columnInfo = TechnicalStrategyService.Instance.GetTechnicalStrategy(colKey);

                if (columnInfo != null)
                {
                    if (!columnInfo.IsSecure)
                    {
                        ContextMenuColumn_ColumnsSettingItem_Separator.Visible = true;
                        ContextMenuColumn_EditTechnicalStrategyItem.Visible = true;
                    }
                }
            }

            // Financial columns need the info to exist and to be neither default nor secure. For
            // example, a default column that is not secure still gets no edit entry.
            if (FinancialColumnService.Instance.IsFinancialColumn(colKey))
            {
                FinancialColumnInfo columnInfo = FinancialColumnService.Instance.GetFinancialColumn(colKey);

                if (columnInfo != null)
                {
                    if (!columnInfo.IsDefault)
                    {
                        if (!columnInfo.IsSecure)
                        {
                            ContextMenuColumn_ColumnsSettingItem_Separator.Visible = true;
                            ContextMenuColumn_EditFinancialColumnItem.Visible = true;
                        }
                    }
                }
            }

            // Free columns are editable under the same not-secure rule, and their info is also
            // read for the conditional format submenu's enabled state.
            if (FreeColumnsService.Instance.IsFreeColumn(colKey))
            {
                if (!FreeColumnsService.Instance.GetFreeColumnInfo(colKey).IsSecure)
                {
                    ContextMenuColumn_ColumnsSettingItem_Separator.Visible = true;
                    ContextMenuColumn_EditFreeColumnItem.Visible = true;
                }

                FreeColumnInfo freeColumnInfo = FreeColumnsService.Instance.GetFreeColumnInfo(colKey);
                ContextMenuSymbol_PricingColumnsDropDown_AddColumns_ConditionalFormatSubMenu.Enabled = freeColumnInfo.IsNumeric;
            }

            // The lists are rebuilt on every opening, so they reflect columns added or removed
            // since the last one; each Load method clears its submenu before filling it.
            LoadAvailableConditionalFormats(colKey);
            LoadAvailableCustomColumns();
            LoadAvailableTechnicalStrategies();
            LoadAvailableFinancialColumns();
            LoadAvailableFreeColumns();
        }

        #region Build Symbol and Column Context Menu

        /// <summary>
        /// Creates every column item inside ContextMenuColumn, in display order. Texts come from
        /// TcTextTranslation with a text constant and a numeric argument, and colours, fonts and
        /// icons are read from the current theme at this moment. Handlers are wired as the items
        /// are created. The Add Columns headers get no click handler, because the LoadAvailable
        /// methods add their children later.
        /// </summary>
        public void BuildContextMenuColumn()
        {
            #region ColumnRemove

            //Initialize ContextMenuColumn_HeaderItem
            ContextMenuColumn_RemoveColumnItemHeader = new FlatContextMenuSubItemHeader();
            ContextMenuColumn_RemoveColumnItemHeader.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            ContextMenuColumn_RemoveColumnItemHeader.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            ContextMenuColumn_RemoveColumnItemHeader.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            // The caption header is added directly instead of through AddMenuItem, so its colours
            // and font are set by hand; ContextMenuColumnOpening fills in its text.
            this.ContextMenuColumn.MenuItems.Add(ContextMenuColumn_RemoveColumnItemHeader);

            ContextMenuSymbol_PricingColumnsDropDown_ColumnsAutoReSize = ContextMenuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MarketWatch_Settings_ContextMenu_Columns_AutoResize, 66), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_ColumnsAutoResize, null, ContextMenuColumn_ColumnsAutoReSize_Click);

            ContextMenuSymbol_IconColumnsDropDown = ContextMenuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MarketWatch_ContextMenu_IconColumns, 78), null, null, null);

            // The toggle images are refreshed each time this submenu opens rather than being kept
            // in sync as the flags change.
            ContextMenuSymbol_IconColumnsDropDown.DropDownOpening += ContextMenuColumnIconColumnsDropDownOpening;

            // Each toggle's click flips one MarketWatchProperties flag, then rebuilds the visible
            // columns and resets the screen.
            ContextMenuSymbol_IconColumnsDropDown_FlagsColumnItem = ContextMenuSymbol_IconColumnsDropDown.AddMenuSubItem(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MarketWatch_ContextMenu_AccumulatedLossesColumn, 79), null, null, ContextMenuSymbol_FlagsColumnItem_Click);
            ContextMenuSymbol_IconColumnsDropDown_NotesColumnItem = ContextMenuSymbol_IconColumnsDropDown.AddMenuSubItem(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MarketWatch_ContextMenu_NotesColumn, 80), null, null, ContextMenuSymbol_NotesColumnItem_Click);
            ContextMenuSymbol_IconColumnsDropDown_AlertsColumnItem = ContextMenuSymbol_IconColumnsDropDown.AddMenuSubItem(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MarketWatch_ContextMenu_AlertsColumn, 81), null, null, ContextMenuSymbol_AlertsColumnItem_Click);
            ContextMenuSymbol_IconColumnsDropDown_NewsColumnItem = ContextMenuSymbol_IconColumnsDropDown.AddMenuSubItem(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MarketWatch_ContextMenu_NewsColumn, 91), null, null, ContextMenuSymbol_NewsColumnItem_Click);

            // Opens the properties dialog on its edit columns tab; the shared handler logs a
            // different message depending on which item sent the click.
            ContextMenuSymbol_EditColumnsItem = ContextMenuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MarketWatch_ContextMenu_EditColumn, 35), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_EditColumnsImage, null, ContextMenuSymbol_EditColumnsItem_Click);

            ContextMenuColumn_EditColumnsItem_Separator = ContextMenuColumn.AddSeparator();

            // Freeze finds its target through GetContextMenuColumn, so it uses the column under
            // the mouse location.
            ContextMenuColumn_FreezeColumnItem = ContextMenuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MarketWatch_ContextMenu_FreezeColumn, 37), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_FreezeColumnImage, null, ContextMenuColumn_FreezeColumnItem_Click);

            // Column colours also target the column under the mouse location, and open the
            // properties dialog on the colours tab for that column key.
            ContextMenuColumn_EditColumnColorItem = ContextMenuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MarketWatch_ContextMenu_EditColumn, 36), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_ColumnColorsImage, null, ContextMenuColumn_EditColumnColorItem_Click);

            ContextMenuColumn_ColorItem_Separator = ContextMenuColumn.AddSeparator();

            // Add Columns parent. The LoadAvailable methods fill its four headers, one per column
            // kind, and each header is created with the feature type of its kind.
            ContextMenuSymbol_AddColumnsDropDown = ContextMenuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MarketWatch_ContextMenu_EditColumn, 84), null, null, null);
            // The headers are created with a null click handler; only the entries added beneath
            // them react to clicks.
            ContextMenuSymbol_PricingColumnsDropDown_AddColumns_CustomColumnDropDownHeader = ContextMenuSymbol_AddColumnsDropDown.AddMenuSubItemWithFeatureType(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MarketWatch_ContextMenu_EditColumn, 85), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_AddCustomColumnImage, null, null, FeatureType.NewCustomColumn);
            ContextMenuSymbol_PricingColumnsDropDown_AddColumns_TechnicalStrategyColumnDropDownHeader = ContextMenuSymbol_AddColumnsDropDown.AddMenuSubItemWithFeatureType(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MarketWatch_ContextMenu_EditColumn, 86), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_TechnicalColumnImage, null, null, FeatureType.CustomColumn);
            ContextMenuSymbol_PricingColumnsDropDown_AddColumns_FinancialColumnDropDownHeader = ContextMenuSymbol_AddColumnsDropDown.AddMenuSubItemWithFeatureType(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MarketWatch_ContextMenu_EditColumn, 131), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_FinancialColumnImage, null, null, FeatureType.Financials);
            ContextMenuSymbol_PricingColumnsDropDown_AddColumns_FreeColumnDropDownHeader = ContextMenuSymbol_AddColumnsDropDown.AddMenuSubItemWithFeatureType(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MarketWatch_ContextMenu_EditColumn, 124), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_TechnicalColumnImage, null, null, FeatureType.FreeColumns);

            // Add New parent. Each entry carries a feature type, and its click handler checks
            // authorization again before opening a dialog.
            ContextMenuColumn_AddNewDropDown = ContextMenuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MarketWatch_ContextMenu_EditColumn, 83), null, null, null);
            ContextMenuColumn_AddNewCustomColumnItem = ContextMenuColumn_AddNewDropDown.AddMenuSubItemWithFeatureType(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MarketWatch_ContextMenu_AddNewCustomColumn, 48), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_AddCustomColumnImage, null, ContextMenuColumn_AddNewCustomColumnItem_Click, FeatureType.NewCustomColumn);
            ContextMenuColumn_AddNewTechnicalStrategyItem = ContextMenuColumn_AddNewDropDown.AddMenuSubItemWithFeatureType(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MarketWatch_ContextMenu_AddNewTechnicalStrategy, 71), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_TechnicalColumnImage, null, ContextMenuColumn_AddNewTechnicalStrategyItem_Click, FeatureType.CustomColumn);
            ContextMenuColumn_AddNewFinancialColumnItem = ContextMenuColumn_AddNewDropDown.AddMenuSubItemWithFeatureType(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MarketWatch_ContextMenu_AddNewFinancialColumn, 131), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_FinancialColumnImage, null, ContextMenuColumn_AddNewFinancialColumnItem_Click, FeatureType.Financials);
            ContextMenuColumn_AddNewFreeColumnItem = ContextMenuColumn_AddNewDropDown.AddMenuSubItemWithFeatureType(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MarketWatch_ContextMenu_AddNewFreeColumn, 124), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_TechnicalColumnImage, null, ContextMenuColumn_AddNewFreeColumnItem_Click, FeatureType.FreeColumns);
            ContextMenuColumn_AddNewConditionalFormatItem = ContextMenuColumn_AddNewDropDown.AddMenuSubItemWithFeatureType(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MarketWatch_ContextMenu_AddNewConditionalFormat, 73), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_ConditionalFormatImage, "", ContextMenuColumn_AddNewConditionalFormatItem_Click, FeatureType.ConditionalFormat);
            // Apply Conditional Format sits at the top level of the column menu, not under Add
            // New. LoadAvailableConditionalFormats replaces its children on every opening.
            ContextMenuSymbol_PricingColumnsDropDown_AddColumns_ConditionalFormatSubMenu = ContextMenuColumn.AddMenuItemWithFeatureType(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MarketWatch_ContextMenu_ApplyConditionalFormat, 74), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_ConditionalFormatImage, null, null, FeatureType.ConditionalFormat);

            // This separator and the four edit entries after it are hidden on every opening and
            // shown only for an editable column.
            ContextMenuColumn_ColumnsSettingItem_Separator = ContextMenuColumn.AddSeparator();

            ContextMenuColumn_EditTechnicalStrategyItem = ContextMenuColumn.AddMenuItemWithFeatureType(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MarketWatch_ContextMenu_EditTechnicalStrategy, 72), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_TechnicalColumnImage, null, ContextMenuColumn_EditTechnicalStrategyItem_Click, FeatureType.CustomColumn);
            ContextMenuColumn_EditCustomColumnItem = ContextMenuColumn.AddMenuItemWithFeatureType(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MarketWatch_ContextMenu_EditCustomColumn, 47), null, null, ContextMenuColumn_EditCustomColumnItem_Click, FeatureType.NewCustomColumn);
            ContextMenuColumn_EditFinancialColumnItem = ContextMenuColumn.AddMenuItemWithFeatureType(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MarketWatch_ContextMenu_EditFinancialColumn, 47), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_FinancialColumnImage, null, ContextMenuColumn_EditFinancialColumnItem_Click, FeatureType.Financials);
            // The free column edit entry is the only edit entry created without a feature type;
            // authorization for it is checked in its click handler.
            ContextMenuColumn_EditFreeColumnItem = ContextMenuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MarketWatch_ContextMenu_EditFreeColumn, 123), null, null, ContextMenuColumn_EditFreeColumnItem_Click);

            // The separator before Remove is shown and hidden together with the Remove entry.
            ContextMenuColumn_AddNewFlatMenuItemSeparator = ContextMenuColumn.AddSeparator();

            // Remove acts on the column at CurColIndex and also drops that column's conditional
            // formatting.
            ContextMenuColumn_RemoveColumnItem = ContextMenuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.CornerContextMenu_ColumnRemove, 82), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_DeleteCompanyImage, null, ContextMenuColumn_RemoveColumnItem_Click);

            #endregion
        }

        /// <summary>
        /// Creates the symbol menu control, hands it this instance, installs it as the grid's
        /// ContextMenuStrip and fills it. Some entries come from helper methods on the control
        /// (company name, open in screen, broker buy and sell, watchlist delete and add, export);
        /// the rest are built here with their handlers. Columns Settings is created empty and
        /// receives the column items when the menu opens.
        /// </summary>
        public void BuildContextMenuSymbol()
        {
            #region ContextMenuSymbol

            //Initialize the context menu for the symbol
            ContextMenuSymbol = new TickerChartLive.Views.Controls.ContextMenu.ContextMenuSymbolControl(175, this);
            ContextMenuSymbol.SelectTheNewWatchlist = true;
            // The Opening handler decides whether this menu appears at all, or whether it is
            // cancelled in favour of the column menu.
            ContextMenuSymbol.Opening += ContextMenuSymbolOpening;
            // With the control attached as ContextMenuStrip, every right-click on the grid, the
            // header included, goes through ContextMenuSymbolOpening first.
            marketWatchScreen.CustomIGrid1.ContextMenuStrip = ContextMenuSymbol;

            // These helpers add their own entries and handlers inside the control, in the order
            // called here.
            ContextMenuSymbol.AddItem_CompanyNameItem();
            ContextMenuSymbol.AddItem_OpenInScreenItem();
            ContextMenuSymbol.AddItem_BrokerBuyAndSellItem();

            // The alert entry acts on the row at CurRowIndex and is hidden while several rows are
            // selected.
            ContextMenuSymbol_AddNormalAlertItem = ContextMenuSymbol.AddMenuItemWithFeatureType(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.CornerContextMenu_AddNormalAlert, 157), ObtaRia.Main.CurrentTheme.NormalAlert_16, null, ContextMenuSymbol_AddNormalAlertItem_Click, FeatureType.NormalAlert);
            ContextMenuSymbol_NormalAlertItemSeparator = ContextMenuSymbol.AddSeparator();

            ContextMenuSymbol_AddSmartOrderItem = ContextMenuSymbol.AddMenuItemWithFeatureType(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.CornerContextMenu_AddSmartOrder, 305), ObtaRia.Main.CurrentTheme.SmartOrder_16, null, ContextMenuSymbol_AddSmartOrderItem_Click, FeatureType.NormalAlert);
            ContextMenuSymbol_SmartOrderItemSeparator = ContextMenuSymbol.AddSeparator();

            // Stays an empty placeholder until MoveItemsFromColumnsMenuToSymbolMenu fills it; its
            // DropDownOpening refreshes the moved items.
            ContextMenuSymbol_ColumnsSettingItem = ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.CornerContextMenu_ColumnsSettings, 87), null, null, null);
            ContextMenuSymbol_ColumnsSettingItem.DropDownOpening += ContextMenuSymbol_ColumnsSettingItem_DropDownOpening;

            ContextMenuSymbol.AddItem_DeleteCompanyFromWatchlist(marketWatchScreen);
            ContextMenuSymbol.AddItem_AddCompanyToWatchlist(true, marketWatchScreen);
            ContextMenuSymbol.AddItem_ExportTo(true, true);
            ContextMenuSymbol_Notes = ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.CornerContextMenu_Notes, 75), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_NotesImage, null, null);
            // The Notes submenu decides on every opening whether Remove Note is enabled.
            ContextMenuSymbol_Notes.DropDownOpening += ContextMenuSymbol_Notes_DropDownOpening;
            ContextMenuSymbol_Notes_AddNote = ContextMenuSymbol_Notes.AddMenuSubItem(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.CornerContextMenu_AddNote, 76), null, null, ContextMenuSymbol_Add_Note_Click);
            ContextMenuSymbol_Notes_RemoveNote = ContextMenuSymbol_Notes.AddMenuSubItem(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.CornerContextMenu_RemoveNote, 77), null, null, ContextMenuSymbol_Remove_Note_Click);
            ContextMenuSymbol_Notes_Separator = ContextMenuSymbol.AddSeparator();
            // Filter log and columns summary clicks go straight to the screen's own handlers; this
            // class only sets their checked state, in ContextMenuSymbolOpening.
            ContextMenuSymbol_ShowFilterLogItem = ContextMenuSymbol.AddMenuItemWithFeatureType(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.CornerContextMenu_ShowFilterLog, 98), ObtaRia.Main.CurrentTheme.MarketWatch_Filter_Log_Image, null, marketWatchScreen.FilterLog_Click, FeatureType.MarketWatchFilterLog);
            ContextMenuSymbol_ShowFilterLogItem_Separator = ContextMenuSymbol.AddSeparator();
            ContextMenuSymbol_ShowColumnsSummaryItem = ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.CornerContextMenu_ShowColumnsSummary, 0), ObtaRia.Main.CurrentTheme.Columns_Summary_Icon, null, marketWatchScreen.ColumnsSummary_Click);
            ContextMenuSymbol_ColumnsSummaryItem_Separator = ContextMenuSymbol.AddSeparator();
            // Instant detailed quote opens application settings, after an authorization check in
            // its click handler.
            ContextMenuSymbol_MarketWatch_InstantDetailedQuoteItem = ContextMenuSymbol.AddMenuItemWithFeatureType(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.CornerContextMenu_InstantDetailedQuote, 88), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_InstantDetailedQuoteImage, null, ContextMenuSymbol_MarketWatch_InstantDetailedQuoteItem_Click, FeatureType.InstantDetailedQuote);
            ContextMenuSymbol_GridColorsItem = ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.CornerContextMenu_GridColorsSettings, 60), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_GridColorsImage, null, ContextMenuSymbol_GridColorsItem_Click);
            ContextMenuSymbol_PropertiesItem = ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.CornerContextMenu_Settings, 12), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_PropertiesImage, null, ContextMenuSymbol_PropertiesItem_Click);

            #endregion
        }

        /// <summary>
        /// Sets the four toggle images from the stored flags each time the submenu opens, so they
        /// match even if a flag changed elsewhere. A set flag gets the theme's toolbar settings
        /// image and its hover image; a cleared flag gets no image, which is how a toggle shows
        /// off.
        /// </summary>
        private void ContextMenuColumnIconColumnsDropDownOpening(object sender, EventArgs e)
        {
            if (marketWatchScreen.MarketWatchProperties.ShowCompaniesWithAccumulatedLossesColumn)
            {
                ContextMenuSymbol_IconColumnsDropDown_FlagsColumnItem.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
                ContextMenuSymbol_IconColumnsDropDown_FlagsColumnItem.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars_MouseEnter;
            }
            else
            {
                ContextMenuSymbol_IconColumnsDropDown_FlagsColumnItem.ItemImage = null;
                ContextMenuSymbol_IconColumnsDropDown_FlagsColumnItem.ItemHoverImage = null;
            }

            if (marketWatchScreen.MarketWatchProperties.ShowNotesColumn)
            {
                ContextMenuSymbol_IconColumnsDropDown_NotesColumnItem.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
                ContextMenuSymbol_IconColumnsDropDown_NotesColumnItem.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars_MouseEnter;
            }
            else
            {
                ContextMenuSymbol_IconColumnsDropDown_NotesColumnItem.ItemImage = null;
                ContextMenuSymbol_IconColumnsDropDown_NotesColumnItem.ItemHoverImage = null;
            }

            if (marketWatchScreen.MarketWatchProperties.ShowAlertsColumn)
            {
                ContextMenuSymbol_IconColumnsDropDown_AlertsColumnItem.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
                ContextMenuSymbol_IconColumnsDropDown_AlertsColumnItem.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars_MouseEnter;
            }
            else
            {
                ContextMenuSymbol_IconColumnsDropDown_AlertsColumnItem.ItemImage = null;
                ContextMenuSymbol_IconColumnsDropDown_AlertsColumnItem.ItemHoverImage = null;
            }

            if (marketWatchScreen.MarketWatchProperties.ShowNewsColumn)
            {
                ContextMenuSymbol_IconColumnsDropDown_NewsColumnItem.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
                ContextMenuSymbol_IconColumnsDropDown_NewsColumnItem.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars_MouseEnter;
            }
            else
            {
                ContextMenuSymbol_IconColumnsDropDown_NewsColumnItem.ItemImage = null;
                ContextMenuSymbol_IconColumnsDropDown_NewsColumnItem.ItemHoverImage = null;
            }
        }

        /// <summary>
        /// Enables Remove Note only when the current row's company already has a note; Add Note is
        /// not touched.
        /// </summary>
        private void ContextMenuSymbol_Notes_DropDownOpening(object sender, EventArgs e)
        {
            // Uses the row at CurRowIndex, not the row under the mouse.
            string companyKey = marketWatchScreen.CustomIGrid1.Rows[marketWatchScreen.CustomIGrid1.CurRowIndex].Key;

            if (NotesService.Manager.IsCompanyHaveNote(companyKey))
            {
                ContextMenuSymbol_Notes_RemoveNote.Enabled = true;
            }
            else
            {
                ContextMenuSymbol_Notes_RemoveNote.Enabled = false;
            }
        }

        /// <summary>
        /// Rebuilds Apply Conditional Format for one column key: one entry per saved format, named
        /// after the format, tagged with its ID, and ticked when that format is the one assigned to
        /// this column. With no saved formats the submenu ends up empty and disabled. Example:
        /// saved keys A and B, with B assigned to the column, gives two entries with B ticked.
        /// </summary>
        private void LoadAvailableConditionalFormats(string colKey)
        {
            // Old entries are cleared first, so repeated openings do not pile up copies.
            ContextMenuSymbol_PricingColumnsDropDown_AddColumns_ConditionalFormatSubMenu.MenuItems.Clear();

            List<string> conditionalFormatKeys = ConditionalFormattingService.Instance.GetAllConditionalFormatKeys();

            // A null or empty key list disables the submenu and returns before any entry is built.
            if (conditionalFormatKeys == null || conditionalFormatKeys.Count < 1)
            {
                ContextMenuSymbol_PricingColumnsDropDown_AddColumns_ConditionalFormatSubMenu.Enabled = false;
                return;
            }

            // Looked up once per rebuild; a null or empty ID means no format is assigned, so no
            // entry is ticked.
            string conditionalFormatID = marketWatchScreen.ColumnsConditionalFormat.GetColumnConditionalFormattingID(colKey);

            ContextMenuSymbol_PricingColumnsDropDown_AddColumns_ConditionalFormatSubMenu.Enabled = true;
            List<FlatContextMenuSubItem> itemList = new List<FlatContextMenuSubItem>();

            // Each entry is styled by hand with the theme's colours and font, and gets no icon.
            foreach (string id in conditionalFormatKeys)
            {
                FlatContextMenuSubItem flatContextMenu = null;
                flatContextMenu = new FlatContextMenuSubItem();
                flatContextMenu.ItemText = ConditionalFormattingService.Instance.GetConditionalFormatFromID(id).Name;
                flatContextMenu.Tag = id;
                flatContextMenu.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                flatContextMenu.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
                flatContextMenu.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
                flatContextMenu.ItemImage = null;

                if (!string.IsNullOrEmpty(conditionalFormatID))
                {
                    if (conditionalFormatID == id)
                        flatContextMenu.Ticked = true;
                }

                flatContextMenu.ItemHoverImage = null;
                // All entries share one click handler, which reads the ID back from Tag.
                flatContextMenu.Click += ContextMenuSymbol_ApplyConditionalFormatItem_Click;

                itemList.Add(flatContextMenu);
            }

            // Entries are collected in a list and added in a single AddRange call.
            if (itemList.Count > 0)
                ContextMenuSymbol_PricingColumnsDropDown_AddColumns_ConditionalFormatSubMenu.MenuItems.AddRange(itemList.ToArray());
        }

        /// <summary>
        /// Loads the available Custom columns, that can be added to the MarketWatch.
        /// </summary>
        private void LoadAvailableCustomColumns()
        {
            // Only custom columns whose Id is not already a key in the grid's Cols are offered, so
            // this list cannot add a column twice. Example: four available with one already shown
            // gives three entries; all four shown gives none, and the last line disables the
            // header.
            ContextMenuSymbol_PricingColumnsDropDown_AddColumns_CustomColumnDropDownHeader.MenuItems.Clear();

            CustomColumnInfo[] availableColors = CustomColumnService.Instance.GetAllAvailableCustomColumns(CustomColumnsIncludedType.PricingColumns);

            // A null or empty service result disables the header and leaves it with no entries.
            if (availableColors == null || availableColors.Length < 1)
            {
                ContextMenuSymbol_PricingColumnsDropDown_AddColumns_CustomColumnDropDownHeader.Enabled = false;
                return;
            }

            List<FlatContextMenuSubItem> contextMenuSubItems = new List<FlatContextMenuSubItem>();

            foreach (CustomColumnInfo info in availableColors)
            {
                if (!marketWatchScreen.CustomIGrid1.Cols.KeyExists(info.Id))
                {
                    FlatContextMenuSubItem flatContextMenu = null;
                    flatContextMenu = new FlatContextMenuSubItem();
                    flatContextMenu.ItemText = info.Caption;
                    // The whole info object goes into Tag;
                    // ContextMenuSymbol_AddColumn_CustomColumn_Click casts it back to
                    // CustomColumnInfo.
                    flatContextMenu.Tag = info;
                    flatContextMenu.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                    flatContextMenu.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
                    flatContextMenu.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
                    flatContextMenu.ItemImage = null;
                    flatContextMenu.ItemHoverImage = null;
                    flatContextMenu.Click += ContextMenuSymbol_AddColumn_CustomColumn_Click;

                    contextMenuSubItems.Add(flatContextMenu);
                }
            }

            if (contextMenuSubItems.Count > 0)
                ContextMenuSymbol_PricingColumnsDropDown_AddColumns_CustomColumnDropDownHeader.MenuItems.AddRange(contextMenuSubItems.ToArray());

            // The header is enabled only if at least one entry was added, which also covers the
            // case where every available column is already in the grid.
            ContextMenuSymbol_PricingColumnsDropDown_AddColumns_CustomColumnDropDownHeader.Enabled = ContextMenuSymbol_PricingColumnsDropDown_AddColumns_CustomColumnDropDownHeader.MenuItems.Count() != 0;
        }

        /// <summary>
        /// Same pattern as the custom columns list, for free columns of the market watch kind:
        /// clear, fetch, skip ids already in the grid, add the rest with the info in Tag, and
        /// enable the header only when it has entries.
        /// </summary>
        private void LoadAvailableFreeColumns()
        {
            ContextMenuSymbol_PricingColumnsDropDown_AddColumns_FreeColumnDropDownHeader.MenuItems.Clear();

            List<FreeColumnInfo> freeColumnInfos = FreeColumnsService.Instance.GetAllFreeColumnsInfo(FreeColumnsIncludedType.MarketWatchColumns);

            if (freeColumnInfos == null || freeColumnInfos.Count < 1)
            {
                ContextMenuSymbol_PricingColumnsDropDown_AddColumns_FreeColumnDropDownHeader.Enabled = false;
                return;
            }

            List<FlatContextMenuSubItem> contextMenuSubItems = new List<FlatContextMenuSubItem>();

            foreach (FreeColumnInfo info in freeColumnInfos)
            {
                if (!marketWatchScreen.CustomIGrid1.Cols.KeyExists(info.Id))
                {
                    FlatContextMenuSubItem flatContextMenu = null;
                    flatContextMenu = new FlatContextMenuSubItem();
                    flatContextMenu.ItemText = info.Caption;
                    flatContextMenu.Tag = info;
                    flatContextMenu.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                    flatContextMenu.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
                    flatContextMenu.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
                    flatContextMenu.ItemImage = null;
                    flatContextMenu.ItemHoverImage = null;
                    flatContextMenu.Click += ContextMenuSymbol_AddColumn_FreeColumn_Click;

                    contextMenuSubItems.Add(flatContextMenu);
                }
            }

            if (contextMenuSubItems.Count > 0)
                ContextMenuSymbol_PricingColumnsDropDown_AddColumns_FreeColumnDropDownHeader.MenuItems.AddRange(contextMenuSubItems.ToArray());

            ContextMenuSymbol_PricingColumnsDropDown_AddColumns_FreeColumnDropDownHeader.Enabled = ContextMenuSymbol_PricingColumnsDropDown_AddColumns_FreeColumnDropDownHeader.MenuItems.Count() != 0;
        }

        /// <summary>
        /// Loads the available technical strategies to be added to the marketwatch.
        /// </summary>
        private void LoadAvailableTechnicalStrategies()
        {
            // Same filtering for technical strategies of the pricing-columns kind; each entry
            // carries its TechnicalStrategyInfo in Tag for
            // ContextMenuSymbol_AddColumn_TechnicalStrategy_Click.
            ContextMenuSymbol_PricingColumnsDropDown_AddColumns_TechnicalStrategyColumnDropDownHeader.MenuItems.Clear();

            List<TechnicalStrategyInfo> tsInfos = TechnicalStrategyService.Instance.GetAllTechnicalStrategies(TechnicalStrategyiesIncludedType.PricingColumns);

            if (tsInfos == null || tsInfos.Count < 1)
            {
                ContextMenuSymbol_PricingColumnsDropDown_AddColumns_TechnicalStrategyColumnDropDownHeader.Enabled = false;
                return;
            }

            List<FlatContextMenuSubItem> contextMenuSubItems = new List<FlatContextMenuSubItem>();

            foreach (TechnicalStrategyInfo info in tsInfos)
            {
                if (!marketWatchScreen.CustomIGrid1.Cols.KeyExists(info.Id))
                {
                    FlatContextMenuSubItem flatContextMenu = null;
                    flatContextMenu = new FlatContextMenuSubItem();
                    flatContextMenu.ItemText = info.Caption;
                    flatContextMenu.Tag = info;
                    flatContextMenu.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                    flatContextMenu.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
                    flatContextMenu.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
                    flatContextMenu.ItemImage = null;
                    flatContextMenu.ItemHoverImage = null;
                    flatContextMenu.Click += ContextMenuSymbol_AddColumn_TechnicalStrategy_Click;

                    contextMenuSubItems.Add(flatContextMenu);
                }
            }

            if (contextMenuSubItems.Count > 0)
                ContextMenuSymbol_PricingColumnsDropDown_AddColumns_TechnicalStrategyColumnDropDownHeader.MenuItems.AddRange(contextMenuSubItems.ToArray());

            ContextMenuSymbol_PricingColumnsDropDown_AddColumns_TechnicalStrategyColumnDropDownHeader.Enabled = ContextMenuSymbol_PricingColumnsDropDown_AddColumns_TechnicalStrategyColumnDropDownHeader.MenuItems.Count() != 0;
        }

        /// <summary>
        /// Financial columns of the market watch kind, filtered and tagged like the other lists. A
        /// null or empty service result, or a list whose columns are all already shown, leaves the
        /// header disabled.
        /// </summary>
        private void LoadAvailableFinancialColumns()
        {
            ContextMenuSymbol_PricingColumnsDropDown_AddColumns_FinancialColumnDropDownHeader.MenuItems.Clear();

            List<FinancialColumnInfo> financialColInfos = FinancialColumnService.Instance.GetAllFinancialColumns(FinancialColumnsIncludedType.MarketWatchColumns);

            if (financialColInfos == null || financialColInfos.Count < 1)
            {
                ContextMenuSymbol_PricingColumnsDropDown_AddColumns_FinancialColumnDropDownHeader.Enabled = false;
                return;
            }

            List<FlatContextMenuSubItem> contextMenuSubItems = new List<FlatContextMenuSubItem>();

            foreach (FinancialColumnInfo info in financialColInfos)
            {
                if (!marketWatchScreen.CustomIGrid1.Cols.KeyExists(info.Id))
                {
                    FlatContextMenuSubItem flatContextMenu = null;
                    flatContextMenu = new FlatContextMenuSubItem();
                    flatContextMenu.ItemText = info.Caption;
                    flatContextMenu.Tag = info;
                    flatContextMenu.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                    flatContextMenu.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
                    flatContextMenu.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
                    flatContextMenu.ItemImage = null;
                    flatContextMenu.ItemHoverImage = null;
                    flatContextMenu.Click += ContextMenuSymbol_AddColumn_FinancialColumn_Click;

                    contextMenuSubItems.Add(flatContextMenu);
                }
            }

            if (contextMenuSubItems.Count > 0)
                ContextMenuSymbol_PricingColumnsDropDown_AddColumns_FinancialColumnDropDownHeader.MenuItems.AddRange(contextMenuSubItems.ToArray());

            ContextMenuSymbol_PricingColumnsDropDown_AddColumns_FinancialColumnDropDownHeader.Enabled = ContextMenuSymbol_PricingColumnsDropDown_AddColumns_FinancialColumnDropDownHeader.MenuItems.Count() != 0;
        }
        #endregion

        #region Function

        /// <summary>
        /// Gets the company symbol.
        /// </summary>
        /// <returns></returns>
        public string GetCompanySymbol()
        {
            // Returns the key of the current row, or null in three cases: the grid has no rows,
            // the grid is in multi-selection mode, or the row key is null. Code that needs several
            // symbols uses GetSelectedSymbols instead.
            if (marketWatchScreen.CustomIGrid1.Rows.Count < 1)
                return null;

            if (GetGrid().IsGridInMultiSelectionMode() || marketWatchScreen.CustomIGrid1.Rows[marketWatchScreen.CustomIGrid1.CurRowIndex].Key == null)
                return null;

            return marketWatchScreen.CustomIGrid1.Rows[marketWatchScreen.CustomIGrid1.CurRowIndex].Key;
        }

        /// <summary>
        /// Gets the company autolink.
        /// </summary>
        /// <returns></returns>
        public TickerChartDocking.Docking.AutoLinkColor GetAutoLinkColor()
        {
            // Passes on the screen's AutoLink value unchanged.
            return marketWatchScreen.AutoLink;
        }

        /// <summary>
        /// Gets the company price.
        /// </summary>
        /// <returns></returns>
        public string GetCompanyPrice()
        {
            // Returns null on every call, so no price is given out through this interface from
            // this screen.
            return null;
        }

        /// <summary>
        /// Gets the watch list ID.
        /// </summary>
        /// <returns></returns>
        public string GetWatchListID()
        {
            // Reads the watchlist ID from the screen's properties when called.
            return marketWatchScreen.MarketWatchProperties.WatchlistID;
        }

        /// <summary>
        /// Gets the grid.
        /// </summary>
        /// <returns></returns>
        public CustomGrid GetGrid()
        {
            // The grid is the screen's CustomIGrid1; the other members reach it either through
            // this method or directly.
            return marketWatchScreen.CustomIGrid1;
        }

        /// <summary>
        /// Gets the selected symbols.
        /// </summary>
        /// <returns></returns>
        public List<string> GetSelectedSymbols()
        {
            // Outside multi-selection the list has exactly one entry, taken from GetCompanySymbol,
            // and that entry can be null. In multi-selection the list gets the row key of every
            // selected cell on a visible row, then the key of every selected visible row, skipping
            // null or empty keys. Keys are not de-duplicated: two selected cells on one row add
            // that row's key twice. A null grid gives an empty list.
            List<string> listSymbols = new List<string>();

            CustomGrid customGrid = marketWatchScreen.CustomIGrid1;

            if(customGrid == null)
                return listSymbols;

            // Single selection returns here, before the selection collections are read.
            if (!GetGrid().IsGridInMultiSelectionMode())
            {
                listSymbols.Add(GetCompanySymbol());
                return listSymbols;
            }

            // Rows that are not visible are skipped, so filtered-out symbols are left out even
            // when their cells remain selected.
            if (customGrid.SelectedCells != null)
            {
                foreach (EvteRio.Windows.iGridLib.Collections.iGCell cell in customGrid.SelectedCells)
                {
                    if (cell.Row.Visible)
                    {
                        string key = cell.RowKey;

                        if (!string.IsNullOrEmpty(key))
                        {
                            listSymbols.Add(key);
                        }
                    }
                }
            }

            // Whole-row selections are gathered separately and appended after the keys from cell
            // selections.
            if (customGrid.SelectedRows != null)
            {
                foreach (EvteRio.Windows.iGridLib.iGRow row in customGrid.SelectedRows)
                {
                    if (row.Visible)
                    {
                        string key = row.Key;

                        if (!string.IsNullOrEmpty(key))
                        {
                            listSymbols.Add(key);
                        }
                    }
                }
            }

            return listSymbols;
        }

        /// <summary>
        /// Selects the watchlist.
        /// </summary>
        /// <param name="watchlistID">The WatchList ID.</param>
        public void SelectWatchlist(string watchlistID)
        {
            // Switches the screen's watchlist to the given ID through MarketWatch_Watchlist.
            marketWatchScreen.MarketWatch_Watchlist.SetWatchList(watchlistID);
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Handles the Opening event of context menu symbol.
        /// </summary>
        private void ContextMenuSymbolOpening(object sender, CancelEventArgs e)
        {
            // Decides which menu a right-click shows. When the mouse Y is on a header row, the
            // column items move into ContextMenuColumn, that menu opens at the mouse location and
            // this one is cancelled. Otherwise this menu is cancelled on manual group rows and on
            // an empty grid. If it does show, entries are set for single or multi-selection, smart
            // order support is checked, watchlists are loaded and the column items move into
            // Columns Settings.
            if (marketWatchScreen.CustomIGrid1.Header.Rows.FromY(marketWatchScreen.CustomIGrid1.MouseLocation.Y) != null)
            {
                MoveItemsFromSymbolMenuToColumnsMenu();
                // The items must be moved before Show, or the column menu would open empty; its
                // own Opening handler then refreshes them and fills in the caption.
                ContextMenuColumn.Show(marketWatchScreen.CustomIGrid1, marketWatchScreen.CustomIGrid1.MouseLocation);
                // Cancelling keeps the symbol menu from also opening on top of the column menu.
                e.Cancel = true;
            }
            else
            {
                // A click below the last row gives a null row and still continues to the symbol
                // menu.
                iGRow row = marketWatchScreen.CustomIGrid1.Rows.FromY(marketWatchScreen.CustomIGrid1.MouseLocation.Y);
                if (row != null)
                {
                    // Manual group rows get no menu at all.
                    if (row.Type == iGRowType.ManualGroupRow)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                // An empty grid has no current row to act on, and CurRowIndex is read below, so
                // the menu is cancelled before that.
                if (marketWatchScreen.CustomIGrid1.Rows.Count == 0)
                {
                    e.Cancel = true;
                    return;
                }

                //Filter Log
                ContextMenuSymbol_ShowFilterLogItem.Checked = marketWatchScreen.MarketWatchProperties.ShowFilterLog;
                ContextMenuSymbol_ShowColumnsSummaryItem.Checked = marketWatchScreen.MarketWatchProperties.ShowColumnsSummary;

                // Multi-selection is read once and drives the visibility of all the single-row
                // entries below.
                bool isGridInMultiSelectionMode = GetGrid().IsGridInMultiSelectionMode();
                string companyKey = marketWatchScreen.CustomIGrid1.Rows[marketWatchScreen.CustomIGrid1.CurRowIndex].Key;
                // Columns Settings is shown only for a single row with a non-empty key.
                if (isGridInMultiSelectionMode || string.IsNullOrEmpty(companyKey))
                    ContextMenuSymbol_ColumnsSettingItem.Visible = false;
                else
                    ContextMenuSymbol_ColumnsSettingItem.Visible = true;

                bool isSmartOrderSupported;
                // Smart order is offered only for a single row, with a connected broker that
                // supports smart orders and lets the row's company be traded. Any failed check
                // leaves the flag false, and the entry and its separator share it.
                if (!isGridInMultiSelectionMode && BrokersController.IsConnectedWithBroker() && BrokersController.IsSmartOrderSupported())
                    isSmartOrderSupported = BrokersController.IsCompanyIsAllowedToTrade(companyKey);
                else
                    isSmartOrderSupported = false;

                ContextMenuSymbol_AddSmartOrderItem.Visible = isSmartOrderSupported;
                ContextMenuSymbol_SmartOrderItemSeparator.Visible = isSmartOrderSupported;
                // These entries act on one row, so they are hidden together while several rows are
                // selected; the entries added by the control's helpers are not changed here.
                ContextMenuSymbol_AddNormalAlertItem.Visible = !isGridInMultiSelectionMode;
                ContextMenuSymbol_NormalAlertItemSeparator.Visible = !isGridInMultiSelectionMode;
                ContextMenuSymbol_GridColorsItem.Visible = !isGridInMultiSelectionMode;
                ContextMenuSymbol_MarketWatch_InstantDetailedQuoteItem.Visible = !isGridInMultiSelectionMode;
                ContextMenuSymbol_PropertiesItem.Visible = !isGridInMultiSelectionMode;
                ContextMenuSymbol_Notes.Visible = !isGridInMultiSelectionMode;
                ContextMenuSymbol_Notes_Separator.Visible = !isGridInMultiSelectionMode;
                ContextMenuSymbol_ColumnsSummaryItem_Separator.Visible = !isGridInMultiSelectionMode;
                ContextMenuSymbol_IconColumnsDropDown.Visible = !isGridInMultiSelectionMode;

                // The control reloads its watchlist entries on every opening of the symbol menu.
                ContextMenuSymbol.LoadAvailableWatchlists();

                // Moving the column items in last keeps Columns Settings filled for this opening;
                // the move does nothing if they are already there.
                MoveItemsFromColumnsMenuToSymbolMenu();
            }
        }

        /// <summary>
        /// Moves the context menu items from column header context menu to symbol context menu
        /// </summary>
        private void MoveItemsFromColumnsMenuToSymbolMenu()
        {
            // Does nothing when the submenu already holds items, for example when the previous
            // right-click also opened the symbol menu. The two move methods each guard on a
            // non-empty target, so the item set is expected to sit in only one of the two menus at
            // a time.
            if (ContextMenuSymbol_ColumnsSettingItem.MenuItems.Count() > 0)
                return;

            // The items are copied into an array and then added in one AddRange call, so the loop
            // never enumerates a collection that the add is changing.
            ToolStripItem[] items = new ToolStripItem[ContextMenuColumn.MenuItems.Count];
            int counter = 0;
            foreach (ToolStripItem item in ContextMenuColumn.MenuItems)
            {
                items[counter++] = item;
            }

            ContextMenuSymbol_ColumnsSettingItem.MenuItems.AddRange(items);
        }

        /// <summary>
        /// Moves the context menu items from symbol context menu to columns context menu.
        /// </summary>
        private void MoveItemsFromSymbolMenuToColumnsMenu()
        {
            // Mirror of MoveItemsFromColumnsMenuToSymbolMenu. It is skipped when ContextMenuColumn
            // already holds items, as on a header click before the symbol menu has ever opened,
            // when the items have not yet left the column menu.
            if (ContextMenuColumn.MenuItems.Count > 0)
                return;

            // The submenu's items are read through getDropDownItems, sized by its Count, and added
            // in one call, as in the opposite move.
            ToolStripItem[] items = new ToolStripItem[ContextMenuSymbol_ColumnsSettingItem.MenuItems.Count()];
            int counter = 0;
            foreach (ToolStripItem item in ContextMenuSymbol_ColumnsSettingItem.MenuItems.getDropDownItems())
            {
                items[counter++] = item;
            }

            ContextMenuColumn.MenuItems.AddRange(items);
        }

        /// <summary>
        /// Handles the Opening event of context menu column.
        /// </summary>
        private void ContextMenuColumnOpening(object sender, CancelEventArgs e)
        {
            // Cancels when CurColIndex is at or past the column count, as on a grid with no
            // columns, because both ColumnsMenuOpening and the caption line index Cols with it.
            if (marketWatchScreen.CustomIGrid1.CurColIndex >= marketWatchScreen.CustomIGrid1.Cols.Count)
            {
                e.Cancel = true;
                return;
            }

            // The refresh hides the caption header, and the next line shows it again, so the
            // caption appears only in this standalone menu.
            ColumnsMenuOpening();

            ContextMenuColumn_RemoveColumnItemHeader.Visible = true;
            // The caption is the current column's Text, turned into a string.
            ContextMenuColumn_RemoveColumnItemHeader.Text = marketWatchScreen.CustomIGrid1.Cols[marketWatchScreen.CustomIGrid1.CurColIndex].Text.ToString();
        }

        /// <summary>
        /// Handles the Click event of  ContextmenuColumn_RemoveColumnItem.
        /// </summary>
        private void ContextMenuColumn_RemoveColumnItem_Click(object sender, EventArgs e)
        {
            // Removes the column at CurColIndex together with its conditional formatting. If the
            // removed column's Order equals the stored FreezeColumnIndex, the freeze setting is
            // reset to 4 and applied to the grid. For example, FreezeColumnIndex 6 and a removed
            // column with Order 6 leave a frozen count of 4, while removing a column with Order 3
            // keeps 6.
            ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_Column_Click_RemoveColumn, "", "");

            string colkey = marketWatchScreen.CustomIGrid1.Cols[marketWatchScreen.CustomIGrid1.CurColIndex].Key;
            // Order is read before the removal, because it is compared with FreezeColumnIndex
            // after the column is gone.
            int order = marketWatchScreen.CustomIGrid1.Cols[colkey].Order;

            if (colkey == null)
                return;

            // Formatting is deleted by key while the column still exists, so no assignment remains
            // for a key that leaves the grid.
            marketWatchScreen.ColumnsConditionalFormat.DeleteConditionalFormattingForColumn(colkey);
            marketWatchScreen.CustomIGrid1.Cols.RemoveAt(marketWatchScreen.CustomIGrid1.CurColIndex);

            // The stored property and the grid's FrozenArea are updated together, so they stay
            // equal.
            if (order == marketWatchScreen.MarketWatchProperties.FreezeColumnIndex)
            {
                marketWatchScreen.MarketWatchProperties.FreezeColumnIndex = 4;
                marketWatchScreen.CustomIGrid1.FrozenArea.ColCount = marketWatchScreen.MarketWatchProperties.FreezeColumnIndex;
            }
        }

        /// <summary>
        /// Handles the Click event of ContextMenuSymbol_AddNormalAlertItem.
        /// </summary>
        private void ContextMenuSymbol_AddNormalAlertItem_Click(object sender, EventArgs e)
        {
            // Adds a normal alert for the company on the current row. Authorization is checked for
            // the market abbreviation taken from the symbol, then the internet connection; either
            // failure shows a message and stops before anything is logged. The reference value is
            // the last trade price from the company's quote snapshot.
            string clickedCompanyKey = marketWatchScreen.CustomIGrid1.Rows[marketWatchScreen.CustomIGrid1.CurRowIndex].Key;
            string marketAbrv = StringSearchUtil.GetMarketAbrvFromSymbol(clickedCompanyKey);
            
            UnAuthorizedFeatureReason unAuthorizedFeatureReason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.NormalAlert, marketAbrv, out unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.NormalAlert, marketWatchScreen, unAuthorizedFeatureReason, marketAbrv);
                return;
            }

            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("", 0), "", TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MSG_NotConnectedToInternet, 130)), marketWatchScreen);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_SymbolMenu_AddNormalAlert_Click, "", "");

            ConcurrentDictionary<string, FieldInfo> companySnapshot = QuotesTopicService.Instance.GetCompanySnapshot(clickedCompanyKey);
            double referenceValue = 0;

            // Both checks are needed: a missing snapshot and a snapshot without a last trade price
            // both leave the reference value at 0.
            if (companySnapshot != null && companySnapshot.ContainsKey(QuoteMessage.LAST_TRADE_PRICE_FIELD))
                referenceValue = companySnapshot[QuoteMessage.LAST_TRADE_PRICE_FIELD].DoubleValue;

            // The alert service gets the screen along with the company key and the reference
            // price.
            AlertsService.Instance.AddNormalAlert(marketWatchScreen, clickedCompanyKey, referenceValue);
        }

        /// <summary>
        /// Handles the Click event of ContextMenuSymbol_AddSmartOrderItem.
        /// </summary>
        private void ContextMenuSymbol_AddSmartOrderItem_Click(object sender, EventArgs e)
        {
            // Adds a smart order with an alert for the current row. Authorization uses the
            // trader's authorized market abbreviation from BrokersController, not the row's
            // market. Then come the connection check, logging, the same reference price lookup as
            // for a normal alert, and a broker login check; only a logged-in user reaches
            // AddSmartOrderWithAlert.
            UnAuthorizedFeatureReason unAuthorizedFeatureReason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.BrokerSmartOrderAlert, BrokersController.TraderAuthorizedMarketAbrv, out unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.BrokerSmartOrderAlert, marketWatchScreen, unAuthorizedFeatureReason, BrokersController.TraderAuthorizedMarketAbrv);
                return;
            }

            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("", 0), "", TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MSG_NotConnectedToInternet, 130)), marketWatchScreen);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_SymbolMenu_AddNormalAlert_Click, "", "");

            string clickedCompanyKey = marketWatchScreen.CustomIGrid1.Rows[marketWatchScreen.CustomIGrid1.CurRowIndex].Key;
            ConcurrentDictionary<string, FieldInfo> companySnapshot = QuotesTopicService.Instance.GetCompanySnapshot(clickedCompanyKey);

            double referenceValue = 0;

            if(companySnapshot!=null && companySnapshot.ContainsKey(QuoteMessage.LAST_TRADE_PRICE_FIELD))
                referenceValue = companySnapshot[QuoteMessage.LAST_TRADE_PRICE_FIELD].DoubleValue;

            // The login check runs after the snapshot lookup, so a logged-out user gets the error
            // only once the price has been read.
            if(!BrokersController.IsLoggedIn())
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("", 0), "", TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MSG_ApplicationSetting_Trading_Broker_NotLoggedIn, 11)), marketWatchScreen);
                return;
            }

            BrokersController.AddSmartOrderWithAlert(marketWatchScreen, clickedCompanyKey, referenceValue);
        }
        
        /// <summary>
        /// Handles the Click event of ContextMenuSymbol_EditColumnsItem.
        /// </summary>
        private void ContextMenuSymbol_EditColumnsItem_Click(object sender, EventArgs e)
        {
            // A click on this item is logged as quick edit, and any other sender as Columns
            // Settings; both then open the same tab.
            if (sender == ContextMenuSymbol_EditColumnsItem)
                ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_QuickEditCoulmns_Click, "", "");
            else
                ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_SymbolMenu_ColumnsSettings_Click, "", "");

            marketWatchScreen.OpenMarketWatchPropertiesScreen(MarketWatchPropertiesDialog.MarketWatchEditColumnsTabTitle, null, 0, null);
        }

        /// <summary>
        /// Handles the Click event of ContextMenuSymbol_FlagsColumnItem_Click.
        /// </summary>
        private void ContextMenuSymbol_FlagsColumnItem_Click(object sender, EventArgs e)
        {
            // Toggles the accumulated losses flag behind the flags toggle, and sets the toggle's
            // image to the theme's checked image, or to none. VisibleColumns is then recomputed
            // from the grid after the flip, the grid is updated from it, and the screen is reset.
            ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_Column_Click_FlagsColumn, "", "");

            marketWatchScreen.MarketWatchProperties.ShowCompaniesWithAccumulatedLossesColumn = !marketWatchScreen.MarketWatchProperties.ShowCompaniesWithAccumulatedLossesColumn;

            if (marketWatchScreen.MarketWatchProperties.ShowCompaniesWithAccumulatedLossesColumn)
            {
                ContextMenuSymbol_IconColumnsDropDown_FlagsColumnItem.ItemImage = ObtaRia.Main.CurrentTheme.ContextMenuItem_Checked_Image;
                ContextMenuSymbol_IconColumnsDropDown_FlagsColumnItem.ItemHoverImage = ObtaRia.Main.CurrentTheme.ContextMenuItem_Checked_Image_MouseEnter;
            }
            else
            {
                ContextMenuSymbol_IconColumnsDropDown_FlagsColumnItem.ItemImage = null;
                ContextMenuSymbol_IconColumnsDropDown_FlagsColumnItem.ItemHoverImage = null;
            }

            // VisibleColumns is rebuilt from the grid's current state, so the stored properties
            // and the grid agree before Reset runs.
            marketWatchScreen.MarketWatchProperties.VisibleColumns = marketWatchScreen.MarketWatch_Grid.GetPropertiesVisibleColumns();
            marketWatchScreen.MarketWatch_Grid.UpdateVisibleColumns();
            marketWatchScreen.Reset();
        }

        /// <summary>
        /// Handles the Click event of ContextMenuSymbol_NotesColumnItem_Click.
        /// </summary>
        private void ContextMenuSymbol_NotesColumnItem_Click(object sender, EventArgs e)
        {
            // Same sequence as the flags toggle, for ShowNotesColumn: flip the flag, set the
            // image, recompute and apply the visible columns, then reset the screen.
            ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_Column_Click_NotesColumn, "", "");

            marketWatchScreen.MarketWatchProperties.ShowNotesColumn = !marketWatchScreen.MarketWatchProperties.ShowNotesColumn;

            if (marketWatchScreen.MarketWatchProperties.ShowNotesColumn)
            {
                ContextMenuSymbol_IconColumnsDropDown_NotesColumnItem.ItemImage = ObtaRia.Main.CurrentTheme.ContextMenuItem_Checked_Image;
                ContextMenuSymbol_IconColumnsDropDown_NotesColumnItem.ItemHoverImage = ObtaRia.Main.CurrentTheme.ContextMenuItem_Checked_Image_MouseEnter;
            }
            else
            {
                ContextMenuSymbol_IconColumnsDropDown_NotesColumnItem.ItemImage = null;
                ContextMenuSymbol_IconColumnsDropDown_NotesColumnItem.ItemHoverImage = null;
            }

            marketWatchScreen.MarketWatchProperties.VisibleColumns = marketWatchScreen.MarketWatch_Grid.GetPropertiesVisibleColumns();
            marketWatchScreen.MarketWatch_Grid.UpdateVisibleColumns();
            marketWatchScreen.Reset();
        }

        /// <summary>
        /// Handles the Click event of ContextMenuSymbol_AlertsColumnItem_Click.
        /// </summary>
        private void ContextMenuSymbol_AlertsColumnItem_Click(object sender, EventArgs e)
        {
            // Same sequence for ShowAlertsColumn: flip, set the image, recompute VisibleColumns,
            // update the grid, reset.
            ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_Column_Click_AlertsColumn, "", "");

            marketWatchScreen.MarketWatchProperties.ShowAlertsColumn = !marketWatchScreen.MarketWatchProperties.ShowAlertsColumn;

            if (marketWatchScreen.MarketWatchProperties.ShowAlertsColumn)
            {
                ContextMenuSymbol_IconColumnsDropDown_AlertsColumnItem.ItemImage = ObtaRia.Main.CurrentTheme.ContextMenuItem_Checked_Image;
                ContextMenuSymbol_IconColumnsDropDown_AlertsColumnItem.ItemHoverImage = ObtaRia.Main.CurrentTheme.ContextMenuItem_Checked_Image_MouseEnter;
            }
            else
            {
                ContextMenuSymbol_IconColumnsDropDown_AlertsColumnItem.ItemImage = null;
                ContextMenuSymbol_IconColumnsDropDown_AlertsColumnItem.ItemHoverImage = null;
            }

            marketWatchScreen.MarketWatchProperties.VisibleColumns = marketWatchScreen.MarketWatch_Grid.GetPropertiesVisibleColumns();
            marketWatchScreen.MarketWatch_Grid.UpdateVisibleColumns();
            marketWatchScreen.Reset();
        }

        /// <summary>
        /// Handles the Click event of ContextMenuSymbol_NewsColumnItem_Click.
        /// </summary>
        private void ContextMenuSymbol_NewsColumnItem_Click(object sender, EventArgs e)
        {
            // Same sequence for ShowNewsColumn: flip, set the image, recompute VisibleColumns,
            // update the grid, reset.
            ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_Column_Click_NewsColumn, "", "");

            marketWatchScreen.MarketWatchProperties.ShowNewsColumn = !marketWatchScreen.MarketWatchProperties.ShowNewsColumn;

            if (marketWatchScreen.MarketWatchProperties.ShowNewsColumn)
            {
                ContextMenuSymbol_IconColumnsDropDown_NewsColumnItem.ItemImage = ObtaRia.Main.CurrentTheme.ContextMenuItem_Checked_Image;
                ContextMenuSymbol_IconColumnsDropDown_NewsColumnItem.ItemHoverImage = ObtaRia.Main.CurrentTheme.ContextMenuItem_Checked_Image_MouseEnter;
            }
            else
            {
                ContextMenuSymbol_IconColumnsDropDown_NewsColumnItem.ItemImage = null;
                ContextMenuSymbol_IconColumnsDropDown_NewsColumnItem.ItemHoverImage = null;
            }

            marketWatchScreen.MarketWatchProperties.VisibleColumns = marketWatchScreen.MarketWatch_Grid.GetPropertiesVisibleColumns();
            marketWatchScreen.MarketWatch_Grid.UpdateVisibleColumns();
            marketWatchScreen.Reset();
        }

        private void ContextMenuSymbol_Add_Note_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_SymbolMenu_Notes_AddNote, "", "");

            // Uses the row at CurRowIndex; an empty key stops before the dialog opens.
            string companyKey = marketWatchScreen.CustomIGrid1.Rows[marketWatchScreen.CustomIGrid1.CurRowIndex].Key;

            if (companyKey == "")
                return;

            // The note dialog is created for the company key and shown modally, centred on the
            // screen.
            Form form = new AddEditNoteDialog(companyKey);
            form.StartPosition = FormStartPosition.CenterScreen;
            form.ShowDialog();
        }

        private void ContextMenuSymbol_Remove_Note_Click(object sender, EventArgs e)
        {
            // Asks a yes/no question first. Only an explicit No cancels; any other result goes on
            // to delete the note of the current row's company.
            ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_SymbolMenu_Notes_RemoveNote, "", "");

            string companyKey = marketWatchScreen.CustomIGrid1.Rows[marketWatchScreen.CustomIGrid1.CurRowIndex].Key;

            if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("", 0), "", TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.Notes_WarningMsg_DeleteNote, 11)), marketWatchScreen) == System.Windows.Forms.DialogResult.No)
                return;

            NotesService.Manager.DeleteNote(companyKey);
        }
        
        /// <summary>
        /// Handles the Click event of ContextMenuSymbol_GridColorsItem.
        /// </summary>
        private void ContextMenuSymbol_GridColorsItem_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_SymbolMenu_GridColors_Click, "", "");

            // Grid colours are opened through the shared application methods, not through this
            // screen.
            TcAppSharedMethods.OpenGridColorsPropertiesScreen();
        }

        /// <summary>
        /// Handles the Click event of ContextMenuSymbol_MarketWatch_InstantDetailedQuoteItem.
        /// </summary>
        private void ContextMenuSymbol_MarketWatch_InstantDetailedQuoteItem_Click(object sender, EventArgs e)
        {
            // Authorization is checked for the feature alone, with no market. On success the
            // action is logged and application settings open on the instant detailed quote tab; on
            // failure only the message is shown.
            UnAuthorizedFeatureReason unAuthorizedFeatureReason;

            //Show UnAllowed Message.
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.InstantDetailedQuote, out unAuthorizedFeatureReason))
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.InstantDetailedQuote, marketWatchScreen, unAuthorizedFeatureReason);
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_SymbolMenu_InstantDetailedQuote_Click, "", "");
                TcAppSharedMethods.OpenApplicationSettingsDialog(ApplicationSettingsTab.InstantDetailedSettings);
            }
        }

        /// <summary>
        /// Handles the Click event of ContextMenuSymbol_PropertiesItem.
        /// </summary>
        private void ContextMenuSymbol_PropertiesItem_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_SymbolMenu_Properties_Click, "", "");

            marketWatchScreen.OpenMarketWatchPropertiesScreen(null, null, 0, null);
        }

        /// <summary>
        /// This method gets the context menu (Column).
        /// </summary>
        /// <returns></returns>
        private iGCol GetContextMenuColumn()
        {
            // Finds the column under the grid's MouseLocation, testing header cells first and body
            // cells second. When both give a cell, the body cell's key wins, because it is
            // assigned last. Returns null when neither lookup finds a cell or when Cols has no
            // column with that key. Used wherever an action targets the clicked column rather than
            // CurColIndex.
            Point location = new Point(marketWatchScreen.CustomIGrid1.MouseLocation.X, marketWatchScreen.CustomIGrid1.MouseLocation.Y);
            string clickedColumnKey = null;

            // FromPoint is called twice for each lookup: once to test for a cell and once to read
            // its ColKey.
            if (marketWatchScreen.CustomIGrid1.Header.Cells.FromPoint(location.X, location.Y) != null)
                clickedColumnKey = marketWatchScreen.CustomIGrid1.Header.Cells.FromPoint(location.X, location.Y).ColKey;

            if (marketWatchScreen.CustomIGrid1.Cells.FromPoint(location.X, location.Y) != null)
                clickedColumnKey = marketWatchScreen.CustomIGrid1.Cells.FromPoint(location.X, location.Y).ColKey;

            if (clickedColumnKey == null)
                return null;

            // KeyExists is checked before indexing, so an unknown key returns null instead of
            // indexing Cols with it.
            if (marketWatchScreen.CustomIGrid1.Cols.KeyExists(clickedColumnKey))
                return marketWatchScreen.CustomIGrid1.Cols[clickedColumnKey];

            return null;
        }

        /// <summary>
        /// Handles the Click event of ContextMenuColumn_FreezeColumnItem.
        /// </summary>
        private void ContextMenuColumn_FreezeColumnItem_Click(object sender, EventArgs e)
        {
            // Freezes up to and including the column under the mouse: FreezeColumnIndex becomes
            // that column's Order plus one and is written to FrozenArea.ColCount. For example,
            // Order 2 gives a frozen count of 3. Nothing changes when no column is under the
            // mouse.
            ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_Column_Click_FreezeColumn, "", "");

            iGCol column = GetContextMenuColumn();

            if (column == null)
                return;

            marketWatchScreen.MarketWatchProperties.FreezeColumnIndex = column.Order + 1;
            marketWatchScreen.CustomIGrid1.FrozenArea.ColCount = marketWatchScreen.MarketWatchProperties.FreezeColumnIndex;
        }

        /// <summary>
        /// Handles the Click event of ContextMenuColumn_AddNewCustomColumnItem.
        /// </summary>
        private void ContextMenuColumn_AddNewCustomColumnItem_Click(object sender, EventArgs e)
        {
            // Creates a new custom column through CustomColumnDialog and adds it to the grid.
            // Authorization comes first, then logging and the connection check. The column is
            // added only when the dialog returns Yes and carries a ColumnInfo. It is then moved
            // next to the column under the mouse; if there is none, it keeps the position
            // AddGenericColumn gave it and the grid is not invalidated here.
            UnAuthorizedFeatureReason unAuthorizedFeatureReason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.NewCustomColumn, out unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.NewCustomColumn, marketWatchScreen, unAuthorizedFeatureReason);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_StatusColumn_Click_AddCustomColumn, "", "");

            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("", 0), "", TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MSG_CustomColumn_NotConnectedToInternet_Add, 6)), marketWatchScreen);
                return;
            }

            CustomColumnDialog dlg = new CustomColumnDialog();
            dlg.AddNewColumn = true;
            dlg.ShowDialog(marketWatchScreen);

            if (dlg.DialogResult != System.Windows.Forms.DialogResult.Yes || dlg.ColumnInfo == null)
                return;

            // The column is added before the caller column is looked up, so it is already counted
            // in Cols.Count when SetColumnOrderAfterCallerColumn runs.
            marketWatchScreen.MarketWatch_Grid.AddGenericColumn(dlg.ColumnInfo);

            iGCol callerGCol = GetContextMenuColumn();
            if (callerGCol == null)
                return;

            SetColumnOrderAfterCallerColumn(dlg.ColumnInfo.Id, callerGCol.Order);

            marketWatchScreen.CustomIGrid1.Invalidate();
        }

        /// <summary>
        /// Checks authorization under the CustomColumn feature and the connection, logs, then opens
        /// TechnicalStrategyDialog in add mode. This handler adds nothing to the grid and does not
        /// read the dialog's result.
        /// </summary>
        private void ContextMenuColumn_AddNewTechnicalStrategyItem_Click(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason unAuthorizedFeatureReason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.CustomColumn, out unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.CustomColumn, marketWatchScreen, unAuthorizedFeatureReason);
                return;
            }

            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("", 0), "", TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MSG_TechnicalStrategy_NotConnectedToInternet_Add, 6)), marketWatchScreen);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_Column_Click_AddNewTechnicaltrategy, "", "");

            TechnicalStrategyDialog dlg = new TechnicalStrategyDialog();
            dlg.AddNewColumn = true;
            dlg.ShowDialog(marketWatchScreen);
        }

        /// <summary>
        /// Same steps for financial columns: authorization under Financials, the connection check,
        /// logging, then the dialog in add mode; its result is not used here.
        /// </summary>
        private void ContextMenuColumn_AddNewFinancialColumnItem_Click(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason unAuthorizedFeatureReason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Financials, out unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Financials, marketWatchScreen, unAuthorizedFeatureReason);
                return;
            }

            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("", 0), "", TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MSG_FinancialColumn_NotConnectedToInternet_Add, 6)), marketWatchScreen);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_Column_Click_AddNewFinancialColumn, "", "");

            FinancialColumnDialog dlg = new FinancialColumnDialog();
            dlg.AddNewColumn = true;
            dlg.ShowDialog(marketWatchScreen);
        }

        /// <summary>
        /// Free column version of the add-new flow; it sets IsNewColumnsAdded on the dialog instead
        /// of AddNewColumn and ignores the result.
        /// </summary>
        private void ContextMenuColumn_AddNewFreeColumnItem_Click(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason unAuthorizedFeatureReason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.FreeColumns, out unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.FreeColumns, marketWatchScreen, unAuthorizedFeatureReason);
                return;
            }

            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("", 0), "", TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MSG_FreeColumns_NotConnectedToInternet_Add, 6)), marketWatchScreen);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_Column_Click_AddNewFreeColumn, "", "");

            FreeColumnDialog dlg = new FreeColumnDialog();
            dlg.IsNewColumnsAdded = true;
            dlg.ShowDialog(marketWatchScreen);
        }

        /// <summary>
        /// Handles the Click event of ContextMenuColumn_ColumnsAutoSize.
        /// </summary>
        private void ContextMenuColumn_ColumnsAutoReSize_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_Column_Click_ColumnsAutoSize, "", "");

            // AutoWidth is applied to the whole column collection, not just the clicked column.
            marketWatchScreen.CustomIGrid1.Cols.AutoWidth();
        }

        /// <summary>
        /// Handles the Click event of ContextMenuColumn_EditCustomColumnItem.
        /// </summary>
        private void ContextMenuColumn_EditCustomColumnItem_Click(object sender, EventArgs e)
        {
            // After the authorization and connection checks, opens CustomColumnDialog for the
            // column at CurColIndex; only the column ID is passed to the dialog.
            UnAuthorizedFeatureReason unAuthorizedFeatureReason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.NewCustomColumn, out unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.NewCustomColumn, marketWatchScreen, unAuthorizedFeatureReason);
                return;
            }

            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("", 0), "", TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MSG_CustomColumn_NotConnectedToInternet_Edit, 6)), marketWatchScreen);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_Column_Click_EditCoulmns, "", "");

            string colKey = marketWatchScreen.CustomIGrid1.Cols[marketWatchScreen.CustomIGrid1.CurColIndex].Key;

            CustomColumnDialog dlg = new CustomColumnDialog();
            dlg.CustomColumnID = colKey;
            dlg.ShowDialog(marketWatchScreen);
        }

        /// <summary>
        /// Handles the Click event of ContextMenuColumn_EditFreeColumnItem.
        /// </summary>
        private void ContextMenuColumn_EditFreeColumnItem_Click(object sender, EventArgs e)
        {
            // Free column edit: same checks under FreeColumns, then the dialog gets the current
            // column key as SelectedFreeColumnID.
            UnAuthorizedFeatureReason unAuthorizedFeatureReason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.FreeColumns, out unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.FreeColumns, marketWatchScreen, unAuthorizedFeatureReason);
                return;
            }

            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("", 0), "", TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MSG_FreeColumns_NotConnectedToInternet_Edit, 6)), marketWatchScreen);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_Column_Click_EditFreeColumn, "", "");

            string colKey = marketWatchScreen.CustomIGrid1.Cols[marketWatchScreen.CustomIGrid1.CurColIndex].Key;

            FreeColumnDialog dlg = new FreeColumnDialog();
            dlg.SelectedFreeColumnID = colKey;
            dlg.ShowDialog(marketWatchScreen);
        }

        /// <summary>
        /// Handles the Click event of ContextMenuColumn_EditFinancialColumnItem.
        /// </summary>
        private void ContextMenuColumn_EditFinancialColumnItem_Click(object sender, EventArgs e)
        {
            // Financial column edit: same checks under Financials, then the dialog gets the
            // current column key as SelectedID.
            UnAuthorizedFeatureReason unAuthorizedFeatureReason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Financials, out unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Financials, marketWatchScreen, unAuthorizedFeatureReason);
                return;
            }

            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("", 0), "", TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MSG_FinancialColumn_NotConnectedToInternet_Edit, 6)), marketWatchScreen);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_Column_Click_EditFinancialColumn, "", "");

            string colKey = marketWatchScreen.CustomIGrid1.Cols[marketWatchScreen.CustomIGrid1.CurColIndex].Key;

            FinancialColumnDialog dlg = new FinancialColumnDialog();
            dlg.SelectedID = colKey;
            dlg.ShowDialog(marketWatchScreen);
        }

        /// <summary>
        /// Handles the Click event of ContextMenuColumn_EditTechnicalStrategyItem.
        /// </summary>
        private void ContextMenuColumn_EditTechnicalStrategyItem_Click(object sender, EventArgs e)
        {
            // Technical strategy edit: authorization uses the CustomColumn feature, then the
            // connection check, and the dialog gets the current column key as SelectedID.
            UnAuthorizedFeatureReason unAuthorizedFeatureReason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.CustomColumn, out unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.CustomColumn, marketWatchScreen, unAuthorizedFeatureReason);
                return;
            }

            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("", 0), "", TcTextTranslation.ArabizingFormText(TickerChartLive.Text_Constants.MSG_TechnicalStrategy_NotConnectedToInternet_Edit, 6)), marketWatchScreen);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_Column_Click_EditTechnicalStrategy, "", "");

            string colKey = marketWatchScreen.CustomIGrid1.Cols[marketWatchScreen.CustomIGrid1.CurColIndex].Key;
            TechnicalStrategyDialog dlg = new TechnicalStrategyDialog();
            dlg.SelectedID = colKey;
            dlg.ShowDialog(marketWatchScreen);
        }

        /// <summary>
        /// Handles the Click event of ContextMenuSymbol_ApplyConditionalFormatItem.
        /// </summary>
        private void ContextMenuSymbol_ApplyConditionalFormatItem_Click(object sender, EventArgs e)
        {
            // Toggles one conditional format on the column at CurColIndex. Any existing assignment
            // for the column is deleted first, and the clicked format is added only if it is now
            // ticked, so this path leaves a column with at most one format. Example: with B
            // assigned, clicking A ticks A, removes B and assigns A; clicking A again unticks it
            // and leaves none. Other entries' ticks are corrected when the list is rebuilt on the
            // next opening.
            UnAuthorizedFeatureReason unAuthorizedFeatureReason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.ConditionalFormat, out unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.ConditionalFormat, marketWatchScreen, unAuthorizedFeatureReason);
                return;
            }

            // The log message is chosen from the tick state before the toggle that follows.
            if ((sender as FlatContextMenuSubItem).Ticked)
                ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_Column_Click_RemoveConditionalFormatAssign, "", "");
            else
                ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_Column_Click_AddConditionalFormatAssign, "", "");

            (sender as FlatContextMenuSubItem).Ticked = !(sender as FlatContextMenuSubItem).Ticked;

            string colKey = marketWatchScreen.CustomIGrid1.Cols[marketWatchScreen.CustomIGrid1.CurColIndex].Key;
            marketWatchScreen.ColumnsConditionalFormat.DeleteConditionalFormattingForColumn(colKey);
            // The format ID comes back from Tag, where LoadAvailableConditionalFormats stored it.
            string id = ConversionUtils.ToString((sender as FlatContextMenuSubItem).Tag);

            if ((sender as FlatContextMenuSubItem).Ticked)
                marketWatchScreen.ColumnsConditionalFormat.AddConditionalFormatting(colKey, id);

            // Invalidate repaints the grid so the formatting change shows at once.
            marketWatchScreen.CustomIGrid1.Invalidate();
        }

        /// <summary>
        /// Adds a saved technical strategy column chosen from the Add Columns list. After
        /// authorization and logging, the info is read from the entry's Tag, and a missing info
        /// stops here. The column is added, then moved after the column under the mouse; with no
        /// such column it keeps its added position and no repaint is requested here.
        /// </summary>
        private void ContextMenuSymbol_AddColumn_TechnicalStrategy_Click(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason unAuthorizedFeatureReason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.CustomColumn, out unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.CustomColumn, marketWatchScreen, unAuthorizedFeatureReason);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_SymbolMenu_ColumnsSettings_AddTechnicalStrategy, "", "");

            TechnicalStrategyInfo info = (sender as FlatContextMenuSubItem).Tag as TechnicalStrategyInfo;

            if (info == null)
                return;

            marketWatchScreen.MarketWatch_Grid.AddGenericColumn(info);

            iGCol callerGCol = GetContextMenuColumn();
            if (callerGCol == null)
                return;

            SetColumnOrderAfterCallerColumn(info.Id, callerGCol.Order);

            marketWatchScreen.CustomIGrid1.Invalidate();
        }

        /// <summary>
        /// Same flow for a financial column taken from Tag: authorize, log, add, then position it
        /// after the column under the mouse if there is one.
        /// </summary>
        private void ContextMenuSymbol_AddColumn_FinancialColumn_Click(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason unAuthorizedFeatureReason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Financials, out unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Financials, marketWatchScreen, unAuthorizedFeatureReason);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_SymbolMenu_ColumnsSettings_AddFinancialColumn, "", "");

            FinancialColumnInfo info = (sender as FlatContextMenuSubItem).Tag as FinancialColumnInfo;

            if (info == null)
                return;

            marketWatchScreen.MarketWatch_Grid.AddGenericColumn(info);

            iGCol callerGCol = GetContextMenuColumn();
            if (callerGCol == null)
                return;

            SetColumnOrderAfterCallerColumn(info.Id, callerGCol.Order);

            marketWatchScreen.CustomIGrid1.Invalidate();
        }

        /// <summary>
        /// Custom column version. Unlike the other add handlers, it looks up the column under the
        /// mouse before adding, so nothing is added when there is none.
        /// </summary>
        private void ContextMenuSymbol_AddColumn_CustomColumn_Click(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason unAuthorizedFeatureReason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.NewCustomColumn, out unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.NewCustomColumn, marketWatchScreen, unAuthorizedFeatureReason);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_SymbolMenu_ColumnsSettings_AddCustomColumn, "", "");

            iGCol callerGCol = GetContextMenuColumn();
            if (callerGCol == null)
                return;

            CustomColumnInfo info = (sender as FlatContextMenuSubItem).Tag as CustomColumnInfo;
            marketWatchScreen.MarketWatch_Grid.AddGenericColumn(info);

            string id = info.Id;

            SetColumnOrderAfterCallerColumn(id, callerGCol.Order);

            marketWatchScreen.CustomIGrid1.Invalidate();
        }

        /// <summary>
        /// Free column version, in the same order as the technical strategy handler: add first,
        /// then position the column if one lies under the mouse.
        /// </summary>
        private void ContextMenuSymbol_AddColumn_FreeColumn_Click(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason unAuthorizedFeatureReason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.FreeColumns, out unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.FreeColumns, marketWatchScreen, unAuthorizedFeatureReason);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_SymbolMenu_ColumnsSettings_AddFreeColumn, "", "");

            FreeColumnInfo info = (sender as FlatContextMenuSubItem).Tag as FreeColumnInfo;

            if (info == null)
                return;

            marketWatchScreen.MarketWatch_Grid.AddGenericColumn(info);

            iGCol callerGCol = GetContextMenuColumn();
            if (callerGCol == null)
                return;

            SetColumnOrderAfterCallerColumn(info.Id, callerGCol.Order);

            marketWatchScreen.CustomIGrid1.Invalidate();
        }

        /// <summary>
        /// Handles the Click event of ContextMenuColumn_AddNewConditionalFormatItem.
        /// </summary>
        private void ContextMenuColumn_AddNewConditionalFormatItem_Click(object sender, EventArgs e)
        {
            // Creates a new conditional format through the dialog. When the dialog returns Yes,
            // the new format becomes the only one for the column at CurColIndex: the old
            // assignment is deleted and dlg.ID is added. The key is read before the dialog opens,
            // so the assignment goes to the column that was current when the item was clicked.
            UnAuthorizedFeatureReason unAuthorizedFeatureReason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.ConditionalFormat, out unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.ConditionalFormat, marketWatchScreen, unAuthorizedFeatureReason);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_StatusColumn_Click_AddConditinalFormat, "", "");

            string colKey = marketWatchScreen.CustomIGrid1.Cols[marketWatchScreen.CustomIGrid1.CurColIndex].Key;

            ConditionalFormattingDialog dlg = new ConditionalFormattingDialog();
            dlg.AddNewConditionalFormat = true;
            dlg.ShowDialog(marketWatchScreen);

            if (dlg.DialogResult == System.Windows.Forms.DialogResult.Yes)
            {
                marketWatchScreen.ColumnsConditionalFormat.DeleteConditionalFormattingForColumn(colKey);
                marketWatchScreen.ColumnsConditionalFormat.AddConditionalFormatting(colKey, dlg.ID);
                marketWatchScreen.CustomIGrid1.Invalidate();
            }
        }

        /// <summary>
        /// Handles the Click event of ContextMenuColumn_EditColumnColorItem.
        /// </summary>
        private void ContextMenuColumn_EditColumnColorItem_Click(object sender, EventArgs e)
        {
            // Opens the properties dialog on the column colours tab with the key of the column
            // under the mouse; if there is none, nothing opens.
            ServerLogger.Instance.LogAction(ServerLogMessageType.CornerContextMenu_Column_Click_ColumnsColor, "", "");

            iGCol column = GetContextMenuColumn();
            if (column == null)
                return;

            marketWatchScreen.OpenMarketWatchPropertiesScreen(MarketWatchPropertiesDialog.MarketWatchColumnsColorTabTitle, column.Key, 0, null);
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Moves the newly added column id to a display position based on the caller column's
        /// Order. Callers at order 0 or 1 place it after the fixed columns: the target is the
        /// number of the five fixed keys present. Otherwise it goes right after the caller, or onto
        /// the caller's own order when callerOrder + 1 would be past the end. Cols.Count already
        /// includes the new column. Examples: callerOrder 1 with Arrow_Test and CompanyLongName
        /// present gives 2; callerOrder 5 of 10 columns gives 6; callerOrder 9 of 10 gives 9.
        /// </summary>
        private void SetColumnOrderAfterCallerColumn(string id, int callerOrder)
        {
            if (callerOrder < 2)
            {
                int order = 0;
                if (marketWatchScreen.CustomIGrid1.Cols.KeyExists("Arrow_Test"))
                    ++order;
                if (marketWatchScreen.CustomIGrid1.Cols.KeyExists("CompanyAlert"))
                    ++order;
                if (marketWatchScreen.CustomIGrid1.Cols.KeyExists("CompanyNote"))
                    ++order;
                if (marketWatchScreen.CustomIGrid1.Cols.KeyExists("ArabicCompanyLongName"))
                    ++order;
                if (marketWatchScreen.CustomIGrid1.Cols.KeyExists("CompanyLongName"))
                    ++order;

                // When none of the fixed columns is present, the rule falls back to just after the
                // caller; for example, callerOrder 0 gives 1.
                if (order == 0)
                    order = callerOrder + 1;

                // Move is given the computed order for the column found by its key, which must
                // already exist in Cols.
                marketWatchScreen.CustomIGrid1.Cols[id].Move(order);
            }
            else if (callerOrder + 1 >= marketWatchScreen.CustomIGrid1.Cols.Count)
                marketWatchScreen.CustomIGrid1.Cols[id].Move(callerOrder);
            else
                marketWatchScreen.CustomIGrid1.Cols[id].Move(callerOrder + 1);
        }
        #endregion
    }
}
