/*
 * Holds the Image values this cls_Theme subclass exposes under its
 * Chart_Toolbar_TechnicalDrawings_* members, plus a few other chart members, as overrides of
 * members declared on cls_Theme. Code holding only a cls_Theme reference reaches these values
 * through virtual dispatch. Each property is a plain get/set pair over its own private field, with
 * no checks, defaults, loading or caching. A value therefore reads back exactly as last assigned
 * and is null until something assigns it. No member reads another, so assignments may come in any
 * order, and one member stores a byte array instead of an Image.
 */
using System.Drawing;

namespace ObtaRia
{
    public partial class cls_Theme_Dark : cls_Theme
    {
        /// <summary>
        /// Like every field below, this one has no access modifier, so it is private to
        /// cls_Theme_Dark and its other partial parts. It starts as null and changes only through
        /// its property, or through direct assignment inside the class.
        /// </summary>
        Image chartToolbarTechnicalDrawingsTriangleElliottWaveIcon;
        /// <summary>
        /// The override keyword ties this property to a virtual or abstract member of cls_Theme
        /// with the same name and type. Renaming it, or changing its type, therefore has to happen
        /// in cls_Theme as well, or the class stops compiling.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Triangle_ElliottWave { get { return chartToolbarTechnicalDrawingsTriangleElliottWaveIcon; } set { chartToolbarTechnicalDrawingsTriangleElliottWaveIcon = value; } }

        /// <summary>
        /// The triple and double Elliott wave members repeat the triangle pattern exactly. Each has
        /// its own field, so assigning one Image to the triangle leaves these two unchanged and
        /// still null if never set.
        /// </summary>
        Image chartToolbarTechnicalDrawingsTripleElliottWaveIcon;
        /// <summary>
        /// The getter hands back the stored reference rather than a copy, because Image is a
        /// reference type. The theme and every caller share one object, so disposing it through any
        /// caller leaves later readers holding a disposed Image.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Triple_ElliottWave { get { return chartToolbarTechnicalDrawingsTripleElliottWaveIcon; } set { chartToolbarTechnicalDrawingsTripleElliottWaveIcon = value; } }

        Image chartToolbarTechnicalDrawingsDoubleElliottWaveIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Double_ElliottWave { get { return chartToolbarTechnicalDrawingsDoubleElliottWaveIcon; } set { chartToolbarTechnicalDrawingsDoubleElliottWaveIcon = value; } }

        /// <summary>
        /// This opens the members with the Harmonics prefix, which run down to
        /// ElliottWavesMajorRetracement. None of them depends on another, so a theme can set some
        /// of the group and leave the rest null.
        /// </summary>
        Image chartToolbarTechnicalDrawingsHarmonicsXabcdIcon;
        /// <summary>
        /// The setter only swaps the reference and does nothing with the Image it replaces. Whoever
        /// assigns a new value keeps the job of releasing the earlier one, if it was owned by that
        /// caller.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Harmonics_XABCD { get { return chartToolbarTechnicalDrawingsHarmonicsXabcdIcon; } set { chartToolbarTechnicalDrawingsHarmonicsXabcdIcon = value; } }

        /// <summary>
        /// Unlike its neighbours, this field ends in Image rather than Icon, and its property uses
        /// the Chart_AdvancedTools prefix instead of Chart_Toolbar_TechnicalDrawings. Where it sits
        /// among the Harmonics members has no effect, since the order of member declarations
        /// carries no behaviour here.
        /// </summary>
        Image chartAdvancedToolsXabcdScannerImage;
        /// <summary>
        /// The accessors match every other Image member, so this value is null until assigned and
        /// reads back the same reference it was given.
        /// </summary>
        public override Image Chart_AdvancedTools_XabcdScanner_Image { get { return chartAdvancedToolsXabcdScannerImage; } set { chartAdvancedToolsXabcdScannerImage = value; } }

        /// <summary>
        /// The ABCD and AB_Detection members are separate slots from XABCD. Setting the XABCD image
        /// fills none of them, and each must be assigned on its own.
        /// </summary>
        Image chartToolbarTechnicalDrawingsHarmonicsAbcdIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Harmonics_ABCD { get { return chartToolbarTechnicalDrawingsHarmonicsAbcdIcon; } set { chartToolbarTechnicalDrawingsHarmonicsAbcdIcon = value; } }

        Image chartToolbarTechnicalDrawingsHarmonicsAbDetectionIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Harmonics_AB_Detection { get { return chartToolbarTechnicalDrawingsHarmonicsAbDetectionIcon; } set { chartToolbarTechnicalDrawingsHarmonicsAbDetectionIcon = value; } }

        /// <summary>
        /// HeadShoulders, ThreeDrivers, Triangle and ZeroFive keep the same get/set shape. A null
        /// assignment is accepted without complaint and simply makes the getter return null
        /// afterwards.
        /// </summary>
        Image chartToolbarTechnicalDrawingsHarmonicsHeadShouldersIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Harmonics_HeadShoulders { get { return chartToolbarTechnicalDrawingsHarmonicsHeadShouldersIcon; } set { chartToolbarTechnicalDrawingsHarmonicsHeadShouldersIcon = value; } }

