/*
 * Carries an account's key, name and type as three settable properties with no validation; the
 * balance class repeats these same three alongside its figures.
 */
using System;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Trading.TradeStation
{
    public class TradeStationAccountInfo
    {
        private string m_Key; public string Key { get { return m_Key; } set { m_Key = value; } }
        private string m_Name; public string Name { get { return m_Name; } set { m_Name = value; } }
        private TradeStationAccountType m_Type; public TradeStationAccountType Type { get { return m_Type; } set { m_Type = value; } }
    }
}
