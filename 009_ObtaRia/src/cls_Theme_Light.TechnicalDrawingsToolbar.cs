/*
 * Supplies the light theme's images for the chart's technical-drawing toolbar, and one image for
 * the advanced XABCD scanner, by overriding members of cls_Theme. Code that holds a cls_Theme
 * reference and reads one of these members gets this class's value through normal virtual
 * dispatch. Each member is a plain pass-through: its getter returns one private field and its
 * setter overwrites that field, with no validation, copying, caching, change notification or
 * disposal. The members share no state with each other, so they can be read or replaced in any
 * order. One member carries raw bytes instead of an Image.
 */
using System.Drawing;

namespace ObtaRia
{
    public partial class cls_Theme_Light : cls_Theme
    {
        /// <summary>
        /// Reads and writes barsPatternForecastIcon directly. An override binds to its base member
        /// by exact name, so this identifier, spelling included, must match the member declared in
        /// cls_Theme. Renaming it in this class alone fails to compile, and renaming the base
        /// member breaks every theme that overrides it.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Forcasting_BarsPattern
        {
            get
            {
                return barsPatternForecastIcon;
            }
            set
            {
                barsPatternForecastIcon = value;
            }
        }

        /// <summary>
        /// Null is accepted by the setter and stored unchanged, and the getter then returns null.
        /// Code that draws this icon has to handle a missing image itself, because the property
        /// supplies no fallback picture.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_GhostFeed
        {
            get
            {
                return chartToolbarTechnicalDrawingsGhostFeed;
            }
            set
            {
                chartToolbarTechnicalDrawingsGhostFeed = value;
            }
        }


