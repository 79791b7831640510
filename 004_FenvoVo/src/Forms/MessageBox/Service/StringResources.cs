namespace FenvoVo.Forms.MessageBox.Service
{
    /// <summary>
    /// Captions of the message box buttons.
    /// </summary>
    internal static class StringResources
    {
        public const string Ok = "OK";
        public const string Cancel = "Cancel";
    }
}
