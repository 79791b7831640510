/*
 * Marks a warning message as clickable or not; its many names collapse to just two values, 0 and
 * 1.
 */
namespace FenvoVo.CustomControls
{
    public enum WarningMessageType
    {
        Clickabel,
        NotClickable,
        NoRecordsFoundForSelectedCriteria = NotClickable,
        Default = NotClickable,
        ErrorDetailsMessages = NotClickable,
        Info = NotClickable,
        /// <summary>
        /// NoAnalysis is the only name besides Clickabel that equals 0, so a switch cannot list
        /// both as cases.
        /// </summary>
        NoAnalysis = Clickabel,
        NoPublishedAnalysis = NotClickable,
        Standard = NotClickable,
        Information = Info,
        WarningMessageType_Failure = NotClickable,
        Normal = NotClickable,
        InfoMessage = Info,
        AlertWarning = NotClickable,
        FeatureNotAvailable = NotClickable,
        Warning = NotClickable
    }
}
