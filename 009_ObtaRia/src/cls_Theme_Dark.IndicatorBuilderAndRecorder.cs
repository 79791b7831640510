/*
 * Supplies the dark theme's colors and images for the indicator builder editor, announcements,
 * screen recorder and video player, and chart and trading menus, by overriding cls_Theme members.
 * Each property is a plain pass-through: its getter returns one backing field of this class and
 * its setter overwrites that field, with no validation, conversion, change notification or
 * fallback value. The class's own fields are the only state involved, and nothing here requires a
 * call order; a read simply returns whatever was last assigned, or the field's initial value if
 * nothing was. Code that holds a cls_Theme reference to this object reaches these fields through
 * virtual dispatch.
 */
using System.Drawing;
using Common;

namespace ObtaRia
{
    public partial class cls_Theme_Dark : cls_Theme
    {
        #region Indicator_Builder

        // Editor_CurrentLineBack
        public override Color IndicatorBuilder_Editor_CurrentLineBack
        {
            // The getter only reads the field, so repeated reads with no assignment in between
            // return the same color and are cheap enough to call on every paint.
            get
            {
                return indicatorBuilderEditorCurrentLineBack;
            }
            // The setter stores the value exactly as given, so an empty or fully transparent Color
            // is kept and returned unchanged rather than replaced by a default.
            set
            {
                indicatorBuilderEditorCurrentLineBack = value;
            }
        }


        //Editor_Colors
        public override Color IndicatorBuilder_Editor_TextColor
        {
            // Color is a value type, so this getter hands back a copy, and a caller can change the
            // stored text color only by assigning through the setter below.
            get
            {
                return indicatorBuilderEditorTextColor;
            }
            // Nothing is raised on assignment, so controls that already painted with the old color
            // keep it until they read this property again.
            set
            {
                indicatorBuilderEditorTextColor = value;
            }
        }

        /// <summary>
        /// Each editor color sits in its own field, so setting this background does not touch the
        /// text color above, and a new text and back pair must be assigned one by one.
        /// </summary>
        public override Color IndicatorBuilder_Editor_BackColor
        {
            get
            {
                return indicatorBuilderEditorBackColor;
            }
            set
            {
                indicatorBuilderEditorBackColor = value;
            }
        }

        /// <summary>
        /// The functions, errors, comments, quotes, numbers, operators and special-character colors
        /// that follow share this same get and set shape, each bound to exactly one field.
        /// </summary>
        public override Color IndicatorBuilder_Editor_FunctionsColor
        {
            get
            {
                return indicatorBuilderEditorFunctionsColor;
            }
            set
            {
                indicatorBuilderEditorFunctionsColor = value;
            }
        }

        /// <summary>
        /// A change here does not affect the error message color further down, because the two
        /// properties write to different fields.
        /// </summary>
        public override Color IndicatorBuilder_Editor_ErrorsColor
        {
            get
            {
                return indicatorBuilderEditorErrorsColor;
            }
            set
            {
                indicatorBuilderEditorErrorsColor = value;
            }
        }

        /// <summary>
        /// No check keeps this color distinct from the editor background, so a value equal to the
        /// back color is stored as given.
        /// </summary>
        public override Color IndicatorBuilder_Editor_CommentsColor
        {
            get
            {
                return indicatorBuilderEditorCommentsColor;
            }
            set
            {
                indicatorBuilderEditorCommentsColor = value;
            }
        }

        public override Color IndicatorBuilder_Editor_QuotesColor
        {
            get
            {
                return indicatorBuilderEditorQuotesColor;
            }
            set
            {
                indicatorBuilderEditorQuotesColor = value;
            }
        }

        /// <summary>
        /// The numbers color is read and written on its own and shares no field with the operators
        /// or quotes colors next to it.
        /// </summary>
        public override Color IndicatorBuilder_Editor_NumbersColor
        {
            get
            {
                return indicatorBuilderEditorNumbersColor;
            }
            set
            {
                indicatorBuilderEditorNumbersColor = value;
            }
        }

        public override Color IndicatorBuilder_Editor_OperatorsColor
        {
            get
            {
                return indicatorBuilderEditorOperatorsColor;
            }
            set
            {
                indicatorBuilderEditorOperatorsColor = value;
            }
        }

        public override Color IndicatorBuilder_Editor_SpecialCharsColor
        {
            get
            {
                return indicatorBuilderEditorSpecialCharsColor;
            }
            set
            {
                indicatorBuilderEditorSpecialCharsColor = value;
            }
        }

