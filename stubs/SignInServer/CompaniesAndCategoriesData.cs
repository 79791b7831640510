// Part of the sign-in stand-in: the market's categories and companies, which the login loads after
// the login info (MarketsLoader.GetMarketsCategoriesAndCompaniesData, read by MarketsParser).
namespace SignInServer
{
    public static class CompaniesAndCategoriesData
    {
        /// <summary>
        /// GET, no parameters. The answer carries "success" (checked by the loader) and, under "Data",
        /// the "Categories" list and the companies in columns ("CompaniesMetaData": "MappingKeys" names
        /// the columns, "DataFormatted" maps each company ID to its row), made up in the data file.
        /// </summary>
        [Path("/CompaniesAndCategoriesData")]
        public static string Answer(Request request)
        {
            return Program.Data("CompaniesAndCategoriesData.json");
        }
    }
}
