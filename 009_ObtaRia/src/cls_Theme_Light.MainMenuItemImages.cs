using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;


namespace ObtaRia
{
    public partial class cls_Theme_Light : cls_Theme
    {
        /// <summary>
        /// Each icon here has two properties, a normal image and a MouseEnter image; both
        /// properties are plain get and set pairs over a single field.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_AboutTickerChart_MouseEnter
        {
            // The getter hands back the stored Image reference itself, not a copy. Drawing on it
            // or disposing it affects every menu item that shows this icon.
            get
            {
                return this.dwo;
            }
            // The setter stores whatever it is given, null included, with no check. A later get
            // returns that same value, so callers that draw the icon must handle null themselves.
            set
            {
                // The image that was stored before is neither disposed nor copied here. Whoever
                // replaced it decides whether it is still needed.
                this.dwo = value;
            }
        }

        /// <summary>
        /// This is the normal state of the Page entry. The hover image is read from the MouseEnter
        /// property that follows, so replacing only one of the two leaves the other icon as it was.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_Page
        {
            get
            {
                return this.dwp;
            }
            set
            {
                this.dwp = value;
            }
        }

        /// <summary>
        /// This hover image is independent of the normal Page image. Setting one never updates the
        /// other.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_Page_MouseEnter
        {
            get
            {
                return this.dwq;
            }
            set
            {
                this.dwq = value;
            }
        }

