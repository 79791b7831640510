/*
 * Supplies the light theme's values for the pattern, harmonics, indicator-builder editor,
 * announcements, recorder, video player, navigation bar and assorted icon slots by overriding
 * members of cls_Theme. Every property is a plain pass-through: the getter returns its own private
 * field and the setter overwrites that field with no checks, conversion or change event. Code
 * holding a cls_Theme reference reaches these values through virtual dispatch, so handing it this
 * instance changes what it reads without touching the callers. No property is tied to another, so
 * they can be set in any order, and setting one leaves the rest as they were.
 */
using System.Drawing;

namespace ObtaRia
{
    public partial class cls_Theme_Light : cls_Theme
    {
        /// <summary>
        /// Text and icon colors for a pattern match live in separate fields, so giving both the
        /// same value takes two assignments.
        /// </summary>
        public override Color Pattern_Match_TextColor { get => patternMatchTextColor; set => patternMatchTextColor = value; }
        public override Color Pattern_Match_IconColor { get => patternMatchIconColor; set => patternMatchIconColor = value; }
        /// <summary>
        /// Border and back colors of the progress bar never fall back to each other; if a backing
        /// field was never given a value, its getter returns Color.Empty, since Color is a struct
        /// whose default is Empty.
        /// </summary>
        public override Color Pattern_ProgressBar_BorderColor { get => patternProgressBarBorderColor; set => patternProgressBarBorderColor = value; }
        public override Color Pattern_ProgressBar_BackColor { get => patternProgressBarBackColor; set => patternProgressBarBackColor = value; }

        /// <summary>
        /// Bullish and bearish colors are independent fields, and nothing here keeps them different
        /// from each other.
        /// </summary>
        public override Color Harmonics_BullishColor { get => harmonicsBullishColor; set => harmonicsBullishColor = value; }

        public override Color Harmonics_BearishColor { get => harmonicsBearishColor; set => harmonicsBearishColor = value; }

        /// <summary>
        /// The match color is stored on its own and is not derived from the bullish or bearish
        /// value.
        /// </summary>
        public override Color Harmonics_MatchColor { get => harmonicsMatchColor; set => harmonicsMatchColor = value; }

        /// <summary>
        /// Range-line and ABeqCD level-line colors are two more plain slots with no link between
        /// them.
        /// </summary>
        public override Color Harmonics_RangeLineColor { get => harmonicsRangeLineColor; set => harmonicsRangeLineColor = value; }
        public override Color Harmonics_ABeqCDLevelsLineColor { get => harmonicsABeqCDLevelsLineColor; set => harmonicsABeqCDLevelsLineColor = value; }
        /// <summary>
        /// Each editor color is returned exactly as stored, so a current-line back that should
        /// relate to the editor back color has to be computed by whoever sets it.
        /// </summary>
        public override Color IndicatorBuilder_Editor_CurrentLineBack { get => indicatorBuilderEditorCurrentLineBack; set => indicatorBuilderEditorCurrentLineBack = value; }
        public override Color IndicatorBuilder_Editor_TextColor { get => indicatorBuilderEditorTextColor; set => indicatorBuilderEditorTextColor = value; }

        /// <summary>
        /// Back color and text color are set separately and no contrast check is made, so a setter
        /// call can make text match its background without any error.
        /// </summary>
        public override Color IndicatorBuilder_Editor_BackColor { get => indicatorBuilderEditorBackColor; set => indicatorBuilderEditorBackColor = value; }
        /// <summary>
        /// Each syntax category (functions, errors, comments, quotes, numbers, operators, special
        /// characters) has its own field, and none falls back to the text color when left unset.
        /// </summary>
        public override Color IndicatorBuilder_Editor_FunctionsColor { get => indicatorBuilderEditorFunctionsColor; set => indicatorBuilderEditorFunctionsColor = value; }

        public override Color IndicatorBuilder_Editor_ErrorsColor { get => indicatorBuilderEditorErrorsColor; set => indicatorBuilderEditorErrorsColor = value; }

