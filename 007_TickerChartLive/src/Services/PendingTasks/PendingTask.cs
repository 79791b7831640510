/*
 * Plain data holder for one deferred request: an Identifier that PendingTasksService compares to
 * drop duplicates, a Type that selects its handling branch, and untyped Data that is converted to
 * a string when processed.
 */
using System;

namespace TickerChartLive.Services.PendingTasks
{
    public class PendingTask
    {
        #region  Properties

        private string _identifier;

        public string Identifier
        {
            get { return _identifier; }
            set { _identifier = value; }
        }

        private PendingTaskType _type;

        public PendingTaskType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        private object _data;

        public object Data
        {
            get { return _data; }
            set { _data = value; }
        }
        
        #endregion
    }
}
