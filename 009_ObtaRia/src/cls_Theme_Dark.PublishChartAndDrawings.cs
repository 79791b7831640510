/*
 * Holds a set of theme values for chart publishing, series context menus, the drawings list, the
 * delayed-data and trades buttons, the values grid and the drawing palette, each as an override of
 * a cls_Theme property backed by its own private field. Every accessor in this part only reads or
 * writes its field, with no checks, defaults, events or side effects, so a reader gets exactly
 * what was last assigned. Until something assigns them, Color fields read as Color.Empty, while
 * Image, Brush and Color[] fields read as null. Code holding a cls_Theme reference reaches these
 * values through virtual dispatch, so a write through either the base or the derived type lands in
 * the same field.
 */
using System.Drawing;

namespace ObtaRia
{
    public partial class cls_Theme_Dark : cls_Theme
    {
        /// <summary>
        /// Text colour for the publish-chart button in its idle state, paired with the hover field
        /// below. If it is never assigned it stays Color.Empty, whose alpha is zero, so text drawn
        /// with it through GDI+ does not show.
        /// </summary>
        private Color publishChartButtonTextColorIdle;
        /// <summary>
        /// Color is a value type, so the getter returns a copy. Changing the returned value leaves
        /// the stored field as it was, and only a new assignment through the setter changes what
        /// later readers get.
        /// </summary>
        public override Color Chart_PublishChart_Button_TextColor_Idle { get { return publishChartButtonTextColorIdle; } set { publishChartButtonTextColorIdle = value; } }

        private Color publishChartButtonTextColorHover;
        /// <summary>
        /// The hover value is independent of the idle value. Nothing here derives one from the
        /// other, so a button that switches between them only changes appearance on hover if the
        /// two were assigned different colours.
        /// </summary>
        public override Color Chart_PublishChart_Button_TextColor_Hover { get { return publishChartButtonTextColorHover; } set { publishChartButtonTextColorHover = value; } }

        /// <summary>
        /// The checked and unchecked images are separate references with no link between them. A
        /// caller that shows a checkbox state picks one of the two, and gets null for whichever was
        /// never assigned.
        /// </summary>
        private Image publishChartCheckBoxChecked;
        /// <summary>
        /// Image is a reference type, so the getter hands back the same instance on each read.
        /// Disposing or editing the returned image affects every other reader of this property
        /// until a new image is assigned.
        /// </summary>
        public override Image Chart_PublishChart_CheckBox_Checked { get { return publishChartCheckBoxChecked; } set { publishChartCheckBoxChecked = value; } }

        private Image publishChartCheckBoxUnChecked;
        public override Image Chart_PublishChart_CheckBox_UnChecked { get { return publishChartCheckBoxUnChecked; } set { publishChartCheckBoxUnChecked = value; } }

        /// <summary>
        /// The general publish-chart image, the interactive-chart image and the icon below are
        /// three distinct slots. Assigning one does not fill the others.
        /// </summary>
        private Image publishChartImage;
        public override Image Chart_PublishChart_Image { get { return publishChartImage; } set { publishChartImage = value; } }

        private Image publishChartInteractiveChart;
        public override Image Chart_PublishChart_InteractiveChart { get { return publishChartInteractiveChart; } set { publishChartInteractiveChart = value; } }

        /// <summary>
        /// Reads return the stored reference directly, so two controls using this icon share one
        /// Image object rather than getting separate copies.
        /// </summary>
        private Image publishChartIcon;
        public override Image Chart_PublishChart_Icon { get { return publishChartIcon; } set { publishChartIcon = value; } }

        /// <summary>
        /// The three properties from here use the prefix Chart_Publish_Chart_, while the earlier
        /// ones use Chart_PublishChart_. A search or rename on one spelling misses the other, so
        /// both must be covered when changing this group.
        /// </summary>
        private Image publishChartPen;
        public override Image Chart_Publish_Chart_Pen { get { return publishChartPen; } set { publishChartPen = value; } }

        private Image publishChartContextMenu;
        public override Image Chart_Publish_Chart_ContextMenu { get { return publishChartContextMenu; } set { publishChartContextMenu = value; } }


