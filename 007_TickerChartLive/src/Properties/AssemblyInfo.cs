using System.Windows.Forms;

namespace TickerChartLive
{
    /// <summary>
    /// The program's version, which a workspace saved on the cloud carries.
    /// </summary>
    internal static class AssemblyInfo
    {
        internal static string TC_VERSION
        {
            get { return Application.ProductVersion; }
        }
    }
}
