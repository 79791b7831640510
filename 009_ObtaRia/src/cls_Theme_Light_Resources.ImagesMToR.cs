using App.Resources;
namespace ObtaRia {
    internal partial class cls_Theme_Light_Resources {
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MarketWatch_Properties_Advanced_Setting {
            get {
                // The key is not written as a string. It comes from ResourceKeyResolver.tE1kD1vbB,
                // fed an integer that the compiler folds from constant operands. Changing any
                // operand or operator changes which key is requested, so edit the whole expression
                // as one value.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1107704945), resourceCulture);
                // ResourceManager.GetObject returns null when no entry matches the key in
                // resourceCulture or its fallback cultures. A null passes through this cast, so
                // callers can get null. An entry of another type throws InvalidCastException here.
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marketwatch_toolbar_filter {
            get {
                // The sum needs unchecked because the two operands overflow int. It wraps modulo
                // 2^32 before the XOR, so the sum is part of the key and cannot be replaced by the
                // plain arithmetic result.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424798639), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marketwatch_toolbar_watchlist {
            get {
                // These two operands share their high bits, so the XOR leaves only the low-order
                // difference. Both numbers must change together to keep the same key.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(592191197 ^ 592216985), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marketwatch_up_arrow {
            get {
                // XOR is associative and commutative, so the three operands may be grouped in any
                // order and still give the same key integer.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(20027011 ^ -45226763 ^ -58920972), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap math_if {
            get {
                // This first-two-operand pair also appears in minus_sign and open_link_icon, which
                // differ only in the third operand. Those three keys differ only where their third
                // operands differ.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402075176), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap math_if_hover {
            get {
                // Each getter looks the resource up again on every read, with nothing cached in
                // these properties.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1522168350 ^ -1522200542), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap maximize_video_player {
            get {
                // The left shift on an int drops bits past bit 31 and can change the sign, which
                // is ordinary shift behavior and not an overflow error. The shifted value then
                // feeds the XOR.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-100347620 << 5 ^ 1083883102), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap dranevel_logo {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24403790), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap menu_chartcenter__yaxis_scale {
            get {
                // The subtraction of a negative number is an addition that overflows int.
                // unchecked lets it wrap instead of failing as a constant expression.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 373597869), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap menu_chartcenter_properties {
            get {
                // The right shift on a negative int is arithmetic and copies the sign bit in, so
                // the intermediate stays negative before the XOR.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-103055935 >> 1 ^ -51568504), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap menu_chartcenter_reset_yaxis {
            get {
                // Negating a constant stays inside int range here. unchecked only permits wrapping
                // and does not alter this value.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536836691), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap menu_chartcenter_tools_colors {
            get {
                // A left shift by 3 on this negative constant discards the top three bits. The
                // result depends on two's-complement wrap, so it cannot be checked by plain
                // multiplication by 8.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1732173153 << 3 ^ -972453338), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap menu_delete {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-(525581976)) ^ -525541772), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap menu_delete_focused {
            get {
                // ~x equals -x - 1 for an int, so this operand is a negative number before the
                // XOR.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(~1263060976 ^ -1263032519), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap mini_alert_history {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575631936), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap mini_alert_on_chart {
            get {
                // This shift-and-XOR prefix is shared with order_details_arrow_up_hover and
                // popup_success. Only the right-hand constant tells these keys apart.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1138168209 >> 6 ^ 17810382), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap mini_cross_cursor {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-384280483 ^ -384251921), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap mini_technical_strategy_reports {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(784771252 ^ 784742252), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap minus_sign {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402062236), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap mobile {
            get {
                // The wrapped sum and the right operand are close negative numbers, so their XOR
                // is a small value. Edit the two operands as a pair.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -765362662), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap more_tabs {
            get {
                // A left shift by 5 of a large positive int overflows into the sign bit. The
                // result depends on that wrap.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1065419940 << 5 ^ -266324798), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap more_tabs_highlighted {
            get {
                // This uses the same shifted prefix as maximize_video_player with a different XOR
                // constant. The two keys share the prefix and must stay distinct through the
                // second operand.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-100347620 << 5 ^ 1083868120), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap move_a_candle_left {
            get {
                // This prefix is shared with object_tree_arrow_up. Keep their second operands
                // different or both properties will read the same resource.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(301951573 << 5 ^ 1072556582), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap move_a_candle_right {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-370388556 ^ -370347750), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap move_candles_left {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567897259), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap move_candles_right {
            get {
                // The same three-operand prefix as MarketWatch_Properties_Advanced_Setting is used
                // here. Only the final constant separates the two keys.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1107689525), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap mover {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(351238485 ^ 351262835), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap movers {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(849007752 ^ 848983484), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap multiplication {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-176059267 << 3 ^ -1408449876), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap multiplication_hover {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1163703703 ^ 1163662579), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap mw_alert {
            get {
                // A shift by 6 keeps only the low 26 bits of the constant, shifted up. The high
                // bits of the constant do not affect the key.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1078490029 << 6 ^ 303844048), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap my_drawings_tick {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(138115654 ^ 138140642), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap mydrawings_context_menu_icon {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(2107136034 ^ 2107177450), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap mydrawings_cross {
            get {
                // The sum of two negative ints overflows below int.MinValue and wraps to a
                // positive value under unchecked. record_whole_screen uses the same sum.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 739531147), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap mydrawings_folder {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-(473256990)) ^ -473298486), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static System.Drawing.Icon myscreen {
            get {
                // This resource is read as System.Drawing.Icon, not Bitmap. Storing a Bitmap under
                // this key would make the cast throw.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(757968624 ^ 757927102), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap myscreen_design_icon {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1503303668 ^ 1503278486), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap myscreen_icon_large {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(57449470 ^ 57424240), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap myscreen_icon_small {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(240627106 ^ 240586522), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap n_tick {
            get {
                // An arithmetic right shift by 3 keeps the sign. record_hover and record_window
                // reuse this shifted prefix.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1603629743 >> 3 ^ -200452770), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap CYVIVELImage_Arabic {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1334791235 ^ 1334832801), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap CYVIVELImage_English {
            get {
                // This wrapped sum is shared with or_english. The two keys differ only in the XOR
                // constant.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996362537), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap CYVIVELImage_Wide_Arabic {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1017330724 ^ 1017356040), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap CYVIVELImage_Wide_English {
            get {
                // This has the same left operand as myscreen_design_icon and replay_icon. Only the
                // right operand picks the key.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1503303668 ^ 1503278254), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap news_center {
            get {
                // The sum exceeds int.MaxValue and wraps negative. pause_icon reuses it.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1955393361), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap news_mw_header {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1384818230 ^ 1384777106), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap no_screenshot {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1409005705 ^ -1408965453), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap note_mw_header {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 913042419), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap object_tree_arrow_down {
            get {
                // The right shift by 6 of a negative constant stays negative. recorder_cursor_on
                // shares this prefix.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-513145369 >> 6 ^ -8057835), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap object_tree_arrow_up {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(301951573 << 5 ^ 1072557714), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap open {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1714229692 ^ 1714271714), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap open_chart_template {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-390272926 ^ -390312952), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap open_link_icon {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402061074), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap OptionsMenu_detach {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-235736382 ^ -235776394), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap OptionsMenu_edit {
            get {
                // This reuses the negated constant from menu_delete. The XOR constants keep the
                // two keys apart.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-(525581976)) ^ -525539916), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap OptionsMenu_hide_toolbar {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-618471139 ^ -618511331), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap OptionsMenu_print {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1384818230 ^ 1384776450), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap OptionsMenu_print_preview {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-235736382 ^ -235776104), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap OptionsMenu_show_toolbar {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-370388556 ^ -370346972), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap or {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1163703703 ^ 1163661395), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap or_english {
            get {
                // This result must differ from CYVIVELImage_English, which shares the wrapped-sum
                // prefix.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996364259), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap or_english_hover {
            get {
                // Subtracting a negative overflows past int.MaxValue and wraps under unchecked.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2082622762), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap or_highlighted {
            get {
                // The subtraction stays inside int range. or_highlighted and popup_alert share
                // this difference.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1508530345), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap order_details_arrow_down {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-2119370360 ^ -2119409760), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap order_details_arrow_down_hover {
            get {
                // A right shift by 3 on a negative constant is sign-extending, so the intermediate
                // is negative.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-542864607 >> 3 ^ -67881160), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap order_details_arrow_up {
            get {
                // A left shift by 2 drops the top two bits of the constant. pre_market_large
                // shares this prefix.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1214245027 << 2 ^ 561972240), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap order_details_arrow_up_hover {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1138168209 >> 6 ^ 17824394), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap overflow_l_arrow {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-825697843 >> 3 ^ -103171023), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap overflow_r_arrow {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-103055935 >> 1 ^ -51570228), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap papertrading_stop {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1190242219 ^ 1190199547), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap paste {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-(473256990)) ^ -473297772), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap pause_icon {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1955392351), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap personal_info {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(164329923 ^ 164355679), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap personal_workspaces {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-390272926 ^ -390311976), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap phone {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1391946383 ^ -1391971691), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap picture {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(2107136034 ^ 2107178960), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap play_icon {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(603723631 << 2 ^ -1880033864), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap plus {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(57449470 ^ 57422820), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap plus_y_axis {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(102178807 ^ 102217681), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap points_ico {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(784771252 ^ 784728308), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap polygon {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675561860), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap popup_alert {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1508529867), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap popup_close2 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1994536347), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap popup_close2_highlighted {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(240627106 ^ 240583938), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap popup_error {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(2102383723 ^ 2102361279), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap popup_question {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1624486835 ^ -1624447837), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap popup_success {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1138168209 >> 6 ^ 17823048), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap pre_market_fixed {
            get {
                // Negating a negative constant gives a positive value within int range, since the
                // constant is not int.MinValue.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-(-169260964)) ^ 169221768), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap pre_market_gainers {
            get {
                // These three operands are XORed in one expression. Regrouping them does not
                // change the key.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1714443969 ^ -1988125224 ^ -280010167), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap pre_market_index_analysis {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(~1263060976 ^ -1263038089), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap pre_market_large {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1214245027 << 2 ^ 561974050), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap pre_market_losers {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(896650702 ^ 896623644), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap pre_market_small {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 913039849), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static System.Drawing.Icon premarket {
            get {
                // This resource is read as System.Drawing.Icon. The cast fails if the stored entry
                // has another type.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1494300257), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap premium_feature {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-2119370360 ^ -2119412806), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap profile {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-92476199 ^ -92518771), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap publish_chart_file {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1970562279 ^ 1970589313), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap publish_chart_interactive_chart {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1522168350 ^ -1522194580), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap publish_chart_video {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(2102383723 ^ 2102361787), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap publish_idea_context_menu {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1253007126 ^ -1253045744), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap publish_idea_pen {
            get {
                // The sum passes int.MaxValue and wraps to a negative number under unchecked.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764964628), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap quant_menu_icon {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(2107136034 ^ 2107175798), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap quant_save_light {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1415024523 ^ 1415010049), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap quant_small {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1290911907 ^ -1290890085), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap rangebar_close_balloon {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-618471139 ^ -618509571), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap rangebar_close_balloon1 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(791952941 ^ 791996035), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap rangebar_openballoon {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1017330724 ^ 1017373892), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap record_hover {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1603629743 >> 3 ^ -200409708), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap record_idle {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1624486835 ^ -1624449001), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap record_region {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1826026672 ^ 1825986756), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap record_region_hover {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1753100291 ^ -1753128081), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap record_screen_hover {
            get {
                // ~x flips every bit, so the left operand is -92743404 before the XOR.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(~92743403 ^ -92768856), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap record_whole_screen {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 739530601), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap record_whole_screen_hover {
            get {
                // The sum overflows into a negative int. The right operand was chosen against that
                // wrapped value, not the plain sum.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1833874293), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap record_window {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1603629743 >> 3 ^ -200409876), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap recorder_cursor_off {
            get {
                // Adding a negative number to a positive one stays in range here. unchecked has no
                // effect on this value.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 251898545), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap recorder_cursor_on {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-513145369 >> 6 ^ -8059495), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap recorder_mic_off {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1163703703 ^ 1163663393), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap recorder_mic_on {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-235736382 ^ -235774184), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap recorder_mouse_icon {
            get {
                // The right shift by 3 of a positive constant is plain integer division by 8,
                // rounding down.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1123279486 >> 3 ^ 140431795), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap red_circle {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1017330724 ^ 1017352706), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap replay_bars_cursor {
            get {
                // The left shift by 5 overflows the sign bit of the positive constant.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1810330776 << 5 ^ 2095988030), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap replay_icon {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1503303668 ^ 1503279506), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap report_depth {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(50855004 ^ 50811612), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap report_market_movers {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(351238485 ^ 351262665), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap reputation {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-2063618334 ^ -2063663062), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap reset_icon {
            get {
                // The sum of two negatives stays above int.MinValue here, so no wrap occurs.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682743933), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap reverse {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(834744009 ^ 834764849), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap reverse_position {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424795049), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap right_arrow {
            get {
                // The negated constant pairs with a nearby negative XOR constant, so the key comes
                // only from their differing low bits.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-(805057894)) ^ -805083724), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap right_issue_icon {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1549677808 ^ -1549704104), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TalsaTroImage_Arabic {
            get {
                // This shares its left operand with myscreen_icon_small and
                // popup_close2_highlighted. The right operand alone distinguishes this key.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(240627106 ^ 240583374), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
