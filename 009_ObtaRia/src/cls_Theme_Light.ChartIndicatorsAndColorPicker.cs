/*
 * Supplies the light theme's values for the overview, financial reports, corporate actions, chart
 * indicators, toolbar tools, line preview, colour tab buttons, transparency control and colour
 * picker by overriding cls_Theme properties, so code that holds a cls_Theme reference reaches
 * these values through virtual dispatch. Every property here is a straight pass-through: the
 * getter returns one instance field and the setter overwrites that same field, with no validation,
 * event or redraw. No property reads or writes another property's field, so the only shared state
 * is the set of backing fields themselves. No call order is required beyond assigning a value
 * before it is expected to be read. Color values are structs and are copied on each get and set,
 * while Image values are references that the theme shares with every caller.
 */
using System.Drawing;

namespace ObtaRia
{
    public partial class cls_Theme_Light : cls_Theme
    {
        #region Overview        
        /// <summary>
        /// Color is a value type, so a caller that keeps the returned Color holds its own copy. A
        /// later set on this property does not change that copy, so a reader that caches the value
        /// must read it again after a change.
        /// </summary>
        public override System.Drawing.Color OverviewSemiActiveForeColor
        {
            get 
            {
                return this.overviewSemiActiveForeColor;
            }
            set
            {
                // Any Color is stored exactly as given, including Color.Empty or a partly
                // transparent colour. For example, Color.FromArgb(128, 255, 0, 0) comes back from
                // the getter with alpha 128 intact.
                this.overviewSemiActiveForeColor = value;
            }
        }
        #endregion

        #region Financial Reports               
        /// <summary>
        /// First of four series colours, each with its own field. Nothing forces them to differ, so
        /// setting two series to the same Color is accepted and both getters then return equal
        /// values.
        /// </summary>
        public override System.Drawing.Color FinancialReportFirstSeriesColor
        {
            get 
            {
                return this.financialReportFirstSeriesColor;
            }
            set
            {
                this.financialReportFirstSeriesColor = value;
            }
        }
        public override System.Drawing.Color FinancialReportSecondSeriesColor
        {
            get 
            {
                return this.financialReportSecondSeriesColor;
            }
            set
            {
                this.financialReportSecondSeriesColor = value;
            }
        }
        /// <summary>
        /// Setting the third series colour leaves the first, second and fourth untouched, because
        /// each property writes only its own field.
        /// </summary>
        public override System.Drawing.Color FinancialReportThirdSeriesColor
        {
            get 
            {
                return this.financialReportThirdSeriesColor;
            }
            set
            {
                this.financialReportThirdSeriesColor = value;
            }
        }
        /// <summary>
        /// Last of the series overrides. Adding a fifth series would take a new override here
        /// together with a virtual or abstract member of the same name in cls_Theme, or the
        /// override keyword will not compile.
        /// </summary>
        public override System.Drawing.Color FinancialReportFourthSeriesColor
        {
            get 
            {
                return this.financialReportFourthSeriesColor;
            }
            set
            {
                this.financialReportFourthSeriesColor = value;
            }
        }
        #endregion

        #region CorporateActions        
        /// <summary>
        /// The property name has an underscore (CorporateActions_DividendColor) while its field has
        /// none (corporateActionsDividendColor). Renaming one does not rename the other, so a text
        /// search for one spelling misses the other.
        /// </summary>
        public override System.Drawing.Color CorporateActions_DividendColor
        {
            get 
            {
                return this.corporateActionsDividendColor;
            }
            set
            {
                this.corporateActionsDividendColor = value;
            }
        }
        /// <summary>
        /// Stored separately from the dividend colour. The two can be set to the same Color with no
        /// check, and they then cannot be told apart by colour.
        /// </summary>
        public override System.Drawing.Color CorporateActions_SplitColor
        {
            get 
            {
                return this.corporateActionsSplitColor;
            }
            set
            {
                this.corporateActionsSplitColor = value;
            }
        }

        #endregion

