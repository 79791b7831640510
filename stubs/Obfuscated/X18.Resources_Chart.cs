// Stand-in for a string-resource class of the program whose .resx is not in the first commit:
// X18.Resources_Chart, the English texts of the chart properties' text tab (002's
// TextSettingsControl), which it hands to ArabizingFormText with their numbers. Each text is the
// plain English that its resource name gives; the horizontal ones as the numbers they go with
// name them elsewhere (23 Left, 24 Right).
namespace X18
{
    internal static class Resources_Chart
    {
        internal static string ARABIC_FORMTEXT_CHART_PROPERTIES_TEXT_TAB_LABEL_COLOR_TO_ARABIC
        {
            get { return "Color"; }
        }

        internal static string ARABIC_FORMTEXT_CHART_PROPERTIES_TEXT_TAB_ALIGN_LABEL_TO_ARABIC
        {
            get { return "Align"; }
        }

        internal static string ARABIC_CMBO_CHART_PROPERTIES_TEXT_TAB_SIZE_XXSMALL_TO_ARABIC
        {
            get { return "XX-Small"; }
        }

        internal static string ARABIC_CMBO_CHART_PROPERTIES_TEXT_TAB_SIZE_XSMALL_TO_ARABIC
        {
            get { return "X-Small"; }
        }

        internal static string ARABIC_CMBO_CHART_PROPERTIES_TEXT_TAB_SIZE_NORMAL_TO_ARABIC
        {
            get { return "Normal"; }
        }

        internal static string ARABIC_CMBO_CHART_PROPERTIES_TEXT_TAB_SIZE_LARGE_TO_ARABIC
        {
            get { return "Large"; }
        }

        internal static string ARABIC_CMBO_CHART_PROPERTIES_TEXT_TAB_SIZE_XLARGE_TO_ARABIC
        {
            get { return "X-Large"; }
        }

        internal static string ARABIC_CMBO_CHART_PROPERTIES_TEXT_TAB_HORIZONTAL_NEAR_TO_ARABIC
        {
            get { return "Right"; }
        }

        internal static string ARABIC_CMBO_CHART_PROPERTIES_TEXT_TAB_HORIZONTAL_CENTER_TO_ARABIC
        {
            get { return "Center"; }
        }

        internal static string ARABIC_CMBO_CHART_PROPERTIES_TEXT_TAB_HORIZONTAL_FAR_TO_ARABIC
        {
            get { return "Left"; }
        }

        internal static string ARABIC_CMBO_CHART_PROPERTIES_TEXT_TAB_VERTICAL_NEAR_TO_ARABIC
        {
            get { return "Top"; }
        }

        internal static string ARABIC_CMBO_CHART_PROPERTIES_TEXT_TAB_VERTICAL_CENTER_TO_ARABIC
        {
            get { return "Middle"; }
        }

        internal static string ARABIC_CMBO_CHART_PROPERTIES_TEXT_TAB_VERTICAL_FAR_TO_ARABIC
        {
            get { return "Bottom"; }
        }
    }
}
