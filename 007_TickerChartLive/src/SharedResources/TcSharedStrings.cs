namespace SharedResources
{
    /// <summary>
    /// English texts shared by several dialogs, by name.
    /// </summary>
    public static class TcSharedStrings
    {
        public const string Cancel = "Cancel";
        public const string EnterVerificationCode = "Enter the verification code";
        public const string IntroduceYourOTPCode = "Enter Your Verification Code";
        public const string IntroduceYourOTPCodeMessage = "A verification code was sent to {0}";
        public const string ResendCode = "Resend Code";
        public const string ResendCodeMessage = "Resend the code in {0}";
        public const string ResendIn = "Resend the code";
        public const string Verify = "Verify";
    }

    /// <summary>
    /// The titles of shared settings forms.
    /// </summary>
    public static class Constants
    {
        public const string SettingsForm_StrategyTestSettings = "Strategy Test Settings";
    }
}
