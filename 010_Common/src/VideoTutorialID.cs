/*
 * Identifies video tutorials; a Description attribute on a member holds the kebab-case key of its
 * tutorial. Members take implicit values from 0 in order, so themes through CustomMarkets reach
 * 68. Later members either alias an earlier one or have the explicit numbers 69 to 71, which carry
 * on that sequence. Aliases share the value and tutorial of their target, so the enum has fewer
 * distinct values than names.
 */
using System.ComponentModel;
namespace Common
{
    public enum VideoTutorialID
    {
        [Description("themes")]
        themes,

        [Description("change-font-size-type")]
        change_font_size_type,

        [Description("grid-colors")]
        grid_colors,

        [Description("colors-tabs")]
        colors_tabs,

        [Description("autohide-toolbar")]
        autohide_toolbar,

        [Description("watchlist")]
        watchlist,

        [Description("close-watchlist")]
        close_watchlist,

        [Description("auto-scroll")]
        auto_scroll,

        [Description("smart-columns")]
        smart_columns,

        [Description("company-summary-toolbar")]
        company_summary_toolbar,

        [Description("market-preopen")]
        market_preopen,

        [Description("myscreen")]
        myscreen,

        [Description("index-analysis")]
        index_analysis,

        [Description("historical-liquidity")]
        historical_liquidity,

        [Description("historical-trades")]
        historical_trades,

        [Description("add-alert")]
        add_alert,

        [Description("chart-default-period-interval")]
        chart_default_period_interval,

        /// <summary>
        /// The key reads control-number-of-digits although the member name is shortened;
        /// ApplicationSettings_DefaultChartValues_CalcCountedValues aliases this value, 17.
        /// </summary>
        [Description("control-number-of-digits")]
        control_num_digits,

        [Description("custom-interval")]
        custom_interval,

        [Description("candlestick-types")]
        candlestick_types,

        [Description("chart-center-page")]
        chart_center_page,

        [Description("mydrawings")]
        mydrawings,

        [Description("object-map")]
        object_map,

        [Description("chart-comparison")]
        chart_comparison,

        [Description("add-signature")]
        add_signature,

        [Description("market-scope-filter")]
        market_scope_filter,

        [Description("technical-signals-filter")]
        technical_signals_filter,

        [Description("conditional-formatting")]
        conditional_formatting,

        [Description("mw-notes")]
        mw_notes,

        [Description("secure-workspace")]
        secure_workspace,

        /// <summary>
        /// Value 30; Strategies and BackTestingWindow both alias it, so three names map to one
        /// tutorial key.
        /// </summary>
        [Description("technical-strategy")]
        technical_strategy,

        [Description("chart-elements-enhancement")]
        chart_element_enhancement,
        
        /// <summary>
        /// Value 32, shared by the WorkSpaces and SaveWorkspace aliases.
        /// </summary>
        [Description("workspace")]
        workspace,

        [Description("major-stakeholders")]
        major_stakeholders,

        [Description("mobile-filter")]
        mobile_filter,

        [Description("candlestick-scanner")]
        candlestick_scanner,

        [Description("harmonics-scanner")]
        harmonics_scanner,

        [Description("xabdc-drawer")]
        xabcd_drawer,

        [Description("abcd-drawer")]
        abcd_drawer,

        [Description("international-markets")]
        international_markets,

        [Description("nordevio")]
        nordevio,

        [Description("strategies-performance")]
        strategies_performance,

        [Description("companies-performance")]
        companies_performance,

        [Description("big-chart")]
        big_chart,

        [Description("strategy-historical-data")]
        strategy_historical_data,

        [Description("strategy-watch")]
        strategy_watch,

        [Description("write-trading-strategy")]
        write_trading_strategy,

        [Description("manage-alert")]
        manage_alert, 

        [Description("monitor-alert")]
        monitor_alert,

        [Description("filter-alert")]
        filter_alert,

        [Description("chart-alert")]
        chart_alert,
        
        [Description("line-alert")]
        line_alert,

        /// <summary>
        /// Value 52; from here members switch to PascalCase, and some have no Description, so a key
        /// lookup finds no attribute on them.
        /// </summary>
        [Description("expert-mode")]
        ExpertMode,
        /// <summary>
        /// Values 53 to 58 run through AlertsCenter with no Description attribute, so they have no
        /// tutorial key.
        /// </summary>
        Alert_New_Alert,
        Chart_Custom_Interval,
        ConditionalFormatting,
        ConditionDilaog_52,
        FiveBuiltInFormations,
        AlertsCenter,

        [Description("application-settings")]
        Application_Settings,

        [Description("double-click-action-properties")]
        DoubleClickActionProperties,

        [Description("market-depth")]
        MarketDepth,

        [Description("new-financial-column-tab")]
        NewFinancialColumnTab,

        [Description("possible-liquidity-tab-filter")]
        PossibleLiquidityTab_Filter,

        [Description("price-info-box")]
        PriceInfoBox,

        [Description("tooltip-chart-setting")]
        TooltipChartSetting,
        /// <summary>
        /// CompanyReports (66) and _General_Additional_52x (67) also carry no key.
        /// </summary>
        CompanyReports,
        _General_Additional_52x,

        /// <summary>
        /// Last implicit member, value 68; a member added before the aliases would take 69 and
        /// collide with Media_Type_Instant_Liquidity.
        /// </summary>
        [Description("custom-markets")]
        CustomMarkets,
        /// <summary>
        /// Aliases from here on repeat an earlier value and have no Description of their own; with
        /// duplicate values, .NET does not define which name ToString returns.
        /// </summary>
        AddFilterAlertForm = filter_alert,
        ApplicationSettings_Themes = themes,
        GridColors = grid_colors,
        MyScreen = myscreen,
        ShareHoldersScreen = major_stakeholders,
        TrendLineAlert = line_alert,
        WorkSpaces = workspace,
        SaveWorkspace = workspace,
        Notes = mw_notes,
        Chart_Features_TabColorDialog = colors_tabs,
        UseFilterScope = market_scope_filter,
        ApplicationSettings_DefaultChartValues_DefaultIntervalAndPeriods = chart_default_period_interval,
        ApplicationSettings_DefaultChartValues_CalcCountedValues = control_num_digits,
        MajorFeature_StyleSettings = candlestick_types,
        C49B4909_431A_42fb_B7C2_8AA650C82290 = company_summary_toolbar,
        Strategies = technical_strategy,
        StrategyCustomSettings = write_trading_strategy,
        BackTestingWindow = technical_strategy,
        Backtesting_Strategy = strategies_performance,
        LifeBackTesting_StrategyCompanyPerformance = companies_performance,
        BackTesting = strategy_watch,
        BacktestingHistorical = strategy_historical_data,
        /// <summary>
        /// _6x_Video through _11x_Video alias the scanner and drawer tutorials, values 35 to 38.
        /// </summary>
        _6x_Video = candlestick_scanner,
        _9x_Video = harmonics_scanner,
        _10x_Video = xabcd_drawer,
        _11x_Video = abcd_drawer,
        _General_Additional_54x = chart_comparison,
        /// <summary>
        /// Explicit 69 to 71 continue right after CustomMarkets; IndexAnalysisScreen and
        /// DATA_MarketPreOpen are new values, not aliases of index_analysis (12) or market_preopen
        /// (10).
        /// </summary>
        Media_Type_Instant_Liquidity = 69,
        IndexAnalysisScreen = 70,
        DATA_MarketPreOpen = 71,
        /// <summary>
        /// Aliases AlertsCenter, value 58, which has no Description.
        /// </summary>
        AlertList = AlertsCenter
    }
}
