/*
 * Holds the light theme's values for chart settings icons, the publish-chart toolbar and dialog,
 * comparison series colors, series context-menu images, the drawings, delayed-data and trades
 * buttons, the values screen and a numbered drawing palette. Every member overrides a cls_Theme
 * property with a getter that returns one backing field and a setter that replaces it, so code
 * holding only a cls_Theme reference reaches these values through virtual dispatch. No accessor
 * computes, validates, caches or raises a notification, so a change is seen only at the next read.
 * Images and the color array are passed by reference, while Color values are copied.
 */
using System.Drawing;


namespace ObtaRia
{
    public partial class cls_Theme_Light : cls_Theme
    {
        /// <summary>
        /// The price-style settings icon is stored exactly as given; assigning null stores null,
        /// and the getter then returns null, because neither accessor checks the value.
        /// </summary>
        public override Image Chart_Properties_PriceStyleSettings_Icon
        {
            get
            {
                // Returns the same Image instance that was last assigned, not a clone, so a caller
                // that disposes of it or draws on it affects every later reader of this theme.
                return priceStyleSettingsIcon;
            }
            set
            {
                // Only the reference is swapped; the image held before is not disposed here, so
                // whoever created it still decides when to release it.
                priceStyleSettingsIcon = value;
            }
        }

        /// <summary>
        /// X-axis settings icon, reached through the base-class property, so settings code holding
        /// a cls_Theme gets this light-theme image without knowing the concrete type.
        /// </summary>
        public override Image Chart_Properties_XAxisSettings_Icon
        {
            get
            {
                return xAxisSettingsIcon;
            }
            set
            {
                // Assigning a new icon has no effect on a control that has already read the old
                // one; that control keeps its own reference until it reads the property again.
                xAxisSettingsIcon = value;
            }
        }

        /// <summary>
        /// Y-axis chart settings icon, stored and returned with the same reference semantics as the
        /// other two axis and style icons, and with no fallback image when it is unset.
        /// </summary>
        public override Image Chart_Properties_YAxisChartSettings_Icon
        {
            get
            {
                return yAxisChartSettingsIcon;
            }
            set
            {
                yAxisChartSettingsIcon = value;
            }
        }

        /// <summary>
        /// The bold and italic text-tab images are two independent fields, so replacing one leaves
        /// the other unchanged and the two can come from different image sets.
        /// </summary>
        public override Image Chart_Properties_TextTabSettings_Bold
        {
            get
            {
                return textTabSettingsBold;
            }
            set
            {
                textTabSettingsBold = value;
            }
        }

        /// <summary>
        /// Italic counterpart of the bold image; like every Image member here it returns whatever
        /// was last stored, including null.
        /// </summary>
        public override Image Chart_Properties_TextTabSettings_Italic
        {
            get
            {
                return textTabSettingsItalic;
            }
            set
            {
                textTabSettingsItalic = value;
            }
        }

        /// <summary>
        /// The toolbar publish button has a normal and a hover background in separate fields;
        /// nothing here chooses between them, which is left to the control that reads both.
        /// </summary>
        public override Color ToolBar_PublishChart_Button_BackColor
        {
            get
            {
                // Color is a value type, so the caller receives a copy, and nothing done to that
                // copy can change the stored background; only the setter can.
                return toolBarPublishChartButtonBackColor;
            }
            set
            {
                toolBarPublishChartButtonBackColor = value;
            }
        }

        /// <summary>
        /// Hover background for the toolbar publish button; setting it does not adjust the normal
        /// background, so the pair only stays matched if both are assigned.
        /// </summary>
        public override Color ToolBar_PublishChart_Button_HoverBackColor
        {
            get
            {
                return toolBarPublishChartButtonHoverBackColor;
            }
            set
            {
                toolBarPublishChartButtonHoverBackColor = value;
            }
        }

        /// <summary>
        /// The chart's own publish button keeps four colors, a background and a text color, each in
        /// an idle and a hover form, and all four are separate from the toolbar button colors
        /// above.
        /// </summary>
        public override Color Chart_PublishChart_Button_BackColor_Idle
        {
            get
            {
                return chartPublishChartButtonBackColorIdle;
            }
            set
            {
                chartPublishChartButtonBackColorIdle = value;
            }
        }

