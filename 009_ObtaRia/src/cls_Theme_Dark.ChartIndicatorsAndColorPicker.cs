/*
 * Stores the dark theme's images and colors for the indicator lists, financial report, toolbar
 * tools, line preview, color tabs, transparency control and color picker palette, one read-write
 * property per value. Each property here overrides a cls_Theme member, so code holding a cls_Theme
 * reference to a cls_Theme_Dark instance reaches these values through virtual dispatch. Each
 * getter returns its own backing field, and each setter overwrites that field with no check, event
 * or side effect. No call order is needed: a read gives the field's current content, whether that
 * is the starting value or the last one assigned. A null Image or an empty Color is stored as
 * given.
 */
namespace ObtaRia
{
   public partial class cls_Theme_Dark : cls_Theme
   {
       /// <summary>
       /// Image is a reference type, so this getter returns the stored object itself rather than a
       /// copy. Every reader of this property therefore shares one Image, and disposing it through
       /// any reader leaves the others holding a disposed image.
       /// </summary>
       public override System.Drawing.Image ChartIndicators_CustomInidcators_Category
       {
           get
           {
               return chartIndicatorsCustomInidcatorsCategory;
           }
           // No null check is made, so assigning null is accepted and the getter returns null
           // afterwards. Any null handling is up to the code that draws the image.
           set
           {
               chartIndicatorsCustomInidcatorsCategory = value;
           }
       }

       /// <summary>
       /// Each of the four category images has its own field. Replacing this one leaves the
       /// CustomInidcators, Finincials and Comparisons images unchanged, and assigning the same
       /// Image object to two of them makes both properties return one shared reference.
       /// </summary>
       public override System.Drawing.Image ChartIndicators_TechnicalIndicators_Category
       {
           get
           {
               return chartIndicatorsTechnicalIndicatorsCategory;
           }
           set
           {
               chartIndicatorsTechnicalIndicatorsCategory = value;
           }
       }

       /// <summary>
       /// Works like the other category images: reads and writes touch only
       /// chartIndicatorsFinincialsIndicatorsCategory, and nothing is resized or cloned on the way
       /// in or out.
       /// </summary>
       public override System.Drawing.Image ChartIndicators_FinincialsIndicators_Category
       {
           get
           {
               return chartIndicatorsFinincialsIndicatorsCategory;
           }
           set
           {
               chartIndicatorsFinincialsIndicatorsCategory = value;
           }
       }

       /// <summary>
       /// The fourth category image follows the same rule: the setter stores the reference as
       /// passed, and a later read returns that exact object until the next assignment.
       /// </summary>
       public override System.Drawing.Image ChartIndicators_ComparisonsIndicators_Category
       {
           get
           {
               return chartIndicatorsComparisonsIndicatorsCategory;
           }
           set
           {
               chartIndicatorsComparisonsIndicatorsCategory = value;
           }
       }

       /// <summary>
       /// System.Drawing.Color is a struct, so the getter returns a copy. Changing the returned
       /// value cannot alter the stored color; only assigning this property does.
       /// </summary>
       public override System.Drawing.Color ChartIndicators_SubCategory_ForeColor
       {
           get
           {
               return chartIndicatorsSubCategoryForeColor;
           }
           set
           {
               chartIndicatorsSubCategoryForeColor = value;
           }
       }

       /// <summary>
       /// The idle, hover and selected sub-category back colors are three separate fields. Nothing
       /// here chooses among them by state, so a caller picks the property that matches the state
       /// it is drawing.
       /// </summary>
       public override System.Drawing.Color ChartIndicators_SubCategory_IdleBackColor
       {
           get
           {
               return chartIndicatorsSubCategoryIdleBackColor;
           }
           set
           {
               chartIndicatorsSubCategoryIdleBackColor = value;
           }
       }

       /// <summary>
       /// Setting the hover back color has no effect on the idle or selected back colors. For
       /// example, assigning Color.Red here still leaves ChartIndicators_SubCategory_IdleBackColor
       /// returning its previous value.
       /// </summary>
       public override System.Drawing.Color ChartIndicators_SubCategory_HoverBackColor
       {
           get
           {
               return chartIndicatorsSubCategoryHoverBackColor;
           }
           set
           {
               chartIndicatorsSubCategoryHoverBackColor = value;
           }
       }