        Image chartToolbarTechnicalDrawingsHarmonicsThreeDriversIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Harmonics_ThreeDrivers { get { return chartToolbarTechnicalDrawingsHarmonicsThreeDriversIcon; } set { chartToolbarTechnicalDrawingsHarmonicsThreeDriversIcon = value; } }

        Image chartToolbarTechnicalDrawingsHarmonicsTriangleIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Harmonics_Triangle { get { return chartToolbarTechnicalDrawingsHarmonicsTriangleIcon; } set { chartToolbarTechnicalDrawingsHarmonicsTriangleIcon = value; } }

        /// <summary>
        /// The property name ZeroFive is used exactly as it stands. The field and property pair
        /// follows the standard naming used throughout the file: the camel-case field name plus
        /// Icon.
        /// </summary>
        Image chartToolbarTechnicalDrawingsHarmonicsZeroFiveIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Harmonics_ZeroFive { get { return chartToolbarTechnicalDrawingsHarmonicsZeroFiveIcon; } set { chartToolbarTechnicalDrawingsHarmonicsZeroFiveIcon = value; } }

        /// <summary>
        /// The Elliott wave members under the Harmonics prefix are distinct from the three
        /// non-Harmonics Elliott wave members at the top. Each pair of accessors reads and writes
        /// only its own field.
        /// </summary>
        Image chartToolbarTechnicalDrawingsHarmonicsElliottWavesSubminuetteIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Harmonics_ElliottWavesSubminuette { get { return chartToolbarTechnicalDrawingsHarmonicsElliottWavesSubminuetteIcon; } set { chartToolbarTechnicalDrawingsHarmonicsElliottWavesSubminuetteIcon = value; } }

        Image chartToolbarTechnicalDrawingsHarmonicsElliottWavesMinorIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Harmonics_ElliottWavesMinor { get { return chartToolbarTechnicalDrawingsHarmonicsElliottWavesMinorIcon; } set { chartToolbarTechnicalDrawingsHarmonicsElliottWavesMinorIcon = value; } }

        Image chartToolbarTechnicalDrawingsHarmonicsElliottWavesCircleIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Harmonics_ElliottWavesCircle { get { return chartToolbarTechnicalDrawingsHarmonicsElliottWavesCircleIcon; } set { chartToolbarTechnicalDrawingsHarmonicsElliottWavesCircleIcon = value; } }

        /// <summary>
        /// MinorRetracement and MajorRetracement are two independent fields. Nothing in these
        /// accessors picks one over the other; the reader of the theme chooses which property to
        /// ask for.
        /// </summary>
        Image chartToolbarTechnicalDrawingsHarmonicsElliottWavesMinorRetracementIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Harmonics_ElliottWavesMinorRetracement { get { return chartToolbarTechnicalDrawingsHarmonicsElliottWavesMinorRetracementIcon; } set { chartToolbarTechnicalDrawingsHarmonicsElliottWavesMinorRetracementIcon = value; } }

        Image chartToolbarTechnicalDrawingsHarmonicsElliottWavesMajorRetracementIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Harmonics_ElliottWavesMajorRetracement { get { return chartToolbarTechnicalDrawingsHarmonicsElliottWavesMajorRetracementIcon; } set { chartToolbarTechnicalDrawingsHarmonicsElliottWavesMajorRetracementIcon = value; } }

        /// <summary>
        /// The Circles prefix starts here and covers FibonacciCircle through LituusSpiral. As
        /// elsewhere, each getter returns whatever was last stored, with no fallback to another
        /// member of the group when its own field is null.
        /// </summary>
        Image chartToolbarTechnicalDrawingsCirclesFibonacciCircleIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Circles_FibonacciCircle { get { return chartToolbarTechnicalDrawingsCirclesFibonacciCircleIcon; } set { chartToolbarTechnicalDrawingsCirclesFibonacciCircleIcon = value; } }

        Image chartToolbarTechnicalDrawingsCirclesMultiArcIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Circles_MultiArc { get { return chartToolbarTechnicalDrawingsCirclesMultiArcIcon; } set { chartToolbarTechnicalDrawingsCirclesMultiArcIcon = value; } }

        Image chartToolbarTechnicalDrawingsCirclesTimeCyclesIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Circles_TimeCycles { get { return chartToolbarTechnicalDrawingsCirclesTimeCyclesIcon; } set { chartToolbarTechnicalDrawingsCirclesTimeCyclesIcon = value; } }

        Image chartToolbarTechnicalDrawingsCirclesSinusoidIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Circles_Sinusoid { get { return chartToolbarTechnicalDrawingsCirclesSinusoidIcon; } set { chartToolbarTechnicalDrawingsCirclesSinusoidIcon = value; } }

