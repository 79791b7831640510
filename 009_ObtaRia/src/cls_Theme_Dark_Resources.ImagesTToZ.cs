namespace ObtaRia {
	internal partial class cls_Theme_Dark_Resources {
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap toolbar_chartcenter_remove_space {
			get {
				// The key must match the resource name exactly, because ResourceManager compares
				// names case-sensitively unless IgnoreCase is set. A key that matches nothing
				// makes GetObject return null, and the property then returns null rather than
				// throwing.
				object obj = ResourceManager.GetObject("toolbar_chartcenter_remove_space", resourceCulture);
				// Casting a null object gives a null Bitmap with no exception. A stored object of
				// another type makes this cast throw InvalidCastException when the property is
				// read.
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap toolbar_chartcenter_ruler {
			get {
				// If resourceCulture is null, GetObject uses the thread's CurrentUICulture. If the
				// key is missing for the requested culture, it falls back through parent cultures
				// to the neutral resources.
				object obj = ResourceManager.GetObject("toolbar_chartcenter_ruler", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap toolbar_chartcenter_ruler_large {
			get {
				// This is looked up under its own key, separate from toolbar_chartcenter_ruler, so
				// the two images can be replaced independently. Renaming either resource means
				// changing the matching string here.
				object obj = ResourceManager.GetObject("toolbar_chartcenter_ruler_large", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap toolbar_chartcenter_split {
			get {
				object obj = ResourceManager.GetObject("toolbar_chartcenter_split", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap toolbar_chartcenter_technical_drawings {
			get {
				object obj = ResourceManager.GetObject("toolbar_chartcenter_technical_drawings", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap toolbar_chartcenter_technical_indicators {
			get {
				// The literal is the only link between this property and the stored image.
				// Renaming the property alone keeps the lookup working, but renaming the resource
				// without editing this string makes the getter return null.
				object obj = ResourceManager.GetObject("toolbar_chartcenter_technical_indicators", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap toolbar_chartcenter_volume {
			get {
				object obj = ResourceManager.GetObject("toolbar_chartcenter_volume", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap toolbar_chartcenter_white_space_left {
			get {
				object obj = ResourceManager.GetObject("toolbar_chartcenter_white_space_left", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap toolbar_chartcenter_white_space_right {
			get {
				object obj = ResourceManager.GetObject("toolbar_chartcenter_white_space_right", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap toolbar_chartcenter_zoom_box {
			get {
				object obj = ResourceManager.GetObject("toolbar_chartcenter_zoom_box", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap toolbar_chartcenter_zoom_in {
			get {
				object obj = ResourceManager.GetObject("toolbar_chartcenter_zoom_in", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap toolbar_chartcenter_zoom_out {
			get {
				object obj = ResourceManager.GetObject("toolbar_chartcenter_zoom_out", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap toolbar_chartcenter_zoom_reset {
			get {
				object obj = ResourceManager.GetObject("toolbar_chartcenter_zoom_reset", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap toolbar_lock_deselected {
			get {
				// The lock deselected and selected images come from separate keys. Callers
				// switching between the two states need both resources present, or one state will
				// show no image.
				object obj = ResourceManager.GetObject("toolbar_lock_deselected", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap toolbar_lock_selected {
			get {
				object obj = ResourceManager.GetObject("toolbar_lock_selected", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap toolbar_price_line {
			get {
				object obj = ResourceManager.GetObject("toolbar_price_line", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap tools {
			get {
				// A plain key such as "tools" shares the key space with every other entry in this
				// resource set, so each key must be unique across the whole file.
				object obj = ResourceManager.GetObject("tools", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap tools_alerts {
			get {
				object obj = ResourceManager.GetObject("tools_alerts", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap tools_chart {
			get {
				object obj = ResourceManager.GetObject("tools_chart", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap tools_filter {
			get {
				object obj = ResourceManager.GetObject("tools_filter", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap tools_highlight {
			get {
				object obj = ResourceManager.GetObject("tools_highlight", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap tools_large_trades {
			get {
				object obj = ResourceManager.GetObject("tools_large_trades", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap tools_market_alarms {
			get {
				object obj = ResourceManager.GetObject("tools_market_alarms", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap tools_market_movers {
			get {
				object obj = ResourceManager.GetObject("tools_market_movers", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap tools_market_trades {
			get {
				object obj = ResourceManager.GetObject("tools_market_trades", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap tools_news {
			get {
				object obj = ResourceManager.GetObject("tools_news", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap tools_special_column {
			get {
				object obj = ResourceManager.GetObject("tools_special_column", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap trade_station {
			get {
				object obj = ResourceManager.GetObject("trade_station", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
		/// </summary>
		internal static System.Drawing.Icon trades {
			get {
				// This lookup casts to Icon, not Bitmap. The stored resource must be an Icon, or
				// the cast fails when the property is read.
				object obj = ResourceManager.GetObject("trades", resourceCulture);
				return ((System.Drawing.Icon)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap trades_add_summary {
			get {
				object obj = ResourceManager.GetObject("trades_add_summary", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
		/// </summary>
		internal static System.Drawing.Icon trades_summary {
			get {
				// Same rule as trades: trades_summary must be stored as an Icon. Changing it to an
				// image resource requires changing the return type and cast together.
				object obj = ResourceManager.GetObject("trades_summary", resourceCulture);
				return ((System.Drawing.Icon)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap trading_account_balance {
			get {
				object obj = ResourceManager.GetObject("trading_account_balance", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap trading_arabic {
			get {
				// The culture passed in decides which satellite copy is used. A culture-specific
				// build of this resource is preferred over the neutral one when it exists.
				object obj = ResourceManager.GetObject("trading_arabic", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap trading_chart_properties {
			get {
				object obj = ResourceManager.GetObject("trading_chart_properties", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap transaction_buy {
			get {
				object obj = ResourceManager.GetObject("transaction_buy", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap transaction_sell {
			get {
				object obj = ResourceManager.GetObject("transaction_sell", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap trend_alert_achieved {
			get {
				object obj = ResourceManager.GetObject("trend_alert_achieved", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap trend_alert_with_smart_order {
			get {
				object obj = ResourceManager.GetObject("trend_alert_with_smart_order", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap trend_alert_with_smart_order_large {
			get {
				object obj = ResourceManager.GetObject("trend_alert_with_smart_order_large", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap twitter {
			get {
				// Each getter calls GetObject on every read and does not cache the result here.
				// Callers that read a property repeatedly perform the lookup each time.
				object obj = ResourceManager.GetObject("twitter", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap unchecked_box {
			get {
				object obj = ResourceManager.GetObject("unchecked_box", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap unequal {
			get {
				object obj = ResourceManager.GetObject("unequal", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap unequal_hover {
			get {
				// The hover variant has its own key. A control that swaps between unequal and
				// unequal_hover expects both keys to exist.
				object obj = ResourceManager.GetObject("unequal_hover", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap unfollowed_idea {
			get {
				object obj = ResourceManager.GetObject("unfollowed_idea", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap unfollowed_idea_hover {
			get {
				object obj = ResourceManager.GetObject("unfollowed_idea_hover", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap unsupported_company {
			get {
				object obj = ResourceManager.GetObject("unsupported_company", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap unsupported_company_hover {
			get {
				object obj = ResourceManager.GetObject("unsupported_company_hover", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap up {
			get {
				object obj = ResourceManager.GetObject("up", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap up_highlighted {
			get {
				object obj = ResourceManager.GetObject("up_highlighted", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap upload_btn {
			get {
				object obj = ResourceManager.GetObject("upload_btn", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap upload_filter_icon {
			get {
				object obj = ResourceManager.GetObject("upload_filter_icon", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap upvote_hover {
			get {
				object obj = ResourceManager.GetObject("upvote_hover", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap upvote_idle {
			get {
				object obj = ResourceManager.GetObject("upvote_idle", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap vertical_extension {
			get {
				object obj = ResourceManager.GetObject("vertical_extension", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap video {
			get {
				object obj = ResourceManager.GetObject("video", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap video_library_upload_now {
			get {
				object obj = ResourceManager.GetObject("video_library_upload_now", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap view {
			get {
				object obj = ResourceManager.GetObject("view", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap view_hover {
			get {
				object obj = ResourceManager.GetObject("view_hover", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap views {
			get {
				object obj = ResourceManager.GetObject("views", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap vpfr {
			get {
				// The key is used exactly as written. Its meaning is not stated in this code, so
				// keep the resource name and this string identical.
				object obj = ResourceManager.GetObject("vpfr", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap vpis {
			get {
				object obj = ResourceManager.GetObject("vpis", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap vpvr {
			get {
				object obj = ResourceManager.GetObject("vpvr", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap watchlist {
			get {
				object obj = ResourceManager.GetObject("watchlist", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap watchlist_add {
			get {
				object obj = ResourceManager.GetObject("watchlist_add", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap watchlist_add_highlighted {
			get {
				object obj = ResourceManager.GetObject("watchlist_add_highlighted", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap watchlist_close {
			get {
				object obj = ResourceManager.GetObject("watchlist_close", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap watchlist_close_highlighted {
			get {
				object obj = ResourceManager.GetObject("watchlist_close_highlighted", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap watchlist_left {
			get {
				object obj = ResourceManager.GetObject("watchlist_left", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap watchlist_right {
			get {
				object obj = ResourceManager.GetObject("watchlist_right", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap watchlist_tick {
			get {
				object obj = ResourceManager.GetObject("watchlist_tick", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap watchlist_tickbox {
			get {
				object obj = ResourceManager.GetObject("watchlist_tickbox", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap watchlist_tickbox_highlighted {
			get {
				object obj = ResourceManager.GetObject("watchlist_tickbox_highlighted", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
		/// </summary>
		internal static System.Drawing.Icon watchlist1 {
			get {
				// The trailing digit is part of the key. This entry is an Icon, unlike the Bitmap
				// entries around it, so its resource must be stored as an Icon.
				object obj = ResourceManager.GetObject("watchlist1", resourceCulture);
				return ((System.Drawing.Icon)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap watermark_icon {
			get {
				object obj = ResourceManager.GetObject("watermark_icon", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap website {
			get {
				object obj = ResourceManager.GetObject("website", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap whatsapp {
			get {
				object obj = ResourceManager.GetObject("whatsapp", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap window_dimmed {
			get {
				object obj = ResourceManager.GetObject("window_dimmed", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap window_highlighted {
			get {
				object obj = ResourceManager.GetObject("window_highlighted", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap workspace_save {
			get {
				object obj = ResourceManager.GetObject("workspace_save", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap wrong_icon {
			get {
				object obj = ResourceManager.GetObject("wrong_icon", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap xabcd_detector {
			get {
				object obj = ResourceManager.GetObject("xabcd_detector", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap xFiveSpeedValue {
			get {
				// The speed image keys differ only in their middle word. A mistyped key gives
				// null, not an error, so check the string against the resource name when editing.
				object obj = ResourceManager.GetObject("xFiveSpeedValue", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap xHalfSpeedValue {
			get {
				object obj = ResourceManager.GetObject("xHalfSpeedValue", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap xOneSpeedValue {
			get {
				object obj = ResourceManager.GetObject("xOneSpeedValue", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap xTenSpeedValue {
			get {
				object obj = ResourceManager.GetObject("xTenSpeedValue", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap xThreeSpeedValue {
			get {
				object obj = ResourceManager.GetObject("xThreeSpeedValue", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap xTwoSpeedValue {
			get {
				object obj = ResourceManager.GetObject("xTwoSpeedValue", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap yearly_session_breaks {
			get {
				object obj = ResourceManager.GetObject("yearly_session_breaks", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap youtube {
			get {
				object obj = ResourceManager.GetObject("youtube", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap seldabex_about {
			get {
				object obj = ResourceManager.GetObject("seldabex_about", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap seldabex_login {
			get {
				object obj = ResourceManager.GetObject("seldabex_login", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap seldabex_long_logo {
			get {
				object obj = ResourceManager.GetObject("seldabex_long_logo", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap seldabex_splash {
			get {
				// As with every getter in this class, a missing resource yields null. Any caller
				// that draws the result directly will fail at the point of use rather than here.
				object obj = ResourceManager.GetObject("seldabex_splash", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
	}
}
