/*
 * Carries an analyst's name and nickname as two plain read/write properties, with no defaults or
 * checks.
 */
namespace TickerChartLive.Services.Community.Analysis
{
    public class AnalystInfo
    {
        private string _AnalystName;
        private string _AnalystNickName;

        public string Name
        {
            get { return _AnalystName; }
            set { _AnalystName = value; }
        }

        public string NickName
        {
            get { return _AnalystNickName; }
            set { _AnalystNickName = value; }
        }
    }
}