        /// <summary>
        /// The caret color is stored like the others, so the setter accepts any Color value,
        /// including one with a zero alpha.
        /// </summary>
        public override Color IndicatorBuilder_Editor_CaretColor
        {
            get
            {
                return indicatorBuilderEditorCaretColor;
            }
            set
            {
                indicatorBuilderEditorCaretColor = value;
            }
        }

        /// <summary>
        /// Only this property reads or writes its rectangle highlight field; no other member in the
        /// class touches it.
        /// </summary>
        public override Color IndicatorBuilder_Editor_RectHighlightColor
        {
            get
            {
                return indicatorBuilderEditorRectHighlightColor;
            }
            set
            {
                indicatorBuilderEditorRectHighlightColor = value;
            }
        }

        /// <summary>
        /// The success and error message colors are separate fields, so switching a message from
        /// one state to the other means reading the other property, not changing this one.
        /// </summary>
        public override Color IndicatorBuilder_Editor_SuccessMessageColor
        {
            get
            {
                return indicatorBuilderEditorSuccessMessageColor;
            }
            set
            {
                indicatorBuilderEditorSuccessMessageColor = value;
            }
        }

        public override Color IndicatorBuilder_Editor_ErrorMessageColor
        {
            get
            {
                return indicatorBuilderEditorErrorMessageColor;
            }
            set
            {
                indicatorBuilderEditorErrorMessageColor = value;
            }
        }

        /// <summary>
        /// The message area back color and the cube color below are assigned on their own; setting
        /// one leaves the other as it was.
        /// </summary>
        public override Color IndicatorBuilder_Editor_MessageAreaBackColor
        {
            get
            {
                return indicatorBuilderEditorMessageAreaBackColor;
            }
            set
            {
                indicatorBuilderEditorMessageAreaBackColor = value;
            }
        }

        public override Color IndicatorBuilder_Editor_MessageAreaCubeColor
        {
            get
            {
                return indicatorBuilderEditorMessageAreaCubeColor;
            }
            set
            {
                indicatorBuilderEditorMessageAreaCubeColor = value;
            }
        }

        /// <summary>
        /// The property name is used as it stands and matches its backing field, so any rename has
        /// to touch the base member, this override and the field together.
        /// </summary>
        public override Color IndicatorBuilder_Editor_UserFomrulasColor
        {
            get
            {
                return indicatorBuilderEditorUserFomrulasColor;
            }
            set
            {
                indicatorBuilderEditorUserFomrulasColor = value;
            }
        }

        /// <summary>
        /// The user inputs color is held apart from the user formulas color above, so the two can
        /// differ or match freely.
        /// </summary>
        public override Color IndicatorBuilder_Editor_UserInputsColor
        {
            get
            {
                return indicatorBuilderEditorUserInputsColor;
            }
            set
            {
                indicatorBuilderEditorUserInputsColor = value;
            }
        }

        /// <summary>
        /// Like the other editor colors, this property keeps no history; the setter replaces the
        /// field's previous value in place.
        /// </summary>
        public override Color IndicatorBuilder_Editor_PredfinedDataArraysColor
        {
            get
            {
                return indicatorBuilderEditorPredfinedDataArraysColor;
            }
            set
            {
                indicatorBuilderEditorPredfinedDataArraysColor = value;
            }
        }

        //AutoComplete Images
        public override Image IndicatorBuilder_AutoComplete_Function
        {
            // Image is a reference type, so this getter returns the stored instance itself, and
            // disposing or drawing into it affects every later reader of this property.
            get
            {
                return indicatorBuilderAutoCompleteFunction;
            }
            // A null assignment is stored as null and then returned by the getter, so callers that
            // draw this image must cope with that case themselves.
            set
            {
                indicatorBuilderAutoCompleteFunction = value;
            }
        }

        /// <summary>
        /// The indicator image is held in its own field, separate from the function image, so
        /// setting one does not change the other.
        /// </summary>
        public override Image IndicatorBuilder_AutoComplete_Indicator
        {
            get
            {
                return indicatorBuilderAutoCompleteIndicator;
            }
            set
            {
                indicatorBuilderAutoCompleteIndicator = value;
            }
        }


        /// <summary>
        /// Assigning a new image only swaps the reference; the image that was held before is not
        /// disposed here.
        /// </summary>
        public override Image IndicatorBuilder_AutoComplete_Formulas
        {
            get
            {
                return indicatorBuilderAutoCompleteFormulas;
            }
            set
            {
                indicatorBuilderAutoCompleteFormulas = value;
            }
        }