        /// <summary>
        /// Hover background for the chart publish button, independent of the idle one; a theme that
        /// sets only the idle color leaves whatever this field already held.
        /// </summary>
        public override Color Chart_PublishChart_Button_BackColor_Hover
        {
            get
            {
                return chartPublishChartButtonBackColorHover;
            }
            set
            {
                chartPublishChartButtonBackColorHover = value;
            }
        }

        /// <summary>
        /// Idle text color for the chart publish button; pairing it with a suitable idle background
        /// is up to whoever sets the two properties.
        /// </summary>
        public override Color Chart_PublishChart_Button_TextColor_Idle
        {
            get
            {
                return chartPublishChartButtonTextColorIdle;
            }
            set
            {
                chartPublishChartButtonTextColorIdle = value;
            }
        }

        /// <summary>
        /// Hover text color, read separately from the idle one, so a control switching state must
        /// read both properties to swap between them.
        /// </summary>
        public override Color Chart_PublishChart_Button_TextColor_Hover
        {
            get
            {
                return chartPublishChartButtonTextColorHover;
            }
            set
            {
                chartPublishChartButtonTextColorHover = value;
            }
        }

        /// <summary>
        /// The checked and unchecked check-box images form a pair; replacing just one can leave the
        /// two states drawn from different image sets.
        /// </summary>
        public override Image Chart_PublishChart_CheckBox_Checked
        {
            get
            {
                return chartPublishChartCheckBoxChecked;
            }
            set
            {
                chartPublishChartCheckBoxChecked = value;
            }
        }

        /// <summary>
        /// Unchecked state image; as with its checked partner, the getter returns the stored
        /// reference and draws nothing itself.
        /// </summary>
        public override Image Chart_PublishChart_CheckBox_UnChecked
        {
            get
            {
                return chartPublishChartCheckBoxUnChecked;
            }
            set
            {
                chartPublishChartCheckBoxUnChecked = value;
            }
        }

        /// <summary>
        /// Three publish-chart images follow, each in its own field and with no link between them,
        /// so replacing one does not touch the others.
        /// </summary>
        public override Image Chart_PublishChart_Image
        {
            get
            {
                return chartPublishChartImage;
            }
            set
            {
                chartPublishChartImage = value;
            }
        }

        /// <summary>
        /// Image shown for the interactive publish option; the getter returns the live reference,
        /// so disposing of it elsewhere leaves this property pointing at a disposed image.
        /// </summary>
        public override Image Chart_PublishChart_InteractiveChart
        {
            get
            {
                return chartPublishChartInteractiveChart;
            }
            set
            {
                chartPublishChartInteractiveChart = value;
            }
        }
        /// <summary>
        /// Publish-chart icon, separate from the toolbar colors and the dialog images, so each
        /// piece of the publish UI can be restyled on its own.
        /// </summary>
        public override Image Chart_PublishChart_Icon
        {
            get
            {
                return chartPublishChartIcon;
            }
            set
            {
                chartPublishChartIcon = value;
            }
        }

        /// <summary>
        /// Despite the name, this member holds an Image rather than a pen object, and it is stored
        /// and returned like every other image member.
        /// </summary>
        public override Image Chart_Publish_Chart_Pen
        {
            get
            {
                return chartPublishChartPen;
            }
            set
            {
                chartPublishChartPen = value;
            }
        }

        /// <summary>
        /// File icon for the publishing UI; the setter accepts any Image, including null, without
        /// checking its size or format.
        /// </summary>
        public override Image Chart_Publish_Chart_File_Icon
        {
            get
            {
                return chartPublishChartFileIcon;
            }
            set
            {
                chartPublishChartFileIcon = value;
            }
        }
        /// <summary>
        /// Image for the publish-chart context menu; this one reference is handed to every reader,
        /// not a copy per menu.
        /// </summary>
        public override Image Chart_Publish_Chart_ContextMenu
        {
            get
            {
                return chartPublishChartContextMenu;
            }
            set
            {
                chartPublishChartContextMenu = value;
            }
        }