        public override Color IndicatorBuilder_Editor_CommentsColor { get => indicatorBuilderEditorCommentsColor; set => indicatorBuilderEditorCommentsColor = value; }

        public override Color IndicatorBuilder_Editor_QuotesColor { get => indicatorBuilderEditorQuotesColor; set => indicatorBuilderEditorQuotesColor = value; }

        public override Color IndicatorBuilder_Editor_NumbersColor { get => indicatorBuilderEditorNumbersColor; set => indicatorBuilderEditorNumbersColor = value; }

        public override Color IndicatorBuilder_Editor_OperatorsColor { get => indicatorBuilderEditorOperatorsColor; set => indicatorBuilderEditorOperatorsColor = value; }

        public override Color IndicatorBuilder_Editor_SpecialCharsColor { get => indicatorBuilderEditorSpecialCharsColor; set => indicatorBuilderEditorSpecialCharsColor = value; }

        /// <summary>
        /// Caret and rectangle-highlight colors are read and written like the rest; the setter
        /// accepts Color.Empty or a fully transparent color without complaint.
        /// </summary>
        public override Color IndicatorBuilder_Editor_CaretColor { get => indicatorBuilderEditorCaretColor; set => indicatorBuilderEditorCaretColor = value; }

        public override Color IndicatorBuilder_Editor_RectHighlightColor { get => indicatorBuilderEditorRectHighlightColor; set => indicatorBuilderEditorRectHighlightColor = value; }

        /// <summary>
        /// Success and error message colors are separate so the two outcomes can differ, and
        /// neither is linked to the message area back color.
        /// </summary>
        public override Color IndicatorBuilder_Editor_SuccessMessageColor { get => indicatorBuilderEditorSuccessMessageColor; set => indicatorBuilderEditorSuccessMessageColor = value; }

        public override Color IndicatorBuilder_Editor_ErrorMessageColor { get => indicatorBuilderEditorErrorMessageColor; set => indicatorBuilderEditorErrorMessageColor = value; }
        public override Color IndicatorBuilder_Editor_MessageAreaBackColor { get => indicatorBuilderEditorMessageAreaBackColor; set => indicatorBuilderEditorMessageAreaBackColor = value; }


        /// <summary>
        /// The message area cube color is one more stand-alone slot.
        /// </summary>
        public override Color IndicatorBuilder_Editor_MessageAreaCubeColor { get => indicatorBuilderEditorMessageAreaCubeColor; set => indicatorBuilderEditorMessageAreaCubeColor = value; }

        /// <summary>
        /// These three keep the member names exactly as cls_Theme declares them; because C# matches
        /// an override by name and type, renaming one here alone stops it from compiling as an
        /// override.
        /// </summary>
        public override Color IndicatorBuilder_Editor_UserFomrulasColor { get => indicatorBuilderEditorUserFomrulasColor; set => indicatorBuilderEditorUserFomrulasColor = value; }

        public override Color IndicatorBuilder_Editor_UserInputsColor { get => indicatorBuilderEditorUserInputsColor; set => indicatorBuilderEditorUserInputsColor = value; }

        public override Color IndicatorBuilder_Editor_PredfinedDataArraysColor { get => indicatorBuilderEditorPredfinedDataArraysColor; set => indicatorBuilderEditorPredfinedDataArraysColor = value; }

        /// <summary>
        /// Image setters keep the exact object passed in rather than a copy, so if the caller later
        /// disposes it, reads of this property return the disposed image; a null assignment is
        /// stored as is and read back as null.
        /// </summary>
        public override Image IndicatorBuilder_AutoComplete_Function { get => indicatorBuilderAutoCompleteFunction; set => indicatorBuilderAutoCompleteFunction = value; }