        /// <summary>
        /// The parameters image follows the same pass-through shape, keeping whatever Image
        /// reference was last assigned.
        /// </summary>
        public override Image IndicatorBuilder_AutoComplete_Parameters
        {
            get
            {
                return indicatorBuilderAutoCompleteParameters;
            }
            set
            {
                indicatorBuilderAutoCompleteParameters = value;
            }
        }


        /// <summary>
        /// This icon is read and written directly, so two callers that assign it in turn leave the
        /// second value in place.
        /// </summary>
        public override Image IndicatorBuilder_Indicator_Uploaded_Icon
        {
            get
            {
                return indicatorBuilderIndicatorUploadedIcon;
            }
            set
            {
                indicatorBuilderIndicatorUploadedIcon = value;
            }
        }

        #endregion

        #region Announcements

        /// <summary>
        /// Reads return the same Image instance each time until the setter replaces it.
        /// </summary>
        public override Image AnnouncementCompany_ShowAllNews
        {
            get
            {
                return announcementCompanyShowAllNews;
            }
            set
            {
                announcementCompanyShowAllNews = value;
            }
        }

        /// <summary>
        /// The up and down arrows are two independent fields, so a matching pair has to be assigned
        /// through both properties.
        /// </summary>
        public override Image Arrow_Up
        {
            get
            {
                return arrowUp;
            }
            set
            {
                arrowUp = value;
            }
        }

        /// <summary>
        /// Setting the down arrow does not mirror or flip the up arrow; each keeps its own image.
        /// </summary>
        public override Image Arrow_Down
        {
            get
            {
                return arrowDown;
            }
            set
            {
                arrowDown = value;
            }
        }


        //AnnouncementsCenter_Colors
        public override Color AnnouncementsCenter_CompanyBackColor
        {
            // The company, market, Torrotra and tags colors each read one field of their own, with
            // no shared default between them.
            get
            {
                return announcementsCenterCompanyBackColor;
            }
            set
            {
                announcementsCenterCompanyBackColor = value;
            }
        }

        /// <summary>
        /// This market back color is stored apart from the company back color above, so the two
        /// sections can use different shades.
        /// </summary>
        public override Color AnnouncementsCenter_MarketBackColor
        {
            get
            {
                return announcementsCenterMarketBackColor;
            }
            set
            {
                announcementsCenterMarketBackColor = value;
            }
        }

        /// <summary>
        /// The name is used as it stands; the property only reads and writes its matching field.
        /// </summary>
        public override Color AnnouncementsCenter_TorrotraBackColor
        {
            get
            {
                return announcementsCenterTorrotraBackColor;
            }
            set
            {
                announcementsCenterTorrotraBackColor = value;
            }
        }

        /// <summary>
        /// This is a fore color, held apart from the three back colors above it, so readability
        /// against them depends on the values assigned.
        /// </summary>
        public override Color AnnouncementsCenter_TagsForeColor
        {
            get
            {
                return announcementsCenterTagsForeColor;
            }
            set
            {
                announcementsCenterTagsForeColor = value;
            }
        }


        //AnnouncementLinks
        public override Image OpenAnnouncementLink
        {
            // The link image getter returns the stored reference directly, and null is passed back
            // unchanged if that is what was assigned.
            get
            {
                return openAnnouncementLink;
            }
            set
            {
                openAnnouncementLink = value;
            }
        }

        /// <summary>
        /// The small settings image has its own field and is not derived from any other image in
        /// the class.
        /// </summary>
        public override Image Settings_Small
        {
            get
            {
                return settingsSmall;
            }
            set
            {
                settingsSmall = value;
            }
        }


        //AnnouncementTitle_Colors
        public override Color AnnouncementsTitle_IdleForeColor
        {
            // The idle and hover title colors are separate fields, so a hover effect shows only if
            // both are assigned and they differ.
            get
            {
                return announcementsTitleIdleForeColor;
            }
            set
            {
                announcementsTitleIdleForeColor = value;
            }
        }

        /// <summary>
        /// Reading the hover color does not depend on any hover state; it returns the stored field
        /// whether or not the pointer is over anything.
        /// </summary>
        public override Color AnnouncementsTitle_HoverForeColor
        {
            get
            {
                return announcementsTitleHoverForeColor;
            }
            set
            {
                announcementsTitleHoverForeColor = value;
            }
        }

        #endregion

        #region Recorder and Player

        //RecorderHome_RecordNow
        public override Color RecordNowTextIdle
        {
            // The idle and hover text colors for record-now are separate fields, and the idle and
            // hover images below are separate again.
            get
            {
                return recordNowTextIdle;
            }
            set
            {
                recordNowTextIdle = value;
            }
        }

