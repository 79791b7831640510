/*
 * Supplies the light theme's values for the chart object tree, signature, replay bar, cursor
 * label, tooltip, measure tool, scrollbar and drawing toolbar members that cls_Theme declares
 * overridable. Every member here is an override: its getter returns a private field, and its
 * setter stores the incoming value in that same field with no checks, conversion or side effects.
 * Code that holds the theme as a cls_Theme reaches these fields through virtual dispatch, so reads
 * and writes through the base type land here. Whatever value was assigned last is exactly what the
 * next read returns.
 */
using System.Drawing;

namespace ObtaRia
{
    public partial class cls_Theme_Light : cls_Theme
    {
        /// <summary>
        /// Lock and unlock are two separate fields. These accessors never keep them in step or
        /// choose between them, so picking the one that fits an object's state is left to the
        /// caller.
        /// </summary>
        public override Image Chart_ObjectTree_LockObject { get => chartObjectTreeLockObject; set => chartObjectTreeLockObject = value; }
        public override Image Chart_ObjectTree_UnLockObject { get => chartObjectTreeUnLockObject; set => chartObjectTreeUnLockObject = value; }
        /// <summary>
        /// As with every Image member here, the getter hands back the stored reference itself
        /// rather than a copy. Drawing with it is fine, but disposing it would also dispose the
        /// image the theme keeps returning.
        /// </summary>
        public override Image Chart_ObjectTree_ShowObject { get => chartObjectTreeShowObject; set => chartObjectTreeShowObject = value; }
        public override Image Chart_ObjectTree_HideObject { get => chartObjectTreeHideObject; set => chartObjectTreeHideObject = value; }
        /// <summary>
        /// A setter call replaces the reference and does nothing with the image it replaced.
        /// Disposing the old image, if that is needed, falls to whoever assigned it.
        /// </summary>
        public override Image Chart_ObjectTree_Settings { get => chartObjectTreeSettings; set => chartObjectTreeSettings = value; }

        /// <summary>
        /// Assigning null is accepted and stored, and later reads return null, so any code drawing
        /// these signature images has to handle a missing image itself.
        /// </summary>
        public override Image Chart_Signature_Option { get => chartSignatureOption; set => chartSignatureOption = value; }
        public override Image Chart_Signature_Avatar { get => chartSignatureAvatar; set => chartSignatureAvatar = value; }
        public override Image Chart_Signature_Message { get => chartSignatureMessage; set => chartSignatureMessage = value; }

        /// <summary>
        /// Color is a struct, so each read returns a copy of the stored value. Changing the theme
        /// afterwards does not alter a colour a caller has already read.
        /// </summary>
        public override Color Chart_ObjectTree_HoverForeColor { get => chartObjectTreeHoverForeColor; set => chartObjectTreeHoverForeColor = value; }
        public override Color Chart_ObjectTree_SelectionForeColor { get => chartObjectTreeSelectionForeColor; set => chartObjectTreeSelectionForeColor = value; }
        public override Color Chart_ObjectTree_ForeColor { get => chartObjectTreeForeColor; set => chartObjectTreeForeColor = value; }
        /// <summary>
        /// The hover, selection, fore and handle colours are independent fields, and setting one
        /// never changes another.
        /// </summary>
        public override Color Chart_ObjectTree_HandleColor { get => chartObjectTreeHandleColor; set => chartObjectTreeHandleColor = value; }

        /// <summary>
        /// This border colour has no state in its name, unlike the collapsed and expanded border
        /// colours below. Each is its own field, so setting this one leaves those two unchanged.
        /// </summary>
        public override Color Chart_ObjectTree_BorderColor { get => chartObjectTreeBorderColor; set => chartObjectTreeBorderColor = value; }


        /// <summary>
        /// The collapsed trio of fore, handle and border colours mirrors the expanded trio below
        /// but has its own storage. Updating one trio for a palette change does not carry over to
        /// the other.
        /// </summary>
        public override Color Chart_ObjectTree_CollapsedForeColor { get => chartObjectTreeCollapsedForeColor; set => chartObjectTreeCollapsedForeColor = value; }
        public override Color Chart_ObjectTree_CollapsedHandleColor { get => chartObjectTreeCollapsedHandleColor; set => chartObjectTreeCollapsedHandleColor = value; }
        public override Color Chart_ObjectTree_CollapsedBorderColor { get => chartObjectTreeCollapsedBorderColor; set => chartObjectTreeCollapsedBorderColor = value; }


