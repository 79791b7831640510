/*
 * Builds two top-level entries of the main flat menu, a trading menu and a connection menu, and
 * fills each with sub-entries. Every entry follows the same recipe: translated text from a
 * constants key, a normal and hover text colour, a font, a normal and hover image from the current
 * theme, and usually a Click handler. The two top-level entries also get a drop-down-opening
 * handler and an empty margin. Each build method assigns all of its item fields first and calls
 * its matching AddNeeded_ method last.
 */
using System.Windows.Forms;
using Common;

using FenvoVo.Menu;
using FenvoVo.Menu.FlatMenu;

using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.ApplicationsSharedMethods;

using ObtaRia;
namespace TickerChartLive.Views.Controls.MainMenu
{
    public abstract partial class MainMenuAllItemsControl : FlatMenu
    {
        /// <summary>
        /// Each call creates brand-new item objects and overwrites the item fields, so entries from
        /// an earlier call are no longer reachable through those fields. Their event subscriptions
        /// stay on the old objects and are not detached here.
        /// </summary>
        private void BuildTadawulMenu()
        {
            _MainMenuTadawul = new FlatMenuItem();
            // Every entry gets its text the same way: ArabizingFormText receives an English
            // constant and a number, and each entry passes its own number. Changing either
            // argument changes the text shown for that entry only.
            _MainMenuTadawul.ItemText = TcTextTranslation.ArabizingFormText(Constants.MainMenu.Texts.TadawulItem, 131);
            _MainMenuTadawul.TextColor = Main.CurrentTheme.MainMenu_FlatMenuItem_ForeColor;
            _MainMenuTadawul.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuItem_ForeColor_MouseEnter;
            // Top-level entries use the theme's Header2Font and the top-level colour pair, while
            // every sub-entry below uses NormalFont and the sub-item colour pair. This sets the
            // headings apart from their contents.
            _MainMenuTadawul.TextFont = Main.CurrentTheme.Header2Font;
            _MainMenuTadawul.ItemImage = Main.CurrentTheme.Nordevio_MainMenu_Icon;
            _MainMenuTadawul.ItemHoverImage = Main.CurrentTheme.Nordevio_MainMenu_Icon_MouseEnter;
            // DropDownOpening fires each time the submenu is about to be shown, not once at build
            // time. Anything MainMenuTadawul_BeforeShow decides about the sub-entries is therefore
            // worked out fresh on every opening.
            _MainMenuTadawul.DropDownOpening += MainMenuTadawul_BeforeShow;
            // Clearing the margin removes outer spacing around this top-level entry.
            // BuildConnectionMenu does the same for its own top-level entry.
            _MainMenuTadawul.Margin = System.Windows.Forms.Padding.Empty;



            // The styling values come from whatever Main.CurrentTheme is at build time. The entry
            // keeps the colours, fonts and images it read then, even if the theme is switched
            // afterwards.
            _MainMenuTadawul_ConnectWithBroker = new FlatMenuSubItem();
            _MainMenuTadawul_ConnectWithBroker.FeatureType = FeatureType.Nordevio;
            _MainMenuTadawul_ConnectWithBroker.ItemText = TcTextTranslation.ArabizingFormText(Constants.MainMenu.Texts.ConnectWithBrokerItem, 132);
            _MainMenuTadawul_ConnectWithBroker.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuTadawul_ConnectWithBroker.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuTadawul_ConnectWithBroker.TextFont = Main.CurrentTheme.NormalFont;
            // Both images are set to null, so this sub-entry has no icon in either state. Every
            // other sub-entry in this method is given a theme image.
            _MainMenuTadawul_ConnectWithBroker.ItemImage = null;
            _MainMenuTadawul_ConnectWithBroker.ItemHoverImage = null;
            _MainMenuTadawul_ConnectWithBroker.Click += MBI_ConnectWithBroker_Activate;

            // This separator and the one after the buy/sell tape entry are created with default
            // settings only. This method never sets where either of them sits in the submenu.
            _MainMenuTadawul_ConnectWithBroker_Separator = new FlatMenuStripSeparator();

            _MainMenuTadawul_AccountBalance = new FlatMenuSubItem();
            _MainMenuTadawul_AccountBalance.FeatureType = FeatureType.Nordevio;
            _MainMenuTadawul_AccountBalance.ItemText = TcTextTranslation.ArabizingFormText(Constants.MainMenu.Texts.TadawulItem_AccountBalanceItem, 149);
            _MainMenuTadawul_AccountBalance.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuTadawul_AccountBalance.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuTadawul_AccountBalance.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuTadawul_AccountBalance.ItemImage = Main.CurrentTheme.TradingAccountBalance;
            // The hover image is the same object as the normal image. As a result, the icon on
            // this sub-entry does not change on mouse-over, and the same holds for the other
            // sub-entries here. Only the two top-level entries switch to a separate MouseEnter
            // image.
            _MainMenuTadawul_AccountBalance.ItemHoverImage = Main.CurrentTheme.TradingAccountBalance;
            _MainMenuTadawul_AccountBalance.Click += MBI_Broker_AccountBalance_Activate;

            _MainMenuTadawul_CashTransferBetweenAccounts = new FlatMenuSubItem();
            _MainMenuTadawul_CashTransferBetweenAccounts.FeatureType = FeatureType.Nordevio;
            _MainMenuTadawul_CashTransferBetweenAccounts.ItemText = TcTextTranslation.ArabizingFormText(Constants.MainMenu.Texts.TadawulItem_CashTransferBeforeAccounts, 189);
            _MainMenuTadawul_CashTransferBetweenAccounts.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuTadawul_CashTransferBetweenAccounts.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuTadawul_CashTransferBetweenAccounts.TextFont = Main.CurrentTheme.NormalFont;
            // This image is shared by all four cash-transfer entries that follow. Replacing
            // TradingCashTransfer in the theme therefore changes the icon on each of them.
            _MainMenuTadawul_CashTransferBetweenAccounts.ItemImage = Main.CurrentTheme.TradingCashTransfer;
            _MainMenuTadawul_CashTransferBetweenAccounts.ItemHoverImage = Main.CurrentTheme.TradingCashTransfer;
            _MainMenuTadawul_CashTransferBetweenAccounts.Click += MBI_Broker_CashTransferBetweenAccounts_Activate;

            _MainMenuTadawul_CashTransfer = new FlatMenuSubItem();
            _MainMenuTadawul_CashTransfer.FeatureType = FeatureType.Nordevio;
            _MainMenuTadawul_CashTransfer.ItemText = TcTextTranslation.ArabizingFormText(Constants.MainMenu.Texts.TadawulItem_CashTransferItem, 176);
            _MainMenuTadawul_CashTransfer.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuTadawul_CashTransfer.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuTadawul_CashTransfer.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuTadawul_CashTransfer.ItemImage = Main.CurrentTheme.TradingCashTransfer;
            _MainMenuTadawul_CashTransfer.ItemHoverImage = Main.CurrentTheme.TradingCashTransfer;

            
            _MainMenuTadawul_CashTransferFromPortfolio = new FlatMenuSubItem();
            _MainMenuTadawul_CashTransferFromPortfolio.ItemText = TcTextTranslation.ArabizingFormText(Constants.MainMenu.Texts.TadawulItem_CashTransferBeforePortfolioItem, 177);
            _MainMenuTadawul_CashTransferFromPortfolio.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuTadawul_CashTransferFromPortfolio.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuTadawul_CashTransferFromPortfolio.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuTadawul_CashTransferFromPortfolio.ItemImage = Main.CurrentTheme.TradingCashTransfer;
            _MainMenuTadawul_CashTransferFromPortfolio.ItemHoverImage = Main.CurrentTheme.TradingCashTransfer;
            // Each sub-entry subscribes its own handler to Click. Reordering these blocks does not
            // change which action an entry triggers, because the handler is bound to the item
            // object, not to its position.
            _MainMenuTadawul_CashTransferFromPortfolio.Click += MBI_Broker_CashTransferFromPortfolio_Activate;

            _MainMenuTadawul_CashTransferBetweenPortfolios = new FlatMenuSubItem();
            _MainMenuTadawul_CashTransferBetweenPortfolios.ItemText = TcTextTranslation.ArabizingFormText(Constants.MainMenu.Texts.TadawulItem_CashTransferBeforePortfolioItems, 178);
            _MainMenuTadawul_CashTransferBetweenPortfolios.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuTadawul_CashTransferBetweenPortfolios.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuTadawul_CashTransferBetweenPortfolios.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuTadawul_CashTransferBetweenPortfolios.ItemImage = Main.CurrentTheme.TradingCashTransfer;
            _MainMenuTadawul_CashTransferBetweenPortfolios.ItemHoverImage = Main.CurrentTheme.TradingCashTransfer;
            _MainMenuTadawul_CashTransferBetweenPortfolios.Click += MBI_Broker_CashTransferBetweenPortfolios_Activate;

            _MainMenuTadawul_MyPortfolios = new FlatMenuSubItem();
            _MainMenuTadawul_MyPortfolios.FeatureType = FeatureType.Nordevio;
            _MainMenuTadawul_MyPortfolios.ItemText = TcTextTranslation.ArabizingFormText(Constants.MainMenu.Texts.TadawulItem_MyPortfolios, 133);
            _MainMenuTadawul_MyPortfolios.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuTadawul_MyPortfolios.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuTadawul_MyPortfolios.TextFont = Main.CurrentTheme.NormalFont;
            // My Portfolios and My Orders each take a dedicated theme image for both the normal
            // and the hover state.
            _MainMenuTadawul_MyPortfolios.ItemImage = Main.CurrentTheme.Nordevio_MainMenu_Portfolio;
            _MainMenuTadawul_MyPortfolios.ItemHoverImage = Main.CurrentTheme.Nordevio_MainMenu_Portfolio;
            _MainMenuTadawul_MyPortfolios.Click += MBI_Broker_MyPortfolio_Activate;


            _MainMenuTadawul_MyOrders = new FlatMenuSubItem();
            _MainMenuTadawul_MyOrders.FeatureType = FeatureType.Nordevio;
            _MainMenuTadawul_MyOrders.ItemText = TcTextTranslation.ArabizingFormText(Constants.MainMenu.Texts.TadawulItem_MyOrders, 134);
            _MainMenuTadawul_MyOrders.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuTadawul_MyOrders.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuTadawul_MyOrders.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuTadawul_MyOrders.ItemImage = Main.CurrentTheme.Nordevio_MainMenu_Orders;
            _MainMenuTadawul_MyOrders.ItemHoverImage = Main.CurrentTheme.Nordevio_MainMenu_Orders;
            _MainMenuTadawul_MyOrders.Click += MBI_Broker_MyOrders_Activate;


            _MainMenuTadawul_SmartOrdersCenter = new FlatMenuSubItem();
            _MainMenuTadawul_SmartOrdersCenter.FeatureType = FeatureType.Nordevio;
            _MainMenuTadawul_SmartOrdersCenter.ItemText = TcTextTranslation.ArabizingFormText(Constants.MainMenu.Texts.TadawulItem_SmartOrdersCenter , 160);
            _MainMenuTadawul_SmartOrdersCenter.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuTadawul_SmartOrdersCenter.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuTadawul_SmartOrdersCenter.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuTadawul_SmartOrdersCenter.ItemImage = Main.CurrentTheme.SmartOrder_24;
            _MainMenuTadawul_SmartOrdersCenter.ItemHoverImage = Main.CurrentTheme.SmartOrder_24;
            // The Smart Orders Center entry is styled and wired in the same way as its neighbours.
            // Only its text key, number, image and handler differ.
            _MainMenuTadawul_SmartOrdersCenter.Click += MBI_Broker_SmartOrdersCenter_Activate;


            _MainMenuTadawul_ShowBuySellTape = new FlatMenuSubItem();
            _MainMenuTadawul_ShowBuySellTape.FeatureType = FeatureType.Nordevio;
            _MainMenuTadawul_ShowBuySellTape.ItemText = TcTextTranslation.ArabizingFormText(Constants.MainMenu.Texts.TadawulItem_ShowBuySellTape, 136);
            _MainMenuTadawul_ShowBuySellTape.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuTadawul_ShowBuySellTape.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuTadawul_ShowBuySellTape.TextFont = Main.CurrentTheme.NormalFont;
            // The buy/sell tape entry shows the same Nordevio_MainMenu_Orders image as My Orders,
            // so the two entries carry identical icons.
            _MainMenuTadawul_ShowBuySellTape.ItemImage = Main.CurrentTheme.Nordevio_MainMenu_Orders;
            _MainMenuTadawul_ShowBuySellTape.ItemHoverImage = Main.CurrentTheme.Nordevio_MainMenu_Orders;
            _MainMenuTadawul_ShowBuySellTape.Click += MBI_Broker_ShowBuySellTape_Activate;

            _MainMenuTadawul_ShowBuySellTape_Separator = new FlatMenuStripSeparator();
 
            

            _MainMenuTadawul_Setting = new FlatMenuSubItem();
            _MainMenuTadawul_Setting.FeatureType = FeatureType.Nordevio;
            _MainMenuTadawul_Setting.ItemText = TcTextTranslation.ArabizingFormText(Constants.MainMenu.Texts.TadawulItem_Setting, 150);
            _MainMenuTadawul_Setting.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuTadawul_Setting.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuTadawul_Setting.TextFont = Main.CurrentTheme.NormalFont;
            // The settings entry borrows the settings icon from the in-chart toolbar, so it shows
            // the same icon as that toolbar.
            _MainMenuTadawul_Setting.ItemImage = Main.CurrentTheme.Chart_InChart_Toolbar_SettingsIcon;
            _MainMenuTadawul_Setting.ItemHoverImage = Main.CurrentTheme.Chart_InChart_Toolbar_SettingsIcon;
            _MainMenuTadawul_Setting.Click += MBI_Broker_Setting_Activate;

            // This call comes after every field above has been assigned. Anything it reads from
            // the item or separator fields is therefore already constructed and wired when it
            // runs. Moving it earlier would expose unassigned fields.
            AddNeeded_TadawulMenuItems();
        }

