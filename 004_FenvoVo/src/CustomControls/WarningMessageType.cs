namespace FenvoVo.CustomControls
{
    /// <summary>
    /// Clickabel is zero, which makes it the value of an unset field.
    /// </summary>
    public enum WarningMessageType
    {
        Clickabel,
        NotClickable,
        NoRecordsFoundForSelectedCriteria
    }
}
