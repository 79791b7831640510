/*
 * Every value is a power of two, from 2 to 8388608, so members can be combined with bitwise OR;
 * without a Flags attribute, ToString on a combination gives the number, not the names.
 */
namespace FenvoVo.CustomControls.AutoCompleteTextBox
{
    public enum ExcludedCompanies
    {
        ExcludeIndexes = 0x00000002,
        ExcludeUSANonSupportedCompanies = 0x00000004,
        /// <summary>
        /// None is 8, a bit like the rest rather than zero, so a zero value has no name.
        /// </summary>
        None = 0x00000008,
        ExcludeCashSehaMutualIndicesCash = 16,
        PortFolioAccounts = 32,
        NDX = 64,
        MutualFund = 128,
        HighlightMovement = 256,
        ExcludeInactiveCompanies = 512,
        UserOrganizations = 1024,
        Markets = 2048,
        Premium = 4096,
        OTC = 8192,
        /// <summary>
        /// Aliases add no new bit: Indices, for example, equals ExcludeIndexes (2).
        /// </summary>
        Indexes = ExcludeIndexes,
        Indices = ExcludeIndexes,
        IndexCompanies = ExcludeIndexes,
        USAUnSupportedCompanies = ExcludeUSANonSupportedCompanies,
        DisabledCompanies = ExcludeInactiveCompanies,
        Related = 262144,
        IndicesAndFunds = 524288,
        CompaniesOrShareHolders = 1048576,
        NonMarketCompanies = 2097152,
        ExcludeActions = 4194304,
        FilteredByWatchlist = 8388608,
        /// <summary>
        /// Same value as Markets (2048), so the two cannot be told apart at runtime.
        /// </summary>
        CompaniesSectorsWithNoCalsaNorCompany = 2048,
        INDEX = ExcludeIndexes,
        NotAllowed = ExcludeUSANonSupportedCompanies,
        NoneSymbols = None,
        Otc = OTC,
        SectorIndices = ExcludeIndexes,
        UNSUPPORTED_NON_LIVE = ExcludeUSANonSupportedCompanies,
        OnlyIndices = 16384,
        Watchlist = 32768,
        Equity = 65536,
        UnTradable = 131072,
    }
}
