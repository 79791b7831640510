/*
 * Gathers the fixed English texts of the personal information form, and the caption of the account
 * forms' input errors, as string constants in two static classes. They keep no state and need no
 * order of use. Because they are const, each caller gets a copy of the value when it compiles.
 */
namespace TickerChartLive.Views.Controls.TickerChartAccount
{
    /// <summary>
    /// Texts of the personal information form.
    /// </summary>
    internal static class TcCompositionTexts
    {
        /// <summary>
        /// Field labels come first, then the two buttons, then the validation texts. These cover an
        /// empty field, a name that is too short, a malformed email or mobile number, and an email
        /// or mobile number already registered.
        /// </summary>
        internal const string PleaseCompleteYourInformation = "Please complete your information";
        internal const string FullName = "Full Name";
        internal const string Email = "Email";
        internal const string Mobile = "Mobile";
        internal const string Forward = "Forward";
        internal const string Cancel = "Cancel";
        internal const string ValidationError = "Validation Error";
        internal const string PleaseEnterFullName = "Please enter your full name";
        internal const string PleaseEnterEmail = "Please enter your email";
        internal const string PleaseEnterMobileNumber = "Please enter your mobile number";
        internal const string NameIsTooSmall = "The name is too short";
        internal const string InvalidEmail = "Invalid email";
        internal const string InvalidMobileNumber = "Invalid mobile number";
        internal const string EmailIsReplicated = "This email is already registered";
        internal const string MobileIsReplicated = "This mobile number is already registered";
    }
}

namespace TickerChartLive.Views.Controls.TickerChartAccount
{
    /// <summary>
    /// Caption of the account forms' input error messages.
    /// </summary>
    internal static class TcResRec
    {
        /// <summary>
        /// A single caption shared by the account forms' input errors. It is separate from
        /// ValidationError, which belongs to the personal information form.
        /// </summary>
        internal const string Caption_ErrorInputLabel = "Input Error";
    }
}