        public override Image IndicatorBuilder_AutoComplete_Indicator { get => indicatorBuilderAutoCompleteIndicator; set => indicatorBuilderAutoCompleteIndicator = value; }
        /// <summary>
        /// Formulas and parameters icons follow the same rule: no copy and no null check.
        /// </summary>
        public override Image IndicatorBuilder_AutoComplete_Formulas { get => indicatorBuilderAutoCompleteFormulas; set => indicatorBuilderAutoCompleteFormulas = value; }
        public override Image IndicatorBuilder_AutoComplete_Parameters { get => indicatorBuilderAutoCompleteParameters; set => indicatorBuilderAutoCompleteParameters = value; }
        /// <summary>
        /// The uploaded-indicator icon and the show-all-news image are held by reference like every
        /// other Image here.
        /// </summary>
        public override Image IndicatorBuilder_Indicator_Uploaded_Icon { get => indicatorBuilderIndicatorUploadedIcon; set => indicatorBuilderIndicatorUploadedIcon = value; }
        public override Image AnnouncementCompany_ShowAllNews { get => announcementCompanyShowAllNews; set => announcementCompanyShowAllNews = value; }

        /// <summary>
        /// Arrow_Up and Arrow_Down are independent images; nothing flips one to produce the other,
        /// so each must be assigned on its own.
        /// </summary>
        public override Image Arrow_Up { get => arrowUp; set => arrowUp = value; }

        public override Image Arrow_Down { get => arrowDown; set => arrowDown = value; }

        /// <summary>
        /// Company, market and Torrotra back colors each have their own field, and the tags fore
        /// color is separate from all three.
        /// </summary>
        public override Color AnnouncementsCenter_CompanyBackColor { get => announcementsCenterCompanyBackColor; set => announcementsCenterCompanyBackColor = value; }

        public override Color AnnouncementsCenter_MarketBackColor { get => announcementsCenterMarketBackColor; set => announcementsCenterMarketBackColor = value; }

        public override Color AnnouncementsCenter_TorrotraBackColor { get => announcementsCenterTorrotraBackColor; set => announcementsCenterTorrotraBackColor = value; }

        public override Color AnnouncementsCenter_TagsForeColor { get => announcementsCenterTagsForeColor; set => announcementsCenterTagsForeColor = value; }

        /// <summary>
        /// OpenAnnouncementLink and Settings_Small are plain Image slots with the same reference
        /// semantics.
        /// </summary>
        public override Image OpenAnnouncementLink { get => openAnnouncementLink; set => openAnnouncementLink = value; }

        public override Image Settings_Small { get => settingsSmall; set => settingsSmall = value; }

        /// <summary>
        /// Idle and hover fore colors are stored separately, and this class never switches between
        /// them; which one applies is left to the code that reads them.
        /// </summary>
        public override Color AnnouncementsTitle_IdleForeColor { get => announcementsTitleIdleForeColor; set => announcementsTitleIdleForeColor = value; }
        public override Color AnnouncementsTitle_HoverForeColor { get => announcementsTitleHoverForeColor; set => announcementsTitleHoverForeColor = value; }

        /// <summary>
        /// Success and fail images are two slots; one instance may be assigned to both, and
        /// disposing it then affects both properties.
        /// </summary>
        public override Image DataUpdater_SuccessImage { get => dataUpdaterSuccessImage; set => dataUpdaterSuccessImage = value; }

        public override Image DataUpdater_FailImage { get => dataUpdaterFailImage; set => dataUpdaterFailImage = value; }

