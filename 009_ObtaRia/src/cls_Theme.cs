/*
 * Holds the fonts, font size and font name that a layout theme offers, as an abstract base that
 * concrete themes derive from. It keeps 32 FontMapper slots in four families (regular, number,
 * bold and always-English), each with eight sizes from XXSmall up to Header1. Each slot is a plain
 * get/set property over a private field. The protected constructor runs ThemeManager.Initialize
 * first, then sets a 12-point size and a resolved font name, then fills every slot from
 * clsFontController.Instance(). Derived themes must supply IndicatorBuilder_AutoComplete_Function,
 * and IndicatorBuilder_Icon simply hands back that same image.
 */
using e = App.Resources;
using System.Drawing;
using System.Collections.Concurrent;



namespace ObtaRia
{
    /// <summary>
    /// 版面設計抽象類別
    /// </summary>
    public abstract partial class cls_Theme
    {
        #region 字型相關設定

        /// <summary>
        /// 特小字型
        /// </summary>
        private Common.FontMapper _XXSmallFont;
        /// <summary>
        /// 超小字型
        /// </summary>
        private Common.FontMapper _XSmallFont;
        /// <summary>
        /// 小字型
        /// </summary>
        private Common.FontMapper _SmallFont;
        /// <summary>
        /// 標準字型
        /// </summary>
        private Common.FontMapper _NormalFont;
        /// <summary>
        /// 大字型
        /// </summary>
        private Common.FontMapper _LargeFont;
        /// <summary>
        /// 超大字型
        /// </summary>
        private Common.FontMapper _XLargeFont;
        /// <summary>
        /// 標題二字型
        /// </summary>
        private Common.FontMapper _Header2Font;
        /// <summary>
        /// 標題一字型
        /// </summary>
        private Common.FontMapper _Header1Font;
        /// <summary>
        /// 特小數值字型
        /// </summary>
        private Common.FontMapper _XXSmallNumberFont;
        /// <summary>
        /// 超小數值字型
        /// </summary>
        private Common.FontMapper _XSmallNumberFont;
        /// <summary>
        /// 小數值字型
        /// </summary>
        private Common.FontMapper _SmallNumberFont;
        /// <summary>
        /// 標準數值字型
        /// </summary>
        private Common.FontMapper _NormalNumberFont;
        /// <summary>
        /// 大數值字型
        /// </summary>
        private Common.FontMapper _LargeNumberFont;
        /// <summary>
        /// 超大數值字型
        /// </summary>
        private Common.FontMapper _XLargeNumberFont;
        /// <summary>
        /// 標題二數值字型
        /// </summary>
        private Common.FontMapper _Header2NumberFont;
        /// <summary>
        /// 標題一數值字型
        /// </summary>
        private Common.FontMapper _Header1NumberFont;
        /// <summary>
        /// 特小粗體字型
        /// </summary>
        private Common.FontMapper _XXSmallBoldFont;
        /// <summary>
        /// 超小粗體字型
        /// </summary>
        private Common.FontMapper _XSmallBoldFont;
        /// <summary>
        /// 小粗體字型
        /// </summary>
        private Common.FontMapper _SmallBoldFont;
        /// <summary>
        /// 標準粗體字型
        /// </summary>
        private Common.FontMapper _NormalBoldFont;
        /// <summary>
        /// 大粗體字型
        /// </summary>
        private Common.FontMapper _LargeBoldFont;
        /// <summary>
        /// 超大粗體字型
        /// </summary>
        private Common.FontMapper _XLargeBoldFont;
        /// <summary>
        /// 標題二粗體字型
        /// </summary>
        private Common.FontMapper _Header2BoldFont;
        /// <summary>
        /// 標題一粗體字型
        /// </summary>
        private Common.FontMapper _Header1BoldFont;
        /// <summary>
        /// 特小英文字型，固定為英文
        /// </summary>
        private Common.FontMapper _XXSmallAlwaysEnglishFont;
        /// <summary>
        /// 超小英文字型，固定為英文
        /// </summary>
        private Common.FontMapper _XSmallAlwaysEnglishFont;
        /// <summary>
        /// 小英文字型，固定為英文
        /// </summary>
        private Common.FontMapper _SmallAlwaysEnglishFont;
        /// <summary>
        /// 標準英文字型，固定為英文
        /// </summary>
        private Common.FontMapper _NormalAlwaysEnglishFont;
        /// <summary>
        /// 大英文字型，固定為英文
        /// </summary>
        private Common.FontMapper _LargeAlwaysEnglishFont;
        /// <summary>
        /// 超大英文字型，固定為英文
        /// </summary>
        private Common.FontMapper _XLargeAlwaysEnglishFont;
        /// <summary>
        /// 標題二英文字型，固定為英文
        /// </summary>
        private Common.FontMapper _Header2AlwaysEnglishFont;
        /// <summary>
        /// 標題一英文字型，固定為英文
        /// </summary>
        private Common.FontMapper _Header1AlwaysEnglishFont;