        /// <summary>
        /// The four spiral variants after Sinusoid each keep a separate field. Reusing one Image
        /// object for several of them is allowed, and then disposing it affects all the members
        /// that share it.
        /// </summary>
        Image chartToolbarTechnicalDrawingsCirclesLogarithmicSpiralIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Circles_LogarithmicSpiral { get { return chartToolbarTechnicalDrawingsCirclesLogarithmicSpiralIcon; } set { chartToolbarTechnicalDrawingsCirclesLogarithmicSpiralIcon = value; } }

        Image chartToolbarTechnicalDrawingsCirclesArchimedesSpiralIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Circles_ArchimedesSpiral { get { return chartToolbarTechnicalDrawingsCirclesArchimedesSpiralIcon; } set { chartToolbarTechnicalDrawingsCirclesArchimedesSpiralIcon = value; } }

        Image chartToolbarTechnicalDrawingsCirclesParabolicSpiralIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Circles_ParabolicSpiral { get { return chartToolbarTechnicalDrawingsCirclesParabolicSpiralIcon; } set { chartToolbarTechnicalDrawingsCirclesParabolicSpiralIcon = value; } }

        Image chartToolbarTechnicalDrawingsCirclesHyperbolicSpiralIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Circles_HyperbolicSpiral { get { return chartToolbarTechnicalDrawingsCirclesHyperbolicSpiralIcon; } set { chartToolbarTechnicalDrawingsCirclesHyperbolicSpiralIcon = value; } }

        Image chartToolbarTechnicalDrawingsCirclesLituusSpiralIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Circles_LituusSpiral { get { return chartToolbarTechnicalDrawingsCirclesLituusSpiralIcon; } set { chartToolbarTechnicalDrawingsCirclesLituusSpiralIcon = value; } }

        /// <summary>
        /// The Channels prefix starts here and runs through UpDownTrendChannel. Names such as Asyn
        /// and Std are used as they stand; the override must match the base member's spelling
        /// exactly.
        /// </summary>
        Image chartToolbarTechnicalDrawingsChannelsLinearRegressionIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Channels_LinearRegression { get { return chartToolbarTechnicalDrawingsChannelsLinearRegressionIcon; } set { chartToolbarTechnicalDrawingsChannelsLinearRegressionIcon = value; } }

        Image chartToolbarTechnicalDrawingsChannelsChannelLinearRegressionIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Channels_ChannelLinearRegression { get { return chartToolbarTechnicalDrawingsChannelsChannelLinearRegressionIcon; } set { chartToolbarTechnicalDrawingsChannelsChannelLinearRegressionIcon = value; } }

        Image chartToolbarTechnicalDrawingsChannelsOpenChannelLinearRegressionIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Channels_OpenChannelLinearRegression { get { return chartToolbarTechnicalDrawingsChannelsOpenChannelLinearRegressionIcon; } set { chartToolbarTechnicalDrawingsChannelsOpenChannelLinearRegressionIcon = value; } }

        /// <summary>
        /// Neither the getter nor the setter validates the Image's size, format or state, so any
        /// Image instance, or null, is stored as given.
        /// </summary>
        Image chartToolbarTechnicalDrawingsChannelsAsynChannelLinearRegressionIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Channels_AsynChannelLinearRegression { get { return chartToolbarTechnicalDrawingsChannelsAsynChannelLinearRegressionIcon; } set { chartToolbarTechnicalDrawingsChannelsAsynChannelLinearRegressionIcon = value; } }

        Image chartToolbarTechnicalDrawingsChannelsStdChannelIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Channels_StdChannel { get { return chartToolbarTechnicalDrawingsChannelsStdChannelIcon; } set { chartToolbarTechnicalDrawingsChannelsStdChannelIcon = value; } }

        Image chartToolbarTechnicalDrawingsChannelsRaffRegressionIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Channels_RaffRegression { get { return chartToolbarTechnicalDrawingsChannelsRaffRegressionIcon; } set { chartToolbarTechnicalDrawingsChannelsRaffRegressionIcon = value; } }

        /// <summary>
        /// UpTrendChannel, DownTrendChannel and UpDownTrendChannel are three unrelated slots. The
        /// combined one is not built from the other two and has to be assigned separately.
        /// </summary>
        Image chartToolbarTechnicalDrawingsChannelsUpTrendChannelIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Channels_UpTrendChannel { get { return chartToolbarTechnicalDrawingsChannelsUpTrendChannelIcon; } set { chartToolbarTechnicalDrawingsChannelsUpTrendChannelIcon = value; } }

        Image chartToolbarTechnicalDrawingsChannelsDownTrendChannelIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Channels_DownTrendChannel { get { return chartToolbarTechnicalDrawingsChannelsDownTrendChannelIcon; } set { chartToolbarTechnicalDrawingsChannelsDownTrendChannelIcon = value; } }

        Image chartToolbarTechnicalDrawingsChannelsUpDownTrendChannelIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Channels_UpDownTrendChannel { get { return chartToolbarTechnicalDrawingsChannelsUpDownTrendChannelIcon; } set { chartToolbarTechnicalDrawingsChannelsUpDownTrendChannelIcon = value; } }

