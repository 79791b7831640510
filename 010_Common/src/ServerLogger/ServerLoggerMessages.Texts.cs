/*
 * Builds, in one long run of calls, the lookup from each ServerLogMessageType member to the label
 * string recorded for that usage event. This part of the partial class holds only
 * InitMessageTexts. That method writes into the shared messageTexts field, reads no other state,
 * returns nothing and has no branches. A label for a member exists only after the method has run,
 * so a lookup made before then finds no entry for it. Most labels use a path style, with screen,
 * menu and item joined by " > ", so one label names both where the user was and what they chose.
 */
using System.Collections.Generic;

namespace Common.ServerLogger
{
    public partial class ServerLoggerMessages
    {
        /// <summary>
        /// Fills the table that pairs each ServerLogMessageType member with the readable text sent
        /// to the usage-logging server. Every entry is one messageTexts.Add call, so a member that never gets
        /// a call here has no text in this table. The text is what ends up in the server's records,
        /// so rewording an existing string splits that event's history into an old label and a new
        /// one. Add new members next to their related group so that each screen's events stay
        /// together.
        /// </summary>
        private void InitMessageTexts()
        {
            // The two error members map to the same text, so a record of either one carries the
            // identical label and the label alone cannot tell them apart. If messageTexts is the
            // generic Dictionary from the imported namespace, Add throws ArgumentException when a
            // key is already present. A copied line that keeps an old member name would then stop
            // the method at that call, and every entry after it would go missing.
            messageTexts.Add(ServerLogMessageType.error_log, "An error message");
            messageTexts.Add(ServerLogMessageType.error_message_log, "An error message");
            // Updater and application copy events come from the install and update path, not from
            // a click. The label for the failed-check member does not echo its name:
            // application_md5_check_failed_recheck_newupdates records as "Proceed update". Anyone
            // searching the server's records for that case has to look for that text, not for
            // anything resembling the member name.
            messageTexts.Add(ServerLogMessageType.application_updater_copied, "Updater aplication has been copied");
            messageTexts.Add(ServerLogMessageType.application_winros_copied, "WINRos aplication has been copied");
            messageTexts.Add(ServerLogMessageType.application_md5_check, "Application md5 check");
            messageTexts.Add(ServerLogMessageType.application_md5_check_failed_recheck_newupdates, "Proceed update");
            // Started, auto save and the later save-before-close entries mark points in the
            // application's own run rather than menu choices. Their texts carry no " > " path.
            // Each is a plain phrase that stands on its own in the records.
            messageTexts.Add(ServerLogMessageType.application_started, "Application Started");
            messageTexts.Add(ServerLogMessageType.application_auto_save, "Application Auto Save");
            // The updater folder has two labels: one for the folder being deleted at startup and
            // one for waiting on that deletion. The two can therefore be counted apart. Their
            // texts differ only by the leading "Waiting for" words.
            messageTexts.Add(ServerLogMessageType.delete_updater_folder_on_startup, "Updater folder deleted on startup");
            messageTexts.Add(ServerLogMessageType.wait_for_updater_folder_on_startup, "Waiting for updater folder deleted on startup");
            messageTexts.Add(ServerLogMessageType.application_save_before_close, "Application save before close");
            // Menu entries write the path the user clicked, with one step per group of words,
            // joined by " > ". Worked example: application_menu_workspace_saveas becomes "Menu >
            // Workspace > Save As", which has three steps. The workspace group has six members
            // (new, open, reload, save, save as, open recent), and each maps to its own text, so
            // each item keeps a separate count.
            messageTexts.Add(ServerLogMessageType.application_menu_workspace_new, "Menu > Workspace > New");
            messageTexts.Add(ServerLogMessageType.application_menu_workspace_open, "Menu > Workspace > Open");
            messageTexts.Add(ServerLogMessageType.application_menu_workspace_reload, "Menu > Workspace > Reload");
            messageTexts.Add(ServerLogMessageType.application_menu_workspace_save, "Menu > Workspace > Save");
            messageTexts.Add(ServerLogMessageType.application_menu_workspace_saveas, "Menu > Workspace > Save As");
            messageTexts.Add(ServerLogMessageType.application_menu_workspace_open_recent, "Menu > Workspace > Open Recent");
            // Page entries repeat the workspace pattern but name the object again inside the last
            // step. So "Save As" for a workspace reads "Save Page As" for a page. Because "Page"
            // appears in both the middle and last steps, the label is clear even when read without
            // its member name.
            messageTexts.Add(ServerLogMessageType.application_menu_page_new, "Menu > Page > New Page");
            messageTexts.Add(ServerLogMessageType.application_menu_page_open, "Menu > Page > Open Page");
            messageTexts.Add(ServerLogMessageType.application_menu_page_reload, "Menu > Page > Reload Page");
            messageTexts.Add(ServerLogMessageType.application_menu_page_save, "Menu > Page > Save Page");
            messageTexts.Add(ServerLogMessageType.application_menu_page_saveas, "Menu > Page > Save Page As");
            // Print and print preview are separate members with separate texts, so their counts
            // stay apart. The same two actions appear again later under the window header menu and
            // the live chart toolbar, each with its own first step. Each entry point is therefore
            // counted on its own.
            messageTexts.Add(ServerLogMessageType.application_menu_page_print, "Menu > Page > Print");
            messageTexts.Add(ServerLogMessageType.application_menu_page_print_preview, "Menu > Page > Print Preview");
            // Close All and About sit one level below Menu, so their labels have two steps instead
            // of three. A later about-menu entry records "About Menu > About", which is a
            // different string, so the two clicks stay separate in the records.
            messageTexts.Add(ServerLogMessageType.application_menu_close_all, "Menu > Close All");
            messageTexts.Add(ServerLogMessageType.application_menu_about, "Menu > About");
            // Upload Filter Equation and Technical Strategy Templates are also two-step labels.
            // They have no group step in the middle, so they read as top-level items of the
            // application menu, for example "Menu > Upload Filter Equation".
            messageTexts.Add(ServerLogMessageType.application_menu_upload_filter_equation, "Menu > Upload Filter Equation");
            messageTexts.Add(ServerLogMessageType.application_menu_technical_strategy_templates, "Menu > Technical Strategy Templates");
            // The recent page entry is added after the other menu items rather than beside the
            // page group. Its label still carries the "Menu > Page" prefix, so in the records it
            // groups with the page actions whatever its place in this method.
            messageTexts.Add(ServerLogMessageType.application_menu_page_recent, "Menu > Page > Recent Page");

            // The maintain flat files entry joins its item into one word, "MaintainFlatfiles".
            // That joined form is the exact text this entry holds, so a search for it must use the
            // same form.
            messageTexts.Add(ServerLogMessageType.application_menu_application_settting, "Menu > Menu > Application Setting");
            messageTexts.Add(ServerLogMessageType.application_menu_close, "Menu > Close");
            messageTexts.Add(ServerLogMessageType.application_menu_maintain_flatfiles, "Menu > MaintainFlatfiles");

            // Two market watch members sit side by side with different texts. add_menu_marketwatch
            // records "New MarketWatch" with no path, and add_menu_new_marketwatch records "Add >
            // Market Watch". The names differ only by "new", so when wiring a click to a member,
            // check which label the records should show.
            messageTexts.Add(ServerLogMessageType.add_menu_marketwatch, "New MarketWatch");
            messageTexts.Add(ServerLogMessageType.add_menu_new_marketwatch, "Add > Market Watch");
            messageTexts.Add(ServerLogMessageType.add_menu_chart, "Add > Chart");
            messageTexts.Add(ServerLogMessageType.add_menu_my_screen, "Add > My Screen");
            messageTexts.Add(ServerLogMessageType.add_menu_trades, "Add > Trades");
            // Level 2 has two views, by order and by price, and each gets its own three-step label
            // under Add. The same two views appear later as Open Screen labels, where the last
            // part is written after a dash instead of another " > ".
            messageTexts.Add(ServerLogMessageType.add_menu_level2_by_order, "Add >Level 2 > By Order");
            messageTexts.Add(ServerLogMessageType.add_menu_level2_by_price, "Add > Level 2 > By Price");
            messageTexts.Add(ServerLogMessageType.add_menu_detailed_quote, "Add > Detailed Quote");
            // Trades summary splits by the dimension chosen in its submenu. Example:
            // add_menu_trades_summary_by_volume records "Add > Trades Summary > By Volume". All
            // three trades-summary choices share the first two steps and differ only in the last,
            // so they can be grouped by their common prefix.
            messageTexts.Add(ServerLogMessageType.add_menu_trades_summary_by_trades, "Add > Trades Summary > By Trades");
            messageTexts.Add(ServerLogMessageType.add_menu_trades_summary_by_volume, "Add > Trades Summary > By Volume");
            messageTexts.Add(ServerLogMessageType.add_menu_trades_summary_by_amount, "Add > Trades Summary > By Amount");
            messageTexts.Add(ServerLogMessageType.add_menu_instant_liquidity_by_time, "Add > Instant Liquidity > By Time");
            messageTexts.Add(ServerLogMessageType.add_menu_instant_liquidity_by_price, "Add > Instant Liquidity > By Price");
            // Historical liquidity has no submenu, so its label stops at two steps. Instant
            // liquidity, just above it, keeps a third step for by time or by price.
            messageTexts.Add(ServerLogMessageType.add_menu_historical_liquidity, "Add > Historical Liquidity");
            // The report, analysis, trading strategy and backtesting alert items that close the
            // Add group are all two-step labels under "Add".
            messageTexts.Add(ServerLogMessageType.add_menu_announcements, "Add > Announcements");
            messageTexts.Add(ServerLogMessageType.add_menu_company_strategy_report, "Add > Company Strategy Report");
            messageTexts.Add(ServerLogMessageType.add_menu_company_analysis, "Add > Company Analysis");
            messageTexts.Add(ServerLogMessageType.add_menu_trading_strategy, "Add > Trading Strategy");
            messageTexts.Add(ServerLogMessageType.add_menu_backtesting_alert, "Add > Backtesting Alert");

            // File menu entries for trading strategy files use "File Menu" as the first step,
            // which differs from the plain "Menu" used for workspace and page. Save as file and
            // open file are the only two file actions here, each with its own label.
            messageTexts.Add(ServerLogMessageType.file_menu_save_trading_strategy_as_file, "File Menu > Save Trading Strategy as File");
            messageTexts.Add(ServerLogMessageType.file_menu_open_trading_strategy_file, "File Menu > Open Trading Strategy file");

            // Company strategy report can be reached from the technical strategy reports screen
            // through its context menu or its grid, and each route has its own member and label.
            // The grid also offers Open Chart. Keeping the routes apart shows which one users
            // take.
            messageTexts.Add(ServerLogMessageType.technical_strategy_reports_context_menu_company_strategy_report, "Technical Strategy Reports > Context Menu > Company Strategy Report");
            messageTexts.Add(ServerLogMessageType.technical_strategy_reports_grid_company_strategy_report, "Technical Strategy Reports > Grid > Company Strategy Report");
            messageTexts.Add(ServerLogMessageType.technical_strategy_reports_grid_open_chart, "Technical Strategy Reports > Grid > Open Chart");
            // Tools menu entries use "Tools" as the first step. Many of the same tools are also
            // reachable from the toolbar, and those are logged later under toolbar_tools_ members
            // with "Toolbar Tools" as the first step. A tool opened from either place is therefore
            // counted under a different label.
            messageTexts.Add(ServerLogMessageType.tools_menu_chart_center, "Tools > Chart Center");
            messageTexts.Add(ServerLogMessageType.tools_menu_quant, "Tools > Quant");
            messageTexts.Add(ServerLogMessageType.tools_menu_community, "Tools > Community");
            messageTexts.Add(ServerLogMessageType.tools_menu_index_analysis, "Tools > Indecx Analysis");
            messageTexts.Add(ServerLogMessageType.tools_menu_market_scope, "Tools > Market Scope");
            messageTexts.Add(ServerLogMessageType.tools_menu_pre_market, "Tools > PreMarket");
            messageTexts.Add(ServerLogMessageType.tools_menu_market_trades, "Tools > Market Trades");
            messageTexts.Add(ServerLogMessageType.tools_menu_large_trades, "Tools > Large Trades");
            // Market movers comes with five sort choices: gainers, losers, volume, amount and
            // trades. Each has a three-step label, for example tools_menu_market_movers_losers
            // gives "Tools > Market Movers > Losers". The toolbar entry later records only
            // "Toolbar Tools > Market Movers", so only this menu route carries the sort choice in
            // its label.
            messageTexts.Add(ServerLogMessageType.tools_menu_market_movers_gainers, "Tools > Market Movers > Gainers");
            messageTexts.Add(ServerLogMessageType.tools_menu_market_movers_losers, "Tools > Market Movers > Losers");
            messageTexts.Add(ServerLogMessageType.tools_menu_market_movers_volume, "Tools > Market Movers > Volume");
            messageTexts.Add(ServerLogMessageType.tools_menu_market_movers_amount, "Tools > Market Movers > Amount");
            messageTexts.Add(ServerLogMessageType.tools_menu_market_movers_trades, "Tools > Market Movers > Trades");
            // The watchlist entries keep plain watchlists and strategies watchlists apart. They,
            // the backtesting alerts entry and the alerts entries that follow are each a two-step
            // label under Tools with no submenu step.
            messageTexts.Add(ServerLogMessageType.tools_menu_international_regional_markets, "Tools > International Regional Markets");
            messageTexts.Add(ServerLogMessageType.tools_menu_watchlists, "Tools > Watchlists");
            messageTexts.Add(ServerLogMessageType.tools_menu_strategies_watchlists, "Tools > Strategies Watchlists");
            messageTexts.Add(ServerLogMessageType.tools_menu_backtestingstrategyalerts, "Tools > BackTesting Strategy Alerts");
            messageTexts.Add(ServerLogMessageType.tools_menu_alerts, "Tools > Alerts");
            messageTexts.Add(ServerLogMessageType.tools_menu_alerts_log, "Tools > Alerts Log");
            // The column tools (custom, financial and free, plus the add edit strategy backtesting
            // item) each log a two-step label. Custom, financial and free columns come back later
            // in the market watch column menu, where their edit and add actions have their own
            // labels with no screen prefix.
            messageTexts.Add(ServerLogMessageType.tools_menu_custom_column, "Tools > Custom Column");
            messageTexts.Add(ServerLogMessageType.tools_menu_addedit_strategy_backtesting_strategies, "Tools > Add edit Strategy BackTesting Strategies");
            messageTexts.Add(ServerLogMessageType.tools_menu_financial_column, "Tools > Financial Column");
            // The technical strategy entry is followed by six report entries under "Tools >
            // Technical Strategy Reports". A later group of
            // techncial_strategy_reports_report_type_ members carries the same six report names
            // under a "Report Type" step. Choosing a report from the Tools menu and switching
            // report type inside the reports screen therefore record different texts.
            messageTexts.Add(ServerLogMessageType.tools_menu_technical_strategy, "Tools > Technical Strategy");
            messageTexts.Add(ServerLogMessageType.tools_menu_technical_strategy_reports_ma_report, "Tools > Technical Strategy Reports > MA Report");
            messageTexts.Add(ServerLogMessageType.tools_menu_technical_strategy_reports_ichemoko_report, "Tools > Technical Strategy Reports > ICHEMOKO Report");
            messageTexts.Add(ServerLogMessageType.tools_menu_technical_strategy_reports_technicalsignals_report, "Tools > Technical Strategy Reports > Technical Signals Report");
            messageTexts.Add(ServerLogMessageType.tools_menu_technical_strategy_reports_overbought_oversold_report, "Tools > Technical Strategy Reports > Overbought Oversold Report");
            messageTexts.Add(ServerLogMessageType.tools_menu_technical_strategy_reports_indicatorstatus_report, "Tools > Technical Strategy Reports > Indicatorstatus Report");
            messageTexts.Add(ServerLogMessageType.tools_menu_technical_strategy_reports_ma_support_resistance_report, "Tools > Technical Strategy Reports > MA Support Resistance Report");
            // Conditional formatting, filters, and the announcement and analysis centers are plain
            // two-step Tools labels. The announcement and analysis centers also have
            // toolbar_tools_ members with their own texts.
            messageTexts.Add(ServerLogMessageType.tools_menu_conditional_formatting, "Tools > Conditional Formatting");
            messageTexts.Add(ServerLogMessageType.tools_menu_filters, "Tools > Filters");
            messageTexts.Add(ServerLogMessageType.tools_menu_announcement_center, "Tools > Announcement Center");
            messageTexts.Add(ServerLogMessageType.tools_menu_analysis_center, "Tools > Analysis Center");
            // The community, financial analyzer, my analysis, technical signals, shareholders and
            // free column entries finish the Tools group. The community, financial analyzer and
            // technical signals items also have Toolbar Tools members later, so menu and toolbar
            // opens are counted apart.
            messageTexts.Add(ServerLogMessageType.tools_menu_follow_tickerchart_community, "Tools > Follow TickerChart Community");
            messageTexts.Add(ServerLogMessageType.tools_menu_financial_analyzer, "Tools > Financial Analyzer");
            messageTexts.Add(ServerLogMessageType.tools_menu_my_analysis, "Tools > My Analysis");
            messageTexts.Add(ServerLogMessageType.tools_menu_technical_signals, "Tools > Technical Signals");
            messageTexts.Add(ServerLogMessageType.tools_menu_shareholders, "Tools > Shareholders");
            messageTexts.Add(ServerLogMessageType.tools_menu_free_column, "Tools > Free Column");

            // Subscription entries use "Subscription Menu" as the first step. View subscriptions,
            // renew, enter code and account details come first. The four databank items below them
            // follow from the same menu.
            messageTexts.Add(ServerLogMessageType.subscription_menu_view_subscriptions, "Subscription Menu > View Subscriptions");
            messageTexts.Add(ServerLogMessageType.subscription_menu_renew, "Subscription Menu > Renew");
            messageTexts.Add(ServerLogMessageType.subscription_menu_entercode, "Subscription Menu > Entercode");
            messageTexts.Add(ServerLogMessageType.subscription_menu_account_details, "Subscription Menu > Account Details");
            // Databank labels name how the data is handled: update via internet, import from a
            // file, add a market, or log in. Each is one member with one text, so an internet
            // update followed by a file import leaves two distinct labels.
            messageTexts.Add(ServerLogMessageType.subscription_menu_databank_update_via_internet, "Subscription Menu > Databank Update via Internet");
            messageTexts.Add(ServerLogMessageType.subscription_menu_databank_import_from_file, "Subscription Menu > Databank Import from File");
            messageTexts.Add(ServerLogMessageType.subscription_menu_databank_add_market, "Subscription Menu > Databank Add Market");
            messageTexts.Add(ServerLogMessageType.subscription_menu_databank_login, "Subscription Menu > Databank Login");

            // Status bar labels start with "Statusbar". The subscribe text is written in upper
            // case, "SUBSCRIBE", and any search that matches case has to use that form.
            messageTexts.Add(ServerLogMessageType.statusbar_subscribe, "Statusbar > SUBSCRIBE");
            messageTexts.Add(ServerLogMessageType.statusbar_user_points, "Statusbar > User points");
            messageTexts.Add(ServerLogMessageType.statusbar_techincal_support, "Statusbar > Technical Support");
            // Start and stop recorder have members here for the status bar and separate recorder_
            // members below for the recorder's own controls. The two sets produce different texts,
            // so a recording started from the status bar is kept apart from one started inside the
            // recorder.
            messageTexts.Add(ServerLogMessageType.statusbar_stop_recorder, "Statusbar > Stop Recorder");
            messageTexts.Add(ServerLogMessageType.statusbar_start_recorder, "Statusbar > Start Recorder");

            // Recorder labels cover start and stop recording, the three capture choices (window,
            // region, full screen), the microphone and mouse toggles, the library, settings and
            // the DLL download. Each toggle has a single member, so its label shows that a toggle
            // happened but not which way it went. The settings groups differ: they use enable and
            // disable pairs.
            messageTexts.Add(ServerLogMessageType.recorder_start_recording, "Recoder > Start Recording");
            messageTexts.Add(ServerLogMessageType.recorder_stop_recording, "Recoder > Stop Recording");
            messageTexts.Add(ServerLogMessageType.recorder_select_window, "Recoder > Select Window");
            messageTexts.Add(ServerLogMessageType.recorder_select_region, "Recoder > Select Region");
            messageTexts.Add(ServerLogMessageType.recorder_select_full_screen, "Recoder > Select Full Screen");
            messageTexts.Add(ServerLogMessageType.recorder_toggle_mic, "Recoder > Toggle Mic");
            messageTexts.Add(ServerLogMessageType.recorder_toggle_mouse, "Recoder > Toggle Mouse");
            messageTexts.Add(ServerLogMessageType.recorder_open_library, "Recoder > Open Library");
            messageTexts.Add(ServerLogMessageType.recorder_settings, "Recoder > Settings");
            messageTexts.Add(ServerLogMessageType.recorder_download_dlls, "Recoder > Download Dlls");
            messageTexts.Add(ServerLogMessageType.recoder_video_public, "Recoder > Video Public");

            // View library entries record edit, save as and delete on a library item. Each is a
            // two-step label under "View Library".
            messageTexts.Add(ServerLogMessageType.view_library_edit, "View Library > Edit");
            messageTexts.Add(ServerLogMessageType.view_library_save_as, "View Library > Save As");
            messageTexts.Add(ServerLogMessageType.view_library_delete, "View Library > Delete");

            // Each toolbar under the settings menu has an enable member and a disable member, so
            // the records show which way the user switched and not only that a switch happened.
            // Example: turning the tickertape toolbar off logs
            // settings_menu_toolbars_tickertape_disable, whose text is "Settings Menu > Toolbars >
            // Tickertape > Disable".
            messageTexts.Add(ServerLogMessageType.settings_menu_toolbars_tools_enable, "Settings Menu > Toolbars > Tools > Enable");
            messageTexts.Add(ServerLogMessageType.settings_menu_toolbars_tools_disable, "Settings Menu > Toolbars > Tools > Disable");


            // Market summary follows the same four-step pattern as the tools toolbar: screen,
            // group, toolbar name, then Enable or Disable.
            messageTexts.Add(ServerLogMessageType.settings_menu_toolbars_market_summary_enable, "Settings Menu > Toolbars > Market Summary > Enable");
            messageTexts.Add(ServerLogMessageType.settings_menu_toolbars_market_summary_disable, "Settings Menu > Toolbars > Market Summary > Disable");


            messageTexts.Add(ServerLogMessageType.settings_menu_toolbars_tickertape_enable, "Settings Menu > Toolbars > Tickertape > Enable");
            messageTexts.Add(ServerLogMessageType.settings_menu_toolbars_tickertape_disable, "Settings Menu > Toolbars > Tickertape > Disable");



            // The newstape pair completes the four switchable toolbars in this group: tools,
            // market summary, tickertape and newstape.
            messageTexts.Add(ServerLogMessageType.settings_menu_toolbars_newstape_enable, "Settings Menu > Toolbars > Newstape > Enable");
            messageTexts.Add(ServerLogMessageType.settings_menu_toolbars_newstape_disable, "Settings Menu > Toolbars > Newstape > Disable");


            // Autohide uses a three-step path and puts "Toolbars" into the last step together with
            // the state, as in "Settings Menu > Autohide > Toolbars Enable". Its labels therefore
            // do not share the four-step shape of the toolbar toggles above.
            messageTexts.Add(ServerLogMessageType.settings_menu_autohide_toolbars_enable, "Settings Menu > Autohide > Toolbars Enable");
            messageTexts.Add(ServerLogMessageType.settings_menu_autohide_toolbars_disable, "Settings Menu > Autohide > Toolbars Disable");



            // Font size under the settings menu has five members, from Small through XX-Large,
            // with one label each. Application properties and application main setting have their
            // own font-size groups later, with different first steps. The same size picked in
            // three places therefore gives three different texts.
            messageTexts.Add(ServerLogMessageType.settings_menu_font_small, "Settings Menu > Font > Small");
            messageTexts.Add(ServerLogMessageType.settings_menu_font_normall, "Settings Menu > Font > normal");
            messageTexts.Add(ServerLogMessageType.settings_menu_font_large, "Settings Menu > Font > Large");
            messageTexts.Add(ServerLogMessageType.settings_menu_font_xlarge, "Settings Menu > Font > X-Large");
            messageTexts.Add(ServerLogMessageType.settings_menu_font_xxlarge, "Settings Menu > Font > XX-Large");



            // Language has one member per language, so switching languages records the target
            // language rather than a toggle. Window arrange likewise records the direction chosen,
            // horizontal or vertical.
            messageTexts.Add(ServerLogMessageType.settings_menu_applications_settings, "Settings Menu > Applications Settings");
            messageTexts.Add(ServerLogMessageType.settings_menu_language_english, "Settings Menu > Language > English");
            messageTexts.Add(ServerLogMessageType.settings_menu_language_arabic, "Settings Menu > Language > Arabic");
            messageTexts.Add(ServerLogMessageType.settings_menu_window_arrange_horizontal, "Settings Menu > Window > Arrange Horizontal");
            messageTexts.Add(ServerLogMessageType.settings_menu_window_arrange_vertical, "Settings Menu > Window > Arrange Vertical");

            // Show All, Auto Hide and Hide All are three separate choices for the toolbars, one
            // member each. The main window buttons and initial settings groups later record the
            // same three choices, each under its own first step.
            messageTexts.Add(ServerLogMessageType.settings_menu_toolbars_show_all, "Settings Menu > Toolbars > Show All");
            messageTexts.Add(ServerLogMessageType.settings_menu_toolbars_auto_hide, "Settings Menu > Toolbars > Auto Hide");
            messageTexts.Add(ServerLogMessageType.settings_menu_toolbars_hide_all, "Settings Menu > Toolbars > Hide All");


            // Remote help download is a one-step label. The about menu's remote help program item
            // below has a separate text, so the two are counted apart.
            messageTexts.Add(ServerLogMessageType.remote_help_download, "Remote Help Download");

            // About menu labels use "About Menu" as the first step. The four connect items each
            // name their target in the last step. The securing, release update and about items
            // follow, with one member each.
            messageTexts.Add(ServerLogMessageType.about_menu_technical_support, "About Menu > Technical Support");
            messageTexts.Add(ServerLogMessageType.about_menu_remote_help_program, "About Menu > Remote Help program");
            messageTexts.Add(ServerLogMessageType.about_menu_connect_zenranix, "About Menu > Connect Zenranix");
            messageTexts.Add(ServerLogMessageType.about_menu_connect_amibroker, "About Menu > Connect Amibroker");
            messageTexts.Add(ServerLogMessageType.about_menu_connect_excel, "About Menu > Connect Excel");
            messageTexts.Add(ServerLogMessageType.about_menu_connect_others, "About Menu > Connect others");
            // Workspace securing and trading strategy securing here record choosing the item from
            // the about menu. The delivery chosen afterwards, send by email or save on device, is
            // logged later under separate workspace_securing_ and trading_strategy_securing_
            // members.
            messageTexts.Add(ServerLogMessageType.about_menu_workspace_securing, "About Menu > Workspace Securing");
            messageTexts.Add(ServerLogMessageType.about_menu_trading_strategy_securing, "About Menu > Trading Strategy Securing");
            messageTexts.Add(ServerLogMessageType.about_menu_release_update, "About Menu > Release Update");
            messageTexts.Add(ServerLogMessageType.about_menu_about, "About Menu > About");


            // Company trades properties come in enable and disable pairs for two options: price
            // background color and the company summary bar. The first step is written "company
            // Trades Properties" with a lower-case first letter, and that exact text is what these
            // entries hold.
            messageTexts.Add(ServerLogMessageType.companytrade_properties_price_background_color_enable, "company Trades Properties > Price Background Color > Enable");
            messageTexts.Add(ServerLogMessageType.companytrade_properties_price_background_color_disable, "company Trades Properties > Price Background Color > Disable");
            messageTexts.Add(ServerLogMessageType.companytrade_properties_show_company_summary_bar_enable, "company Trades Properties > Show Company Summary Bar > Enable");
            messageTexts.Add(ServerLogMessageType.companytrade_properties_show_company_summary_bar_disable, "company Trades Properties > Show Company Summary Bar > Disable");


            // Market trades and big trades each have only the price background color pair. The
            // three trade screens share the option wording in their labels and differ only in the
            // first step.
            messageTexts.Add(ServerLogMessageType.markettrades_properties_price_background_color_enable, "Market Trades Properties > Price Background Color > Enable");
            messageTexts.Add(ServerLogMessageType.markettrades_properties_price_background_color_disable, "Market Trades Properties > Price Background Color > Disable");

            messageTexts.Add(ServerLogMessageType.bigtrades_properties_price_background_color_enable, "Big Trades Properties > Price Background Color > Enable");
            messageTexts.Add(ServerLogMessageType.bigtrades_properties_price_background_color_disable, "Big Trades Properties > Price Background Color > Disable");

            // Application properties toggles also use enable and disable pairs. Some pairs put the
            // state after " > ", as in "Symbol In Tab > Enable", while others attach it directly
            // to the option, as in "Show Float Window Icon Enable". Either way, each state is its
            // own member with its own text.
            messageTexts.Add(ServerLogMessageType.application_properties_symbol_in_tab_enable, "Application Properties > Symbol In Tab > Enable");
            messageTexts.Add(ServerLogMessageType.application_properties_symbol_in_tab_disable, "Application Properties > Symbol In Tab > Disable");

            messageTexts.Add(ServerLogMessageType.application_properties_show_username_in_footer_enable, "Application Properties > Show Username in footer > Enable");
            messageTexts.Add(ServerLogMessageType.application_properties_show_username_in_footer_disable, "Application Properties > Show Username in footer > Disable");


            messageTexts.Add(ServerLogMessageType.application_properties_show_float_window_icon_enable, "Application Properties > Show Float Window Icon Enable");
            messageTexts.Add(ServerLogMessageType.application_properties_show_float_window_icon_disable, "Application Properties > Show Float Window Icon Disable");


            // The market watch display options each have their own pair, so turning on analysis
            // and turning on news appear as two distinct labels.
            messageTexts.Add(ServerLogMessageType.application_properties_show_analysis_on_marketwatch_enable, "Application Properties > Show Analysis on Marketwatch Enable");
            messageTexts.Add(ServerLogMessageType.application_properties_show_analysis_on_marketwatch_disable, "Application Properties > Show Analysis on Marketwatch Disable");

            messageTexts.Add(ServerLogMessageType.application_properties_show_torrotra_news_on_marketwatch_enable, "Application Properties > Show Torrotra News on Marketwatch Enable");
            messageTexts.Add(ServerLogMessageType.application_properties_show_torrotra_news_on_marketwatch_disable, "Application Properties > Show Torrotra News on Marketwatch Disable");

            // In this pair the disable entry is written before the enable one. Each member is
            // added once with its own text, so the order of the two calls has no bearing on which
            // text a member gets.
            messageTexts.Add(ServerLogMessageType.application_properties_add_company_from_search_box_disable, "Application Properties > Add Company from Search Box Disble");
            messageTexts.Add(ServerLogMessageType.application_properties_add_company_from_search_box_enable, "Application Properties > Add Company from Search Box Enable");


            // Theme has four members: dark, light, light blue and white. Picking a theme records
            // which theme was chosen. The same four themes appear again under application main
            // setting and initial settings, each with its own first step.
            messageTexts.Add(ServerLogMessageType.application_properties_theme_dark, "Application Properties > Theme > Dark");
            messageTexts.Add(ServerLogMessageType.application_properties_theme_light, "Application Properties > Theme > Light");
            messageTexts.Add(ServerLogMessageType.application_properties_theme_lightblue, "Application Properties > Theme > Light Blue");
            messageTexts.Add(ServerLogMessageType.application_properties_theme_white, "Application Properties > Theme > White");

            // Application properties font sizes run from Small to XXLarge in five members, written
            // without hyphens, unlike the settings menu's "X-Large" and "XX-Large". A search for
            // one size across both groups has to allow for both spellings.
            messageTexts.Add(ServerLogMessageType.application_properties_font_small, "Application Properties > Font > Small");
            messageTexts.Add(ServerLogMessageType.application_properties_font_normal, "Application Properties > Font > Normal");
            messageTexts.Add(ServerLogMessageType.application_properties_font_large, "Application Properties > Font > Large");
            messageTexts.Add(ServerLogMessageType.application_properties_font_xlarge, "Application Properties > Font > XLarge");
            messageTexts.Add(ServerLogMessageType.application_properties_font_xxlarge, "Application Properties > Font > XXLarge");

            // Font type is a three-way choice: regular, bold or custom. Family and style has its
            // own member, separate from the type choice.
            messageTexts.Add(ServerLogMessageType.application_properties_font_type_regular, "Application Properties > Font > Type > Regular");
            messageTexts.Add(ServerLogMessageType.application_properties_font_type_bold, "Application Properties > Font > Type > Bold");
            messageTexts.Add(ServerLogMessageType.application_properties_font_type_custom, "Application Properties > Font > Type > Custom");
            messageTexts.Add(ServerLogMessageType.application_properties_font_family_and_style, "Application Properties > Font > Family and Style");

            // Proxy and show password each have an enable member and a disable member. For show
            // password the disable entry comes first, and the state is written in lower case after
            // " > ".
            messageTexts.Add(ServerLogMessageType.application_properties_proxy_enable, "Application Properties > Proxy > Enable");
            messageTexts.Add(ServerLogMessageType.application_properties_proxy_disable, "Application Properties > Proxy > Disable");

            messageTexts.Add(ServerLogMessageType.application_properties_show_password_disable, "Application Properties > Show Password > disable");
            messageTexts.Add(ServerLogMessageType.application_properties_show_password_enable, "Application Properties > Show Password > enable");

            // Zenranix link settings. The half-hour and real-time options are separate toggles,
            // each with its own enable and disable event.
            messageTexts.Add(ServerLogMessageType.application_properties_zenranix_enable, "Application Properties > Zenranix > Enable");
            messageTexts.Add(ServerLogMessageType.application_properties_zenranix_disable, "Application Properties > Zenranix > Disable");

            messageTexts.Add(ServerLogMessageType.application_properties_zenranix_half_hour_enable, "Application Properties > Zenranix > Half Hour Enable");
            messageTexts.Add(ServerLogMessageType.application_properties_zenranix_half_hour_disable, "Application Properties > Zenranix > Half Hour Disable");

            messageTexts.Add(ServerLogMessageType.application_properties_zenranix_real_time_link_enable, "Application Properties > Zenranix > REAL-TIME LINK AND DATA UPDATE Enable");
            messageTexts.Add(ServerLogMessageType.application_properties_zenranix_real_time_link_disable, "Application Properties > Zenranix > REAL-TIME LINK AND DATA UPDATE Disable");

            // Ticker tape speed is a three-way choice, slow, normal or fast, with one member each.
            messageTexts.Add(ServerLogMessageType.application_properties_ticker_tape_speed_slow, "Application Properties > Ticker Tape Speed > Slow");
            messageTexts.Add(ServerLogMessageType.application_properties_ticker_tape_speed_normal, "Application Properties > Ticker Tape Speed > Normal");
            messageTexts.Add(ServerLogMessageType.application_properties_ticker_tape_speed_fast, "Application Properties > Ticker Tape Speed > Fast");

            messageTexts.Add(ServerLogMessageType.application_properties_announcements_tape_speed_slow, "Application Properties > Ticker Tape Speed > Slow");
            messageTexts.Add(ServerLogMessageType.application_properties_announcements_tape_speed_normal, "Application Properties > Ticker Tape Speed > Normal");
            messageTexts.Add(ServerLogMessageType.application_properties_announcements_tape_speed_fast, "Application Properties > Ticker Tape Speed > Fast");

            // Announcement filter source is a three-way choice: market, one named source, or all.
            // Each choice records under "Application Properties > Announcement Filter > Source".
            messageTexts.Add(ServerLogMessageType.application_properties_announcements_filter_source_market, "Application Properties > Announcement Filter > Source > Market");
            messageTexts.Add(ServerLogMessageType.application_properties_announcements_filter_source_torrotra, "Application Properties > Announcement Filter > Source > Torrotra");
            messageTexts.Add(ServerLogMessageType.application_properties_announcements_filter_source_all, "Application Properties > Announcement Filter > Source > All");

            // Chart display options under application properties are enable and disable pairs with
            // "Application Properties > Chart" as the first two steps. Six toolbar or icon pairs
            // come first. The signature and plus-sign pairs after them use "Enabled" and
            // "Disabled" instead.
            messageTexts.Add(ServerLogMessageType.application_properties_chart_show_technical_drawings_toolbar_enable, "Application Properties > Chart > Show Technical Drawing Toolbar Enable");
            messageTexts.Add(ServerLogMessageType.application_properties_chart_show_technical_drawings_toolbar_disable, "Application Properties > Chart > Show Technical Drawing Toolbar Disable");

            messageTexts.Add(ServerLogMessageType.application_properties_chart_show_mini_toolbar_enable, "Application Properties > Chart > Show Mini Toolbar Enable");
            messageTexts.Add(ServerLogMessageType.application_properties_chart_show_mini_toolbar_disable, "Application Properties > Chart > Show Mini Toolbar Disable");

            messageTexts.Add(ServerLogMessageType.application_properties_chart_show_my_drawings_toolbar_enable, "Application Properties > Chart > Show My Drawings Toolbar Enable");
            messageTexts.Add(ServerLogMessageType.application_properties_chart_show_my_drawings_toolbar_disable, "Application Properties > Chart > Show My Drawings Toolbar Disable");

            messageTexts.Add(ServerLogMessageType.application_properties_chart_show_my_trades_toolbar_enable, "Application Properties > Chart > Show My Trades Toolbar Enable");
            messageTexts.Add(ServerLogMessageType.application_properties_chart_show_my_trades_toolbar_disable, "Application Properties > Chart > Show My Trades Toolbar Disable");

            messageTexts.Add(ServerLogMessageType.application_properties_chart_show_publish_chart_toolbar_enable, "Application Properties > Chart > Show Publish Chart Toolbar Enable");
            messageTexts.Add(ServerLogMessageType.application_properties_chart_show_publish_chart_toolbar_disable, "Application Properties > Chart > Show Publish Chart Toolbar Disable");

            messageTexts.Add(ServerLogMessageType.application_properties_chart_show_drawing_icon_with_cursor_enable, "Application Properties > Chart > Show Drawing Icon With Cursor Enable");
            messageTexts.Add(ServerLogMessageType.application_properties_chart_show_drawing_icon_with_cursor_disable, "Application Properties > Chart > Show Drawing Icon With Cursor Disable");

            messageTexts.Add(ServerLogMessageType.application_properties_chart_show_signature_enabled, "Application Properties > Chart > Show Signature Enabled");
            messageTexts.Add(ServerLogMessageType.application_properties_chart_show_signature_disabled, "Application Properties > Chart > Show Signature Disabled");

            messageTexts.Add(ServerLogMessageType.application_properties_chart_show_plus_sign_enabled, "Application Properties > Chart > Show Plus sign Enabled");
            messageTexts.Add(ServerLogMessageType.application_properties_chart_show_plus_sign_disabled, "Application Properties > Chart > Show Plus sign Disabled");

            // Data update has two on/off pairs, auto update and update intraday data.
            // Fifteen-minutes-only and all-intraday are two separate members for the two update
            // scopes.
            messageTexts.Add(ServerLogMessageType.application_properties_dataupdate_auto_update_enabled, "Application Properties > Data Update > Auto Update Enabled");
            messageTexts.Add(ServerLogMessageType.application_properties_dataupdate_auto_update_disabled, "Application Properties > Data Update > Auto Update Disabled");

            messageTexts.Add(ServerLogMessageType.application_properties_dataupdate_update_intraday_data_enabled, "Application Properties > Data Update > Update Intraday data Enabled");
            messageTexts.Add(ServerLogMessageType.application_properties_dataupdate_update_intraday_data_disabled, "Application Properties > Data Update > Update Intraday data Disabled");

            messageTexts.Add(ServerLogMessageType.application_properties_dataupdate_update_fifteen_minutes_data_only, "Application Properties > Data Update > Update Fifteen Minutes Data Only");
            messageTexts.Add(ServerLogMessageType.application_properties_dataupdate_update_all_intraday_data, "Application Properties > Data Update > Update All Intraday Data");

            // The auto update interval has one member and one text. The label names only the
            // setting, so the interval value is not part of this text.
            messageTexts.Add(ServerLogMessageType.application_properties_dataupdate_auto_update_interval, "Application Properties > Data Update > Auto Update Interval");

            // The adjust data pair sits after the data update entries but, by its text, belongs to
            // the chart group: "Application Properties > Chart > Adjust Data ...". The live chart
            // and chart center toolbars have their own adjust data members later.
            messageTexts.Add(ServerLogMessageType.application_properties_chart_adjust_data_enable, "Application Properties > Chart > Adjust Data Enabled");
            messageTexts.Add(ServerLogMessageType.application_properties_chart_adjust_data_disable, "Application Properties > Chart > Adjust Data Disabled");

            // Connect entries mix user actions (connect, disconnect, enable or disable auto
            // connect) with events the connection records by itself: unable to connect, internal
            // disconnect and reconnect, idle reconnect, and failed or successful reconnect. Nine
            // of the ten labels start with "Connect"; the enable-auto-connect one starts with
            // "connect" in lower case.
            messageTexts.Add(ServerLogMessageType.connect_connect, "Connect > Connect");
            messageTexts.Add(ServerLogMessageType.connect_disconnect, "Connect > Disconnect");
            messageTexts.Add(ServerLogMessageType.connect_enable_auto_connect, "connect > Enable Auto Connect");
            messageTexts.Add(ServerLogMessageType.connect_disable_auto_connect, "Connect > Disable Auto Connect");
            messageTexts.Add(ServerLogMessageType.connect_unable_to_connect, "Connect > Unable to Connect");
            messageTexts.Add(ServerLogMessageType.connect_internal_disconnect, "Connect > Internal Disconnect");
            messageTexts.Add(ServerLogMessageType.connect_internal_reconnect, "Connect > Internal Reconnect");
            messageTexts.Add(ServerLogMessageType.connect_idle_reconnect, "Connect > Idle Reconnect");
            messageTexts.Add(ServerLogMessageType.connect_fail_to_reconnect, "Connect > Fail to Reconnect");
            messageTexts.Add(ServerLogMessageType.connect_reconnect_successfully, "Connect > Reconnect Successfully");

            // Main window buttons record minimize, maximize, window and closed as four labels
            // under "Main Window Buttons". The toolbar and full screen choices from the same
            // buttons are logged later with a "Toolbars" step.
            messageTexts.Add(ServerLogMessageType.main_window_btns_minimize, "Main Window Buttons > Minimize");
            messageTexts.Add(ServerLogMessageType.main_window_btns_maximize, "Main Window Buttons > Maximize");
            messageTexts.Add(ServerLogMessageType.main_window_btns_window, "Main Window Buttons > Window");
            messageTexts.Add(ServerLogMessageType.main_window_btns_closed, "Main Window Buttons > Closed");

            // Toolbar tools mirror many Tools menu items but use "Toolbar Tools" as the first
            // step. Worked example: opening chart center from the toolbar logs
            // toolbar_tools_chartcenter, text "Toolbar Tools > Chart Center". The menu route logs
            // tools_menu_chart_center, text "Tools > Chart Center".
            messageTexts.Add(ServerLogMessageType.toolbar_tools_chartcenter, "Toolbar Tools > Chart Center");
            messageTexts.Add(ServerLogMessageType.toolbar_tools_quant, "Toolbar Tools > Quant");
            messageTexts.Add(ServerLogMessageType.toolbar_tools_community, "Toolbar Tools > Community");
            messageTexts.Add(ServerLogMessageType.toolbar_tools_index_analysis, "Toolbar Tools > Indecx Analysis");
            messageTexts.Add(ServerLogMessageType.toolbar_tools_market_scope, "Toolbar Tools > Market Scope");
            messageTexts.Add(ServerLogMessageType.toolbar_tools_pre_open, "Toolbar Tools > Pre Open");
            messageTexts.Add(ServerLogMessageType.toolbar_tools_market_trades, "Toolbar Tools > Market Trades");
            messageTexts.Add(ServerLogMessageType.toolbar_tools_large_trades, "Toolbar Tools > Large Trades");
            messageTexts.Add(ServerLogMessageType.toolbar_tools_market_movers, "Toolbar Tools > Market Movers");
            // Alerts center, alerts log, and the announcement and analysis centers continue the
            // toolbar set. Each has a single two-step label with no submenu step.
            messageTexts.Add(ServerLogMessageType.toolbar_tools_alerts_center, "Toolbar Tools > Alerts Center");
            messageTexts.Add(ServerLogMessageType.toolbar_tools_alerts_log, "Toolbar Tools > Alerts Log");
            messageTexts.Add(ServerLogMessageType.toolbar_tools_announcements_center, "Toolbar Tools > Announcements Center");
            messageTexts.Add(ServerLogMessageType.toolbar_tools_analysis_center, "Toolbar Tools > Analysis Center");
            messageTexts.Add(ServerLogMessageType.toolbar_tools_follow_tickerchart_community, "Toolbar Tools > Follow TickerChart Community");
            messageTexts.Add(ServerLogMessageType.toolbar_tools_technical_signals, "Toolbar Tools > Technical Signals");
            messageTexts.Add(ServerLogMessageType.toolbar_tools_financial_analyzer, "Toolbar Tools > Financial Analyzer");

            // Clicking the tickertape or newstape toolbar records one click label each. These are
            // separate from the settings entries that turn those toolbars on and off.
            messageTexts.Add(ServerLogMessageType.toolbar_tickertape_click, "Toolbar Tickertape > Click");
            messageTexts.Add(ServerLogMessageType.toolbar_newstape_click, "Toolbar Newstape > Click");


            // Market summary toolbar entries record which part of the summary was clicked: the
            // market watch and chart links, market status, index, volume, amount, trades and
            // companies.
            messageTexts.Add(ServerLogMessageType.toolbar_marketsummary_marketwatch, "Toolbar > MarketSummary > marketWatch");
            messageTexts.Add(ServerLogMessageType.toolbar_marketsummary_chart, "Toolbar > MarketSummary > Chart");
            messageTexts.Add(ServerLogMessageType.toolbar_marketsummary_market_status, "Toolbar > MarketSummary > Market Status");
            messageTexts.Add(ServerLogMessageType.toolbar_marketsummary_index, "Toolbar > MarketSummary > index");
            messageTexts.Add(ServerLogMessageType.toolbar_marketsummary_volume, "Toolbar > MarketSummary > Volume");
            messageTexts.Add(ServerLogMessageType.toolbar_marketsummary_amount, "Toolbar > MarketSummary > Amount");
            messageTexts.Add(ServerLogMessageType.toolbar_marketsummary_trades, "Toolbar > MarketSummary > Trades");
            messageTexts.Add(ServerLogMessageType.toolbar_marketsummary_companies, "Toolbar > MarketSummary > Companies");

            // Window header menu entries record hiding or showing the toolbar, undock, change
            // title, change tab color, print and print preview. Tab properties revert original
            // settings follows them with its own first step.
            messageTexts.Add(ServerLogMessageType.window_header_menu_toolbar_hide, "Window Header Menu > Toolbar > Hide");
            messageTexts.Add(ServerLogMessageType.window_header_menu_toolbar_show, "Window Header Menu > Toolbar > Show");
            messageTexts.Add(ServerLogMessageType.window_header_menu_undock, "Window Header Menu > Undock");
            messageTexts.Add(ServerLogMessageType.window_header_menu_change_title, "Window Header Menu > Change Title");
            messageTexts.Add(ServerLogMessageType.window_header_menu_change_tab_color, "Window Header Menu > Change Tab Color");
            messageTexts.Add(ServerLogMessageType.window_header_menu_print, "Window Header Menu > Print");
            messageTexts.Add(ServerLogMessageType.window_header_menu_print_preview, "Window Header Menu > Print Preview");
            messageTexts.Add(ServerLogMessageType.tab_properties_revert_original_settings, "Tab Properties > Revert Original Settings");

            // These market watch toolbar labels start at "Toolbar" and do not name the market
            // watch screen; only the member name carries the marketwatch part. The watchlist
            // choices are set default, set custom and new.
            messageTexts.Add(ServerLogMessageType.marketwatch_toolbar_watchlist_set_default, "Toolbar > WatchLists > Set Default WatchList");
            messageTexts.Add(ServerLogMessageType.marketwatch_toolbar_watchlist_set_custom, "Toolbar > WatchLists > Set Custom WatchList");
            messageTexts.Add(ServerLogMessageType.marketwatch_toolbar_new_watchlist, "Toolbar > WatchLists > New WatchList");

            // Filter toolbar choices are unset, set default, set custom and create. Each sits
            // under "Toolbar > FILTERS", with the group word in upper case.
            messageTexts.Add(ServerLogMessageType.marketwatch_toolbar_filter_unset, "Toolbar > FILTERS > Unset Filter");
            messageTexts.Add(ServerLogMessageType.marketwatch_toolbar_filter_set_default, "Toolbar > FILTERS > Set Default Filter");
            messageTexts.Add(ServerLogMessageType.marketwatch_toolbar_filter_set_custom, "Toolbar > FILTERS > Set Custom Filter");
            messageTexts.Add(ServerLogMessageType.marketwatch_toolbar_filter_create_filter, "Toolbar > FILTERS > Create Filter");

            // The technical strategy reports context menu offers adding a company to an existing
            // or a new watchlist, four export forms, and properties. Export splits on two choices,
            // copy or spreadsheet and with or without columns, which gives four members.
            messageTexts.Add(ServerLogMessageType.technicalstrategyreports_menu_add_company_existing_watchlist, "Technical Strategy Reports Menu > Add Company > Existing Watchlist");
            messageTexts.Add(ServerLogMessageType.technicalstrategyreports_menu_add_company_new_watchlist, "Technical Strategy Reports Menu > Add Company > New Watchlist");
            messageTexts.Add(ServerLogMessageType.technicalstrategyreports_menu_export_copy, "Technical Strategy Reports Menu > Export > Copy");
            messageTexts.Add(ServerLogMessageType.technicalstrategyreports_menu_export_copy_with_columns, "Technical Strategy Reports Menu > Export > Copy With Columns");
            messageTexts.Add(ServerLogMessageType.technicalstrategyreports_menu_export_excel, "Technical Strategy Reports Menu > Export > Excel");
            messageTexts.Add(ServerLogMessageType.technicalstrategyreports_menu_export_excel_with_columns, "Technical Strategy Reports Menu > Export > Excel With Columns");
            messageTexts.Add(ServerLogMessageType.technicalstrategyreports_menu_properties, "Technical Strategy Reports Menu > properties");

            // Filter applied and filter deleted on the reports screen are separate members, so
            // applying and then deleting a filter leaves two labels.
            messageTexts.Add(ServerLogMessageType.technicalstrategyreports_filter_deleted, "Technical Strategy Reports > Filter > Deleted");
            messageTexts.Add(ServerLogMessageType.technicalstrategyreports_filter_applied, "Technical Strategy Reports > Filter > Applied");

            // The first four market watch menu entries name column items: news, alerts, notes and
            // flags. The alert items that follow cover normal alerts and smart orders. Filter
            // alerts split by enter or exit and by add or edit, giving four filter-alert members.
            messageTexts.Add(ServerLogMessageType.marketwatch_menu_news_column_item, "Market Watch > Menu > News Column Item");
            messageTexts.Add(ServerLogMessageType.marketwatch_menu_alerts_column_item, "Market Watch > Menu > Alerts Column Item");
            messageTexts.Add(ServerLogMessageType.marketwatch_menu_notes_column_item, "Market Watch > Menu > Notes Column Item");
            messageTexts.Add(ServerLogMessageType.marketwatch_menu_flags_column_item, "Market Watch > Menu > Flags Column Item");
            messageTexts.Add(ServerLogMessageType.marketwatch_menu_add_normal_alert, "Market Watch > Menu > Add Normal Alert");
            messageTexts.Add(ServerLogMessageType.marketwatch_menu_add_smart_order, "Market Watch > Menu > Add Smart Order");
            messageTexts.Add(ServerLogMessageType.marketwatch_menu_add_enter_filter_alert, "Market Watch > Menu > Add Enter Filter Alert");
            messageTexts.Add(ServerLogMessageType.marketwatch_menu_add_exit_filter_alert, "Market Watch > Menu > Add Exit Filter Alert");
            messageTexts.Add(ServerLogMessageType.marketwatch_menu_edit_enter_filter_alert, "Market Watch > Menu > Edit Enter Filter Alert");
            messageTexts.Add(ServerLogMessageType.marketwatch_menu_edit_exit_filter_alert, "Market Watch > Menu > Edit Exit Filter Alert");
            // Open alerts log, open alerts center, change columns and remove company close this
            // part of the market watch menu.
            messageTexts.Add(ServerLogMessageType.marketwatch_menu_open_alerts_log, "Market Watch > Menu > Open Alerts Log");
            messageTexts.Add(ServerLogMessageType.marketwatch_menu_open_alerts_center, "Market Watch > Menu > Open Alerts Center");
            messageTexts.Add(ServerLogMessageType.marketwatch_menu_change_columns, "Market Watch > Menu > Change Columns");
            messageTexts.Add(ServerLogMessageType.marketwatch_menu_remove_company, "Market Watch > Menu > Remove Company");

            // Add company splits by target watchlist, existing or new. The same split appears for
            // the technical strategy reports menu and the backtesting company menu, each with its
            // own prefix.
            messageTexts.Add(ServerLogMessageType.marketwatch_menu_add_company_existing_watchlist, "Market Watch > Menu > Add Company > Existing WatchList");
            messageTexts.Add(ServerLogMessageType.marketwatch_menu_add_company_new_watchlist, "Market Watch > Menu > Add Company > New WatchList");

            messageTexts.Add(ServerLogMessageType.marketwatch_menu_export_copy, "Market Watch > Copy");
            messageTexts.Add(ServerLogMessageType.marketwatch_menu_export_copy_with_columns, "Market Watch > Data To Excel");
            messageTexts.Add(ServerLogMessageType.marketwatch_menu_export_excel, "Market Watch > Copy with Heading");
            messageTexts.Add(ServerLogMessageType.marketwatch_menu_export_excel_with_columns, "Market Watch > Data To Excel with Heading");
            // Grid colors, instant detailed quote and properties are two-step labels under "Market
            // Watch" with no "Menu" step.
            messageTexts.Add(ServerLogMessageType.marketwatch_menu_grid_colors, "Market Watch > Grid Colors");
            messageTexts.Add(ServerLogMessageType.marketwatch_menu_instant_detailedquote, "Market Watch > Instant Detailed Quote");
            messageTexts.Add(ServerLogMessageType.marketwatch_menu_properties, "Market Watch > Properties");


            // Add note and remove note are separate members, so added and removed notes can be
            // counted apart.
            messageTexts.Add(ServerLogMessageType.marketwatch_menu_add_note, "Market Watch > Add Note");
            messageTexts.Add(ServerLogMessageType.marketwatch_menu_remove_note, "Market Watch > Remove Note");

            // These two technical strategy reports column actions sit among the market watch
            // entries but record under "Technical Strategy Reports Context Menu". Their place in
            // this method does not move them into the market watch group in the records.
            messageTexts.Add(ServerLogMessageType.technicalstrategyreports_menu_fix_column, "Technical Strategy Reports Context Menu > Fix Column");
            messageTexts.Add(ServerLogMessageType.technicalstrategyreports_menu_column_auto_resize, "Technical Strategy Reports Context Menu > Column Auto Resize");


            // Market watch column menu actions are remove, fix, auto resize, column colors and
            // change columns. The change columns text here is the same string as
            // marketwatch_menu_change_columns above, so those two members cannot be told apart by
            // label.
            messageTexts.Add(ServerLogMessageType.marketwatch_column_menu_remove_column, "Market Watch > Menu > Remove Column");
            messageTexts.Add(ServerLogMessageType.marketwatch_column_menu_fix_column, "Market Watch > Menu > Fix Column");
            messageTexts.Add(ServerLogMessageType.marketwatch_column_menu_column_auto_resize, "Market Watch > Menu > Column Auto Resize");
            messageTexts.Add(ServerLogMessageType.marketwatch_column_menu_column_colors, "Market Watch > Menu > Column Colors");
            messageTexts.Add(ServerLogMessageType.marketwatch_column_menu_change_columns, "Market Watch > Menu > Change Columns");

            // Edit and add actions from the column menu have one-step labels with no screen
            // prefix. Edit covers custom column, technical strategy, financial column and free
            // column. Add covers the same four plus conditional format, which makes five members.
            messageTexts.Add(ServerLogMessageType.marketwatch_column_menu_edit_custom_column, "Edit Custom Column");
            messageTexts.Add(ServerLogMessageType.marketwatch_column_menu_edit_technical_strategy, "Edit Technical Strategy");
            messageTexts.Add(ServerLogMessageType.marketwatch_column_menu_edit_financial_column, "Edit Financial Column");
            messageTexts.Add(ServerLogMessageType.marketwatch_column_menu_edit_free_column, "Edit Free Column");

            messageTexts.Add(ServerLogMessageType.marketwatch_column_menu_add_new_custom_column, "Add New Custom Column");
            messageTexts.Add(ServerLogMessageType.marketwatch_column_menu_add_new_technical_strategy, "Add New Technical Strategy");
            messageTexts.Add(ServerLogMessageType.marketwatch_column_menu_add_new_financial_column, "Add New Financial Column");
            messageTexts.Add(ServerLogMessageType.marketwatch_column_menu_add_new_conditional_format, "Add New Conditional Format");
            messageTexts.Add(ServerLogMessageType.marketwatch_column_menu_add_new_free_column, "Add New Free Column");

            // Apply and remove conditional format are the two conditional format actions on the
            // column menu. Creating one logs marketwatch_column_menu_add_new_conditional_format
            // above.
            messageTexts.Add(ServerLogMessageType.marketwatch_column_menu_apply_conditional_format, "Apply Conditional Format");
            messageTexts.Add(ServerLogMessageType.marketwatch_column_menu_remove_conditional_format, "Remove Conditional Format");

            // The add column submenu repeats the four column kinds under "Add column >". These
            // labels record picking a kind of column, and they differ from the "Add New" texts
            // above.
            messageTexts.Add(ServerLogMessageType.marketwatch_column_menu_addcolumn_custom_column, "Add column > Custom column");
            messageTexts.Add(ServerLogMessageType.marketwatch_column_menu_addcolumn_technical_strategy, "Add column > Technical strategy");
            messageTexts.Add(ServerLogMessageType.marketwatch_column_menu_addcolumn_financial_column, "Add column > Financial column");
            messageTexts.Add(ServerLogMessageType.marketwatch_column_menu_addcolumn_free_column, "Add column > Free column");

            // Market watch properties toggles are enable and disable pairs. There are six before
            // auto scroll: real-time sorting, and the companies-with-losses, notes, alerts, news
            // and analysis columns.
            messageTexts.Add(ServerLogMessageType.marketwatch_properties_realtime_sorting_enable, "MarketWatch Properties > RealTime Sorting Enable");
            messageTexts.Add(ServerLogMessageType.marketwatch_properties_realtime_sorting_disable, "MarketWatch Properties > RealTime Sorting Disable");
            messageTexts.Add(ServerLogMessageType.marketwatch_properties_show_companies_with_losses_column_enable, "MarketWatch Properties > Show Companies with Losses Column Enable");
            messageTexts.Add(ServerLogMessageType.marketwatch_properties_show_companies_with_losses_column_disable, "MarketWatch Properties > Show Companies with Losses Column Disable");
            messageTexts.Add(ServerLogMessageType.marketwatch_properties_show_notes_column_disable, "MarketWatch Properties > Show Notes Column Disable");
            messageTexts.Add(ServerLogMessageType.marketwatch_properties_show_notes_column_enable, "MarketWatch Properties > Show Notes Column Enable");
            messageTexts.Add(ServerLogMessageType.marketwatch_properties_show_alerts_column_disable, "MarketWatch Properties > Show Alerts Column Disable");
            messageTexts.Add(ServerLogMessageType.marketwatch_properties_show_alerts_column_enable, "MarketWatch Properties > Show Alerts Column Enable");
            messageTexts.Add(ServerLogMessageType.marketwatch_properties_show_news_column_disable, "MarketWatch Properties > Show News Column Disable");
            messageTexts.Add(ServerLogMessageType.marketwatch_properties_show_news_column_enable, "MarketWatch Properties > Show News Column Enable");
            messageTexts.Add(ServerLogMessageType.marketwatch_properties_show_analysis_column_disable, "MarketWatch Properties > Show Analysis Column Disable");

            messageTexts.Add(ServerLogMessageType.marketwatch_properties_show_analysis_column_enable, "MarketWatch Properties > Show Analysis Column Enable");
            // Auto scroll and index colors are the last two pairs. Revert original settings is a
            // single action with no paired state.
            messageTexts.Add(ServerLogMessageType.marketwatch_properties_auto_scroll_enable, "MarketWatch Properties > Auto Scroll Enable");
            messageTexts.Add(ServerLogMessageType.marketwatch_properties_auto_scroll_disable, "MarketWatch Properties > Auto Scroll Disable");

            messageTexts.Add(ServerLogMessageType.marketwatch_properties_use_indexes_different_colors_enable, "MarketWatch Properties > Use Indexes Different Colors Enable");
            messageTexts.Add(ServerLogMessageType.marketwatch_properties_use_indexes_different_colors_disable, "MarketWatch Properties > Use Indexes Different Colors Disable");
            messageTexts.Add(ServerLogMessageType.marketwatch_properties_revert_original_settings, "MarketWatch Properties > Revert Original Settings");
            // The old grid layout entry's text, "Old Grid Layout Has Executed", describes code
            // having run rather than a menu choice. It has a two-step label under "Market Watch".
            messageTexts.Add(ServerLogMessageType.marketwatch_old_grid_layout_has_executed, "Market Watch > Old Grid Layout Has Executed");



            // Chart center and live chart have parallel entries for technical drawing, magnet,
            // crosshair and the remove-all actions. Each pair differs only in the first step, so
            // the records show which chart the action came from.
            messageTexts.Add(ServerLogMessageType.chart_center_technical_drawing, "Chart Center > Technical Drawing");
            messageTexts.Add(ServerLogMessageType.live_chart_technical_drawing, "Live Chart > Technical Drawing");

            // Magnet and crosshair each have on and off members per chart, which makes four
            // members per feature. Example: turning the crosshair off on a live chart logs
            // live_chart_crosshair_off, whose text is "Live Chart > Crosshair > Off".
            messageTexts.Add(ServerLogMessageType.chart_center_magnet_off, "Chart Center > Magnet > Off");
            messageTexts.Add(ServerLogMessageType.chart_center_magnet_on, "Chart Center > Magnet > On");
            messageTexts.Add(ServerLogMessageType.live_chart_magnet_off, "Live Chart > Magnet > Off");
            messageTexts.Add(ServerLogMessageType.live_chart_magnet_on, "Live Chart > Magnet > On");

            messageTexts.Add(ServerLogMessageType.live_chart_crosshair_off, "Live Chart > Crosshair > Off");
            messageTexts.Add(ServerLogMessageType.live_chart_crosshair_on, "Live Chart > Crosshair > On");
            messageTexts.Add(ServerLogMessageType.chart_center_crosshair_off, "Chart Center > Crosshair > Off");
            messageTexts.Add(ServerLogMessageType.chart_center_crosshair_on, "Chart Center > Crosshair > On");


            // Remove all has three scopes per chart: drawings, indicators, or both. The combined
            // case is its own member with its own text, not a drawing removal plus an indicator
            // removal.
            messageTexts.Add(ServerLogMessageType.live_chart_remove_all_drawings, "Live Chart > Remove All Drawings");
            messageTexts.Add(ServerLogMessageType.live_chart_remove_all_indicators, "Live Chart > Remove All Indicators");
            messageTexts.Add(ServerLogMessageType.live_chart_remove_all_drawings_and_indicators, "Live Chart > Remove All Drawings & Indicators");

            messageTexts.Add(ServerLogMessageType.chart_center_remove_all_drawings, "Chart Center > Remove All Drawings");
            messageTexts.Add(ServerLogMessageType.chart_center_remove_all_indicators, "Chart Center > Remove All Indicators");
            messageTexts.Add(ServerLogMessageType.chart_center_remove_all_drawings_and_indicators, "Chart Center > Remove All Drawings & Indicators");


            // Sync drawings crosshair is an on and off pair, and only chart center entries for it
            // are added here.
            messageTexts.Add(ServerLogMessageType.chart_center_sync_drawings_crosshair_off, "Chart Center > Sync Drawings Crosshair > Off");
            messageTexts.Add(ServerLogMessageType.chart_center_sync_drawings_crosshair_on, "Chart Center > Sync Drawings Crosshair > On");

            // Eraser, hide all and lock drawing under the technical drawing step exist for both
            // charts. Each is recorded with its own chart's first step.
            messageTexts.Add(ServerLogMessageType.chart_center_technical_drawing_eraser, "Chart Center > Technical Drawing > Eraser");
            messageTexts.Add(ServerLogMessageType.chart_center_technical_drawing_hide_all, "Chart Center > Technical Drawing > Hide All");
            messageTexts.Add(ServerLogMessageType.chart_center_technical_drawing_lock_drawing, "Chart Center > Technical Drawing > Lock Drawing");

            messageTexts.Add(ServerLogMessageType.live_chart_technical_drawing_eraser, "Live Chart > Technical Drawing > Eraser");
            messageTexts.Add(ServerLogMessageType.live_chart_technical_drawing_hide_all, "Live Chart > Technical Drawing > Hide All");
            messageTexts.Add(ServerLogMessageType.live_chart_technical_drawing_lock_drawing, "Live Chart > Technical Drawing > Lock Drawing");

            // Chart center technical indicator is a two-step label. The live chart's technical
            // indicator entries are in its toolbar and menu groups below.
            messageTexts.Add(ServerLogMessageType.chart_center_technical_indicator, "Chart Center > Technical Indicator");


            // Open screen labels record which screen was opened, with the screen name as the
            // second step. They overlap the Add menu list, but the first step "Open Screen" keeps
            // the two apart.
            messageTexts.Add(ServerLogMessageType.open_screen_my_screen, "Open Screen > My Screen");
            messageTexts.Add(ServerLogMessageType.open_screen_detailed_quote, "Open Screen > Detailed Quote");
            messageTexts.Add(ServerLogMessageType.open_screen_chart, "Open Screen > Chart");
            messageTexts.Add(ServerLogMessageType.open_screen_chart_center, "Open Screen > Chart Center");
            // Where a screen has a view choice, the open screen label writes it after a dash
            // inside the last step. Example: open_screen_level2_by_price gives "Open Screen >
            // Level 2 - By Price". The Add menu entry for the same view uses another " > "
            // instead.
            messageTexts.Add(ServerLogMessageType.open_screen_level2_by_order, "Open Screen > Level 2 - By Order");
            messageTexts.Add(ServerLogMessageType.open_screen_level2_by_price, "Open Screen > Level 2 - By Price");
            messageTexts.Add(ServerLogMessageType.open_screen_company_strategy_report, "Open Screen > Company Strategy Report");
            messageTexts.Add(ServerLogMessageType.open_screen_trades, "Open Screen > Trades");
            messageTexts.Add(ServerLogMessageType.open_screen_trades_summary_by_volume, "Open Screen > Trades Summary - By Volume");
            messageTexts.Add(ServerLogMessageType.open_screen_trades_summary_by_amount, "Open Screen > Trades Summary - By Amount");
            messageTexts.Add(ServerLogMessageType.open_screen_trades_summary_by_trades, "Open Screen > Trades Summary - By Trades");
            messageTexts.Add(ServerLogMessageType.open_screen_instant_liquidity_by_time, "Open Screen > Instant Liquidity - By Time");
            messageTexts.Add(ServerLogMessageType.open_screen_instant_liquidity_by_price, "Open Screen > Instant Liquidity - By Price");
            messageTexts.Add(ServerLogMessageType.open_screen_historical_liquidity, "Open Screen > Historical Liquidity");
            messageTexts.Add(ServerLogMessageType.open_screen_announcements, "Open Screen > Announcements");
            // Analysis, add edit note, alert center, add normal alert and flag information close
            // the open screen list. Each keeps the same two-step form.
            messageTexts.Add(ServerLogMessageType.open_screen_analysis, "Open Screen > Analysis");
            messageTexts.Add(ServerLogMessageType.open_screen_add_edit_note, "Open Screen > Add Edit Note");
            messageTexts.Add(ServerLogMessageType.open_screen_alert_center, "Open Screen > Alert Center");
            messageTexts.Add(ServerLogMessageType.open_screen_add_normal_alert, "Open Screen > Add Normal Alert");
            messageTexts.Add(ServerLogMessageType.open_screen_flag_info, "Open Screen > Flag Informations");


            // Indicator analysis labels use a dash after the group name instead of " > ". There
            // are three choices: general index, sector index, and general index against sector
            // index.
            messageTexts.Add(ServerLogMessageType.indicator_analysis_general_index, "Indicator Analysis - General Index ");
            messageTexts.Add(ServerLogMessageType.indicator_analysis_sector_index, "Indicator Analysis - Sector Index");
            messageTexts.Add(ServerLogMessageType.indicator_analysis_general_index_vs_sector_index, "Indicator Analysis - General Index Vs Sector Index");

            // Alerts log, market scope and technical signals share one filter scheme. Each has a
            // change watchlist entry with custom and default, a company filter with view only,
            // exclude and view all, a second filter on the screen's own item kind, and view
            // everything. For alerts log and market scope there are also custom filter applied and
            // deleted. Each screen's labels start with its own name.
            messageTexts.Add(ServerLogMessageType.alerts_log_change_watchlist_custom, "Alerts Log > Change Watchlist > Custom");
            messageTexts.Add(ServerLogMessageType.alerts_log_change_watchlist_default, "Alerts Log > Change Watchlist > Default");

            messageTexts.Add(ServerLogMessageType.alerts_log_filter_company_view_only, "Alerts Log > Filter > Company - View Only");
            messageTexts.Add(ServerLogMessageType.alerts_log_filter_company_exclude, "Alerts Log > Filter > Company - Exclude");
            messageTexts.Add(ServerLogMessageType.alerts_log_filter_company_view_all, "Alerts Log > Filter > Company - View All");

            messageTexts.Add(ServerLogMessageType.alerts_log_filter_alert_type_view_only, "Alerts Log > Filter > Alert Type - View Only");
            messageTexts.Add(ServerLogMessageType.alerts_log_filter_alert_type_exclude, "Alerts Log > Filter > Alert Type - Exclude");
            messageTexts.Add(ServerLogMessageType.alerts_log_filter_alert_type_view_all, "Alerts Log > Filter > Alert Type - View All");

            // View everything is a member of its own, separate from the view-all choice of each
            // filter kind.
            messageTexts.Add(ServerLogMessageType.alerts_log_filter_view_everything, "Alerts Log > Filter > View Everything");

            messageTexts.Add(ServerLogMessageType.alerts_log_custom_filter_applied, "Alerts Log > Custom Filter > Applied");
            messageTexts.Add(ServerLogMessageType.alerts_log_custom_filter_deleted, "Alerts Log > Custom Filter > Deleted");

            // Toolbar refresh and grid view in chart are the alerts log's other two actions here.
            messageTexts.Add(ServerLogMessageType.alerts_log_toolbar_refresh, "Alerts Log > Toolbar > Refresh");
            messageTexts.Add(ServerLogMessageType.alerts_log_grid_view_in_chart, "Alerts Log > Grid > View in Chart");

            // Market scope repeats the alerts log filter members, with event in place of alert
            // type as the second filter kind.
            messageTexts.Add(ServerLogMessageType.market_scope_change_watchlist_custom, "Market Scope > Change Watchlist > Custom");
            messageTexts.Add(ServerLogMessageType.market_scope_change_watchlist_default, "Market Scope > Change Watchlist > Default");

            messageTexts.Add(ServerLogMessageType.market_scope_filter_company_view_only, "Market Scope > Filter > Company - View Only");
            messageTexts.Add(ServerLogMessageType.market_scope_filter_company_exclude, "Market Scope > Filter > Company - Exclude");
            messageTexts.Add(ServerLogMessageType.market_scope_filter_company_view_all, "Market Scope > Filter > Company - View All");

            messageTexts.Add(ServerLogMessageType.market_scope_filter_event_view_only, "Market Scope > Filter > Event - View Only");
            messageTexts.Add(ServerLogMessageType.market_scope_filter_event_exclude, "Market Scope > Filter > Event - Exclude");
            messageTexts.Add(ServerLogMessageType.market_scope_filter_event_view_all, "Market Scope > Filter > Event - View All");

            messageTexts.Add(ServerLogMessageType.market_scope_filter_view_everything, "Market Scope > Filter > View Everything");

            messageTexts.Add(ServerLogMessageType.market_scope_custom_filter_applied, "Market Scope > Custom Filter > Applied");
            messageTexts.Add(ServerLogMessageType.market_scope_custom_filter_deleted, "Market Scope > Custom Filter > Deleted");

            // Technical signals repeat the scheme with signal as the second filter kind. Beside
            // view all they add view all positive and view all negative, for five signal members
            // in total.
            messageTexts.Add(ServerLogMessageType.technical_signals_change_watchlist_custom, "Technical Signals > Change Watchlist > Custom");
            messageTexts.Add(ServerLogMessageType.technical_signals_change_watchlist_default, "Technical Signals > Change Watchlist > Default");

            messageTexts.Add(ServerLogMessageType.technical_signals_filter_company_view_only, "Technical Signals > Filter > Company - View Only");
            messageTexts.Add(ServerLogMessageType.technical_signals_filter_company_exclude, "Technical Signals > Filter > Company - Exclude");
            messageTexts.Add(ServerLogMessageType.technical_signals_filter_company_view_all, "Technical Signals > Filter > Company - View All");

            messageTexts.Add(ServerLogMessageType.technical_signals_filter_signal_view_only, "Technical Signals > Filter > Signal - View Only");
            messageTexts.Add(ServerLogMessageType.technical_signals_filter_signal_exclude, "Technical Signals > Filter > Signal - Exclude");
            messageTexts.Add(ServerLogMessageType.technical_signals_filter_signal_view_all_positive, "Technical Signals > Filter > Signal - View All Positive");
            messageTexts.Add(ServerLogMessageType.technical_signals_filter_signal_view_all_negative, "Technical Signals > Filter > Signal - View All Negative");
            messageTexts.Add(ServerLogMessageType.technical_signals_filter_signal_view_all, "Technical Signals > Filter > Signal - View All");

            messageTexts.Add(ServerLogMessageType.technical_signals_filter_view_everything, "Technical Signals > Filter > View Everything");

            // Technical signals interval has six choices: one day, one week, one month, and 60, 30
            // and 15 minutes. Each is a member, so the records show which interval was picked.
            messageTexts.Add(ServerLogMessageType.technical_signals_interval_one_day, "Technical Signals > Interval > One Day");
            messageTexts.Add(ServerLogMessageType.technical_signals_interval_one_week, "Technical Signals > Interval > One Week");
            messageTexts.Add(ServerLogMessageType.technical_signals_interval_one_month, "Technical Signals > Interval > One Month");
            messageTexts.Add(ServerLogMessageType.technical_signals_interval_60_minutes, "Technical Signals > Interval > 60 Minutes");
            messageTexts.Add(ServerLogMessageType.technical_signals_interval_30_minutes, "Technical Signals > Interval > 30 Minutes");
            messageTexts.Add(ServerLogMessageType.technical_signals_interval_15_minutes, "Technical Signals > Interval > 15 Minutes");

            // Market trades and large trades write the screen name in upper case and put a dash
            // before the watchlist choice, for example "MARKET TRADES > Change Watchlist -
            // Custom". Each screen also has a filter apply member and a filter delete member.
            messageTexts.Add(ServerLogMessageType.market_trades_change_watchlist_custom, "MARKET TRADES > Change Watchlist - Custom");
            messageTexts.Add(ServerLogMessageType.market_trades_change_watchlist_default, "MARKET TRADES > Change Watchlist - Default");

            messageTexts.Add(ServerLogMessageType.market_trades_filter_apply, "MARKET TRADES > FILTER > Apply");
            messageTexts.Add(ServerLogMessageType.market_trades_filter_delete, "MARKET TRADES > FILTER > Delete");

            // Alert center filter apply and delete sit between the market trades and large trades
            // entries. Their labels start with "Alert Center", so they group with the other alert
            // center labels.
            messageTexts.Add(ServerLogMessageType.alert_center_filter_apply, "Alert Center > Filter > Apply");
            messageTexts.Add(ServerLogMessageType.alert_center_filter_delete, "Alert Center > Filter > Delete");

            messageTexts.Add(ServerLogMessageType.large_trades_change_watchlist_custom, "LARGE TRADES > Change Watchlist - Custom");
            messageTexts.Add(ServerLogMessageType.large_trades_change_watchlist_default, "LARGE TRADES > Change Watchlist - Default");

            messageTexts.Add(ServerLogMessageType.large_trades_filter_apply, "LARGE TRADES > FILTER > Apply");
            messageTexts.Add(ServerLogMessageType.large_trades_filter_delete, "LARGE TRADES > FILTER > Delete");

            // Market reports record the report chosen: gainers, losers, active by quantity, active
            // by value, active by trades, and number of companies. Interval is a single member
            // with no value in its label.
            messageTexts.Add(ServerLogMessageType.market_reports_gainers, "Market Reports > Gainers");
            messageTexts.Add(ServerLogMessageType.market_reports_losers, "Market Reports > Losers");
            messageTexts.Add(ServerLogMessageType.market_reports_active_by_quantity, "Market Reports > Active By Quantity");
            messageTexts.Add(ServerLogMessageType.market_reports_active_by_value, "Market Reports > Active By Value");
            messageTexts.Add(ServerLogMessageType.market_reports_active_by_trade, "Market Reports > Active By Trades");
            messageTexts.Add(ServerLogMessageType.market_reports_number_of_companies, "Market Reports > Number Of Companies");
            messageTexts.Add(ServerLogMessageType.market_reports_interval, "Market Reports > Interval");

            // Smart orders center edit exists from the grid and from the context menu, each route
            // its own member. Details, delete and toolbar refresh complete the group.
            messageTexts.Add(ServerLogMessageType.smart_orders_center_grid_edit, "Smart Orders Center > Grid - Edit");
            messageTexts.Add(ServerLogMessageType.smart_orders_center_contextmenu_details, "Smart Orders Center > ContextMenu > Details");
            messageTexts.Add(ServerLogMessageType.smart_orders_center_contextmenu_edit, "Smart Orders Center > ContextMenu > Edit");
            messageTexts.Add(ServerLogMessageType.smart_orders_center_contextmenu_delete, "Smart Orders Center > ContextMenu > Delete");
            messageTexts.Add(ServerLogMessageType.smart_orders_center_toolbar_refresh, "Smart Orders Center > Toolbar > Refresh");



            // The alert center toolbar offers refresh and delete all expired. The context menu
            // offers edit, delete, pause and resume, and the grid offers edit alert. Pause and
            // resume are two members, so the direction of the switch is kept.
            messageTexts.Add(ServerLogMessageType.alert_center_toolbar_refresh, "Alert Center > Toolbar > Refresh");
            messageTexts.Add(ServerLogMessageType.alert_center_toolbar_delete_all_expired, "Alert Center > Toolbar > Delete All Expired");
            messageTexts.Add(ServerLogMessageType.alert_center_contextmenu_edit, "Alert Center > ContextMenu > Edit");
            messageTexts.Add(ServerLogMessageType.alert_center_contextmenu_delete, "Alert Center > ContextMenu > Delete");
            messageTexts.Add(ServerLogMessageType.alert_center_contextmenu_puase, "Alert Center > ContextMenu > Puase");
            messageTexts.Add(ServerLogMessageType.alert_center_contextmenu_resume, "Alert Center > ContextMenu > Resume");
            messageTexts.Add(ServerLogMessageType.alert_center_grid_edit_alert, "Alert Center > Grid - Edit Alert");

            // Alert creation is logged per delivery channel. Chart, filter and trend line alerts
            // each have four channels: sound, message, email and mobile notification. Normal
            // alerts add SMS, for five. Each channel is its own member with its own text.
            messageTexts.Add(ServerLogMessageType.chart_alert_create_with_sound, "Chart - Alert - Create With Sound");
            messageTexts.Add(ServerLogMessageType.chart_alert_create_with_message, "Chart - Alert - Create With Message");
            messageTexts.Add(ServerLogMessageType.chart_alert_create_with_email, "Chart - Alert - Create With Email");
            messageTexts.Add(ServerLogMessageType.chart_alert_create_with_mobile_notification, "Chart - Alert - Create With Mobile Notification");

            messageTexts.Add(ServerLogMessageType.filter_alert_create_with_sound, "Filter - Alert - Create With Sound");
            messageTexts.Add(ServerLogMessageType.filter_alert_create_with_message, "Filter - Alert - Create With Message");
            messageTexts.Add(ServerLogMessageType.filter_alert_create_with_email, "Filter - Alert - Create With Email");
            messageTexts.Add(ServerLogMessageType.filter_alert_create_with_mobile_notification, "Filter - Alert - Create With Mobile Notification");

            messageTexts.Add(ServerLogMessageType.trend_line_alert_create_with_sound, "Trend Line - Alert - Create With Sound");
            messageTexts.Add(ServerLogMessageType.trend_line_alert_create_with_message, "Trend Line - Alert - Create With Message");
            messageTexts.Add(ServerLogMessageType.trend_line_alert_create_with_email, "Trend Line - Alert - Create With Email");
            messageTexts.Add(ServerLogMessageType.trend_line_alert_create_with_mobile_notification, "Trend Line - Alert - Create With Mobile Notification");

            messageTexts.Add(ServerLogMessageType.normal_alert_create_with_sound, "Normal - Alert - Create With Sound");
            messageTexts.Add(ServerLogMessageType.normal_alert_create_with_message, "Normal - Alert - Create With Message");
            messageTexts.Add(ServerLogMessageType.normal_alert_create_with_sms, "Normal - Alert - Create With SMS");
            messageTexts.Add(ServerLogMessageType.normal_alert_create_with_email, "Normal - Alert - Create With Email");
            messageTexts.Add(ServerLogMessageType.normal_alert_create_with_mobile_notification, "Normal - Alert - Create With Mobile Notification");

            // Watchlist, custom column and filter each record create and delete. Watchlist also
            // has create from marketwatch, a separate member for that starting point.
            messageTexts.Add(ServerLogMessageType.watchlist_delete, "WatchList - Delete");
            messageTexts.Add(ServerLogMessageType.watchlist_create, "WatchList - Create");
            messageTexts.Add(ServerLogMessageType.watchlist_create_from_marketwatch, "WatchList - Create From Marketwatch");

            messageTexts.Add(ServerLogMessageType.custom_column_delete, "Custom Column - Delete");
            messageTexts.Add(ServerLogMessageType.custom_column_create, "Custom Column - Create");

            messageTexts.Add(ServerLogMessageType.filter_delete, "Filter - Delete");
            messageTexts.Add(ServerLogMessageType.filter_create, "Filter - Create");

            // The two on-demand entries name their external link in a dash-joined label with no
            // path steps, one member each.
            messageTexts.Add(ServerLogMessageType.zenranix_on_demand, "ZenraNix - On Demand");
            messageTexts.Add(ServerLogMessageType.amibroker_on_demand, "AmiBroker - On Demand");

            // My screen design has six layout choices, written with the window count first: two
            // vertical, two horizontal, three all horizontal, three with two horizontal, three
            // with two vertical, and four. The backtesting strategy chart design group later has
            // its own six layout members.
            messageTexts.Add(ServerLogMessageType.my_screen_design_2_vertical_windows, "My Screen Design > 2 vertical windows");
            messageTexts.Add(ServerLogMessageType.my_screen_design_2_horizontal_windows, "My Screen Design > 2 horizontal windows");
            messageTexts.Add(ServerLogMessageType.my_screen_design_3_all_horizontal_windows, "My Screen Design > 3 All horizontal windows");
            messageTexts.Add(ServerLogMessageType.my_screen_design_3_with_2_horizontal_windows, "My Screen Design > 3 with 2 horizontal windows");
            messageTexts.Add(ServerLogMessageType.my_screen_design_3_with_2_vertical_windows, "My Screen Design > 3 with 2 vertical windows");
            messageTexts.Add(ServerLogMessageType.my_screen_design_4_windows, "My Screen Design > 4 windows");

            // Detailed quote has two show and hide pairs, all columns and chart. Each state is a
            // separate member.
            messageTexts.Add(ServerLogMessageType.detailed_quote_all_columns_show, "Detailed Quote > All Columns > Show");
            messageTexts.Add(ServerLogMessageType.detailed_quote_all_columns_hide, "Detailed Quote > All Columns > Hide");

            messageTexts.Add(ServerLogMessageType.detailed_quote_chart_show, "Detailed Quote > Chart > Show");
            messageTexts.Add(ServerLogMessageType.detailed_quote_chart_hide, "Detailed Quote > Chart > Hide");


            // Live chart toolbar entries use "Live Chart > Toolbar" as the first two steps.
            // Interval and period are one member each, so their labels carry no chosen value.
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_interval, "Live Chart > Toolbar > Interval");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_period, "Live Chart > Toolbar > Period");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_technical_drawings_toolbar_show, "Live Chart > Toolbar > Technical Drawings Toolbar Show");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_technical_drawings_toolbar_hide, "Live Chart > Toolbar > Technical Drawings Toolbar Hide");
            // Replay has a start member and an exit member. Technical indicator, moving average
            // and price style are single actions.
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_replay_start, "Live Chart > Toolbar > Replay Start");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_replay_exit, "Live Chart > Toolbar > Replay Exit");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_technical_indicator, "Live Chart > Toolbar > Technical Indicator");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_moving_average, "Live Chart > Toolbar > Moving Average");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_price_style, "Live Chart > Toolbar > Price Style");
            // The toolbar's on and off features each come as a pair. Extra space uses Add and
            // Remove. Move chart, horizontal line, extended session, session breaks, year breaks
            // and company announcements use Enable and Disable. Market depth bars and volume bars
            // use Show and Hide.
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_extra_space_add, "Live Chart > Toolbar > Extra Space Add");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_extra_space_remove, "Live Chart > Toolbar > Extra Space Remove");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_move_chart_enable, "Live Chart > Toolbar > Move Chart Enable");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_move_chart_disable, "Live Chart > Toolbar > Move Chart Disable");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_horizontal_line_enable, "Live Chart > Toolbar > Horizontal Line Enable");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_horizontal_line_disable, "Live Chart > Toolbar > Horizontal Line Disable");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_extended_session_enable, "Live Chart > Toolbar > Extended Session Enable");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_extended_session_disable, "Live Chart > Toolbar > Extended Session Disable");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_session_breaks_enable, "Live Chart > Toolbar > Session Breaks Enable");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_session_breaks_disable, "Live Chart > Toolbar > Session Breaks Disable");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_year_breaks_enable, "Live Chart > Toolbar > Year Breaks Enable");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_year_breaks_disable, "Live Chart > Toolbar > Year Breaks Disable");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_show_company_announcement_enable, "Live Chart > Toolbar > Show Company Announcement Enable");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_show_company_announcement_disable, "Live Chart > Toolbar > Show Company Announcement Disable");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_measure_tool, "Live Chart > Toolbar > Measure Tool");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_market_depth_bars_show, "Live Chart > Toolbar > Market Depth Bars Show");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_market_depth_bars_hide, "Live Chart > Toolbar > Market Depth Bars Hide");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_volume_bars_show, "Live Chart > Toolbar > Volume Bars Show");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_volume_bars_hide, "Live Chart > Toolbar > Volume Bars Hide");
            // Chart values window, data box, object tree, refresh, adjust data, save screenshot
            // and print are single actions with one member each.
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_chart_values_window, "Live Chart > Toolbar > Chart Values Window");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_data_box, "Live Chart > Toolbar > Data Box");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_object_tree, "Live Chart > Toolbar > Object Tree");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_refresh, "Live Chart > Toolbar > Refresh");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_adjust_data, "Live Chart > Toolbar > Adjust Data");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_save_screenshot, "Live Chart > Toolbar > Save Screenshot");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_print, "Live Chart > Toolbar > Print");
            // Compare has three targets, another company, the sector or the general, with one
            // member each.
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_compare_with_company, "Live Chart > Toolbar > Compare With Company");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_compare_with_sector, "Live Chart > Toolbar > Compare With Sector");
            messageTexts.Add(ServerLogMessageType.live_chart_toolbar_compare_with_general, "Live Chart > Toolbar > Compare With General");

            // Live chart menu entries use "Live Chart > Menu" and overlap the toolbar list. The
            // menu's interval and period texts are plural, "Intervals" and "Periods", while the
            // toolbar's are singular, so the two routes record different words.
            messageTexts.Add(ServerLogMessageType.live_chart_menu_interval, "Live Chart > Menu > Intervals");
            messageTexts.Add(ServerLogMessageType.live_chart_menu_period, "Live Chart > Menu > Periods");
            messageTexts.Add(ServerLogMessageType.live_chart_menu_add_technical_alert, "Live Chart > Menu > Add Technical Alert");
            messageTexts.Add(ServerLogMessageType.live_chart_menu_add_edit_trend_alert, "Live Chart > Menu > Add Edit Trend Alert");
            messageTexts.Add(ServerLogMessageType.live_chart_menu_add_analysis, "Live Chart > Menu > Add Analysis");
            // The technical drawing member's text names what the menu item opens, "Open Technical
            // Drawings Toolbar", rather than following the member name. The chart center menu
            // entry does the same.
            messageTexts.Add(ServerLogMessageType.live_chart_menu_technical_drawing, "Live Chart > Menu > Open Technical Drawings Toolbar");
            messageTexts.Add(ServerLogMessageType.live_chart_menu_technical_indicator, "Live Chart > Menu > Technical Indicator");
            messageTexts.Add(ServerLogMessageType.live_chart_menu_moving_average, "Live Chart > Menu > Moving Average");
            messageTexts.Add(ServerLogMessageType.live_chart_menu_price_style, "Live Chart > Menu > Price Style");

            // Chart template load, save and recent are three members under the live chart menu.
            // The chart center also has save as, in both its toolbar and menu groups.
            messageTexts.Add(ServerLogMessageType.live_chart_menu_chart_template_load, "Live Chart > Menu > Chart Template Load");
            messageTexts.Add(ServerLogMessageType.live_chart_menu_chart_template_save, "Live Chart > Menu > Chart Template Save");
            messageTexts.Add(ServerLogMessageType.live_chart_menu_chart_template_recent, "Live Chart > Menu > Chart Template Recent");
            messageTexts.Add(ServerLogMessageType.live_chart_menu_my_drawings, "Live Chart > Menu > My Drawings");
            messageTexts.Add(ServerLogMessageType.live_chart_menu_object_tree, "Live Chart > Menu > Object Tree");
            // The advanced submenu adds an "Advanced" step and repeats many toolbar toggles as
            // pairs. Worked example: live_chart_menu_advanced_volume_bars_hide gives "Live Chart >
            // Menu > Advanced > Volume Bars Hide", which has four steps against the toolbar's
            // three.
            messageTexts.Add(ServerLogMessageType.live_chart_menu_advanced_extra_space_add, "Live Chart > Menu > Advanced > Extra Space Add");
            messageTexts.Add(ServerLogMessageType.live_chart_menu_advanced_extra_space_remove, "Live Chart > Menu > Advanced > Extra Space Remove");
            messageTexts.Add(ServerLogMessageType.live_chart_menu_advanced_move_chart_enable, "Live Chart > Menu > Advanced > Move Chart Enable");
            messageTexts.Add(ServerLogMessageType.live_chart_menu_advanced_move_chart_disable, "Live Chart > Menu > Advanced > Move Chart Disable");
            messageTexts.Add(ServerLogMessageType.live_chart_menu_advanced_horizontal_line_enable, "Live Chart > Menu > Advanced > Horizontal Line Enable");
            messageTexts.Add(ServerLogMessageType.live_chart_menu_advanced_horizontal_line_disable, "Live Chart > Menu > Advanced > Horizontal Line Disable");
            messageTexts.Add(ServerLogMessageType.live_chart_menu_advanced_measure_tool, "Live Chart > Menu > Advanced > Measure Tool");
            messageTexts.Add(ServerLogMessageType.live_chart_menu_advanced_volume_bars_show, "Live Chart > Menu > Advanced > Volume Bars Show");
            messageTexts.Add(ServerLogMessageType.live_chart_menu_advanced_volume_bars_hide, "Live Chart > Menu > Advanced > Volume Bars Hide");
            messageTexts.Add(ServerLogMessageType.live_chart_menu_advanced_chart_values_window, "Live Chart > Menu > Advanced > Chart Values Window");
            messageTexts.Add(ServerLogMessageType.live_chart_menu_advanced_data_box, "Live Chart > Menu > Advanced > Data Box");
            messageTexts.Add(ServerLogMessageType.live_chart_menu_advanced_refresh, "Live Chart > Menu > Advanced > Refresh");
            messageTexts.Add(ServerLogMessageType.live_chart_menu_advanced_adjust_data, "Live Chart > Menu > Advanced > Adjust Data");
            messageTexts.Add(ServerLogMessageType.live_chart_menu_advanced_save_screenshot, "Live Chart > Menu > Advanced > Save Screenshot");
            messageTexts.Add(ServerLogMessageType.live_chart_menu_advanced_print, "Live Chart > Menu > Advanced > Print");
            // Drawing scale has four choices, linear, log, sqrt and reset scale, each under the
            // step "Drawing Scale And Reset Scale". The chart center menu has the same four.
            messageTexts.Add(ServerLogMessageType.live_chart_menu_drawing_scale_linear, "Live Chart > Menu > Drawing Scale And Reset Scale > Linear");
            messageTexts.Add(ServerLogMessageType.live_chart_menu_drawing_scale_log, "Live Chart > Menu > Drawing Scale And Reset Scale > Log");
            messageTexts.Add(ServerLogMessageType.live_chart_menu_drawing_scale_sqrt, "Live Chart > Menu > Drawing Scale And Reset Scale > Sqrt");
            messageTexts.Add(ServerLogMessageType.live_chart_menu_drawing_scale_reset_scale, "Live Chart > Menu > Drawing Scale And Reset Scale > Reset Scale");



            // Grid lines from the chart footer is one member. Add edit trend alert from the quick
            // drawing toolbar and from the technical drawing properties are two more. The trend
            // alert is therefore logged under different texts depending on where it was opened.
            messageTexts.Add(ServerLogMessageType.chart_footer_toolbar_grid_lines, "Chart Footer Toolbar > Grid Lines");
            messageTexts.Add(ServerLogMessageType.quick_drawings_toolbar_add_edit_trend_alert, "Quick Drawing Toolbar > Add Edit Trend Alert");
            messageTexts.Add(ServerLogMessageType.technical_drawings_properties_add_edit_trend_alert, "Technical Drawings Toolbar > Properties > Add Edit Trend Alert");
            // Mini toolbar entries use "Chart Mini Toolbar" as the first step. Close, expand,
            // collapse and settings sit at the top. More options has a member of its own, and its
            // seven items carry a third step, "More Options".
            messageTexts.Add(ServerLogMessageType.chart_mini_toollbar_close, "Chart Mini Toolbar > Close");
            messageTexts.Add(ServerLogMessageType.chart_mini_toollbar_expand, "Chart Mini Toolbar > Expand");
            messageTexts.Add(ServerLogMessageType.chart_mini_toollbar_collapse, "Chart Mini Toolbar > Collapse");
            messageTexts.Add(ServerLogMessageType.chart_mini_toollbar_settings, "Chart Mini Toolbar > Settings");
            messageTexts.Add(ServerLogMessageType.chart_mini_toolbar_more_options, "Chart Mini Toolbar > More Options");
            // Moving an area up and moving it down are two members, so the direction is kept in
            // the records.
            messageTexts.Add(ServerLogMessageType.chart_mini_toolbar_move_area_up, "Chart Mini Toolbar > Move Area Up");
            messageTexts.Add(ServerLogMessageType.chart_mini_toolbar_move_area_down, "Chart Mini Toolbar > Move Area Down");
            messageTexts.Add(ServerLogMessageType.chart_mini_toolbar_more_options_add_alert, "Chart Mini Toolbar > More Options > Add Alert");
            messageTexts.Add(ServerLogMessageType.chart_mini_toolbar_more_options_add_indicator, "Chart Mini Toolbar > More Options > Add Indicator");
            messageTexts.Add(ServerLogMessageType.chart_mini_toolbar_more_options_add_moving_average, "Chart Mini Toolbar > More Options > Add Moving Average");
            messageTexts.Add(ServerLogMessageType.chart_mini_toolbar_more_options_remove_area, "Chart Mini Toolbar > More Options > Remove Area");
            messageTexts.Add(ServerLogMessageType.chart_mini_toolbar_more_options_object_tree, "Chart Mini Toolbar > More Options > Object Tree");
            messageTexts.Add(ServerLogMessageType.chart_mini_toolbar_more_options_settings, "Chart Mini Toolbar > More Options > Settings");
            messageTexts.Add(ServerLogMessageType.chart_mini_toolbar_more_options_edit_formula, "Chart Mini Toolbar > More Options > Edit Formula");

            // My drawings records delete, apply and save, one member each.
            messageTexts.Add(ServerLogMessageType.my_drawings_delete, "My Drawings > Delete");
            messageTexts.Add(ServerLogMessageType.my_drawings_apply, "My Drawings > Apply");
            messageTexts.Add(ServerLogMessageType.my_drawings_save, "My Drawings > Save");

            // Market depth has four show and hide pairs at the top level: volume bars, depth
            // meter, vertical view and total. The by order and by price properties groups that
            // follow each have five pairs. They add coloring and company summary, and neither has
            // total.
            messageTexts.Add(ServerLogMessageType.market_depth_volume_bars_show, "Market Depth > Volume Bars Show");
            messageTexts.Add(ServerLogMessageType.market_depth_volume_bars_hide, "Market Depth > Volume Bars Hide");

            messageTexts.Add(ServerLogMessageType.market_depth_depth_meter_show, "Market Depth > Depth Meter Show");
            messageTexts.Add(ServerLogMessageType.market_depth_depth_meter_hide, "Market Depth > Depth Meter Hide");

            messageTexts.Add(ServerLogMessageType.market_depth_vertical_view_show, "Market Depth > Vertical View Show");
            messageTexts.Add(ServerLogMessageType.market_depth_vertical_view_hide, "Market Depth > Vertical View Hide");

            messageTexts.Add(ServerLogMessageType.market_depth_total_show, "Market Depth > Total Show");
            messageTexts.Add(ServerLogMessageType.market_depth_total_hide, "Market Depth > Total Hide");

            // Example: hiding the depth meter in the by order properties logs
            // market_depth_by_order_properties_depth_meter_hide, whose text is "Market Depth > By
            // Order > Properties > Depth Meter Hide". The by price group differs only in its
            // second step.
            messageTexts.Add(ServerLogMessageType.market_depth_by_order_properties_volume_bars_show, "Market Depth > By Order > Properties > Volume Bars Show");
            messageTexts.Add(ServerLogMessageType.market_depth_by_order_properties_volume_bars_hide, "Market Depth > By Order > Properties > Volume Bars Hide");

            messageTexts.Add(ServerLogMessageType.market_depth_by_order_properties_depth_meter_show, "Market Depth > By Order > Properties > Depth Meter Show");
            messageTexts.Add(ServerLogMessageType.market_depth_by_order_properties_depth_meter_hide, "Market Depth > By Order > Properties > Depth Meter Hide");

            messageTexts.Add(ServerLogMessageType.market_depth_by_order_properties_vertical_view_show, "Market Depth > By Order > Properties > Vertical View Show");
            messageTexts.Add(ServerLogMessageType.market_depth_by_order_properties_vertical_view_hide, "Market Depth > By Order > Properties > Vertical View Hide");

            messageTexts.Add(ServerLogMessageType.market_depth_by_order_properties_coloring_show, "Market Depth > By Order > Properties > Coloring Show");
            messageTexts.Add(ServerLogMessageType.market_depth_by_order_properties_coloring_hide, "Market Depth > By Order > Properties > Coloring Hide");

            messageTexts.Add(ServerLogMessageType.market_depth_by_order_properties_company_summary_show, "Market Depth > By Order > Properties > Company Summary Show");
            messageTexts.Add(ServerLogMessageType.market_depth_by_order_properties_company_summary_hide, "Market Depth > By Order > Properties > Company Summary Hide");

            messageTexts.Add(ServerLogMessageType.market_depth_by_price_properties_volume_bars_show, "Market Depth > By Price > Properties > Volume Bars Show");
            messageTexts.Add(ServerLogMessageType.market_depth_by_price_properties_volume_bars_hide, "Market Depth > By Price > Properties > Volume Bars Hide");

            messageTexts.Add(ServerLogMessageType.market_depth_by_price_properties_depth_meter_show, "Market Depth > By Price > Properties > Depth Meter Show");
            messageTexts.Add(ServerLogMessageType.market_depth_by_price_properties_depth_meter_hide, "Market Depth > By Price > Properties > Depth Meter Hide");

            messageTexts.Add(ServerLogMessageType.market_depth_by_price_properties_vertical_view_show, "Market Depth > By Price > Properties > Vertical View Show");
            messageTexts.Add(ServerLogMessageType.market_depth_by_price_properties_vertical_view_hide, "Market Depth > By Price > Properties > Vertical View Hide");

            messageTexts.Add(ServerLogMessageType.market_depth_by_price_properties_coloring_show, "Market Depth > By Price > Properties > Coloring Show");
            messageTexts.Add(ServerLogMessageType.market_depth_by_price_properties_coloring_hide, "Market Depth > By Price > Properties > Coloring Hide");

            messageTexts.Add(ServerLogMessageType.market_depth_by_price_properties_company_summary_show, "Market Depth > By Price > Properties > Company Summary Show");
            messageTexts.Add(ServerLogMessageType.market_depth_by_price_properties_company_summary_hide, "Market Depth > By Price > Properties > Company Summary Hide");

            // Trades filter and trades historical each have apply and delete. Trade summary
            // records the group-by choice (trades, value or amount) and a historical trades filter
            // and delete.
            messageTexts.Add(ServerLogMessageType.trades_filter_apply, "Trades > Filter > Apply");
            messageTexts.Add(ServerLogMessageType.trades_filter_delete, "Trades > Filter > Delete");

            messageTexts.Add(ServerLogMessageType.trades_historical_apply, "Trades > Historical > Apply");
            messageTexts.Add(ServerLogMessageType.trades_historical_delete, "Trades > Historical > Delete");

            messageTexts.Add(ServerLogMessageType.trade_summary_group_by_trades, "Trade Summary > Group By Trades");
            messageTexts.Add(ServerLogMessageType.trade_summary_group_by_value, "Trade Summary > Group By Value");
            messageTexts.Add(ServerLogMessageType.trade_summary_group_by_amount, "Trade Summary > Group By Amount");

            messageTexts.Add(ServerLogMessageType.trade_summary_historical_trades_filter, "Trade Summary > Historical Trades Filter");
            messageTexts.Add(ServerLogMessageType.trade_summary_historical_trades_delete, "Trade Summary > Historical Trades Delete");

            // Report type inside the technical strategy reports screen has six choices, matching
            // the six Tools menu report entries. They carry a "Report Type" step, so they stay
            // apart from the menu ones.
            messageTexts.Add(ServerLogMessageType.techncial_strategy_reports_report_type_ma_report, "Techncial Strategy Reports > Report Type > MA Report");
            messageTexts.Add(ServerLogMessageType.techncial_strategy_reports_report_type_ichemoko_report, "Techncial Strategy Reports > Report Type > ICHEMOKO Report");
            messageTexts.Add(ServerLogMessageType.techncial_strategy_reports_report_type_technical_signals_report, "Techncial Strategy Reports > Report Type > Technical Signals Report");
            messageTexts.Add(ServerLogMessageType.techncial_strategy_reports_report_type_overbought_oversold_report, "Techncial Strategy Reports > Report Type > Overbought Oversold Report");
            messageTexts.Add(ServerLogMessageType.techncial_strategy_reports_report_type_indicator_status_report, "Techncial Strategy Reports > Report Type > Indicator Status Report");
            messageTexts.Add(ServerLogMessageType.techncial_strategy_reports_report_type_ma_support_resistance_report, "Techncial Strategy Reports > Report Type > MA Support Resistance Report");

            // Moving average type has seven choices: simple, exponential, simple volume, value,
            // double EMA, triple EMA and weighted.
            messageTexts.Add(ServerLogMessageType.techncial_strategy_reports_ma_type_simple_ma, "Techncial Strategy Reports > MA Type > Simple MA");
            messageTexts.Add(ServerLogMessageType.techncial_strategy_reports_ma_type_exponential_ma, "Techncial Strategy Reports > MA Type > Exponential MA");
            messageTexts.Add(ServerLogMessageType.techncial_strategy_reports_ma_type_simple_volume_ma, "Techncial Strategy Reports > MA Type > Simple Volume MA");
            messageTexts.Add(ServerLogMessageType.techncial_strategy_reports_ma_type_value_ma, "Techncial Strategy Reports > MA Type > Value MA");
            messageTexts.Add(ServerLogMessageType.techncial_strategy_reports_ma_type_double_ema, "Techncial Strategy Reports > MA Type > Double EMA");
            messageTexts.Add(ServerLogMessageType.techncial_strategy_reports_ma_type_triple_ema, "Techncial Strategy Reports > MA Type > Triple EMA");
            messageTexts.Add(ServerLogMessageType.techncial_strategy_reports_ma_type_weighted_ma, "Techncial Strategy Reports > MA Type > Weighted MA");

            // Reports interval has nine choices: one day, one week, one month, then 240, 60, 30,
            // 15 and 5 minutes, and one minute. Company strategy reports below use the same nine
            // with their own first step, while technical signals above offer six.
            messageTexts.Add(ServerLogMessageType.techncial_strategy_reports_interval_one_day, "Techncial Strategy Reports > Interval > One Day");
            messageTexts.Add(ServerLogMessageType.techncial_strategy_reports_interval_one_week, "Techncial Strategy Reports > Interval > One Week");
            messageTexts.Add(ServerLogMessageType.techncial_strategy_reports_interval_one_month, "Techncial Strategy Reports > Interval > One Month");
            messageTexts.Add(ServerLogMessageType.techncial_strategy_reports_interval_240_minutes, "Techncial Strategy Reports > Interval > 240 Minutes");
            messageTexts.Add(ServerLogMessageType.techncial_strategy_reports_interval_60_minutes, "Techncial Strategy Reports > Interval > 60 Minutes");
            messageTexts.Add(ServerLogMessageType.techncial_strategy_reports_interval_30_minutes, "Techncial Strategy Reports > Interval > 30 Minutes");
            messageTexts.Add(ServerLogMessageType.techncial_strategy_reports_interval_15_minutes, "Techncial Strategy Reports > Interval > 15 Minutes");
            messageTexts.Add(ServerLogMessageType.techncial_strategy_reports_interval_5_minutes, "Techncial Strategy Reports > Interval > 5 Minutes");
            messageTexts.Add(ServerLogMessageType.techncial_strategy_reports_interval_one_minute, "Techncial Strategy Reports > Interval > One Minute");

            messageTexts.Add(ServerLogMessageType.company_strategy_reports_interval_one_day, "Company Strategy Reports > Interval > One Day");
            messageTexts.Add(ServerLogMessageType.company_strategy_reports_interval_one_week, "Company Strategy Reports > Interval > One Week");
            messageTexts.Add(ServerLogMessageType.company_strategy_reports_interval_one_month, "Company Strategy Reports > Interval > One Month");
            messageTexts.Add(ServerLogMessageType.company_strategy_reports_interval_240_minutes, "Company Strategy Reports > Interval > 240 Minutes");
            messageTexts.Add(ServerLogMessageType.company_strategy_reports_interval_60_minutes, "Company Strategy Reports > Interval > 60 Minutes");
            messageTexts.Add(ServerLogMessageType.company_strategy_reports_interval_30_minutes, "Company Strategy Reports > Interval > 30 Minutes");
            messageTexts.Add(ServerLogMessageType.company_strategy_reports_interval_15_minutes, "Company Strategy Reports > Interval > 15 Minutes");
            messageTexts.Add(ServerLogMessageType.company_strategy_reports_interval_5_minutes, "Company Strategy Reports > Interval > 5 Minutes");
            messageTexts.Add(ServerLogMessageType.company_strategy_reports_interval_one_minute, "Company Strategy Reports > Interval > One Minute");

            // Open chart from company strategy reports is one member. The technical strategy
            // reports grid has its own open chart entry.
            messageTexts.Add(ServerLogMessageType.company_strategy_reports_open_chart, "Company Strategy Reports > Open Chart");

            // Instant liquidity records by time, by price and interval inside the screen.
            // Historical liquidity records period, interval and column. Each is a single member
            // with no value in its label.
            messageTexts.Add(ServerLogMessageType.instant_liquidity_by_time, "Instant Liquidity > By Time");
            messageTexts.Add(ServerLogMessageType.instant_liquidity_by_price, "Instant Liquidity > By Price");
            messageTexts.Add(ServerLogMessageType.instant_liquidity_interval, "Instant Liquidity > Interval");

            messageTexts.Add(ServerLogMessageType.historical_liquidity_period, "Historical Liquidity > Period");
            messageTexts.Add(ServerLogMessageType.historical_liquidity_interval, "Historical Liquidity > Interval");
            messageTexts.Add(ServerLogMessageType.historical_liquidity_column, "Historical Liquidity > Column");

            // The announcement view text carries a dash-joined tail, "View in browser". The
            // announcement center's view announcement is a separate member with its own text.
            messageTexts.Add(ServerLogMessageType.announcement_view, "Announcement > View Announcement - View in browser");
            messageTexts.Add(ServerLogMessageType.announcement_center_view_announcement, "Announcement Center > View Announcement");


            // Application main setting repeats language, theme and font size under "Application
            // Main Setting". Its font sizes stop at four (small, normal, large and xlarge), one
            // fewer than the application properties group.
            messageTexts.Add(ServerLogMessageType.application_main_setting_language_arabic, "Application Main Setting > Language > Arabic");
            messageTexts.Add(ServerLogMessageType.application_main_setting_language_english, "Application Main Setting > Language > English");
            messageTexts.Add(ServerLogMessageType.application_main_setting_theme_dark, "Application Main Setting > Theme > Dark");
            messageTexts.Add(ServerLogMessageType.application_main_setting_theme_light, "Application Main Setting > Theme > Light");
            messageTexts.Add(ServerLogMessageType.application_main_setting_theme_white, "Application Main Setting > Theme > White");
            messageTexts.Add(ServerLogMessageType.application_main_setting_theme_lightblue, "Application Main Setting > Theme > LightBlue");
            messageTexts.Add(ServerLogMessageType.application_main_setting_font_size_small, "Application Main Setting > Font > Size Small");
            messageTexts.Add(ServerLogMessageType.application_main_setting_font_size_normal, "Application Main Setting > Font > Size Normal");
            messageTexts.Add(ServerLogMessageType.application_main_setting_font_size_large, "Application Main Setting > Font > Size Large");
            messageTexts.Add(ServerLogMessageType.application_main_setting_font_size_xlarge, "Application Main Setting > Font > Size Xlarge");

            // Chart center toolbar entries use "Chart Center > Toolbar". Besides features that
            // match the live chart toolbar, they include my pages, chart templates, and links to
            // the alerts and analysis centers.
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_interval, "Chart Center > Toolbar > Interval");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_period, "Chart Center > Toolbar > Period");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_technical_indicator, "Chart Center > Toolbar > Technical Indicator");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_moving_average, "Chart Center > Toolbar > Moving Average");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_price_style, "Chart Center > Toolbar > Price Style");

            // My pages has new, open, save, save as and latest, with one member each.
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_my_pages_new, "Chart Center > Toolbar > My Pages > New");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_my_pages_open, "Chart Center > Toolbar > My Pages > Open");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_my_pages_save, "Chart Center > Toolbar > My Pages > Save");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_my_pages_save_as, "Chart Center > Toolbar > My Pages > Save As");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_my_pages_latest, "Chart Center > Toolbar > My Pages > Latest");

            // Chart templates from the toolbar have open, save, save as and recent. Save as also
            // has a shortcut member whose label has "Shortcut" where the others have "Toolbar", so
            // the two routes are counted apart.
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_chart_templates_open, "Chart Center > Toolbar > Chart Templates > Open");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_chart_templates_save, "Chart Center > Toolbar > Chart Templates > Save");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_chart_templates_save_as, "Chart Center > Toolbar > Chart Templates > Save As");
            messageTexts.Add(ServerLogMessageType.chart_center_shortcut_chart_templates_save_as, "Chart Center > Shortcut > Chart Templates > Save As");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_chart_templates_recent, "Chart Center > Toolbar > Chart Templates > Recent");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_show_company_announcement_enable, "Chart Center > Toolbar > Show Company Announcement Enable");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_show_company_announcement_disable, "Chart Center > Toolbar > Show Company Announcement Disable");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_compare_with_company, "Chart Center > Toolbar > Compare With Company");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_compare_with_sector, "Chart Center > Toolbar > Compare With Sector");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_compare_with_general, "Chart Center > Toolbar > Compare With General");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_extra_space_add, "Chart Center > Toolbar > Extra Space Add");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_extra_space_remove, "Chart Center > Toolbar > Extra Space Remove");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_move_chart_enable, "Chart Center > Toolbar > Move Chart Enable");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_move_chart_disable, "Chart Center > Toolbar > Move Chart Disable");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_horizontal_line_enable, "Chart Center > Toolbar > Horizontal Line Enable");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_horizontal_line_disable, "Chart Center > Toolbar > Horizontal Line Disable");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_extended_session_enable, "Chart Center > Toolbar > Extended Session Enable");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_extended_session_disable, "Chart Center > Toolbar > Extended Session Disable");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_session_breaks_enable, "Chart Center > Toolbar > Session Breaks Enable");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_session_breaks_disable, "Chart Center > Toolbar > Session Breaks Disable");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_year_breaks_enable, "Chart Center > Toolbar > Year Breaks Enable");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_year_breaks_disable, "Chart Center > Toolbar > Year Breaks Disable");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_measure_tool, "Chart Center > Toolbar > Measure Tool");
            // Add technical alert is in the chart center toolbar group. For the live chart, this
            // method adds only a menu member for it.
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_add_technical_alert, "Chart Center > Toolbar > Add Technical Alert");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_market_depth_bars_show, "Chart Center > Toolbar > Market Depth Bars Show");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_market_depth_bars_hide, "Chart Center > Toolbar > Market Depth Bars Hide");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_volume_bars_show, "Chart Center > Toolbar > Volume Bars Show");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_volume_bars_hide, "Chart Center > Toolbar > Volume Bars Hide");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_chart_values_window, "Chart Center > Toolbar > Chart Values Window");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_data_box, "Chart Center > Toolbar > Data Box");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_object_tree, "Chart Center > Toolbar > Object Tree");
            // Alerts center, alerts log and analysis center have members both here and in the
            // chart center menu group, each with its own second step.
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_alerts_center, "Chart Center > Toolbar > Alerts Center");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_alerts_log, "Chart Center > Toolbar > Alerts Log");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_analysis_center, "Chart Center > Toolbar > Analysis Center");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_refresh, "Chart Center > Toolbar > Refresh");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_adjust_data, "Chart Center > Toolbar > Adjust Data");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_save_screenshot, "Chart Center > Toolbar > Save Screenshot");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_print, "Chart Center > Toolbar > Print");
            // The custom indicator entry sits at the end of the chart center toolbar list but
            // records under "Chart > Custom Indicator", a label that names neither chart center
            // nor live chart.
            messageTexts.Add(ServerLogMessageType.chart_custom_indicator, "Chart > Custom Indicator");

            // The chart center menu mirrors the live chart menu with "Chart Center > Menu" as the
            // first two steps. It adds save as for templates and the alerts and analysis center
            // links.
            messageTexts.Add(ServerLogMessageType.chart_center_menu_interval, "Chart Center > Menu > Intervals");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_period, "Chart Center > Menu > Periods");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_add_technical_alert, "Chart Center > Menu > Add Technical Alert");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_add_edit_trend_alert, "Chart Center > Menu > Add Edit Trend Alert");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_add_analysis, "Chart Center > Menu > Add Analysis");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_technical_drawing, "Chart Center > Menu > Open Technical Drawings Toolbar");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_moving_average, "Chart Center > Menu > Moving Average");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_price_style, "Chart Center > Menu > Price Style");

            messageTexts.Add(ServerLogMessageType.chart_center_menu_chart_template_load, "Chart Center > Menu > Chart Template Load");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_chart_template_save, "Chart Center > Menu > Chart Template Save");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_chart_template_save_as, "Chart Center > Menu > Chart Template Save As");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_chart_template_recent, "Chart Center > Menu > Chart Template Recent");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_my_drawings, "Chart Center > Menu > My Drawings");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_object_tree, "Chart Center > Menu > Object Tree");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_alerts_center, "Chart Center > Menu > Alerts Center");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_alerts_log, "Chart Center > Menu > Alerts Log");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_analysis_center, "Chart Center > Menu > Analysis Center");
            // The advanced submenu here has more pairs than the live chart's, including extended
            // session, session breaks, year breaks, market depth bars and company announcements.
            // It also has compare, screenshot and print actions.
            messageTexts.Add(ServerLogMessageType.chart_center_menu_advanced_extra_space_add, "Chart Center > Menu > Advanced > Extra Space Add");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_advanced_extra_space_remove, "Chart Center > Menu > Advanced > Extra Space Remove");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_advanced_move_chart_enable, "Chart Center > Menu > Advanced > Move Chart Enable");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_advanced_move_chart_disable, "Chart Center > Menu > Advanced > Move Chart Disable");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_advanced_horizontal_line_enable, "Chart Center > Menu > Advanced > Horizontal Line Enable");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_advanced_horizontal_line_disable, "Chart Center > Menu > Advanced > Horizontal Line Disable");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_advanced_extended_session_enable, "Chart Center > Menu > Advanced > Extended Session Enable");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_advanced_extended_session_disable, "Chart Center > Menu > Advanced > Extended Session Disable");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_advanced_session_breaks_enable, "Chart Center > Menu > Advanced > Session Breaks Enable");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_advanced_session_breaks_disable, "Chart Center > Menu > Advanced > Session Breaks Disable");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_advanced_year_breaks_enable, "Chart Center > Menu > Advanced > Year Breaks Enable");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_advanced_year_breaks_disable, "Chart Center > Menu > Advanced > Year Breaks Disable");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_advanced_measure_tool, "Chart Center > Menu > Advanced > Measure Tool");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_advanced_market_depth_bars_show, "Chart Center > Menu > Advanced > Market Depth Bars Show");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_advanced_market_depth_bars_hide, "Chart Center > Menu > Advanced > Market Depth Bars Hide");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_advanced_volume_bars_show, "Chart Center > Menu > Advanced > Volume Bars Show");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_advanced_volume_bars_hide, "Chart Center > Menu > Advanced > Volume Bars Hide");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_advanced_chart_values_window, "Chart Center > Menu > Advanced > Chart Values Window");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_advanced_data_box, "Chart Center > Menu > Advanced > Data Box");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_advanced_refresh, "Chart Center > Menu > Advanced > Refresh");
            // Replay start and exit sit in the menu with a "Replay" step of their own, not under
            // Advanced.
            messageTexts.Add(ServerLogMessageType.chart_center_menu_replay_start, "Chart Center > Menu > Replay > Start");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_replay_exit, "Chart Center > Menu > Replay > Exit");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_advanced_show_company_announcement_enable, "Chart Center > Menu > Advanced > Show Company Announcement Enable");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_advanced_show_company_announcement_disable, "Chart Center > Menu > Advanced > Show Company Announcement Disable");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_advanced_save_screenshot, "Chart Center > Menu > Advanced > Save Screenshot");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_advanced_print, "Chart Center > Menu > Advanced > Print");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_advanced_compare_with_company, "Chart Center > Menu > Advanced > Compare With Company");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_advanced_compare_with_sector, "Chart Center > Menu > Advanced > Compare With Sector");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_advanced_compare_with_general, "Chart Center > Menu > Advanced > Compare With General");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_drawing_scale_linear, "Chart Center > Menu > Drawing Scale And Reset Scale > Linear");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_drawing_scale_log, "Chart Center > Menu > Drawing Scale And Reset Scale > Log");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_drawing_scale_sqrt, "Chart Center > Menu > Drawing Scale And Reset Scale > Sqrt");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_drawing_scale_reset_scale, "Chart Center > Menu > Drawing Scale And Reset Scale > Reset Scale");
            // Smart tools has four items, XABCD, ABCD, all harmonics and search patterns, with one
            // member each.
            messageTexts.Add(ServerLogMessageType.chart_center_menu_smart_tools_xabcd, "Chart Center > Menu > Smart Tools > XABCD");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_smart_tools_abcd, "Chart Center > Menu > Smart Tools > ABCD");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_smart_tools_all_harmonics, "Chart Center > Menu > Smart Tools > All Harmonics");
            messageTexts.Add(ServerLogMessageType.chart_center_menu_smart_tools_search_patterns, "Chart Center > Menu > Smart Tools > Search Patterns");

            // Opening the indicator builder, starting from a template, and starting a new formula
            // are three members. The builder's upload, save and update outcomes are logged in a
            // later group.
            messageTexts.Add(ServerLogMessageType.open_indicator_builder, "Open Indicator Builder");
            messageTexts.Add(ServerLogMessageType.indicator_builder_from_template, "Indicator Builder - From Template");
            messageTexts.Add(ServerLogMessageType.indicator_builder_new_formula, "Indicator Builder - New Formula");

            // These main window button entries cover show all, hide all and auto hide for
            // toolbars, plus full screen enable and disable. All use "Main Window Buttons >
            // Toolbars" as the first two steps.
            messageTexts.Add(ServerLogMessageType.main_window_btns_toolbars_show_all, "Main Window Buttons > Toolbars > Show All");
            messageTexts.Add(ServerLogMessageType.main_window_btns_toolbars_hide_all, "Main Window Buttons > Toolbars > Hide All");
            messageTexts.Add(ServerLogMessageType.main_window_btns_toolbars_auto_hide, "Main Window Buttons > Toolbars > Auto Hide");
            messageTexts.Add(ServerLogMessageType.main_window_btns_full_screen_enable, "Main Window Buttons > Toolbars > Full Screen Enable");
            messageTexts.Add(ServerLogMessageType.main_window_btns_full_screen_disable, "Main Window Buttons > Toolbars > Full Screen Disable");
            // Pre open selection records which view was picked: index analysis, gainers chart,
            // losers chart or all companies chart.
            messageTexts.Add(ServerLogMessageType.pre_open_selection_index_analysis, "PRE OPEN > Selection - Indecx Analysis");
            messageTexts.Add(ServerLogMessageType.pre_open_selection_gainers, "PRE OPEN > Selection - Gainers Chart");
            messageTexts.Add(ServerLogMessageType.pre_open_selection_losers, "PRE OPEN > Selection - Losers Chart");
            messageTexts.Add(ServerLogMessageType.pre_open_selection_all_companies, "PRE OPEN > Selection - All Companies Chart");
            // Autolink set and unset are a pair whose labels join the name and the state with a
            // dash.
            messageTexts.Add(ServerLogMessageType.autolink_set, "AutoLink - Set");
            messageTexts.Add(ServerLogMessageType.autolink_unset, "AutoLink - Unset");
            // Initial settings labels record setting states rather than clicks: toolbar layout and
            // tape visibility, proxy, theme, font, language, and the external link options. All of
            // them share the first step "Initial Settings".
            messageTexts.Add(ServerLogMessageType.initial_settings_toolbars_auto_hide, "Initial Settings > Toolbars > Auto Hide");
            messageTexts.Add(ServerLogMessageType.initial_settings_toolbars_show_all, "Initial Settings > Toolbars > Show All");
            messageTexts.Add(ServerLogMessageType.initial_settings_toolbars_hide_all, "Initial Settings > Toolbars > Hide All");
            messageTexts.Add(ServerLogMessageType.initial_settings_toolbars_tickertape_visible, "Initial Settings > Toolbars > Tickertape Visible");
            messageTexts.Add(ServerLogMessageType.initial_settings_toolbars_tickertape_hidden, "Initial Settings > Toolbars > Tickertape Hidden");
            messageTexts.Add(ServerLogMessageType.initial_settings_toolbars_newstape_visible, "Initial Settings > Toolbars > Newstape Visible");
            messageTexts.Add(ServerLogMessageType.initial_settings_toolbars_newstape_hidden, "Initial Settings > Toolbars > Newstape Hidden");
            messageTexts.Add(ServerLogMessageType.initial_settings_proxy_enabled, "Initial Settings > Proxy Enabled");
            messageTexts.Add(ServerLogMessageType.initial_settings_proxy_disabled, "Initial Settings > Proxy Disabled");
            messageTexts.Add(ServerLogMessageType.initial_settings_theme_light, "Initial Settings > Theme > Light");
            messageTexts.Add(ServerLogMessageType.initial_settings_theme_dark, "Initial Settings > Theme > Dark");
            messageTexts.Add(ServerLogMessageType.initial_settings_theme_lightblue, "Initial Settings > Theme > LightBlue");
            messageTexts.Add(ServerLogMessageType.initial_settings_theme_white, "Initial Settings > Theme > White");
            // Font size here has one member with no size in its label, unlike the per-size members
            // elsewhere. Font type has normal, bold and custom.
            messageTexts.Add(ServerLogMessageType.initial_settings_font_size, "Initial Settings > Font Size");
            messageTexts.Add(ServerLogMessageType.initial_settings_font_type_normal, "Initial Settings > Font Type > Normal");
            messageTexts.Add(ServerLogMessageType.initial_settings_font_type_bold, "Initial Settings > Font Type > Bold");
            messageTexts.Add(ServerLogMessageType.initial_settings_font_type_custom, "Initial Settings > Font Type > Custom");
            messageTexts.Add(ServerLogMessageType.initial_settings_language_arabic, "Initial Settings > Language Arabic");
            messageTexts.Add(ServerLogMessageType.initial_settings_language_english, "Initial Settings > Language English");
            messageTexts.Add(ServerLogMessageType.initial_settings_zenranix_enabled, "Initial Settings > Zenranix > Enabled");
            messageTexts.Add(ServerLogMessageType.initial_settings_zenranix_disabled, "Initial Settings > Zenranix > Disabled");
            messageTexts.Add(ServerLogMessageType.initial_settings_zenranix_real_time_enabled, "Initial Settings > Zenranix > Real-Time Enabled");
            messageTexts.Add(ServerLogMessageType.initial_settings_zenranix_real_time_disabled, "Initial Settings > Zenranix > Real-Time Disabled");
            // From here the labels name stored items and counts, such as encrypted filters,
            // special columns, watchlists, user strategies and backtesting alerts. The text names
            // only the item; none of these strings includes a count or value.
            messageTexts.Add(ServerLogMessageType.initial_settings_encrypted_filters, "Initial Settings > Encrypted Filters");
            messageTexts.Add(ServerLogMessageType.initial_settings_special_columns, "Initial Settings > Special Columns");
            messageTexts.Add(ServerLogMessageType.initial_settings_watchlists, "Initial Settings > Watchlists");
            messageTexts.Add(ServerLogMessageType.initial_settings_strategies_watchlists, "Initial Settings > Strategies Watchlists");
            messageTexts.Add(ServerLogMessageType.initial_settings_user_strategies, "Initial Settings > User Strategies");
            messageTexts.Add(ServerLogMessageType.initial_settings_user_backtesting_alerts, "Initial Settings > User Back Testing Alerts");
            // Initial capital changed and commission changed each record a change and carry no
            // amount in the label.
            messageTexts.Add(ServerLogMessageType.initial_settings_initial_capital_changed, "Initial Settings > Initial Capital Changed");
            messageTexts.Add(ServerLogMessageType.initial_settings_commission_changed, "Initial Settings > Commission Changed");
            messageTexts.Add(ServerLogMessageType.initial_settings_watched_strategies, "Initial Settings > Watched Strategies");
            messageTexts.Add(ServerLogMessageType.initial_settings_filters, "Initial Settings > Filters");
            // OS, screen size, screen count, corrupted files count and the counts that follow name
            // a fact about the setup. As with the entries above, their labels carry no value.
            messageTexts.Add(ServerLogMessageType.initial_settings_os, "Initial Settings > OS");
            messageTexts.Add(ServerLogMessageType.initial_settings_screen_size, "Initial Settings > Screen Size");
            messageTexts.Add(ServerLogMessageType.initial_settings_screen_count, "Initial Settings > Screen Count");
            messageTexts.Add(ServerLogMessageType.initial_settings_corrupted_files_count, "Initial Settings > Corrupted Files Count");
            messageTexts.Add(ServerLogMessageType.initial_settings_have_signature, "Initial Settings > Have Signature");
            messageTexts.Add(ServerLogMessageType.initial_settings_conditional_formattings_count, "Initial Settings > Conditional Formattings Count");
            messageTexts.Add(ServerLogMessageType.initial_settings_technical_strategies_count, "Initial Settings > Technical Strategies Count");
            messageTexts.Add(ServerLogMessageType.initial_settings_financial_columns_count, "Initial Settings > Financial Columns Count");
            messageTexts.Add(ServerLogMessageType.initial_settings_workspaces_count, "Initial Settings > Workspaces Count");
            messageTexts.Add(ServerLogMessageType.initial_settings_subscribed_technical_strategies_count, "Initial Settings > Subscribed Technical Strategies Count");
            messageTexts.Add(ServerLogMessageType.initial_settings_subscribed_financial_columns_count, "Initial Settings > Subscribed Financial Columns Count");
            // True and false states come in pairs, one member for each, for instant detailed
            // quote, the video recording DLL, the web view installation and the native socket
            // check.
            messageTexts.Add(ServerLogMessageType.initial_settings_instant_detailedquote_enabled, "Initial Settings > Instant DetailedQuote Enabled");
            messageTexts.Add(ServerLogMessageType.initial_settings_instant_detailedquote_disabled, "Initial Settings > Instant DetailedQuote Disabled");
            messageTexts.Add(ServerLogMessageType.initial_settings_custom_formulas_unsecured_count, "Initial Settings > Custom Formulas Unsecured Count");
            messageTexts.Add(ServerLogMessageType.initial_settings_custom_formulas_secured_count, "Initial Settings > Custom Formulas Secured Count");
            messageTexts.Add(ServerLogMessageType.initial_settings_video_recording_dll_exist_true, "Initial Settings > Video Recording DLL Exist True");
            messageTexts.Add(ServerLogMessageType.initial_settings_video_recording_dll_exist_false, "Initial Settings > Video Recording DLL Exist False");
            messageTexts.Add(ServerLogMessageType.initial_settings_webview2_installed_true, "Initial Settings > WebView2 Installed True");
            messageTexts.Add(ServerLogMessageType.initial_settings_webview2_installed_false, "Initial Settings > WebView2 Installed False");
            // The version entries, for the web view and for the runtime, name only which version
            // is meant. The version string is not in the label.
            messageTexts.Add(ServerLogMessageType.initial_settings_webview2_version, "Initial Settings > WebView2 Version");
            messageTexts.Add(ServerLogMessageType.initial_settings_is_native_websocket_true, "Initial Settings > Is Native WebSocket True");
            messageTexts.Add(ServerLogMessageType.initial_settings_is_native_websocket_false, "Initial Settings > Is Native WebSocket False");
            messageTexts.Add(ServerLogMessageType.initial_settings_donet_version, "Initial Settings > DoNet Version");
            messageTexts.Add(ServerLogMessageType.initial_settings_donet_core_version, "Initial Settings > DoNet Core Version");
            messageTexts.Add(ServerLogMessageType.initial_settings_screen_scale, "Initial Settings > Screen Scale");
            // Seven external trading links each have a connected member and a disconnected member,
            // fourteen in all. The link is named in the last words of the label.
            messageTexts.Add(ServerLogMessageType.initial_settings_connected_with_nordevio, "Initial Settings > Connected With Nordevio");
            messageTexts.Add(ServerLogMessageType.initial_settings_disconnected_from_nordevio, "Initial Settings > Disconnected From Nordevio");
            messageTexts.Add(ServerLogMessageType.initial_settings_connected_with_cyvivel, "Initial Settings > Connected With CYVIVEL");
            messageTexts.Add(ServerLogMessageType.initial_settings_disconnected_from_cyvivel, "Initial Settings > Disconnected From CYVIVEL");
            messageTexts.Add(ServerLogMessageType.initial_settings_connected_with_talsatro, "Initial Settings > Connected With TalsaTro");
            messageTexts.Add(ServerLogMessageType.initial_settings_disconnected_from_talsatro, "Initial Settings > Disconnected From TalsaTro");
            messageTexts.Add(ServerLogMessageType.initial_settings_connected_with_quatalin_capital, "Initial Settings > Connected With Quatalin Capital");
            messageTexts.Add(ServerLogMessageType.initial_settings_disconnected_from_quatalin_capital, "Initial Settings > Disconnected From Quatalin Capital");
            messageTexts.Add(ServerLogMessageType.initial_settings_connected_with_seldabex, "Initial Settings > Connected With SeldaBex");
            messageTexts.Add(ServerLogMessageType.initial_settings_disconnected_from_seldabex, "Initial Settings > Disconnected From SeldaBex");
            messageTexts.Add(ServerLogMessageType.initial_settings_connected_with_paper_trading, "Initial Settings > Connected With PaperTrading");
            messageTexts.Add(ServerLogMessageType.initial_settings_disconnected_from_paper_trading, "Initial Settings > Disconnected From PaperTrading");
            messageTexts.Add(ServerLogMessageType.initial_settings_connected_with_trade_station, "Initial Settings > Connected With Trade Station");
            messageTexts.Add(ServerLogMessageType.initial_settings_disconnected_from_trade_station, "Initial Settings > Disconnected From Trade Station");
            // Chart center pages count, touch-enabled screen, and the admin and user entries close
            // the initial settings group. Admin and user are two separate members.
            messageTexts.Add(ServerLogMessageType.initial_settings_chart_center_pages_count, "Initial Settings > Chart Center Pages Count");
            messageTexts.Add(ServerLogMessageType.initial_settings_touch_enabled_screen, "Initial Settings > Touch Enabled Screen");
            messageTexts.Add(ServerLogMessageType.initial_settings_admin, "Initial Settings > Admin");
            messageTexts.Add(ServerLogMessageType.initial_settings_user, "Initial Settings > User");

            // Financial column data failure is a one-step label with no " > " path. From here on,
            // most labels are spaced words without path steps.
            messageTexts.Add(ServerLogMessageType.financial_column_data_unable_to_get_result, "Financial Column Data Unable To Get Result");
            // Securing outcome labels record the delivery chosen for a workspace or trading
            // strategy: send by email or save on device.
            messageTexts.Add(ServerLogMessageType.workspace_securing_send_by_email, "Workspace Securing Send By Email");
            messageTexts.Add(ServerLogMessageType.workspace_securing_save_on_device, "Workspace Securing Save On Device");
            messageTexts.Add(ServerLogMessageType.trading_strategy_securing_send_by_email, "Trading Strategy Securing Send By Email");
            messageTexts.Add(ServerLogMessageType.trading_strategy_securing_save_on_device, "Trading Strategy Securing Save On Device");

            messageTexts.Add(ServerLogMessageType.favorite_toolbar_item_add, "Favorite Toolbar Item Add");
            messageTexts.Add(ServerLogMessageType.favorite_toolbar_item_remove, "Favorite Toolbar Item Remove");
            // Screenshot upload and screenshot save on device are two members, so the destination
            // is kept in the records.
            messageTexts.Add(ServerLogMessageType.screenshot_upload_to_internet, "Screenshot Upload To Internet");
            messageTexts.Add(ServerLogMessageType.screenshot_save_on_device, "Screenshot Save On Device");
            messageTexts.Add(ServerLogMessageType.svg_icon_added, "SVG Icon Added");
            messageTexts.Add(ServerLogMessageType.button_help, "Button Help");
            // Need new flat files and corrupted flat files are two different conditions with two
            // labels.
            messageTexts.Add(ServerLogMessageType.need_new_flat_files, "Need New Flat Files");
            messageTexts.Add(ServerLogMessageType.corrupted_flat_files, "Corrupted Flat Files");

            messageTexts.Add(ServerLogMessageType.ready_template_selected, "Ready Template Selected");

            messageTexts.Add(ServerLogMessageType.announcement_show_all, "Announcement Show All");
            messageTexts.Add(ServerLogMessageType.announcement_show_last_5, "Announcement Show last 5");
            // Updater start download and done download are two members, so the start and the end
            // of a download have distinct labels.
            messageTexts.Add(ServerLogMessageType.updater_start_download_update, "Updater start download update");
            messageTexts.Add(ServerLogMessageType.updater_done_download_update, "Updater done download update");
            // Snapshot delay, subscribed indicators count and the quote topic limit entries name a
            // value or condition. The numbers themselves are not in these texts.
            messageTexts.Add(ServerLogMessageType.snapshot_delay_in_sec, "Snapshot Delay In Sec");
            messageTexts.Add(ServerLogMessageType.subscribed_indicators_counter, "Subscribed Indicators Count");
            messageTexts.Add(ServerLogMessageType.market_subscribed_quote_topics_reached_the_limit, "market subscribed Quote Topics Reached To The Limit");
            messageTexts.Add(ServerLogMessageType.company_summary_bar_visible, "Company Summary Bar Visible");
            messageTexts.Add(ServerLogMessageType.company_summary_bar_hidden, "Company Summary Bar Hidden");

            messageTexts.Add(ServerLogMessageType.chart_news_show_detailes_clicked, "Chart News Show Detailes Clicked");

            // Server mobile filters have add, remove and update members.
            messageTexts.Add(ServerLogMessageType.server_mobile_filters_add, "Server Mobile Filters Add");
            messageTexts.Add(ServerLogMessageType.server_mobile_filters_remove, "Server Mobile Filters Remove");
            messageTexts.Add(ServerLogMessageType.server_mobile_filters_update, "Server Mobile Filters Update");

            // The data error handler's two members record reaching maximum trials and an invalid
            // case.
            messageTexts.Add(ServerLogMessageType.data_error_handler_maximum_trials, "Company DataError Handler Maximum Trials");
            messageTexts.Add(ServerLogMessageType.data_error_handler_invalid, "Company DataError Handler Invalid");

            messageTexts.Add(ServerLogMessageType.docked_window_expand_button_clicked, "Docked Window Expand Button Clicked");
            messageTexts.Add(ServerLogMessageType.open_my_profile, "Open My Profile");

            // Analysis entries separate adding from the chart, adding elsewhere, editing and
            // deleting, which makes four members.
            messageTexts.Add(ServerLogMessageType.add_new_analysis_from_chart, "Add New Analysis From Chart");
            messageTexts.Add(ServerLogMessageType.add_new_analysis, "Add New Analysis");
            messageTexts.Add(ServerLogMessageType.edit_my_analysis, "Edit My Analysis");
            messageTexts.Add(ServerLogMessageType.delete_analysis, "Delete Analysis");

            messageTexts.Add(ServerLogMessageType.analysis_preview_chart_image_click, "Edit Preview Chart Image Click");
            messageTexts.Add(ServerLogMessageType.analysis_preview_youtube_link_click, "Edit Preview Youtube Link Click");
            messageTexts.Add(ServerLogMessageType.analysis_preview_open_in_browser_click, "Edit Preview Open In Browser Click");

            // The market watch log has settings, show and hide members. The properties entries
            // below add audio enable, disable and change, plus filter popup enable and disable.
            messageTexts.Add(ServerLogMessageType.marketwatch_log_settings, "Marketwatch Log");
            messageTexts.Add(ServerLogMessageType.marketwatch_log_show, "Marketwatch Log Show");
            messageTexts.Add(ServerLogMessageType.marketwatch_log_hide, "Marketwatch Log Hide");

            messageTexts.Add(ServerLogMessageType.marketwatch_properties_log_settings_audio_enable, "Marketwatch Properties Log Settings Audio Enable");
            messageTexts.Add(ServerLogMessageType.marketwatch_properties_log_settings_audio_disable, "Marketwatch Properties Log Settings Audio Disable");
            messageTexts.Add(ServerLogMessageType.marketwatch_properties_log_settings_audio_change, "Marketwatch Properties Log Settings Audio Change");

            messageTexts.Add(ServerLogMessageType.marketwatch_properties_log_settings_filter_popup_enable, "Marketwatch Properties Log Settings Filter Popup Enable");
            messageTexts.Add(ServerLogMessageType.marketwatch_properties_log_settings_filter_popup_disable, "Marketwatch Properties Log Settings Filter Popup Disable");

            // Silent workspace upload has three members: the need to upload, success and failure.
            // A request and its outcome therefore leave separate labels.
            messageTexts.Add(ServerLogMessageType.need_to_upload_workspace_silently, "Need to upload workspace silently");
            messageTexts.Add(ServerLogMessageType.workspace_uploaded_silently_success, "Workspace uploaded silently success");
            messageTexts.Add(ServerLogMessageType.workspace_uploaded_silently_failed, "Workspace uploaded silently failed");

            // Loader key entries record a missing key and a key with an empty value as two
            // distinct cases.
            messageTexts.Add(ServerLogMessageType.loader_key_not_found, "Loader Key Not Found");
            messageTexts.Add(ServerLogMessageType.loader_key_empty_value, "Loader Key Empty Value");

            // Strategy back testing labels are spaced words starting "Strategy Back Testing", with
            // no " > " path. The screens are strategies performance, company performance, big
            // chart, strategy history and strategy watch. Interval and period exist for the first
            // four. Help button, watchlist sector and refresh exist for all five.
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategies_performance_interval, "Strategy Back Testing Strategies Performance Interval");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_company_performance_interval, "Strategy Back Testing Company Performance Interval");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_big_chart_interval, "Strategy Back Testing Big Chart Interval");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_history_interval, "Strategy Back Testing Strategy History Interval");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategies_performance_period, "Strategy Back Testing Strategies Performance Period");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_company_performance_period, "Strategy Back Testing Company Performance Period");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_big_chart_period, "Strategy Back Testing Big Chart Period");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_history_period, "Strategy Back Testing Strategy History Period");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategies_performance_toolbar_helpbutton, "Strategy Back Testing Strategies Performance Toolbar HelpButton");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_company_performance_toolbar_helpbutton, "Strategy Back Testing Company Performance Toolbar HelpButton");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_big_chart_toolbar_helpbutton, "Strategy Back Testing Big Chart Toolbar HelpButton");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_history_toolbar_helpbutton, "Strategy Back Testing Strategy History Toolbar HelpButton");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_watch_toolbar_helpbutton, "Strategy Back Testing Strategy Watch Toolbar HelpButton");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategies_performance_watchlist_sector, "Strategy Back Testing Strategies Performance Watchlist Sector");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_company_performance_watchlist_sector, "Strategy Back Testing Company Performance Watchlist Sector");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_big_chart_watchlist_sector, "Strategy Back Testing Big Chart Watchlist Sector");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_history_watchlist_sector, "Strategy Back Testing Strategy History Watchlist Sector");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_watch_watchlist_sector, "Strategy Back Testing Strategy Watch Watchlist Sector");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategies_performance_refresh, "Strategy Back Testing Strategies Performance Refresh");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_company_performance_refresh, "Strategy Back Testing Company Performance Refresh");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_big_chart_refresh, "Strategy Back Testing Big Chart Refresh");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_history_refresh, "Strategy Back Testing Strategy History Refresh");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_watch_refresh, "Strategy Back Testing Strategy Watch Refresh");
            // Edit strategies on strategy watch, big chart design, and big chart design selected
            // are single members.
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_watch_edit_strategies, "Strategy Back Testing Strategy Watch Edit Strategies");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_big_chart_design, "Strategy Back Testing Big Chart Design");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_big_chart_design_selected, "Strategy Back Testing Big Chart Design Selected");
            // The navigation toolbar has one member per screen, five in all, so the label names
            // the screen chosen.
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_navigation_toolbar_strategies_performance, "Strategy Back Testing Navigation Toolbar Strategies Performance");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_navigation_toolbar_company_performance, "Strategy Back Testing Navigation Toolbar Company Performance");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_navigation_toolbar_big_chart, "Strategy Back Testing Navigation Toolbar Big Chart");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_navigation_toolbar_strategy_history, "Strategy Back Testing Navigation Toolbar Strategy History");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_navigation_toolbar_strategy_watch, "Strategy Back Testing Navigation Toolbar Strategy Watch");
            // Strategy type is logged for three screens: strategies performance, company
            // performance and strategy history.
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategies_performance_strategy_type, "Strategy Back Testing Strategies Performance Strategy Type");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_company_performance_strategy_type, "Strategy Back Testing Company Performance Strategy Type");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_history_strategy_type, "Strategy Back Testing Strategy History Strategy Type");
            // The company and strategy context menus each offer four column actions: auto resize,
            // change columns, fix column and remove column.
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_company_context_menu_column_auto_resize, "Strategy Back Testing Company Context Menu Column Auto Resize");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_company_context_menu_change_columns, "Strategy Back Testing Company Context Menu Change Columns");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_company_context_menu_fix_column, "Strategy Back Testing Company Context Menu Fix Column");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_company_context_menu_remove_column, "Strategy Back Testing Company Context Menu Remove Column");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_context_menu_column_auto_resize, "Strategy Back Testing Strategy Context Menu Column Auto Resize");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_context_menu_change_columns, "Strategy Back Testing Strategy Context Menu Change Columns");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_context_menu_fix_column, "Strategy Back Testing Strategy Context Menu Fix Column");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_context_menu_remove_column, "Strategy Back Testing Strategy Context Menu Remove Column");
            // Adding and editing a strategy can start from the big chart's strategy chart or from
            // the strategy context menu, and each route has its own member. The context menu also
            // has add to watchlist, clone, export, view, remove and unfollowed.
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_big_chart_strategy_chart_add_strategy, "Strategy Back Testing Big Chart Strategy Chart Add Strategy");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_big_chart_strategy_chart_edit_strategy, "Strategy Back Testing Big Chart Strategy Chart Edit Strategy");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_context_menu_add_strategy_to_watchlist, "Strategy Back Testing Strategy Context Menu Add Strategy To Watchlist");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_context_menu_clone_strategy, "Strategy Back Testing Strategy Context Menu Clone Strategy");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_context_menu_export_strategy, "Strategy Back Testing Strategy Context Menu Export Strategy");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_context_menu_view_strategy, "Strategy Back Testing Strategy Context Menu View Strategy");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_context_menu_add_strategy, "Strategy Back Testing Strategy Context Menu Add Strategy");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_context_menu_edit_strategy, "Strategy Back Testing Strategy Context Menu Edit Strategy");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_context_menu_remove_strategy, "Strategy Back Testing Strategy Context Menu Remove Strategy");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_context_menu_unfollowed_strategy, "Strategy Back Testing Strategy Context Menu Unfollowed Strategy");
            // Relative performance and capital performance are the two strategy history views, one
            // member each.
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_history_relative_performance, "Strategy Back Testing Strategy History Relative Performance");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_history_capital_performance, "Strategy Back Testing Strategy History Capital Performance");
            // Application properties backtesting, strategy properties and company properties are
            // single entries. Three revert original settings members follow, for application
            // properties, select columns and column colors.
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_application_properties_backtesting, "Strategy Back Testing Application Properties BackTesting");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_properties, "Strategy Back Testing Strategy Properties");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_company_properties, "Strategy Back Testing Company Properties");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_application_properties_backtesting_revert_original_settings, "Strategy Back Testing Application Properties BackTesting Revert Original Settings");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_edit_select_columns_revert_original_settings, "Strategy Back Testing Edit Select Columns Revert Original Settings");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_edit_columns_colors_revert_original_settings, "Strategy Back Testing Edit Columns Colors Revert Original Settings");
            // Adding a company to an existing or a new watchlist from the backtesting company menu
            // follows the same split as market watch and technical strategy reports.
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_company_menu_add_company_existing_watchlist, "Strategy Back Testing Company Menu Add Company Existing Watchlist ");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_company_menu_add_company_new_watchlist, "Strategy Back Testing Company Menu Add Company New Watchlist");

            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_contex_menu_view_in, "Strategy Back Testing Strategy Watch Contex Menu View in");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_watch_contex_menu_view_in, "Strategy Back Testing Strategy Watch Contex Menu View in");

            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_contex_menu_add_to_watch, "Strategy Back Testing Strategy Watch Contex Menu Add to Watch");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_contex_menu_add_alert, "Strategy Back Testing Strategy Watch Contex Menu Add Alert");

            messageTexts.Add(ServerLogMessageType.strategy_back_testing_company_contex_menu_view_in, "Strategy Back Testing Company Contex Menu View in");
            // Action circle clicks are logged per screen, five members. Actions activated exists
            // only for strategies performance, company performance and big chart.
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategies_performance_chart_action_circle_clicked, "Strategy Back Testing Strategies Performance Chart Action Circle Clicked");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_company_performance_chart_action_circle_clicked, "Strategy Back Testing Company Performance Chart Action Circle Clicked");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_big_chart_chart_action_circle_clicked, "Strategy Back Testing Big Chart Chart Action Circle Clicked");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_history_chart_action_circle_clicked, "Strategy Back Testing Strategy History Chart Action Circle Clicked");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_watch_chart_action_circle_clicked, "Strategy Back Testing Strategy Watch Chart Action Circle Clicked");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategies_performance_actions_activated, "Strategy Back Testing Strategies Performance Actions Activated");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_company_performance_actions_activated, "Strategy Back Testing Company Performance Actions Activated");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_big_chart_actions_activated, "Strategy Back Testing Big Chart Actions Activated");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_properties_show_alerts_column_disable, "Strategy Back Testing Strategy Properties Show Alert Column Disable");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_properties_show_alerts_column_enable, "Strategy Back Testing Strategy Properties Show Alert Column Disable");

            // Advance format revert has three members, for strategy, company and strategy watch
            // properties.
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_properties_advance_format_revert_original_settings, "Strategy Back Testing Strategy Properties Advance Format Revert Original Settings");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_company_properties_advance_format_revert_original_settings, "Strategy Back Testing Company Properties Advance Format Revert Original Settings");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_watch_properties_advance_format_revert_original_settings, "Strategy Back Testing Strategy Watch Properties Advance Format Revert Original Settings");

            // Double-clicking the strategy grid has two members: opening the backtesting alerts
            // center and adding a backtesting alert.
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_grid_double_click_backtesting_alerts_center, "Strategy Back Testing Strategy Grid Double click Back Testing Alerts Center");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_grid_double_click_add_backtesting_alert, "Strategy Back Testing Strategy Grid Double click Add Back Testing Alert");

            // The backtesting alert center records add, edit and delete. The add/edit strategy
            // entries record add, delete and save.
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_backtesting_alert_center_add, "Strategy Back Testing Back Testing Alert Center Add");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_backtesting_alert_center_edit, "Strategy Back Testing Back Testing Alert Center Edit");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_backtesting_alert_center_delete, "Strategy Back Testing Back Testing Alert Center Delete");

            messageTexts.Add(ServerLogMessageType.strategy_back_testing_add_edit_strategy_back_testing_strategies_add, "Strategy Back Testing Add/Edit Strategy Back Testing Strategies Add");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_add_edit_strategy_back_testing_strategies_delete, "Strategy Back Testing Add/Edit Strategy Back Testing Strategies Delete");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_add_edit_strategy_back_testing_strategies_save, "Strategy Back Testing Add/Edit Strategy Back Testing Strategies Save");

            // Strategy watch context menu show and hide come per strategy and per company, each
            // with a show all. The show all enter signals, exit signals, signals and data items
            // are four more members.
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_watch_context_menu_add_alert, "Strategy Back Testing Strategy Watch Context Menu Add Alert");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_watch_context_menu_show_strategy, "Strategy Back Testing Strategy Watch Context Menu Show Strategy");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_watch_context_menu_hide_strategy, "Strategy Back Testing Strategy Watch Context Menu Hide Strategy");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_watch_context_menu_show_all_strategies, "Strategy Back Testing Strategy Watch Context Menu Show All Strategies");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_watch_context_menu_show_company, "Strategy Back Testing Strategy Watch Context Menu Show Company");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_watch_context_menu_hide_company, "Strategy Back Testing Strategy Watch Context Menu Hide Company");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_watch_context_menu_show_all_companies, "Strategy Back Testing Strategy Watch Context Menu Show All Companies");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_watch_context_menu_show_all_enter_signals, "Strategy Back Testing Strategy Watch Context Menu Show All Enter Signals");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_watch_context_menu_show_all_exit_signals, "Strategy Back Testing Strategy Watch Context Menu Show All Exit Signals");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_watch_context_menu_show_all_signals, "Strategy Back Testing Strategy Watch Context Menu Show All Signals");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_watch_context_menu_show_all_data, "Strategy Back Testing Strategy Watch Context Menu Show All Data");

            // Backtesting alert creation has three channels, sound, mobile notification and email.
            // The chart, filter and trend line alerts have those three plus message.
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_view_default_trading_strategies, "Strategy Back Testing View Default Trading Strategies");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_backtesting_alert_create_with_sound, "Strategy Back Testing Backtesting Alert Create with sound");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_backtesting_alert_create_with_mobile_notification, "Strategy Back Testing Backtesting Alert Create with mobile notification");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_backtesting_alert_create_with_email, "Strategy Back Testing Backtesting Alert Create with email");

            // The backtesting strategy chart design has six layout members, the same set of
            // layouts as my screen design.
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_chart_design_2_vertical_windows, "Strategy Back Testing Strategy Chart Design 2 Vertical Windows");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_chart_design_2_horizontal_windows, "Strategy Back Testing Strategy Chart Design 2 Hirzontal Windows");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_chart_design_3_all_horizontal_windows, "Strategy Back Testing Strategy Chart Design 3 All Hirzontal Windows");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_chart_design_3_with_2_horizontal_windows, "Strategy Back Testing Strategy Chart Design 3 With 2 Hirzontal Windows");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_chart_design_3_with_2_vertical_windows, "Strategy Back Testing Strategy Chart Design 3 With 2 Hirzontal Windows");
            messageTexts.Add(ServerLogMessageType.strategy_back_testing_strategy_chart_design_4_windows, "Strategy Back Testing Strategy Chart Design 4 WindowsS");

            // The chart center alerts center tab records edit, delete and view in alerts watch.
            // The notification pop-up's view in chart and the alert icon click are separate
            // entries.
            messageTexts.Add(ServerLogMessageType.chart_alerts_center_tab_edit_alert, "Chart center Alerts center tab Edit alert");
            messageTexts.Add(ServerLogMessageType.chart_alerts_center_tab_delete_alert, "Chart center Alerts center tab Delete alert");
            messageTexts.Add(ServerLogMessageType.chart_alerts_center_tab_view_in_alerts_watch, "Chart center Alerts center tab View in alerts watch");
            messageTexts.Add(ServerLogMessageType.alerts_notification_pop_up_view_in_chart, "Alerts Notification Pop up View in chart");
            messageTexts.Add(ServerLogMessageType.chart_alert_icon_clicked, "Chart center Alert Icon Clicked");
            // Chart close and delete alerts is one member. The historical liquidity memory records
            // count names a count without its value.
            messageTexts.Add(ServerLogMessageType.chart_close_and_delete_alerts, "Chart Close And Delete Alerts");
            messageTexts.Add(ServerLogMessageType.chart_historical_liquidity_memory_records_count, "Chart HistoricalLiquidity Memory Records Count");
            // The add edit alert entries record save, update and delete, three members.
            messageTexts.Add(ServerLogMessageType.add_edit_alert_save, "Add edit alert save");
            messageTexts.Add(ServerLogMessageType.add_edit_alert_update, "Add edit alert update");
            messageTexts.Add(ServerLogMessageType.add_edit_alert_delete, "Add edit alert delete");

            // Paper trading labels are spaced words starting "Paper Trading". Account creation has
            // add account and manual portfolio control. The portfolio group records context menu
            // actions and its own manual portfolio control member.
            messageTexts.Add(ServerLogMessageType.paper_trading_create_account_add_account, "Paper Trading Create Account Add Account");
            messageTexts.Add(ServerLogMessageType.paper_trading_create_account_manual_portfolio_control, "Paper Trading Create Account Manual Portfolio Control");

            messageTexts.Add(ServerLogMessageType.paper_trading_myportfolio_context_menu_sell, "Paper Trading MyPortfolio Context Menu Sell");
            messageTexts.Add(ServerLogMessageType.paper_trading_myportfolio_context_menu_add_stop, "Paper Trading MyPortfolio Context Menu Add Stop");
            messageTexts.Add(ServerLogMessageType.paper_trading_myportfolio_context_menu_edit_columns, "Paper Trading MyPortfolio Context Menu Edit Columns");
            messageTexts.Add(ServerLogMessageType.paper_trading_myportfolio_context_menu_grid_colors, "Paper Trading MyPortfolio Context Menu Grid Colors");
            messageTexts.Add(ServerLogMessageType.paper_trading_myportfolio_context_menu_properties, "Paper Trading MyPortfolio Context Menu Properties");
            messageTexts.Add(ServerLogMessageType.paper_trading_myportfolio_context_menu_copy_item, "Paper Trading MyPortfolio Context Menu Copy Item");
            messageTexts.Add(ServerLogMessageType.paper_trading_myportfolio_context_menu_copy_with_heading_item, "Paper Trading MyPortfolio Context Menu Copy With Heading Item");
            messageTexts.Add(ServerLogMessageType.paper_trading_myportfolio_manual_portfolio_control, "Paper Trading MyPortfolio Manual Portfolio Control");

            // The my orders context menu has nine members: details, edit columns, copy, copy with
            // heading, grid colors, properties, resubmit, delete and edit. Bulk deletion is split
            // into sell orders, buy orders, all orders and the selected order.
            messageTexts.Add(ServerLogMessageType.paper_trading_myorders_context_menu_order_details, "Paper Trading MyOrders Context Menu Order Details");
            messageTexts.Add(ServerLogMessageType.paper_trading_myorders_context_menu_order_edit_columns, "Paper Trading MyOrders Context Menu Order Edit Columns");
            messageTexts.Add(ServerLogMessageType.paper_trading_myorders_context_menu_order_copy_item, "Paper Trading MyOrders Context Menu Order Copy Item");
            messageTexts.Add(ServerLogMessageType.paper_trading_myorders_context_menu_order_copy_with_heading_item, "Paper Trading MyOrders Context Menu Order Copy With Heading Item");
            messageTexts.Add(ServerLogMessageType.paper_trading_myorders_context_menu_grid_colors, "Paper Trading MyOrders Context Menu Grid Colors");
            messageTexts.Add(ServerLogMessageType.paper_trading_myorders_context_menu_properties, "Paper Trading MyOrders Context Menu Properties");
            messageTexts.Add(ServerLogMessageType.paper_trading_myorders_context_menu_resubmit_order, "Paper Trading MyOrders Context Menu Resubmit Order");
            messageTexts.Add(ServerLogMessageType.paper_trading_myorders_context_menu_delete_order, "Paper Trading MyOrders Context Menu Delete Order");
            messageTexts.Add(ServerLogMessageType.paper_trading_myorders_context_menu_edit_order, "Paper Trading MyOrders Context Menu Edit Order");
            messageTexts.Add(ServerLogMessageType.paper_trading_myorders_delete_sell_orders, "Paper Trading MyOrders Delete Sell Orders");
            messageTexts.Add(ServerLogMessageType.paper_trading_myorders_delete_buy_orders, "Paper Trading MyOrders Delete Buy Orders");
            messageTexts.Add(ServerLogMessageType.paper_trading_myorders_delete_all_orders, "Paper Trading MyOrders Delete All Orders");
            messageTexts.Add(ServerLogMessageType.paper_trading_myorders_delete_selected_order, "Paper Trading MyOrders Delete Selected Order");
            messageTexts.Add(ServerLogMessageType.paper_trading_myorders_order_status, "Paper Trading MyOrders Order Status");

            // Account balance records hide chart, account setting and account transactions.
            // Account settings records name, capital and commission changes, plus reset and
            // update, which makes five members.
            messageTexts.Add(ServerLogMessageType.paper_trading_account_balance_hide_chart, "Paper Trading Account Balance Hide Chart");
            messageTexts.Add(ServerLogMessageType.paper_trading_account_balance_account_setting, "Paper Trading Account Balance Account Setting");
            messageTexts.Add(ServerLogMessageType.paper_trading_account_balance_account_transactions, "Paper Trading Account Balance Account Transactions");
            messageTexts.Add(ServerLogMessageType.paper_trading_account_settings_name_changed, "Paper Trading Account Settings Name Changed");
            messageTexts.Add(ServerLogMessageType.paper_trading_account_settings_capital_changed, "Paper Trading Account Settings Capital Changed");
            messageTexts.Add(ServerLogMessageType.paper_trading_account_settings_commission_changed, "Paper Trading Account Settings Commission Changed");
            messageTexts.Add(ServerLogMessageType.paper_trading_account_settings_reset_account, "Paper Trading Account Settings Reset Account");
            messageTexts.Add(ServerLogMessageType.paper_trading_account_settings_update_account, "Paper Trading Account Settings Update Account");
            // Buy and sell records sending an order and opening the quantity calculator. The
            // calculator's own calculate action is a third member.
            messageTexts.Add(ServerLogMessageType.paper_trading_buyandsell_send_order, "Paper Trading BuyandSell Send Order");
            messageTexts.Add(ServerLogMessageType.paper_trading_buyandsell_quantity_calculator, "Paper Trading BuyandSell Quantity Calculator");
            messageTexts.Add(ServerLogMessageType.paper_trading_quatity_calc_calculate, "Paper Trading Quatity Calc Calculate");

            // The next trading-account group repeats much of the paper trading set under its own
            // first words. It adds a from date member for orders. In the portfolio it adds close
            // long, short, all and selected positions, buy to cover, close position and reverse
            // position.
            messageTexts.Add(ServerLogMessageType.trade_station_account_balance_hide_chart, "Trade Station Account Balance Hide Chart");
            messageTexts.Add(ServerLogMessageType.trade_station_account_balance_account_transactions, "Trade Station Account Balance Account Transactions");
            messageTexts.Add(ServerLogMessageType.trade_station_myorders_delete_sell_orders, "Trade Station MyOrders Delete Sell Orders");
            messageTexts.Add(ServerLogMessageType.trade_station_myorders_delete_buy_orders, "Trade Station MyOrders Delete Buy Orders");
            messageTexts.Add(ServerLogMessageType.trade_station_myorders_delete_all_orders, "Trade Station MyOrders Delete All Orders");
            messageTexts.Add(ServerLogMessageType.trade_station_myorders_delete_selected_order, "Trade Station MyOrders Delete Selected Order");
            messageTexts.Add(ServerLogMessageType.trade_station_myorders_order_status, "Trade Station MyOrders Order Status");
            messageTexts.Add(ServerLogMessageType.trade_station_myorders_from_date, "Trade Station MyOrders From Date");
            messageTexts.Add(ServerLogMessageType.trade_station_myorders_context_menu_properties, "Trade Station MyOrders Context Menu Properties");
            messageTexts.Add(ServerLogMessageType.trade_station_myorders_context_menu_grid_colors, "Trade Station MyOrders Context Menu Grid Colors");
            messageTexts.Add(ServerLogMessageType.trade_station_myorders_context_menu_order_edit_columns, "Trade Station MyOrders Context Menu Order Edit Columns");
            messageTexts.Add(ServerLogMessageType.trade_station_myorders_context_menu_order_details, "Trade Station MyOrders Context Menu Order Details");
            messageTexts.Add(ServerLogMessageType.trade_station_myorders_context_menu_delete_order, "Trade Station MyOrders Context Menu Delete Order");
            messageTexts.Add(ServerLogMessageType.trade_station_myorders_context_menu_edit_order, "Trade Station MyOrders Context Menu Edit Order");
            messageTexts.Add(ServerLogMessageType.trade_station_myorders_context_menu_resubmit_order, "Trade Station MyOrders Context Menu Resubmit Order");

            messageTexts.Add(ServerLogMessageType.trade_station_myportfolio_close_long_positions, "Trade Station MyPortfolio Close Long Positions");
            messageTexts.Add(ServerLogMessageType.trade_station_myportfolio_close_short_positions, "Trade Station MyPortfolio Close short Positions");
            messageTexts.Add(ServerLogMessageType.trade_station_myportfolio_close_all_positions, "Trade Station MyPortfolio Close all Positions");
            messageTexts.Add(ServerLogMessageType.trade_station_myportfolio_close_selected_positions, "Trade Station MyPortfolio Close selected Positions");
            messageTexts.Add(ServerLogMessageType.trade_station_myportfolio_context_menu_sell, "Trade Station MyPortfolio Context Menu Sell");
            messageTexts.Add(ServerLogMessageType.trade_station_myportfolio_context_menu_add_stop, "Trade Station MyPortfolio Context Menu Add Stop");
            messageTexts.Add(ServerLogMessageType.trade_station_myportfolio_context_menu_buy_to_cover, "Trade Station MyPortfolio Context Menu Buy to Cover");
            messageTexts.Add(ServerLogMessageType.trade_station_myportfolio_context_menu_close_position, "Trade Station MyPortfolio Context Menu Close Position");
            messageTexts.Add(ServerLogMessageType.trade_station_myportfolio_context_menu_reverse_position, "Trade Station MyPortfolio Context Menu Reverse Position");
            messageTexts.Add(ServerLogMessageType.trade_station_myportfolio_context_menu_edit_columns, "Trade Station MyPortfolio Context Menu Edit Columns");
            messageTexts.Add(ServerLogMessageType.trade_station_myportfolio_context_menu_grid_colors, "Trade Station MyPortfolio Context Menu Grid Colors");
            messageTexts.Add(ServerLogMessageType.trade_station_myportfolio_context_menu_properties, "Trade Station MyPortfolio Context Menu Properties");
            messageTexts.Add(ServerLogMessageType.trade_station_myportfolio_context_menu_copy_item, "Trade Station MyPortfolio Context Menu Copy Item");
            messageTexts.Add(ServerLogMessageType.trade_station_myportfolio_context_menu_copy_with_heading_item, "Trade Station MyPortfolio Context Menu Copy With Heading Item");

            // Its buy and sell entries match the paper trading ones: send order, quantity
            // calculator and calculate.
            messageTexts.Add(ServerLogMessageType.trade_station_buyandsell_send_order, "Trade Station BuyandSell Send Order");
            messageTexts.Add(ServerLogMessageType.trade_station_buyandsell_quantity_calculator, "Trade Station BuyandSell Quantity Calculator");
            messageTexts.Add(ServerLogMessageType.trade_station_quatity_calc_calculate, "Trade Station Quatity Calc Calculate");

            // For one external link there are two try-count members, plus a portfolio queue id
            // request with success and failure outcomes. The counts themselves are not in the
            // labels.
            messageTexts.Add(ServerLogMessageType.nordevio_number_of_tries_to_get_ready_orders, "Nordevio Number Of Tries To Get Ready Orders");
            messageTexts.Add(ServerLogMessageType.nordevio_number_of_tries_to_get_portfolio_queue_id, "Nordevio Number Of Tries To Get Portfolio Queue Id");
            messageTexts.Add(ServerLogMessageType.nordevio_get_portfolio_queue_id_requested, "Nordevio Get Portfolio Queue Id Requested");
            messageTexts.Add(ServerLogMessageType.nordevio_get_portfolio_queue_id_success, "Nordevio Get Portfolio Queue Id Success");
            messageTexts.Add(ServerLogMessageType.nordevio_get_portfolio_queue_id_failed, "Nordevio Get Portfolio Queue Id Failed");

            // Cloud workspace entries record two tooltips shown, the update-after-login message,
            // open, share, edit and delete, the personal and shared-with-me filters, my profile
            // and the shared workspaces center.
            messageTexts.Add(ServerLogMessageType.cloud_workspace_author_tooltip_shown, "Cloud Workspace Author Tooltip Shown");
            messageTexts.Add(ServerLogMessageType.cloud_workspace_workspace_name_tooltip_shown, "Cloud Workspace Workspace Name Tooltip Shown");

            messageTexts.Add(ServerLogMessageType.cloud_workspace_update_after_login_message, "Cloud Workspace Update After Login Message Shown");
            // Open, share, edit and delete each exist twice: once here and once with "Context
            // Menu" in the label below. The route that led to the action is therefore kept in the
            // records.
            messageTexts.Add(ServerLogMessageType.cloud_workspace_open_workspace, "Cloud Workspace Open WorkSpace");
            messageTexts.Add(ServerLogMessageType.cloud_workspace_share_workspace, "Cloud Workspace Share WorkSpace");
            messageTexts.Add(ServerLogMessageType.cloud_workspace_edit_workspace, "Cloud Workspace Edit WorkSpace");
            messageTexts.Add(ServerLogMessageType.cloud_workspace_delete_workspace, "Cloud Workspace Delete WorkSpace");
            messageTexts.Add(ServerLogMessageType.cloud_workspace_personal_workspaces_selected, "Cloud Workspace PersonalWorkspaces Filter Selected");
            messageTexts.Add(ServerLogMessageType.cloud_workspace_shared_with_me_workspaces_selected, "Cloud Workspace Shared With Me Filter Selected");
            messageTexts.Add(ServerLogMessageType.cloud_workspace_my_profile, "Cloud Workspace My Profile");
            messageTexts.Add(ServerLogMessageType.cloud_workspace_shared_workspaces_center, "Cloud Workspace Shared WorkSpaces Center");

            // Toolbar actions are refresh, filter by author, filter by workspace type, order by
            // and view type, one member each.
            messageTexts.Add(ServerLogMessageType.cloud_workspace_toolbar_refresh, "Cloud Workspace Toolbar Refresh");
            messageTexts.Add(ServerLogMessageType.cloud_workspace_toolbar_filter_by_author, "Cloud Workspace Toolbar Filter By Author");
            messageTexts.Add(ServerLogMessageType.cloud_workspace_toolbar_filter_by_workspace_type, "Cloud Workspace Toolbar Filter By Workspace Type");
            messageTexts.Add(ServerLogMessageType.cloud_workspace_toolbar_orderby, "Cloud Workspace Toolbar Orderby");
            messageTexts.Add(ServerLogMessageType.cloud_workspace_toolbar_view_type, "Cloud Workspace Toolbar View Type");

            // Add profile before sharing is a single member, separate from the context menu
            // entries that follow it.
            messageTexts.Add(ServerLogMessageType.cloud_workspace_add_profile_before_sharing, "Cloud Workspace Add Profile Before Sharing");
            messageTexts.Add(ServerLogMessageType.cloud_workspace_contextmenu_open_workspace, "Cloud Workspace Context Menu Open Workspace");
            messageTexts.Add(ServerLogMessageType.cloud_workspace_contextmenu_share_workspace, "Cloud Workspace Context Menu Share Workspace");
            messageTexts.Add(ServerLogMessageType.cloud_workspace_contextmenu_edit_workspace, "Cloud Workspace Context Menu Edit Workspace");
            messageTexts.Add(ServerLogMessageType.cloud_workspace_contextmenu_delete_workspace, "Cloud Workspace Context Menu Delete Workspace");

            // Shared workspace center entries record editing a subscriber from the grid or the
            // context menu, adding one from the toolbar or from a list, workspace and status
            // selection, refresh, and delete.
            messageTexts.Add(ServerLogMessageType.shared_cloud_workspace_center_grid_edit_subscriber, "Shared cloud Workspace Center Grid Edit Subscriber");
            messageTexts.Add(ServerLogMessageType.shared_cloud_workspace_center_toolbar_add_new_subscriber, "Shared cloud Workspace Center Toolbar Add New Subscriber");
            messageTexts.Add(ServerLogMessageType.shared_cloud_workspace_center_addedit_subscriber, "Shared cloud Workspace Center Add/edit Subscriber");
            messageTexts.Add(ServerLogMessageType.shared_cloud_workspace_center_addedit_subscriber_from_list, "Shared cloud Workspace Center Add/edit Subscriber from list");
            messageTexts.Add(ServerLogMessageType.shared_cloud_workspace_center_toolbar_workspace_selected, "Shared cloud Workspace Center Toolbar Workspace Selected");
            messageTexts.Add(ServerLogMessageType.shared_cloud_workspace_center_toolbar_status_selected, "Shared cloud Workspace Center Toolbar Status Selected");
            messageTexts.Add(ServerLogMessageType.shared_cloud_workspace_center_toolbar_refresh, "Shared cloud Workspace Center Toolbar Refresh");
            messageTexts.Add(ServerLogMessageType.shared_cloud_workspace_center_contextmenu_edit_subscriber, "Shared cloud Workspace Center Contextmenu Edit Subscriber");
            messageTexts.Add(ServerLogMessageType.shared_cloud_workspace_center_contextmenu_delete_subscriber, "Shared cloud Workspace Center Contextmenu Delete Subscriber");

            // Cloud workspace save, save as and update are logged from the application menu and
            // from the status bar, each under its own first words. Open exists only for the menu,
            // and all workspaces only for the status bar.
            messageTexts.Add(ServerLogMessageType.application_menu_cloud_workspaces_update, "Application Menu Cloud Workspaces Update");
            messageTexts.Add(ServerLogMessageType.application_menu_cloud_workspaces_save, "Application Menu Cloud Workspaces Save");
            messageTexts.Add(ServerLogMessageType.application_menu_cloud_workspaces_save_as, "Application Menu Cloud Workspaces Save as");
            messageTexts.Add(ServerLogMessageType.application_menu_cloud_workspaces_open, "Application Menu Cloud Workspaces Open");
            messageTexts.Add(ServerLogMessageType.status_bar_cloud_workspaces_update, "WorkSpace Status Bar Cloud Workspaces Update");
            messageTexts.Add(ServerLogMessageType.status_bar_cloud_workspaces_save, "WorkSpace Status Bar Cloud Workspaces Save");
            messageTexts.Add(ServerLogMessageType.status_bar_cloud_workspaces_save_as, "WorkSpace Status Bar Cloud Workspaces Save as");
            messageTexts.Add(ServerLogMessageType.status_bar_cloud_workspaces_all_workspaces, "WorkSpace Status Bar All Workspaces");
            // Upload old watchlist is a single member with a one-step label.
            messageTexts.Add(ServerLogMessageType.cloud_watchlist_upload_old_watchlist, "Cloud WatchList Upload Old WatchList");

            // Volume profile has three kinds: fixed range, visible range and intraday session.
            // Chart center logs each kind from its toolbar and from its context menu, six members.
            // Live chart has one member per kind, three in all.
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_volume_profile_fixed_range, "Chart Center Toolbar Volume Profile Fixed Range");
            messageTexts.Add(ServerLogMessageType.chart_center_contextmenu_volume_profile_fixed_range, "Chart Center Contextmenu Volume Profile Fixed Range");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_volume_profile_visible_range, "Chart Center Toolbar Volume Profile Visible Range");
            messageTexts.Add(ServerLogMessageType.chart_center_contextmenu_volume_profile_visible_range, "Chart Center Contextmenu Volume Profile Visible Range");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_volume_profile_intraday_session, "Chart Center Toolbar Volume Profile Intraday Session");
            messageTexts.Add(ServerLogMessageType.chart_center_contextmenu_volume_profile_intraday_session, "Chart Center Contextmenu Volume Profile Intraday Session");
            messageTexts.Add(ServerLogMessageType.chart_live_volume_profile_fixed_range, "Live Chart Toolbar Volume Profile Fixed Range");
            messageTexts.Add(ServerLogMessageType.chart_live_volume_profile_visible_range, "Live Chart Toolbar Volume Profile Visible Range");
            messageTexts.Add(ServerLogMessageType.chart_live_volume_profile_intraday_session, "Live Chart Toolbar Volume Profile Intraday Session");

            // Proxy server entries record enabled, disabled, running and outage. An empty cache of
            // public proxy addresses has its own member, and its label starts with "Public" rather
            // than "Proxy".
            messageTexts.Add(ServerLogMessageType.proxy_server_enabled, "Proxy Server Enabled");
            messageTexts.Add(ServerLogMessageType.proxy_server_disabled, "Proxy Server Disabled");
            messageTexts.Add(ServerLogMessageType.proxy_server_running, "Proxy Server Running");
            messageTexts.Add(ServerLogMessageType.proxy_server_outage, "Proxy Server Out age");
            messageTexts.Add(ServerLogMessageType.proxy_server_cache_urls_empty, "Public Proxy Server Urls Cache is Empty");
            // Columns summary records shown, change column function, change row count and tooltip
            // shown.
            messageTexts.Add(ServerLogMessageType.columns_summary_shown, "Columns summary Shown");
            messageTexts.Add(ServerLogMessageType.columns_summary_change_column_function, "Columns summary Change Column Function");
            messageTexts.Add(ServerLogMessageType.columns_summary_change_row_count, "Columns Summary Change Row Count");
            messageTexts.Add(ServerLogMessageType.columns_summary_tooltip_shown, "Columns Summary Tooltip Shown");


            // Publish idea is logged per chart and per route. Chart center and live chart each
            // have a plain member, a toolbar member and a context menu member, six in all, plus
            // one member for attachments.
            messageTexts.Add(ServerLogMessageType.chart_center_publish_idea, "Chart Center Publish Idea");
            messageTexts.Add(ServerLogMessageType.chart_live_publish_idea, "Chart Live Publish Idea");
            messageTexts.Add(ServerLogMessageType.chart_center_toolbar_publish_idea, "Chart Center Toolbar Publish Idea");
            messageTexts.Add(ServerLogMessageType.chart_live_toolbar_publish_idea, "Chart Live Toolbar Publish Idea");
            messageTexts.Add(ServerLogMessageType.chart_center_contextmenu_publish_idea, "Chart Center Contextmenu Publish Idea");
            messageTexts.Add(ServerLogMessageType.chart_live_contextmenu_publish_idea, "Chart Live Contextmenu Publish Idea");
            messageTexts.Add(ServerLogMessageType.publish_idea_attachments, "Publish Idea Attachments");

            // Indicator builder upload has checked and unchecked members, a general failure, three
            // failure stages (prepare, validate and upload), and success.
            messageTexts.Add(ServerLogMessageType.indicator_builder_upload_formula_checked, "Indicator Builder Upload Formula Checked");
            messageTexts.Add(ServerLogMessageType.indicator_builder_upload_formula_unchecked, "Indicator Builder Upload Formula Unchecked");
            messageTexts.Add(ServerLogMessageType.indicator_builder_delete_from_server_failed, "Indicator Builder Delete From Server Failed");
            messageTexts.Add(ServerLogMessageType.indicator_builder_delete_from_server_success, "Indicator Builder Delete From Server Success");
            messageTexts.Add(ServerLogMessageType.indicator_builder_upload_formula_failed, "Indicator Builder Upload Formula Failed");
            messageTexts.Add(ServerLogMessageType.indicator_builder_upload_formula_failed_prepare, "Indicator Builder Upload Formula Failed Prepare");
            messageTexts.Add(ServerLogMessageType.indicator_builder_upload_formula_failed_validate, "Indicator Builder Upload Formula Failed Validate");
            messageTexts.Add(ServerLogMessageType.indicator_builder_upload_formula_failed_upload, "Indicator Builder Upload Formula Failed Upload");
            messageTexts.Add(ServerLogMessageType.indicator_builder_upload_formula_success, "Indicator Builder Upload Formula Success");
            // Save has success and failure members, and so does delete-from-server just above.
            messageTexts.Add(ServerLogMessageType.indicator_builder_save_failed, "Indicator Builder Save Failed");
            messageTexts.Add(ServerLogMessageType.indicator_builder_save_success, "Indicator Builder Save Success");
            // Update outcomes split by cause: success; saved locally and deleted from server;
            // failed because the formula field is in use; failed from an internet issue; and
            // failed from server refusal. Three further entries record the user's choice after a
            // failed update.
            messageTexts.Add(ServerLogMessageType.indicator_builder_update_formula_success, "Indicator Builder Update Formula Success");
            messageTexts.Add(ServerLogMessageType.indicator_builder_update_formula_saved_locally_and_deleted_from_server, "Indicator Builder Update Formula Saved Locally And Deleted From Server");
            messageTexts.Add(ServerLogMessageType.indicator_builder_update_formula_failed_and_formula_field_is_used, "Indicator Builder Update Formula Failed And Formula Field Is Used");
            messageTexts.Add(ServerLogMessageType.indicator_builder_update_formula_failed_internet_issue, "Indicator Builder Update Formula Failed Internet Issue");
            messageTexts.Add(ServerLogMessageType.indicator_builder_update_formula_failed_server_refused, "Indicator Builder Update Formula Failed Server Refused");
            messageTexts.Add(ServerLogMessageType.indicator_builder_update_formula_user_choosed_not_to_save_new_changes_after_updated_failed, "Indicator Builder Update Formula User Choosed Not To Save New Changes After Updated Failed");
            messageTexts.Add(ServerLogMessageType.indicator_builder_update_formula_user_choosed_to_save_locally_and_delete_formula_from_server_and_failed, "Indicator Builder Update Formula User Choosed To Save Locally And Delete Formula From Server And Failed");
            messageTexts.Add(ServerLogMessageType.indicator_builder_update_formula_user_choosed_to_save_locally_and_delete_formula_from_server_and_succeed, "Indicator Builder Update Formula User Choosed To Save Locally And Delete Formula From Server And Succeed");

            // Sorting type for the analysis center and for company analysis, update idea, delete
            // idea, and three community views are single members.
            messageTexts.Add(ServerLogMessageType.analysis_center_sorting_type, "Analysis Center Sorting Type");
            messageTexts.Add(ServerLogMessageType.company_analysis_sorting_type, "Company Analysis Sorting Type");
            messageTexts.Add(ServerLogMessageType.update_idea, "Update Idea");
            messageTexts.Add(ServerLogMessageType.delete_idea, "Delete Idea");
            messageTexts.Add(ServerLogMessageType.view_idea_in_community, "View Idea In Community");
            messageTexts.Add(ServerLogMessageType.view_company_in_community, "View Company In Community");
            messageTexts.Add(ServerLogMessageType.view_publisher_profile_in_community, "View Publisher Profile In Community");

            // Feed and notifications views are logged for both charts. My analysis and company
            // analysis views are logged only for chart center.
            messageTexts.Add(ServerLogMessageType.live_view_feed, "Live Chart View Feed");
            messageTexts.Add(ServerLogMessageType.chart_center_view_feed, "Chart Center View Feed");
            messageTexts.Add(ServerLogMessageType.live_view_notifications, "Live Chart View Notifications");
            messageTexts.Add(ServerLogMessageType.chart_center_view_notifications, "Chart Center View Notifications");
            messageTexts.Add(ServerLogMessageType.chart_center_view_my_analysis, "Chart Center View My Analysis");
            messageTexts.Add(ServerLogMessageType.chart_center_view_company_analysis, "Chart Center View Company Analysis");

            // Ichr file opens split by route: double-click while the application is closed,
            // double-click while it is open, and the main menu open.
            messageTexts.Add(ServerLogMessageType.ichr_file_dbl_click_while_closed, "Ichr File DblClick While Closed");
            messageTexts.Add(ServerLogMessageType.ichr_file_dbl_click_while_opened, "Ichr File DblClick While Opened");
            messageTexts.Add(ServerLogMessageType.ichr_file_main_menu_open, "Ichr File Main Menu Open");

            // Flat file download on login and the markets update each have a start member and a
            // member for the user continuing without it.
            messageTexts.Add(ServerLogMessageType.on_login_download_missing_markets_flat_files_start_downloading, "On Login DownloadMissingMarketsFlatfiles Start Downloading");
            messageTexts.Add(ServerLogMessageType.update_markets_flat_files_start_updating, "Update Markets Flat Files Start Updating");
            messageTexts.Add(ServerLogMessageType.on_login_download_missing_markets_flat_files_user_choosed_continue_without_downloading, "On Login Download Missing Markets Flat Files User Choosed Continue Without Downloading");
            messageTexts.Add(ServerLogMessageType.update_markets_flat_files_user_choosed_continue_without_updating, "Update Markets Flat Files User Choosed Continue Without Updating");
            // The streamer guid entry names an identifier without putting the identifier into the
            // label.
            messageTexts.Add(ServerLogMessageType.tickerchart_streamer_guid, "TickerChart Streamer Guid");

            // User login type and offline mode close the table. Neither label carries the type or
            // mode value itself.
            messageTexts.Add(ServerLogMessageType.user_login_type, "User Login Type");
            messageTexts.Add(ServerLogMessageType.offline_Mode, "Offline Mode");
        }
    }
}
