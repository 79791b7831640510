/*
 * Keeps the main menu's display texts as constant strings, grouped under the nested MainMenu.Texts
 * class of the shared Constants class.
 */
namespace Common {
    public static partial class Constants {

        /// <summary>
        /// Texts of the main menu's broker (Tadawul) and connection items.
        /// </summary>
        public static class MainMenu {
            /// <summary>
            /// Constants are grouped by name: each one prefixed TadawulItem_ or ConnectionItem_ is
            /// listed after the item named by that prefix, whose own text comes first.
            /// </summary>
            public static class Texts {
                public const string TadawulItem = "Tadawul";
                public const string ConnectWithBrokerItem = "Connect With Broker";
                public const string TadawulItem_AccountBalanceItem = "Account Balance";
                public const string TadawulItem_CashTransferBeforeAccounts = "Cash Transfer Between Accounts";
                public const string TadawulItem_CashTransferItem = "Cash Transfer";
                public const string TadawulItem_CashTransferBeforePortfolioItem = "Cash Transfer From Portfolio";
                public const string TadawulItem_CashTransferBeforePortfolioItems = "Cash Transfer Between Portfolios";
                public const string TadawulItem_MyPortfolios = "My Portfolios";
                public const string TadawulItem_MyOrders = "My Orders";
                public const string TadawulItem_SmartOrdersCenter = "Smart Orders Center";
                public const string TadawulItem_ShowBuySellTape = "Show Buy/Sell Tape";
                /// <summary>
                /// The Settings text, the last of the Tadawul group.
                /// </summary>
                public const string TadawulItem_Setting = "Settings";
                /// <summary>
                /// The connection item's own text, followed by the two texts named after it,
                /// Connect and Disconnect.
                /// </summary>
                public const string ConnectionItem = "Connection";
                public const string ConnectionItem_Connect = "Connect";
                public const string ConnectionItem_Disconnect = "Disconnect";
            }
        }
    }
}