        /// <summary>
        /// Assigning this hover text color leaves the idle text color and both record-now images
        /// unchanged.
        /// </summary>
        public override Color RecordNowTextHover
        {
            get
            {
                return recordNowTextHover;
            }
            set
            {
                recordNowTextHover = value;
            }
        }

        /// <summary>
        /// The record-now images come in idle and hover fields that are read one by one, with no
        /// shared or computed image.
        /// </summary>
        public override Image RecordNowIdle
        {
            get
            {
                return recordNowIdle;
            }
            set
            {
                recordNowIdle = value;
            }
        }

        /// <summary>
        /// The getter returns the stored hover image reference as is; replacing it does not dispose
        /// the image held before.
        /// </summary>
        public override Image RecordNowHover
        {
            get
            {
                return recordNowHover;
            }
            set
            {
                recordNowHover = value;
            }
        }

        /// <summary>
        /// The mic on and mic off images are two fields, and this class keeps no flag saying which
        /// one is current.
        /// </summary>
        public override Image RecorderMicOn
        {
            get
            {
                return recorderMicOn;
            }
            set
            {
                recorderMicOn = value;
            }
        }

        /// <summary>
        /// The off image is read on its own, so the on image above is not affected by any
        /// assignment here.
        /// </summary>
        public override Image RecorderMicOff
        {
            get
            {
                return recorderMicOff;
            }
            set
            {
                recorderMicOff = value;
            }
        }





        //ActionsPanel

        public override Image RecorderStart
        {
            // The start image, the small start image and the footer start image are three separate
            // fields, each set on its own.
            get
            {
                return recorderStart;
            }
            set
            {
                recorderStart = value;
            }
        }

        /// <summary>
        /// This small variant is not scaled from the start image above; it is whatever Image was
        /// assigned to its own field.
        /// </summary>
        public override Image RecorderStartSmall
        {
            get
            {
                return recorderStartSmall;
            }
            set
            {
                recorderStartSmall = value;
            }
        }

        /// <summary>
        /// The footer start image can differ from the other two start images because it has its own
        /// field.
        /// </summary>
        public override Image RecorderStartFooter
        {
            get
            {
                return recorderStartFooter;
            }
            set
            {
                recorderStartFooter = value;
            }
        }

        /// <summary>
        /// The whole-screen, region and window images each have a separate hover field below them,
        /// so both images of a pair must be set for a hover change to show.
        /// </summary>
        public override Image RecordWholeScreen
        {
            get
            {
                return recordWholeScreen;
            }
            set
            {
                recordWholeScreen = value;
            }
        }


        /// <summary>
        /// The name is used as it stands; this hover image is stored apart from the whole-screen
        /// image above.
        /// </summary>
        public override Image RecorderWholeScreenHover
        {
            get
            {
                return recorderWholeScreenHover;
            }
            set
            {
                recorderWholeScreenHover = value;
            }
        }

        /// <summary>
        /// The region image and its hover image below are independent fields that do not reference
        /// each other.
        /// </summary>
        public override Image RecordRegion
        {
            get
            {
                return recordRegion;
            }
            set
            {
                recordRegion = value;
            }
        }

        /// <summary>
        /// Setting this hover image leaves the region image above unchanged.
        /// </summary>
        public override Image RecorderRegionHover
        {
            get
            {
                return recorderRegionHover;
            }
            set
            {
                recorderRegionHover = value;
            }
        }

        /// <summary>
        /// The window image and the window hover image below follow the same idle and hover pairing
        /// as the whole-screen and region images.
        /// </summary>
        public override Image RecordWindowScreen
        {
            get
            {
                return recordWindowScreen;
            }
            set
            {
                recordWindowScreen = value;
            }
        }

        public override Image RecorderWindowHover
        {
            get
            {
                return recorderWindowHover;
            }
            set
            {
                recorderWindowHover = value;
            }
        }

        /// <summary>
        /// The cursor on and cursor off images are two fields, and this class stores nothing about
        /// which state is active.
        /// </summary>
        public override Image RecorderCursorOn
        {
            get
            {
                return recorderCursorOn;
            }
            set
            {
                recorderCursorOn = value;
            }
        }

        public override Image RecorderCursorOff
        {
            get
            {
                return recorderCursorOff;
            }
            set
            {
                recorderCursorOff = value;
            }
        }

        /// <summary>
        /// The stop-recording image is read and written on its own, separate from the start images.
        /// </summary>
        public override Image RecorderStopRecording
        {
            get
            {
                return recorderStopRecording;
            }
            set
            {
                recorderStopRecording = value;
            }
        }

