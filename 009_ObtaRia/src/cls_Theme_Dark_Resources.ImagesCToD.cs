namespace ObtaRia {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class cls_Theme_Dark_Resources {
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_toolbar_triple_elliot_technicaldrawings {
            // Each read of this property runs a fresh lookup against resourceCulture, and the
            // property caches nothing. Callers that read it repeatedly repeat the lookup each
            // time.
            get {
                // The stored key "chart-toolbar-triple-elliot_technicaldrawings" mixes hyphens
                // with one underscore. The property name uses underscores throughout because a C#
                // identifier cannot contain a hyphen. If the stored entry is renamed, this string
                // must change letter for letter, whatever the property is called.
                object obj = ResourceManager.GetObject("chart-toolbar-triple-elliot_technicaldrawings", resourceCulture);
                // The cast lets a null lookup result through, so a missing entry reaches the
                // caller as null rather than as an exception. An entry stored as something other
                // than a Bitmap makes the cast throw InvalidCastException. Every Bitmap getter in
                // this class follows this rule.
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_undo {
            get {
                // The key "chart_undo" uses an underscore, unlike the hyphenated
                // "chart-toolbar-..." key above.
                object obj = ResourceManager.GetObject("chart_undo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chartcenter_drawing_properties_add {
            get {
                object obj = ResourceManager.GetObject("chartcenter_drawing_properties_add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chartcenter_drawing_properties_circle {
            get {
                object obj = ResourceManager.GetObject("chartcenter_drawing_properties_circle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chartcenter_drawing_properties_close {
            get {
                object obj = ResourceManager.GetObject("chartcenter_drawing_properties_close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chartcenter_drawing_properties_delete {
            get {
                object obj = ResourceManager.GetObject("chartcenter_drawing_properties_delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chartcenter_drawing_properties_opacity_bar {
            get {
                // The opacity bar is stored under its own key within the
                // "chartcenter_drawing_properties_" group.
                object obj = ResourceManager.GetObject("chartcenter_drawing_properties_opacity_bar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chartcenter_drawing_restore_default {
            get {
                // This key and "chartcenter_restore_drawing_default" are looked up independently.
                // A caller of one never receives the other's image.
                object obj = ResourceManager.GetObject("chartcenter_drawing_restore_default", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chartcenter_drawing_toolbar_bucket {
            get {
                // The drawing toolbar keys share the prefix "chartcenter_drawing_toolbar_". The
                // bucket, duplicate, pen and settings images are each separate entries.
                object obj = ResourceManager.GetObject("chartcenter_drawing_toolbar_bucket", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chartcenter_drawing_toolbar_duplicate {
            get {
                object obj = ResourceManager.GetObject("chartcenter_drawing_toolbar_duplicate", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chartcenter_drawing_toolbar_pen {
            get {
                object obj = ResourceManager.GetObject("chartcenter_drawing_toolbar_pen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chartcenter_drawing_toolbar_settings {
            get {
                object obj = ResourceManager.GetObject("chartcenter_drawing_toolbar_settings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chartcenter_restore_drawing_default {
            get {
                // "chartcenter_restore_drawing_default" holds the same words in a different order
                // from "chartcenter_drawing_restore_default". These are two separate entries, and
                // replacing the image for one leaves the other unchanged.
                object obj = ResourceManager.GetObject("chartcenter_restore_drawing_default", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap checkbox_tick {
            get {
                // The stored key "checkbox-tick" has a hyphen that the property name checkbox_tick
                // cannot carry. Searching the resource store for the property name will not find
                // this entry.
                object obj = ResourceManager.GetObject("checkbox-tick", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap checked_box {
            get {
                // The key "checked-box" is hyphenated. It is a distinct entry from
                // "checkbox-tick", and neither getter falls back to the other.
                object obj = ResourceManager.GetObject("checked-box", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap circle_1 {
            get {
                // The numbered circle keys "circle_1" to "circle_4" are four independent entries.
                // No getter computes a key from a number, so adding "circle_5" needs its own
                // property.
                object obj = ResourceManager.GetObject("circle_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap circle_2 {
            get {
                object obj = ResourceManager.GetObject("circle_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap circle_3 {
            get {
                object obj = ResourceManager.GetObject("circle_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap circle_4 {
            get {
                object obj = ResourceManager.GetObject("circle_4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap close {
            get {
                // Plain "close" is one of several separate close images here. Nothing in this
                // class makes it a fallback for the others.
                object obj = ResourceManager.GetObject("close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap close_24 {
            get {
                // The key "close-24" keeps its hyphen. It is a separate entry from "close",
                // "close-icon", "dimmed_close" and "nordevio_close", so each must be kept in the
                // store on its own.
                object obj = ResourceManager.GetObject("close-24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap close_icon {
            get {
                // The key "close-icon" is hyphenated, while "correct_icon" and
                // "nordevio_warning_icon" use underscores. Icon keys cannot be built by appending
                // one fixed suffix.
                object obj = ResourceManager.GetObject("close-icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap cloud_download {
            get {
                object obj = ResourceManager.GetObject("cloud_download", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap cloud_large {
            get {
                // The cloud keys with "_large" and "_small" name separate images. "cloud_download"
                // and "cloud_upload" have no size suffix.
                object obj = ResourceManager.GetObject("cloud_large", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap cloud_open_large {
            get {
                object obj = ResourceManager.GetObject("cloud_open_large", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap cloud_save_large {
            get {
                object obj = ResourceManager.GetObject("cloud_save_large", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap cloud_small {
            get {
                object obj = ResourceManager.GetObject("cloud_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap cloud_update_large {
            get {
                object obj = ResourceManager.GetObject("cloud_update_large", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap cloud_upload {
            get {
                object obj = ResourceManager.GetObject("cloud_upload", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap color_bars_blue {
            get {
                // The colour-bar keys share the prefix "color_bars_" followed by a colour word.
                // Each colour is its own property and entry.
                object obj = ResourceManager.GetObject("color_bars_blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap color_bars_brown {
            get {
                object obj = ResourceManager.GetObject("color_bars_brown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap color_bars_green {
            get {
                object obj = ResourceManager.GetObject("color_bars_green", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap color_bars_none {
            get {
                // "color_bars_none" is a stored image like the other colour entries, not an absent
                // value. It can still be null if the entry is missing from the store.
                object obj = ResourceManager.GetObject("color_bars_none", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap color_bars_orange {
            get {
                object obj = ResourceManager.GetObject("color_bars_orange", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap color_bars_red {
            get {
                object obj = ResourceManager.GetObject("color_bars_red", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap color_bars_yellow {
            get {
                object obj = ResourceManager.GetObject("color_bars_yellow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap column_adjust {
            get {
                // The key "column-adjust" is hyphenated, while the neighbouring "columns_..." keys
                // use underscores. The name must be copied exactly as stored.
                object obj = ResourceManager.GetObject("column-adjust", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap columns_marketwatch_menu_column_color {
            get {
                // The marketwatch column-menu keys all share the long prefix
                // "columns_marketwatch_menu_column_". Only the final word differs between entries.
                object obj = ResourceManager.GetObject("columns_marketwatch_menu_column_color", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap columns_marketwatch_menu_column_columns_update {
            get {
                object obj = ResourceManager.GetObject("columns_marketwatch_menu_column_columns_update", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap columns_marketwatch_menu_column_pin {
            get {
                object obj = ResourceManager.GetObject("columns_marketwatch_menu_column_pin", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap columns_marketwatch_menu_column_special_column {
            get {
                // The stored key ends in "special_column" after the shared menu prefix, so
                // "column" appears twice in the name.
                object obj = ResourceManager.GetObject("columns_marketwatch_menu_column_special_column", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap columns_summary {
            get {
                object obj = ResourceManager.GetObject("columns_summary", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap comments {
            get {
                object obj = ResourceManager.GetObject("comments", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap comments_hover {
            get {
                // "comments_hover" is the hover partner of "comments". Both must exist for a hover
                // swap to show an image rather than null.
                object obj = ResourceManager.GetObject("comments_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap community_cm_author {
            get {
                // The community keys use the infix "cm" ("community_cm_..."), while the menu and
                // toolbar icons do not. Copy each key as stored.
                object obj = ResourceManager.GetObject("community_cm_author", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap community_cm_company {
            get {
                object obj = ResourceManager.GetObject("community_cm_company", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap community_cm_idea {
            get {
                object obj = ResourceManager.GetObject("community_cm_idea", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap community_menu_icon {
            get {
                object obj = ResourceManager.GetObject("community_menu_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap community_toolbar_icon {
            get {
                // "community_toolbar_icon" and "community_menu_icon" are separate entries, even if
                // they show the same picture.
                object obj = ResourceManager.GetObject("community_toolbar_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap comparison_indicators {
            get {
                object obj = ResourceManager.GetObject("comparison_indicators", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap conditional_formatting {
            get {
                object obj = ResourceManager.GetObject("conditional_formatting", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap conditional_formatting_small {
            get {
                // The "_small" variant is a separate stored image. It is not produced by resizing
                // "conditional_formatting".
                object obj = ResourceManager.GetObject("conditional_formatting_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap connect {
            get {
                // Plain "connect" is a separate entry from "connection_connect" and
                // "nordevio_connect".
                object obj = ResourceManager.GetObject("connect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap connection {
            get {
                object obj = ResourceManager.GetObject("connection", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap connection_connect {
            get {
                // "connection" and "connection_connect" are distinct keys. "connection_highlight"
                // is a third entry, not a drawn effect.
                object obj = ResourceManager.GetObject("connection_connect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap connection_disconnect {
            get {
                // "connection_disconnect" is a separate entry from the plain "disconnect" key.
                object obj = ResourceManager.GetObject("connection_disconnect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap connection_highlight {
            get {
                object obj = ResourceManager.GetObject("connection_highlight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap correct_icon {
            get {
                object obj = ResourceManager.GetObject("correct_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap cross_line {
            get {
                // The key "cross_line" uses an underscore. Most hyphenated keys in this class are
                // listed above.
                object obj = ResourceManager.GetObject("cross_line", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap cursor {
            get {
                object obj = ResourceManager.GetObject("cursor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap custom_indicators {
            get {
                object obj = ResourceManager.GetObject("custom_indicators", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap date_hovered {
            get {
                object obj = ResourceManager.GetObject("date_hovered", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap date_not_selected {
            get {
                // The date images come in three states (hovered, not_selected, selected). Each
                // state is its own entry.
                object obj = ResourceManager.GetObject("date_not_selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap date_selected {
            get {
                object obj = ResourceManager.GetObject("date_selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap default_image {
            get {
                // "default_image" is fetched like any other key. Nothing in this class substitutes
                // it when another lookup comes back null.
                object obj = ResourceManager.GetObject("default_image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap delayed_annotation {
            get {
                // "delayed_annotation" is fetched like the other Bitmap keys and follows the same
                // null and cast rules.
                object obj = ResourceManager.GetObject("delayed_annotation", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap nordevio {
            get {
                // The "nordevio" keys form their own group with the prefix "nordevio" and an
                // underscore. This plain key carries no suffix.
                object obj = ResourceManager.GetObject("nordevio", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap nordevio_calendar {
            get {
                object obj = ResourceManager.GetObject("nordevio_calendar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap nordevio_close {
            get {
                object obj = ResourceManager.GetObject("nordevio_close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap nordevio_connect {
            get {
                // "nordevio_connect" and "nordevio_disconnect" are separate from "connect",
                // "disconnect" and "connection_connect". Each connection image is fetched by its
                // own key.
                object obj = ResourceManager.GetObject("nordevio_connect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap nordevio_disconnect {
            get {
                object obj = ResourceManager.GetObject("nordevio_disconnect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap nordevio_main_icon {
            get {
                object obj = ResourceManager.GetObject("nordevio_main_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap nordevio_main_icon_selected {
            get {
                // The selected variant appends "_selected" to "nordevio_main_icon". Both entries
                // must exist for a selection swap.
                object obj = ResourceManager.GetObject("nordevio_main_icon_selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap nordevio_order_details {
            get {
                object obj = ResourceManager.GetObject("nordevio_order_details", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap nordevio_orders_big {
            get {
                // The orders and portfolio images each come in "_big" and "_small" sizes under
                // separate keys. Nothing here scales one into the other.
                object obj = ResourceManager.GetObject("nordevio_orders_big", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap nordevio_orders_small {
            get {
                object obj = ResourceManager.GetObject("nordevio_orders_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap nordevio_portfolio_big {
            get {
                object obj = ResourceManager.GetObject("nordevio_portfolio_big", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap nordevio_portfolio_small {
            get {
                object obj = ResourceManager.GetObject("nordevio_portfolio_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap nordevio_revert {
            get {
                object obj = ResourceManager.GetObject("nordevio_revert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap nordevio_trade {
            get {
                object obj = ResourceManager.GetObject("nordevio_trade", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap nordevio_trade_buy {
            get {
                // "nordevio_trade", "nordevio_trade_buy" and "nordevio_trade_sell" are three
                // separate entries. The buy and sell images are not derived from the plain trade
                // image.
                object obj = ResourceManager.GetObject("nordevio_trade_buy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap nordevio_trade_sell {
            get {
                object obj = ResourceManager.GetObject("nordevio_trade_sell", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap nordevio_warning_icon {
            get {
                object obj = ResourceManager.GetObject("nordevio_warning_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static System.Drawing.Icon detailed_quote {
            // This is the only property here typed as System.Drawing.Icon. Code that passes it
            // where a Bitmap is expected needs a conversion, unlike the neighbouring getters.
            get {
                // The key has no chart-related suffix, unlike detailed_quote_hide_chart and
                // detailed_quote_view_all. Those are separate entries holding Bitmaps, not
                // variants of this Icon.
                object obj = ResourceManager.GetObject("detailed_quote", resourceCulture);
                // The entry stored under "detailed_quote" must be an Icon. If it is replaced with
                // a bitmap, this cast throws InvalidCastException. A missing entry still comes
                // back as null.
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap detailed_quote_hide_chart {
            get {
                object obj = ResourceManager.GetObject("detailed_quote_hide_chart", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap detailed_quote_view_all {
            get {
                object obj = ResourceManager.GetObject("detailed_quote_view_all", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap dimmed_close {
            get {
                // Plain "dimmed_close" is a different entry from "dimmed_tab_close" and
                // "dimmed_close_floatWindow". Swapping one does not affect the others.
                object obj = ResourceManager.GetObject("dimmed_close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap dimmed_close_floatWindow {
            get {
                // The floating-window variant uses the suffix "_floatWindow" here. The tab and
                // window variants further down use "_floatingWindow". Each key must be written as
                // stored rather than formed from a shared suffix.
                object obj = ResourceManager.GetObject("dimmed_close_floatWindow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap dimmed_collapse {
            get {
                object obj = ResourceManager.GetObject("dimmed_collapse", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap dimmed_collapse_floatWindow {
            get {
                object obj = ResourceManager.GetObject("dimmed_collapse_floatWindow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap dimmed_expand {
            get {
                object obj = ResourceManager.GetObject("dimmed_expand", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap dimmed_expand_floatWindow {
            get {
                object obj = ResourceManager.GetObject("dimmed_expand_floatWindow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap dimmed_maximize {
            get {
                object obj = ResourceManager.GetObject("dimmed_maximize", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap dimmed_maximize_floatWindow {
            get {
                object obj = ResourceManager.GetObject("dimmed_maximize_floatWindow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap dimmed_menu {
            get {
                object obj = ResourceManager.GetObject("dimmed_menu", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap dimmed_menu_floatWindow {
            get {
                object obj = ResourceManager.GetObject("dimmed_menu_floatWindow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap dimmed_minimize {
            get {
                object obj = ResourceManager.GetObject("dimmed_minimize", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap dimmed_minimize_floatWindow {
            get {
                object obj = ResourceManager.GetObject("dimmed_minimize_floatWindow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap dimmed_pin {
            get {
                // "dimmed_pin" and "dimmed_unpin" have no floating-window variants among these
                // keys.
                object obj = ResourceManager.GetObject("dimmed_pin", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap dimmed_tab_close {
            get {
                // The tab buttons have their own keys, "dimmed_tab_..." The tab set has close,
                // floatingWindow, maximize and minimize, but no collapse, expand, menu or pin
                // entries.
                object obj = ResourceManager.GetObject("dimmed_tab_close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap dimmed_tab_floatingWindow {
            get {
                // The suffix here is "_floatingWindow", not the "_floatWindow" used by the close,
                // collapse, expand, maximize, menu and minimize keys.
                object obj = ResourceManager.GetObject("dimmed_tab_floatingWindow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap dimmed_tab_maximize {
            get {
                object obj = ResourceManager.GetObject("dimmed_tab_maximize", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap dimmed_tab_minimize {
            get {
                object obj = ResourceManager.GetObject("dimmed_tab_minimize", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap dimmed_unpin {
            get {
                object obj = ResourceManager.GetObject("dimmed_unpin", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap dimmed_window {
            get {
                object obj = ResourceManager.GetObject("dimmed_window", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap dimmed_window_floatingWindow {
            get {
                // "dimmed_window_floatingWindow" uses the longer suffix, like
                // "dimmed_tab_floatingWindow". Its docked partner is "dimmed_window".
                object obj = ResourceManager.GetObject("dimmed_window_floatingWindow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Disabled_downward_arrow {
            get {
                // The key starts with a capital "D" and uses hyphens ("Disabled-downward-arrow"),
                // while the property uses underscores. Copy the key exactly as stored rather than
                // deriving it from the property name.
                object obj = ResourceManager.GetObject("Disabled-downward-arrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Disabled_left_arrow {
            get {
                // The disabled arrow keys share the prefix "Disabled-" with a capital letter. The
                // enabled counterpart, where one exists, is a separate lowercase key such as
                // "downward-arrow".
                object obj = ResourceManager.GetObject("Disabled-left-arrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Disabled_minus {
            get {
                // "Disabled-minus" and "Disabled-plus" have no enabled partner among these
                // properties. Their keys follow the same capitalised, hyphenated pattern.
                object obj = ResourceManager.GetObject("Disabled-minus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Disabled_plus {
            get {
                object obj = ResourceManager.GetObject("Disabled-plus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Disabled_right_arrow {
            get {
                // "Disabled-right-arrow" keeps its hyphens in the key. Only the property name
                // turns them into underscores.
                object obj = ResourceManager.GetObject("Disabled-right-arrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap disconnect {
            get {
                // Plain "disconnect" is a separate entry from "connection_disconnect" and
                // "nordevio_disconnect".
                object obj = ResourceManager.GetObject("disconnect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap disjoined_angle {
            get {
                object obj = ResourceManager.GetObject("disjoined-angle", resourceCulture);
                // The key "disjoined-angle" keeps its hyphen. The property name alone does not
                // reveal that.
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap divide {
            get {
                object obj = ResourceManager.GetObject("divide", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap divide_hover {
            get {
                // The hover key is "divide-hover" with a hyphen, while "comments_hover" uses an
                // underscore. A hover variant therefore cannot be found by appending one suffix to
                // the base key.
                object obj = ResourceManager.GetObject("divide-hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DockIndicator_PaneDiamond {
            get {
                // The DockIndicator keys are mixed-case, unlike most keys here. They must be
                // matched with that capitalisation.
                object obj = ResourceManager.GetObject("DockIndicator_PaneDiamond", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DockIndicator_PaneDiamond_Hotspot {
            get {
                // This key extends "DockIndicator_PaneDiamond" with "_Hotspot" and keeps the same
                // capitalisation. It is a separate entry, not a region of the diamond image.
                object obj = ResourceManager.GetObject("DockIndicator_PaneDiamond_Hotspot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DockIndicator_PanelBottom {
            get {
                // The five panel indicators (Bottom, Fill, Left, Right, Top) are separate keys. No
                // lookup here selects among them by a side value.
                object obj = ResourceManager.GetObject("DockIndicator_PanelBottom", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DockIndicator_PanelFill {
            get {
                object obj = ResourceManager.GetObject("DockIndicator_PanelFill", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DockIndicator_PanelLeft {
            get {
                object obj = ResourceManager.GetObject("DockIndicator_PanelLeft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DockIndicator_PanelRight {
            get {
                object obj = ResourceManager.GetObject("DockIndicator_PanelRight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DockIndicator_PanelTop {
            get {
                object obj = ResourceManager.GetObject("DockIndicator_PanelTop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap down {
            get {
                // Plain "down" and "downward-arrow" are different keys and are not
                // interchangeable.
                object obj = ResourceManager.GetObject("down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap down_highlighted {
            get {
                // The highlighted variant of "down" is "down-highlighted", with a hyphen. Like the
                // hover keys, it must be named explicitly.
                object obj = ResourceManager.GetObject("down-highlighted", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap download_flat_files {
            get {
                // The key "download-flat-files" is hyphenated throughout. The property uses
                // underscores in the same places.
                object obj = ResourceManager.GetObject("download-flat-files", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap downward_arrow {
            get {
                // The enabled arrow key is lowercase and hyphenated. The disabled version is the
                // separate key "Disabled-downward-arrow", so changing one image leaves the other
                // untouched.
                object obj = ResourceManager.GetObject("downward-arrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap drawings {
            get {
                // The short key "drawings" is separate from the longer
                // "drawings_properties_toolbar_..." keys.
                object obj = ResourceManager.GetObject("drawings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap drawings_properties_toolbar_eye_deselected {
            get {
                // The eye toggle is stored as two keys, "_deselected" and "_selected". Showing a
                // state means choosing between the two properties.
                object obj = ResourceManager.GetObject("drawings_properties_toolbar_eye_deselected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap drawings_properties_toolbar_eye_selected {
            get {
                object obj = ResourceManager.GetObject("drawings_properties_toolbar_eye_selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap drawings_properties_toolbar_lock_deselected {
            get {
                // The lock toggle follows the same "_deselected"/"_selected" pairing as the eye
                // toggle. Each state image is a separate entry.
                object obj = ResourceManager.GetObject("drawings_properties_toolbar_lock_deselected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap drawings_properties_toolbar_lock_selected {
            get {
                object obj = ResourceManager.GetObject("drawings_properties_toolbar_lock_selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