        /// <summary>
        /// Like its neighbours, the file icon slot is a plain stored reference with no fallback
        /// image.
        /// </summary>
        private Image publishChartFileIcon;
        public override Image Chart_Publish_Chart_File_Icon { get { return publishChartFileIcon; } set { publishChartFileIcon = value; } }


        /// <summary>
        /// Colours for the comparison view's general index and sector index series. The Comparizon
        /// spelling is part of the overridden member names, so it must stay as written or the
        /// override no longer matches cls_Theme.
        /// </summary>
        private Color comparizonGeneralIndexColor;
        public override Color Chart_Comparizon_GeneralIndexColor { get { return comparizonGeneralIndexColor; } set { comparizonGeneralIndexColor = value; } }

        private Color comparizonSectorIndexColor;
        public override Color Chart_Comparizon_SectorIndexColor { get { return comparizonSectorIndexColor; } set { comparizonSectorIndexColor = value; } }

        /// <summary>
        /// Unlike the single colours, this slot holds an array. The getter returns the stored array
        /// itself, so writing an element through the result changes the colours for every reader.
        /// No length is enforced, so code that indexes it by company position must check Length to
        /// avoid IndexOutOfRangeException. It reads as null until assigned.
        /// </summary>
        private Color[] comparizonCompanyIndexColors;
        /// <summary>
        /// Assigning a new array replaces the reference only. An array that is still held elsewhere
        /// and edited afterwards keeps changing what this property returns.
        /// </summary>
        public override Color[] Chart_Comparizon_CompanyIndexColors { get { return comparizonCompanyIndexColors; } set { comparizonCompanyIndexColors = value; } }


        /// <summary>
        /// Images for the per-series context menu: remove, colour, up and down colours, line shape,
        /// size and style, and properties. Each is its own slot, so a menu item whose image was
        /// never set gets null.
        /// </summary>
        private Image seriesContextMenuRemoveImage;
        public override Image ChartSeries_ContextMenu_RemoveImage { get { return seriesContextMenuRemoveImage; } set { seriesContextMenuRemoveImage = value; } }

        private Image seriesContextMenuColorImage;
        public override Image ChartSeries_ContextMenu_ColorImage { get { return seriesContextMenuColorImage; } set { seriesContextMenuColorImage = value; } }

        /// <summary>
        /// The up-colour and down-colour images are separate from the general colour image above,
        /// so a menu offering all three needs all three assigned.
        /// </summary>
        private Image seriesContextMenuUpColorImage;
        public override Image ChartSeries_ContextMenu_UpColorImage { get { return seriesContextMenuUpColorImage; } set { seriesContextMenuUpColorImage = value; } }

        private Image seriesContextMenuDownColorImage;
        public override Image ChartSeries_ContextMenu_DownColorImage { get { return seriesContextMenuDownColorImage; } set { seriesContextMenuDownColorImage = value; } }

        /// <summary>
        /// The line shape, size and style images follow the same plain stored-reference pattern and
        /// carry no relation to any pen or brush values.
        /// </summary>
        private Image seriesContextMenuLineShapeImage;
        public override Image ChartSeries_ContextMenu_LineShapeImage { get { return seriesContextMenuLineShapeImage; } set { seriesContextMenuLineShapeImage = value; } }

        private Image seriesContextMenuLineSizeImage;
        public override Image ChartSeries_ContextMenu_LineSizeImage { get { return seriesContextMenuLineSizeImage; } set { seriesContextMenuLineSizeImage = value; } }

        private Image seriesContextMenuLineStyleImage;
        public override Image ChartSeries_ContextMenu_LineStyleImage { get { return seriesContextMenuLineStyleImage; } set { seriesContextMenuLineStyleImage = value; } }

        /// <summary>
        /// The last of the series context menu images. Nothing in the shown accessors groups these
        /// slots, so each one is set and read alone.
        /// </summary>
        private Image seriesContextMenuPropertiesImage;
        public override Image ChartSeries_ContextMenu_PropertiesImage { get { return seriesContextMenuPropertiesImage; } set { seriesContextMenuPropertiesImage = value; } }