        /// <summary>
        /// The general and sector index colors for comparison charts are single values, while
        /// company colors come as an array, so any number of companies can be given colors.
        /// </summary>
        public override Color Chart_Comparizon_GeneralIndexColor
        {
            get
            {
                return chartComparizonGeneralIndexColor;
            }
            set
            {
                chartComparizonGeneralIndexColor = value;
            }
        }

        /// <summary>
        /// Sector index color, a plain stored value that does not depend on the general index color
        /// set above.
        /// </summary>
        public override Color Chart_Comparizon_SectorIndexColor
        {
            get
            {
                return chartComparizonSectorIndexColor;
            }
            set
            {
                chartComparizonSectorIndexColor = value;
            }
        }

        /// <summary>
        /// The getter returns the array itself, so writing an element of the returned array changes
        /// this theme's company colors for every later reader without calling the setter.
        /// </summary>
        public override Color[] Chart_Comparizon_CompanyIndexColors
        {
            get
            {
                // No copy is made on read; a reader that needs a private palette must clone the
                // array before changing it.
                return chartComparizonCompanyIndexColors;
            }
            set
            {
                // Stores the caller's array without copying it, so later edits made through that
                // array show up here, and assigning null makes the getter return null.
                chartComparizonCompanyIndexColors = value;
            }
        }

        /// <summary>
        /// Series context-menu images: remove, color, up color, down color, line shape, line size,
        /// line style and properties each have their own field and can be set one at a time.
        /// </summary>
        public override Image ChartSeries_ContextMenu_RemoveImage
        {
            get
            {
                return chartSeriesContextMenuRemoveImage;
            }
            set
            {
                chartSeriesContextMenuRemoveImage = value;
            }
        }
        /// <summary>
        /// Image for the series color item, separate from the up and down color images that follow.
        /// </summary>
        public override Image ChartSeries_ContextMenu_ColorImage
        {
            get
            {
                return chartSeriesContextMenuColorImage;
            }
            set
            {
                chartSeriesContextMenuColorImage = value;
            }
        }

