/*
 * Holds the AnalysisInfo shared by the chart-center and live analysis menus, and returns the
 * chart-center one when isChartCenter is true, otherwise the live one.
 */
using TickerChartLive.Services.Community.Analysis;

namespace TickerChartLive.Views.Controls.Community.Analysis.ContextMenu
{
  public abstract class ctrl_AnalysisContextMenu : IdeaContextMenuControl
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

    public static ctrl_AnalysisContextMenu CreateContextMenu(bool isChartCenter)
    {
      if (isChartCenter)
        return new ChartCenterAnalysisContextMenuControl();
      return new LiveAnalysisContextMenuControl();
    }
  }
}
