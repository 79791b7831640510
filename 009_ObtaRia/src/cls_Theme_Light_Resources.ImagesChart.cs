using App.Resources;
#pragma warning disable 1591

namespace ObtaRia {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class cls_Theme_Light_Resources {

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_shown_trades {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(-1179424211 + -1439942225) ^ 1675598582), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_3driverspatt_20x20 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(2107136034 ^ 2107138416), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_abcd_20x20 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-(-72006433) ^ 71991949), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_ArrawUp {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(546448557 + -294591704 ^ 251870755), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_ArrowDown {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-572737316 << 4 ^ -573851654), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_ArrowLine {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-176059267 << 3 ^ -1408476822), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_ArrowsLeft {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(1694578987 + 645036538) ^ -1955362321), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_ArrowsRight {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(368756450 >> 3 ^ 46097352), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_balloon {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(267282873 + 157485802 ^ 424759235), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_callout {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-480441820 ^ -480431744), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_ChannelCross {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1367462090 ^ 1367468834), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_ChannelE {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(638094120 << 3 ^ 809788790), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_ChannelE_2 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1138168209 >> 6 ^ 17784890), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_ChannelGrid {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-(525581976) ^ -525566546), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_ChannelM {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(546448557 + -294591704 ^ 251869895), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_Circle {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1978999510 + 1210888160 ^ -768102318), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_CircleA {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(-1179424211 + -1439942225) ^ 1675599430), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_CircleFib {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-673881063 << 4 ^ 2102819918), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_CircleM {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(50855004 ^ 50840186), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_CirlceCustom {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-555537758 - -344161635 ^ -211380625), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_curve {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1639008251 << 6 ^ -1817296904), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_CycleC {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1395676576 >> 1 ^ -697832504), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_CycleE {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1714229692 ^ 1714237062), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_CycleF {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-2113494886 + 1348156814 ^ -765337260), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_CycleSqr {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(138115654 ^ 138102264), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_CycleSym {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(590435108 ^ -334067700 ^ -819487956), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_dislike_icon {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(834744009 ^ 834760323), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_DrawingRemoveClosed {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-2103011673 - -1531974587 ^ -571020550), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_elliott_1 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(638094120 << 3 ^ 809769396), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_elliott_a {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(351238485 ^ 351221865), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_elliott_cA {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(766298353 ^ 766282101), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_elliott_i {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(368756450 >> 3 ^ 46078226), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_elliott_Ic {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(784771252 ^ 784788130), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_Ellipse {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1584190542 + -2041780242 ^ -457572772), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_eraser_active {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(301951573 << 5 ^ 1072498692), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_FanFib {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-655458288 ^ -655441180), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_FibLine {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1603629743 >> 3 ^ -200469860), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_FibLineA {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(138115654 ^ 138099004), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_FibLineProjection {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(2107136034 ^ 2107120610), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_fibochannel {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1334791235 ^ 1334773851), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_FiboTiming {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(102178807 ^ 102194067), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_fibSpeedFan {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-407308164 ^ -407323438), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_flag_icon {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(2001257685 ^ 2001240111), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_GannBox {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(368756450 >> 3 ^ 46079390), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_gannFan {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1460172869 << 3 ^ 1203533918), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_hidedrawings {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-338792315 - 1751041388 ^ -2089816365), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_HLine {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(~-688718323 ^ 688736234), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_HRLine {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-390272926 ^ -390287814), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_ImgFix {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1503303668 ^ 1503318382), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_InsideFork {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-2063618334 ^ -2063603650), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_LetterA {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1321574585 << 4 ^ 329626454), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_LetterB {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(2001257685 ^ 2001241023), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_LetterC {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1384818230 ^ 1384833432), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_LetterD {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(2102383723 ^ 2102367129), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_like_icon {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(791952941 ^ 791967259), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_Line1 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1866453575 ^ 1866439225), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_Line2 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-(805057894) ^ -805076444), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_Line3 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1384818230 ^ 1384836808), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_Line4 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-(473256990) ^ -473242916), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_Line5 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1415024523 ^ 1415038709), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_Line8 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(886195031 ^ 886180585), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_LockDrawIcon {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1216118423 >> 6 ^ 18987012), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_LockIcon {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-2119370360 ^ -2119388220), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_LRAChannel {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1190242219 ^ 1190260025), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_LRChannel {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1253007126 ^ -1252988362), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_LRDown {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(~1263060976 ^ -1263045845), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_LRError {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1624486835 ^ -1624504533), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_LROChannel {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(50855004 ^ 50837494), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_LRSingle {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-370388556 ^ -370402752), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_LRSTD {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(603723631 << 2 ^ -1880092282), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_LRUp {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-(473256990) ^ -473241704), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_LRUpDown {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-92476199 ^ -92495775), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_magnet_disabled {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1214245027 << 2 ^ 562032242), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_magnet_new_1 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1639008251 << 6 ^ -1817293806), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_magnet_new_2 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-407308164 ^ -407325220), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_magnet_new_3 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(138115654 ^ 138098600), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_Number1 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-2103011673 - -1531974587 ^ -571022242), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_Number2 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-685306186 ^ -2068419792 ^ 1402022662), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_Number3 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(761553650 - 2051195075 ^ -1289622293), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_Number4 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(240627106 ^ 240640682), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_Number5 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1321574585 << 4 ^ 329628476), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_Number6 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1826026672 ^ 1826011936), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_ObjectTree {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-542864607 >> 3 ^ -67838288), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_ParralleloGram {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(761553650 - 2051195075 ^ -1289620943), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_PercentLine {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(164329923 ^ 164309427), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_PercentLineA {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1658829411 ^ -1658841823), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_PercentLineProjection {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1714229692 ^ 1714241718), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_Pin {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(2055481476 - 60918629 ^ 1994574965), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_PinAnchored {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(1099869542 + 1906971231) ^ -1288148867), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_pitchfan {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1826026672 ^ 1826006366), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_PitchFORK {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1584190542 + -2041780242 ^ -457576952), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_PriceLine {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(164329923 ^ 164309951), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_QuadrantLines {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-232033548 ^ -56706886 ^ 246782090), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_Rect {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-301293704 + -381425173 ^ -682698121), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_RectBand {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1214245027 << 2 ^ 562033118), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_RectPrice {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(~1263060976 ^ -1263047785), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_RectRound {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1017330724 ^ 1017343940), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_SchiffFork {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(107471329 ^ 2002015426 ^ 1899225355), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_Segment {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1753100291 ^ -1753113713), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_Segment_with_angle {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-176059267 << 3 ^ -1408485538), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_sholder_20x20 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(546448557 + -294591704 ^ 251876037), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_Sin {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1484074736 ^ 1484094352), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_SpiralA {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1982731255 ^ -1982744171), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_SpiralH {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(592191197 ^ 592202557), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_SpiralI {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-176059267 << 3 ^ -1408485940), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_SpiralL {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1958162270 >> 1 ^ 979091911), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_SpiralP {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1639008251 << 6 ^ -1817290772), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_svgs {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1123279486 >> 3 ^ 140389055), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_Text {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-542864607 >> 3 ^ -67844534), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_TextAnchor {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-(-72006433) ^ 71983909), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_tironeLevels {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(-1179424211 + -1439942225) ^ 1675621478), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_Traingle {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(757968624 ^ 757987064), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_tripattren_20x20 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(~1263060976 ^ -1263050687), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_VLine {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(102178807 ^ 102188883), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_xabcd_20x20 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-(-1574807925) ^ 1574826385), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_technical_drawings_zeroivePattern_20x20 {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-92743404 ^ -92766172), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_text_bold {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(1519087477 - -1524264022) ^ -1251638715), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_text_italic {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(1384818230 ^ 1384841094), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_tickerchart_logo_dark {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(unchecked(1903431640 + 1395131897) ^ -996389881), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_tickerchart_logo_light {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-542864607 >> 3 ^ -67843212), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_toolbar_crosshair {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(-1290911907 ^ -1290902255), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_toolbar_double_elliot_technicaldrawings {
            get {
                object obj = ResourceManager.GetObject(ResourceKeyResolver.GetString(80464608 ^ 80449694), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}

#pragma warning restore 1591
