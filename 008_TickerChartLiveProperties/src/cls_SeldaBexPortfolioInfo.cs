/*
 * Describes a serializable portfolio with a name, an id, a positions list and an account balance.
 * The constructor and Clear both leave Positions and AccountBalance non-null.
 */
using System;
using System.Collections.Generic;


namespace TickerChartLive_Properties
{
    [Serializable]
    public class cls_SeldaBexPortfolioInfo
    {
        public string PortfolioName;
        public string PortfolioID;
        public List<cls_SeldaBexPositionInfo> Positions;
        public cls_SeldaBexAccountBalance AccountBalance;

        public cls_SeldaBexPortfolioInfo()
        {
            AccountBalance = new cls_SeldaBexAccountBalance();
            Positions = new List<cls_SeldaBexPositionInfo>();
        }

        public void Clear()
        {
            // Empties the existing list in place, so anyone holding this list sees it empty. The
            // balance, by contrast, is replaced with a new object, and name and id are kept.
            Positions.Clear();
            AccountBalance = new cls_SeldaBexAccountBalance();
        }
    }
}
