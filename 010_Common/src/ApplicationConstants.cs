namespace Common
{
    /// <summary>
    /// Fixed names of the application: the folder, and the archive inside a downloaded or exported
    /// workspace, of the default workspace.
    /// </summary>
    public static class ApplicationConstants
    {
        public const string DEFAULT_WORKSPACE_HASH = "DefaultWorkSpace";

        /// <summary>
        /// The caption before a strategy template variable's name.
        /// </summary>
        public const string TECHNICAL_STRATEGY_TEMPLATE_VARIABLE_CONTROL_VARIABLE = "Variable";
    }
}
