// Stand-in for an obfuscated part of the program that is not in the first commit:
// Obfuscator.LicenseInfo, whose default instance names the flat database files of the markets
// and of the splits (the flat file services hash these names into their file names). It holds
// plain names and checks nothing.
namespace Obfuscator
{
    public class LicenseInfo
    {
        public static readonly LicenseInfo Default = new LicenseInfo();

        public string MarketsFlatDatabaseName { get { return "Markets"; } }
        public string SplitsFlatDatabaseName { get { return "Splits"; } }
    }
}