        /// <summary>
        /// Icons for the drawings list: the drawings entry, a folder, a tick mark and a remove
        /// action.
        /// </summary>
        private Image myDrawingsDrawingsIcon;
        public override Image Chart_MyDrawings_DrawingsIcon { get { return myDrawingsDrawingsIcon; } set { myDrawingsDrawingsIcon = value; } }

        private Image myDrawingsFolderIcon;
        public override Image Chart_MyDrawings_FolderIcon { get { return myDrawingsFolderIcon; } set { myDrawingsFolderIcon = value; } }


        private Image myDrawingsTickIcon;
        public override Image Chart_MyDrawings_TickIcon { get { return myDrawingsTickIcon; } set { myDrawingsTickIcon = value; } }

        private Image myDrawingsRemove;
        public override Image Chart_MyDrawings_Remove { get { return myDrawingsRemove; } set { myDrawingsRemove = value; } }

        /// <summary>
        /// Despite the Null in its name, this is an ordinary stored Image. The getter returns
        /// whatever was assigned and yields null only if nothing was.
        /// </summary>
        private Image myDrawingsNullImage;
        public override Image Chart_MyDrawings_Null_Image { get { return myDrawingsNullImage; } set { myDrawingsNullImage = value; } }

        /// <summary>
        /// Six colours for the drawings-list button: background, border and text, each with an idle
        /// and a hover value. The states have no fallback between them, so any of the six left
        /// unassigned reads as Color.Empty.
        /// </summary>
        private Color myDrawingsButtonBackColorIdle;
        public override Color Chart_MyDrawings_Button_BackColor_Idle { get { return myDrawingsButtonBackColorIdle; } set { myDrawingsButtonBackColorIdle = value; } }

        private Color myDrawingsButtonBackColorHover;
        public override Color Chart_MyDrawings_Button_BackColor_Hover { get { return myDrawingsButtonBackColorHover; } set { myDrawingsButtonBackColorHover = value; } }

        private Color myDrawingsButtonBorderColorIdle;
        public override Color Chart_MyDrawings_Button_BorderColor_Idle { get { return myDrawingsButtonBorderColorIdle; } set { myDrawingsButtonBorderColorIdle = value; } }

        /// <summary>
        /// The border pair works like the background pair. A control that paints a border on hover
        /// reads this field on its own.
        /// </summary>
        private Color myDrawingsButtonBorderColorHover;
        public override Color Chart_MyDrawings_Button_BorderColor_Hover { get { return myDrawingsButtonBorderColorHover; } set { myDrawingsButtonBorderColorHover = value; } }

        private Color myDrawingsButtonTextColorIdle;
        public override Color Chart_MyDrawings_Button_TextColor_Idle { get { return myDrawingsButtonTextColorIdle; } set { myDrawingsButtonTextColorIdle = value; } }

        /// <summary>
        /// The hover text colour is the last of the six button colours for this group.
        /// </summary>
        private Color myDrawingsButtonTextColorHover;
        public override Color Chart_MyDrawings_Button_TextColor_Hover { get { return myDrawingsButtonTextColorHover; } set { myDrawingsButtonTextColorHover = value; } }



        /// <summary>
        /// The delayed-data button has idle and hover values for its background and border, like
        /// the other button groups.
        /// </summary>
        private Color delayedDataButtonBackColorIdle;
        public override Color Chart_DelayedData_Button_BackColor_Idle { get { return delayedDataButtonBackColorIdle; } set { delayedDataButtonBackColorIdle = value; } }

        private Color delayedDataButtonBackColorHover;
        public override Color Chart_DelayedData_Button_BackColor_Hover { get { return delayedDataButtonBackColorHover; } set { delayedDataButtonBackColorHover = value; } }

        private Color delayedDataButtonBorderColorIdle;
        public override Color Chart_DelayedData_Button_BorderColor_Idle { get { return delayedDataButtonBorderColorIdle; } set { delayedDataButtonBorderColorIdle = value; } }

        private Color delayedDataButtonBorderColorHover;
        public override Color Chart_DelayedData_Button_BorderColor_Hover { get { return delayedDataButtonBorderColorHover; } set { delayedDataButtonBorderColorHover = value; } }

