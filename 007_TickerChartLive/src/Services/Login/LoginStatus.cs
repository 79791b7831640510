namespace TickerChartLive.Services.Login
{
    /// <summary>
    /// Login states that are reported to the login dialog by their names as status text.
    /// </summary>
    public enum LoginStatus
    {
        Offline
    }
}
