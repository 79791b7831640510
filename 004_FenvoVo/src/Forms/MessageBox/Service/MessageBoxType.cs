/*
 * Kinds of message box; Info shares Question's value, 2, so the two compare equal.
 */
namespace FenvoVo.Forms.MessageBox.Service
{
    public enum MessageBoxType
    {
        Error,
        Warning,
        Question,
        YesNoQuestion,
        Success,
        Info = Question
    }
}
