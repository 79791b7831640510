namespace ObtaRia
{
    /// <summary>
    /// Texts of the drawings' property tabs from the theme's string resources, whose .resx is not
    /// in the first commit: each in its plain English form.
    /// </summary>
    public static class GUIText
    {
        public static string SmartOrder
        {
            get { return "Smart Order"; }
        }

        public static string ControlPoints
        {
            get { return "Control Points"; }
        }
    }
}
