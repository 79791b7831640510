namespace TickerChartLive.Services.GUID
{
    /// <summary>
    /// The device prefixes of the session identifier that GUIDService sends, and the actions it
    /// sends it with.
    /// </summary>
    public static class GUIDStrings
    {
        public const string GUID_Device_Code_Startup = "Startup_";
        public const string GUID_Device_Code_Main = "Live_";
        public const string GUID_Device_Code_TrendAdvisor = "TrendAdvisor_";
        public const string GUID_Device_Code_Quant = "Quant_";

        public const string GUID_CurrentAction_LogIn = "LogIn";
        public const string GUID_CurrentAction_Timer = "Timer";
    }
}