        /// <summary>
        /// RecordNow has idle and hover pairs both as text colors and as images, and the four
        /// fields are independent.
        /// </summary>
        public override Color RecordNowTextIdle { get => recordNowTextIdle; set => recordNowTextIdle = value; }
        public override Color RecordNowTextHover { get => recordNowTextHover; set => recordNowTextHover = value; }
        public override Image RecordNowIdle { get => recordNowIdle; set => recordNowIdle = value; }
        public override Image RecordNowHover { get => recordNowHover; set => recordNowHover = value; }
        /// <summary>
        /// Recorder images come in pairs such as mic on and off, cursor on and off, and whole
        /// screen, region and window with their hover images; each half of a pair is its own field,
        /// so an unset hover image is not replaced by the idle one.
        /// </summary>
        public override Image RecorderMicOn { get => recorderMicOn; set => recorderMicOn = value; }
        public override Image RecorderMicOff { get => recorderMicOff; set => recorderMicOff = value; }
        public override Image RecorderStart { get => recorderStart; set => recorderStart = value; }
        public override Image RecorderStartSmall { get => recorderStartSmall; set => recorderStartSmall = value; }
        public override Image RecorderStartFooter { get => recorderStartFooter; set => recorderStartFooter = value; }
        public override Image RecordWholeScreen { get => recordWholeScreen; set => recordWholeScreen = value; }
        public override Image RecorderWholeScreenHover { get => recorderWholeScreenHover; set => recorderWholeScreenHover = value; }
        public override Image RecordRegion { get => recordRegion; set => recordRegion = value; }
        public override Image RecorderRegionHover { get => recorderRegionHover; set => recorderRegionHover = value; }
        public override Image RecordWindowScreen { get => recordWindowScreen; set => recordWindowScreen = value; }
        public override Image RecorderWindowHover { get => recorderWindowHover; set => recorderWindowHover = value; }
        public override Image RecorderCursorOn { get => recorderCursorOn; set => recorderCursorOn = value; }
        public override Image RecorderCursorOff { get => recorderCursorOff; set => recorderCursorOff = value; }
        /// <summary>
        /// Stop, mouse cursor and video-library upload images follow the same pattern.
        /// </summary>
        public override Image RecorderStopRecording { get => recorderStopRecording; set => recorderStopRecording = value; }
        public override Image RecorderMouseCursor { get => recorderMouseCursor; set => recorderMouseCursor = value; }
        public override Image RecorderVideoLibUpload { get => recorderVideoLibUpload; set => recorderVideoLibUpload = value; }
        /// <summary>
        /// Maximize and minimize icons are two separate images, not one image drawn two ways.
        /// </summary>
        public override Image VideoPlayerMaximizeIcon { get => videoPlayerMaximizeIcon; set => videoPlayerMaximizeIcon = value; }
        public override Image VideoPlayerMinimizeIcon { get => videoPlayerMinimizeIcon; set => videoPlayerMinimizeIcon = value; }
        /// <summary>
        /// Overlay and text colors for production progress are independent; a Color keeps its alpha
        /// channel, so a partly transparent overlay is stored and returned unchanged.
        /// </summary>
        public override Color RecorderProdutionProgressOverlayColor { get => recorderProdutionProgressOverlayColor; set => recorderProdutionProgressOverlayColor = value;  }
        public override Color RecorderProdutionProgressTextColor { get => recorderProdutionProgressTextColor; set => recorderProdutionProgressTextColor = value; }
        /// <summary>
        /// Header, controls, track bar and progress bar colors of the video player are four
        /// unrelated fields.
        /// </summary>
        public override Color VideoPlayerUpperHeaderBackColor { get => videoPlayerUpperHeaderBackColor; set => videoPlayerUpperHeaderBackColor = value; }
        public override Color VideoPlayerControlsColor { get => videoPlayerControlsColor; set => videoPlayerControlsColor = value; }
        public override Color VideoPlayerTrackBarColor { get => videoPlayerTrackBarColor; set => videoPlayerTrackBarColor = value; }
        public override Color VideoPlayerProgressBarColor { get => videoPlayerProgressBarColor; set => videoPlayerProgressBarColor = value; }

        /// <summary>
        /// Elapsed-time back and text colors are set apart, with no contrast rule between them.
        /// </summary>
        public override Color VideoPlayerElapsedTimeBackColor { get => videoPlayerElapsedTimeBackColor; set => videoPlayerElapsedTimeBackColor = value; }

        public override Color VideoPlayerElapsedTimeTextColor { get => videoPlayerElapsedTimeTextColor; set => videoPlayerElapsedTimeTextColor = value; }