        #region ChartIndicators
        /// <summary>
        /// Returns the stored Image instance itself, not a copy. A caller that disposes it or draws
        /// onto it changes what every later reader of this property receives.
        /// </summary>
        public override System.Drawing.Image ChartIndicators_Close_Image
        {
            get 
            {
                return this.chartIndicatorsCloseImage;
            }
            set
            {
                // The previous image is replaced without being disposed, so whoever created it
                // still decides its lifetime. A null value is stored as is, and the getter then
                // returns null.
                this.chartIndicatorsCloseImage = value;
            }
        }
        /// <summary>
        /// One of three category back colours (selected, hover, idle), each kept in its own field.
        /// Nothing in these properties chooses among them by state; each getter simply returns its
        /// own colour.
        /// </summary>
        public override System.Drawing.Color ChartIndicators_Category_Selected_BackColor
        {
            get 
            {
                return this.chartIndicatorsCategorySelectedBackColor;
            }
            set
            {
                this.chartIndicatorsCategorySelectedBackColor = value;
            }
        }
        public override System.Drawing.Color ChartIndicators_Category_Hover_BackColor
        {
            get 
            {
                return this.chartIndicatorsCategoryHoverBackColor;
            }
            set
            {
                this.chartIndicatorsCategoryHoverBackColor = value;
            }
        }
        public override System.Drawing.Color ChartIndicators_Category_Idle_BackColor
        {
            get 
            {
                return this.chartIndicatorsCategoryIdleBackColor;
            }
            set
            {
                this.chartIndicatorsCategoryIdleBackColor = value;
            }
        }
        /// <summary>
        /// A single fore colour is declared here for categories, alongside the three state-specific
        /// back colours above.
        /// </summary>
        public override System.Drawing.Color ChartIndicators_Category_ForeColor
        {
            get 
            {
                return this.chartIndicatorsCategoryForeColor;
            }
            set
            {
                this.chartIndicatorsCategoryForeColor = value;
            }
        }
        /// <summary>
        /// First of five category images. If the same Image object is assigned to several of them,
        /// they share that one instance, and disposing it through any property leaves every one of
        /// them returning a disposed Image.
        /// </summary>
        public override System.Drawing.Image ChartIndicators_Favourite_Category
        {
            get 
            {
                return this.chartIndicatorsFavouriteCategory;
            }
            set
            {
                this.chartIndicatorsFavouriteCategory = value;
            }
        }
        /// <summary>
        /// The property name (ChartIndicators_CustomInidcators_Category) and its field name
        /// (chartIndicatorsCustomIndicatorsCategory) are spelled differently. A text search for one
        /// will not find the other, and callers must use the property spelling exactly as written.
        /// </summary>
        public override System.Drawing.Image ChartIndicators_CustomInidcators_Category
        {
            get 
            {
                return this.chartIndicatorsCustomIndicatorsCategory;
            }
            set
            {
                this.chartIndicatorsCustomIndicatorsCategory = value;
            }
        }
        /// <summary>
        /// Holds whatever Image was last assigned, so an image swapped at runtime is returned by
        /// the very next get.
        /// </summary>
        public override System.Drawing.Image ChartIndicators_TechnicalIndicators_Category
        {
            get 
            {
                return this.chartIndicatorsTechnicalIndicatorsCategory;
            }
            set
            {
                this.chartIndicatorsTechnicalIndicatorsCategory = value;
            }
        }
        /// <summary>
        /// Property and field both carry the Finincials form, so the two spellings match each other
        /// and a search on one finds both.
        /// </summary>
        public override System.Drawing.Image ChartIndicators_FinincialsIndicators_Category
        {
            get 
            {
                return this.chartIndicatorsFinincialsIndicatorsCategory;
            }
            set
            {
                this.chartIndicatorsFinincialsIndicatorsCategory = value;
            }
        }
        /// <summary>
        /// Last of the five category images. An image assigned here must stay undisposed for as
        /// long as anything may read this property, since the getter hands out that same instance.
        /// </summary>
        public override System.Drawing.Image ChartIndicators_ComparisonsIndicators_Category
        {
            get 
            {
                return this.chartIndicatorsComparisonsIndicatorsCategory;
            }
            set
            {
                this.chartIndicatorsComparisonsIndicatorsCategory = value;
            }
        }
        /// <summary>
        /// Sub-category entries have their own fore colour, separate from
        /// ChartIndicators_Category_ForeColor. The two levels can therefore differ, or be set to
        /// the same value.
        /// </summary>
        public override System.Drawing.Color ChartIndicators_SubCategory_ForeColor
        {
            get 
            {
                return this.chartIndicatorsSubCategoryForeColor;
            }
            set
            {
                this.chartIndicatorsSubCategoryForeColor = value;
            }
        }
        /// <summary>
        /// These sub-category back colours join the state to BackColor without an underscore
        /// (SubCategory_IdleBackColor). The category ones separate them (Category_Idle_BackColor),
        /// so callers must match each spelling exactly.
        /// </summary>
        public override System.Drawing.Color ChartIndicators_SubCategory_IdleBackColor
        {
            get 
            {
                return this.chartIndicatorsSubCategoryIdleBackColor;
            }
            set
            {
                this.chartIndicatorsSubCategoryIdleBackColor = value;
            }
        }
        /// <summary>
        /// Changing the hover back colour leaves the idle and selected back colours as they were,
        /// because each state has its own field.
        /// </summary>
        public override System.Drawing.Color ChartIndicators_SubCategory_HoverBackColor
        {
            get 
            {
                return this.chartIndicatorsSubCategoryHoverBackColor;
            }
            set
            {
                this.chartIndicatorsSubCategoryHoverBackColor = value;
            }
        }
        /// <summary>
        /// Independent of ChartIndicators_Category_Selected_BackColor, even though both name a
        /// selected state. Setting one leaves the other unchanged.
        /// </summary>
        public override System.Drawing.Color ChartIndicators_SubCategory_SelectedBackColor
        {
            get 
            {
                return this.chartIndicatorsSubCategorySelectedBackColor;
            }
            set
            {
                this.chartIndicatorsSubCategorySelectedBackColor = value;
            }
        }
        /// <summary>
        /// Indicator tag colours come as four properties: idle and hover, each with a fore and a
        /// back colour. Each setter writes only its own field, so updating one state's pair takes
        /// two separate sets.
        /// </summary>
        public override System.Drawing.Color ChartIndicators_Indicator_Tag_Idle_ForeColor
        {
            get 
            {
                return this.chartIndicatorsIndicatorTagIdleForeColor;
            }
            set
            {
                this.chartIndicatorsIndicatorTagIdleForeColor = value;
            }
        }
        public override System.Drawing.Color ChartIndicators_Indicator_Tag_Idle_BackColor
        {
            get 
            {
                return this.chartIndicatorsIndicatorTagIdleBackColor;
            }
            set
            {
                this.chartIndicatorsIndicatorTagIdleBackColor = value;
            }
        }
        /// <summary>
        /// No property returns a fore and back colour together. A reader moving a tag from idle to
        /// hover has to fetch both hover properties.
        /// </summary>
        public override System.Drawing.Color ChartIndicators_Indicator_Tag_Hover_ForeColor
        {
            get 
            {
                return this.chartIndicatorsIndicatorTagHoverForeColor;
            }
            set
            {
                this.chartIndicatorsIndicatorTagHoverForeColor = value;
            }
        }
        public override System.Drawing.Color ChartIndicators_Indicator_Tag_Hover_BackColor
        {
            get 
            {
                return this.chartIndicatorsIndicatorTagHoverBackColor;
            }
            set
            {
                this.chartIndicatorsIndicatorTagHoverBackColor = value;
            }
        }
        /// <summary>
        /// Another shared Image reference, returned as the same instance on every call. Disposing
        /// what is received would leave this property returning a disposed Image.
        /// </summary>
        public override System.Drawing.Image ChartIndicators_Indicator_ShowDescription
        {
            get 
            {
                return this.chartIndicatorsIndicatorShowDescription;
            }
            set
            {
                this.chartIndicatorsIndicatorShowDescription = value;
            }
        }
        /// <summary>
        /// Indicator hover colours are stored apart from the tag hover colours above, so the same
        /// hover state can use different colours for the tag and for the indicator itself.
        /// </summary>
        public override System.Drawing.Color ChartIndicators_Indicator_Hover_BackColor
        {
            get 
            {
                return this.chartIndicatorsIndicatorHoverBackColor;
            }
            set
            {
                this.chartIndicatorsIndicatorHoverBackColor = value;
            }
        }
        public override System.Drawing.Color ChartIndicators_Indicator_Hover_ForeColor
        {
            get 
            {
                return this.chartIndicatorsIndicatorHoverForeColor;
            }
            set
            {
                this.chartIndicatorsIndicatorHoverForeColor = value;
            }
        }
        /// <summary>
        /// Idle fore colour for indicators, kept separate from the hover fore colour. Setting
        /// either leaves the other unchanged.
        /// </summary>
        public override System.Drawing.Color ChartIndicators_Indicator_Idle_ForeColor
        {
            get 
            {
                return this.chartIndicatorsIndicatorIdleForeColor;
            }
            set
            {
                this.chartIndicatorsIndicatorIdleForeColor = value;
            }
        }
        #endregion        