        /// <summary>
        /// The expanded colours are declared in a different order from the collapsed trio above.
        /// Declaration order has no effect on behaviour; it only affects where to look.
        /// </summary>
        public override Color Chart_ObjectTree_ExpandedHandleColor { get => chartObjectTreeExpandedHandleColor; set => chartObjectTreeExpandedHandleColor = value; }
        public override Color Chart_ObjectTree_ExpandedBorderColor { get => chartObjectTreeExpandedBorderColor; set => chartObjectTreeExpandedBorderColor = value; }
        public override Color Chart_ObjectTree_ExpandedForeColor { get => chartObjectTreeExpandedForeColor; set => chartObjectTreeExpandedForeColor = value; }

        /// <summary>
        /// Control colours come in three states, plain, hover and checked, each with fore, back and
        /// border members. All nine are plain stored values with no fallback from one state to
        /// another.
        /// </summary>
        public override Color Chart_ObjectTree_ControlForeColor { get => chartObjectTreeControlForeColor; set => chartObjectTreeControlForeColor = value; }
        public override Color Chart_ObjectTree_ControlBackColor { get => chartObjectTreeControlBackColor; set => chartObjectTreeControlBackColor = value; }
        public override Color Chart_ObjectTree_ControlBorderColor { get => chartObjectTreeControlBorderColor; set => chartObjectTreeControlBorderColor = value; }

        /// <summary>
        /// Nothing here derives a hover colour from the plain one. A caller that assigns only the
        /// plain colours leaves the hover colours at whatever they held before.
        /// </summary>
        public override Color Chart_ObjectTree_ControlHoverForeColor { get => chartObjectTreeControlHoverForeColor; set => chartObjectTreeControlHoverForeColor = value; }
        public override Color Chart_ObjectTree_ControlHoverBackColor { get => chartObjectTreeControlHoverBackColor; set => chartObjectTreeControlHoverBackColor = value; }
        public override Color Chart_ObjectTree_ControlHoverBorderColor { get => chartObjectTreeControlHoverBorderColor; set => chartObjectTreeControlHoverBorderColor = value; }


        /// <summary>
        /// The checked border colour is declared apart from the checked fore and back colours but
        /// belongs to the same set. All three must be assigned to restyle the checked state fully.
        /// </summary>
        public override Color Chart_ObjectTree_ControlCheckedForeColor { get => chartObjectTreeControlCheckedForeColor; set => chartObjectTreeControlCheckedForeColor = value; }
        public override Color Chart_ObjectTree_ControlCheckedBackColor { get => chartObjectTreeControlCheckedBackColor; set => chartObjectTreeControlCheckedBackColor = value; }

        public override Color Chart_ObjectTree_ControlCheckedBorderColor { get => chartObjectTreeControlCheckedBorderColor; set => chartObjectTreeControlCheckedBorderColor = value; }

        /// <summary>
        /// These four WinExp back colours are independent fields. The accessors apply no priority
        /// among the normal, expanded, hover and selected colours, so that choice belongs to
        /// whoever paints with them.
        /// </summary>
        public override Color WinExp_BackColor { get => winExpBackColor; set => winExpBackColor = value; }
        public override Color WinExp_ExpandedBackColor { get => winExpExpandedBackColor; set => winExpExpandedBackColor = value; }
        public override Color WinExp_HoverBackColor { get => winExpHoverBackColor; set => winExpHoverBackColor = value; }
        public override Color WinExp_SelectedBackColor { get => winExpSelectedBackColor; set => winExpSelectedBackColor = value; }

        /// <summary>
        /// The pre-region and post-region back colours are stored separately, so each can differ
        /// from the other. The setters accept any Color, including one with alpha below 255,
        /// without changing it.
        /// </summary>
        public override Color ExtendedSessionPreRegion_BackColor { get => extendedSessionPreRegionBackColor; set => extendedSessionPreRegionBackColor = value; }
        public override Color ExtendedSessionPostRegion_BackColor { get => extendedSessionPostRegionBackColor; set => extendedSessionPostRegionBackColor = value; }

