/*
 * Plain data records with public fields and no behaviour. BaseMarketInfo holds the text fields
 * shared by every market and currency record. Each subclass adds fields: GeneralMarketInfo adds
 * open, high, low, close and the yearly range; RegionalMarketInfo adds volume and gainer/loser
 * counts; CommodityInfo adds a month; CurrencyInfo adds a rate. The shareholder report section
 * pairs raw all-string records with info types that keep typed DateTime and double values.
 */
using System;

namespace TickerChartLive.Services.DisableConfuserRenaming
{
    /// <summary>
    /// Every field here is a string, so numbers and dates stay as text until a consumer parses
    /// them.
    /// </summary>
    public class BaseMarketInfo
    {
        public string id;
        public string last_date;
        public string name;
        public string a_name;
        public string change;
        public string change_percentage;
        public string direction;
        public string year_begin_percentage;
    }

    public class GeneralMarketInfo : BaseMarketInfo
    {
        public string open;
        public string max;
        public string min;
        public string close;
        public string yearly_max;
        public string yearly_min;
    }

    public class RegionalMarketInfo : GeneralMarketInfo
    {
        public string volume;
        public string amount;
        public string contracts;
        public string gainers;
        public string losers;
        public string unchanged;
    }

    /// <summary>
    /// Adds nothing to GeneralMarketInfo, so it exists only to give international records their own
    /// type.
    /// </summary>
    public class InternationalMarketInfo : GeneralMarketInfo
    {
    }

    public class CommodityInfo : GeneralMarketInfo
    {
        public string month;
    }

    public class CurrencyInfo : BaseMarketInfo
    {
        public string rate;
    }

    /// <summary>
    /// Stands alone rather than deriving from the market types, so a chart point carries only its
    /// own date, price and period fields.
    /// </summary>
    public class ChartInfo
    {
        public string daily_date;
        public string open;
        public string max;
        public string min;
        public string close;
        public string rate;
        public string Period;
    }

    #region ShareHolder Changes Report

    public class clsCompnayJSONObject
    {
        public string id;
        public string company_name;
        public int count;
        public string ticker;
    }

    public class clsShareHolderJSONObject
    {
        public string id;
        public string holder_name;
        public int count;
    }

    /// <summary>
    /// Abstract, so only ShareHolderInfo or CompanyInfo can be created; both share a typed date and
    /// percentage.
    /// </summary>
    public abstract class GeneralItemInfo
    {
        public DateTime Date;
        public double ShareHolderPercent;
    }

    public class ShareHolderInfo : GeneralItemInfo
    {
        public string ShareHolderName;
        public string ShareHolderId;
    }

    public class CompanyInfo : GeneralItemInfo
    {
        public string CompanyId;
        public string CompanyName;
    }

    /// <summary>
    /// Every value, including percent and dates, is a string, unlike the typed fields in
    /// ChangesReportInfo.
    /// </summary>
    public class ReportJSONObject
    {
        public string company_id;
        public string holder_name;
        public string holder_percent;
        public string date;
        public string from;
        public string to;
        public string status;
    }

    /// <summary>
    /// Keeps every raw string field it inherits and adds typed from/to dates plus the company name
    /// and holder id.
    /// </summary>
    public class ChangesReportInfo : ReportJSONObject
    {
        public DateTime FromDate;
        public DateTime ToDate;
        public string CompanyName;
        public string ShareHolderId;
    }

    #endregion // ShareHolder Changes Report
}
