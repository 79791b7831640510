/*
 * Builds descriptions of the columns a market watch can show, drawing on a keyed table of
 * registered columns and on the custom, technical strategy, financial and free column services.
 * GetAllColumnsInfo filters the table by owner and appends entries from each service whose
 * category flag is set; GetColumnInfo resolves one key, trying the table first and then each
 * service in a fixed order. GetColumnValueType and GetColumnInfo_ColumnValueFormat follow that
 * same order to answer a single property without building a whole entry. IsColumnsAuthorized
 * resolves each key through GetColumnInfo, groups the results by category, and either checks the
 * group itself or hands it to the owning service.
 */
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using TickerChartLive.Services.FinancialColumn;
using TickerChartLive.Services.FreeColumns;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.AvailableColumns
{
    public partial class AvailableColumnsService
    {
        /// <summary>
        /// Asks GetAllColumnsInfo for market watch columns with every extra category flag set, then
        /// removes three fixed names from the result. Because both free column flags are passed,
        /// the string-and-numeric branch wins there, so string free columns are kept. Any exception
        /// is logged and gives an empty array rather than a partial list.
        /// </summary>
        public AvailableColumnInfo[] GetAllSortingColumnsInfo()
        {
            try
            {
                AvailableColumnInfo[] allColumnInfo = GetAllColumnsInfo(ColumnOwner.MarketWatch, AvailableColumnCategory.FreeColumns | AvailableColumnCategory.FinancialColumns | AvailableColumnCategory.TechnicalStrategy | AvailableColumnCategory.CustomColumns | AvailableColumnCategory.NumericFreeColumns | AvailableColumnCategory.StringAndNumericFreeColumns | AvailableColumnCategory.PredifinedFinancialColumns);

                var lstColumnInfo = new List<AvailableColumnInfo>();


                foreach (var column in allColumnInfo)
                {
                    // A column is kept only if its Name differs from all three fixed names; the
                    // comparison is exact and case-sensitive.
                    if (
                        (column.Name != bv.ajj.tE1kD1vbB(13332)) &&
                        (column.Name != bv.ajj.tE1kD1vbB(25582)) &&
                        (column.Name != bv.ajj.tE1kD1vbB(20298))
                       )
                    {
                        lstColumnInfo.Add(column);
                    }
                }
                return lstColumnInfo.ToArray();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return new AvailableColumnInfo[] { };
        }

        /// <summary>
        /// Starts with the registered columns whose Owners include ownerType, then appends entries
        /// built from each service whose flag is set in neededInculdedColumnsCategories. With the
        /// default None, only registered columns are returned. The appended entries always list
        /// MarketWatch as their only owner, whatever ownerType was asked for. Items go in a fixed
        /// order: registered, predefined financial, custom, technical strategy, financial, then
        /// free columns.
        /// </summary>
        public AvailableColumnInfo[] GetAllColumnsInfo(ColumnOwner ownerType, AvailableColumnCategory neededInculdedColumnsCategories = AvailableColumnCategory.None)
        {
            try
            {
                var lstAvailableCoulmnInfo = new List<AvailableColumnInfo>();

                // Order follows the enumeration order of _AvailableColumns.Values.
                foreach (AvailableColumnInfo ColumnInfo in _AvailableColumns.Values)
                {
                    if (ColumnInfo.Owners.Contains(ownerType))
                    {
                        lstAvailableCoulmnInfo.Add(ColumnInfo);
                    }
                }

                // Each predefined key is looked up again through GetFinancialColumn to get its Id
                // and Caption; the entry is then built with the FinancialPredifineColumn category.
                if (neededInculdedColumnsCategories.HasFlag(AvailableColumnCategory.PredifinedFinancialColumns))
                {
                    foreach (var colKey in FinancialColumnService.Instance.GetPredifinedFinancialColumns())
                    {
                        var info = FinancialColumnService.Instance.GetFinancialColumn(colKey);
                        lstAvailableCoulmnInfo.Add(new AvailableColumnInfo(ColumnCategory.FinancialPredifineColumn, info.Id, info.Caption, ColumnValueType.UnsetValue, ColumnValueFormat.ByDefaultFormat, new List<ColumnOwner>() { ColumnOwner.MarketWatch }, 100, ColumnColor.DefaultColor, ColumnDoubleClickWindow.FinancialInfoWindow, ColumnFont.Default));
                    }
                }

                if (neededInculdedColumnsCategories.HasFlag(AvailableColumnCategory.CustomColumns))
                {
                    // Local, global and shared custom columns are all requested, and each caption
                    // is wrapped between two fixed strings.
                    var customColumns = CustomColumnService.Instance.GetAllAvailableCustomColumns(CustomColumnsIncludedType.Local | CustomColumnsIncludedType.Global | CustomColumnsIncludedType.Shared);
                    foreach (var customColumn in customColumns)
                    {
                        lstAvailableCoulmnInfo.Add(new AvailableColumnInfo(ColumnCategory.CustomColumn, customColumn.Id, bv.ajj.tE1kD1vbB(67220) + customColumn.Caption + bv.ajj.tE1kD1vbB(80038), ColumnValueType.UnsetValue, ColumnValueFormat.ByDefaultFormat, new List<ColumnOwner>() { ColumnOwner.MarketWatch }, 100, ColumnColor.DefaultColor, ColumnDoubleClickWindow.CustumColumnWindow, ColumnFont.Default));
                    }
                }

                if (neededInculdedColumnsCategories.HasFlag(AvailableColumnCategory.TechnicalStrategy))
                {
                    var lstStrategies = TechnicalStrategyService.Instance.GetAllTechnicalStrategies(
                         TechnicalStrategyiesIncludedType.Local | TechnicalStrategyiesIncludedType.Global | TechnicalStrategyiesIncludedType.Shared);

                    // Only this service's result is checked for null; the other services' lists
                    // are enumerated directly.
                    if (lstStrategies != null)
                    {
                        foreach (var strategy in lstStrategies)
                        {
                            // The caption is built from the strategy caption, a fixed string, the
                            // interval's CurrentName and another fixed string, the same shape
                            // GetColumnInfo builds when captionWithInterval is true.
                            lstAvailableCoulmnInfo.Add(new AvailableColumnInfo(ColumnCategory.TechnicalStrategy, strategy.Id, strategy.Caption + bv.ajj.tE1kD1vbB(14262) + strategy.StrategyInterval.CurrentName() + bv.ajj.tE1kD1vbB(5048), ColumnValueType.UnsetValue, ColumnValueFormat.ByDefaultFormat, new List<ColumnOwner>() { ColumnOwner.MarketWatch }, 100, ColumnColor.DefaultColor, ColumnDoubleClickWindow.TechnicalStrategyWindow, ColumnFont.Default));
                        }
                    }
                }

                if (neededInculdedColumnsCategories.HasFlag(AvailableColumnCategory.FinancialColumns))
                {
                    var lstFinanciasColumn = FinancialColumnService.Instance.GetAllFinancialColumns(FinancialColumnsIncludedType.Local | FinancialColumnsIncludedType.Global | FinancialColumnsIncludedType.Shared);
                    foreach (var column in lstFinanciasColumn)
                    {
                        lstAvailableCoulmnInfo.Add(new AvailableColumnInfo(ColumnCategory.FinancialColumn, column.Id, column.Caption, ColumnValueType.UnsetValue, ColumnValueFormat.ByDefaultFormat, new List<ColumnOwner>() { ColumnOwner.MarketWatch }, 100, ColumnColor.DefaultColor, ColumnDoubleClickWindow.FinancialInfoWindow, ColumnFont.Default));
                    }

                }

                // The two free column flags are exclusive in effect: when
                // StringAndNumericFreeColumns is set, the NumericFreeColumns branch is skipped
                // even if that flag is also set.
                if (neededInculdedColumnsCategories.HasFlag(AvailableColumnCategory.StringAndNumericFreeColumns))
                {
                    var lstFreeColumns = FreeColumnsService.Instance.GetAllFreeColumnsInfo(FreeColumnsIncludedType.Local | FreeColumnsIncludedType.Global | FreeColumnsIncludedType.Shared);
                    foreach (var column in lstFreeColumns)
                    {
                        // Numeric free columns get NumberValue with the default format; all others
                        // get StringValue with the StringValue format.
                        ColumnValueType valueType = column.IsNumeric ? ColumnValueType.NumberValue : ColumnValueType.StringValue;
                        ColumnValueFormat valueFormat = column.IsNumeric ? ColumnValueFormat.ByDefaultFormat : ColumnValueFormat.StringValue;
                        lstAvailableCoulmnInfo.Add(new AvailableColumnInfo(ColumnCategory.FreeColumn, column.Id, column.Caption, valueType, valueFormat, new List<ColumnOwner>() { ColumnOwner.MarketWatch }, 100, ColumnColor.DefaultColor, ColumnDoubleClickWindow.TechnicalStrategyWindow, ColumnFont.Default));

                    }
                }

                else if (neededInculdedColumnsCategories.HasFlag(AvailableColumnCategory.NumericFreeColumns))
                {
                    // This branch asks only for local and shared free columns and keeps just the
                    // numeric ones.
                    var lstFreeColumns = FreeColumnsService.Instance.GetAllFreeColumnsInfo(FreeColumnsIncludedType.Local | FreeColumnsIncludedType.Shared);
                    foreach (var column in lstFreeColumns)
                    {
                        if (!column.IsNumeric) continue;
                        ColumnValueType valueType = column.IsNumeric ? ColumnValueType.NumberValue : ColumnValueType.StringValue;
                        ColumnValueFormat valueFormat = column.IsNumeric ? ColumnValueFormat.ByDefaultFormat : ColumnValueFormat.StringValue;
                        lstAvailableCoulmnInfo.Add(new AvailableColumnInfo(ColumnCategory.FreeColumn, column.Id, column.Caption, valueType, valueFormat, new List<ColumnOwner>() { ColumnOwner.MarketWatch }, 100, ColumnColor.DefaultColor, ColumnDoubleClickWindow.TechnicalStrategyWindow, ColumnFont.Default));

                    }
                }

                // An empty list falls through to the same empty array returned after an exception,
                // so callers always get an array, never null.
                if (lstAvailableCoulmnInfo.Count > 0)
                {
                    return lstAvailableCoulmnInfo.ToArray();
                }
            }
            catch (Exception ex)
            {
                // One failing service throws away everything gathered so far, including the
                // registered columns.
                ServerLogger.Instance.LogError(ex);
            }
            return new AvailableColumnInfo[] { };
        }

        /// <summary>
        /// Returns an array of the same length and order as arrVisibleColumns, one GetColumnInfo
        /// result per key with captionWithInterval left true. Keys that no source recognises leave
        /// null at their position, so callers must check each element.
        /// </summary>
        public AvailableColumnInfo[] GetColumnsInfo(string[] arrVisibleColumns)
        {
            AvailableColumnInfo[] arrColumnInfo = new AvailableColumnInfo[arrVisibleColumns.Length];

            for (int i = 0; i < arrVisibleColumns.Length; i++)
            {
                arrColumnInfo[i] = GetColumnInfo(arrVisibleColumns[i]);
            }
            return arrColumnInfo;
        }

        /// <summary>
        /// Returns the registered entry when the key is in _AvailableColumns. Otherwise it asks the
        /// custom, technical strategy, financial and free column services in that order, and the
        /// first one that claims the key builds a new entry. Unknown keys, and keys whose service
        /// returns no details, give null. Registered entries come back as stored; the others are
        /// built fresh on each call.
        /// </summary>
        public AvailableColumnInfo GetColumnInfo(string colKey, bool captionWithInterval = true)
        {

            if (_AvailableColumns.Contains(colKey))
            {
                // The cast uses as, so a stored value of another type comes back as null rather
                // than throwing.
                return _AvailableColumns[colKey] as AvailableColumnInfo;
            }

            if (CustomColumnService.Instance.IsCustomColumn(colKey))
            {
                var customColumnInfo = CustomColumnService.Instance.GetCustomColumnInfo(colKey);
                if (customColumnInfo == null) return null;
                return new AvailableColumnInfo(ColumnCategory.CustomColumn, customColumnInfo.Id, customColumnInfo.Caption, ColumnValueType.UnsetValue, ColumnValueFormat.ByDefaultFormat, new List<ColumnOwner>() { ColumnOwner.MarketWatch }, 100, ColumnColor.DefaultColor, ColumnDoubleClickWindow.CustumColumnWindow, ColumnFont.Default);
            }
            else if (TechnicalStrategyService.Instance.IsTechnicalStrategyColumn(colKey))
            {
                var strategy = TechnicalStrategyService.Instance.GetTechnicalStrategy(colKey);
                if (strategy == null) return null;
                // A strategy is described only if its interval Name ends with one of four fixed
                // suffixes; any other interval makes the method return null, so callers such as
                // IsColumnsAuthorized will ignore the column.
                string interval = strategy.StrategyInterval.Name;
                if (!interval.EndsWith(bv.ajj.tE1kD1vbB(13638)) && !interval.EndsWith(bv.ajj.tE1kD1vbB(46794)) && !interval.EndsWith(bv.ajj.tE1kD1vbB(1665284)) && !interval.EndsWith(bv.ajj.tE1kD1vbB(1665270))) return null;

                // The display name comes from the interval record that TechnicalStrategyInterval
                // resolves from the interval's name, whereas GetAllColumnsInfo calls CurrentName
                // on the strategy's own interval.
                var strInfo = TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.GetIntervalInfoFromIntervalName(interval);
                // With captionWithInterval false only the bare strategy caption is used, without
                // the interval suffix.
                return new AvailableColumnInfo(ColumnCategory.TechnicalStrategy, strategy.Id, captionWithInterval ? strategy.Caption + bv.ajj.tE1kD1vbB(14262) + strInfo.CurrentName() + bv.ajj.tE1kD1vbB(5048) : strategy.Caption, ColumnValueType.UnsetValue, ColumnValueFormat.ByDefaultFormat, new List<ColumnOwner>() { ColumnOwner.MarketWatch }, 100, ColumnColor.DefaultColor, ColumnDoubleClickWindow.TechnicalStrategyWindow, ColumnFont.Default);

            }
            else if (FinancialColumnService.Instance.IsFinancialColumn(colKey))
            {
                var column = FinancialColumnService.Instance.GetFinancialColumn(colKey);
                if (column == null) return null;
                return new AvailableColumnInfo(ColumnCategory.FinancialColumn, column.Id, column.Caption, ColumnValueType.UnsetValue, ColumnValueFormat.ByDefaultFormat, new List<ColumnOwner>() { ColumnOwner.MarketWatch }, 100, ColumnColor.DefaultColor, ColumnDoubleClickWindow.FinancialInfoWindow, ColumnFont.Default);

            }
            else if (FreeColumnsService.Instance.IsFreeColumn(colKey))
            {
                // The free column's details are fetched after IsFreeColumn has accepted the key.
                var column = FreeColumnsService.Instance.GetFreeColumnInfo(colKey);

                ColumnValueType valueType = column.IsNumeric ? ColumnValueType.NumberValue : ColumnValueType.StringValue;
                ColumnValueFormat valueFormat = column.IsNumeric ? ColumnValueFormat.ByDefaultFormat : ColumnValueFormat.StringValue;
                return new AvailableColumnInfo(ColumnCategory.FreeColumn, column.Id, column.Caption, valueType, valueFormat, new List<ColumnOwner>() { ColumnOwner.MarketWatch }, 100, ColumnColor.DefaultColor, ColumnDoubleClickWindow.TechnicalStrategyWindow, ColumnFont.Default);
            }

            return null;
        }

        /// <summary>
        /// Gives the stored ValueType for registered keys and UnsetValue for custom, technical
        /// strategy and financial keys. Free columns give NumberValue or StringValue from
        /// IsNumeric. A key no source recognises falls through to NumberValue, not UnsetValue.
        /// </summary>
        public ColumnValueType GetColumnValueType(string colKey)
        {
            if (_AvailableColumns.Contains(colKey))
            {
                return (_AvailableColumns[colKey] as AvailableColumnInfo).ValueType;
            }

            if (CustomColumnService.Instance.IsCustomColumn(colKey))
            {
                return ColumnValueType.UnsetValue;
            }
            else if (TechnicalStrategyService.Instance.IsTechnicalStrategyColumn(colKey))
            {
                return ColumnValueType.UnsetValue;
            }
            else if (FinancialColumnService.Instance.IsFinancialColumn(colKey))
            {
                return ColumnValueType.UnsetValue;
            }
            else if (FreeColumnsService.Instance.IsFreeColumn(colKey))
            {
                return FreeColumnsService.Instance.GetFreeColumnInfo(colKey).IsNumeric ? ColumnValueType.NumberValue : ColumnValueType.StringValue;
            }

            return ColumnValueType.NumberValue;
        }

        /// <summary>
        /// Only registered columns and non-numeric free columns give a specific format; everything
        /// else, including numeric free columns, gives UnsetValue. This differs from GetColumnInfo,
        /// which builds numeric free columns with ByDefaultFormat.
        /// </summary>
        public ColumnValueFormat GetColumnInfo_ColumnValueFormat(string colKey)
        {
            if (_AvailableColumns.Contains(colKey))
            {
                return (_AvailableColumns[colKey] as AvailableColumnInfo).ValueFormat;
            }
            else if (FreeColumnsService.Instance.IsFreeColumn(colKey))
            {

                if (!(FreeColumnsService.Instance.GetFreeColumnInfo(colKey).IsNumeric))
                {
                    return ColumnValueFormat.StringValue;
                }
            }
            return ColumnValueFormat.UnsetValue;

        }

        /// <summary>
        /// Each category maps to a fixed index passed to TcTextTranslation.ArabizingFormText with
        /// one shared key. The indexes are not in enum order: CustomColumn uses 10,
        /// TechnicalStrategy 9 and FinancialColumn 14. Categories without a case, and any exception
        /// during translation, give an empty string.
        /// </summary>
        public string GetCategoryText(ColumnCategory category) {
            try
            {
                switch (category) {
                    case ColumnCategory.SymbolColumn:
                        return TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(2020166), 0);
                    case ColumnCategory.BasicColumn:
                        return TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(2020166), 1);
                    case ColumnCategory.CalcColumn:
                        return TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(2020166), 2);
                    case ColumnCategory.AskColumn:
                        return TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(2020166), 3);
                    case ColumnCategory.BidColumn:
                        return TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(2020166), 4);
                    case ColumnCategory.CloseColumn:
                        return TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(2020166), 5);
                    case ColumnCategory.CapitalColumn:
                        return TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(2020166), 6);
                    case ColumnCategory.FinancialPredifineColumn:
                        return TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(2020166), 7);
                    case ColumnCategory.IndexColumn:
                        return TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(2020166), 8);
                    case ColumnCategory.CustomColumn:
                        return TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(2020166), 10);
                    case ColumnCategory.TechnicalStrategy:
                        return TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(2020166), 9);
                    case ColumnCategory.FinancialColumn:
                        return TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(2020166), 14);
                    case ColumnCategory.SignalScreeningStrategy:
                        return TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(2020166), 11);
                    case ColumnCategory.NewsColumn:
                        return TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(2020166), 12);
                    case ColumnCategory.FreeColumn:
                        return TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(2020166), 13);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return "";
        }


        /// <summary>
        /// Returns true at once when the SkipAllRestrictions feature is authorized. Otherwise each
        /// key is resolved through GetColumnInfo and its Name placed in a set for its category, so
        /// duplicate names count once. Keys that resolve to null are skipped and never block the
        /// result. The local checks run first, then free, technical strategy, financial and custom
        /// columns go to their services in that order, and the first refusal returns false.
        /// </summary>
        public bool IsColumnsAuthorized(List<string> columns)
        {
            if (Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.SkipAllRestrictions))
                return true;

            // Symbol column names are collected here, but no later step checks this set, so symbol
            // columns never cause a refusal.
            var lstAvailableColumns = new HashSet<String>();
            var lstBasicColumns = new HashSet<String>();
            var lstCalcColumns = new HashSet<String>();
            var lstFinancialColumns = new HashSet<String>();
            var lstTechStrategy = new HashSet<String>();
            var lstCustomColumns = new HashSet<String>();
            var lstFreeColumns = new HashSet<String>();
            var otherColumns = new HashSet<String>();

            foreach (var col in columns)
            {
                var colInfo = GetColumnInfo(col);
                if (colInfo != null)
                {
                    var colName = colInfo.Name;
                    switch (colInfo.Category)
                    {
                        case ColumnCategory.SymbolColumn:
                            lstAvailableColumns.Add(colName);
                            break;
                        case ColumnCategory.BasicColumn:
                            lstBasicColumns.Add(colName);
                            break;
                        case ColumnCategory.CalcColumn:
                            lstCalcColumns.Add(colName);
                            break;
                        case ColumnCategory.TechnicalStrategy:
                            lstTechStrategy.Add(colName);
                            break;
                        case ColumnCategory.FinancialColumn:
                            lstFinancialColumns.Add(colName);
                            break;
                        case ColumnCategory.CustomColumn:
                            lstCustomColumns.Add(colName);
                            break;
                        case ColumnCategory.FreeColumn:
                            lstFreeColumns.Add(colName);
                            break;
                        // Any other category, such as ask, bid, close, capital, index, news or
                        // predefined financial, lands here and later refuses the whole request.
                        default:
                            otherColumns.Add(colName);
                            break;
                    }
                }
            }

            // Basic columns are allowed only if their Name is one of three fixed names. For
            // example, a list holding one allowed basic column and one other basic column returns
            // false here, before any service is consulted.
            foreach (var col in lstBasicColumns)
            {
                if (col != bv.ajj.tE1kD1vbB(1248230) &&
                    col != bv.ajj.tE1kD1vbB(23422) &&
                    col != bv.ajj.tE1kD1vbB(23642))
                {
                    return false;
                }
            }

            // Calc columns are allowed only if their Name equals one fixed name.
            foreach (var col in lstCalcColumns)
            {
                if (col != bv.ajj.tE1kD1vbB(13622))
                {
                    return false;
                }
            }

            // A single column from an unhandled category is enough to refuse the request.
            if (otherColumns.Count > 0)
                return false;

            // Each service receives its set even when empty; the request passes only if all four
            // services accept.
            if (!FreeColumnsService.Instance.IsFreeColumnsAuthorized(lstFreeColumns))
                return false;

            if (!TechnicalStrategyService.Instance.IsTechnicalStatregiesAuthorized(lstTechStrategy))
                return false;

            if (!FinancialColumnService.Instance.IsFinancialColumnsAuthorized(lstFinancialColumns))
                return false;

            if (!CustomColumnService.Instance.IsCustomColumnsAuthorized(lstCustomColumns))
                return false;

            return true;
        }
    }
}