        /// <summary>
        /// The replay bar line colour and the three toolbar colours after it are simple stored
        /// values. No setter here repaints or notifies anything, so a change is seen only on the
        /// next read of the property.
        /// </summary>
        public override Color Chart_ReplayBars_LineColor { get => chartReplayBarsLineColor; set => chartReplayBarsLineColor = value; }
        public override Color Chart_ReplayBars_ToolBar_BorderColor { get => chartReplayBarsToolBarBorderColor; set => chartReplayBarsToolBarBorderColor = value; }
        public override Color Chart_ReplayBars_ToolBar_IconTextColor { get => chartReplayBarsToolBarIconTextColor; set => chartReplayBarsToolBarIconTextColor = value; }
        public override Color Chart_ReplayBars_ToolBar_IconHoveredBackColor { get => chartReplayBarsToolBarIconHoveredBackColor; set => chartReplayBarsToolBarIconHoveredBackColor = value; }
        /// <summary>
        /// Pause and play are two fields, and nothing in these accessors toggles between them.
        /// </summary>
        public override Image Chart_ReplayBars_PauseIcon { get => chartReplayBarsPauseIcon; set => chartReplayBarsPauseIcon = value; }
        public override Image Chart_ReplayBars_PlayIcon { get => chartReplayBarsPlayIcon; set => chartReplayBarsPlayIcon = value; }
        public override Image Chart_ReplayBars_SkipIcon { get => chartReplayBarsSkipIcon; set => chartReplayBarsSkipIcon = value; }
        public override Image Chart_ReplayBars_FinishIcon { get => chartReplayBarsFinishIcon; set => chartReplayBarsFinishIcon = value; }
        public override Image Chart_ReplayBars_ResetIcon { get => chartReplayBarsResetIcon; set => chartReplayBarsResetIcon = value; }
        public override Image Chart_ReplayBars_ReplayIcon { get => chartReplayBarsReplayIcon; set => chartReplayBarsReplayIcon = value; }
        public override Image Chart_ReplayBars_CloseIcon { get => chartReplayBarsCloseIcon; set => chartReplayBarsCloseIcon = value; }
        /// <summary>
        /// Each speed multiplier has its own icon field, six in all. Nothing in these properties
        /// maps a speed number to an icon, so the caller must pick the property that matches the
        /// current speed.
        /// </summary>
        public override Image Chart_ReplayBars_XHalfSpeedValueIcon { get => chartReplayBarsXHalfSpeedValueIcon; set => chartReplayBarsXHalfSpeedValueIcon = value; }
        public override Image Chart_ReplayBars_XOneSpeedValueIcon { get => chartReplayBarsXOneSpeedValueIcon; set => chartReplayBarsXOneSpeedValueIcon = value; }
        public override Image Chart_ReplayBars_XTwoSpeedValueIcon { get => chartReplayBarsXTwoSpeedValueIcon; set => chartReplayBarsXTwoSpeedValueIcon = value; }
        public override Image Chart_ReplayBars_XThreeSpeedValueIcon { get => chartReplayBarsXThreeSpeedValueIcon; set => chartReplayBarsXThreeSpeedValueIcon = value; }
        public override Image Chart_ReplayBars_XFiveSpeedValueIcon { get => chartReplayBarsXFiveSpeedValueIcon; set => chartReplayBarsXFiveSpeedValueIcon = value; }
        public override Image Chart_ReplayBars_XTenSpeedValueIcon { get => chartReplayBarsXTenSpeedValueIcon; set => chartReplayBarsXTenSpeedValueIcon = value; }
        /// <summary>
        /// The replay cursor is exposed as an Image, and these accessors do no conversion on it.
        /// </summary>
        public override Image Chart_ReplayBars_Cursor { get => chartReplayBarsCursor; set => chartReplayBarsCursor = value; }
        /// <summary>
        /// The like, dislike and flag images are three independent fields, each returned as stored.
        /// </summary>
        public override Image Chart_InteralImage_LikeImage { get => chartInteralImageLikeImage; set => chartInteralImageLikeImage = value; }
        public override Image Chart_InteralImage_DisLikeImage { get => chartInteralImageDisLikeImage; set => chartInteralImageDisLikeImage = value; }
        public override Image Chart_InteralImage_FlagImage { get => chartInteralImageFlagImage; set => chartInteralImageFlagImage = value; }

        /// <summary>
        /// Each axis cursor label has a fill, a border and a text colour. The X and Y sets share
        /// nothing, so giving both axes matching labels means assigning both sets.
        /// </summary>
        public override Color Chart_X_Axis_Cursor_Label_Color { get => chartXAxisCursorLabelColor; set => chartXAxisCursorLabelColor = value; }
        public override Color Chart_X_Axis_Cursor_Label_Border_Color { get => chartXAxisCursorLabelBorderColor; set => chartXAxisCursorLabelBorderColor = value; }
        public override Color Chart_X_Axis_Cursor_Label_Text_Color { get => chartXAxisCursorLabelTextColor; set => chartXAxisCursorLabelTextColor = value; }

