namespace TickerChartLive.Views.Dialogs.Login
{
    /// <summary>
    /// The login dialog's texts, looked up by their name.
    /// </summary>
    public enum TextUIChart
    {
        TBC_HoodPasswordResetDialog_Title,
        TBC_HoodLoginFormUIttl_UserNameLabel,
        TBC_HoodLoginFormUIttl_PasswordLabel,
        TBC_HoodLoginFormUIttl_ConnectButtonbtn,
        TBC_HoodLoginFormUIttl_CancelButtonbtn,
        TBC_HoodForgetPasswordDialog_ResetPasswordLinkLabel,
        TBC_HoodMainSettings_InternetSettingsButtonTtp,
        TBC_HoodMainSettings_AlertsPlayBrowseTtl,
        TBC_HoodMainSettings_AutoUpdatesSettingBtnChk,
        TBC_HoodCommonMessagesttl,
        TBC_HoodMainSettings_AlertsOnCheckedTtl,
        TBC_HoodMainSettings_AlertSpecialSettings
    }

    public static class TextUIChartExtensions
    {
        /// <summary>
        /// The name the text is looked up by.
        /// </summary>
        public static string GetText(this TextUIChart text)
        {
            return text.ToString();
        }
    }
}
