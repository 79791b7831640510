/*
 * Builds the Tools drop-down of the flat main menu: one top-level item and eleven sub-items, each
 * given a translated caption, theme colours, a font, normal and hover images and a click handler.
 * BuildToolsMenu creates and styles every item into the protected fields, but it attaches none of
 * the sub-items to the top-level item. As its last step it calls the abstract
 * AddNeeded_ToolsMenuItems, so each derived menu chooses which prepared items appear. That hook
 * reads the fields, so it depends on running after every assignment above it.
 */
using System;
using System.Windows.Forms;
using Common;
using FenvoVo.Menu;
using FenvoVo.Menu.FlatMenu;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.ApplicationsSharedMethods;
using ObtaRia;

namespace TickerChartLive.Views.Controls.MainMenu
{
    public abstract partial class MainMenuAllItemsControl : FenvoVo.Menu.FlatMenu.FlatMenu
    { 
       

        #region Tools Menu Items
        /// <summary>
        /// Top-level Tools entry. Its DropDownOpening event runs MBI_ToolsMenu_BeforeShow each time
        /// the drop-down is about to open.
        /// </summary>
        protected FlatMenuItem _MainMenuToolsItem;
        /// <summary>
        /// These sub-item fields are protected so that the AddNeeded_ToolsMenuItems override can
        /// reach them after BuildToolsMenu has filled them in.
        /// </summary>
        protected FlatMenuSubItem _MainMenuToolsItem_BackTestingStrategyAlerts;
        protected FlatMenuSubItem _MainMenuToolsItem_Alerts;
        protected FlatMenuSubItem _MainMenuToolsItem_CustomColumn;
        protected FlatMenuSubItem _MainMenuToolsItem_TechnicalStrategy;
        protected FlatMenuSubItem _MainMenuToolsItem_FinancialColumn;
		protected FlatMenuSubItem _MainMenuToolsItem_FreeColumn;

        /// <summary>
        /// Holds the strategy-definition entry. It is built near the end of BuildToolsMenu, after
        /// the free column item and before conditional formatting.
        /// </summary>
        protected FlatMenuSubItem _MainMenuToolsItem_AddEdit_StrategyBackTestingStrategies;
        protected FlatMenuSubItem _MainMenuToolsItem_ConditionalFormatting;
        protected FlatMenuSubItem _MainMenuToolsItem_Watchlist;
        protected FlatMenuSubItem _MainMenuToolsItem_StrategyWatchlist;
        protected FlatMenuSubItem _MainMenuToolsItem_MarketWatchFilter;

        #endregion

        /// <summary>
        /// Runs as the final statement of BuildToolsMenu, when every field above already holds a
        /// configured item. This builder adds no sub-item itself, so whatever the override adds
        /// decides what the Tools drop-down contains.
        /// </summary>
        protected abstract void AddNeeded_ToolsMenuItems();