       /// <summary>
       /// The selected back color is also independent. It can be set equal to the hover color, and
       /// the two then simply hold equal values with no link between them.
       /// </summary>
       public override System.Drawing.Color ChartIndicators_SubCategory_SelectedBackColor
       {
           get
           {
               return chartIndicatorsSubCategorySelectedBackColor;
           }
           set
           {
               chartIndicatorsSubCategorySelectedBackColor = value;
           }
       }

       /// <summary>
       /// The tag's fore and back colors are stored per state (idle and hover), giving four
       /// independent fields. No contrast between a fore color and its matching back color is
       /// checked, so equal colors are accepted.
       /// </summary>
       public override System.Drawing.Color ChartIndicators_Indicator_Tag_Idle_ForeColor
       {
           get
           {
               return chartIndicatorsIndicatorTagIdleForeColor;
           }
           set
           {
               chartIndicatorsIndicatorTagIdleForeColor = value;
           }
       }

       /// <summary>
       /// Idle back color for the tag, paired with ChartIndicators_Indicator_Tag_Idle_ForeColor
       /// only by name; the two fields are set and read separately.
       /// </summary>
       public override System.Drawing.Color ChartIndicators_Indicator_Tag_Idle_BackColor
       {
           get
           {
               return chartIndicatorsIndicatorTagIdleBackColor;
           }
           set
           {
               chartIndicatorsIndicatorTagIdleBackColor = value;
           }
       }

       /// <summary>
       /// Hover fore color for the tag. Changing it does not change the idle tag fore color or
       /// ChartIndicators_Indicator_Hover_ForeColor, which have their own fields.
       /// </summary>
       public override System.Drawing.Color ChartIndicators_Indicator_Tag_Hover_ForeColor
       {
           get
           {
               return chartIndicatorsIndicatorTagHoverForeColor;
           }
           set
           {
               chartIndicatorsIndicatorTagHoverForeColor = value;
           }
       }

       /// <summary>
       /// This tag hover back color is separate from ChartIndicators_Indicator_Hover_BackColor. The
       /// two can hold different values, and assigning one never updates the other.
       /// </summary>
       public override System.Drawing.Color ChartIndicators_Indicator_Tag_Hover_BackColor
       {
           get
           {
               return chartIndicatorsIndicatorTagHoverBackColor;
           }
           set
           {
               chartIndicatorsIndicatorTagHoverBackColor = value;
           }
       }

       /// <summary>
       /// Another shared Image reference, like the category images. The setter accepts null, and
       /// whatever object is stored comes back unchanged from the getter.
       /// </summary>
       public override System.Drawing.Image ChartIndicators_Indicator_ShowDescription
       {
           get
           {
               return chartIndicatorsIndicatorShowDescription;
           }
           set
           {
               chartIndicatorsIndicatorShowDescription = value;
           }
       }

       /// <summary>
       /// The hover back color for an indicator row is stored separately from the tag hover colors.
       /// Color.Empty is accepted and comes back as Color.Empty, because the setter performs no
       /// check.
       /// </summary>
       public override System.Drawing.Color ChartIndicators_Indicator_Hover_BackColor
       {
           get
           {
               return chartIndicatorsIndicatorHoverBackColor;
           }
           set
           {
               chartIndicatorsIndicatorHoverBackColor = value;
           }
       }

       /// <summary>
       /// Hover fore color for an indicator row. It is read and written on its own, so keeping it
       /// readable against ChartIndicators_Indicator_Hover_BackColor depends on the values
       /// assigned.
       /// </summary>
       public override System.Drawing.Color ChartIndicators_Indicator_Hover_ForeColor
       {
           get
           {
               return chartIndicatorsIndicatorHoverForeColor;
           }
           set
           {
               chartIndicatorsIndicatorHoverForeColor = value;
           }
       }

       /// <summary>
       /// Idle fore color for an indicator row, independent of the hover fore color above.
       /// Assigning either one leaves the other as it was.
       /// </summary>
       public override System.Drawing.Color ChartIndicators_Indicator_Idle_ForeColor
       {
           get
           {
               return chartIndicatorsIndicatorIdleForeColor;
           }
           set
           {
               chartIndicatorsIndicatorIdleForeColor = value;
           }
       }

       /// <summary>
       /// Only the color is stored here. This property makes no comparison against 50 and does not
       /// decide which values use this color.
       /// </summary>
       public override System.Drawing.Color FinancialReport_Above50Color_ForeColor
       {
           get
           {
               return financialReportAbove50ColorForeColor;
           }
           set
           {
               financialReportAbove50ColorForeColor = value;
           }
       }