        public override Color Chart_Y_Axis_Cursor_Label_Color { get => chartYAxisCursorLabelColor; set => chartYAxisCursorLabelColor = value; }
        public override Color Chart_Y_Axis_Cursor_Label_Border_Color { get => chartYAxisCursorLabelBorderColor; set => chartYAxisCursorLabelBorderColor = value; }
        public override Color Chart_Y_Axis_Cursor_Label_Text_Color { get => chartYAxisCursorLabelTextColor; set => chartYAxisCursorLabelTextColor = value; }

        /// <summary>
        /// The Y axis cross cursor label set is separate again from the plain Y axis label set
        /// above it, so restyling one leaves the other as it was.
        /// </summary>
        public override Color Chart_Y_Axis_Cross_Cursor_Label_Color { get => chartYAxisCrossCursorLabelColor; set => chartYAxisCrossCursorLabelColor = value; }
        public override Color Chart_Y_Axis_Cross_Cursor_Label_Border_Color { get => chartYAxisCrossCursorLabelBorderColor; set => chartYAxisCrossCursorLabelBorderColor = value; }
        public override Color Chart_Y_Axis_Cross_Cursor_Label_Text_Color { get => chartYAxisCrossCursorLabelTextColor; set => chartYAxisCrossCursorLabelTextColor = value; }
        /// <summary>
        /// The cross cursor colour and the frame pin colour stand alone, with no related fill or
        /// border members.
        /// </summary>
        public override Color Chart_Cross_Cursor_Color { get => chartCrossCursorColor; set => chartCrossCursorColor = value; }
        public override Color Chart_Frame_Pin_Color { get => chartFramePinColor; set => chartFramePinColor = value; }
        /// <summary>
        /// The tooltip border, back and fore colours are stored without any contrast check. A fore
        /// colour equal to the back colour is accepted as it is.
        /// </summary>
        public override Color Chart_ToolTip_BorderColor { get => chartToolTipBorderColor; set => chartToolTipBorderColor = value; }
        public override Color Chart_ToolTip_BackColor { get => chartToolTipBackColor; set => chartToolTipBackColor = value; }
        public override Color Chart_ToolTip_ForeColor { get => chartToolTipForeColor; set => chartToolTipForeColor = value; }

        /// <summary>
        /// The measure tool colours follow the same border, back and fore pattern as the tooltip
        /// but use separate fields, so either one can be restyled without touching the other.
        /// </summary>
        public override Color Chart_MeasureTool_BorderColor { get => chartMeasureToolBorderColor; set => chartMeasureToolBorderColor = value; }
        public override Color Chart_MeasureTool_BackColor { get => chartMeasureToolBackColor; set => chartMeasureToolBackColor = value; }
        public override Color Chart_MeasureTool_ForeColor { get => chartMeasureToolForeColor; set => chartMeasureToolForeColor = value; }

        public override Color Chart_Scrollbar_BackColor { get => chartScrollbarBackColor; set => chartScrollbarBackColor = value; }

        /// <summary>
        /// The zoom in, zoom out, zoom reset and zoom images are four separate references.
        /// Assigning the same Image object to more than one is allowed; all of them then return
        /// that one object, and disposing it affects each of them.
        /// </summary>
        public override Image Chart_Scrollbar_ZoomInImage { get => chartScrollbarZoomInImage; set => chartScrollbarZoomInImage = value; }
        public override Image Chart_Scrollbar_ZoomOutImage { get => chartScrollbarZoomOutImage; set => chartScrollbarZoomOutImage = value; }
        public override Image Chart_Scrollbar_ZoomResetImage { get => chartScrollbarZoomResetImage; set => chartScrollbarZoomResetImage = value; }
        public override Image Chart_Scrollbar_ZoomImage { get => chartScrollbarZoomImage; set => chartScrollbarZoomImage = value; }
        public override Image Chart_Scrollbar_CrossHereImage { get => chartScrollbarCrossHereImage; set => chartScrollbarCrossHereImage = value; }
        /// <summary>
        /// The selected cross-here image is a separate field from the plain one, so switching
        /// between them on selection is up to the caller.
        /// </summary>
        public override Image Chart_Scrollbar_CrossHereImageSelected { get => chartScrollbarCrossHereImageSelected; set => chartScrollbarCrossHereImageSelected = value; }
        public override Image Chart_Scrollbar_ExtraSpaceRight { get => chartScrollbarExtraSpaceRight; set => chartScrollbarExtraSpaceRight = value; }
        public override Image Chart_Scrollbar_ExtraSpaceLeft { get => chartScrollbarExtraSpaceLeft; set => chartScrollbarExtraSpaceLeft = value; }

