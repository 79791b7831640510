using System.ComponentModel;

namespace TickerChartLive
{
    /// <summary>
    /// The English texts of the dialog, each in its member's description.
    /// </summary>
    public enum enTxt_TickerChartAccount
    {
        [Description("Create Account")]
        CreateTcAccount
    }
}
