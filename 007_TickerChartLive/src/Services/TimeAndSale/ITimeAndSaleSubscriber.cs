/*
 * Contract for a time-and-sale consumer that names its symbols and filter and receives batched
 * streamer updates.
 */
using System.Collections.Generic;

namespace TickerChartLive.Services.TimeAndSale
{
   public interface ITimeAndSaleSubscriber
   {
      HashSet<string> TimeAndSaleSymbols();

      TimeAndSaleFilterInfo TimeAndSaleAppliedFilterDetails();

      void PushTimeAndSaleUpdates(List<TimeAndSaleStreamerMessageInfo> updates);
   }
}