        /// <summary>
        /// Only one text colour exists for this button, with no idle or hover split. Hover styling
        /// of its text therefore has to reuse this same value.
        /// </summary>
        private Color delayedDataButtonTextColor;
        public override Color Chart_DelayedData_Button_TextColor { get { return delayedDataButtonTextColor; } set { delayedDataButtonTextColor = value; } }


        /// <summary>
        /// The trades icon and the hidden-trades icon below are separate images, so a control that
        /// toggles trade visibility swaps between the two stored references.
        /// </summary>
        private Image myTradesTradesIcon;
        public override Image Chart_MyTrades_TradesIcon { get { return myTradesTradesIcon; } set { myTradesTradesIcon = value; } }


        private Image myTradesTradesHiddenIcon;
        public override Image Chart_MyTrades_TradesHiddenIcon { get { return myTradesTradesHiddenIcon; } set { myTradesTradesHiddenIcon = value; } }


        /// <summary>
        /// Same six-colour idle/hover layout as the drawings-list button, but with separate fields.
        /// Changing a trades button colour leaves the drawings button untouched, even when both
        /// hold equal values.
        /// </summary>
        private Color myTradesButtonBackColorIdle;
        public override Color Chart_MyTrades_Button_BackColor_Idle { get { return myTradesButtonBackColorIdle; } set { myTradesButtonBackColorIdle = value; } }

        private Color myTradesButtonBackColorHover;
        public override Color Chart_MyTrades_Button_BackColor_Hover { get { return myTradesButtonBackColorHover; } set { myTradesButtonBackColorHover = value; } }

        private Color myTradesButtonBorderColorIdle;
        public override Color Chart_MyTrades_Button_BorderColor_Idle { get { return myTradesButtonBorderColorIdle; } set { myTradesButtonBorderColorIdle = value; } }

        private Color myTradesButtonBorderColorHover;
        public override Color Chart_MyTrades_Button_BorderColor_Hover { get { return myTradesButtonBorderColorHover; } set { myTradesButtonBorderColorHover = value; } }

        /// <summary>
        /// The text colour pair closes the trades button group. A control that reads idle and hover
        /// text colours needs both assigned for a visible change on hover.
        /// </summary>
        private Color myTradesButtonTextColorIdle;
        public override Color Chart_MyTrades_Button_TextColor_Idle { get { return myTradesButtonTextColorIdle; } set { myTradesButtonTextColorIdle = value; } }

        private Color myTradesButtonTextColorHover;
        public override Color Chart_MyTrades_Button_TextColor_Hover { get { return myTradesButtonTextColorHover; } set { myTradesButtonTextColorHover = value; } }

        /// <summary>
        /// The odd-row and even-row colours are independent fields. Alternating rows only show a
        /// stripe if the two hold different values, and both read as Color.Empty until assigned.
        /// </summary>
        private Color valuesScreenOddRowColor;
        public override Color ChartValuesScreen_OddRowColor { get { return valuesScreenOddRowColor; } set { valuesScreenOddRowColor = value; } }


        private Color valuesScreenEvenRowColor;
        public override Color ChartValuesScreen_EvenRowColor { get { return valuesScreenEvenRowColor; } set { valuesScreenEvenRowColor = value; } }


        /// <summary>
        /// Font colour for the values screen, kept apart from the row colours, so text contrast
        /// depends on what is assigned to this field and to the two row fields together.
        /// </summary>
        private Color valuesScreenFontColor;
        public override Color ChartValuesScreen_FontColor { get { return valuesScreenFontColor; } set { valuesScreenFontColor = value; } }


        /// <summary>
        /// Colour for the lines between rows on the values screen. It is stored and returned with
        /// no link to the row colours.
        /// </summary>
        private Color valuesScreenLineSeparatorColor;
        public override Color ChartValuesScreen_LineSeparatorColor { get { return valuesScreenLineSeparatorColor; } set { valuesScreenLineSeparatorColor = value; } }


        /// <summary>
        /// The default and background colours for drawings are separate from the numbered palette
        /// that follows. Assigning the default does not set any numbered entry.
        /// </summary>
        private Color drawingsDefaultColor;
        public override Color ChartDrawings_DefaultColor { get { return drawingsDefaultColor; } set { drawingsDefaultColor = value; } }