        /// <summary>
        /// The TimeZones prefix starts here and covers TimeZoneCounter through QuadrantLines. Every
        /// member keeps the same plain accessor pattern, so null stays null until an Image is
        /// assigned.
        /// </summary>
        Image chartToolbarTechnicalDrawingsTimeZonesTimeZoneCounterIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_TimeZones_TimeZoneCounter { get { return chartToolbarTechnicalDrawingsTimeZonesTimeZoneCounterIcon; } set { chartToolbarTechnicalDrawingsTimeZonesTimeZoneCounterIcon = value; } }

        Image chartToolbarTechnicalDrawingsTimeZonesEqualTimeZonesIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_TimeZones_EqualTimeZones { get { return chartToolbarTechnicalDrawingsTimeZonesEqualTimeZonesIcon; } set { chartToolbarTechnicalDrawingsTimeZonesEqualTimeZonesIcon = value; } }

        Image chartToolbarTechnicalDrawingsTimeZonesFibonacciTimeZonesIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_TimeZones_FibonacciTimeZones { get { return chartToolbarTechnicalDrawingsTimeZonesFibonacciTimeZonesIcon; } set { chartToolbarTechnicalDrawingsTimeZonesFibonacciTimeZonesIcon = value; } }

        /// <summary>
        /// FibonacciTimeZonesExtension has its own field, separate from FibonacciTimeZones.
        /// Assigning the base image leaves the extension image untouched.
        /// </summary>
        Image chartToolbarTechnicalDrawingsTimeZonesFibonacciTimeZonesExtensionIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_TimeZones_FibonacciTimeZonesExtension { get { return chartToolbarTechnicalDrawingsTimeZonesFibonacciTimeZonesExtensionIcon; } set { chartToolbarTechnicalDrawingsTimeZonesFibonacciTimeZonesExtensionIcon = value; } }

        Image chartToolbarTechnicalDrawingsTimeZonesSquareTimeZonesIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_TimeZones_SquareTimeZones { get { return chartToolbarTechnicalDrawingsTimeZonesSquareTimeZonesIcon; } set { chartToolbarTechnicalDrawingsTimeZonesSquareTimeZonesIcon = value; } }

        Image chartToolbarTechnicalDrawingsTimeZonesSymmetryLineIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_TimeZones_SymmetryLine { get { return chartToolbarTechnicalDrawingsTimeZonesSymmetryLineIcon; } set { chartToolbarTechnicalDrawingsTimeZonesSymmetryLineIcon = value; } }

        Image chartToolbarTechnicalDrawingsTimeZonesTironeLevelsIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_TimeZones_TironeLevels { get { return chartToolbarTechnicalDrawingsTimeZonesTironeLevelsIcon; } set { chartToolbarTechnicalDrawingsTimeZonesTironeLevelsIcon = value; } }

        Image chartToolbarTechnicalDrawingsTimeZonesQuadrantLinesIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_TimeZones_QuadrantLines { get { return chartToolbarTechnicalDrawingsTimeZonesQuadrantLinesIcon; } set { chartToolbarTechnicalDrawingsTimeZonesQuadrantLinesIcon = value; } }

        /// <summary>
        /// The MultiChannels prefix starts here, running from EqualDistanceChannel to Grid. These
        /// members are separate from the Channels group above, even where the trailing names look
        /// alike.
        /// </summary>
        Image chartToolbarTechnicalDrawingsMultiChannelsEqualDistanceChannelIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_MultiChannels_EqualDistanceChannel { get { return chartToolbarTechnicalDrawingsMultiChannelsEqualDistanceChannelIcon; } set { chartToolbarTechnicalDrawingsMultiChannelsEqualDistanceChannelIcon = value; } }

        Image chartToolbarTechnicalDrawingsMultiChannelsMultiEqualChannelsIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_MultiChannels_MultiEqualChannels { get { return chartToolbarTechnicalDrawingsMultiChannelsMultiEqualChannelsIcon; } set { chartToolbarTechnicalDrawingsMultiChannelsMultiEqualChannelsIcon = value; } }

        Image chartToolbarTechnicalDrawingsMultiChannelsFibonacciChannelIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_MultiChannels_FibonacciChannel { get { return chartToolbarTechnicalDrawingsMultiChannelsFibonacciChannelIcon; } set { chartToolbarTechnicalDrawingsMultiChannelsFibonacciChannelIcon = value; } }

        /// <summary>
        /// The property named plainly Channels sits inside the MultiChannels prefix. Its field
        /// follows the usual pattern of the full path in camel case plus Icon.
        /// </summary>
        Image chartToolbarTechnicalDrawingsMultiChannelsChannelsIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_MultiChannels_Channels { get { return chartToolbarTechnicalDrawingsMultiChannelsChannelsIcon; } set { chartToolbarTechnicalDrawingsMultiChannelsChannelsIcon = value; } }

        Image chartToolbarTechnicalDrawingsMultiChannelsCrossChannelIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_MultiChannels_CrossChannel { get { return chartToolbarTechnicalDrawingsMultiChannelsCrossChannelIcon; } set { chartToolbarTechnicalDrawingsMultiChannelsCrossChannelIcon = value; } }

