namespace RalreVel.TickerDrawing
{
    /// <summary>
    /// Texts the drawings show, by form name and text number. The drawings hand the English text
    /// as the form name; no translated table for them is in the program, so that text is shown.
    /// </summary>
    public static class StringUtils
    {
        public static string ArabizingFormText(string frm, int textID)
        {
            return frm;
        }
    }
}
