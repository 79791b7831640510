namespace Common.Lang
{
    /// <summary>
    /// The language tables: Api holds the data-service address templates, Ui the web pages that
    /// the user opens.
    /// </summary>
    public enum LangCode
    {
        Api,
        Ui
    }
}