        /// <summary>
        /// The mouse cursor image is a stored Image reference like the others and is not built from
        /// the cursor on or off images.
        /// </summary>
        public override Image RecorderMouseCursor
        {
            get
            {
                return recorderMouseCursor;
            }
            set
            {
                recorderMouseCursor = value;
            }
        }

        /// <summary>
        /// The upload image is distinct from the uploaded icon in the indicator builder region,
        /// since the two read different fields.
        /// </summary>
        public override Image RecorderVideoLibUpload
        {
            get
            {
                return recorderVideoLibUpload;
            }
            set
            {
                recorderVideoLibUpload = value;
            }
        }

        /// <summary>
        /// The maximize and minimize icons are separate fields, so a toggle between them has to
        /// read both properties.
        /// </summary>
        public override Image VideoPlayerMaximizeIcon
        {
            get
            {
                return videoPlayerMaximizeIcon;
            }
            set
            {
                videoPlayerMaximizeIcon = value;
            }
        }

        public override Image VideoPlayerMinimizeIcon
        {
            get
            {
                return videoPlayerMinimizeIcon;
            }
            set
            {
                videoPlayerMinimizeIcon = value;
            }
        }

        /// <summary>
        /// The overlay and text colors for production progress below are two fields, so contrast
        /// between them depends only on the values assigned.
        /// </summary>
        public override Color RecorderProdutionProgressOverlayColor
        {
            get
            {
                return recorderProdutionProgressOverlayColor;
            }
            set
            {
                recorderProdutionProgressOverlayColor = value;
            }
        }

        public override Color RecorderProdutionProgressTextColor
        {
            get
            {
                return recorderProdutionProgressTextColor;
            }
            set
            {
                recorderProdutionProgressTextColor = value;
            }
        }

        /// <summary>
        /// The video player colors that follow each map to one field and none of them is derived
        /// from another.
        /// </summary>
        public override Color VideoPlayerUpperHeaderBackColor
        {
            get
            {
                return videoPlayerUpperHeaderBackColor;
            }
            set
            {
                videoPlayerUpperHeaderBackColor = value;
            }
        }

        public override Color VideoPlayerControlsColor
        {
            get
            {
                return videoPlayerControlsColor;
            }
            set
            {
                videoPlayerControlsColor = value;
            }
        }

        /// <summary>
        /// The track bar and progress bar colors are stored apart, so the two bars can use the same
        /// or different colors as assigned.
        /// </summary>
        public override Color VideoPlayerTrackBarColor
        {
            get
            {
                return videoPlayerTrackBarColor;
            }
            set
            {
                videoPlayerTrackBarColor = value;
            }
        }

        public override Color VideoPlayerProgressBarColor
        {
            get
            {
                return videoPlayerProgressBarColor;
            }
            set
            {
                videoPlayerProgressBarColor = value;
            }
        }

        /// <summary>
        /// The elapsed time back and text colors are independent fields; setting one does not
        /// adjust the other for contrast.
        /// </summary>
        public override Color VideoPlayerElapsedTimeBackColor
        {
            get
            {
                return videoPlayerElapsedTimeBackColor;
            }
            set
            {
                videoPlayerElapsedTimeBackColor = value;
            }
        }

        public override Color VideoPlayerElapsedTimeTextColor
        {
            get
            {
                return videoPlayerElapsedTimeTextColor;
            }
            set
            {
                videoPlayerElapsedTimeTextColor = value;
            }
        }

        /// <summary>
        /// Color1 and Color2 for the selection state are two separate fields, and this class does
        /// not combine them in any way.
        /// </summary>
        public override Color RecordRegionInSelectionColor1
        {
            get
            {
                return recordRegionInSelectionColor1;
            }
            set
            {
                recordRegionInSelectionColor1 = value;
            }
        }

        public override Color RecordRegionInSelectionColor2
        {
            get
            {
                return recordRegionInSelectionColor2;
            }
            set
            {
                recordRegionInSelectionColor2 = value;
            }
        }

        /// <summary>
        /// The recording-state Color1 and Color2 are separate from the selection-state pair above,
        /// so switching state means reading the other pair of properties.
        /// </summary>
        public override Color RecordRegionInRecordingColor1
        {
            get
            {
                return recordRegionInRecordingColor1;
            }
            set
            {
                recordRegionInRecordingColor1 = value;
            }
        }

        public override Color RecordRegionInRecordingColor2
        {
            get
            {
                return recordRegionInRecordingColor2;
            }
            set
            {
                recordRegionInRecordingColor2 = value;
            }
        }