        Image chartToolbarTechnicalDrawingsMultiChannelsGridIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_MultiChannels_Grid { get { return chartToolbarTechnicalDrawingsMultiChannelsGridIcon; } set { chartToolbarTechnicalDrawingsMultiChannelsGridIcon = value; } }

        /// <summary>
        /// The Forks prefix covers the three PitchFork variants and also GannBox and GannSquare.
        /// Grouping here lives only in the names; nothing in the accessors links these members.
        /// </summary>
        Image chartToolbarTechnicalDrawingsForksPitchForkIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Forks_PitchFork { get { return chartToolbarTechnicalDrawingsForksPitchForkIcon; } set { chartToolbarTechnicalDrawingsForksPitchForkIcon = value; } }

        Image chartToolbarTechnicalDrawingsForksSchiffPitchForkIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Forks_SchiffPitchFork { get { return chartToolbarTechnicalDrawingsForksSchiffPitchForkIcon; } set { chartToolbarTechnicalDrawingsForksSchiffPitchForkIcon = value; } }

        Image chartToolbarTechnicalDrawingsForksInsidePitchForkIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Forks_InsidePitchFork { get { return chartToolbarTechnicalDrawingsForksInsidePitchForkIcon; } set { chartToolbarTechnicalDrawingsForksInsidePitchForkIcon = value; } }

        Image chartToolbarTechnicalDrawingsForksGannBoxIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Forks_GannBox { get { return chartToolbarTechnicalDrawingsForksGannBoxIcon; } set { chartToolbarTechnicalDrawingsForksGannBoxIcon = value; } }

        Image chartToolbarTechnicalDrawingsForksGannSquareIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Forks_GannSquare { get { return chartToolbarTechnicalDrawingsForksGannSquareIcon; } set { chartToolbarTechnicalDrawingsForksGannSquareIcon = value; } }

        /// <summary>
        /// The Fans prefix holds four members. Each getter returns its own field directly, so a
        /// missing assignment shows up as null only where that specific property is read.
        /// </summary>
        Image chartToolbarTechnicalDrawingsFansFibonacciSpeedResistanceFanIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Fans_FibonacciSpeedResistanceFan { get { return chartToolbarTechnicalDrawingsFansFibonacciSpeedResistanceFanIcon; } set { chartToolbarTechnicalDrawingsFansFibonacciSpeedResistanceFanIcon = value; } }

        Image chartToolbarTechnicalDrawingsFansPitchFanIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Fans_PitchFan { get { return chartToolbarTechnicalDrawingsFansPitchFanIcon; } set { chartToolbarTechnicalDrawingsFansPitchFanIcon = value; } }

        Image chartToolbarTechnicalDrawingsFansFibonacciFanIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Fans_FibonacciFan { get { return chartToolbarTechnicalDrawingsFansFibonacciFanIcon; } set { chartToolbarTechnicalDrawingsFansFibonacciFanIcon = value; } }

        Image chartToolbarTechnicalDrawingsFansGannFanIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Fans_GannFan { get { return chartToolbarTechnicalDrawingsFansGannFanIcon; } set { chartToolbarTechnicalDrawingsFansGannFanIcon = value; } }

        /// <summary>
        /// The Annotations prefix starts here and runs through Flag. It includes both plain and
        /// Anchord variants of Text and Note, each kept in its own field.
        /// </summary>
        Image chartToolbarTechnicalDrawingsAnnotationsTextIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Annotations_Text { get { return chartToolbarTechnicalDrawingsAnnotationsTextIcon; } set { chartToolbarTechnicalDrawingsAnnotationsTextIcon = value; } }

        Image chartToolbarTechnicalDrawingsAnnotationsAnchordTextIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Annotations_AnchordText { get { return chartToolbarTechnicalDrawingsAnnotationsAnchordTextIcon; } set { chartToolbarTechnicalDrawingsAnnotationsAnchordTextIcon = value; } }

        Image chartToolbarTechnicalDrawingsAnnotationsNoteIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Annotations_Note { get { return chartToolbarTechnicalDrawingsAnnotationsNoteIcon; } set { chartToolbarTechnicalDrawingsAnnotationsNoteIcon = value; } }

        Image chartToolbarTechnicalDrawingsAnnotationsAnchordNoteIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Annotations_AnchordNote { get { return chartToolbarTechnicalDrawingsAnnotationsAnchordNoteIcon; } set { chartToolbarTechnicalDrawingsAnnotationsAnchordNoteIcon = value; } }

        /// <summary>
        /// This is the only field in the file typed as byte[] rather than Image. Whatever the bytes
        /// encode is set by whoever assigns it and read back unchanged.
        /// </summary>
        byte[] chartToolbarTechnicalDrawingsAnnotationsAnchordNoteOnChartIcon;
        /// <summary>
        /// The getter returns the same array instance that was assigned. Writing into that array
        /// through any caller changes the bytes every later reader sees; assigning a new array
        /// replaces the reference instead.
        /// </summary>
        public override byte[] Chart_Toolbar_TechnicalDrawings_Annotations_AnchordNote_OnChartIcon { get { return chartToolbarTechnicalDrawingsAnnotationsAnchordNoteOnChartIcon; } set { chartToolbarTechnicalDrawingsAnnotationsAnchordNoteOnChartIcon = value; } }

