using App.Resources;
namespace ObtaRia {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class cls_Theme_Dark_Resources {
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap inchart_toolbar_width_41 {
            get {
                // The key is a compile-time integer constant passed to
                // ResourceKeyResolver.Resolve, which turns it into the resource name. Unary ~
                // binds tighter than ^, so this is (~92743403) ^ -92774860. Editing either literal
                // changes which entry is loaded.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(~92743403 ^ -92774860), resourceCulture);
                // A missing entry gives null from GetObject, and casting null to Bitmap yields
                // null, so callers may receive null. An entry of another type makes this cast
                // throw InvalidCastException.
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Unlike the entries around it, this property has no summary. It follows the same lookup
        /// and cast as the others.
        /// </summary>
        internal static System.Drawing.Bitmap inchart_toolbar_width_5 {
            get {
                // Shift binds tighter than ^, so the literal is shifted first. >> on a negative
                // int is arithmetic and keeps the sign, so the intermediate value stays negative.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-825697843 >> 3 ^ -103179155), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap inchart_toolbar_width_51 {
            get {
                // A chain of ^ gives the same value whatever order it is grouped in. Every operand
                // must stay exactly as written for the key to still resolve.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(590435108 ^ -334067700 ^ -819503954), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static System.Drawing.Icon index_analysis {
            get {
                // This entry is cast to Icon, not Bitmap. The stored resource must be an icon, or
                // reading this property throws InvalidCastException.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(138115654 ^ 138149372), resourceCulture);
                // The caller gets an Icon, which holds a native handle.
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap index_analysis_large_icon {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-1549677808 ^ -1549710134), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap index_analysis_small_icon {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-2063618334 ^ -2063653134), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap indicatorbuilder_formulaeditor_formula {
            get {
                // << on int drops the bits shifted out past bit 31 before the ^ is applied.
                // Widening this expression to long would give a different key.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-1639008251 << 6 ^ -1817278202), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap indicatorbuilder_formulaeditor_function {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-370388556 ^ -370353886), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap indicatorbuilder_formulaeditor_indicators {
            get {
                // Here the shift happens before the ^, as in the other shift-based keys.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(1214245027 << 2 ^ 561982052), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap indicatorbuilder_formulaeditor_parameter {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-480441820 ^ -480410854), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap indicators_category {
            get {
                // This is the same shifted base used by international_indices_toolbar and
                // market_summary_toolbar_arrow_up. Only the right-hand operand differs, so only
                // that operand tells these keys apart.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(301951573 << 5 ^ 1072546610), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap instant_detailed_quote {
            get {
                // unchecked lets the subtraction wrap in this constant expression. Without it, a
                // constant that overflows int is a compile error.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(1799940252 - 291367419) ^ 1508538141), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap instant_detailed_quote_settings {
            get {
                // The sum passes int.MaxValue. unchecked makes it wrap to a negative value at
                // compile time instead of failing to build.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(1099869542 + 1906971231) ^ -1288161751), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static System.Drawing.Icon instant_liquidity {
            get {
                // This is an Icon entry, so the stored resource must be an icon for the cast below
                // to succeed.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(1017330724 ^ 1017361930), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap international_indices {
            get {
                // unchecked(-(x)) negates a positive literal. It cannot overflow here, and it is
                // folded to a constant like the other forms.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(-(1097170182)) ^ -1097201490), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap international_indices_toolbar {
            get {
                // The left operand matches indicators_category. Copying one key line to another
                // property without changing the right operand would load the other image.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(301951573 << 5 ^ 1072545826), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap invert_scale {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-480494090 ^ -480463050), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap large_trades {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-618471139 ^ -618501183), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static System.Drawing.Icon large_trades1 {
            get {
                // Despite its name, this entry is an Icon, separate from the Bitmap named
                // large_trades.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(592191197 ^ 592221221), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap last_news {
            get {
                // Subtracting a negative literal is addition. unchecked is kept so any wrap stays
                // a constant rather than a build error.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(-555537758 - -344161635) ^ -211410157), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap latest_news {
            get {
                // The left operand wraps past bit 31 when shifted, which is why the result is
                // negative.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(603723631 << 2 ^ -1880041840), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap layout_1 {
            get {
                // The three-way ^ shares its first two operands with mail_open. The last literal
                // alone tells the two keys apart.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-1621883889 ^ 581786426 ^ -1107700621), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap layout_1_selected {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(1334791235 ^ 1334822681), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap layout_2 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(2102383723 ^ 2102353899), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap layout_2_selected {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(1714229692 ^ 1714264616), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap layout_3 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-1755728575 ^ -1755758853), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap layout_3_selected {
            get {
                // The sum is negative and within range. unchecked only matters if a literal is
                // edited so that it overflows.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(1481031353 + -2120149399) ^ -639148308), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap layout_4 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(351238485 ^ 351269537), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap layout_4_selected {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(1970562279 ^ 1970596079), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap layout_5 {
            get {
                // The left side matches inchart_toolbar_width_41. Only the right-hand literal
                // differs.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(~92743403 ^ -92777158), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap layout_5_selected {
            get {
                // This shares its prefix with inchart_toolbar_width_51, left_arrow and
                // marketwatch_flag_orange.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(590435108 ^ -334067700 ^ -819505302), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap layout_6 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(164329923 ^ 164361643), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap layout_6_selected {
            get {
                // (112865589 << 1) is evaluated before the ^.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(112865589 << 1 ^ 225766934), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap layout_7 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-1681582116 ^ -1681548418), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap layout_7_selected {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-553394129 ^ -553423719), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap left_arrow {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(590435108 ^ -334067700 ^ -819505164), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap less_than {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(757968624 ^ 757932548), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap less_than_hover {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(50855004 ^ 50819414), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap less_than_or_equal {
            get {
                // This sum overflows int. unchecked wraps it, and the build depends on that
                // keyword staying in place.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(-1179424211 + -1439942225) ^ 1675570928), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap less_than_or_equal_hover {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-850146419 ^ -850180391), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static System.Drawing.Icon level2_order {
            get {
                // This is an Icon entry.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-640206263 ^ -640174143), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static System.Drawing.Icon level2_price {
            get {
                // This is an Icon entry, like level2_order.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(1163703703 ^ 1163671603), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap liked {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-1755728575 ^ -1755760511), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap likes {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(-1173338027 + 2086338492) ^ 913032671), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap likes_hover {
            get {
                // The sum overflows positive range and wraps under unchecked.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(1694578987 + 645036538) ^ -1955381511), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap lock_large {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-1391946383 ^ -1391978361), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap lock_small {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(164329923 ^ 164362189), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap login {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-407308164 ^ -407341478), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap login_separator {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(-(1097170182)) ^ -1097200434), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap logo_live_small {
            get {
                // The left operand is shifted by 5 and loses its top bits before the ^ is applied.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(1065419940 << 5 ^ -266331434), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap logout {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(2102383723 ^ 2102352403), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap losers {
            get {
                // Subtracting a negative literal overflows int here. unchecked wraps the result.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(1519087477 - -1524264022) ^ -1251650237), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap mail_close {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(-555537758 - -344161635) ^ -211409251), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap mail_open {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-1621883889 ^ 581786426 ^ -1107701371), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap main_btn_close {
            get {
                // This shares its first two operands with main_btn_window. Only the last literal
                // differs.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-232033548 ^ -56706886 ^ 246760584), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap main_btn_close_hover {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(2102383723 ^ 2102352525), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap main_btn_collapse {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(791952941 ^ 791982399), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap main_btn_collapse_hover {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(769030715 ^ 769062147), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap main_btn_expand {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(-301293704 + -381425173) ^ -682752503), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap main_btn_expand_hover {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(351238485 ^ 351270617), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap main_btn_maximize {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(138115654 ^ 138147324), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap main_btn_maximize_hover {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(107471329 ^ 2002015426 ^ 1899182787), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap main_btn_minimize {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(1826026672 ^ 1825989794), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap main_btn_minimize_hover {
            get {
                // ~ is applied to the literal before the ^.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(~1263060976 ^ -1263032265), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap main_btn_pin {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(1714443969 ^ -1988125224 ^ -280011917), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap main_btn_pin_hover {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(598809331 + -1083556435) ^ -484718554), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap main_btn_record_hover {
            get {
                // The arithmetic right shift of a negative literal keeps the sign before the ^ is
                // applied.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-1603629743 >> 3 ^ -200425212), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap main_btn_recrod {
            get {
                // The property name is spelled "recrod". Callers reference it by that spelling, so
                // renaming it would break them.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(102178807 ^ 102207275), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap main_btn_stop_record {
            get {
                // This is a negation of a positive literal under unchecked, then ^.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(-(525581976)) ^ -525545066), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap main_btn_stop_record_hover {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(1503303668 ^ 1503266526), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap main_btn_unpin {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-407308164 ^ -407344866), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap main_btn_unpin_hover {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(784771252 ^ 784742710), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap main_btn_window {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-232033548 ^ -56706886 ^ 246766560), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap main_btn_window_hover {
            get {
                // The subtraction goes below int.MinValue and wraps under unchecked.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(-338792315 - 1751041388) ^ -2089862455), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap mainimize_video_player {
            get {
                // The property name is spelled "mainimize". Callers bind to that exact spelling.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-1547446362 ^ -1547483560), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap mainmenu_mypoints {
            get {
                // This shares its shifted base with marketwatch_menu_properties and
                // marketwatch_toolbar_filter.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-176059267 << 3 ^ -1408437818), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap major_stakeholders {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(-2103011673 - -1531974587) ^ -571066314), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap major_stakeholders_small {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(2001257685 ^ 2001229481), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap mareketwatch_toolbar_search {
            get {
                // unchecked(-(-x)) is just x, folded at compile time.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(-(-72006433)) ^ 71969169), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marektwatch_equals {
            get {
                // The names "marektwatch" and "mareketwatch" are spelled as written, and callers
                // must use those spellings.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(1714229692 ^ 1714258774), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marektwatch_equals_green {
            get {
                // This differs from marektwatch_equals only in the right-hand literal.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(1714229692 ^ 1714258606), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marektwatch_equals_red {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(-1130630810 + -867392868) ^ -1998059708), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap market_alert {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(-(596274364)) ^ -596312014), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap market_depth_bars {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(-2103011673 - -1531974587) ^ -571065872), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap market_depth_navigate {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(592191197 ^ 592219493), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap market_depth_navigate_up {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(102178807 ^ 102206481), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap market_depth_on_chart {
            get {
                // >> 1 on a negative literal is an arithmetic shift and keeps the sign.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-103055935 >> 1 ^ -51565830), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap market_depth_tape {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-655458288 ^ -655485864), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap market_depth_vertical_view {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-553394129 ^ -553421759), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static System.Drawing.Icon market_movers {
            get {
                // This is an Icon entry.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(-(596274364)) ^ -596310046), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static System.Drawing.Icon market_scope {
            get {
                // >> 6 on a positive literal drops the low six bits before the ^.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(1138168209 >> 6 ^ 17811586), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap market_summary_toolbar_arrow_down {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(-301293704 + -381425173) ^ -682746493), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap market_summary_toolbar_arrow_up {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(301951573 << 5 ^ 1072553862), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap market_summary_toolbar_chart {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(-811404927 - -1184974598) ^ 373599727), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap market_summary_toolbar_marketwatch {
            get {
                // This is an arithmetic shift of a negative literal.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-1395676576 >> 1 ^ -697876332), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap market_trades {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(-811404927 - -1184974598) ^ 373599595), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static System.Drawing.Icon market_trades1 {
            get {
                // The sum overflows and wraps under unchecked. The entry is cast to Icon.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(1903431640 + 1395131897) ^ -996375589), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap market_watch_properties_advanced_format {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(107471329 ^ 2002015426 ^ 1899176713), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap market_watch_properties_columns_color {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(769030715 ^ 769059911), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap market_watch_properties_columns_edit {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(1799940252 - 291367419) ^ 1508534379), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marketwatch_down_arrow {
            get {
                // The positive literal is shifted right by 3 before the ^.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(368756450 >> 3 ^ 46125002), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marketwatch_filter_log {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-480494090 ^ -480466256), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marketwatch_flag_header {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(-2103011673 - -1531974587) ^ -571065068), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marketwatch_flag_orange {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(590435108 ^ -334067700 ^ -819508096), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marketwatch_flag_red {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(849007752 ^ 848970578), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marketwatch_flag_yellow {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(1970562279 ^ 1970601185), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marketwatch_latest_financial {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(1826026672 ^ 1825991816), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marketwatch_menu_add_chart {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(1866453575 ^ 1866418739), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marketwatch_menu_add_detail_quote {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(1481031353 + -2120149399) ^ -639152754), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marketwatch_menu_add_historical_liquidity {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-1253007126 ^ -1253033960), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marketwatch_menu_add_liquidity {
            get {
                // << 4 is applied to a negative literal, dropping its high bits, before the ^.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-1321574585 << 4 ^ 329608504), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marketwatch_menu_add_market_depth {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-235736382 ^ -235771062), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marketwatch_menu_add_market_depth_grouped {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-618471139 ^ -618497837), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marketwatch_menu_add_market_watch {
            get {
                // This sum exceeds int.MaxValue and wraps under unchecked.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(470801473 + 1990329690) ^ -1833862209), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marketwatch_menu_add_news {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(-(-1494326397)) ^ 1494287895), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marketwatch_menu_add_ticker_tape {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-2063618334 ^ -2063649726), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marketwatch_menu_add_time_and_sale {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(-301293704 + -381425173) ^ -682749049), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marketwatch_menu_alert {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-1522168350 ^ -1522198834), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marketwatch_menu_close {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(1390301532 ^ 1390332416), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marketwatch_menu_colors {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-1549677808 ^ -1549709156), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marketwatch_menu_excel {
            get {
                // << 5 is applied to a negative literal before the ^.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-100347620 << 5 ^ 1083881534), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marketwatch_menu_financial_reports {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(598809331 + -1083556435) ^ -484719794), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marketwatch_menu_properties {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-176059267 << 3 ^ -1408434210), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marketwatch_menu_trades_add_summary {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(-338792315 - 1751041388) ^ -2089863319), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MarketWatch_Properties_Advanced_Setting {
            get {
                // The only property named in mixed case. Callers must match this casing exactly.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(50855004 ^ 50815206), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marketwatch_toolbar_filter {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-176059267 << 3 ^ -1408434460), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marketwatch_toolbar_watchlist {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-655458288 ^ -655483564), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap marketwatch_up_arrow {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(896650702 ^ 896618572), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap math_if {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(-(-1494326397)) ^ 1494286803), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap math_if_hover {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(-1522168350 ^ -1522200542), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap maximize_video_player {
            get {
                // This sum overflows int and wraps under unchecked.
                object obj = ResourceManager.GetObject(ResourceKeyResolver.Resolve(unchecked(-1882896407 + -1672498266) ^ 739534417), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
