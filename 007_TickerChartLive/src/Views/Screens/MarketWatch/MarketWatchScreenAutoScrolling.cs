/*
 * A Windows Forms timer moves the grid's current row to the next visible row on each tick,
 * wrapping to the first visible row after the last one, so the market watch cycles through its
 * rows. Setting EnableScrolling creates the timer on first use and then starts or stops it. Each
 * step selects the new row, scrolls it into view and tells the parent screen's grid that the row
 * changed.
 */
using System;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using FenvoVo.CustomControls.CustomGridControl;

namespace TickerChartLive.Views.Screens.MarketWatch
{
    public class MarketWatchScreenAutoScrolling
    {
        private Timer m_timer;
        private MarketWatchScreen m_prntMarketWatch;
        private CustomGrid m_grid = null;
        private int m_interval = 1000;


        public bool EnableScrolling
        {
            get
            {
                return m_timer != null && m_timer.Enabled;
            }
            set
            {
                if (value)
                {
                    if (m_timer == null)
                    {
                        m_timer = new Timer();
                        m_timer.Tick += Timer_Tick;
                    }

                    m_timer.Enabled = true;
                    // The stored interval is applied only here, so a new Interval value takes
                    // effect the next time scrolling is enabled.
                    m_timer.Interval = m_interval;
                }
                else
                {
                    if (m_timer != null)
                    {
                        m_timer.Enabled = false;
                    }
                }
            }
        }

        public int Interval
        {
            get { return m_interval; }
            set { m_interval = value; }
        }
        
        public MarketWatchScreenAutoScrolling(MarketWatchScreen prntMarketWatch, CustomGrid grid)
        {
            m_grid = grid;
            m_prntMarketWatch = prntMarketWatch;
        }

        /// <summary>
        /// Returns null when there are no rows or every row is hidden.
        /// </summary>
        private iGRow FirstVisibleRow()
        {
            int i = 0;
            while (i < m_grid.Rows.Count)
            {
                if (m_grid.Rows[i].Visible)
                {
                    return m_grid.Rows[i];
                }

                i++;
            }

            return null;
        }

        private iGRow NextVisibleRow()
        {
            // Needs a non-null CurRow, which Timer_Tick checks first; the search starts just below
            // it.
            int i = m_grid.CurRow.Index + 1;
            while (i < m_grid.Rows.Count)
            {
                if (m_grid.Rows[i].Visible)
                {
                    return m_grid.Rows[i];
                }

                i++;
            }

            // Wraps around, so after the last visible row the cycle restarts at the top.
            return FirstVisibleRow();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            if (m_grid == null || m_grid.IsDisposed)
            {
                return;
            }

            if (m_grid.Rows.Count == 0)
            {
                return;
            }

            iGRow row = null;
            if (m_grid.CurRow == null)
            {
                row = FirstVisibleRow();
            }
            else
            {
                row = NextVisibleRow();
            }

            // Happens when every row is hidden.
            if (row == null)
            {
                return;
            }

            // Scrolls one wheel step early when the row's bottom plus a 5-pixel margin passes the
            // grid's height, for example Y 380 + height 20 + 5 = 405 > 400.
            if (row.Y + row.Height + 5 > m_grid.Height)
            {
                m_grid.PerformAction(iGActions.ScrollWheelDown);
            }

            m_grid.PerformAction(iGActions.FocusCurrentCell);
            m_grid.PerformAction(iGActions.ClearSelectedCells);
            m_grid.CurRow = row;
            m_grid.CurRow.Selected = true;
            m_grid.CurRow.EnsureVisible();

            m_prntMarketWatch.MarketWatch_Grid.ChangedRow();
        }

        public void ResetScrolling()
        {
            m_grid.PerformAction(iGActions.FocusCurrentCell);
            m_grid.PerformAction(iGActions.ClearSelectedCells);
            // With no current row, the next tick starts again from FirstVisibleRow.
            m_grid.CurRow = null;
        }
    }
}