        /// <summary>
        /// The resize spot back and border colors are two fields read and written one by one.
        /// </summary>
        public override Color RecordRegionInResizeSpotBackColor
        {
            get
            {
                return recordRegionInResizeSpotBackColor;
            }
            set
            {
                recordRegionInResizeSpotBackColor = value;
            }
        }

        public override Color RecordRegionInResizeSpotBorderColor
        {
            get
            {
                return recordRegionInResizeSpotBorderColor;
            }
            set
            {
                recordRegionInResizeSpotBorderColor = value;
            }
        }

        /// <summary>
        /// The count circle back, border and text colors are three separate fields with no shared
        /// value.
        /// </summary>
        public override Color RecordRegionCountCircleBackColor
        {
            get
            {
                return recordRegionCountCircleBackColor;
            }
            set
            {
                recordRegionCountCircleBackColor = value;
            }
        }

        public override Color RecordRegionCountCircleBorderColor
        {
            get
            {
                return recordRegionCountCircleBorderColor;
            }
            set
            {
                recordRegionCountCircleBorderColor = value;
            }
        }

        public override Color RecordRegionCountCircleTextColor
        {
            get
            {
                return recordRegionCountCircleTextColor;
            }
            set
            {
                recordRegionCountCircleTextColor = value;
            }
        }

        /// <summary>
        /// The selected window overlay color is stored like the rest, so an alpha of zero is kept
        /// as given.
        /// </summary>
        public override Color RecordRegionSelectedWindowOverlayColor
        {
            get
            {
                return recordRegionSelectedWindowOverlayColor;
            }
            set
            {
                recordRegionSelectedWindowOverlayColor = value;
            }
        }

        /// <summary>
        /// The custom rectangle color and the crosshair color below are independent fields.
        /// </summary>
        public override Color RecordRegionCustomRectColor
        {
            get
            {
                return recordRegionCustomRectColor;
            }
            set
            {
                recordRegionCustomRectColor = value;
            }
        }

        public override Color RecordRegionCrossHairColor
        {
            get
            {
                return recordRegionCrossHairColor;
            }
            set
            {
                recordRegionCrossHairColor = value;
            }
        }

        /// <summary>
        /// The uploading, uploaded, published and fail status colors are four separate fields, and
        /// this class does no mapping from a status to a color.
        /// </summary>
        public override Color RecorderVideoLibStatusUploadingColor
        {
            get
            {
                return recorderVideoLibStatusUploadingColor;
            }
            set
            {
                recorderVideoLibStatusUploadingColor = value;
            }
        }

        public override Color RecorderVideoLibStatusUploadedColor
        {
            get
            {
                return recorderVideoLibStatusUploadedColor;
            }
            set
            {
                recorderVideoLibStatusUploadedColor = value;
            }
        }

        public override Color RecorderVideoLibStatusPublishedColor
        {
            get
            {
                return recorderVideoLibStatusPublishedColor;
            }
            set
            {
                recorderVideoLibStatusPublishedColor = value;
            }
        }

        /// <summary>
        /// The fail color is read on its own and is not tied to the error colors in the indicator
        /// builder region.
        /// </summary>
        public override Color RecorderVideoLibStatusFailColor
        {
            get
            {
                return recorderVideoLibStatusFailColor;
            }
            set
            {
                recorderVideoLibStatusFailColor = value;
            }
        }

        /// <summary>
        /// The play indicator color has its own field and does not follow the progress colors
        /// below.
        /// </summary>
        public override Color RecorderVideoLibPlayIndicatorColor
        {
            get
            {
                return recorderVideoLibPlayIndicatorColor;
            }
            set
            {
                recorderVideoLibPlayIndicatorColor = value;
            }
        }

        /// <summary>
        /// The progress color and the progress back color below are two fields, so a bar drawn from
        /// them shows only if the values differ.
        /// </summary>
        public override Color RecorderVideoLibProgressColor
        {
            get
            {
                return recorderVideoLibProgressColor;
            }
            set
            {
                recorderVideoLibProgressColor = value;
            }
        }

        public override Color RecorderVideoLibProgressBackColor
        {
            get
            {
                return recorderVideoLibProgressBackColor;
            }
            set
            {
                recorderVideoLibProgressBackColor = value;
            }
        }

        #endregion

        #region BigChart

        /// <summary>
        /// The report option images are held in their own fields.
        /// </summary>
        public override Image TechnicalStrategyReports_ReportType
        {
            // Each report option image getter returns its stored Image reference, so the same
            // instance comes back on every read until it is replaced.
            get
            {
                return technicalStrategyReportsReportType;
            }
            set
            {
                technicalStrategyReportsReportType = value;
            }
        }