        /// <summary>
        /// Each item is created with new, styled and wired to its handler in place. Running this
        /// again would replace the field values with new objects that carry fresh subscriptions.
        /// </summary>
        private void BuildToolsMenu()
        {
            this._MainMenuToolsItem = new FlatMenuItem();
            // Each caption passes through TcTextTranslation.ArabizingFormText along with its
            // FormNameType cast to int. Every item below repeats this pattern with its own enum
            // value.
            this._MainMenuToolsItem.ItemText = TcTextTranslation.ArabizingFormText("ابزار", (int) FormNameType.Tools);
            // The top-level item uses the MainMenu_FlatMenuItem colours and Header2Font. The
            // sub-items use the MainMenu_FlatMenuSubItem colours and NormalFont, which sets the
            // two levels apart. All theme values are read from ObtaRia.Main.CurrentTheme at the
            // moment this method runs.
            this._MainMenuToolsItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_ForeColor;
            this._MainMenuToolsItem.HoverTextColor =ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_ForeColor_MouseEnter;
            this._MainMenuToolsItem.TextFont = ObtaRia.Main.CurrentTheme.Header2Font;
            this._MainMenuToolsItem.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Tools;
            this._MainMenuToolsItem.ItemHoverImage =ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Tools_MouseEnter;
            // Padding.Empty is zero on all four sides, so the top-level item sits with no outer
            // spacing.
            this._MainMenuToolsItem.Margin = Padding.Empty;
            // The handler is subscribed before any sub-item exists. It fires when the drop-down
            // opens, long after this method has returned.
            this._MainMenuToolsItem.DropDownOpening += new EventHandler(this.MBI_ToolsMenu_BeforeShow);

            //WatchList
            this._MainMenuToolsItem_Watchlist = new FlatMenuSubItem();
            // FeatureType is set on eight of the eleven sub-items. The strategy watchlist,
            // strategy alerts and strategy-definition items get none in this method.
            this._MainMenuToolsItem_Watchlist.FeatureType = FeatureType.CreateWatchlist;
            this._MainMenuToolsItem_Watchlist.ItemText = TcTextTranslation.ArabizingFormText("ایجاد فهرست دید و اسکن", (int) FormNameType.WatchList);
            this._MainMenuToolsItem_Watchlist.TextColor =ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this._MainMenuToolsItem_Watchlist.HoverTextColor =ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            this._MainMenuToolsItem_Watchlist.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this._MainMenuToolsItem_Watchlist.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_Watchlist;
            this._MainMenuToolsItem_Watchlist.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_Watchlist_MouseEnter;
            // This is the only handler taken from the shared TcAppSharedMethods class. Every other
            // sub-item is wired to a member method through this.
            this._MainMenuToolsItem_Watchlist.Click += TcAppSharedMethods.MBI_WatchlistDialog_Activate;

            // WatchList Strategy
            this._MainMenuToolsItem_StrategyWatchlist = new FlatMenuSubItem();
            // No FeatureType is assigned here, unlike the plain watchlist item above it.
            this._MainMenuToolsItem_StrategyWatchlist.ItemText = TcTextTranslation.ArabizingFormText("ایجاد فهرست دید و اسکن استراتژی", (int) FormNameType.StrategyWatchList);
            this._MainMenuToolsItem_StrategyWatchlist.TextColor =ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this._MainMenuToolsItem_StrategyWatchlist.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            this._MainMenuToolsItem_StrategyWatchlist.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this._MainMenuToolsItem_StrategyWatchlist.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_StrategiesWatchlist;
            this._MainMenuToolsItem_StrategyWatchlist.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_StrategiesWatchlist_MouseEnter;
            this._MainMenuToolsItem_StrategyWatchlist.Click +=this.MBI_StrategiesWatchlist_Activate;

            //Alerts
            this._MainMenuToolsItem_BackTestingStrategyAlerts = new FlatMenuSubItem();
            // This caption shares FormNameType.Alerts with the next item, so the two differ only
            // in their source text.
            this._MainMenuToolsItem_BackTestingStrategyAlerts.ItemText = TcTextTranslation.ArabizingFormText("هشدارهای تصمیم گیری", (int) FormNameType.Alerts);
            this._MainMenuToolsItem_BackTestingStrategyAlerts.TextColor =ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this._MainMenuToolsItem_BackTestingStrategyAlerts.HoverTextColor =ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            this._MainMenuToolsItem_BackTestingStrategyAlerts.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this._MainMenuToolsItem_BackTestingStrategyAlerts.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Tools_MarketAlerts;
            this._MainMenuToolsItem_BackTestingStrategyAlerts.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Tools_MarketAlerts_MouseEnter;
            // Wires this item to the back-testing strategy alerts handler, which is separate from
            // the market alerts handler used by the next item.
            this._MainMenuToolsItem_BackTestingStrategyAlerts.Click +=this.MBI_BackTestingStrategy_AlertsCenter_Activate;

            //Alerts
            this._MainMenuToolsItem_Alerts = new FlatMenuSubItem();
            // This item carries FeatureType.Alert, while the strategy alerts item above it carries
            // no FeatureType at all.
            this._MainMenuToolsItem_Alerts.FeatureType = FeatureType.Alert;
            this._MainMenuToolsItem_Alerts.ItemText = TcTextTranslation.ArabizingFormText("هشدارهای بازار سهام", (int) FormNameType.Alerts);
            this._MainMenuToolsItem_Alerts.TextColor =ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this._MainMenuToolsItem_Alerts.HoverTextColor =ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            this._MainMenuToolsItem_Alerts.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            // The same AlertCenter_24 image is used for both the normal and the hover image, so
            // hovering changes only the text colour.
            this._MainMenuToolsItem_Alerts.ItemImage = ObtaRia.Main.CurrentTheme.AlertCenter_24;
            this._MainMenuToolsItem_Alerts.ItemHoverImage = ObtaRia.Main.CurrentTheme.AlertCenter_24;
            this._MainMenuToolsItem_Alerts.Click +=this.MBI_AlertsCenter_Activate;

            //CustomC olumn
            this._MainMenuToolsItem_CustomColumn = new FlatMenuSubItem();
            // FeatureType.CreateSpecial_Column is paired with the SpecialColumn form name and the
            // MBI_SpecialColumn_Activate handler, although the field is called CustomColumn.
            this._MainMenuToolsItem_CustomColumn.FeatureType = FeatureType.CreateSpecial_Column;
            this._MainMenuToolsItem_CustomColumn.ItemText = TcTextTranslation.ArabizingFormText("تعریف و ایجاد ستون شخصی", (int) FormNameType.SpecialColumn);
            this._MainMenuToolsItem_CustomColumn.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this._MainMenuToolsItem_CustomColumn.HoverTextColor =ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            this._MainMenuToolsItem_CustomColumn.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this._MainMenuToolsItem_CustomColumn.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Tools_CustomColumn;
            this._MainMenuToolsItem_CustomColumn.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Tools_CustomColumn_MouseEnter;
            this._MainMenuToolsItem_CustomColumn.Click +=this.MBI_SpecialColumn_Activate;

            //فنی
            this._MainMenuToolsItem_TechnicalStrategy = new FlatMenuSubItem();
            this._MainMenuToolsItem_TechnicalStrategy.FeatureType = FeatureType.Technical_Strategy;
            // The technical, fundamental and free column captions each extend the custom column
            // caption with a further qualifier and each use a distinct FormNameType.
            this._MainMenuToolsItem_TechnicalStrategy.ItemText = TcTextTranslation.ArabizingFormText("تعریف و ایجاد ستون شخصی تحلیل تکنیکال", (int) FormNameType.TechnicalStrategy);
            this._MainMenuToolsItem_TechnicalStrategy.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this._MainMenuToolsItem_TechnicalStrategy.HoverTextColor =ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            this._MainMenuToolsItem_TechnicalStrategy.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this._MainMenuToolsItem_TechnicalStrategy.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Tools_TechnicalColumn;
            this._MainMenuToolsItem_TechnicalStrategy.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Tools_TechnicalColumn_MouseEnter;
            this._MainMenuToolsItem_TechnicalStrategy.Click +=this.MBI_TechnicalStrategy_Activate;

            //فاندامنتال 
            this._MainMenuToolsItem_FinancialColumn = new FlatMenuSubItem();
            // The field is named FinancialColumn, but its FeatureType is Fundemental_Strategy and
            // its FormNameType is FinancialStrategy.
            this._MainMenuToolsItem_FinancialColumn.FeatureType = FeatureType.Fundemental_Strategy;
            this._MainMenuToolsItem_FinancialColumn.ItemText = TcTextTranslation.ArabizingFormText("تعریف و ایجاد ستون شخصی تحلیل فاندامنتال", (int) FormNameType.FinancialStrategy);
            this._MainMenuToolsItem_FinancialColumn.TextColor =ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this._MainMenuToolsItem_FinancialColumn.HoverTextColor =ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            this._MainMenuToolsItem_FinancialColumn.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this._MainMenuToolsItem_FinancialColumn.ItemImage =ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Tools_FinancialColumn;
            this._MainMenuToolsItem_FinancialColumn.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Tools_FinancialColumn_MouseEnter;
            // Each column-definition item opens its own handler, even where the captions share
            // most of their wording.
            this._MainMenuToolsItem_FinancialColumn.Click +=this.MBI_FinancialColumn_Activate;

			 //رایگان 
            this._MainMenuToolsItem_FreeColumn = new FlatMenuSubItem();
            // FeatureType.Free_Column is paired with FormNameType.FreeColumn and the
            // MBI_FreeColumn_Activate handler.
            this._MainMenuToolsItem_FreeColumn.FeatureType = FeatureType.Free_Column;
            this._MainMenuToolsItem_FreeColumn.ItemText = TcTextTranslation.ArabizingFormText("تعریف و ایجاد ستون شخصی تحلیل رایگان", (int)FormNameType.FreeColumn);
            this._MainMenuToolsItem_FreeColumn.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this._MainMenuToolsItem_FreeColumn.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            this._MainMenuToolsItem_FreeColumn.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            // This reuses the CustomColumn images, so the free column and custom column entries
            // look the same apart from their captions.
            this._MainMenuToolsItem_FreeColumn.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Tools_CustomColumn;
            this._MainMenuToolsItem_FreeColumn.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Tools_CustomColumn_MouseEnter;
            this._MainMenuToolsItem_FreeColumn.Click += this.MBI_FreeColumn_Activate;

            // No FeatureType is assigned here. This is the third sub-item without one, along with
            // the strategy watchlist and strategy alerts items.
            this._MainMenuToolsItem_AddEdit_StrategyBackTestingStrategies = new FlatMenuSubItem();
            this._MainMenuToolsItem_AddEdit_StrategyBackTestingStrategies.ItemText = TcTextTranslation.ArabizingFormText("تعریف راهبردهای تصمیم گیری", (int) FormNameType.AddEdit_StrategyBackTestingStrategies);
            this._MainMenuToolsItem_AddEdit_StrategyBackTestingStrategies.TextColor =ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this._MainMenuToolsItem_AddEdit_StrategyBackTestingStrategies.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            this._MainMenuToolsItem_AddEdit_StrategyBackTestingStrategies.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this._MainMenuToolsItem_AddEdit_StrategyBackTestingStrategies.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Tools_AddEdit_StrategyBackTestingStrategies;
            this._MainMenuToolsItem_AddEdit_StrategyBackTestingStrategies.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Tools_AddEdit_StrategyBackTestingStrategies_MouseEnter;
            // The handler targets adding and editing strategies, matching the
            // AddEdit_StrategyBackTestingStrategies form name used for the caption.
            this._MainMenuToolsItem_AddEdit_StrategyBackTestingStrategies.Click +=this.MBI_AddEdit_StrategyBackTestingStrategies_Activate;

            //قانون گذاری شرطی
            this._MainMenuToolsItem_ConditionalFormatting = new FlatMenuSubItem();
            // The enum member is spelled Conditional_Formating and must be used exactly as
            // declared.
            this._MainMenuToolsItem_ConditionalFormatting.FeatureType = FeatureType.Conditional_Formating;
            this._MainMenuToolsItem_ConditionalFormatting.ItemText = TcTextTranslation.ArabizingFormText("تعریف و مدیریت قوانین شرطی", (int) FormNameType.ConditionalFormatting);
            this._MainMenuToolsItem_ConditionalFormatting.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this._MainMenuToolsItem_ConditionalFormatting.HoverTextColor =ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            this._MainMenuToolsItem_ConditionalFormatting.TextFont =ObtaRia.Main.CurrentTheme.NormalFont;
            this._MainMenuToolsItem_ConditionalFormatting.ItemImage =ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Tools_ConditionalFormatting;
            this._MainMenuToolsItem_ConditionalFormatting.ItemHoverImage =ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Tools_ConditionalFormatting_MouseEnter;
            this._MainMenuToolsItem_ConditionalFormatting.Click +=this.MBI_ConditionalFormatting_Activate;

            //فیلتر دید بازار
            this._MainMenuToolsItem_MarketWatchFilter = new FlatMenuSubItem();
            // FeatureType.MarketWatch_Filter and FormNameType.MarketWatchFilter go with the field
            // name, while the click handler and images use the Watchlist filter naming.
            this._MainMenuToolsItem_MarketWatchFilter.FeatureType = FeatureType.MarketWatch_Filter;
            this._MainMenuToolsItem_MarketWatchFilter.ItemText = TcTextTranslation.ArabizingFormText("فیلتر فهرست دید بازار", (int) FormNameType.MarketWatchFilter);
            this._MainMenuToolsItem_MarketWatchFilter.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this._MainMenuToolsItem_MarketWatchFilter.HoverTextColor =ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            this._MainMenuToolsItem_MarketWatchFilter.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this._MainMenuToolsItem_MarketWatchFilter.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Tools_WatchlistFilter;
            this._MainMenuToolsItem_MarketWatchFilter.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Tools_WatchlistFilter_MouseEnter;
            // This is the last item built. Every field has been assigned by this point.
            this._MainMenuToolsItem_MarketWatchFilter.Click +=this.MBI_WatchlistFilter_Activate;

            // This call must stay last, because the override reads every field assigned above.
            // Moving it earlier would hand the hook fields that have not yet been created in this
            // run.
            AddNeeded_ToolsMenuItems();
        }



	}
}
