namespace FenvoVo.CustomControls.CustomGridControl
{
    /// <summary>
    /// Keys of the grid columns whose value is exported as it stands, without formatting.
    /// </summary>
    public static class GridColumns
    {
        public const string IS_RECORD_STARRED_COLUMN = "IsRecordStarred";
        public const string OPEN_IN_SYMBOL_TYPE_COLUMN_NAME = "OpenInSymbolType";
        public const string CONTRACT_TYPE_COLUMN_NAME = "ContractType";
    }
}