        /// <summary>
        /// 特小字型
        /// </summary>
        public Common.FontMapper XXSmallFont
        {
            // The getter returns whatever the constructor or a later caller stored. The setter
            // stores the value with no null check, so assigning null here passes null to every
            // later reader of XXSmallFont.
            get { return _XXSmallFont; }
            set { _XXSmallFont = value; }
        }

        /// <summary>
        /// 超小字型
        /// </summary>
        public Common.FontMapper XSmallFont
        {
            // Like the other slots, this only holds a reference and creates no font itself; the
            // value first comes from clsFontController.Instance().XSmall() in the constructor.
            get { return _XSmallFont; }
            set { _XSmallFont = value; }
        }

        /// <summary>
        /// 小字型
        /// </summary>
        public Common.FontMapper SmallFont
        {
            get { return _SmallFont; }
            set { _SmallFont = value; }
        }

        /// <summary>
        /// 標準字型
        /// </summary>
        public Common.FontMapper NormalFont
        {
            // NormalFont is the middle step of the regular family. Replacing it does not change
            // FontSize or FontName, because those fields are kept separately and nothing here
            // links them.
            get { return _NormalFont; }
            set { _NormalFont = value; }
        }

        /// <summary>
        /// 大字型
        /// </summary>
        public Common.FontMapper LargeFont
        {
            get { return _LargeFont; }
            set { _LargeFont = value; }
        }

        /// <summary>
        /// 超大字型
        /// </summary>
        public Common.FontMapper XLargeFont
        {
            get { return _XLargeFont; }
            set { _XLargeFont = value; }
        }

        /// <summary>
        /// 標題二字型
        /// </summary>
        public Common.FontMapper Header2Font
        {
            get { return _Header2Font; }
            set { _Header2Font = value; }
        }

        /// <summary>
        /// 標題一字型
        /// </summary>
        public Common.FontMapper Header1Font
        {
            // Header1 is the last of the eight sizes in each family, and the constructor fills it
            // last within its family.
            get { return _Header1Font; }
            set { _Header1Font = value; }
        }

        /// <summary>
        /// 特小數值字型
        /// </summary>
        public Common.FontMapper XXSmallNumberFont
        {
            // The number family starts here and mirrors the regular family size for size; its
            // values come from the *Number() methods of the font controller.
            get { return _XXSmallNumberFont; }
            set { _XXSmallNumberFont = value; }
        }

        /// <summary>
        /// 超小數值字型
        /// </summary>
        public Common.FontMapper XSmallNumberFont
        {
            get { return _XSmallNumberFont; }
            set { _XSmallNumberFont = value; }
        }

        /// <summary>
        /// 小數值字型
        /// </summary>
        public Common.FontMapper SmallNumberFont
        {
            get { return _SmallNumberFont; }
            set { _SmallNumberFont = value; }
        }

        /// <summary>
        /// 標準數值字型
        /// </summary>
        public Common.FontMapper NormalNumberFont
        {
            get { return _NormalNumberFont; }
            set { _NormalNumberFont = value; }
        }

        /// <summary>
        /// 大數值字型
        /// </summary>
        public Common.FontMapper LargeNumberFont
        {
            get { return _LargeNumberFont; }
            set { _LargeNumberFont = value; }
        }

        /// <summary>
        /// 超大數值字型
        /// </summary>
        public Common.FontMapper XLargeNumberFont
        {
            get { return _XLargeNumberFont; }
            set { _XLargeNumberFont = value; }
        }

        /// <summary>
        /// 標題二數值字型
        /// </summary>
        public Common.FontMapper Header2NumberFont
        {
            get { return _Header2NumberFont; }
            set { _Header2NumberFont = value; }
        }

        /// <summary>
        /// 標題一數值字型
        /// </summary>
        public Common.FontMapper Header1NumberFont
        {
            // Header1NumberFont is the largest slot in the number family and is filled by
            // Header1Number() during construction.
            get { return _Header1NumberFont; }
            set { _Header1NumberFont = value; }
        }

        /// <summary>
        /// 特小粗體字型
        /// </summary>
        public Common.FontMapper XXSmallBoldFont
        {
            // The bold family mirrors the other families, with the same eight sizes and the same
            // get/set with no validation. Its values come from the *Bold() methods.
            get { return _XXSmallBoldFont; }
            set { _XXSmallBoldFont = value; }
        }

        /// <summary>
        /// 超小粗體字型
        /// </summary>
        public Common.FontMapper XSmallBoldFont
        {
            get { return _XSmallBoldFont; }
            set { _XSmallBoldFont = value; }
        }

