namespace ObtaRia;

using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using e = App.Resources;
using System.Globalization;
using System.Resources;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
[DebuggerNonUserCode]
internal class cls_Theme_LightBlue_Resources
{
    private static ResourceManager resourceMan;

    private static CultureInfo resourceCulture;

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
        get
        {
            if (resourceMan == null)
            {
                resourceMan = new ResourceManager("ObtaRia.cls_Theme_LightBlue_Resources", typeof(cls_Theme_LightBlue_Resources).Assembly);
            }
            return resourceMan;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
        get
        {
            return resourceCulture;
        }
        set
        {
            resourceCulture = value;
        }
    }

    internal static Bitmap add
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402028106), resourceCulture);
        }
    }

    internal static Bitmap alert_mw_header => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(1190242219 ^ 1190235467), resourceCulture);

    internal static Bitmap cloud_small => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1107738795), resourceCulture);

    internal static Bitmap data_bank => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2082619370), resourceCulture);

    internal static Bitmap nordevio_main_icon => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(1826026672 ^ 1826001916), resourceCulture);

    internal static Bitmap Disabled_downward_arrow => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(-1603629743 >> 3 ^ -200459098), resourceCulture);

    internal static Bitmap down_highlighted => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402014264), resourceCulture);

    internal static Bitmap downward_arrow => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1574820217), resourceCulture);

    internal static Bitmap enter_activation_code => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(-655458288 ^ -655428970), resourceCulture);

    internal static Bitmap filter_selected => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(unchecked(-(-326180897)) ^ 326194225), resourceCulture);

    internal static Bitmap footer_connected => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(unchecked(-(805057894)) ^ -805063826), resourceCulture);

    internal static Bitmap footer_disconnected => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(80464608 ^ 80457976), resourceCulture);

    internal static Bitmap footer_downloader => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1994581853), resourceCulture);

    internal static Bitmap footer_subscription_duration => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1833854131), resourceCulture);

    internal static Bitmap footer_user => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(-92476199 ^ -92497973), resourceCulture);

    internal static Bitmap help => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288125669), resourceCulture);

    internal static Bitmap last_news => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1508537783), resourceCulture);

    internal static Bitmap marketwatch_flag_header => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(301951573 << 5 ^ 1072553430), resourceCulture);

    internal static Bitmap news_mw_header => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(766298353 ^ 766274389), resourceCulture);

    internal static Bitmap note_mw_header => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288168409), resourceCulture);

    internal static Bitmap points_ico => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(107471329 ^ 2002015426 ^ 1899175267), resourceCulture);

    internal static Bitmap settings => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(-370388556 ^ -370352118), resourceCulture);

    internal static Bitmap settings_appliacation => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(1484074736 ^ 1484103458), resourceCulture);

    internal static Bitmap start_record_icon_footer_small => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(1261907622 >> 6 ^ 19663744), resourceCulture);

    internal static Bitmap statusbar_font_size => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(-340941255 ^ -340979509), resourceCulture);

    internal static Bitmap statusbar_workspace => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2082627376), resourceCulture);

    internal static Bitmap subscription => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(unchecked(-(-72006433)) ^ 71959073), resourceCulture);

    internal static Bitmap support => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 913043929), resourceCulture);

    internal static Bitmap theme_preview => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(-542864607 >> 3 ^ -67874768), resourceCulture);

    internal static Bitmap tickerchart_icon_selected => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402054622), resourceCulture);

    internal static Bitmap toolbar_chartcenter_crosshair_selected => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(638094120 << 3 ^ 809803546), resourceCulture);

    internal static Bitmap tools => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(-1460172869 << 3 ^ 1203564798), resourceCulture);

    internal static Bitmap up_highlighted => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24383710), resourceCulture);

    internal static Bitmap view => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(-176059267 << 3 ^ -1408454284), resourceCulture);

    internal static Bitmap watchlist_add_highlighted => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -571049660), resourceCulture);

    internal static Bitmap watchlist_close_highlighted => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764966750), resourceCulture);

    internal static Bitmap watchlist_tickbox_highlighted => (Bitmap)ResourceManager.GetObject(e.ResourceKeyResolver.tE1kD1vbB(-572737316 << 4 ^ -573875840), resourceCulture);

    internal cls_Theme_LightBlue_Resources()
    {
    }
}
