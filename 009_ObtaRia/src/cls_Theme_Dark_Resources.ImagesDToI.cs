namespace ObtaRia
{
    internal partial class cls_Theme_Dark_Resources
    {
        internal static System.Drawing.Bitmap drawings_toolbar_eraser_hover
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("drawings_toolbar_eraser_hover", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap drawings_toolbar_eraser_idle
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("drawings_toolbar_eraser_idle", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap edit_note
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("edit_note", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap email
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("email", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap email_technical_support
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("email_technical_support", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap empty_image
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("empty_image", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap enter_activation_code
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("enter_activation_code", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap equal
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("equal", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap equal_hover
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("equal_hover", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap export
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("export", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap extended_session
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("extended_session", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap facebook
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("facebook", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap fail_image
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("fail_image", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap favorite_selected
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("favorite_selected", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap favorite_unselected
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("favorite_unselected", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap favourite_indicators
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("favourite_indicators", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap filter_delete
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("filter_delete", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap filter_eye
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("filter_eye", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap filter_eye_blue
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("filter_eye_blue", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap filter_selected
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("filter_selected", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap filter_unselected
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("filter_unselected", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap financial_column
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("financial_column", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap financial_column_small
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("financial_column_small", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap financial_report_grid_hover_icon
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("financial_report_grid_hover_icon", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap financial_report_grid_icon
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("financial_report_grid_icon", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap financial_reports
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("financial_reports", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap finish_icon
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("finish_icon", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap fire_hovered
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("fire_hovered", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap fire_not_selected
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("fire_not_selected", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap fire_selected
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("fire_selected", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap focus_close
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("focus_close", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap focus_close_floatWindow
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("focus_close_floatWindow", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap focus_collapse
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("focus_collapse", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap focus_collapse_floatWindow
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("focus_collapse_floatWindow", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap focus_expand
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("focus_expand", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap focus_expand_floatWindow
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("focus_expand_floatWindow", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap focus_maximize
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("focus_maximize", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap focus_maximize_floatWindow
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("focus_maximize_floatWindow", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap focus_menu
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("focus_menu", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap focus_menu_floatWindow
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("focus_menu_floatWindow", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap focus_minimize
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("focus_minimize", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap focus_minimize_floatWindow
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("focus_minimize_floatWindow", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap focus_pin
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("focus_pin", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap focus_unpin
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("focus_unpin", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap focus_window
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("focus_window", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap focus_window_floatingWindow
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("focus_window_floatingWindow", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap focused_tab_close
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("focused_tab_close", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap focused_tab_floatingWindow
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("focused_tab_floatingWindow", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap focused_tab_maximize
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("focused_tab_maximize", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap focused_tab_minimize
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("focused_tab_minimize", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap follow_community_menu_icon
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("follow_community_menu_icon", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap follow_community_toolbar_icon
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("follow_community_toolbar_icon", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap followed_author_hover
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("followed_author_hover", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap followed_author_idle
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("followed_author_idle", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap followed_idea
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("followed_idea", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap followers
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("followers", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap footer_connected
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("footer_connected", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap footer_disconnected
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("footer_disconnected", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap footer_downloader
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("footer_downloader", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap footer_led_green
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("footer_led_green", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap footer_led_green_dimmed
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("footer_led_green_dimmed", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap footer_red
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("footer_red", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap footer_subscription_duration
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("footer_subscription_duration", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap footer_user
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("footer_user", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap fullbar_bar
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("fullbar_bar", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap gann_box
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("gann_box", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ghost_feed
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ghost_feed", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap greater_than
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("greater_than", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap greater_than_hover
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("greater_than_hover", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap greater_than_or_equal
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("greater_than_or_equal", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap greater_than_or_equal_hover
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("greater_than_or_equal_hover", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap green_circle
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("green_circle", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap grid_icons
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("grid_icons", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap grid_small_arrow_down
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("grid_small_arrow_down", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap grid_small_arrow_left
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("grid_small_arrow_left", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap grid_small_arrow_right
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("grid_small_arrow_right", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap help
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("help", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap help_highlight
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("help_highlight", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap help_media
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("help_media", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap help_media_highlighted
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("help_media_highlighted", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap highlighted_close
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("highlighted_close", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap highlighted_close_floatWindow
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("highlighted_close_floatWindow", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap highlighted_collapse
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("highlighted_collapse", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap highlighted_collapse_floatWindow
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("highlighted_collapse_floatWindow", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap highlighted_expand
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("highlighted_expand", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap highlighted_expand_floatWindow
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("highlighted_expand_floatWindow", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap highlighted_maximize
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("highlighted_maximize", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap highlighted_maximize_floatWindow
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("highlighted_maximize_floatWindow", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap highlighted_menu
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("highlighted_menu", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap highlighted_menu_floatWindow
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("highlighted_menu_floatWindow", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap highlighted_minimize
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("highlighted_minimize", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap highlighted_minimize_floatWindow
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("highlighted_minimize_floatWindow", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap highlighted_pin
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("highlighted_pin", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap highlighted_tab_close
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("highlighted_tab_close", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap highlighted_tab_floatingWindow
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("highlighted_tab_floatingWindow", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap highlighted_tab_maximize
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("highlighted_tab_maximize", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap highlighted_tab_minimize
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("highlighted_tab_minimize", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap highlighted_unpin
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("highlighted_unpin", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap highlighted_window
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("highlighted_window", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap highlighted_window_floatWindow
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("highlighted_window_floatWindow", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap historical_company_news
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("historical_company_news", resourceCulture)));
            }
        }

        internal static System.Drawing.Icon historical_liquidity
        {
            get
            {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("historical_liquidity", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap historical_liquidity_series
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("historical_liquidity_series", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap horizontal_segment
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("horizontal_segment", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap hover_arrow_right
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("hover_arrow_right", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap hover_close
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("hover_close", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap hover_internet_settings
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("hover_internet_settings", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap hover_left_arrow
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("hover_left_arrow", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap idea
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("idea", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap idle_arrow_right
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("idle_arrow_right", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap idle_close
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("idle_close", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap idle_internet_settings
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("idle_internet_settings", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap idle_left_arrow
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("idle_left_arrow", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap inchart_toolbar_bucket
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("inchart_toolbar_bucket", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap inchart_toolbar_duplicate
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("inchart_toolbar_duplicate", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap inchart_toolbar_eraser
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("inchart_toolbar_eraser", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap inchart_toolbar_handler
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("inchart_toolbar_handler", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap inchart_toolbar_line_dash
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("inchart_toolbar_line_dash", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap inchart_toolbar_line_dash_dot
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("inchart_toolbar_line_dash_dot", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap inchart_toolbar_line_dash_dot_dot
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("inchart_toolbar_line_dash_dot_dot", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap inchart_toolbar_line_dot
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("inchart_toolbar_line_dot", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap inchart_toolbar_line_solid
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("inchart_toolbar_line_solid", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap inchart_toolbar_pen
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("inchart_toolbar_pen", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap inchart_toolbar_settings
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("inchart_toolbar_settings", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap inchart_toolbar_text
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("inchart_toolbar_text", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap inchart_toolbar_width_1
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("inchart_toolbar_width_1", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap inchart_toolbar_width_11
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("inchart_toolbar_width_11", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap inchart_toolbar_width_2
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("inchart_toolbar_width_2", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap inchart_toolbar_width_21
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("inchart_toolbar_width_21", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap inchart_toolbar_width_3
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("inchart_toolbar_width_3", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap inchart_toolbar_width_31
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("inchart_toolbar_width_31", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap inchart_toolbar_width_4
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("inchart_toolbar_width_4", resourceCulture)));
            }
        }
    }
}