        /// <summary>
        /// The interval image is independent of the report type image above.
        /// </summary>
        public override Image TechnicalStrategyReports_Interval
        {
            get
            {
                return technicalStrategyReportsInterval;
            }
            set
            {
                technicalStrategyReportsInterval = value;
            }
        }

        /// <summary>
        /// The MA type image follows the same pass-through shape, storing whatever Image is
        /// assigned, null included.
        /// </summary>
        public override Image TechnicalStrategyReports_MAType
        {
            get
            {
                return technicalStrategyReportsMAType;
            }
            set
            {
                technicalStrategyReportsMAType = value;
            }
        }

        /// <summary>
        /// The preview video image and chart image below are separate fields, set and read one by
        /// one.
        /// </summary>
        public override Image AnalysisPreview_YouTubeVideoImage
        {
            get
            {
                return analysisPreviewYouTubeVideoImage;
            }
            set
            {
                analysisPreviewYouTubeVideoImage = value;
            }
        }

        public override Image AnalysisPreview_ChartImage
        {
            get
            {
                return analysisPreviewChartImage;
            }
            set
            {
                analysisPreviewChartImage = value;
            }
        }

        /// <summary>
        /// The toolbar icon is a stored Image reference; assigning a new one does not dispose the
        /// previous one.
        /// </summary>
        public override Image BuyAndSellToolBar_Icon
        {
            get
            {
                return buyAndSellToolBarIcon;
            }
            set
            {
                buyAndSellToolBarIcon = value;
            }
        }

        /// <summary>
        /// The delete, revert and edit images are three separate fields, each returned exactly as
        /// assigned.
        /// </summary>
        public override Image DeleteImage
        {
            get
            {
                return deleteImage;
            }
            set
            {
                deleteImage = value;
            }
        }

        public override Image RevertImage
        {
            get
            {
                return revertImage;
            }
            set
            {
                revertImage = value;
            }
        }

        public override Image EditImage
        {
            get
            {
                return editImage;
            }
            set
            {
                editImage = value;
            }
        }

        /// <summary>
        /// The name is used as it stands; the property only reads and writes its matching field.
        /// </summary>
        public override Image DraneVelImage
        {
            get
            {
                return draneVelImage;
            }
            set
            {
                draneVelImage = value;
            }
        }

        /// <summary>
        /// The Nordevio images each have one backing field. Menu items keep a normal image and a
        /// MouseEnter image, so hover needs both to be set.
        /// </summary>
        public override Image NordevioImage
        {
            // The getter returns the stored image reference directly, without any null check or
            // substitute image.
            get
            {
                return nordevioImage;
            }
            set
            {
                nordevioImage = value;
            }
        }

        /// <summary>
        /// The small up and down arrows are stored apart from the Arrow_Up and Arrow_Down images in
        /// the announcements region.
        /// </summary>
        public override Image Nordevio_Small_Arrow_Up
        {
            get
            {
                return nordevioSmallArrowUp;
            }
            set
            {
                nordevioSmallArrowUp = value;
            }
        }

        public override Image Nordevio_Small_Arrow_Down
        {
            get
            {
                return nordevioSmallArrowDown;
            }
            set
            {
                nordevioSmallArrowDown = value;
            }
        }

        /// <summary>
        /// The calendar image is held in its own field and is returned unchanged on every read.
        /// </summary>
        public override Image Nordevio_Calendar
        {
            get
            {
                return nordevioCalendar;
            }
            set
            {
                nordevioCalendar = value;
            }
        }

        /// <summary>
        /// The close, connect and disconnect images are separate fields, and this class keeps no
        /// flag for which connection state applies.
        /// </summary>
        public override Image Nordevio_Close
        {
            get
            {
                return nordevioClose;
            }
            set
            {
                nordevioClose = value;
            }
        }

        public override Image Nordevio_Connect
        {
            get
            {
                return nordevioConnect;
            }
            set
            {
                nordevioConnect = value;
            }
        }

        public override Image Nordevio_Disconnect
        {
            get
            {
                return nordevioDisconnect;
            }
            set
            {
                nordevioDisconnect = value;
            }
        }

        /// <summary>
        /// This normal menu icon pairs with the MouseEnter icon below; the two are different fields
        /// and neither is computed from the other.
        /// </summary>
        public override Image Nordevio_MainMenu_Icon
        {
            get
            {
                return nordevioMainMenuIcon;
            }
            set
            {
                nordevioMainMenuIcon = value;
            }
        }

