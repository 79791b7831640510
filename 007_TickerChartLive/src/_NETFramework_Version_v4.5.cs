/// <summary>
/// Reasons a custom indicator name is invalid, explicitly 0 to 3, with None last at 3.
/// </summary>
public enum InvalidCustomIndicatorNameReason
{
    CustomIndicatorNameMatchesTechnicalIndicator = 0,
    CustomIndicatorNameMatchesTechnicalFunction = 1,
    CustomIndicatorNameIsPreservedKeyWord = 2,
    None = 3,
}