        /// <summary>
        /// Selection and recording each have a Color1 and Color2 pair; this class returns each as
        /// stored and does no blending between them.
        /// </summary>
        public override Color RecordRegionInSelectionColor1 { get => recordRegionInSelectionColor1; set => recordRegionInSelectionColor1 = value; }

        public override Color RecordRegionInSelectionColor2 { get => recordRegionInSelectionColor2; set => recordRegionInSelectionColor2 = value; }

        public override Color RecordRegionInRecordingColor1 { get => recordRegionInRecordingColor1; set => recordRegionInRecordingColor1 = value; }

        public override Color RecordRegionInRecordingColor2 { get => recordRegionInRecordingColor2; set => recordRegionInRecordingColor2 = value; }

        /// <summary>
        /// Resize-spot back and border colors, and the count circle's back, border and text colors,
        /// are plain pass-through slots.
        /// </summary>
        public override Color RecordRegionInResizeSpotBackColor { get => recordRegionInResizeSpotBackColor; set => recordRegionInResizeSpotBackColor = value; }

        public override Color RecordRegionInResizeSpotBorderColor { get => recordRegionInResizeSpotBorderColor; set => recordRegionInResizeSpotBorderColor = value; }
        public override Color RecordRegionCountCircleBackColor { get => recordRegionCountCircleBackColor; set => recordRegionCountCircleBackColor = value; }

        public override Color RecordRegionCountCircleBorderColor { get => recordRegionCountCircleBorderColor; set => recordRegionCountCircleBorderColor = value; }

        public override Color RecordRegionCountCircleTextColor { get => recordRegionCountCircleTextColor; set => recordRegionCountCircleTextColor = value; }

        /// <summary>
        /// Selected-window overlay, custom rectangle and crosshair colors are stored apart from the
        /// selection and recording pairs above.
        /// </summary>
        public override Color RecordRegionSelectedWindowOverlayColor { get => recordRegionSelectedWindowOverlayColor; set => recordRegionSelectedWindowOverlayColor = value; }

        public override Color RecordRegionCustomRectColor { get => recordRegionCustomRectColor; set => recordRegionCustomRectColor = value; }
        public override Color RecordRegionCrossHairColor { get => recordRegionCrossHairColor; set => recordRegionCrossHairColor = value; }
        /// <summary>
        /// Each upload status (uploading, uploaded, published, fail) has its own color field, so
        /// changing one status color leaves the other three as they were.
        /// </summary>
        public override Color RecorderVideoLibStatusUploadingColor { get => recorderVideoLibStatusUploadingColor; set => recorderVideoLibStatusUploadingColor = value; }
        public override Color RecorderVideoLibStatusUploadedColor { get => recorderVideoLibStatusUploadedColor; set => recorderVideoLibStatusUploadedColor = value; }
        public override Color RecorderVideoLibStatusPublishedColor { get => recorderVideoLibStatusPublishedColor; set => recorderVideoLibStatusPublishedColor = value; }
        public override Color RecorderVideoLibStatusFailColor { get => recorderVideoLibStatusFailColor; set => recorderVideoLibStatusFailColor = value; }
        /// <summary>
        /// Play indicator, progress and progress back colors close the video-library group, each
        /// settable on its own.
        /// </summary>
        public override Color RecorderVideoLibPlayIndicatorColor { get => recorderVideoLibPlayIndicatorColor; set => recorderVideoLibPlayIndicatorColor = value; }
        public override Color RecorderVideoLibProgressColor { get => recorderVideoLibProgressColor; set => recorderVideoLibProgressColor = value; }
        public override Color RecorderVideoLibProgressBackColor { get => recorderVideoLibProgressBackColor; set => recorderVideoLibProgressBackColor = value; }
        /// <summary>
        /// Report-type, interval and MAType images are separate references, each replaceable
        /// without affecting the others.
        /// </summary>
        public override Image TechnicalStrategyReports_ReportType { get => technicalStrategyReportsReportType; set => technicalStrategyReportsReportType = value; }

