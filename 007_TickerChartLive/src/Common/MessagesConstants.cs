namespace Common
{
    /// <summary>
    /// Texts of the custom indicators' compile service that the program looks for in its replies.
    /// </summary>
    public static class MessagesConstants
    {
        // The compiler's answer for a formula that calls a function it cannot convert.
        public const string COMPILE_ERROR_CANT_HANDLE_THIS_FUNCTION_MESSAGE = "can't handle this function";
    }
}