        /// <summary>
        /// From here the Annotations members return to the Image type. Balloon, Callout and Image
        /// follow the same accessors as all the others.
        /// </summary>
        Image chartToolbarTechnicalDrawingsAnnotationsBalloonIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Annotations_Balloon { get { return chartToolbarTechnicalDrawingsAnnotationsBalloonIcon; } set { chartToolbarTechnicalDrawingsAnnotationsBalloonIcon = value; } }

        Image chartToolbarTechnicalDrawingsAnnotationsCalloutIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Annotations_Callout { get { return chartToolbarTechnicalDrawingsAnnotationsCalloutIcon; } set { chartToolbarTechnicalDrawingsAnnotationsCalloutIcon = value; } }

        Image chartToolbarTechnicalDrawingsAnnotationsImageIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Annotations_Image { get { return chartToolbarTechnicalDrawingsAnnotationsImageIcon; } set { chartToolbarTechnicalDrawingsAnnotationsImageIcon = value; } }

        /// <summary>
        /// The four arrow directions are four independent fields. No member derives one direction
        /// from another by rotating an image, so each must be assigned.
        /// </summary>
        Image chartToolbarTechnicalDrawingsAnnotationsArrowUpIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Annotations_ArrowUp { get { return chartToolbarTechnicalDrawingsAnnotationsArrowUpIcon; } set { chartToolbarTechnicalDrawingsAnnotationsArrowUpIcon = value; } }

        Image chartToolbarTechnicalDrawingsAnnotationsArrowDownIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Annotations_ArrowDown { get { return chartToolbarTechnicalDrawingsAnnotationsArrowDownIcon; } set { chartToolbarTechnicalDrawingsAnnotationsArrowDownIcon = value; } }

        Image chartToolbarTechnicalDrawingsAnnotationsArrowLeftIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Annotations_ArrowLeft { get { return chartToolbarTechnicalDrawingsAnnotationsArrowLeftIcon; } set { chartToolbarTechnicalDrawingsAnnotationsArrowLeftIcon = value; } }

        Image chartToolbarTechnicalDrawingsAnnotationsArrowRightIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Annotations_ArrowRight { get { return chartToolbarTechnicalDrawingsAnnotationsArrowRightIcon; } set { chartToolbarTechnicalDrawingsAnnotationsArrowRightIcon = value; } }

        /// <summary>
        /// Like, Dislike and Flag close the Annotations prefix. They keep the plain pattern, with
        /// null until set.
        /// </summary>
        Image chartToolbarTechnicalDrawingsAnnotationsLikeIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Annotations_Like { get { return chartToolbarTechnicalDrawingsAnnotationsLikeIcon; } set { chartToolbarTechnicalDrawingsAnnotationsLikeIcon = value; } }

        Image chartToolbarTechnicalDrawingsAnnotationsDislikeIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Annotations_Dislike { get { return chartToolbarTechnicalDrawingsAnnotationsDislikeIcon; } set { chartToolbarTechnicalDrawingsAnnotationsDislikeIcon = value; } }

        Image chartToolbarTechnicalDrawingsAnnotationsFlagIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Annotations_Flag { get { return chartToolbarTechnicalDrawingsAnnotationsFlagIcon; } set { chartToolbarTechnicalDrawingsAnnotationsFlagIcon = value; } }

        /// <summary>
        /// The Numbers prefix covers Number1 through Number6, LetterA through LetterD and
        /// CustomText. All eleven are distinct Image slots, so assigning a digit image does not
        /// fill any letter slot.
        /// </summary>
        Image chartToolbarTechnicalDrawingsNumbersNumber1Icon;
        public override Image Chart_Toolbar_TechnicalDrawings_Numbers_Number1 { get { return chartToolbarTechnicalDrawingsNumbersNumber1Icon; } set { chartToolbarTechnicalDrawingsNumbersNumber1Icon = value; } }

        Image chartToolbarTechnicalDrawingsNumbersNumber2Icon;
        public override Image Chart_Toolbar_TechnicalDrawings_Numbers_Number2 { get { return chartToolbarTechnicalDrawingsNumbersNumber2Icon; } set { chartToolbarTechnicalDrawingsNumbersNumber2Icon = value; } }

        Image chartToolbarTechnicalDrawingsNumbersNumber3Icon;
        public override Image Chart_Toolbar_TechnicalDrawings_Numbers_Number3 { get { return chartToolbarTechnicalDrawingsNumbersNumber3Icon; } set { chartToolbarTechnicalDrawingsNumbersNumber3Icon = value; } }

        Image chartToolbarTechnicalDrawingsNumbersNumber4Icon;
        public override Image Chart_Toolbar_TechnicalDrawings_Numbers_Number4 { get { return chartToolbarTechnicalDrawingsNumbersNumber4Icon; } set { chartToolbarTechnicalDrawingsNumbersNumber4Icon = value; } }