        #region FinancialReportGrid
        /// <summary>
        /// Only a colour is held here. No comparison with 50 or with zero happens in these
        /// properties, so they never inspect a value themselves.
        /// </summary>
        public override System.Drawing.Color FinancialReport_Above50Color_ForeColor
        {
            get 
            {
                return this.financialReportAbove50ForeColor;
            }
            set
            {
                this.financialReportAbove50ForeColor = value;
            }
        }
        /// <summary>
        /// Stored separately from the above-50 colour. If both are set to one Color, the two cases
        /// simply look alike, since nothing here checks that they differ.
        /// </summary>
        public override System.Drawing.Color FinancialReport_LessEqualToZero_ForeColor
        {
            get 
            {
                return this.financialReportLessEqualToZeroForeColor;
            }
            set
            {
                this.financialReportLessEqualToZeroForeColor = value;
            }
        }
        /// <summary>
        /// Idle icon for the grid. Like every Image property here, it stores the reference it is
        /// given without cloning it.
        /// </summary>
        public override System.Drawing.Image FinancialReportGrid_IdleIcon
        {
            get 
            {
                return this.financialReportGridIdleIcon;
            }
            set
            {
                this.financialReportGridIdleIcon = value;
            }
        }
        /// <summary>
        /// Idle and hover icons may be the same Image object, because the setters neither compare
        /// nor clone. If one object backs both, disposing it through either property affects both.
        /// </summary>
        public override System.Drawing.Image FinancialReportGrid_HoverIcon
        {
            get 
            {
                return this.financialReportGridHoverIcon;
            }
            set
            {
                this.financialReportGridHoverIcon = value;
            }
        }
        #endregion                            

