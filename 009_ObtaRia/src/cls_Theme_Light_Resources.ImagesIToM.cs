namespace ObtaRia {
    internal partial class cls_Theme_Light_Resources {
        
        internal static System.Drawing.Bitmap inchart_toolbar_width_2 {
            get {
                object obj = ResourceManager.GetObject("inchart_toolbar_width_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap inchart_toolbar_width_21 {
            get {
                object obj = ResourceManager.GetObject("inchart_toolbar_width_21", resourceCulture);
                return ((System.Drawing.Bitmap)obj);
            }
        }

        internal static System.Drawing.Bitmap inchart_toolbar_width_3 {
            get {
                object obj = ResourceManager.GetObject("inchart_toolbar_width_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap inchart_toolbar_width_31 {
            get {
                object obj = ResourceManager.GetObject("inchart_toolbar_width_31", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap inchart_toolbar_width_4 {
            get {
                object obj = ResourceManager.GetObject("inchart_toolbar_width_4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap inchart_toolbar_width_41 {
            get {
                object obj = ResourceManager.GetObject("inchart_toolbar_width_41", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap inchart_toolbar_width_5 {
            get {
                object obj = ResourceManager.GetObject("inchart_toolbar_width_5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap inchart_toolbar_width_51 {
            get {
                object obj = ResourceManager.GetObject("inchart_toolbar_width_51", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static System.Drawing.Icon index_analysis {
            get {
                object obj = ResourceManager.GetObject("index_analysis", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap index_analysis_large_icon {
            get {
                object obj = ResourceManager.GetObject("index_analysis_large_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap index_analysis_small_icon {
            get {
                object obj = ResourceManager.GetObject("index_analysis_small_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap indicatorbuilder_formulaeditor_formula {
            get {
                object obj = ResourceManager.GetObject("indicatorbuilder_formulaeditor_formula", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap indicatorbuilder_formulaeditor_function {
            get {
                object obj = ResourceManager.GetObject("indicatorbuilder_formulaeditor_function", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap indicatorbuilder_formulaeditor_indicators {
            get {
                object obj = ResourceManager.GetObject("indicatorbuilder_formulaeditor_indicators", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap indicatorbuilder_formulaeditor_parameter {
            get {
                object obj = ResourceManager.GetObject("indicatorbuilder_formulaeditor_parameter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap indicators_category {
            get {
                object obj = ResourceManager.GetObject("indicators_category", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap instant_detailed_quote {
            get {
                object obj = ResourceManager.GetObject("instant_detailed_quote", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap instant_detailed_quote_settings {
            get {
                object obj = ResourceManager.GetObject("instant_detailed_quote_settings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Icon instant_liquidity {
            get {
                object obj = ResourceManager.GetObject("instant_liquidity", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Bitmap international_indices {
            get {
                object obj = ResourceManager.GetObject("international_indices", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap international_indices_toolbar {
            get {
                object obj = ResourceManager.GetObject("international_indices_toolbar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap invert_scale {
            get {
                object obj = ResourceManager.GetObject("invert_scale", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap large_analytics {
            get {
                object obj = ResourceManager.GetObject("large_analytics", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap large_trades {
            get {
                object obj = ResourceManager.GetObject("large_trades", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Icon large_trades1 {
            get {
                object obj = ResourceManager.GetObject("large_trades1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Bitmap last_news {
            get {
                object obj = ResourceManager.GetObject("last_news", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap latest_news {
            get {
                object obj = ResourceManager.GetObject("latest_news", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap layout_1 {
            get {
                object obj = ResourceManager.GetObject("layout_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap layout_1_selected {
            get {
                object obj = ResourceManager.GetObject("layout_1_selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap layout_2 {
            get {
                object obj = ResourceManager.GetObject("layout_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap layout_2_selected {
            get {
                object obj = ResourceManager.GetObject("layout_2_selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap layout_3 {
            get {
                object obj = ResourceManager.GetObject("layout_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap layout_3_selected {
            get {
                object obj = ResourceManager.GetObject("layout_3_selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap layout_4 {
            get {
                object obj = ResourceManager.GetObject("layout_4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap layout_4_selected {
            get {
                object obj = ResourceManager.GetObject("layout_4_selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap layout_5 {
            get {
                object obj = ResourceManager.GetObject("layout_5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap layout_5_selected {
            get {
                object obj = ResourceManager.GetObject("layout_5_selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap layout_6 {
            get {
                object obj = ResourceManager.GetObject("layout_6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap layout_6_selected {
            get {
                object obj = ResourceManager.GetObject("layout_6_selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap layout_7 {
            get {
                object obj = ResourceManager.GetObject("layout_7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap layout_7_selected {
            get {
                object obj = ResourceManager.GetObject("layout_7_selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap left_arrow {
            get {
                object obj = ResourceManager.GetObject("left_arrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap less_than {
            get {
                object obj = ResourceManager.GetObject("less_than", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap less_than_hover {
            get {
                object obj = ResourceManager.GetObject("less_than_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap less_than_or_equal {
            get {
                object obj = ResourceManager.GetObject("less_than_or_equal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap less_than_or_equal_hover {
            get {
                object obj = ResourceManager.GetObject("less_than_or_equal_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static System.Drawing.Icon level2_order {
            get {
                object obj = ResourceManager.GetObject("level2_order", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static System.Drawing.Icon level2_price {
            get {
                object obj = ResourceManager.GetObject("level2_price", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Bitmap liked {
            get {
                object obj = ResourceManager.GetObject("liked", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap likes {
            get {
                object obj = ResourceManager.GetObject("likes", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap likes_hover {
            get {
                object obj = ResourceManager.GetObject("likes_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap lock_large {
            get {
                object obj = ResourceManager.GetObject("lock_large", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap lock_small {
            get {
                object obj = ResourceManager.GetObject("lock_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap login {
            get {
                object obj = ResourceManager.GetObject("login", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap login_separator {
            get {
                object obj = ResourceManager.GetObject("login_separator", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap logo_live_small {
            get {
                object obj = ResourceManager.GetObject("logo_live_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap logout {
            get {
                object obj = ResourceManager.GetObject("logout", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap losers {
            get {
                object obj = ResourceManager.GetObject("losers", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap mail_close {
            get {
                object obj = ResourceManager.GetObject("mail_close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap mail_open {
            get {
                object obj = ResourceManager.GetObject("mail_open", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap main_btn_close {
            get {
                object obj = ResourceManager.GetObject("main_btn_close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap main_btn_close_hover {
            get {
                object obj = ResourceManager.GetObject("main_btn_close_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap main_btn_collapse {
            get {
                object obj = ResourceManager.GetObject("main_btn_collapse", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap main_btn_collapse_hover {
            get {
                object obj = ResourceManager.GetObject("main_btn_collapse_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap main_btn_expand {
            get {
                object obj = ResourceManager.GetObject("main_btn_expand", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap main_btn_expand_hover {
            get {
                object obj = ResourceManager.GetObject("main_btn_expand_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap main_btn_maximize {
            get {
                object obj = ResourceManager.GetObject("main_btn_maximize", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap main_btn_maximize_hover {
            get {
                object obj = ResourceManager.GetObject("main_btn_maximize_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap main_btn_minimize {
            get {
                object obj = ResourceManager.GetObject("main_btn_minimize", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap main_btn_minimize_hover {
            get {
                object obj = ResourceManager.GetObject("main_btn_minimize_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap main_btn_pin {
            get {
                object obj = ResourceManager.GetObject("main_btn_pin", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap main_btn_pin_hover {
            get {
                object obj = ResourceManager.GetObject("main_btn_pin_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap main_btn_record_hover {
            get {
                object obj = ResourceManager.GetObject("main_btn_record_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap main_btn_recrod {
            get {
                object obj = ResourceManager.GetObject("main_btn_recrod", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap main_btn_stop_record {
            get {
                object obj = ResourceManager.GetObject("main_btn_stop_record", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap main_btn_stop_record_hover {
            get {
                object obj = ResourceManager.GetObject("main_btn_stop_record_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap main_btn_unpin {
            get {
                object obj = ResourceManager.GetObject("main_btn_unpin", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap main_btn_unpin_hover {
            get {
                object obj = ResourceManager.GetObject("main_btn_unpin_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap main_btn_window {
            get {
                object obj = ResourceManager.GetObject("main_btn_window", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap main_btn_window_hover {
            get {
                object obj = ResourceManager.GetObject("main_btn_window_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap mainimize_video_player {
            get {
                object obj = ResourceManager.GetObject("mainimize_video_player", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap mainmenu_mypoints {
            get {
                object obj = ResourceManager.GetObject("mainmenu_mypoints", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap major_stakeholders {
            get {
                object obj = ResourceManager.GetObject("major_stakeholders", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap major_stakeholders_small {
            get {
                object obj = ResourceManager.GetObject("major_stakeholders_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap mareketwatch_toolbar_search {
            get {
                object obj = ResourceManager.GetObject("mareketwatch_toolbar_search", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap marektwatch_equals {
            get {
                object obj = ResourceManager.GetObject("marektwatch_equals", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap marektwatch_equals_green {
            get {
                object obj = ResourceManager.GetObject("marektwatch_equals_green", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap marektwatch_equals_red {
            get {
                object obj = ResourceManager.GetObject("marektwatch_equals_red", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap market_alert {
            get {
                object obj = ResourceManager.GetObject("market_alert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap market_depth_bars {
            get {
                object obj = ResourceManager.GetObject("market_depth_bars", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap market_depth_navigate {
            get {
                object obj = ResourceManager.GetObject("market_depth_navigate", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap market_depth_navigate_up {
            get {
                object obj = ResourceManager.GetObject("market_depth_navigate_up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap market_depth_on_chart {
            get {
                object obj = ResourceManager.GetObject("market_depth_on_chart", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap market_depth_tape {
            get {
                object obj = ResourceManager.GetObject("market_depth_tape", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap market_depth_vertical_view {
            get {
                object obj = ResourceManager.GetObject("market_depth_vertical_view", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static System.Drawing.Icon market_movers {
            get {
                object obj = ResourceManager.GetObject("market_movers", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static System.Drawing.Icon market_scope {
            get {
                object obj = ResourceManager.GetObject("market_scope", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Bitmap market_summary_toolbar_arrow_down {
            get {
                object obj = ResourceManager.GetObject("market_summary_toolbar_arrow_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap market_summary_toolbar_arrow_up {
            get {
                object obj = ResourceManager.GetObject("market_summary_toolbar_arrow_up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap market_summary_toolbar_chart {
            get {
                object obj = ResourceManager.GetObject("market_summary_toolbar_chart", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap market_summary_toolbar_marketwatch {
            get {
                object obj = ResourceManager.GetObject("market_summary_toolbar_marketwatch", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap market_trades {
            get {
                object obj = ResourceManager.GetObject("market_trades", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static System.Drawing.Icon market_trades1 {
            get {
                object obj = ResourceManager.GetObject("market_trades1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Bitmap market_watch_properties_advanced_format {
            get {
                object obj = ResourceManager.GetObject("market_watch_properties_advanced_format", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap market_watch_properties_columns_color {
            get {
                object obj = ResourceManager.GetObject("market_watch_properties_columns_color", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap market_watch_properties_columns_edit {
            get {
                object obj = ResourceManager.GetObject("market_watch_properties_columns_edit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap marketwatch_down_arrow {
            get {
                object obj = ResourceManager.GetObject("marketwatch_down_arrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap marketwatch_filter_log {
            get {
                object obj = ResourceManager.GetObject("marketwatch_filter_log", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap marketwatch_flag_header {
            get {
                object obj = ResourceManager.GetObject("marketwatch_flag_header", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap marketwatch_flag_orange {
            get {
                object obj = ResourceManager.GetObject("marketwatch_flag_orange", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap marketwatch_flag_red {
            get {
                object obj = ResourceManager.GetObject("marketwatch_flag_red", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap marketwatch_flag_yellow {
            get {
                object obj = ResourceManager.GetObject("marketwatch_flag_yellow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap marketwatch_latest_financial {
            get {
                object obj = ResourceManager.GetObject("marketwatch_latest_financial", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap marketwatch_menu_add_chart {
            get {
                object obj = ResourceManager.GetObject("marketwatch_menu_add_chart", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap marketwatch_menu_add_detail_quote {
            get {
                object obj = ResourceManager.GetObject("marketwatch_menu_add_detail_quote", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap marketwatch_menu_add_historical_liquidity {
            get {
                object obj = ResourceManager.GetObject("marketwatch_menu_add_historical_liquidity", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap marketwatch_menu_add_liquidity {
            get {
                object obj = ResourceManager.GetObject("marketwatch_menu_add_liquidity", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap marketwatch_menu_add_market_depth {
            get {
                object obj = ResourceManager.GetObject("marketwatch_menu_add_market_depth", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap marketwatch_menu_add_market_depth_grouped {
            get {
                object obj = ResourceManager.GetObject("marketwatch_menu_add_market_depth_grouped", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap marketwatch_menu_add_market_watch {
            get {
                object obj = ResourceManager.GetObject("marketwatch_menu_add_market_watch", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap marketwatch_menu_add_news {
            get {
                object obj = ResourceManager.GetObject("marketwatch_menu_add_news", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap marketwatch_menu_add_ticker_tape {
            get {
                object obj = ResourceManager.GetObject("marketwatch_menu_add_ticker_tape", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap marketwatch_menu_add_time_and_sale {
            get {
                object obj = ResourceManager.GetObject("marketwatch_menu_add_time_and_sale", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marketwatch_menu_alert {
            get {
                object obj = ResourceManager.GetObject("marketwatch_menu_alert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap marketwatch_menu_close {
            get {
                object obj = ResourceManager.GetObject("marketwatch_menu_close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap marketwatch_menu_colors {
            get {
                object obj = ResourceManager.GetObject("marketwatch_menu_colors", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap marketwatch_menu_excel {
            get {
                object obj = ResourceManager.GetObject("marketwatch_menu_excel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap marketwatch_menu_financial_reports {
            get {
                object obj = ResourceManager.GetObject("marketwatch_menu_financial_reports", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap marketwatch_menu_properties {
            get {
                object obj = ResourceManager.GetObject("marketwatch_menu_properties", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap marketwatch_menu_trades_add_summary {
            get {
                object obj = ResourceManager.GetObject("marketwatch_menu_trades_add_summary", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