        /// <summary>
        /// The up and down color images are two distinct properties, so a menu that offers both
        /// needs both assigned.
        /// </summary>
        public override Image ChartSeries_ContextMenu_UpColorImage
        {
            get
            {
                return chartSeriesContextMenuUpColorImage;
            }
            set
            {
                chartSeriesContextMenuUpColorImage = value;
            }
        }
        /// <summary>
        /// Down-color image, stored and returned without any link to its up-color partner.
        /// </summary>
        public override Image ChartSeries_ContextMenu_DownColorImage
        {
            get
            {
                return chartSeriesContextMenuDownColorImage;
            }
            set
            {
                chartSeriesContextMenuDownColorImage = value;
            }
        }
        /// <summary>
        /// The line shape, size and style images are independent; changing one does not update the
        /// other two.
        /// </summary>
        public override Image ChartSeries_ContextMenu_LineShapeImage
        {
            get
            {
                return chartSeriesContextMenuLineShapeImage;
            }
            set
            {
                chartSeriesContextMenuLineShapeImage = value;
            }
        }
        public override Image ChartSeries_ContextMenu_LineSizeImage
        {
            get
            {
                return chartSeriesContextMenuLineSizeImage;
            }
            set
            {
                chartSeriesContextMenuLineSizeImage = value;
            }
        }
        public override Image ChartSeries_ContextMenu_LineStyleImage
        {
            get
            {
                return chartSeriesContextMenuLineStyleImage;
            }
            set
            {
                chartSeriesContextMenuLineStyleImage = value;
            }
        }
        /// <summary>
        /// Image for the series properties item, the last of the series context-menu images in this
        /// class.
        /// </summary>
        public override Image ChartSeries_ContextMenu_PropertiesImage
        {
            get
            {
                return chartSeriesContextMenuPropertiesImage;
            }
            set
            {
                chartSeriesContextMenuPropertiesImage = value;
            }
        }
        /// <summary>
        /// The drawings panel uses four icons, for drawings, folder, tick and remove, plus the
        /// image below, each held in its own field.
        /// </summary>
        public override Image Chart_MyDrawings_DrawingsIcon
        {
            get
            {
                return chartMyDrawingsDrawingsIcon;
            }
            set
            {
                chartMyDrawingsDrawingsIcon = value;
            }
        }
        /// <summary>
        /// Folder icon; several tree nodes or buttons can use this same reference, since the getter
        /// always returns the one stored instance.
        /// </summary>
        public override Image Chart_MyDrawings_FolderIcon
        {
            get
            {
                return chartMyDrawingsFolderIcon;
            }
            set
            {
                chartMyDrawingsFolderIcon = value;
            }
        }
        /// <summary>
        /// Tick icon, returned exactly as stored, so a null assignment reaches every consumer
        /// unchanged.
        /// </summary>
        public override Image Chart_MyDrawings_TickIcon
        {
            get
            {
                return chartMyDrawingsTickIcon;
            }
            set
            {
                chartMyDrawingsTickIcon = value;
            }
        }
        public override Image Chart_MyDrawings_Remove
        {
            get
            {
                return chartMyDrawingsRemove;
            }
            set
            {
                chartMyDrawingsRemove = value;
            }
        }
        /// <summary>
        /// Despite its name, this property applies no special treatment: it returns whatever image
        /// was last assigned, null or not, just like its neighbours.
        /// </summary>
        public override Image Chart_MyDrawings_Null_Image
        {
            get
            {
                return chartMyDrawingsNullImage;
            }
            set
            {
                chartMyDrawingsNullImage = value;
            }
        }
        /// <summary>
        /// The drawings button keeps a background, a border and a text color, each in an idle and a
        /// hover form, making six independent values.
        /// </summary>
        public override Color Chart_MyDrawings_Button_BackColor_Idle
        {
            get
            {
                return chartMyDrawingsButtonBackColorIdle;
            }
            set
            {
                chartMyDrawingsButtonBackColorIdle = value;
            }
        }
        public override Color Chart_MyDrawings_Button_BackColor_Hover
        {
            get
            {
                return chartMyDrawingsButtonBackColorHover;
            }
            set
            {
                chartMyDrawingsButtonBackColorHover = value;
            }
        }
        /// <summary>
        /// Border colors have their own idle and hover pair, so a border can stay fixed while the
        /// background changes on hover, or the reverse.
        /// </summary>
        public override Color Chart_MyDrawings_Button_BorderColor_Idle
        {
            get
            {
                return chartMyDrawingsButtonBorderColorIdle;
            }
            set
            {
                chartMyDrawingsButtonBorderColorIdle = value;
            }
        }
        public override Color Chart_MyDrawings_Button_BorderColor_Hover
        {
            get
            {
                return chartMyDrawingsButtonBorderColorHover;
            }
            set
            {
                chartMyDrawingsButtonBorderColorHover = value;
            }
        }
        /// <summary>
        /// Idle text color; readability against the idle background depends only on the values a
        /// theme assigns, since nothing here compares them.
        /// </summary>
        public override Color Chart_MyDrawings_Button_TextColor_Idle
        {
            get
            {
                return chartMyDrawingsButtonTextColorIdle;
            }
            set
            {
                chartMyDrawingsButtonTextColorIdle = value;
            }
        }
        public override Color Chart_MyDrawings_Button_TextColor_Hover
        {
            get
            {
                return chartMyDrawingsButtonTextColorHover;
            }
            set
            {
                chartMyDrawingsButtonTextColorHover = value;
            }
        }
        /// <summary>
        /// The delayed-data button has idle and hover backgrounds and borders, but its text has one
        /// property with no hover form.
        /// </summary>
        public override Color Chart_DelayedData_Button_BackColor_Idle
        {
            get
            {
                return chartDelayedDataButtonBackColorIdle;
            }
            set
            {
                chartDelayedDataButtonBackColorIdle = value;
            }
        }
        public override Color Chart_DelayedData_Button_BackColor_Hover
        {
            get
            {
                return chartDelayedDataButtonBackColorHover;
            }
            set
            {
                chartDelayedDataButtonBackColorHover = value;
            }
        }
        /// <summary>
        /// Idle border for the delayed-data button, held apart from the drawings and trades button
        /// borders so each button can differ.
        /// </summary>
        public override Color Chart_DelayedData_Button_BorderColor_Idle
        {
            get
            {
                return chartDelayedDataButtonBorderColorIdle;
            }
            set
            {
                chartDelayedDataButtonBorderColorIdle = value;
            }
        }
        public override Color Chart_DelayedData_Button_BorderColor_Hover
        {
            get
            {
                return chartDelayedDataButtonBorderColorHover;
            }
            set
            {
                chartDelayedDataButtonBorderColorHover = value;
            }
        }
        /// <summary>
        /// The only delayed-data text color, read the same way whatever the button's state.
        /// </summary>
        public override Color Chart_DelayedData_Button_TextColor
        {
            get
            {
                return chartDelayedDataButtonTextColor;
            }
            set
            {
                chartDelayedDataButtonTextColor = value;
            }
        }
        /// <summary>
        /// The trades panel has a normal icon and a hidden-state icon; a control that toggles
        /// visibility must read both to switch between them.
        /// </summary>
        public override Image Chart_MyTrades_TradesIcon
        {
            get
            {
                return chartMyTradesTradesIcon;
            }
            set
            {
                chartMyTradesTradesIcon = value;
            }
        }
        public override Image Chart_MyTrades_TradesHiddenIcon
        {
            get
            {
                return chartMyTradesTradesHiddenIcon;
            }
            set
            {
                chartMyTradesTradesHiddenIcon = value;
            }
        }
        /// <summary>
        /// The trades button uses the same six-color layout as the drawings button, with separate
        /// fields, so the two buttons can be styled differently in one theme.
        /// </summary>
        public override Color Chart_MyTrades_Button_BackColor_Idle
        {
            get
            {
                return chartMyTradesButtonBackColorIdle;
            }
            set
            {
                chartMyTradesButtonBackColorIdle = value;
            }
        }
        public override Color Chart_MyTrades_Button_BackColor_Hover
        {
            get
            {
                return chartMyTradesButtonBackColorHover;
            }
            set
            {
                chartMyTradesButtonBackColorHover = value;
            }
        }
        /// <summary>
        /// Trades button border colors, idle then hover, with no shared value between them.
        /// </summary>
        public override Color Chart_MyTrades_Button_BorderColor_Idle
        {
            get
            {
                return chartMyTradesButtonBorderColorIdle;
            }
            set
            {
                chartMyTradesButtonBorderColorIdle = value;
            }
        }
        public override Color Chart_MyTrades_Button_BorderColor_Hover
        {
            get
            {
                return chartMyTradesButtonBorderColorHover;
            }
            set
            {
                chartMyTradesButtonBorderColorHover = value;
            }
        }
        /// <summary>
        /// Idle and hover text colors for the trades button; the getter returns the stored value
        /// directly, with no blending or contrast check.
        /// </summary>
        public override Color Chart_MyTrades_Button_TextColor_Idle
        {
            get
            {
                return chartMyTradesButtonTextColorIdle;
            }
            set
            {
                chartMyTradesButtonTextColorIdle = value;
            }
        }
        public override Color Chart_MyTrades_Button_TextColor_Hover
        {
            get
            {
                return chartMyTradesButtonTextColorHover;
            }
            set
            {
                chartMyTradesButtonTextColorHover = value;
            }
        }
        /// <summary>
        /// The values screen stores odd-row and even-row colors apart; these getters do not
        /// alternate anything, and which row uses which is decided by the reader.
        /// </summary>
        public override Color ChartValuesScreen_OddRowColor
        {
            get
            {
                return valuesScreenOddRowColor;
            }
            set
            {
                valuesScreenOddRowColor = value;
            }
        }
        public override Color ChartValuesScreen_EvenRowColor
        {
            get
            {
                return valuesScreenEvenRowColor;
            }
            set
            {
                valuesScreenEvenRowColor = value;
            }
        }
        /// <summary>
        /// Font color for the values screen, applied the same way to odd and even rows by anything
        /// that reads only this property.
        /// </summary>
        public override Color ChartValuesScreen_FontColor
        {
            get
            {
                return valuesScreenFontColor;
            }
            set
            {
                valuesScreenFontColor = value;
            }
        }
        /// <summary>
        /// Separator line color, independent of both row colors, so a separator stays visible only
        /// if the assigned colors differ.
        /// </summary>
        public override Color ChartValuesScreen_LineSeparatorColor
        {
            get
            {
                return valuesScreenLineSeparatorColor;
            }
            set
            {
                valuesScreenLineSeparatorColor = value;
            }
        }
        /// <summary>
        /// Default color for drawings, separate from the background color and from the numbered
        /// palette below.
        /// </summary>
        public override Color ChartDrawings_DefaultColor
        {
            get
            {
                return drawingsDefaultColor;
            }
            set
            {
                drawingsDefaultColor = value;
            }
        }
        /// <summary>
        /// Background color for drawings; a drawing whose color equals this value would not stand
        /// out, and nothing here prevents that.
        /// </summary>
        public override Color ChartDrawings_BackgroundColor
        {
            get
            {
                return drawingsBackgroundColor;
            }
            set
            {
                drawingsBackgroundColor = value;
            }
        }
        /// <summary>
        /// The numbered palette colors are separate fields rather than an array, so no index lookup
        /// or bounds check exists; choosing a color by number means choosing the property by name.
        /// </summary>
        public override Color ChartDrawings_Color1
        {
            get
            {
                return drawingsColor1;
            }
            set
            {
                drawingsColor1 = value;
            }
        }
        public override Color ChartDrawings_Color2
        {
            get
            {
                return drawingsColor2;
            }
            set
            {
                drawingsColor2 = value;
            }
        }
        public override Color ChartDrawings_Color3
        {
            get
            {
                return drawingsColor3;
            }
            set
            {
                drawingsColor3 = value;
            }
        }
        public override Color ChartDrawings_Color4
        {
            get
            {
                return drawingsColor4;
            }
            set
            {
                drawingsColor4 = value;
            }
        }
        public override Color ChartDrawings_Color5
        {
            get
            {
                return drawingsColor5;
            }
            set
            {
                drawingsColor5 = value;
            }
        }
        public override Color ChartDrawings_Color6
        {
            get
            {
                return drawingsColor6;
            }
            set
            {
                drawingsColor6 = value;
            }
        }
        /// <summary>
        /// Each numbered palette color can be replaced alone; setting one never shifts or renumbers
        /// the others.
        /// </summary>
        public override Color ChartDrawings_Color7
        {
            get
            {
                return drawingsColor7;
            }
            set
            {
                drawingsColor7 = value;
            }
        }
        public override Color ChartDrawings_Color8
        {
            get
            {
                return drawingsColor8;
            }
            set
            {
                drawingsColor8 = value;
            }
        }
        public override Color ChartDrawings_Color9
        {
            get
            {
                return drawingsColor9;
            }
            set
            {
                drawingsColor9 = value;
            }
        }
        public override Color ChartDrawings_Color10
        {
            get
            {
                return drawingsColor10;
            }
            set
            {
                drawingsColor10 = value;
            }
        }
        public override Color ChartDrawings_Color11
        {
            get
            {
                return drawingsColor11;
            }
            set
            {
                drawingsColor11 = value;
            }
        }
        public override Color ChartDrawings_Color12
        {
            get
            {
                return drawingsColor12;
            }
            set
            {
                drawingsColor12 = value;
            }
        }
        public override Color ChartDrawings_Color13
        {
            get
            {
                return drawingsColor13;
            }
            set
            {
                drawingsColor13 = value;
            }
        }
        public override Color ChartDrawings_Color14
        {
            get
            {
                return drawingsColor14;
            }
            set
            {
                drawingsColor14 = value;
            }
        }
        /// <summary>
        /// Palette colors are returned as stored, with no fallback to the default drawing color
        /// when a field has never been assigned.
        /// </summary>
        public override Color ChartDrawings_Color15
        {
            get
            {
                return drawingsColor15;
            }
            set
            {
                drawingsColor15 = value;
            }
        }
        public override Color ChartDrawings_Color16
        {
            get
            {
                return drawingsColor16;
            }
            set
            {
                drawingsColor16 = value;
            }
        }
        public override Color ChartDrawings_Color17
        {
            get
            {
                return drawingsColor17;
            }
            set
            {
                drawingsColor17 = value;
            }
        }
        public override Color ChartDrawings_Color18
        {
            get
            {
                return drawingsColor18;
            }
            set
            {
                drawingsColor18 = value;
            }
        }
        public override Color ChartDrawings_Color19
        {
            get
            {
                return drawingsColor19;
            }
            set
            {
                drawingsColor19 = value;
            }
        }
        public override Color ChartDrawings_Color20
        {
            get
            {
                return drawingsColor20;
            }
            set
            {
                drawingsColor20 = value;
            }
        }
        public override Color ChartDrawings_Color21
        {
            get
            {
                return drawingsColor21;
            }
            set
            {
                drawingsColor21 = value;
            }
        }
        public override Color ChartDrawings_Color22
        {
            get
            {
                return drawingsColor22;
            }
            set
            {
                drawingsColor22 = value;
            }
        }
        public override Color ChartDrawings_Color23
        {
            get
            {
                return drawingsColor23;
            }
            set
            {
                drawingsColor23 = value;
            }
        }
        public override Color ChartDrawings_Color24
        {
            get
            {
                return drawingsColor24;
            }
            set
            {
                drawingsColor24 = value;
            }
        }
        public override Color ChartDrawings_Color25
        {
            get
            {
                return drawingsColor25;
            }
            set
            {
                drawingsColor25 = value;
            }
        }
        /// <summary>
        /// The pitchfork colors sit between palette numbers 25 and 28 and are held in their own two
        /// fields, separate from the numbered palette.
        /// </summary>
        public override Color ChartDrawings_PitchFork_Color1
        {
            get
            {
                return drawingsPitchForkColor1;
            }
            set
            {
                drawingsPitchForkColor1 = value;
            }
        }
        /// <summary>
        /// Second pitchfork color, independent of the first, so the two stay matched only if both
        /// are set.
        /// </summary>
        public override Color ChartDrawings_PitchFork_Color2
        {
            get
            {
                return drawingsPitchForkColor2;
            }
            set
            {
                drawingsPitchForkColor2 = value;
            }
        }
        /// <summary>
        /// The numbered palette resumes here and continues to the end of the class with the same
        /// plain get and set pattern.
        /// </summary>
        public override Color ChartDrawings_Color28
        {
            get
            {
                return drawingsColor28;
            }
            set
            {
                drawingsColor28 = value;
            }
        }
        public override Color ChartDrawings_Color29
        {
            get
            {
                return drawingsColor29;
            }
            set
            {
                drawingsColor29 = value;
            }
        }
        public override Color ChartDrawings_Color30
        {
            get
            {
                return drawingsColor30;
            }
            set
            {
                drawingsColor30 = value;
            }
        }
        public override Color ChartDrawings_Color31
        {
            get
            {
                return drawingsColor31;
            }
            set
            {
                drawingsColor31 = value;
            }
        }
        public override Color ChartDrawings_Color32
        {
            get
            {
                return drawingsColor32;
            }
            set
            {
                drawingsColor32 = value;
            }
        }
        public override Color ChartDrawings_Color33
        {
            get
            {
                return drawingsColor33;
            }
            set
            {
                drawingsColor33 = value;
            }
        }
        public override Color ChartDrawings_Color34
        {
            get
            {
                return drawingsColor34;
            }
            set
            {
                drawingsColor34 = value;
            }
        }
        /// <summary>
        /// Assigning a palette color changes only this theme instance; other theme objects keep
        /// their own fields.
        /// </summary>
        public override Color ChartDrawings_Color35
        {
            get
            {
                return drawingsColor35;
            }
            set
            {
                drawingsColor35 = value;
            }
        }
        public override Color ChartDrawings_Color36
        {
            get
            {
                return drawingsColor36;
            }
            set
            {
                drawingsColor36 = value;
            }
        }
        public override Color ChartDrawings_Color37
        {
            get
            {
                return drawingsColor37;
            }
            set
            {
                drawingsColor37 = value;
            }
        }
        public override Color ChartDrawings_Color38
        {
            get
            {
                return drawingsColor38;
            }
            set
            {
                drawingsColor38 = value;
            }
        }
        public override Color ChartDrawings_Color39
        {
            get
            {
                return drawingsColor39;
            }
            set
            {
                drawingsColor39 = value;
            }
        }
        public override Color ChartDrawings_Color40
        {
            get
            {
                return drawingsColor40;
            }
            set
            {
                drawingsColor40 = value;
            }
        }
        public override Color ChartDrawings_Color41
        {
            get
            {
                return drawingsColor41;
            }
            set
            {
                drawingsColor41 = value;
            }
        }
        public override Color ChartDrawings_Color42
        {
            get
            {
                return drawingsColor42;
            }
            set
            {
                drawingsColor42 = value;
            }
        }
        public override Color ChartDrawings_Color43
        {
            get
            {
                return drawingsColor43;
            }
            set
            {
                drawingsColor43 = value;
            }
        }
        public override Color ChartDrawings_Color44
        {
            get
            {
                return drawingsColor44;
            }
            set
            {
                drawingsColor44 = value;
            }
        }
        /// <summary>
        /// Like every Color member here, the caller receives a copy, so no caller can change the
        /// stored palette entry except through the setter.
        /// </summary>
        public override Color ChartDrawings_Color45
        {
            get
            {
                return drawingsColor45;
            }
            set
            {
                drawingsColor45 = value;
            }
        }
        public override Color ChartDrawings_Color46
        {
            get
            {
                return drawingsColor46;
            }
            set
            {
                drawingsColor46 = value;
            }
        }
        public override Color ChartDrawings_Color47
        {
            get
            {
                return drawingsColor47;
            }
            set
            {
                drawingsColor47 = value;
            }
        }
        public override Color ChartDrawings_Color48
        {
            get
            {
                return drawingsColor48;
            }
            set
            {
                drawingsColor48 = value;
            }
        }
        public override Color ChartDrawings_Color49
        {
            get
            {
                return drawingsColor49;
            }
            set
            {
                drawingsColor49 = value;
            }
        }
        public override Color ChartDrawings_Color50
        {
            get
            {
                return drawingsColor50;
            }
            set
            {
                drawingsColor50 = value;
            }
        }
        public override Color ChartDrawings_Color51
        {
            get
            {
                return drawingsColor51;
            }
            set
            {
                drawingsColor51 = value;
            }
        }
        /// <summary>
        /// Palette entries near the end of the range work exactly like the earlier ones: one field,
        /// one getter, one setter, and no checks.
        /// </summary>
        public override Color ChartDrawings_Color52
        {
            get
            {
                return drawingsColor52;
            }
            set
            {
                drawingsColor52 = value;
            }
        }
        public override Color ChartDrawings_Color53
        {
            get
            {
                return drawingsColor53;
            }
            set
            {
                drawingsColor53 = value;
            }
        }
        public override Color ChartDrawings_Color54
        {
            get
            {
                return drawingsColor54;
            }
            set
            {
                drawingsColor54 = value;
            }
        }
        public override Color ChartDrawings_Color55
        {
            get
            {
                return drawingsColor55;
            }
            set
            {
                drawingsColor55 = value;
            }
        }
        public override Color ChartDrawings_Color56
        {
            get
            {
                return drawingsColor56;
            }
            set
            {
                drawingsColor56 = value;
            }
        }
        /// <summary>
        /// The last numbered palette color; like the others, it overrides the base property, so
        /// callers holding a cls_Theme reference read this light-theme value.
        /// </summary>
        public override Color ChartDrawings_Color57
        {
            get
            {
                return drawingsColor57;
            }
            set
            {
                drawingsColor57 = value;
            }
        }
    }
}