        #region ToolBar

        #region ToolBarTools
        /// <summary>
        /// Category back and fore colours for the toolbar tools are two fields. Setting one leaves
        /// the other as it was, so a contrasting pair has to be kept in step by whoever assigns
        /// them.
        /// </summary>
        public override System.Drawing.Color ToolBarTools_Category_BackColor
        {
            get 
            {
                return this.toolBarToolsCategoryBackColor;
            }
            set
            {
                this.toolBarToolsCategoryBackColor = value;
            }
        }
        public override System.Drawing.Color ToolBarTools_Category_ForeColor
        {
            get 
            {
                return this.toolBarToolsCategoryForeColor;
            }
            set
            {
                this.toolBarToolsCategoryForeColor = value;
            }
        }
        /// <summary>
        /// The tools back colour is separate from the category back colour above, so the two areas
        /// can share one colour or use different ones.
        /// </summary>
        public override System.Drawing.Color ToolBarTools_BackColor
        {
            get 
            {
                return this.toolBarToolsBackColor;
            }
            set
            {
                this.toolBarToolsBackColor = value;
            }
        }
        #endregion

        #region PreviewLineSettingsControl
        /// <summary>
        /// Colour used by the line settings preview, independent of its border colour. Each has its
        /// own field.
        /// </summary>
        public override System.Drawing.Color PreviewLineSettingsControl_Color
        {
            get 
            {
                return this.previewLineSettingsControlColor;
            }
            set
            {
                this.previewLineSettingsControlColor = value;
            }
        }
        /// <summary>
        /// Border colour of the line settings preview. Changing it does not affect
        /// PreviewLineSettingsControl_Color.
        /// </summary>
        public override System.Drawing.Color PreviewLineSettingsControl_BorderColor
        {
            get 
            {
                return this.previewLineSettingsControlBorderColor;
            }
            set
            {
                this.previewLineSettingsControlBorderColor = value;
            }
        }
        /// <summary>
        /// Color1 and Color2 are two independent values, and nothing here derives one from the
        /// other. The property says Rectangles, while its field says Rectangle.
        /// </summary>
        public override System.Drawing.Color PreviewLineSettingsControl_TransperancyRectangles_Color1
        {
            get 
            {
                return this.previewLineSettingsControlTransperancyRectangleColor1;
            }
            set
            {
                this.previewLineSettingsControlTransperancyRectangleColor1 = value;
            }
        }
        /// <summary>
        /// Second colour of the preview pair. It must be set on its own, because setting Color1
        /// leaves it unchanged.
        /// </summary>
        public override System.Drawing.Color PreviewLineSettingsControl_TransperancyRectangles_Color2
        {
            get 
            {
                return this.previewLineSettingsControlTransperancyRectangleColor2;
            }
            set
            {
                this.previewLineSettingsControlTransperancyRectangleColor2 = value;
            }
        }
        #endregion