        /// <summary>
        /// 小粗體字型
        /// </summary>
        public Common.FontMapper SmallBoldFont
        {
            get { return _SmallBoldFont; }
            set { _SmallBoldFont = value; }
        }

        /// <summary>
        /// 標準粗體字型
        /// </summary>
        public Common.FontMapper NormalBoldFont
        {
            get { return _NormalBoldFont; }
            set { _NormalBoldFont = value; }
        }

        /// <summary>
        /// 大粗體字型
        /// </summary>
        public Common.FontMapper LargeBoldFont
        {
            get { return _LargeBoldFont; }
            set { _LargeBoldFont = value; }
        }

        /// <summary>
        /// 超大粗體字型
        /// </summary>
        public Common.FontMapper XLargeBoldFont
        {
            get { return _XLargeBoldFont; }
            set { _XLargeBoldFont = value; }
        }

        /// <summary>
        /// 標題二粗體字型
        /// </summary>
        public Common.FontMapper Header2BoldFont
        {
            get { return _Header2BoldFont; }
            set { _Header2BoldFont = value; }
        }

        /// <summary>
        /// 標題一粗體字型
        /// </summary>
        public Common.FontMapper Header1BoldFont
        {
            // Header1BoldFont ends the bold family; the constructor sets it just before the
            // always-English family begins.
            get { return _Header1BoldFont; }
            set { _Header1BoldFont = value; }
        }

        
        /// <summary>
        /// 特小英文字型，固定為英文
        /// </summary>
        public Common.FontMapper XXSmallAlwaysEnglishFont
        {
            // The always-English family comes from the *AlwaysEnglish() methods. Nothing in this
            // class checks or enforces that the mapper stays English, because the setter accepts
            // any FontMapper.
            get { return _XXSmallAlwaysEnglishFont; }
            set { _XXSmallAlwaysEnglishFont = value; }
        }

        /// <summary>
        /// 超小英文字型，固定為英文
        /// </summary>
        public Common.FontMapper XSmallAlwaysEnglishFont
        {
            get { return _XSmallAlwaysEnglishFont; }
            set { _XSmallAlwaysEnglishFont = value; }
        }

        /// <summary>
        /// 小英文字型，固定為英文
        /// </summary>
        public Common.FontMapper SmallAlwaysEnglishFont
        {
            get { return _SmallAlwaysEnglishFont; }
            set { _SmallAlwaysEnglishFont = value; }
        }

        /// <summary>
        /// 標準英文字型，固定為英文
        /// </summary>
        public Common.FontMapper NormalAlwaysEnglishFont
        {
            get { return _NormalAlwaysEnglishFont; }
            set { _NormalAlwaysEnglishFont = value; }
        }

        /// <summary>
        /// 大英文字型，固定為英文
        /// </summary>
        public Common.FontMapper LargeAlwaysEnglishFont
        {
            get { return _LargeAlwaysEnglishFont; }
            set { _LargeAlwaysEnglishFont = value; }
        }

        /// <summary>
        /// 超大英文字型，固定為英文
        /// </summary>
        public Common.FontMapper XLargeAlwaysEnglishFont
        {
            get { return _XLargeAlwaysEnglishFont; }
            set { _XLargeAlwaysEnglishFont = value; }
        }

        /// <summary>
        /// 標題二英文字型，固定為英文
        /// </summary>
        public Common.FontMapper Header2AlwaysEnglishFont
        {
            get { return _Header2AlwaysEnglishFont; }
            set { _Header2AlwaysEnglishFont = value; }
        }

        /// <summary>
        /// 標題一英文字型，固定為英文
        /// </summary>
        public Common.FontMapper Header1AlwaysEnglishFont
        {
            // Header1AlwaysEnglishFont is the 32nd and last slot, and the constructor assigns it
            // last.
            get { return _Header1AlwaysEnglishFont; }
            set { _Header1AlwaysEnglishFont = value; }
        }



        #endregion