        /// <summary>
        /// Image is a reference type, so the getter hands back the very object the setter received,
        /// not a copy. Drawing onto it with Graphics.FromImage, or disposing it, affects every
        /// caller that holds the same reference.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Retracements_PercentageRetracement
        {
            get
            {
                return percentageRetracementIcon;
            }
            set
            {
                percentageRetracementIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Retracements_FibonacciExtension
        {
            get
            {
                return fibonacciExtensionIcon;
            }
            set
            {
                // Only the reference is swapped here. Dispose is not called on the image being
                // replaced, so this property never releases the old GDI+ image.
                fibonacciExtensionIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Retracements_PercentageExtension
        {
            get
            {
                return percentageExtensionIcon;
            }
            set
            {
                percentageExtensionIcon = value;
            }
        }

        /// <summary>
        /// A write changes only what later reads return. No event is raised, so any control that
        /// already read the previous image keeps showing it until it reads this property again.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Retracements_PriceCalculation
        {
            get
            {
                return priceCalculationIcon;
            }
            set
            {
                priceCalculationIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Retracements_FibonacciProjection
        {
            get
            {
                return fibonacciProjectionIcon;
            }
            set
            {
                fibonacciProjectionIcon = value;
            }
        }

        /// <summary>
        /// Each of the six Retracements_ members is backed by its own field. Replacing one
        /// retracement icon leaves the other five unchanged, and none of them falls back to another
        /// when null.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Retracements_PercentageProjection
        {
            get
            {
                return percentageProjectionIcon;
            }
            set
            {
                percentageProjectionIcon = value;
            }
        }
         
        /// <summary>
        /// Backed by triangleElliottWaveIcon. This field is separate from harmonicTriangleIcon,
        /// which backs Chart_Toolbar_TechnicalDrawings_Harmonics_Triangle. Assigning one field in
        /// the other's accessor would show the same picture for two different tools.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Triangle_ElliottWave
        {
            get
            {
                return triangleElliottWaveIcon;
            }
            set
            {
                triangleElliottWaveIcon = value;
            }
        }

        /// <summary>
        /// Like its two neighbours, this getter returns a field named after its wave count,
        /// tripleElliottWaveIcon. A setter aimed at the wrong field would not be reported by the
        /// compiler, because all three fields are Image.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Triple_ElliottWave
        {
            get
            {
                return tripleElliottWaveIcon;
            }
            set
            {
                tripleElliottWaveIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Double_ElliottWave
        {
            get
            {
                return doubleElliottWaveIcon;
            }
            set
            {
                doubleElliottWaveIcon = value;
            }
        }

        /// <summary>
        /// Backed by xabcdHarmonicIcon, which is distinct from xabcdScannerIcon used by the scanner
        /// member below. Setting one never changes the other, so a theme that wants the same
        /// picture for both must assign both.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Harmonics_XABCD
        {
            get
            {
                return xabcdHarmonicIcon;
            }
            set
            {
                xabcdHarmonicIcon = value;
            }
        }

        /// <summary>
        /// Its name lacks the Chart_Toolbar_TechnicalDrawings_ prefix, yet it is still an override
        /// of cls_Theme and behaves exactly like the toolbar members: a direct field read and
        /// write.
        /// </summary>
        public override Image Chart_AdvancedTools_XabcdScanner_Image
        {
            get
            {
                return xabcdScannerIcon;
            }
            set
            {
                xabcdScannerIcon = value;
            }
        }
         
        public override Image Chart_Toolbar_TechnicalDrawings_Harmonics_ABCD
        {
            get
            {
                return abcdHarmonicIcon;
            }
            set
            {
                abcdHarmonicIcon = value;
            }
        }

        /// <summary>
        /// Reads and writes abDetectionIcon. The getter does no lookup or conversion, so its cost
        /// is a single field read and it is cheap to call on every repaint.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Harmonics_AB_Detection
        {
            get
            {
                return abDetectionIcon;
            }
            set
            {
                abDetectionIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Harmonics_HeadShoulders
        {
            get
            {
                return headShouldersIcon;
            }
            set
            {
                headShouldersIcon = value;
            }
        }

        /// <summary>
        /// The property name and its field, threeDriversIcon, must stay paired. Editing only one
        /// side leaves the getter and setter pointing at different data.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Harmonics_ThreeDrivers
        {
            get
            {
                return threeDriversIcon;
            }
            set
            {
                threeDriversIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Harmonics_Triangle
        {
            get
            {
                return harmonicTriangleIcon;
            }
            set
            {
                harmonicTriangleIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Harmonics_ZeroFive
        {
            get
            {
                return zeroFiveIcon;
            }
            set
            {
                zeroFiveIcon = value;
            }
        }

        /// <summary>
        /// The ElliottWaves members under the Harmonics_ prefix use their own elliottWaves* fields.
        /// They share nothing with the Triangle, Triple and Double Elliott wave members above, so
        /// replacing a wave-degree icon does not touch those.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Harmonics_ElliottWavesSubminuette
        {
            get
            {
                return elliottWavesSubminuetteIcon;
            }
            set
            {
                elliottWavesSubminuetteIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Harmonics_ElliottWavesMinor
        {
            get
            {
                return elliottWavesMinorIcon;
            }
            set
            {
                elliottWavesMinorIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Harmonics_ElliottWavesCircle
        {
            get
            {
                return elliottWavesCircleIcon;
            }
            set
            {
                elliottWavesCircleIcon = value;
            }
        }

        /// <summary>
        /// The minor and major retracement variants differ only in field name. The getter and
        /// setter of each must name the same field, otherwise a value written through one property
        /// would be read back through the other.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Harmonics_ElliottWavesMinorRetracement
        {
            get
            {
                return elliottWavesMinorRetracementIcon;
            }
            set
            {
                elliottWavesMinorRetracementIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Harmonics_ElliottWavesMajorRetracement
        {
            get
            {
                return elliottWavesMajorRetracementIcon;
            }
            set
            {
                elliottWavesMajorRetracementIcon = value;
            }
        }

        /// <summary>
        /// Start of the Circles_ members, each backed by a separate icon field. Assigning to one
        /// changes no other circle or spiral image.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Circles_FibonacciCircle
        {
            get
            {
                return fibonacciCircleIcon;
            }
            set
            {
                fibonacciCircleIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Circles_MultiArc
        {
            get
            {
                return multiArcIcon;
            }
            set
            {
                multiArcIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Circles_TimeCycles
        {
            get
            {
                return timeCyclesIcon;
            }
            set
            {
                timeCyclesIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Circles_Sinusoid
        {
            get
            {
                return sinusoidIcon;
            }
            set
            {
                sinusoidIcon = value;
            }
        }

        /// <summary>
        /// The spiral members follow the same one-field pattern. A reference shared by two spirals,
        /// set by a caller, is still one object, so disposing it through either member invalidates
        /// both.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Circles_LogarithmicSpiral
        {
            get
            {
                return logarithmicSpiralIcon;
            }
            set
            {
                logarithmicSpiralIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Circles_ArchimedesSpiral
        {
            get
            {
                return archimedesSpiralIcon;
            }
            set
            {
                archimedesSpiralIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Circles_ParabolicSpiral
        {
            get
            {
                return parabolicSpiralIcon;
            }
            set
            {
                parabolicSpiralIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Circles_HyperbolicSpiral
        {
            get
            {
                return hyperbolicSpiralIcon;
            }
            set
            {
                hyperbolicSpiralIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Circles_LituusSpiral
        {
            get
            {
                return lituusSpiralIcon;
            }
            set
            {
                lituusSpiralIcon = value;
            }
        }

        /// <summary>
        /// LinearRegression, ChannelLinearRegression, OpenChannelLinearRegression and
        /// AsynChannelLinearRegression each have their own field. They are independent values even
        /// though their names overlap.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Channels_LinearRegression
        {
            get
            {
                return linearRegressionIcon;
            }
            set
            {
                linearRegressionIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Channels_ChannelLinearRegression
        {
            get
            {
                return channelLinearRegressionIcon;
            }
            set
            {
                channelLinearRegressionIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Channels_OpenChannelLinearRegression
        {
            get
            {
                return openChannelLinearRegressionIcon;
            }
            set
            {
                openChannelLinearRegressionIcon = value;
            }
        }

        /// <summary>
        /// The backing field is asyncChannelLinearRegressionIcon, which is spelled differently from
        /// the property name. A text search for one name will not find the other.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Channels_AsynChannelLinearRegression
        {
            get
            {
                return asyncChannelLinearRegressionIcon;
            }
            set
            {
                asyncChannelLinearRegressionIcon = value;
            }
        }

        /// <summary>
        /// Reads and writes stdChannelIcon. There is no range or size check, so an image of any
        /// dimensions is stored and returned exactly as given.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Channels_StdChannel
        {
            get
            {
                return stdChannelIcon;
            }
            set
            {
                stdChannelIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Channels_RaffRegression
        {
            get
            {
                return raffRegressionIcon;
            }
            set
            {
                raffRegressionIcon = value;
            }
        }

        /// <summary>
        /// UpTrend, DownTrend and UpDownTrend each keep a separate image. The combined UpDown icon
        /// is not built from the other two and must be assigned on its own.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Channels_UpTrendChannel
        {
            get
            {
                return upTrendChannelIcon;
            }
            set
            {
                upTrendChannelIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Channels_DownTrendChannel
        {
            get
            {
                return downTrendChannelIcon;
            }
            set
            {
                downTrendChannelIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Channels_UpDownTrendChannel
        {
            get
            {
                return upDownTrendChannelIcon;
            }
            set
            {
                upDownTrendChannelIcon = value;
            }
        }

        /// <summary>
        /// Start of the TimeZones_ members. Each accessor pair touches exactly one field, so
        /// replacing one time-zone icon is isolated from the rest.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_TimeZones_TimeZoneCounter
        {
            get
            {
                return timeZoneCounterIcon;
            }
            set
            {
                timeZoneCounterIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_TimeZones_EqualTimeZones
        {
            get
            {
                return equalTimeZonesIcon;
            }
            set
            {
                equalTimeZonesIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_TimeZones_FibonacciTimeZones
        {
            get
            {
                return fibonacciTimeZonesIcon;
            }
            set
            {
                fibonacciTimeZonesIcon = value;
            }
        }

        /// <summary>
        /// FibonacciTimeZonesExtension is backed by fibonacciTimeZonesExtensionIcon, not by
        /// fibonacciTimeZonesIcon. The two names share a prefix, so confusing them when editing is
        /// easy, but they stay independent.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_TimeZones_FibonacciTimeZonesExtension
        {
            get
            {
                return fibonacciTimeZonesExtensionIcon;
            }
            set
            {
                fibonacciTimeZonesExtensionIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_TimeZones_SquareTimeZones 
        {
            get
            {
                return squareTimeZonesIcon;
            }
            set
            {
                squareTimeZonesIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_TimeZones_SymmetryLine
        {
            get
            {
                return symmetryLineIcon;
            }
            set
            {
                symmetryLineIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_TimeZones_TironeLevels
        {
            get
            {
                return tironeLevelsIcon;
            }
            set
            {
                tironeLevelsIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_TimeZones_QuadrantLines
        {
            get
            {
                return quadrantLinesIcon;
            }
            set
            {
                quadrantLinesIcon = value;
            }
        }

        /// <summary>
        /// Start of the MultiChannels_ members. MultiChannels_Channels is backed by
        /// multiChannelsIcon and MultiChannels_Grid by multiChannelsGridIcon, so the group's plain
        /// name and its grid entry do not share an image.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_MultiChannels_EqualDistanceChannel
        {
            get
            {
                return equalDistanceChannelIcon;
            }
            set
            {
                equalDistanceChannelIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_MultiChannels_MultiEqualChannels
        {
            get
            {
                return multiEqualChannelsIcon;
            }
            set
            {
                multiEqualChannelsIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_MultiChannels_FibonacciChannel
        {
            get
            {
                return fibonacciChannelIcon;
            }
            set
            {
                fibonacciChannelIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_MultiChannels_Channels
        {
            get
            {
                return multiChannelsIcon;
            }
            set
            {
                multiChannelsIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_MultiChannels_CrossChannel
        {
            get
            {
                return crossChannelIcon;
            }
            set
            {
                crossChannelIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_MultiChannels_Grid
        {
            get
            {
                return multiChannelsGridIcon;
            }
            set
            {
                multiChannelsGridIcon = value;
            }
        }

        /// <summary>
        /// Start of the Forks_ members, which include the Gann box and square alongside the
        /// pitchfork variants. Each reads and writes its own field.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Forks_PitchFork
        {
            get
            {
                return pitchForkIcon;
            }
            set
            {
                pitchForkIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Forks_SchiffPitchFork
        {
            get
            {
                return schiffPitchForkIcon;
            }
            set
            {
                schiffPitchForkIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Forks_InsidePitchFork
        {
            get
            {
                return insidePitchForkIcon;
            }
            set
            {
                insidePitchForkIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Forks_GannBox
        {
            get
            {
                return gannBoxIcon;
            }
            set
            {
                gannBoxIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Forks_GannSquare
        {
            get
            {
                return gannSquareIcon;
            }
            set
            {
                gannSquareIcon = value;
            }
        }

        /// <summary>
        /// Start of the Fans_ members. Reference assignment is atomic in .NET, so a read racing
        /// with a write on another thread returns either the old image or the new one, never a torn
        /// value.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Fans_FibonacciSpeedResistanceFan
        {
            get
            {
                return fibonacciSpeedResistanceFanIcon;
            }
            set
            {
                fibonacciSpeedResistanceFanIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Fans_PitchFan
        {
            get
            {
                return pitchFanIcon;
            }
            set
            {
                pitchFanIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Fans_FibonacciFan
        {
            get
            {
                return fibonacciFanIcon;
            }
            set
            {
                fibonacciFanIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Fans_GannFan
        {
            get
            {
                return gannFanIcon;
            }
            set
            {
                gannFanIcon = value;
            }
        }

        /// <summary>
        /// Start of the Annotations_ members. Text, Note and their anchored forms each have a
        /// separate field, so the anchored icons must be set explicitly rather than being derived
        /// from the plain ones.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Annotations_Text
        {
            get
            {
                return textAnnotationIcon;
            }
            set
            {
                textAnnotationIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Annotations_AnchordText
        {
            get
            {
                return anchoredTextIcon;
            }
            set
            {
                anchoredTextIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Annotations_Note
        {
            get
            {
                return noteAnnotationIcon;
            }
            set
            {
                noteAnnotationIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Annotations_AnchordNote
        {
            get
            {
                return anchoredNoteIcon;
            }
            set
            {
                anchoredNoteIcon = value;
            }
        }

        /// <summary>
        /// Unlike its neighbours, this member carries a byte array, not an Image. Arrays are
        /// reference types, so the getter returns the caller's own array. Changing its elements
        /// after assigning it changes what every later reader sees, and a null array is stored
        /// as-is.
        /// </summary>
        public override byte[] Chart_Toolbar_TechnicalDrawings_Annotations_AnchordNote_OnChartIcon
        {
            get
            {
                return anchoredNoteOnChartIconData;
            }
            set
            {
                anchoredNoteOnChartIconData = value;
            }
        }

        /// <summary>
        /// Reads and writes balloonIcon. Because these members are not independent of the instance,
        /// setting a value on one cls_Theme_Light object leaves other instances' values untouched
        /// wherever the field is per-instance.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Annotations_Balloon
        {
            get
            {
                return balloonIcon;
            }
            set
            {
                balloonIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Annotations_Callout
        {
            get
            {
                return calloutIcon;
            }
            set
            {
                calloutIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Annotations_Image
        {
            get
            {
                return imageAnnotationIcon;
            }
            set
            {
                imageAnnotationIcon = value;
            }
        }

        /// <summary>
        /// The four arrow members, up, down, left and right, each store a separate image. The
        /// property does not rotate one picture to produce another.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Annotations_ArrowUp
        {
            get
            {
                return arrowUpIcon;
            }
            set
            {
                arrowUpIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Annotations_ArrowDown
        {
            get
            {
                return arrowDownIcon;
            }
            set
            {
                arrowDownIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Annotations_ArrowLeft
        {
            get
            {
                return arrowLeftIcon;
            }
            set
            {
                arrowLeftIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Annotations_ArrowRight
        {
            get
            {
                return arrowRightIcon;
            }
            set
            {
                arrowRightIcon = value;
            }
        }

        /// <summary>
        /// Like and Dislike have independent fields. Setting one leaves the other as it was,
        /// including null.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Annotations_Like
        {
            get
            {
                return likeIcon;
            }
            set
            {
                likeIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Annotations_Dislike
        {
            get
            {
                return dislikeIcon;
            }
            set
            {
                dislikeIcon = value;
            }
        }

        /// <summary>
        /// Reads and writes flagIcon with no conversion, so the stored Image's format and pixel
        /// size are preserved exactly.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Annotations_Flag
        {
            get
            {
                return flagIcon;
            }
            set
            {
                flagIcon = value;
            }
        }

        /// <summary>
        /// Start of the Numbers_ members. Each digit from 1 to 6 has its own field, and no member
        /// maps an index to a digit, so code choosing a digit icon must name the property directly.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Numbers_Number1
        {
            get
            {
                return number1Icon;
            }
            set
            {
                number1Icon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Numbers_Number2
        {
            get
            {
                return number2Icon;
            }
            set
            {
                number2Icon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Numbers_Number3
        {
            get
            {
                return number3Icon;
            }
            set
            {
                number3Icon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Numbers_Number4
        {
            get
            {
                return number4Icon;
            }
            set
            {
                number4Icon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Numbers_Number5
        {
            get
            {
                return number5Icon;
            }
            set
            {
                number5Icon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Numbers_Number6
        {
            get
            {
                return number6Icon;
            }
            set
            {
                number6Icon = value;
            }
        }

        /// <summary>
        /// The letter members A to D follow the same pattern as the digits, one field per letter
        /// and no shared lookup.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Numbers_LetterA
        {
            get
            {
                return letterAIcon;
            }
            set
            {
                letterAIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Numbers_LetterB
        {
            get
            {
                return letterBIcon;
            }
            set
            {
                letterBIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Numbers_LetterC
        {
            get
            {
                return letterCIcon;
            }
            set
            {
                letterCIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Numbers_LetterD
        {
            get
            {
                return letterDIcon;
            }
            set
            {
                letterDIcon = value;
            }
        }

        /// <summary>
        /// CustomText sits under the Numbers_ prefix but is backed by customTextIcon, which is
        /// separate from the textAnnotationIcon used by Annotations_Text.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Numbers_CustomText
        {
            get
            {
                return customTextIcon;
            }
            set
            {
                customTextIcon = value;
            }
        }

        /// <summary>
        /// Reads and writes svgsIcon. The member is typed Image, so whatever is assigned must
        /// already be an Image. Nothing here parses or rasterizes vector data.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Svgs
        {
            get
            {
                return svgsIcon;
            }
            set
            {
                svgsIcon = value;
            }
        }


        /// <summary>
        /// Start of the members for drawing-mode controls: keep, hide, lock and eraser. They are
        /// icons only. Toggling any of those modes does not touch these fields.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_KeepDrawing
        {
            get
            {
                return keepDrawingIcon;
            }
            set
            {
                keepDrawingIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_HideDrawings
        {
            get
            {
                return hideDrawingsIcon;
            }
            set
            {
                hideDrawingsIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_LockDrawings
        {
            get
            {
                return lockDrawingsIcon;
            }
            set
            {
                lockDrawingsIcon = value;
            }
        }

        /// <summary>
        /// The eraser button image is separate from its two cursor images below. Replacing the
        /// button icon leaves the idle and hover cursors unchanged.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_ErazerDrawings
        {
            get
            {
                return erazerDrawingsIcon;
            }
            set
            {
                erazerDrawingsIcon = value;
            }
        }

        /// <summary>
        /// The idle and hover eraser cursors are two independent fields. Neither is derived from
        /// the other, so a theme must set both to avoid the eraser showing one state's picture with
        /// a null for the other.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_ErazerDrawings_CursorIdle
        {
            get
            {
                return cursorIdleIcon;
            }
            set
            {
                cursorIdleIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_ErazerDrawings_CursorHover
        {
            get
            {
                return cursorHoverIcon;
            }
            set
            {
                cursorHoverIcon = value;
            }
        }

        /// <summary>
        /// Reads and writes removeDrawingsAndIndicatorsIcon. The accessor has no side effect, so
        /// reading it removes nothing from the chart.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_RemoveDrawingsAndIndicators
        {
            get
            {
                return removeDrawingsAndIndicatorsIcon;
            }
            set
            {
                removeDrawingsAndIndicatorsIcon = value;
            }
        }

        /// <summary>
        /// Start of four magnet members, Without, Weak, Strong and VeryStrong, each with its own
        /// field. These members do not choose which icon matches the current magnet setting. A
        /// caller has to read the member for that state.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Magnet_Without
        {
            get
            {
                return magnetWithoutIcon;
            }
            set
            {
                magnetWithoutIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Magnet_Weak
        {
            get
            {
                return magnetWeakIcon;
            }
            set
            {
                magnetWeakIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Magnet_Strong
        {
            get
            {
                return magnetStrongIcon;
            }
            set
            {
                magnetStrongIcon = value;
            }
        }

        public override Image Chart_Toolbar_TechnicalDrawings_Magnet_VeryStrong
        {
            get
            {
                return magnetVeryStrongIcon;
            }
            set
            {
                magnetVeryStrongIcon = value;
            }
        }

        /// <summary>
        /// Reads and writes objectTreeIcon, following the same pattern as the rest of the class: a
        /// direct getter and setter with no null handling, copying or disposal.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_ObjectTree
        {
            get
            {
                return objectTreeIcon;
            }
            set
            {
                objectTreeIcon = value;
            }
        }
    }
}