        /// <summary>
        /// Save and SaveAs each keep their own normal and hover images. Nothing links the workspace
        /// icons to their cloud counterparts further down.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_SaveWorkSpace
        {
            get
            {
                return this.dwr;
            }
            set
            {
                this.dwr = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_SaveWorkSpace_MouseEnter
        {
            get
            {
                return this.dws;
            }
            set
            {
                this.dws = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_SaveAsWorkSpace
        {
            get
            {
                return this.dwt;
            }
            set
            {
                this.dwt = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_SaveAsWorkSpace_MouseEnter
        {
            get
            {
                return this.dwu;
            }
            set
            {
                this.dwu = value;
            }
        }

        /// <summary>
        /// Close follows the same rule: a reference is stored as given, and reading returns that
        /// same reference.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_Close
        {
            get
            {
                return this.dwv;
            }
            set
            {
                this.dwv = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_Close_MouseEnter
        {
            get
            {
                return this.dww;
            }
            set
            {
                this.dww = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_Settings
        {
            get
            {
                return this.dwx;
            }
            set
            {
                this.dwx = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_Settings_MouseEnter
        {
            get
            {
                return this.dwy;
            }
            set
            {
                this.dwy = value;
            }
        }

        /// <summary>
        /// RemoveRecent keeps its own pair of fields like every other entry. Two entries share an
        /// image only if a caller assigns the same Image object to both.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_RemoveRecent
        {
            get
            {
                return this.dwz;
            }
            set
            {
                this.dwz = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_RemoveRecent_MouseEnter
        {
            get
            {
                return this.dxa;
            }
            set
            {
                this.dxa = value;
            }
        }

        /// <summary>
        /// There are four cloud workspace entries: Open, Save, SaveAs and Update. Each has its own
        /// normal and MouseEnter field.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_OpenCloudWorkSpace
        {
            get
            {
                return this.dxb;
            }
            set
            {
                this.dxb = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_OpenCloudWorkSpace_MouseEnter
        {
            get
            {
                return this.dxc;
            }
            set
            {
                this.dxc = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_SaveCloudWorkSpace
        {
            get
            {
                return this.dxd;
            }
            set
            {
                this.dxd = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_SaveCloudWorkSpace_MouseEnter
        {
            get
            {
                return this.dxe;
            }
            set
            {
                this.dxe = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_SaveAsCloudWorkSpace
        {
            get
            {
                return this.dxf;
            }
            set
            {
                this.dxf = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_SaveAsCloudWorkSpace_MouseEnter
        {
            get
            {
                return this.dxg;
            }
            set
            {
                this.dxg = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_UpdateCloudWorkSpace
        {
            get
            {
                return this.dxh;
            }
            set
            {
                this.dxh = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_UpdateCloudWorkSpace_MouseEnter
        {
            get
            {
                return this.dxi;
            }
            set
            {
                this.dxi = value;
            }
        }

        /// <summary>
        /// From here on the properties are named FlatMenuItem instead of FlatMenuSubItem. The
        /// getter and setter pattern is unchanged.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_File
        {
            get
            {
                return this.dxj;
            }
            set
            {
                this.dxj = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_File_MouseEnter
        {
            get
            {
                return this.dxk;
            }
            set
            {
                this.dxk = value;
            }
        }

        /// <summary>
        /// This is the Add entry's own icon. The Add_* properties below are separate entries with
        /// their own fields.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add
        {
            get
            {
                return this.dxl;
            }
            set
            {
                this.dxl = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_MouseEnter
        {
            get
            {
                return this.dxm;
            }
            set
            {
                this.dxm = value;
            }
        }

        /// <summary>
        /// Every Add_* entry, such as MarketWatch, Chart or CompanyTrades, is a normal and
        /// MouseEnter pair. Each image is stored exactly as it was assigned.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_MarketWatch
        {
            get
            {
                return this.dxn;
            }
            set
            {
                this.dxn = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_MarketWatch_MouseEnter
        {
            get
            {
                return this.dxo;
            }
            set
            {
                this.dxo = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_Chart
        {
            get
            {
                return this.dxp;
            }
            set
            {
                this.dxp = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_Chart_MouseEnter
        {
            get
            {
                return this.dxq;
            }
            set
            {
                this.dxq = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_CompanyTrades
        {
            get
            {
                return this.dxr;
            }
            set
            {
                this.dxr = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_CompanyTrades_MouseEnter
        {
            get
            {
                return this.dxs;
            }
            set
            {
                this.dxs = value;
            }
        }

        /// <summary>
        /// The two market depth entries, ByOrder and ByPrice, keep separate images. Assigning one
        /// does not change the other.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_MarketDepthByOrder
        {
            get
            {
                return this.dxt;
            }
            set
            {
                this.dxt = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_MarketDepthByOrder_MouseEnter
        {
            get
            {
                return this.dxu;
            }
            set
            {
                this.dxu = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_MarketDepthByPrice
        {
            get
            {
                return this.dxv;
            }
            set
            {
                this.dxv = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_MarketDepthByPrice_MouseEnter
        {
            get
            {
                return this.dxw;
            }
            set
            {
                this.dxw = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_DetailedQuote
        {
            get
            {
                return this.dxx;
            }
            set
            {
                this.dxx = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_DetailedQuote_MouseEnter
        {
            get
            {
                return this.dxy;
            }
            set
            {
                this.dxy = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_TradesSummary
        {
            get
            {
                return this.dxz;
            }
            set
            {
                this.dxz = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_TradesSummary_MouseEnter
        {
            get
            {
                return this.dya;
            }
            set
            {
                this.dya = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_InstantLiquidity
        {
            get
            {
                return this.dyb;
            }
            set
            {
                this.dyb = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_InstantLiquidity_MouseEnter
        {
            get
            {
                return this.dyc;
            }
            set
            {
                this.dyc = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_HistoricalLiquidity
        {
            get
            {
                return this.dyd;
            }
            set
            {
                this.dyd = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_HistoricalLiquidity_MouseEnter
        {
            get
            {
                return this.dye;
            }
            set
            {
                this.dye = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_TickerTape
        {
            get
            {
                return this.dyf;
            }
            set
            {
                this.dyf = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_TickerTape_MouseEnter
        {
            get
            {
                return this.dyg;
            }
            set
            {
                this.dyg = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_CompanyAnnouncement
        {
            get
            {
                return this.dyh;
            }
            set
            {
                this.dyh = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_CompanyAnnouncement_MouseEnter
        {
            get
            {
                return this.dyi;
            }
            set
            {
                this.dyi = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_CompanyAnalysis
        {
            get
            {
                return this.dyj;
            }
            set
            {
                this.dyj = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_CompanyAnalysis_MouseEnter
        {
            get
            {
                return this.dyk;
            }
            set
            {
                this.dyk = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_Watchlist
        {
            get
            {
                return this.dyl;
            }
            set
            {
                this.dyl = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_Watchlist_MouseEnter
        {
            get
            {
                return this.dym;
            }
            set
            {
                this.dym = value;
            }
        }

        /// <summary>
        /// The export and import strategy entries sit between the Add entries. They follow the same
        /// pattern, with a hover image kept apart from the normal one.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Export_Trading_Strategy
        {
            get
            {
                return this.dyn;
            }
            set
            {
                this.dyn = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Export_Trading_Strategy_MouseEnter
        {
            get
            {
                return this.dyo;
            }
            set
            {
                this.dyo = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Import_Trading_Strategy
        {
            get
            {
                return this.dyp;
            }
            set
            {
                this.dyp = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Import_Trading_Strategy_MouseEnter
        {
            get
            {
                return this.dyq;
            }
            set
            {
                this.dyq = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_StrategiesWatchlist
        {
            get
            {
                return this.dyr;
            }
            set
            {
                this.dyr = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_StrategiesWatchlist_MouseEnter
        {
            get
            {
                return this.dys;
            }
            set
            {
                this.dys = value;
            }
        }

        /// <summary>
        /// This is the View entry's own icon. The View_* entries below each have their own fields.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View
        {
            get
            {
                return this.dyt;
            }
            set
            {
                this.dyt = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_MouseEnter
        {
            get
            {
                return this.dyu;
            }
            set
            {
                this.dyu = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_ChartCenter
        {
            get
            {
                return this.dyv;
            }
            set
            {
                this.dyv = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_ChartCenter_MouseEnter
        {
            get
            {
                return this.dyw;
            }
            set
            {
                this.dyw = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_Quant
        {
            get
            {
                return this.dyx;
            }
            set
            {
                this.dyx = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_Quant_MouseEnter
        {
            get
            {
                return this.dyy;
            }
            set
            {
                this.dyy = value;
            }
        }

        /// <summary>
        /// Follow_Community and Community are separate properties over separate fields, even though
        /// the names overlap.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_Follow_Community
        {
            get
            {
                return this.dyz;
            }
            set
            {
                this.dyz = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_Follow_Community_MouseEnter
        {
            get
            {
                return this.dza;
            }
            set
            {
                this.dza = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_Community
        {
            get
            {
                return this.dzb;
            }
            set
            {
                this.dzb = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_Community_MouseEnter
        {
            get
            {
                return this.dzc;
            }
            set
            {
                this.dzc = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_MarketMovers
        {
            get
            {
                return this.dzd;
            }
            set
            {
                this.dzd = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_MarketMovers_MouseEnter
        {
            get
            {
                return this.dze;
            }
            set
            {
                this.dze = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_MarketScope
        {
            get
            {
                return this.dzf;
            }
            set
            {
                this.dzf = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_MarketScope_MouseEnter
        {
            get
            {
                return this.dzg;
            }
            set
            {
                this.dzg = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_MarketTrades
        {
            get
            {
                return this.dzh;
            }
            set
            {
                this.dzh = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_MarketTrades_MouseEnter
        {
            get
            {
                return this.dzi;
            }
            set
            {
                this.dzi = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_BigTrades
        {
            get
            {
                return this.dzj;
            }
            set
            {
                this.dzj = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_BigTrades_MouseEnter
        {
            get
            {
                return this.dzk;
            }
            set
            {
                this.dzk = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_AnnouncementsCenter
        {
            get
            {
                return this.dzl;
            }
            set
            {
                this.dzl = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_AnnouncementsCenter_MouseEnter
        {
            get
            {
                return this.dzm;
            }
            set
            {
                this.dzm = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_AnalysisCenter
        {
            get
            {
                return this.dzn;
            }
            set
            {
                this.dzn = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_AnalysisCenter_MouseEnter
        {
            get
            {
                return this.dzo;
            }
            set
            {
                this.dzo = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_TechnicalSignals
        {
            get
            {
                return this.dzp;
            }
            set
            {
                this.dzp = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_TechnicalSignals_MouseEnter
        {
            get
            {
                return this.dzq;
            }
            set
            {
                this.dzq = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_LatestAnnouncements
        {
            get
            {
                return this.dzr;
            }
            set
            {
                this.dzr = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_LatestAnnouncements_MouseEnter
        {
            get
            {
                return this.dzs;
            }
            set
            {
                this.dzs = value;
            }
        }

        /// <summary>
        /// ShareHolders has no MouseEnter counterpart here, so this single field is the only image
        /// this class holds for that entry.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_ShareHolders
        {
            get
            {
                return this.dzt;
            }
            set
            {
                this.dzt = value;
            }
        }

        /// <summary>
        /// InternationalIndecies also has only one property here. The name is used as it stands,
        /// because callers bind to this exact property name.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_InternationalIndecies
        {
            get
            {
                return this.dzu;
            }
            set
            {
                this.dzu = value;
            }
        }

        /// <summary>
        /// TechnicalstrategyReports does have a hover pair, and it keeps this exact spelling in
        /// both property names.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_TechnicalstrategyReports
        {
            get
            {
                return this.dzv;
            }
            set
            {
                this.dzv = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_TechnicalstrategyReports_MouseEnter
        {
            get
            {
                return this.dzw;
            }
            set
            {
                this.dzw = value;
            }
        }

        /// <summary>
        /// This is the Tools entry's own icon. The Tools_* entries below each keep separate normal
        /// and MouseEnter fields.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Tools
        {
            get
            {
                return this.dzx;
            }
            set
            {
                this.dzx = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Tools_MouseEnter
        {
            get
            {
                return this.dzy;
            }
            set
            {
                this.dzy = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Tools_CustomColumn
        {
            get
            {
                return this.dzz;
            }
            set
            {
                this.dzz = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Tools_CustomColumn_MouseEnter
        {
            get
            {
                return this.eaa;
            }
            set
            {
                this.eaa = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Tools_TechnicalColumn
        {
            get
            {
                return this.eab;
            }
            set
            {
                this.eab = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Tools_TechnicalColumn_MouseEnter
        {
            get
            {
                return this.eac;
            }
            set
            {
                this.eac = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Tools_FinancialColumn
        {
            get
            {
                return this.ead;
            }
            set
            {
                this.ead = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Tools_FinancialColumn_MouseEnter
        {
            get
            {
                return this.eae;
            }
            set
            {
                this.eae = value;
            }
        }

        /// <summary>
        /// The AddEdit back-testing entry stores its image reference unchanged, just like the
        /// shorter entries.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Tools_AddEdit_StrategyBackTestingStrategies
        {
            get
            {
                return this.eaf;
            }
            set
            {
                this.eaf = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Tools_AddEdit_StrategyBackTestingStrategies_MouseEnter
        {
            get
            {
                return this.eag;
            }
            set
            {
                this.eag = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Tools_ConditionalFormatting
        {
            get
            {
                return this.eah;
            }
            set
            {
                this.eah = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Tools_ConditionalFormatting_MouseEnter
        {
            get
            {
                return this.eai;
            }
            set
            {
                this.eai = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Tools_MarketAlerts
        {
            get
            {
                return this.eaj;
            }
            set
            {
                this.eaj = value;
            }
        }

        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Tools_MarketAlerts_MouseEnter
        {
            get
            {
                return this.eak;
            }
            set
            {
                this.eak = value;
            }
        }

        /// <summary>
        /// AlertsLog has only a normal image property in this class. Reading it returns whatever
        /// was last assigned, which may be null.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Tools_AlertsLog
        {
            get
            {
                return this.eal;
            }
            set
            {
                this.eal = value;
            }
        }
    }
}
