namespace TickerChartLive.Resources
{
    /// <summary>
    /// Endings of the settings files: the file itself, the copy kept beside it from the last good
    /// read or the write in progress, and a file set aside because it could not be read.
    /// </summary>
    public static class FileExtensions
    {
        public const string Xml = ".xml";
        public const string Xml_old = ".old";
        public const string Bad = ".bad";
    }

    public static class DateFormats
    {
        public const string yyyyMMdd_HHmmss = "yyyyMMdd_HHmmss";
    }
}