       /// <summary>
       /// Likewise stores only a color. No test for values less than or equal to zero takes place
       /// in this property, and the field changes only when the setter is called.
       /// </summary>
       public override System.Drawing.Color FinancialReport_LessEqualToZero_ForeColor
       {
           get
           {
               return financialReportLessEqualToZeroForeColor;
           }
           set
           {
               financialReportLessEqualToZeroForeColor = value;
           }
       }

       /// <summary>
       /// The idle and hover grid icons are two separate Image references. Assigning the same
       /// object to both makes both getters return that one object, so disposing it affects both.
       /// </summary>
       public override System.Drawing.Image FinancialReportGrid_IdleIcon
       {
           get
           {
               return financialReportGridIdleIcon;
           }
           set
           {
               financialReportGridIdleIcon = value;
           }
       }

       /// <summary>
       /// Hover icon for the financial report grid. A null assignment is stored as null with no
       /// fallback to the idle icon.
       /// </summary>
       public override System.Drawing.Image FinancialReportGrid_HoverIcon
       {
           get
           {
               return financialReportGridHoverIcon;
           }
           set
           {
               financialReportGridHoverIcon = value;
           }
       }

       /// <summary>
       /// The toolbar tool category back and fore colors are separate struct fields. Setting one
       /// never adjusts the other, so their contrast depends only on the values assigned.
       /// </summary>
       public override System.Drawing.Color ToolBarTools_Category_BackColor
       {
           get
           {
               return toolBarToolsCategoryBackColor;
           }
           set
           {
               toolBarToolsCategoryBackColor = value;
           }
       }

       /// <summary>
       /// Fore color for a toolbar tool category. Like every Color property here, reads return
       /// copies and only assignment changes the stored value.
       /// </summary>
       public override System.Drawing.Color ToolBarTools_Category_ForeColor
       {
           get
           {
               return toolBarToolsCategoryForeColor;
           }
           set
           {
               toolBarToolsCategoryForeColor = value;
           }
       }

       /// <summary>
       /// General toolbar tools back color, held apart from ToolBarTools_Category_BackColor. The
       /// two can differ or be equal; neither is derived from the other.
       /// </summary>
       public override System.Drawing.Color ToolBarTools_BackColor
       {
           get
           {
               return toolBarToolsBackColor;
           }
           set
           {
               toolBarToolsBackColor = value;
           }
       }

       /// <summary>
       /// Main color for the line settings preview. The value is kept as assigned, including its
       /// alpha channel, since the setter does not normalize or alter it.
       /// </summary>
       public override System.Drawing.Color PreviewLineSettingsControl_Color
       {
           get
           {
               return previewLineSettingsControlColor;
           }
           set
           {
               previewLineSettingsControlColor = value;
           }
       }

       /// <summary>
       /// Border color for the line settings preview, independent of
       /// PreviewLineSettingsControl_Color.
       /// </summary>
       public override System.Drawing.Color PreviewLineSettingsControl_BorderColor
       {
           get
           {
               return previewLineSettingsControlBorderColor;
           }
           set
           {
               previewLineSettingsControlBorderColor = value;
           }
       }

       /// <summary>
       /// Color1 and Color2 are two independent fields. Setting Color1 leaves Color2 unchanged, so
       /// a caller that wants both updated must assign both properties.
       /// </summary>
       public override System.Drawing.Color PreviewLineSettingsControl_TransperancyRectangles_Color1
       {
           get
           {
               return previewLineSettingsControlTransperancyRectanglesColor1;
           }
           set
           {
               previewLineSettingsControlTransperancyRectanglesColor1 = value;
           }
       }

       /// <summary>
       /// Second of the preview's two TransperancyRectangles colors. It is stored and returned
       /// exactly like Color1, with no link between the two fields.
       /// </summary>
       public override System.Drawing.Color PreviewLineSettingsControl_TransperancyRectangles_Color2
       {
           get
           {
               return previewLineSettingsControlTransperancyRectanglesColor2;
           }
           set
           {
               previewLineSettingsControlTransperancyRectanglesColor2 = value;
           }
       }

