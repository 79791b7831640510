/*
 * Lists eleven text keys of the pre-open dialogs. Each member's name is the key, so renaming a
 * member changes which text is found.
 */
namespace TickerChartLive.Views.Dialogs.PreOpen
{
    /// <summary>
    /// The texts looked up by their name.
    /// </summary>
    public enum TcLngKeys
    {
        Columns,
        ColumnsSummary,
        Columns_Summary,
        Common_Keys_Cancel,
        Common_Keys_OK,
        Common_Keys_Warning,
        MarketWatchTablePropertiesDialog_OnlyThisPage,
        MarketWatchTablePropertiesDialog_ToAllPages,
        Market_Pre_Open_Properties,
        PreOpenColumns,
        Write_On_All_Tabs_Message
    }
}