        private Color drawingsBackgroundColor;
        public override Color ChartDrawings_BackgroundColor { get { return drawingsBackgroundColor; } set { drawingsBackgroundColor = value; } }

        /// <summary>
        /// Each palette entry has its own field and override rather than an indexed collection, so
        /// code that wants colour n must name ChartDrawings_Colorn directly. Adding an entry means
        /// adding a field here and a virtual or abstract member in cls_Theme, since override
        /// requires one.
        /// </summary>
        private Color drawingsColor1;
        public override Color ChartDrawings_Color1 { get { return drawingsColor1; } set { drawingsColor1 = value; } }


        private Color drawingsColor2;
        public override Color ChartDrawings_Color2 { get { return drawingsColor2; } set { drawingsColor2 = value; } }


        private Color drawingsColor3;
        public override Color ChartDrawings_Color3 { get { return drawingsColor3; } set { drawingsColor3 = value; } }


        private Color drawingsColor4;
        public override Color ChartDrawings_Color4 { get { return drawingsColor4; } set { drawingsColor4 = value; } }


        private Color drawingsColor5;
        public override Color ChartDrawings_Color5 { get { return drawingsColor5; } set { drawingsColor5 = value; } }


        private Color drawingsColor6;
        public override Color ChartDrawings_Color6 { get { return drawingsColor6; } set { drawingsColor6 = value; } }


        private Color drawingsColor7;
        public override Color ChartDrawings_Color7 { get { return drawingsColor7; } set { drawingsColor7 = value; } }


        private Color drawingsColor8;
        public override Color ChartDrawings_Color8 { get { return drawingsColor8; } set { drawingsColor8 = value; } }


        private Color drawingsColor9;
        public override Color ChartDrawings_Color9 { get { return drawingsColor9; } set { drawingsColor9 = value; } }


        /// <summary>
        /// The numbered entries from here on repeat the same plain field-backed pattern. Their
        /// numbers say nothing about order of use, which the shown accessors do not define.
        /// </summary>
        private Color drawingsColor10;
        public override Color ChartDrawings_Color10 { get { return drawingsColor10; } set { drawingsColor10 = value; } }


        private Color drawingsColor11;
        public override Color ChartDrawings_Color11 { get { return drawingsColor11; } set { drawingsColor11 = value; } }


        private Color drawingsColor12;
        public override Color ChartDrawings_Color12 { get { return drawingsColor12; } set { drawingsColor12 = value; } }


        private Color drawingsColor13;
        public override Color ChartDrawings_Color13 { get { return drawingsColor13; } set { drawingsColor13 = value; } }


        private Color drawingsColor14;
        public override Color ChartDrawings_Color14 { get { return drawingsColor14; } set { drawingsColor14 = value; } }


        private Color drawingsColor15;
        public override Color ChartDrawings_Color15 { get { return drawingsColor15; } set { drawingsColor15 = value; } }


        private Color drawingsColor16;
        public override Color ChartDrawings_Color16 { get { return drawingsColor16; } set { drawingsColor16 = value; } }


        private Color drawingsColor17;
        public override Color ChartDrawings_Color17 { get { return drawingsColor17; } set { drawingsColor17 = value; } }


        private Color drawingsColor18;
        public override Color ChartDrawings_Color18 { get { return drawingsColor18; } set { drawingsColor18 = value; } }


        private Color drawingsColor19;
        public override Color ChartDrawings_Color19 { get { return drawingsColor19; } set { drawingsColor19 = value; } }


        /// <summary>
        /// Every palette accessor returns a Color copy, so editing a value read from here never
        /// changes the palette. Only assignment does.
        /// </summary>
        private Color drawingsColor20;
        public override Color ChartDrawings_Color20 { get { return drawingsColor20; } set { drawingsColor20 = value; } }


        private Color drawingsColor21;
        public override Color ChartDrawings_Color21 { get { return drawingsColor21; } set { drawingsColor21 = value; } }


        private Color drawingsColor22;
        public override Color ChartDrawings_Color22 { get { return drawingsColor22; } set { drawingsColor22 = value; } }


