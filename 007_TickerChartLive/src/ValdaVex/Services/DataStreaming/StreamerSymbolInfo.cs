/*
 * Describes one streaming subscription: a symbol, a mode and the topic service passed in at
 * construction, which only this class can replace. Topic joins mode and symbol as "Mode.Symbol",
 * so mode "RT" and symbol "ABC" give "RT.ABC". A null part prints as empty text.
 */
namespace TickerChartLive.Services.DataStreaming
{
    public class StreamerSymbolInfo
    {
        private string _Symbol;
        public string Symbol
        {
            get { return _Symbol; }
            set { _Symbol = value; }
        }

        private string _Mode;
        public string Mode
        {
            get { return _Mode; }
            set { _Mode = value; }
        }

        public string Topic
        {
            get
            {
                return string.Format("{0}.{1}", Mode, Symbol);
            }
        }

        private ITopicService _TopicService;
        public ITopicService TopicService
        {
            get { return _TopicService; }
            private set { _TopicService = value; }
        }


        public StreamerSymbolInfo(ITopicService topicService)
        {
            TopicService = topicService;
        }


    }
}