        /// <summary>
        /// Follows the same pattern as BuildTadawulMenu, but with one top-level entry and two
        /// sub-entries. It is independent of the trading menu except for reading the same theme and
        /// translation service.
        /// </summary>
        private void BuildConnectionMenu()
        {
            _MainMenuConnectionItem = new FlatMenuItem();
            _MainMenuConnectionItem.ItemText = TcTextTranslation.ArabizingFormText(Constants.MainMenu.Texts.ConnectionItem, 53);
            _MainMenuConnectionItem.TextColor = Main.CurrentTheme.MainMenu_FlatMenuItem_ForeColor;
            _MainMenuConnectionItem.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuItem_ForeColor_MouseEnter;
            _MainMenuConnectionItem.TextFont = Main.CurrentTheme.Header2Font;
            _MainMenuConnectionItem.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Connection;
            _MainMenuConnectionItem.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Connection_MouseEnter;
            // This handler runs each time the connection drop-down is about to open. Whatever
            // MBI_ConnectDisconnect_BeforeShow evaluates about the two sub-entries therefore
            // reflects conditions at opening time, not at build time.
            _MainMenuConnectionItem.DropDownOpening += MBI_ConnectDisconnect_BeforeShow;
            // Clearing the margin here matches the trading entry, so both top-level entries sit
            // without extra outer spacing.
            _MainMenuConnectionItem.Margin = System.Windows.Forms.Padding.Empty;


            _MainMenuMyAccountItem_Connect = new FlatMenuSubItem();
            _MainMenuMyAccountItem_Connect.ItemText = TcTextTranslation.ArabizingFormText(Constants.MainMenu.Texts.ConnectionItem_Connect, 54);
            _MainMenuMyAccountItem_Connect.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuMyAccountItem_Connect.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuMyAccountItem_Connect.TextFont = Main.CurrentTheme.NormalFont;
            // Connect and Disconnect each use a single image for both states, so neither icon
            // changes on hover.
            _MainMenuMyAccountItem_Connect.ItemImage = Main.CurrentTheme.Nordevio_Connect;
            _MainMenuMyAccountItem_Connect.ItemHoverImage = Main.CurrentTheme.Nordevio_Connect;
            // Connect and Disconnect both subscribe the same static shared handler. That handler
            // receives the clicked item as its sender, so any difference between connecting and
            // disconnecting has to be worked out inside it, not by separate subscriptions here.
            _MainMenuMyAccountItem_Connect.Click += TcAppSharedMethods.MBI_ConnectDisconnect_Activate;


            _MainMenuMyAccountItem_Disconnect = new FlatMenuSubItem();
            _MainMenuMyAccountItem_Disconnect.ItemText = TcTextTranslation.ArabizingFormText(Constants.MainMenu.Texts.ConnectionItem_Disconnect, 55);
            _MainMenuMyAccountItem_Disconnect.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuMyAccountItem_Disconnect.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuMyAccountItem_Disconnect.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuMyAccountItem_Disconnect.ItemImage = Main.CurrentTheme.Nordevio_Disconnect;
            _MainMenuMyAccountItem_Disconnect.ItemHoverImage = Main.CurrentTheme.Nordevio_Disconnect;
            _MainMenuMyAccountItem_Disconnect.Click += TcAppSharedMethods.MBI_ConnectDisconnect_Activate;


            // As with the trading menu, this runs only after both sub-entries are built and wired.
            // Whatever it does with them starts from fully configured items.
            AddNeeded_ConnectionMenuItems();

        }

    }
}