        private Color drawingsColor23;
        public override Color ChartDrawings_Color23 { get { return drawingsColor23; } set { drawingsColor23 = value; } }


        private Color drawingsColor24;
        public override Color ChartDrawings_Color24 { get { return drawingsColor24; } set { drawingsColor24 = value; } }


        private Color drawingsColor25;
        public override Color ChartDrawings_Color25 { get { return drawingsColor25; } set { drawingsColor25 = value; } }


        /// <summary>
        /// The two pitchfork colours sit between ChartDrawings_Color25 and ChartDrawings_Color28 in
        /// declaration order. The numbered names shown here jump from 25 to 28 around them, so code
        /// that builds property names from numbers must take that into account.
        /// </summary>
        private Color pitchForkColor1;
        public override Color ChartDrawings_PitchFork_Color1 { get { return pitchForkColor1; } set { pitchForkColor1 = value; } }


        private Color pitchForkColor2;
        public override Color ChartDrawings_PitchFork_Color2 { get { return pitchForkColor2; } set { pitchForkColor2 = value; } }


        /// <summary>
        /// The numbered sequence resumes here with the same pattern as the entries before the
        /// pitchfork pair.
        /// </summary>
        private Color drawingsColor28;
        public override Color ChartDrawings_Color28 { get { return drawingsColor28; } set { drawingsColor28 = value; } }


        private Color drawingsColor29;
        public override Color ChartDrawings_Color29 { get { return drawingsColor29; } set { drawingsColor29 = value; } }


        private Color drawingsColor30;
        public override Color ChartDrawings_Color30 { get { return drawingsColor30; } set { drawingsColor30 = value; } }


        private Color drawingsColor31;
        public override Color ChartDrawings_Color31 { get { return drawingsColor31; } set { drawingsColor31 = value; } }


        private Color drawingsColor32;
        public override Color ChartDrawings_Color32 { get { return drawingsColor32; } set { drawingsColor32 = value; } }


        private Color drawingsColor33;
        public override Color ChartDrawings_Color33 { get { return drawingsColor33; } set { drawingsColor33 = value; } }


        private Color drawingsColor34;
        public override Color ChartDrawings_Color34 { get { return drawingsColor34; } set { drawingsColor34 = value; } }


        private Color drawingsColor35;
        public override Color ChartDrawings_Color35 { get { return drawingsColor35; } set { drawingsColor35 = value; } }


        private Color drawingsColor36;
        public override Color ChartDrawings_Color36 { get { return drawingsColor36; } set { drawingsColor36 = value; } }


        private Color drawingsColor37;
        public override Color ChartDrawings_Color37 { get { return drawingsColor37; } set { drawingsColor37 = value; } }


        private Color drawingsColor38;
        public override Color ChartDrawings_Color38 { get { return drawingsColor38; } set { drawingsColor38 = value; } }


        private Color drawingsColor39;
        public override Color ChartDrawings_Color39 { get { return drawingsColor39; } set { drawingsColor39 = value; } }


        /// <summary>
        /// Entries in this part of the range behave the same as the earlier ones. The field name
        /// and property number match for each of them, which keeps a search by number reliable.
        /// </summary>
        private Color drawingsColor40;
        public override Color ChartDrawings_Color40 { get { return drawingsColor40; } set { drawingsColor40 = value; } }


        private Color drawingsColor41;
        public override Color ChartDrawings_Color41 { get { return drawingsColor41; } set { drawingsColor41 = value; } }


        private Color drawingsColor42;
        public override Color ChartDrawings_Color42 { get { return drawingsColor42; } set { drawingsColor42 = value; } }


        private Color drawingsColor43;
        public override Color ChartDrawings_Color43 { get { return drawingsColor43; } set { drawingsColor43 = value; } }


        private Color drawingsColor44;
        public override Color ChartDrawings_Color44 { get { return drawingsColor44; } set { drawingsColor44 = value; } }


        private Color drawingsColor45;
        public override Color ChartDrawings_Color45 { get { return drawingsColor45; } set { drawingsColor45 = value; } }


        private Color drawingsColor46;
        public override Color ChartDrawings_Color46 { get { return drawingsColor46; } set { drawingsColor46 = value; } }


