/*
 * Holds where a new chart center tab is docked: the target pane, the alignment within it and the
 * share of space it takes. Each value is set once by the constructor through private setters and
 * is read-only afterwards.
 */
using TickerChartDocking.Docking;

namespace TickerChartLive.Views.Screens.ChartCenter
{
    public class NewChartCenterTabDockingParams
    {
        private DockPane _Pane;

        public DockPane Pane
        {
            get { return _Pane; }
            private set { _Pane = value; }
        }

        private DockAlignment _Alignment;

        public DockAlignment Alignment
        {
            get { return _Alignment; }
            private set { _Alignment = value; }
        }

        private double _DockProportion;

        public double DockProportion
        {
            get { return _DockProportion; }
            private set { _DockProportion = value; }
        }

        /// <summary>
        /// Stores the arguments as given, with no null or range checks.
        /// </summary>
        public NewChartCenterTabDockingParams(DockPane pane, DockAlignment alignment, double proportion)
        {
            Pane = pane;
            Alignment = alignment;
            DockProportion = proportion;
        }
    }
}
