/*
 * Briefly highlights grid cells and later tells each grid to clear them. Highlight queues a cell
 * with an end time one second ahead. A worker thread, started when the singleton is built, wakes
 * every second and takes expired entries off the front of the queue. It groups them by their
 * finish-fade delegate and posts each group to the MDI window's UI thread. Because every entry
 * gets the same one-second lifetime, the queue stays in end-time order, so the worker stops at the
 * first entry that has not yet expired.
 */
using Common.Structures;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using TickerChartLive.Views.Screens.TickerChartMDI;

namespace TickerChartLive.Services.Highlight
{
    /// <summary>
    /// One pending highlight. It names the cell by row and column key and holds the callback that
    /// clears it; EndTime is the moment after which the worker may hand it to that callback.
    /// </summary>
    public class HighlightInfo
    {
        public string RowKey { get; private set; }
        public string ColKey { get; private set; }
        public DateTime EndTime { get; set; }
        public Delegate DelFinishFade { get; private set; }

        public HighlightInfo(string rowKey, string colKey, DateTime endTime, Delegate delFinishFade)
        {
            RowKey = rowKey;
            ColKey = colKey;
            EndTime = endTime;
            DelFinishFade = delFinishFade;
        }
    }

    public class HighlightService
    {
        /// <summary>
        /// Filled by Highlight on the caller's thread and drained by FinishFading on the worker
        /// thread.
        /// </summary>
        ConcurrentQueue<HighlightInfo> _highlightedList;

        private static HighlightService _Instance;
        /// <summary>
        /// Creates the service, and with it the worker thread, on first access.
        /// </summary>
        public static HighlightService GetInstance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new HighlightService();
                }

                return _Instance;
            }
        }

        private readonly object lockObj;

        private HighlightService()
        {
            lockObj = new object();
            _highlightedList = new ConcurrentQueue<HighlightInfo>();

            // FinishFading loops forever, so this thread lives as long as the process does.
            Thread threadStart = new Thread(FinishFading);

            threadStart.Start();

        }
        public void Highlight(string objectHashCode, string rowKey, string colKey, FinishFadeCellDelegate delFinishFade)
        {
            try
            {
                // When highlighting is switched off in the grid colour settings, nothing is queued
                // and no fade callback will fire for this cell.
                if (Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.IsHighlightEnabled)
                {
                    // Each cell is cleared between one and two seconds after this call. For
                    // example, with the worker waking at t=1.0 s and t=2.0 s, a cell queued at
                    // t=0.3 s (end 1.3 s) is still live at 1.0 s and is handed back at 2.0 s.
                    _highlightedList.Enqueue(new HighlightInfo(rowKey, colKey, DateTime.Now.AddMilliseconds(1000), delFinishFade));
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        public delegate void FinishFadeCellDelegate(List<HighlightInfo> highlights);

        /// <summary>
        /// Each pass collects every expired entry into one list per callback, so each grid gets a
        /// single UI call per second rather than one per cell.
        /// </summary>
        private void FinishFading()
        {
            while (true)
            {
                try
                {
                    Thread.Sleep(1000);

                    Dictionary<Delegate, List<HighlightInfo>> highlightList = new Dictionary<Delegate, List<HighlightInfo>>();

                    while (_highlightedList.Count() > 0)
                    {
                        HighlightInfo highlightInfo = _highlightedList.Peek();

                        // A null entry is removed without being reported, so it cannot block the
                        // entries behind it.
                        if (highlightInfo == null || DateTime.Now >= highlightInfo.EndTime)
                        {
                            if (highlightInfo != null)
                            {
                                // Delegates that share the same target and method compare equal,
                                // so cells from the same grid's callback end up in the same list.
                                if (highlightList.ContainsKey(highlightInfo.DelFinishFade))
                                {
                                    highlightList[highlightInfo.DelFinishFade].Add(highlightInfo);
                                }
                                else
                                {
                                    highlightList.Add(highlightInfo.DelFinishFade, new List<HighlightInfo>() { highlightInfo });
                                }
                            }

                            _highlightedList.Dequeue();
                        }
                        else
                        {
                            // Entries behind this one were queued later and so expire later, which
                            // is why stopping here loses nothing.
                            break;
                        }
                    }

                    // Expired entries are already off the queue at this point. If the MDI window
                    // has no handle yet, these batches are dropped and those cells get no
                    // callback.
                    if (highlightList.Count > 0 && MDI.Instance.IsHandleCreated)
                    {
                        foreach (var item in highlightList)
                        {
                            // BeginInvoke does not wait, so the worker goes back to sleep while
                            // the UI thread clears the cells.
                            MDI.Instance.BeginInvoke(item.Key, new object[] { item.Value });
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logging and continuing keeps the loop alive after one failed pass.
                    Common.ServerLogger.ServerLogger.Instance.LogError(ex);
                }
            }
        }
    }
}