        /// <summary>
        /// The drawing toolbar images share one pattern. The property name is
        /// Chart_Toolbar_TechnicalDrawings_ followed by a group and an item, and the field is the
        /// same words joined in camel case without underscores.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Trendlines_Trendline { get => chartToolbarTechnicalDrawingsTrendlinesTrendline; set => chartToolbarTechnicalDrawingsTrendlinesTrendline = value; }
        /// <summary>
        /// The cancel image has no group in its name and sits among the trendline images, yet it is
        /// read and written the same way.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_CancelTechnicalDrawingOperation { get => chartToolbarTechnicalDrawingsCancelTechnicalDrawingOperation; set => chartToolbarTechnicalDrawingsCancelTechnicalDrawingOperation = value; }
        public override Image Chart_Toolbar_TechnicalDrawings_Trendlines_AngleTrendline { get => chartToolbarTechnicalDrawingsTrendlinesAngleTrendline; set => chartToolbarTechnicalDrawingsTrendlinesAngleTrendline = value; }
        public override Image Chart_Toolbar_TechnicalDrawings_Trendlines_OpenEndTrendline { get => chartToolbarTechnicalDrawingsTrendlinesOpenEndTrendline; set => chartToolbarTechnicalDrawingsTrendlinesOpenEndTrendline = value; }
        public override Image Chart_Toolbar_TechnicalDrawings_Trendlines_OpenTrendline { get => chartToolbarTechnicalDrawingsTrendlinesOpenTrendline; set => chartToolbarTechnicalDrawingsTrendlinesOpenTrendline = value; }
        public override Image Chart_Toolbar_TechnicalDrawings_Trendlines_Arrow { get => chartToolbarTechnicalDrawingsTrendlinesArrow; set => chartToolbarTechnicalDrawingsTrendlinesArrow = value; }
        /// <summary>
        /// These property names carry digits (3SegLine, 4SegLine, 5SegLine, 8SegLine) while their
        /// fields spell the numbers out (ThreeSegLine, FourSegLine, FiveSegLine, EightSegLine). A
        /// text search on one form will not find the other.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Trendlines_3SegLine { get => chartToolbarTechnicalDrawingsTrendlinesThreeSegLine; set => chartToolbarTechnicalDrawingsTrendlinesThreeSegLine = value; }
        public override Image Chart_Toolbar_TechnicalDrawings_Trendlines_4SegLine { get => chartToolbarTechnicalDrawingsTrendlinesFourSegLine; set => chartToolbarTechnicalDrawingsTrendlinesFourSegLine = value; }
        public override Image Chart_Toolbar_TechnicalDrawings_Trendlines_5SegLine { get => chartToolbarTechnicalDrawingsTrendlinesFiveSegLine; set => chartToolbarTechnicalDrawingsTrendlinesFiveSegLine = value; }
        public override Image Chart_Toolbar_TechnicalDrawings_Trendlines_8SegLine { get => chartToolbarTechnicalDrawingsTrendlinesEightSegLine; set => chartToolbarTechnicalDrawingsTrendlinesEightSegLine = value; }
        public override Image Chart_Toolbar_TechnicalDrawings_Trendlines_DisjointLine { get => chartToolbarTechnicalDrawingsTrendlinesDisjointLine; set => chartToolbarTechnicalDrawingsTrendlinesDisjointLine = value; }
        /// <summary>
        /// Vertical line and vertical ray, like the horizontal pair after them, are separate images
        /// with no shared storage.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Trendlines_VerticalLine { get => chartToolbarTechnicalDrawingsTrendlinesVerticalLine; set => chartToolbarTechnicalDrawingsTrendlinesVerticalLine = value; }
        public override Image Chart_Toolbar_TechnicalDrawings_Trendlines_VerticalRay { get => chartToolbarTechnicalDrawingsTrendlinesVerticalRay; set => chartToolbarTechnicalDrawingsTrendlinesVerticalRay = value; }
        public override Image Chart_Toolbar_TechnicalDrawings_Trendlines_HorizontalLine { get => chartToolbarTechnicalDrawingsTrendlinesHorizontalLine; set => chartToolbarTechnicalDrawingsTrendlinesHorizontalLine = value; }
        public override Image Chart_Toolbar_TechnicalDrawings_Trendlines_HorizontalRayLine { get => chartToolbarTechnicalDrawingsTrendlinesHorizontalRayLine; set => chartToolbarTechnicalDrawingsTrendlinesHorizontalRayLine = value; }
        /// <summary>
        /// The shape images from brush through polygon are twelve independent fields, and none
        /// falls back to another when it holds null.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Shapes_Brush { get => chartToolbarTechnicalDrawingsShapesBrush; set => chartToolbarTechnicalDrawingsShapesBrush = value; }
        public override Image Chart_Toolbar_TechnicalDrawings_Shapes_Ellipse { get => chartToolbarTechnicalDrawingsShapesEllipse; set => chartToolbarTechnicalDrawingsShapesEllipse = value; }
        public override Image Chart_Toolbar_TechnicalDrawings_Shapes_Circle { get => chartToolbarTechnicalDrawingsShapesCircle; set => chartToolbarTechnicalDrawingsShapesCircle = value; }
        public override Image Chart_Toolbar_TechnicalDrawings_Shapes_Arc { get => chartToolbarTechnicalDrawingsShapesArc; set => chartToolbarTechnicalDrawingsShapesArc = value; }
        public override Image Chart_Toolbar_TechnicalDrawings_Shapes_Curve { get => chartToolbarTechnicalDrawingsShapesCurve; set => chartToolbarTechnicalDrawingsShapesCurve = value; }
        public override Image Chart_Toolbar_TechnicalDrawings_Shapes_Rectangle { get => chartToolbarTechnicalDrawingsShapesRectangle; set => chartToolbarTechnicalDrawingsShapesRectangle = value; }
        public override Image Chart_Toolbar_TechnicalDrawings_Shapes_PriceRectangle { get => chartToolbarTechnicalDrawingsShapesPriceRectangle; set => chartToolbarTechnicalDrawingsShapesPriceRectangle = value; }
        public override Image Chart_Toolbar_TechnicalDrawings_Shapes_Band { get => chartToolbarTechnicalDrawingsShapesBand; set => chartToolbarTechnicalDrawingsShapesBand = value; }
        public override Image Chart_Toolbar_TechnicalDrawings_Shapes_RoundRectangle { get => chartToolbarTechnicalDrawingsShapesRoundRectangle; set => chartToolbarTechnicalDrawingsShapesRoundRectangle = value; }
        public override Image Chart_Toolbar_TechnicalDrawings_Shapes_Triangle { get => chartToolbarTechnicalDrawingsShapesTriangle; set => chartToolbarTechnicalDrawingsShapesTriangle = value; }
        public override Image Chart_Toolbar_TechnicalDrawings_Shapes_Parallelogram { get => chartToolbarTechnicalDrawingsShapesParallelogram; set => chartToolbarTechnicalDrawingsShapesParallelogram = value; }
        public override Image Chart_Toolbar_TechnicalDrawings_Shapes_Polygon { get => chartToolbarTechnicalDrawingsShapesPolygon; set => chartToolbarTechnicalDrawingsShapesPolygon = value; }
        /// <summary>
        /// The Fibonacci retracement image is the only member of its group here and follows the
        /// same get and set pattern.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Retracements_FibonacciRetracement { get => chartToolbarTechnicalDrawingsRetracementsFibonacciRetracement; set => chartToolbarTechnicalDrawingsRetracementsFibonacciRetracement = value; }
        /// <summary>
        /// The sell and buy trade images end the drawing toolbar set. Each is returned exactly as
        /// last assigned, including null.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawings_Forcasting_SellTrade { get => chartToolbarTechnicalDrawingsForcastingSellTrade; set => chartToolbarTechnicalDrawingsForcastingSellTrade = value; }
        public override Image Chart_Toolbar_TechnicalDrawings_Forcasting_BuyTrade { get => chartToolbarTechnicalDrawingsForcastingBuyTrade; set => chartToolbarTechnicalDrawingsForcastingBuyTrade = value; }
    }
}