        #region ColorTabPaintedButton
        /// <summary>
        /// Back colours for the colour tab button are declared here for the hover and selected
        /// states.
        /// </summary>
        public override System.Drawing.Color ColorTabPaintedButton_BackColor_Hover
        {
            get 
            {
                return this.colorTabPaintedButtonBackColorHover;
            }
            set
            {
                this.colorTabPaintedButtonBackColorHover = value;
            }
        }
        public override System.Drawing.Color ColorTabPaintedButton_BackColor_Selected
        {
            get 
            {
                return this.colorTabPaintedButtonBackColorSelected;
            }
            set
            {
                this.colorTabPaintedButtonBackColorSelected = value;
            }
        }
        /// <summary>
        /// Line colours come in idle, hover and selected forms, each a separate field, so one state
        /// can be restyled without touching the others.
        /// </summary>
        public override System.Drawing.Color ColorTabPaintedButton_LineColor_Idle
        {
            get 
            {
                return this.colorTabPaintedButtonLineColorIdle;
            }
            set
            {
                this.colorTabPaintedButtonLineColorIdle = value;
            }
        }
        public override System.Drawing.Color ColorTabPaintedButton_LineColor_Hover
        {
            get 
            {
                return this.colorTabPaintedButtonLineColorHover;
            }
            set
            {
                this.colorTabPaintedButtonLineColorHover = value;
            }
        }
        public override System.Drawing.Color ColorTabPaintedButton_LineColor_Selected
        {
            get 
            {
                return this.colorTabPaintedButtonLineColorSelected;
            }
            set
            {
                this.colorTabPaintedButtonLineColorSelected = value;
            }
        }
        /// <summary>
        /// Border colours follow the same idle, hover and selected trio as the line colours, again
        /// with one field per state.
        /// </summary>
        public override System.Drawing.Color ColorTabPaintedButton_BorderColor_Idle
        {
            get 
            {
                return this.colorTabPaintedButtonBorderColorIdle;
            }
            set
            {
                this.colorTabPaintedButtonBorderColorIdle = value;
            }
        }
        public override System.Drawing.Color ColorTabPaintedButton_BorderColor_Hover
        {
            get 
            {
                return this.colorTabPaintedButtonBorderColorHover;
            }
            set
            {
                this.colorTabPaintedButtonBorderColorHover = value;
            }
        }
        /// <summary>
        /// The selected state has a back colour, a line colour and a border colour, each stored
        /// separately. Restyling a selected tab therefore takes three sets.
        /// </summary>
        public override System.Drawing.Color ColorTabPaintedButton_BorderColor_Selected
        {
            get 
            {
                return this.colorTabPaintedButtonBorderColorSelected;
            }
            set
            {
                this.colorTabPaintedButtonBorderColorSelected = value;
            }
        }
        #endregion