        private Color drawingsColor47;
        public override Color ChartDrawings_Color47 { get { return drawingsColor47; } set { drawingsColor47 = value; } }


        private Color drawingsColor48;
        public override Color ChartDrawings_Color48 { get { return drawingsColor48; } set { drawingsColor48 = value; } }


        private Color drawingsColor49;
        public override Color ChartDrawings_Color49 { get { return drawingsColor49; } set { drawingsColor49 = value; } }


        private Color drawingsColor50;
        public override Color ChartDrawings_Color50 { get { return drawingsColor50; } set { drawingsColor50 = value; } }


        private Color drawingsColor51;
        public override Color ChartDrawings_Color51 { get { return drawingsColor51; } set { drawingsColor51 = value; } }


        private Color drawingsColor52;
        public override Color ChartDrawings_Color52 { get { return drawingsColor52; } set { drawingsColor52 = value; } }


        private Color drawingsColor53;
        public override Color ChartDrawings_Color53 { get { return drawingsColor53; } set { drawingsColor53 = value; } }


        private Color drawingsColor54;
        public override Color ChartDrawings_Color54 { get { return drawingsColor54; } set { drawingsColor54 = value; } }


        /// <summary>
        /// No accessor checks or clamps its value, so any Color, including Color.Empty or a partly
        /// transparent one, is stored and returned as given.
        /// </summary>
        private Color drawingsColor55;
        public override Color ChartDrawings_Color55 { get { return drawingsColor55; } set { drawingsColor55 = value; } }


        private Color drawingsColor56;
        public override Color ChartDrawings_Color56 { get { return drawingsColor56; } set { drawingsColor56 = value; } }


        private Color drawingsColor57;
        public override Color ChartDrawings_Color57 { get { return drawingsColor57; } set { drawingsColor57 = value; } }


        private Color drawingsColor58;
        public override Color ChartDrawings_Color58 { get { return drawingsColor58; } set { drawingsColor58 = value; } }


        private Color drawingsColor59;
        public override Color ChartDrawings_Color59 { get { return drawingsColor59; } set { drawingsColor59 = value; } }


        private Color drawingsColor60;
        public override Color ChartDrawings_Color60 { get { return drawingsColor60; } set { drawingsColor60 = value; } }


        private Color drawingsColor61;
        public override Color ChartDrawings_Color61 { get { return drawingsColor61; } set { drawingsColor61 = value; } }


        private Color drawingsColor62;
        public override Color ChartDrawings_Color62 { get { return drawingsColor62; } set { drawingsColor62 = value; } }


        private Color drawingsColor63;
        public override Color ChartDrawings_Color63 { get { return drawingsColor63; } set { drawingsColor63 = value; } }


        private Color drawingsColor64;
        public override Color ChartDrawings_Color64 { get { return drawingsColor64; } set { drawingsColor64 = value; } }


        private Color drawingsColor65;
        public override Color ChartDrawings_Color65 { get { return drawingsColor65; } set { drawingsColor65 = value; } }


        /// <summary>
        /// Last numbered palette entry declared in this part of the class.
        /// </summary>
        private Color drawingsColor66;
        public override Color ChartDrawings_Color66 { get { return drawingsColor66; } set { drawingsColor66 = value; } }


        /// <summary>
        /// Brushes are stored by reference and are IDisposable. The setter only swaps the reference
        /// and does not dispose the previous brush, and these accessors never dispose one, so
        /// release is left to the code that creates the brush for this slot.
        /// </summary>
        private Brush drawingsBlackBrush;
        /// <summary>
        /// The name says Black, but the setter accepts any Brush, so the colour actually used is
        /// whatever brush was last assigned.
        /// </summary>
        public override Brush ChartDrawings_BlackBrush { get { return drawingsBlackBrush; } set { drawingsBlackBrush = value; } }


        private Brush drawingsWhiteBrush;
        /// <summary>
        /// Same ownership rule as the black brush. Disposing the brush returned here while another
        /// reader still draws with it makes that reader's later use of it fail.
        /// </summary>
        public override Brush ChartDrawings_WhiteBrush { get { return drawingsWhiteBrush; } set { drawingsWhiteBrush = value; } }

    }

}