        Image chartToolbarTechnicalDrawingsNumbersNumber5Icon;
        public override Image Chart_Toolbar_TechnicalDrawings_Numbers_Number5 { get { return chartToolbarTechnicalDrawingsNumbersNumber5Icon; } set { chartToolbarTechnicalDrawingsNumbersNumber5Icon = value; } }

        Image chartToolbarTechnicalDrawingsNumbersNumber6Icon;
        public override Image Chart_Toolbar_TechnicalDrawings_Numbers_Number6 { get { return chartToolbarTechnicalDrawingsNumbersNumber6Icon; } set { chartToolbarTechnicalDrawingsNumbersNumber6Icon = value; } }

        Image chartToolbarTechnicalDrawingsNumbersLetterAIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Numbers_LetterA { get { return chartToolbarTechnicalDrawingsNumbersLetterAIcon; } set { chartToolbarTechnicalDrawingsNumbersLetterAIcon = value; } }

        Image chartToolbarTechnicalDrawingsNumbersLetterBIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Numbers_LetterB { get { return chartToolbarTechnicalDrawingsNumbersLetterBIcon; } set { chartToolbarTechnicalDrawingsNumbersLetterBIcon = value; } }

        Image chartToolbarTechnicalDrawingsNumbersLetterCIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Numbers_LetterC { get { return chartToolbarTechnicalDrawingsNumbersLetterCIcon; } set { chartToolbarTechnicalDrawingsNumbersLetterCIcon = value; } }

        Image chartToolbarTechnicalDrawingsNumbersLetterDIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Numbers_LetterD { get { return chartToolbarTechnicalDrawingsNumbersLetterDIcon; } set { chartToolbarTechnicalDrawingsNumbersLetterDIcon = value; } }

        /// <summary>
        /// CustomText closes the Numbers prefix. Like the rest, its getter never substitutes
        /// another image when its own field is null.
        /// </summary>
        Image chartToolbarTechnicalDrawingsNumbersCustomTextIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Numbers_CustomText { get { return chartToolbarTechnicalDrawingsNumbersCustomTextIcon; } set { chartToolbarTechnicalDrawingsNumbersCustomTextIcon = value; } }

        /// <summary>
        /// Svgs is a single Image member despite its plural name. It stores one Image reference
        /// like every other member here.
        /// </summary>
        Image chartToolbarTechnicalDrawingsSvgsIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Svgs { get { return chartToolbarTechnicalDrawingsSvgsIcon; } set { chartToolbarTechnicalDrawingsSvgsIcon = value; } }

        /// <summary>
        /// KeepDrawing, HideDrawings, LockDrawings and ErazerDrawings are plain slots. They hold
        /// images only, and no state about whether drawing is kept, hidden or locked is tracked in
        /// this class.
        /// </summary>
        Image chartToolbarTechnicalDrawingsKeepDrawingIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_KeepDrawing { get { return chartToolbarTechnicalDrawingsKeepDrawingIcon; } set { chartToolbarTechnicalDrawingsKeepDrawingIcon = value; } }

        Image chartToolbarTechnicalDrawingsHideDrawingsIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_HideDrawings { get { return chartToolbarTechnicalDrawingsHideDrawingsIcon; } set { chartToolbarTechnicalDrawingsHideDrawingsIcon = value; } }

        Image chartToolbarTechnicalDrawingsLockDrawingsIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_LockDrawings { get { return chartToolbarTechnicalDrawingsLockDrawingsIcon; } set { chartToolbarTechnicalDrawingsLockDrawingsIcon = value; } }

        Image chartToolbarTechnicalDrawingsErazerDrawingsIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_ErazerDrawings { get { return chartToolbarTechnicalDrawingsErazerDrawingsIcon; } set { chartToolbarTechnicalDrawingsErazerDrawingsIcon = value; } }

        /// <summary>
        /// The CursorIdle and CursorHover images for ErazerDrawings are two separate fields. These
        /// accessors never switch between them; whichever code reads the theme decides which one
        /// applies.
        /// </summary>
        Image chartToolbarTechnicalDrawingsErazerDrawingsCursorIdleIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_ErazerDrawings_CursorIdle { get { return chartToolbarTechnicalDrawingsErazerDrawingsCursorIdleIcon; } set { chartToolbarTechnicalDrawingsErazerDrawingsCursorIdleIcon = value; } }

        Image chartToolbarTechnicalDrawingsErazerDrawingsCursorHoverIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_ErazerDrawings_CursorHover { get { return chartToolbarTechnicalDrawingsErazerDrawingsCursorHoverIcon; } set { chartToolbarTechnicalDrawingsErazerDrawingsCursorHoverIcon = value; } }

        /// <summary>
        /// RemoveDrawingsAndIndicators keeps the same get/set shape. Assigning it has no side
        /// effect beyond storing the reference.
        /// </summary>
        Image chartToolbarTechnicalDrawingsRemoveDrawingsAndIndicatorsIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_RemoveDrawingsAndIndicators { get { return chartToolbarTechnicalDrawingsRemoveDrawingsAndIndicatorsIcon; } set { chartToolbarTechnicalDrawingsRemoveDrawingsAndIndicatorsIcon = value; } }