        /// <summary>
        /// Assigning this MouseEnter image leaves the normal menu icon above unchanged.
        /// </summary>
        public override Image Nordevio_MainMenu_Icon_MouseEnter
        {
            get
            {
                return nordevioMainMenuIconMouseEnter;
            }
            set
            {
                nordevioMainMenuIconMouseEnter = value;
            }
        }

        /// <summary>
        /// The main menu orders image and the orders image below are separate fields, so each place
        /// that shows orders reads its own image.
        /// </summary>
        public override Image Nordevio_MainMenu_Orders
        {
            get
            {
                return nordevioMainMenuOrders;
            }
            set
            {
                nordevioMainMenuOrders = value;
            }
        }

        public override Image Nordevio_Orders
        {
            get
            {
                return nordevioOrders;
            }
            set
            {
                nordevioOrders = value;
            }
        }

        /// <summary>
        /// The main menu portfolio image is stored apart from the portfolio image below it.
        /// </summary>
        public override Image Nordevio_MainMenu_Portfolio
        {
            get
            {
                return nordevioMainMenuPortfolio;
            }
            set
            {
                nordevioMainMenuPortfolio = value;
            }
        }

        public override Image Nordevio_Portfolio
        {
            get
            {
                return nordevioPortfolio;
            }
            set
            {
                nordevioPortfolio = value;
            }
        }

        /// <summary>
        /// The buy, sell and stop trade images are three separate fields, and the general trade
        /// image below is a fourth.
        /// </summary>
        public override Image Nordevio_Trade_Buy
        {
            get
            {
                return nordevioTradeBuy;
            }
            set
            {
                nordevioTradeBuy = value;
            }
        }

        public override Image Nordevio_Trade_Sell
        {
            get
            {
                return nordevioTradeSell;
            }
            set
            {
                nordevioTradeSell = value;
            }
        }

        public override Image Nordevio_Trade_Stop
        {
            get
            {
                return nordevioTradeStop;
            }
            set
            {
                nordevioTradeStop = value;
            }
        }

        public override Image Nordevio_Trade
        {
            get
            {
                return nordevioTrade;
            }
            set
            {
                nordevioTrade = value;
            }
        }

        /// <summary>
        /// The order details image is read and written on its own, with no link to the orders
        /// images above.
        /// </summary>
        public override Image Nordevio_Order_Details
        {
            get
            {
                return nordevioOrderDetails;
            }
            set
            {
                nordevioOrderDetails = value;
            }
        }

        /// <summary>
        /// This checked image pairs with the checked MouseEnter image below; each must be assigned
        /// for both states to show.
        /// </summary>
        public override Image Nordevio_MainMenu_Checked
        {
            get
            {
                return nordevioMainMenuChecked;
            }
            set
            {
                nordevioMainMenuChecked = value;
            }
        }

        public override Image Nordevio_MainMenu_Checked_MouseEnter
        {
            get
            {
                return nordevioMainMenuCheckedMouseEnter;
            }
            set
            {
                nordevioMainMenuCheckedMouseEnter = value;
            }
        }

        // التعليمات والإرشادات - كيفية الربط مع الوسيط
        public override Image MainMenu_HowToConnectWithBroker
        {
            // This normal image pairs with the MouseEnter image below, held in separate fields and
            // set one by one.
            get
            {
                return mainMenuHowToConnectWithBroker;
            }
            set
            {
                mainMenuHowToConnectWithBroker = value;
            }
        }

        /// <summary>
        /// Setting this MouseEnter image leaves the normal image above as it was.
        /// </summary>
        public override Image MainMenu_HowToConnectWithBroker_MouseEnter
        {
            get
            {
                return mainMenuHowToConnectWithBrokerMouseEnter;
            }
            set
            {
                mainMenuHowToConnectWithBrokerMouseEnter = value;
            }
        }

        /// <summary>
        /// This is the only color in the chart region; like the other colors it is a value-type
        /// copy on read.
        /// </summary>
        public override Color BrokerControl_MessageForeColor
        {
            get
            {
                return brokerControlMessageForeColor;
            }
            set
            {
                brokerControlMessageForeColor = value;
            }
        }

        /// <summary>
        /// The small equal image is stored like the small arrows above, in a field of its own that
        /// this property alone reads and writes.
        /// </summary>
        public override Image Nordevio_Small_Equal
        {
            get
            {
                return nordevioSmallEqual;
            }
            set
            {
                nordevioSmallEqual = value;
            }
        }

        #endregion
    }
}
