namespace FenvoVo.CustomControls
{
    /// <summary>
    /// Extended window styles of Windows that the controls set in their CreateParams.
    /// </summary>
    public static class NativeConstants
    {
        /// <summary>
        /// The window lays out right to left (mirrored).
        /// </summary>
        public const int WS_EX_LAYOUTRTL = 0x00400000;

        /// <summary>
        /// The window's children do not take its mirrored layout.
        /// </summary>
        public const int WS_EX_NOINHERITLAYOUT = 0x00100000;
    }
}
