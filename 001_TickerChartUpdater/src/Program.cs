using System;
using System.Windows.Forms;

namespace TickerChartUpdater
{
    static class Program
    {
        // frmUpdater's constructor runs the whole update from the program's folder and ends the process.
        [STAThread]
        static void Main()
        {
            Application.Run(new frmUpdater());
        }
    }
}