        /// <summary>
        /// 版面初始化
        /// </summary>
        protected cls_Theme()
        {
            // This runs before any field is set, and it runs on every construction of every
            // derived theme, because the only constructor is protected and the class is abstract.
            App.Theming.ThemeManager.Initialize();
            // 12f is the default size. A derived class's constructor body runs after this base
            // constructor, so a subclass that assigns FontSize in its own constructor replaces the
            // 12.
            _FontSize = 12f;
            // The name comes from ResourceKeyResolver, called with a constant integer expression
            // as its key. It is written straight to the field, which has the same effect as going
            // through the trivial FontName setter.
            _FontName = e.ResourceKeyResolver.tE1kD1vbB(-1321574585 << 4 ^ 329634290);
            // Instance() is called again for every assignment rather than once. Each slot takes
            // whatever mapper the controller returns at that call, and assigning through the
            // property setters has the same effect as writing the fields.
            XXSmallFont = Common.clsFontController.Instance().XXSmall();
            XSmallFont = Common.clsFontController.Instance().XSmall();
            SmallFont = Common.clsFontController.Instance().Small();
            NormalFont = Common.clsFontController.Instance().Normal();
            LargeFont = Common.clsFontController.Instance().Large();
            XLargeFont = Common.clsFontController.Instance().XLarge();
            Header2Font = Common.clsFontController.Instance().Header2();
            Header1Font = Common.clsFontController.Instance().Header1();
            // The number family is assigned second, in the same XXSmall-to-Header1 order as the
            // regular family above.
            XXSmallNumberFont = Common.clsFontController.Instance().XXSmallNumber();
            XSmallNumberFont = Common.clsFontController.Instance().XSmallNumber();
            SmallNumberFont = Common.clsFontController.Instance().SmallNumber();
            NormalNumberFont = Common.clsFontController.Instance().NormalNumber();
            LargeNumberFont = Common.clsFontController.Instance().LargeNumber();
            XLargeNumberFont = Common.clsFontController.Instance().XLargeNumber();
            Header2NumberFont = Common.clsFontController.Instance().Header2Number();
            Header1NumberFont = Common.clsFontController.Instance().Header1Number();
            // The bold family is assigned third, again from XXSmall through Header1.
            XXSmallBoldFont = Common.clsFontController.Instance().XXSmallBold();
            XSmallBoldFont = Common.clsFontController.Instance().XSmallBold();
            SmallBoldFont = Common.clsFontController.Instance().SmallBold();
            NormalBoldFont = Common.clsFontController.Instance().NormalBold();
            LargeBoldFont = Common.clsFontController.Instance().LargeBold();
            XLargeBoldFont = Common.clsFontController.Instance().XLargeBold();
            Header2BoldFont = Common.clsFontController.Instance().Header2Bold();
            Header1BoldFont = Common.clsFontController.Instance().Header1Bold();
            // The always-English family is assigned last. If any controller call throws, the
            // exception leaves this constructor, the derived constructor body never runs, and no
            // theme object is produced.
            XXSmallAlwaysEnglishFont = Common.clsFontController.Instance().XXSmallAlwaysEnglish();
            XSmallAlwaysEnglishFont = Common.clsFontController.Instance().XSmallAlwaysEnglish();
            SmallAlwaysEnglishFont = Common.clsFontController.Instance().SmallAlwaysEnglish();
            NormalAlwaysEnglishFont = Common.clsFontController.Instance().NormalAlwaysEnglish();
            LargeAlwaysEnglishFont = Common.clsFontController.Instance().LargeAlwaysEnglish();
            XLargeAlwaysEnglishFont = Common.clsFontController.Instance().XLargeAlwaysEnglish();
            Header2AlwaysEnglishFont = Common.clsFontController.Instance().Header2AlwaysEnglish();
            // After this line all 32 slots hold what the controller returned. Any of them can
            // still be null if a controller method returned null, because nothing here checks.
            Header1AlwaysEnglishFont = Common.clsFontController.Instance().Header1AlwaysEnglish();
        }



        /// <summary>
        /// 指標精靈的打字聯想圖示(若該版面設計沒有圖示請回傳null)
        /// </summary>
        public abstract Image IndicatorBuilder_AutoComplete_Function { get; set; }


        /// <summary>
        /// 指標精靈的自訂指標的圖示(若該版面設計沒有圖示請回傳null)
        /// </summary>
        public Image IndicatorBuilder_Icon { get { return IndicatorBuilder_AutoComplete_Function; } }

        /// <summary>
        /// 版面的字型大小
        /// </summary>
        private float _FontSize;


        /// <summary>
        /// 版面的字型大小
        /// </summary>
        public float FontSize
        {
            // FontSize is independent of the 32 mappers. Reading it gives 12 unless a subclass or
            // caller changed it, and changing it does not rebuild or resize any FontMapper in this
            // class.
            get { return _FontSize; }
            // Any float is accepted, including zero or negative values, since the setter stores
            // the value unchecked.
            set { _FontSize = value; }
        }

        /// <summary>
        /// The vertical gap, in pixels, between rows stacked in the community controls.
        /// </summary>
        public int Community_ControlsHeightStep { get; set; } = 5;

        /// <summary>
        /// 版面的字型名稱
        /// </summary>
        private string _FontName;


        /// <summary>
        /// 版面的字型名稱
        /// </summary>
        public string FontName
        {
            // FontName is set by the constructor from the resource resolver. Like FontSize, it is
            // not fed into the FontMapper slots by any code in this class.
            get {return _FontName; }
            // Any string, including null or empty, is stored as given, because the setter does no
            // validation.
            set { _FontName = value; }
        }

    }
}
