/*
 * Rewrites the captions of a screen's available grid columns while keeping every other column
 * setting. GetAvailableColumnsWithNewCaptions copies each AvailableColumnInfo into a new instance.
 * The new instance's caption comes from GetColumnNewCaption, which matches the screen name and
 * column name against a fixed set of cases and otherwise keeps the old caption. The service is
 * reached through a lazily created single instance. AvailableColumnInfo holds one column's
 * settings, whose properties only its constructor can set.
 */
using Common;
using System;
using System.Collections.Generic;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Services.AvailableColumns
{
    public class AvailableColumnsCaptionService
    {
        static AvailableColumnsCaptionService instance;
        /// <summary>
        /// Created on the first read of Instance and returned on every later read; the private
        /// constructor keeps other code from creating more instances.
        /// </summary>
        public static AvailableColumnsCaptionService Instance
        {
            get
            {
                if (instance == null)
                    instance = new AvailableColumnsCaptionService();

                return instance;
            }
        }

        AvailableColumnsCaptionService()
        {

        }

        /// <summary>
        /// Returns new column objects in the same order as the input and leaves the input
        /// unchanged, so three columns in give three columns out. Each copy shares its source's
        /// Owners list object. An empty input gives an empty array.
        /// </summary>
        public AvailableColumnInfo[] GetAvailableColumnsWithNewCaptions(string screenName,
            AvailableColumnInfo[] currentAvailableColumns)
        {
            var toRet = new List<AvailableColumnInfo>();

            foreach (AvailableColumnInfo colInfo in currentAvailableColumns)
            {
                string newCaption = GetColumnNewCaption(screenName, colInfo.Name, colInfo.Caption);

                // Every argument is passed explicitly, including the optional ones, so theme
                // color, double-click window and font are copied rather than reset to their
                // defaults.
                AvailableColumnInfo newColInfo = new AvailableColumnInfo(colInfo.Category, colInfo.Name, newCaption,
                    colInfo.ValueType, colInfo.ValueFormat, colInfo.Owners, colInfo.Width, colInfo.ThemeColor,
                    colInfo.MarketWatchDoubleClickWindow, colInfo.ColumnUsedFont);

                toRet.Add(newColInfo);
            }

            if(toRet.Count > 0)
                return toRet.ToArray();
            return new AvailableColumnInfo[0];
        }

        /// <summary>
        /// Matches the column name first, then the screen name; any pair not listed keeps
        /// oldCaption. For example, column "Name" on "cls_MarketWatchGrid" gets translated text 7,
        /// while "Name" on any other unlisted screen keeps its caption.
        /// </summary>
        string GetColumnNewCaption(string screenName, string columnKey, string oldCaption)
        {
            if(columnKey == "Name")
            {
                if(screenName == "cls_Screens_HistoricalSignals" || screenName == "cls_Screens_StrategyBackTesting_StrategyWatch"
                    || screenName == "cls_Screens_StrategyWatch")
                {
                    return TcTextTranslation.ArabizingFormText("اسم الشركة", 163);
                }
                else if(screenName == "cls_MarketWatch" || screenName == "cls_MarketWatchGrid")
                {
                    return TcTextTranslation.ArabizingFormText("اسم", 7);
                }
            }
            else if(columnKey == "Symbol")
            {
                if (screenName == "cls_MarketWatch_SelectColumnsGrid")
                {
                    return TcTextTranslation.ArabizingFormText("اسم", 7);
                }
                else if(screenName == "cls_Watchlist_Settings_SelectColumnsGrid")
                {
                    // Removes every occurrence of the translated text for 188 from the existing
                    // caption instead of replacing the caption outright.
                    return ConversionUtils.ToString(oldCaption).Replace(TcTextTranslation.ArabizingFormText(" ", 188), "");
                }
            }
            else if(columnKey == "CompanySymbol")
            {
                if (screenName == "cls_StrategyWatchSignalSummary_SelectColumnsGrid")
                {
                    return ConversionUtils.ToString(oldCaption).Replace(TcTextTranslation.ArabizingFormText(" ", 188), "");
                }
            }

            return oldCaption;
        }
    }

    public class AvailableColumnInfo
    {
        string name;
        ColumnCategory category;
        string caption;
        ColumnValueType valueType;
        ColumnValueFormat valueFormat;
        List<ColumnOwner> owners;
        int width;
        ColumnColor themeColor;
        TickerChartLive_Properties.ColumnDoubleClickWindow marketWatchDoubleClickWindow;
        ColumnFont columnUsedFont;

        public string Name { get => name; private set => name = value; }

        public ColumnCategory Category { get => category; private set => category = value; }
        public string Caption { get => caption; private set => caption = value; }
        public ColumnValueType ValueType { get => valueType; private set => valueType = value; }
        public ColumnValueFormat ValueFormat { get => valueFormat; private set => valueFormat = value; }
        public List<ColumnOwner> Owners { get => owners; private set => owners = value; }
        public int Width { get => width; private set => width = value; }
        public ColumnColor ThemeColor { get => themeColor; private set => themeColor = value; }
        public TickerChartLive_Properties.ColumnDoubleClickWindow MarketWatchDoubleClickWindow { get => marketWatchDoubleClickWindow; private set => marketWatchDoubleClickWindow = value; }
        public ColumnFont ColumnUsedFont { get => columnUsedFont; private set => columnUsedFont = value; }

        /// <summary>
        /// True whenever the font is Default. With any other font it is true only for non-string
        /// value types, so a StringValue column with a non-default font is the one case that yields
        /// false.
        /// </summary>
        public bool NeedNumbersFont
        {
            get
            {
                if (ColumnUsedFont == ColumnFont.Default)
                    return true;

                return (ValueType != ColumnValueType.StringValue);
            }
        }

        /// <summary>
        /// Only the first seven arguments are required; an omitted color, window or font falls back
        /// to DefaultColor, settings and Default. The owner list is stored as given.
        /// </summary>
        public AvailableColumnInfo(ColumnCategory category, string name, string caption,
            ColumnValueType valueType, ColumnValueFormat formatType,
            List<ColumnOwner> ownerType, int colWidth, ColumnColor colTheme = ColumnColor.DefaultColor,
            TickerChartLive_Properties.ColumnDoubleClickWindow defaultWindow = TickerChartLive_Properties.ColumnDoubleClickWindow.settings,
            ColumnFont columnUsedFont = ColumnFont.Default
            )
        {
            Category = category;
            Name = name;
            Caption = caption;
            ValueType = valueType;
            ValueFormat = formatType;
            Owners = ownerType;

            Width = colWidth;
            ThemeColor = colTheme;
            MarketWatchDoubleClickWindow = defaultWindow;
            ColumnUsedFont = columnUsedFont;
        }
    }
}