       /// <summary>
       /// The color tab button has hover and selected back colors, and idle, hover and selected
       /// line and border colors. Each is its own field, and no property here picks among them by
       /// state.
       /// </summary>
       public override System.Drawing.Color ColorTabPaintedButton_BackColor_Hover
       {
           get
           {
               return colorTabPaintedButtonBackColorHover;
           }
           set
           {
               colorTabPaintedButtonBackColorHover = value;
           }
       }

       /// <summary>
       /// The selected back color is separate from the hover back color. Assigning one keeps the
       /// other's previous value.
       /// </summary>
       public override System.Drawing.Color ColorTabPaintedButton_BackColor_Selected
       {
           get
           {
               return colorTabPaintedButtonBackColorSelected;
           }
           set
           {
               colorTabPaintedButtonBackColorSelected = value;
           }
       }

       /// <summary>
       /// Line color for the idle state. Changing it does not cascade to the hover or selected line
       /// colors.
       /// </summary>
       public override System.Drawing.Color ColorTabPaintedButton_LineColor_Idle
       {
           get
           {
               return colorTabPaintedButtonLineColorIdle;
           }
           set
           {
               colorTabPaintedButtonLineColorIdle = value;
           }
       }

       /// <summary>
       /// Line color for the hover state, stored apart from the hover back color and the hover
       /// border color.
       /// </summary>
       public override System.Drawing.Color ColorTabPaintedButton_LineColor_Hover
       {
           get
           {
               return colorTabPaintedButtonLineColorHover;
           }
           set
           {
               colorTabPaintedButtonLineColorHover = value;
           }
       }

       /// <summary>
       /// Line color for the selected state. Like the other two line colors, it is a plain value
       /// with no validation.
       /// </summary>
       public override System.Drawing.Color ColorTabPaintedButton_LineColor_Selected
       {
           get
           {
               return colorTabPaintedButtonLineColorSelected;
           }
           set
           {
               colorTabPaintedButtonLineColorSelected = value;
           }
       }

       /// <summary>
       /// Border colors follow the same three-state pattern as the line colors, but in separate
       /// fields. Changing ColorTabPaintedButton_LineColor_Idle does not change this idle border
       /// color.
       /// </summary>
       public override System.Drawing.Color ColorTabPaintedButton_BorderColor_Idle
       {
           get
           {
               return colorTabPaintedButtonBorderColorIdle;
           }
           set
           {
               colorTabPaintedButtonBorderColorIdle = value;
           }
       }

       /// <summary>
       /// Hover border color. Color.Empty is accepted here as it is everywhere in this class.
       /// </summary>
       public override System.Drawing.Color ColorTabPaintedButton_BorderColor_Hover
       {
           get
           {
               return colorTabPaintedButtonBorderColorHover;
           }
           set
           {
               colorTabPaintedButtonBorderColorHover = value;
           }
       }

       /// <summary>
       /// Selected border color, the last of the color tab button's per-state values. It is set and
       /// read independently of the line and back colors.
       /// </summary>
       public override System.Drawing.Color ColorTabPaintedButton_BorderColor_Selected
       {
           get
           {
               return colorTabPaintedButtonBorderColorSelected;
           }
           set
           {
               colorTabPaintedButtonBorderColorSelected = value;
           }
       }

       /// <summary>
       /// The transparency control keeps its own pair of TransperancyRectangles colors, separate
       /// from the preview control's pair. Updating
       /// PreviewLineSettingsControl_TransperancyRectangles_Color1 does not change this one.
       /// </summary>
       public override System.Drawing.Color TransparencyControl_TransperancyRectangles_Color1
       {
           get
           {
               return transparencyControlTransperancyRectanglesColor1;
           }
           set
           {
               transparencyControlTransperancyRectanglesColor1 = value;
           }
       }

       /// <summary>
       /// Second TransperancyRectangles color of the transparency control. Color1 and Color2 are
       /// assigned and read separately.
       /// </summary>
       public override System.Drawing.Color TransparencyControl_TransperancyRectangles_Color2
       {
           get
           {
               return transparencyControlTransperancyRectanglesColor2;
           }
           set
           {
               transparencyControlTransperancyRectanglesColor2 = value;
           }
       }

       /// <summary>
       /// Selected color of the transparency control, stored in its own field and unaffected by
       /// either rectangle color.
       /// </summary>
       public override System.Drawing.Color TransparencyControl_SelectedColor
       {
           get
           {
               return transparencyControlSelectedColor;
           }
           set
           {
               transparencyControlSelectedColor = value;
           }
       }