        public override Image TechnicalStrategyReports_Interval { get => technicalStrategyReportsInterval; set => technicalStrategyReportsInterval = value; }

        public override Image TechnicalStrategyReports_MAType { get => technicalStrategyReportsMAType; set => technicalStrategyReportsMAType = value; }
        /// <summary>
        /// Both analysis preview images are held by reference, so a caller that swaps or disposes
        /// the assigned object changes what these getters return.
        /// </summary>
        public override Image AnalysisPreview_YouTubeVideoImage { get => analysisPreviewYouTubeVideoImage; set => analysisPreviewYouTubeVideoImage = value; }
        public override Image AnalysisPreview_ChartImage { get => analysisPreviewChartImage; set => analysisPreviewChartImage = value; }

        /// <summary>
        /// ExitBackColor and EnterBackColor are two unlinked fields; which one is in effect at a
        /// given moment is decided by the code that reads them.
        /// </summary>
        public override Color ExitBackColor { get => exitBackColor; set => exitBackColor = value; }
        public override Color EnterBackColor { get => enterBackColor; set => enterBackColor = value; }
        /// <summary>
        /// Button back colors come as Color1 and Color2 pairs for the normal and checked states,
        /// while hover, text and checked text colors are single values.
        /// </summary>
        public override Color NavigationBar_Button_BackColor1 { get => navigationBarButtonBackColor1; set => navigationBarButtonBackColor1 = value; }
        public override Color NavigationBar_Button_BackColor2 { get => navigationBarButtonBackColor2; set => navigationBarButtonBackColor2 = value; }
        public override Color NavigationBar_Button_MouseHoverColor { get => navigationBarButtonMouseHoverColor; set => navigationBarButtonMouseHoverColor = value; }
        public override Color NavigationBar_Button_CheckedBackColor1 { get => navigationBarButtonCheckedBackColor1; set => navigationBarButtonCheckedBackColor1 = value; }
        public override Color NavigationBar_Button_CheckedBackColor2 { get => navigationBarButtonCheckedBackColor2; set => navigationBarButtonCheckedBackColor2 = value; }
        public override Color NavigationBar_Button_TextColor { get => navigationBarButtonTextColor; set => navigationBarButtonTextColor = value; }
        public override Color NavigationBar_Button_CheckedTextColor { get => navigationBarButtonCheckedTextColor; set => navigationBarButtonCheckedTextColor = value; }
        /// <summary>
        /// Border and background colors of the navigation bar are separate from the button colors
        /// above.
        /// </summary>
        public override Color NavigationBar_BorderColor { get => navigationBarBorderColor; set => navigationBarBorderColor = value; }
        public override Color NavigationBar_BackgroundColor { get => navigationBarBackgroundColor; set => navigationBarBackgroundColor = value; }

        /// <summary>
        /// Delete, revert and edit images are independent Image slots with the same reference and
        /// null rules.
        /// </summary>
        public override Image DeleteImage { get => deleteImage; set => deleteImage = value; }

        public override Image RevertImage { get => revertImage; set => revertImage = value; }

        public override Image EditImage { get => editImage; set => editImage = value; }

        /// <summary>
        /// DraneVelImage and NordevioImage follow the same plain get and set pattern as the other
        /// images, each backed by its own field.
        /// </summary>
        public override Image DraneVelImage { get => draneVelImage; set => draneVelImage = value; }

        /// <summary>
        /// BuyAndSellToolBar_Icon sits between the two images described above and stores whatever
        /// reference it is given, including null.
        /// </summary>
        public override Image BuyAndSellToolBar_Icon { get => buyAndSellToolBarIcon; set => buyAndSellToolBarIcon = value; }

        /// <summary>
        /// Like every override here, it must keep the base member's name and Image type, or it no
        /// longer compiles as an override.
        /// </summary>
        public override Image NordevioImage { get => nordevioImage; set => nordevioImage = value; }
    }
}