        /// <summary>
        /// The four Magnet members, Without, Weak, Strong and VeryStrong, are independent. No
        /// member maps a magnet setting to one of these images; readers pick the property
        /// themselves.
        /// </summary>
        Image chartToolbarTechnicalDrawingsMagnetWithoutIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Magnet_Without { get { return chartToolbarTechnicalDrawingsMagnetWithoutIcon; } set { chartToolbarTechnicalDrawingsMagnetWithoutIcon = value; } }

        Image chartToolbarTechnicalDrawingsMagnetWeakIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Magnet_Weak { get { return chartToolbarTechnicalDrawingsMagnetWeakIcon; } set { chartToolbarTechnicalDrawingsMagnetWeakIcon = value; } }

        Image chartToolbarTechnicalDrawingsMagnetStrongIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Magnet_Strong { get { return chartToolbarTechnicalDrawingsMagnetStrongIcon; } set { chartToolbarTechnicalDrawingsMagnetStrongIcon = value; } }

        Image chartToolbarTechnicalDrawingsMagnetVeryStrongIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Magnet_VeryStrong { get { return chartToolbarTechnicalDrawingsMagnetVeryStrongIcon; } set { chartToolbarTechnicalDrawingsMagnetVeryStrongIcon = value; } }

        /// <summary>
        /// ObjectTree stores one Image reference with the same plain accessors, and its field is
        /// null until something assigns it.
        /// </summary>
        Image chartToolbarTechnicalDrawingsObjectTreeIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_ObjectTree { get { return chartToolbarTechnicalDrawingsObjectTreeIcon; } set { chartToolbarTechnicalDrawingsObjectTreeIcon = value; } }

        /// <summary>
        /// Favorite_UnSelected and Favorite_Selected form two slots. The selected image is not
        /// derived from the unselected one, so both must be assigned for both states to show a
        /// picture.
        /// </summary>
        Image chartToolbarTechnicalDrawingsFavoriteUnSelectedIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Favorite_UnSelected { get { return chartToolbarTechnicalDrawingsFavoriteUnSelectedIcon; } set { chartToolbarTechnicalDrawingsFavoriteUnSelectedIcon = value; } }

        Image chartToolbarTechnicalDrawingsFavoriteSelectedIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_Favorite_Selected { get { return chartToolbarTechnicalDrawingsFavoriteSelectedIcon; } set { chartToolbarTechnicalDrawingsFavoriteSelectedIcon = value; } }

        /// <summary>
        /// SyncDrawingsAndCrossHair is a separate slot from the CrossHair member that follows.
        /// Setting one leaves the other unchanged.
        /// </summary>
        Image chartToolbarTechnicalDrawingsSyncDrawingsAndCrossHairIcon;
        public override Image Chart_Toolbar_TechnicalDrawings_SyncDrawingsAndCrossHair { get { return chartToolbarTechnicalDrawingsSyncDrawingsAndCrossHairIcon; } set { chartToolbarTechnicalDrawingsSyncDrawingsAndCrossHairIcon = value; } }

        /// <summary>
        /// The property name below joins TechnicalDrawings and CrossHair with no underscore, unlike
        /// its neighbours. Because it overrides a cls_Theme member, that spelling must stay as it
        /// is unless the base declaration changes with it.
        /// </summary>
        Image chartToolbarTechnicalDrawingsCrossHairIcon;
        public override Image Chart_Toolbar_TechnicalDrawingsCrossHair { get { return chartToolbarTechnicalDrawingsCrossHairIcon; } set { chartToolbarTechnicalDrawingsCrossHairIcon = value; } }

        /// <summary>
        /// The last four members use the Chart_Toolbar_Chart prefix rather than TechnicalDrawings.
        /// They follow the identical field and accessor pattern.
        /// </summary>
        Image chartToolbarChartStrategyIcon;
        public override Image Chart_Toolbar_Chart_Strategy { get { return chartToolbarChartStrategyIcon; } set { chartToolbarChartStrategyIcon = value; } }

        /// <summary>
        /// Interval and Period are distinct fields, and neither getter falls back to the other when
        /// its own value is null.
        /// </summary>
        Image chartToolbarChartIntervalIcon;
        public override Image Chart_Toolbar_Chart_Interval { get { return chartToolbarChartIntervalIcon; } set { chartToolbarChartIntervalIcon = value; } }

        Image chartToolbarChartPeriodIcon;
        public override Image Chart_Toolbar_Chart_Period { get { return chartToolbarChartPeriodIcon; } set { chartToolbarChartPeriodIcon = value; } }

        /// <summary>
        /// Indicators is the last member in this part of the class. Like every member here, it
        /// returns null until an Image is assigned, and then the same reference on each read.
        /// </summary>
        Image chartToolbarChartIndicatorsIcon;
        public override Image Chart_Toolbar_Chart_Indicators { get { return chartToolbarChartIndicatorsIcon; } set { chartToolbarChartIndicatorsIcon = value; } }

    }
}
