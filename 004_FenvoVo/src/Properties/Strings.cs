namespace FenvoVo.Properties
{
    /// <summary>
    /// The pattern-recognition dialogs' (002) texts from part 004's string resources, whose .resx
    /// is not in the first commit: each in its plain English form.
    /// </summary>
    internal static class Strings
    {
        internal static string _SEARCH_CHAR
        {
            get { return "Search Chart"; }
        }

        internal static string _ALL
        {
            get { return "All"; }
        }

        internal static string _MATCHES
        {
            get { return "Matches"; }
        }

        internal static string _PROPERTIES
        {
            get { return "Properties"; }
        }

        internal static string _OK
        {
            get { return "OK"; }
        }
    }
}
