using App.Resources;
namespace ObtaRia {
    internal partial class cls_Theme_Light_Resources {
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap toolbar_chartcenter_hand {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(-2103011673 - -1531974587) ^ -571052924), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap toolbar_chartcenter_interval {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(-1130630810 + -867392868) ^ -1998040296), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap toolbar_chartcenter_moving_averages {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(1099869542 + 1906971231) ^ -1288144749), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap toolbar_chartcenter_my_drawings {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(-1179424211 + -1439942225) ^ 1675584636), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap toolbar_chartcenter_objecttree {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1549677808 ^ -1549726478), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap toolbar_chartcenter_period {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(20027011 ^ -45226763 ^ -58934700), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap toolbar_chartcenter_picture {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(-(-326180897)) ^ 326232187), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap toolbar_chartcenter_price_model {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-384280483 ^ -384266039), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap toolbar_chartcenter_print {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1409005705 ^ -1408987231), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap toolbar_chartcenter_reload {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(20027011 ^ -45226763 ^ -58934406), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap toolbar_chartcenter_remove_space {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1755728575 ^ -1755743227), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap toolbar_chartcenter_ruler {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(2086189940 ^ 2086171388), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap toolbar_chartcenter_ruler_large {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1261907622 >> 6 ^ 19666180), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap toolbar_chartcenter_split {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1409005705 ^ -1408987785), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap toolbar_chartcenter_technical_drawings {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1866453575 ^ 1866406001), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap toolbar_chartcenter_technical_indicators {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1391946383 ^ -1391960073), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap toolbar_chartcenter_volume {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(351238485 ^ 351253391), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap toolbar_chartcenter_white_space_left {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-640206263 ^ -640159397), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap toolbar_chartcenter_white_space_right {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(2107136034 ^ 2107151228), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap toolbar_chartcenter_zoom_box {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(603723631 << 2 ^ -1880058352), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap toolbar_chartcenter_zoom_in {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1714443969 ^ -1988125224 ^ -280035087), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap toolbar_chartcenter_zoom_out {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(-1978999510 + 1210888160) ^ -768130776), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap toolbar_chartcenter_zoom_reset {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(-(525581976)) ^ -525562570), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap toolbar_lock_deselected {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-640206263 ^ -640157993), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap toolbar_lock_selected {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(50855004 ^ 50802828), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap toolbar_price_line {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(20027011 ^ -45226763 ^ -58933624), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap tools {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-370388556 ^ -370369390), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap tools_alerts {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1982731255 ^ -1982783171), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap tools_chart {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1384818230 ^ 1384803174), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap tools_filter {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(1217789448 - -864873158) ^ 2082612644), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap tools_highlight {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(-1882896407 + -1672498266) ^ 739522057), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap tools_large_trades {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(1584190542 + -2041780242) ^ -457608812), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap tools_market_alarms {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(~92743403 ^ -92793660), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap tools_market_movers {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(1799940252 - 291367419) ^ 1508520795), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap tools_market_trades {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(~-688718323 ^ 688771030), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap tools_news {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(-555537758 - -344161635) ^ -211392949), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap tools_special_column {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1390301532 ^ 1390321466), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap trade_station {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1658829411 ^ -1658811633), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static global::System.Drawing.Icon trades {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1982731255 ^ -1982782791), resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap trades_add_summary {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-92476199 ^ -92528103), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static global::System.Drawing.Icon trades_summary {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-480441820 ^ -480394036), resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap trading_account_balance {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(1736209910 + 1990835607) ^ -567870331), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap trading_arabic {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(1736209910 + 1990835607) ^ -567870281), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap trading_arabic1 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(603723631 << 2 ^ -1880062858), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap trading_chart_properties {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-640206263 ^ -640158445), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap transaction_buy {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1755728575 ^ -1755743537), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap transaction_sell {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1384818230 ^ 1384802694), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap trend_alert_achieved {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1503303668 ^ 1503287328), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap trend_alert_with_smart_order {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(-(-169260964)) ^ 169240484), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap trend_alert_with_smart_order_large {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1624486835 ^ -1624466319), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap twitter {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(351238485 ^ 351250897), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap unchecked_box {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(-(-72006433)) ^ 71986103), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap unequal {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(470801473 + 1990329690) ^ -1833881297), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap unequal_hover {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1603629743 >> 3 ^ -200441492), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap unfollowed_idea {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(1736209910 + 1990835607) ^ -567876759), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap unfollowed_idea_hover {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(-301293704 + -381425173) ^ -682731419), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap unsupported_company {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(-(1536875249)) ^ -1536822213), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap unsupported_company_hover {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(351238485 ^ 351250443), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap up {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(598809331 + -1083556435) ^ -484734668), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap up_highlighted {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-2119370360 ^ -2119423980), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap upload_btn {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(1736209910 + 1990835607) ^ -567877071), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap upload_filter_icon {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1138168209 >> 6 ^ 17796498), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap upvote_hover {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-235736382 ^ -235789506), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap upvote_idle {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-2063618334 ^ -2063631110), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap vertical_extension {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1522168350 ^ -1522180144), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap video {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1367462090 ^ 1367409296), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap video_library_upload_now {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1214245027 << 2 ^ 562000100), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap view {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-100347620 << 5 ^ 1083896092), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap views {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(1217789448 - -864873158) ^ 2082617870), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap vpfr {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1485152368 ^ -1485140642), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap vpis {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(598809331 + -1083556435) ^ -484734342), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap vpvr {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(849007752 ^ 848954990), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap watchlist {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1515596595 ^ 129796115 ^ 1575645650), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap watchlist_add {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1216118423 >> 6 ^ 18948850), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap watchlist_add_highlighted {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1485152368 ^ -1485140810), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap watchlist_close {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(240627106 ^ 240615166), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap watchlist_close_highlighted {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(102178807 ^ 102222985), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap watchlist_left {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1970562279 ^ 1970583391), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap watchlist_right {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(-137019360 + -1898327523) ^ -2035301915), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap watchlist_tick {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(102178807 ^ 102222861), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap watchlist_tickbox {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-480494090 ^ -480450068), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap watchlist_tickbox_highlighted {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-235736382 ^ -235788670), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static global::System.Drawing.Icon watchlist1 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1321574585 << 4 ^ 329588750), resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap watermark_icon {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(-(1097170182)) ^ -1097181588), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap website {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(-338792315 - 1751041388) ^ -2089844817), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap whatsapp {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(470801473 + 1990329690) ^ -1833880237), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap window_dimmed {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1261907622 >> 6 ^ 19662950), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap window_highlighted {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-407308164 ^ -407360378), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap workspace_save {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1639008251 << 6 ^ -1817258910), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap wrong_icon {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-2119370360 ^ -2119422774), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap xabcd_detector {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-390272926 ^ -390316744), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap xFiveSpeedValue {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-232033548 ^ -56706886 ^ 246751028), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap xHalfSpeedValue {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(2102383723 ^ 2102329847), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap xOneSpeedValue {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(-2113494886 + 1348156814) ^ -765391978), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap xTenSpeedValue {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1624486835 ^ -1624467053), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap xThreeSpeedValue {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1753100291 ^ -1753146877), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap xTwoSpeedValue {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-825697843 >> 3 ^ -103166693), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap yearly_session_breaks {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(2102383723 ^ 2102329897), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap youtube {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1603629743 >> 3 ^ -200439846), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap seldabex_about {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1123279486 >> 3 ^ 140421837), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap seldabex_login {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(1481031353 + -2120149399) ^ -639171702), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap seldabex_long_logo {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(1899725736 - -630254132) ^ -1764967662), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap seldabex_splash {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(1481031353 + -2120149399) ^ -639171618), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
