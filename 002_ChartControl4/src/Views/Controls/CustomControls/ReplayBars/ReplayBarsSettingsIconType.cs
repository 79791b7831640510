/*
 * Names the replay bars settings icons: pause, play, speed, skip, finish and reset.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using TickerChartLib;

namespace ChartControl4.Views.Controls.CustomControls.ReplayBars
{
    public enum ReplayBarsSettingsIconType { Pause, Play, Speed, Skip, Finish, Reset }
}