        #region TransparancyControl
        /// <summary>
        /// The region label spells TransparancyControl, but #region text has no effect on the
        /// compiled type. This rectangle pair is separate from the preview control's pair, so
        /// changing one pair leaves the other as it was.
        /// </summary>
        public override System.Drawing.Color TransparencyControl_TransperancyRectangles_Color1
        {
            get 
            {
                return this.transparencyControlTransperancyRectangleColor1;
            }
            set
            {
                this.transparencyControlTransperancyRectangleColor1 = value;
            }
        }
        /// <summary>
        /// Second rectangle colour of the transparency control, written independently of Color1.
        /// </summary>
        public override System.Drawing.Color TransparencyControl_TransperancyRectangles_Color2
        {
            get 
            {
                return this.transparencyControlTransperancyRectangleColor2;
            }
            set
            {
                this.transparencyControlTransperancyRectangleColor2 = value;
            }
        }
        /// <summary>
        /// The selected colour is kept apart from the rectangle colours, so changing the selection
        /// colour leaves the rectangle pair as it was.
        /// </summary>
        public override System.Drawing.Color TransparencyControl_SelectedColor
        {
            get 
            {
                return this.transparencyControlSelectedColor;
            }
            set
            {
                this.transparencyControlSelectedColor = value;
            }
        }
        #endregion
        #region ColorPickerContol
        #region ColorPickerButtonControl
        /// <summary>
        /// Two border colours for the colour picker button, numbered 1 and 2. Each is set on its
        /// own, with no relation enforced between them.
        /// </summary>
        public override System.Drawing.Color ColorPickerButtonControl_Border_Color1
        {
            get 
            {
                return this.colorPickerButtonControlBorderColor1;
            }
            set
            {
                this.colorPickerButtonControlBorderColor1 = value;
            }
        }
        public override System.Drawing.Color ColorPickerButtonControl_Border_Color2
        {
            get 
            {
                return this.colorPickerButtonControlBorderColor2;
            }
            set
            {
                this.colorPickerButtonControlBorderColor2 = value;
            }
        }
        /// <summary>
        /// From here the ColorPickerControl_ palette sits inside the ColorPickerButtonControl
        /// region, even though its members carry a different prefix. Regions only group text in the
        /// editor and do not change how members are found.
        /// </summary>
        public override System.Drawing.Color ColorPickerControl_White
        {
            get 
            {
                return this.colorPickerControlWhite;
            }
            set
            {
                this.colorPickerControlWhite = value;
            }
        }
        /// <summary>
        /// Grey steps are numbered within each family: LightGray1 to 3, Gray1 to 2 and DarkGray1 to
        /// 3. The numbers are names only, and these setters enforce no ordering of lightness.
        /// </summary>
        public override System.Drawing.Color ColorPickerControl_LightGray1
        {
            get 
            {
                return this.colorPickerControlLightGray1;
            }
            set
            {
                this.colorPickerControlLightGray1 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_LightGray2
        {
            get 
            {
                return this.colorPickerControlLightGray2;
            }
            set
            {
                this.colorPickerControlLightGray2 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_LightGray3
        {
            get 
            {
                return this.colorPickerControlLightGray3;
            }
            set
            {
                this.colorPickerControlLightGray3 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_Gray1
        {
            get 
            {
                return this.colorPickerControlGray1;
            }
            set
            {
                this.colorPickerControlGray1 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_Gray2
        {
            get 
            {
                return this.colorPickerControlGray2;
            }
            set
            {
                this.colorPickerControlGray2 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_DarkGray1
        {
            get 
            {
                return this.colorPickerControlDarkGray1;
            }
            set
            {
                this.colorPickerControlDarkGray1 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_DarkGray2
        {
            get 
            {
                return this.colorPickerControlDarkGray2;
            }
            set
            {
                this.colorPickerControlDarkGray2 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_DarkGray3
        {
            get 
            {
                return this.colorPickerControlDarkGray3;
            }
            set
            {
                this.colorPickerControlDarkGray3 = value;
            }
        }
        /// <summary>
        /// Black sits between the grey steps and the base hues. Like every palette entry, it
        /// returns exactly the value last stored.
        /// </summary>
        public override System.Drawing.Color ColorPickerControl_Black
        {
            get 
            {
                return this.colorPickerControlBlack;
            }
            set
            {
                this.colorPickerControlBlack = value;
            }
        }
        /// <summary>
        /// Base hues begin here: red, orange, yellow, two greens, cyan, blue, two purples and pink,
        /// each in its own field.
        /// </summary>
        public override System.Drawing.Color ColorPickerControl_Red
        {
            get 
            {
                return this.colorPickerControlRed;
            }
            set
            {
                this.colorPickerControlRed = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_Orange
        {
            get 
            {
                return this.colorPickerControlOrange;
            }
            set
            {
                this.colorPickerControlOrange = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_Yellow
        {
            get 
            {
                return this.colorPickerControlYellow;
            }
            set
            {
                this.colorPickerControlYellow = value;
            }
        }
        /// <summary>
        /// Green1 and Green2 are two separate greens, as Purple1 and Purple2 are two separate
        /// purples. The numbers distinguish them by name only.
        /// </summary>
        public override System.Drawing.Color ColorPickerControl_Green1
        {
            get 
            {
                return this.colorPickerControlGreen1;
            }
            set
            {
                this.colorPickerControlGreen1 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_Green2
        {
            get 
            {
                return this.colorPickerControlGreen2;
            }
            set
            {
                this.colorPickerControlGreen2 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_Cyan
        {
            get 
            {
                return this.colorPickerControlCyan;
            }
            set
            {
                this.colorPickerControlCyan = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_Blue
        {
            get 
            {
                return this.colorPickerControlBlue;
            }
            set
            {
                this.colorPickerControlBlue = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_Purple1
        {
            get 
            {
                return this.colorPickerControlPurple1;
            }
            set
            {
                this.colorPickerControlPurple1 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_Purple2
        {
            get 
            {
                return this.colorPickerControlPurple2;
            }
            set
            {
                this.colorPickerControlPurple2 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_Pink
        {
            get 
            {
                return this.colorPickerControlPink;
            }
            set
            {
                this.colorPickerControlPink = value;
            }
        }
        /// <summary>
        /// LightRed1 to 4 and DarkRed1 to 2 are stored fields, not computed from
        /// ColorPickerControl_Red. Changing Red leaves every red shade as it was.
        /// </summary>
        public override System.Drawing.Color ColorPickerControl_LightRed1
        {
            get 
            {
                return this.colorPickerControlLightRed1;
            }
            set
            {
                this.colorPickerControlLightRed1 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_LightRed2
        {
            get 
            {
                return this.colorPickerControlLightRed2;
            }
            set
            {
                this.colorPickerControlLightRed2 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_LightRed3
        {
            get 
            {
                return this.colorPickerControlLightRed3;
            }
            set
            {
                this.colorPickerControlLightRed3 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_LightRed4
        {
            get 
            {
                return this.colorPickerControlLightRed4;
            }
            set
            {
                this.colorPickerControlLightRed4 = value;
            }
        }
        /// <summary>
        /// Dark red shades are numbered 1 to 2, apart from the four light ones. Each is its own
        /// field.
        /// </summary>
        public override System.Drawing.Color ColorPickerControl_DarkRed1
        {
            get 
            {
                return this.colorPickerControlDarkRed1;
            }
            set
            {
                this.colorPickerControlDarkRed1 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_DarkRed2
        {
            get 
            {
                return this.colorPickerControlDarkRed2;
            }
            set
            {
                this.colorPickerControlDarkRed2 = value;
            }
        }
        /// <summary>
        /// Orange shades follow the red layout, four light then two dark. They likewise stand apart
        /// from ColorPickerControl_Orange.
        /// </summary>
        public override System.Drawing.Color ColorPickerControl_LightOrange1
        {
            get 
            {
                return this.colorPickerControlLightOrange1;
            }
            set
            {
                this.colorPickerControlLightOrange1 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_LightOrange2
        {
            get 
            {
                return this.colorPickerControlLightOrange2;
            }
            set
            {
                this.colorPickerControlLightOrange2 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_LightOrange3
        {
            get 
            {
                return this.colorPickerControlLightOrange3;
            }
            set
            {
                this.colorPickerControlLightOrange3 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_LightOrange4
        {
            get 
            {
                return this.colorPickerControlLightOrange4;
            }
            set
            {
                this.colorPickerControlLightOrange4 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_DarkOrange1
        {
            get 
            {
                return this.colorPickerControlDarkOrange1;
            }
            set
            {
                this.colorPickerControlDarkOrange1 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_DarkOrange2
        {
            get 
            {
                return this.colorPickerControlDarkOrange2;
            }
            set
            {
                this.colorPickerControlDarkOrange2 = value;
            }
        }
        /// <summary>
        /// Yellow shades repeat the same four light and two dark layout, each independent of
        /// ColorPickerControl_Yellow.
        /// </summary>
        public override System.Drawing.Color ColorPickerControl_LightYellow1
        {
            get 
            {
                return this.colorPickerControlLightYellow1;
            }
            set
            {
                this.colorPickerControlLightYellow1 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_LightYellow2
        {
            get 
            {
                return this.colorPickerControlLightYellow2;
            }
            set
            {
                this.colorPickerControlLightYellow2 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_LightYellow3
        {
            get 
            {
                return this.colorPickerControlLightYellow3;
            }
            set
            {
                this.colorPickerControlLightYellow3 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_LightYellow4
        {
            get 
            {
                return this.colorPickerControlLightYellow4;
            }
            set
            {
                this.colorPickerControlLightYellow4 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_DarkYellow1
        {
            get 
            {
                return this.colorPickerControlDarkYellow1;
            }
            set
            {
                this.colorPickerControlDarkYellow1 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_DarkYellow2
        {
            get 
            {
                return this.colorPickerControlDarkYellow2;
            }
            set
            {
                this.colorPickerControlDarkYellow2 = value;
            }
        }
        /// <summary>
        /// Green shades put the hue first (Green1Light1), while red, orange, yellow, cyan and blue
        /// put the shade first (LightRed1). Callers must use each form as written.
        /// </summary>
        public override System.Drawing.Color ColorPickerControl_Green1Light1
        {
            get 
            {
                return this.colorPickerControlGreen1Light1;
            }
            set
            {
                this.colorPickerControlGreen1Light1 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_Green1Light2
        {
            get 
            {
                return this.colorPickerControlGreen1Light2;
            }
            set
            {
                this.colorPickerControlGreen1Light2 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_Green1Light3
        {
            get 
            {
                return this.colorPickerControlGreen1Light3;
            }
            set
            {
                this.colorPickerControlGreen1Light3 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_Green1Light4
        {
            get 
            {
                return this.colorPickerControlGreen1Light4;
            }
            set
            {
                this.colorPickerControlGreen1Light4 = value;
            }
        }
        /// <summary>
        /// Dark Green1 shades are separate from both ColorPickerControl_Green1 and the Green1 light
        /// shades.
        /// </summary>
        public override System.Drawing.Color ColorPickerControl_Green1Dark1
        {
            get 
            {
                return this.colorPickerControlGreen1Dark1;
            }
            set
            {
                this.colorPickerControlGreen1Dark1 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_Green1Dark2
        {
            get 
            {
                return this.colorPickerControlGreen1Dark2;
            }
            set
            {
                this.colorPickerControlGreen1Dark2 = value;
            }
        }
        /// <summary>
        /// Green2 has its own set of four light and two dark shades, separate from Green1's.
        /// Setting a Green1 shade never changes a Green2 one.
        /// </summary>
        public override System.Drawing.Color ColorPickerControl_Green2Light1
        {
            get 
            {
                return this.colorPickerControlGreen2Light1;
            }
            set
            {
                this.colorPickerControlGreen2Light1 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_Green2Light2
        {
            get 
            {
                return this.colorPickerControlGreen2Light2;
            }
            set
            {
                this.colorPickerControlGreen2Light2 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_Green2Light3
        {
            get 
            {
                return this.colorPickerControlGreen2Light3;
            }
            set
            {
                this.colorPickerControlGreen2Light3 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_Green2Light4
        {
            get 
            {
                return this.colorPickerControlGreen2Light4;
            }
            set
            {
                this.colorPickerControlGreen2Light4 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_Green2Dark1
        {
            get 
            {
                return this.colorPickerControlGreen2Dark1;
            }
            set
            {
                this.colorPickerControlGreen2Dark1 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_Green2Dark2
        {
            get 
            {
                return this.colorPickerControlGreen2Dark2;
            }
            set
            {
                this.colorPickerControlGreen2Dark2 = value;
            }
        }
        /// <summary>
        /// Cyan shades go back to the shade-first naming, with four light and two dark, all
        /// independent of ColorPickerControl_Cyan.
        /// </summary>
        public override System.Drawing.Color ColorPickerControl_LightCyan1
        {
            get 
            {
                return this.colorPickerControlLightCyan1;
            }
            set
            {
                this.colorPickerControlLightCyan1 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_LightCyan2
        {
            get 
            {
                return this.colorPickerControlLightCyan2;
            }
            set
            {
                this.colorPickerControlLightCyan2 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_LightCyan3
        {
            get 
            {
                return this.colorPickerControlLightCyan3;
            }
            set
            {
                this.colorPickerControlLightCyan3 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_LightCyan4
        {
            get 
            {
                return this.colorPickerControlLightCyan4;
            }
            set
            {
                this.colorPickerControlLightCyan4 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_DarkCyan1
        {
            get 
            {
                return this.colorPickerControlDarkCyan1;
            }
            set
            {
                this.colorPickerControlDarkCyan1 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_DarkCyan2
        {
            get 
            {
                return this.colorPickerControlDarkCyan2;
            }
            set
            {
                this.colorPickerControlDarkCyan2 = value;
            }
        }
        /// <summary>
        /// Blue shades, four light then two dark, are the last shade set. They do not follow
        /// ColorPickerControl_Blue when it changes.
        /// </summary>
        public override System.Drawing.Color ColorPickerControl_LightBlue1
        {
            get 
            {
                return this.colorPickerControlLightBlue1;
            }
            set
            {
                this.colorPickerControlLightBlue1 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_LightBlue2
        {
            get 
            {
                return this.colorPickerControlLightBlue2;
            }
            set
            {
                this.colorPickerControlLightBlue2 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_LightBlue3
        {
            get 
            {
                return this.colorPickerControlLightBlue3;
            }
            set
            {
                this.colorPickerControlLightBlue3 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_LightBlue4
        {
            get 
            {
                return this.colorPickerControlLightBlue4;
            }
            set
            {
                this.colorPickerControlLightBlue4 = value;
            }
        }
        public override System.Drawing.Color ColorPickerControl_DarkBlue1
        {
            get 
            {
                return this.colorPickerControlDarkBlue1;
            }
            set
            {
                this.colorPickerControlDarkBlue1 = value;
            }
        }
        /// <summary>
        /// Last palette entry. Like the rest, it stores and returns its own Color with no link to
        /// any other member.
        /// </summary>
        public override System.Drawing.Color ColorPickerControl_DarkBlue2
        {
            get 
            {
                return this.colorPickerControlDarkBlue2;
            }
            set
            {
                this.colorPickerControlDarkBlue2 = value;
            }
        }
         
        #endregion      
        #endregion      
        #endregion    
       
    }
}
