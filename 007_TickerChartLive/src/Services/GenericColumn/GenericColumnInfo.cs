/*
 * Keeps one shared list of screen listeners for column operations and passes each fired operation
 * to them. Unless the column is a FreeColumnInfo, it first clears the quote snapshot held under
 * the column's Id. GenericColumnInfo is the base that carries a column's Id, caption and
 * conditional-format id.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using TickerChartLive.Services.FreeColumns;
using TickerChartLive.Services.Quotes;

namespace TickerChartLive.Services.GenericColumn
{


    public class GenericColumnHandler
    {
        /// <summary>
        /// The column type that a filter condition names after its #REQ= marker for a technical
        /// strategy.
        /// </summary>
        public const string TECHNICAL_STRATEGY = "TECHNICAL_STRATEGY";

        private static GenericColumnHandler instance;
        private List<IGenericColumnListener> Listeners;

        /// <summary>
        /// Built on first read, and the same object is returned on every later read.
        /// </summary>
        public static GenericColumnHandler Instance
        {
            get
            {
                if (instance == null)
                    instance = new GenericColumnHandler();
                return instance;
            }
        }

        private GenericColumnHandler()
        {
            Listeners = new List<IGenericColumnListener>();
        }

        public void RegisterListener(IGenericColumnListener listener)
        {
            Listeners.Add(listener);
        }

        public void UnRegisterListener(IGenericColumnListener listener)
        {
            Listeners.Remove(listener);
        }

        /// <summary>
        /// ClearSnapshot runs before any listener is called, and listeners are called in the order
        /// they registered.
        /// </summary>
        public void NotifyScreens_GenericColumnOperationFired(GenericColumnInfo columnInfo, GenericColumnOperationType operationType)
        {

            if (!(columnInfo is FreeColumnInfo))
            {
                QuotesTopicService.Instance.ClearSnapshot(columnInfo.Id);
            }
            foreach (IGenericColumnListener listener in Listeners)
            {
                listener.HandleGenericColumnOperationFired(columnInfo, operationType);
            }
        }
    }

    public abstract class GenericColumnInfo
    {
        public string Id { get; set; }
        public string Caption { get; set; }
        public string ConditionalFormatId { get; set; }
        /// <summary>
        /// Newtonsoft.Json neither writes nor reads this property when a column is serialized.
        /// </summary>
        [JsonIgnore()]
        public bool IsSecure { get; set; }
    }
}