       /// <summary>
       /// The color picker button control's border is described by two separate colors, Color1 and
       /// Color2. Each must be assigned on its own, since setting one leaves the other unchanged.
       /// </summary>
       public override System.Drawing.Color ColorPickerButtonControl_Border_Color1
       {
           get
           {
               return colorPickerButtonControlBorderColor1;
           }
           set
           {
               colorPickerButtonControlBorderColor1 = value;
           }
       }

       /// <summary>
       /// Second border color of the color picker button control, independent of Border_Color1.
       /// </summary>
       public override System.Drawing.Color ColorPickerButtonControl_Border_Color2
       {
           get
           {
               return colorPickerButtonControlBorderColor2;
           }
           set
           {
               colorPickerButtonControlBorderColor2 = value;
           }
       }

       /// <summary>
       /// The palette entries from White onward are plain stored colors. None is computed from
       /// another, so changing one entry changes no other entry.
       /// </summary>
       public override System.Drawing.Color ColorPickerControl_White
       {
           get
           {
               return colorPickerControlWhite;
           }
           set
           {
               colorPickerControlWhite = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_LightGray1
       {
           get
           {
               return colorPickerControlLightGray1;
           }
           set
           {
               colorPickerControlLightGray1 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_LightGray2
       {
           get
           {
               return colorPickerControlLightGray2;
           }
           set
           {
               colorPickerControlLightGray2 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_LightGray3
       {
           get
           {
               return colorPickerControlLightGray3;
           }
           set
           {
               colorPickerControlLightGray3 = value;
           }
       }

       /// <summary>
       /// Gray1 and Gray2 are two separate fields. Nothing orders the gray entries by brightness;
       /// each simply returns what was last assigned.
       /// </summary>
       public override System.Drawing.Color ColorPickerControl_Gray1
       {
           get
           {
               return colorPickerControlGray1;
           }
           set
           {
               colorPickerControlGray1 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_Gray2
       {
           get
           {
               return colorPickerControlGray2;
           }
           set
           {
               colorPickerControlGray2 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_DarkGray1
       {
           get
           {
               return colorPickerControlDarkGray1;
           }
           set
           {
               colorPickerControlDarkGray1 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_DarkGray2
       {
           get
           {
               return colorPickerControlDarkGray2;
           }
           set
           {
               colorPickerControlDarkGray2 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_DarkGray3
       {
           get
           {
               return colorPickerControlDarkGray3;
           }
           set
           {
               colorPickerControlDarkGray3 = value;
           }
       }

       /// <summary>
       /// Black is an ordinary settable field, like White. Assigning another color here changes
       /// only what this property returns.
       /// </summary>
       public override System.Drawing.Color ColorPickerControl_Black
       {
           get
           {
               return colorPickerControlBlack;
           }
           set
           {
               colorPickerControlBlack = value;
           }
       }

       /// <summary>
       /// The base hues (Red through Pink) are independent of their light and dark variants. For
       /// example, assigning a new value to ColorPickerControl_Red leaves LightRed1 through
       /// DarkRed2 returning their previous values.
       /// </summary>
       public override System.Drawing.Color ColorPickerControl_Red
       {
           get
           {
               return colorPickerControlRed;
           }
           set
           {
               colorPickerControlRed = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_Orange
       {
           get
           {
               return colorPickerControlOrange;
           }
           set
           {
               colorPickerControlOrange = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_Yellow
       {
           get
           {
               return colorPickerControlYellow;
           }
           set
           {
               colorPickerControlYellow = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_Green1
       {
           get
           {
               return colorPickerControlGreen1;
           }
           set
           {
               colorPickerControlGreen1 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_Green2
       {
           get
           {
               return colorPickerControlGreen2;
           }
           set
           {
               colorPickerControlGreen2 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_Cyan
       {
           get
           {
               return colorPickerControlCyan;
           }
           set
           {
               colorPickerControlCyan = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_Blue
       {
           get
           {
               return colorPickerControlBlue;
           }
           set
           {
               colorPickerControlBlue = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_Purple1
       {
           get
           {
               return colorPickerControlPurple1;
           }
           set
           {
               colorPickerControlPurple1 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_Purple2
       {
           get
           {
               return colorPickerControlPurple2;
           }
           set
           {
               colorPickerControlPurple2 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_Pink
       {
           get
           {
               return colorPickerControlPink;
           }
           set
           {
               colorPickerControlPink = value;
           }
       }

       /// <summary>
       /// Each hue's light variants (numbered 1 to 4) and dark variants (1 and 2) are stored, not
       /// derived. No tinting or shading of ColorPickerControl_Red happens when they are read.
       /// </summary>
       public override System.Drawing.Color ColorPickerControl_LightRed1
       {
           get
           {
               return colorPickerControlLightRed1;
           }
           set
           {
               colorPickerControlLightRed1 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_LightRed2
       {
           get
           {
               return colorPickerControlLightRed2;
           }
           set
           {
               colorPickerControlLightRed2 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_LightRed3
       {
           get
           {
               return colorPickerControlLightRed3;
           }
           set
           {
               colorPickerControlLightRed3 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_LightRed4
       {
           get
           {
               return colorPickerControlLightRed4;
           }
           set
           {
               colorPickerControlLightRed4 = value;
           }
       }

       /// <summary>
       /// DarkRed1 and DarkRed2 are separate fields, and changing either leaves the LightRed
       /// entries and the base red unchanged.
       /// </summary>
       public override System.Drawing.Color ColorPickerControl_DarkRed1
       {
           get
           {
               return colorPickerControlDarkRed1;
           }
           set
           {
               colorPickerControlDarkRed1 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_DarkRed2
       {
           get
           {
               return colorPickerControlDarkRed2;
           }
           set
           {
               colorPickerControlDarkRed2 = value;
           }
       }

       /// <summary>
       /// The orange variants follow the red pattern: four light and two dark entries, each its own
       /// field and unrelated to ColorPickerControl_Orange at run time.
       /// </summary>
       public override System.Drawing.Color ColorPickerControl_LightOrange1
       {
           get
           {
               return colorPickerControlLightOrange1;
           }
           set
           {
               colorPickerControlLightOrange1 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_LightOrange2
       {
           get
           {
               return colorPickerControlLightOrange2;
           }
           set
           {
               colorPickerControlLightOrange2 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_LightOrange3
       {
           get
           {
               return colorPickerControlLightOrange3;
           }
           set
           {
               colorPickerControlLightOrange3 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_LightOrange4
       {
           get
           {
               return colorPickerControlLightOrange4;
           }
           set
           {
               colorPickerControlLightOrange4 = value;
           }
       }

       /// <summary>
       /// DarkOrange1 and DarkOrange2 are read and written independently of each other and of the
       /// light orange entries.
       /// </summary>
       public override System.Drawing.Color ColorPickerControl_DarkOrange1
       {
           get
           {
               return colorPickerControlDarkOrange1;
           }
           set
           {
               colorPickerControlDarkOrange1 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_DarkOrange2
       {
           get
           {
               return colorPickerControlDarkOrange2;
           }
           set
           {
               colorPickerControlDarkOrange2 = value;
           }
       }

       /// <summary>
       /// The yellow variants are likewise stored one field per entry. Assigning
       /// ColorPickerControl_Yellow does not refresh them.
       /// </summary>
       public override System.Drawing.Color ColorPickerControl_LightYellow1
       {
           get
           {
               return colorPickerControlLightYellow1;
           }
           set
           {
               colorPickerControlLightYellow1 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_LightYellow2
       {
           get
           {
               return colorPickerControlLightYellow2;
           }
           set
           {
               colorPickerControlLightYellow2 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_LightYellow3
       {
           get
           {
               return colorPickerControlLightYellow3;
           }
           set
           {
               colorPickerControlLightYellow3 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_LightYellow4
       {
           get
           {
               return colorPickerControlLightYellow4;
           }
           set
           {
               colorPickerControlLightYellow4 = value;
           }
       }

       /// <summary>
       /// The dark yellow entries close the yellow group. Each keeps its own value until it is
       /// assigned directly.
       /// </summary>
       public override System.Drawing.Color ColorPickerControl_DarkYellow1
       {
           get
           {
               return colorPickerControlDarkYellow1;
           }
           set
           {
               colorPickerControlDarkYellow1 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_DarkYellow2
       {
           get
           {
               return colorPickerControlDarkYellow2;
           }
           set
           {
               colorPickerControlDarkYellow2 = value;
           }
       }

       /// <summary>
       /// Green1's variants use a Green1Light and Green1Dark naming in place of a LightGreen form.
       /// They are still separate fields with no tie to ColorPickerControl_Green1.
       /// </summary>
       public override System.Drawing.Color ColorPickerControl_Green1Light1
       {
           get
           {
               return colorPickerControlGreen1Light1;
           }
           set
           {
               colorPickerControlGreen1Light1 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_Green1Light2
       {
           get
           {
               return colorPickerControlGreen1Light2;
           }
           set
           {
               colorPickerControlGreen1Light2 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_Green1Light3
       {
           get
           {
               return colorPickerControlGreen1Light3;
           }
           set
           {
               colorPickerControlGreen1Light3 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_Green1Light4
       {
           get
           {
               return colorPickerControlGreen1Light4;
           }
           set
           {
               colorPickerControlGreen1Light4 = value;
           }
       }

       /// <summary>
       /// Green1Dark1 and Green1Dark2 are independent, and setting either leaves the Green1Light
       /// entries as they were.
       /// </summary>
       public override System.Drawing.Color ColorPickerControl_Green1Dark1
       {
           get
           {
               return colorPickerControlGreen1Dark1;
           }
           set
           {
               colorPickerControlGreen1Dark1 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_Green1Dark2
       {
           get
           {
               return colorPickerControlGreen1Dark2;
           }
           set
           {
               colorPickerControlGreen1Dark2 = value;
           }
       }

       /// <summary>
       /// Green2 has its own six variants, separate from Green1's. Changing
       /// ColorPickerControl_Green2Light1 does not affect ColorPickerControl_Green1Light1.
       /// </summary>
       public override System.Drawing.Color ColorPickerControl_Green2Light1
       {
           get
           {
               return colorPickerControlGreen2Light1;
           }
           set
           {
               colorPickerControlGreen2Light1 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_Green2Light2
       {
           get
           {
               return colorPickerControlGreen2Light2;
           }
           set
           {
               colorPickerControlGreen2Light2 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_Green2Light3
       {
           get
           {
               return colorPickerControlGreen2Light3;
           }
           set
           {
               colorPickerControlGreen2Light3 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_Green2Light4
       {
           get
           {
               return colorPickerControlGreen2Light4;
           }
           set
           {
               colorPickerControlGreen2Light4 = value;
           }
       }

       /// <summary>
       /// The dark Green2 entries are stored apart from the light ones and from
       /// ColorPickerControl_Green2.
       /// </summary>
       public override System.Drawing.Color ColorPickerControl_Green2Dark1
       {
           get
           {
               return colorPickerControlGreen2Dark1;
           }
           set
           {
               colorPickerControlGreen2Dark1 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_Green2Dark2
       {
           get
           {
               return colorPickerControlGreen2Dark2;
           }
           set
           {
               colorPickerControlGreen2Dark2 = value;
           }
       }

       /// <summary>
       /// The cyan variants follow the LightCyan and DarkCyan naming used for red, orange and
       /// yellow. Each is a plain field with no computation.
       /// </summary>
       public override System.Drawing.Color ColorPickerControl_LightCyan1
       {
           get
           {
               return colorPickerControlLightCyan1;
           }
           set
           {
               colorPickerControlLightCyan1 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_LightCyan2
       {
           get
           {
               return colorPickerControlLightCyan2;
           }
           set
           {
               colorPickerControlLightCyan2 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_LightCyan3
       {
           get
           {
               return colorPickerControlLightCyan3;
           }
           set
           {
               colorPickerControlLightCyan3 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_LightCyan4
       {
           get
           {
               return colorPickerControlLightCyan4;
           }
           set
           {
               colorPickerControlLightCyan4 = value;
           }
       }

       /// <summary>
       /// DarkCyan1 and DarkCyan2 are independent of each other and of ColorPickerControl_Cyan.
       /// </summary>
       public override System.Drawing.Color ColorPickerControl_DarkCyan1
       {
           get
           {
               return colorPickerControlDarkCyan1;
           }
           set
           {
               colorPickerControlDarkCyan1 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_DarkCyan2
       {
           get
           {
               return colorPickerControlDarkCyan2;
           }
           set
           {
               colorPickerControlDarkCyan2 = value;
           }
       }

       /// <summary>
       /// The blue variants are four light and two dark stored colors. None of them changes when
       /// ColorPickerControl_Blue is assigned.
       /// </summary>
       public override System.Drawing.Color ColorPickerControl_LightBlue1
       {
           get
           {
               return colorPickerControlLightBlue1;
           }
           set
           {
               colorPickerControlLightBlue1 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_LightBlue2
       {
           get
           {
               return colorPickerControlLightBlue2;
           }
           set
           {
               colorPickerControlLightBlue2 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_LightBlue3
       {
           get
           {
               return colorPickerControlLightBlue3;
           }
           set
           {
               colorPickerControlLightBlue3 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_LightBlue4
       {
           get
           {
               return colorPickerControlLightBlue4;
           }
           set
           {
               colorPickerControlLightBlue4 = value;
           }
       }

       /// <summary>
       /// DarkBlue1 and DarkBlue2 close the blue group, each holding only what was last assigned to
       /// it.
       /// </summary>
       public override System.Drawing.Color ColorPickerControl_DarkBlue1
       {
           get
           {
               return colorPickerControlDarkBlue1;
           }
           set
           {
               colorPickerControlDarkBlue1 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_DarkBlue2
       {
           get
           {
               return colorPickerControlDarkBlue2;
           }
           set
           {
               colorPickerControlDarkBlue2 = value;
           }
       }

       /// <summary>
       /// Purple1's variants use the Purple1Light and Purple1Dark naming, like Green1. They are
       /// unrelated at run time to ColorPickerControl_Purple1.
       /// </summary>
       public override System.Drawing.Color ColorPickerControl_Purple1Light1
       {
           get
           {
               return colorPickerControlPurple1Light1;
           }
           set
           {
               colorPickerControlPurple1Light1 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_Purple1Light2
       {
           get
           {
               return colorPickerControlPurple1Light2;
           }
           set
           {
               colorPickerControlPurple1Light2 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_Purple1Light3
       {
           get
           {
               return colorPickerControlPurple1Light3;
           }
           set
           {
               colorPickerControlPurple1Light3 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_Purple1Light4
       {
           get
           {
               return colorPickerControlPurple1Light4;
           }
           set
           {
               colorPickerControlPurple1Light4 = value;
           }
       }

       /// <summary>
       /// The dark Purple1 entries are set and read separately from the light entries.
       /// </summary>
       public override System.Drawing.Color ColorPickerControl_Purple1Dark1
       {
           get
           {
               return colorPickerControlPurple1Dark1;
           }
           set
           {
               colorPickerControlPurple1Dark1 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_Purple1Dark2
       {
           get
           {
               return colorPickerControlPurple1Dark2;
           }
           set
           {
               colorPickerControlPurple1Dark2 = value;
           }
       }

       /// <summary>
       /// Purple2's variants form a set separate from Purple1's. Assigning a Purple2 entry leaves
       /// every Purple1 entry unchanged.
       /// </summary>
       public override System.Drawing.Color ColorPickerControl_Purple2Light1
       {
           get
           {
               return colorPickerControlPurple2Light1;
           }
           set
           {
               colorPickerControlPurple2Light1 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_Purple2Light2
       {
           get
           {
               return colorPickerControlPurple2Light2;
           }
           set
           {
               colorPickerControlPurple2Light2 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_Purple2Light3
       {
           get
           {
               return colorPickerControlPurple2Light3;
           }
           set
           {
               colorPickerControlPurple2Light3 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_Purple2Light4
       {
           get
           {
               return colorPickerControlPurple2Light4;
           }
           set
           {
               colorPickerControlPurple2Light4 = value;
           }
       }

       /// <summary>
       /// Purple2Dark1 and Purple2Dark2 are independent fields, like every other dark variant in
       /// the palette.
       /// </summary>
       public override System.Drawing.Color ColorPickerControl_Purple2Dark1
       {
           get
           {
               return colorPickerControlPurple2Dark1;
           }
           set
           {
               colorPickerControlPurple2Dark1 = value;
           }
       }

       public override System.Drawing.Color ColorPickerControl_Purple2Dark2
       {
           get
           {
               return colorPickerControlPurple2Dark2;
           }
           set
           {
               colorPickerControlPurple2Dark2 = value;
           }
       }

       /// <summary>
       /// This value is stored separately from ColorPickerControl_Pink, which uses the field colorPickerControlPink.
       /// </summary>
       public override System.Drawing.Color ColorPickerControl_LightPink1
       {
           get
           {
               return colorPickerControlLightPink1;
           }
           // The setter accepts any Color, including Color.Empty or a value with an alpha below
           // 255, and stores it unchanged.
           set
           {
               colorPickerControlLightPink1 = value;
           }
       }
   }
}
