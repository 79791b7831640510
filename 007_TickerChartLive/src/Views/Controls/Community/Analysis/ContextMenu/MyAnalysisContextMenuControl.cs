/*
 * Holds the current user's AnalysisInfo for the "my analysis" menus and picks the concrete menu:
 * the chart-center variant when isChartCenter is true, the live variant otherwise.
 */
using System.Windows.Forms;
using TickerChartLive.Services.Community.Analysis;

namespace TickerChartLive.Views.Controls.Community.Analysis.ContextMenu
{
  public abstract class MyAnalysisContextMenuControl : IdeaContextMenuControl
  {
    private AnalysisInfo _analysisInfo;

    public AnalysisInfo AnalysisInfo
    {
      get
      {
        return this._analysisInfo;
      }
      set
      {
        this._analysisInfo = value;
      }
    }

    public static MyAnalysisContextMenuControl CreateContextMenu(bool isChartCenter)
    {
      if (isChartCenter)
        return new ChartCenterMyAnalysisContextMenuControl();
      return new LiveMyAnalysisContextMenuControl();
    }
  }
}
