/*
 * Supplies the colors and images that cls_Theme_Dark exposes for the chart object tree, the window
 * explorer panel, the extended session regions, the replay bar, the chart surface and the
 * technical drawing toolbar. It does this by overriding members of cls_Theme. Every property is a
 * direct pass-through: the getter returns one private field and the setter overwrites that same
 * field. There is no validation, defaulting, fallback or change notification. Because the members
 * are overrides, code holding a cls_Theme reference to a cls_Theme_Dark instance reaches these
 * fields through virtual dispatch. A setter call is the only way these accessors change a stored
 * value, and each setter touches only its own field.
 */
namespace ObtaRia
{
    public partial class cls_Theme_Dark : cls_Theme
    {
        #region TechnicalDrawingsPanelControl

        /// <summary>
        /// System.Drawing.Color is a struct, so this getter and every other Color getter here hands
        /// back a copy. The stored color changes only when the matching setter is called.
        /// </summary>
        public override System.Drawing.Color Chart_ObjectTree_SelectionForeColor { get { return chartObjectTreeSelectionForeColor; } set { chartObjectTreeSelectionForeColor = value; } }

        /// <summary>
        /// Fore, handle and border colors for the tree's default state. The Collapsed and Expanded
        /// groups below repeat these three roles with separate fields, so changing one state's
        /// color leaves the other states as they were.
        /// </summary>
        public override System.Drawing.Color Chart_ObjectTree_ForeColor { get { return chartObjectTreeForeColor; } set { chartObjectTreeForeColor = value; } }
        public override System.Drawing.Color Chart_ObjectTree_HandleColor { get { return chartObjectTreeHandleColor; } set { chartObjectTreeHandleColor = value; } }
        public override System.Drawing.Color Chart_ObjectTree_BorderColor { get { return chartObjectTreeBorderColor; } set { chartObjectTreeBorderColor = value; } }


        /// <summary>
        /// Collapsed state triple. No getter derives one state from another, so leaving a collapsed
        /// color unchanged does not make it follow the default-state color.
        /// </summary>
        public override System.Drawing.Color Chart_ObjectTree_CollapsedForeColor { get { return chartObjectTreeCollapsedForeColor; } set { chartObjectTreeCollapsedForeColor = value; } }
        public override System.Drawing.Color Chart_ObjectTree_CollapsedHandleColor { get { return chartObjectTreeCollapsedHandleColor; } set { chartObjectTreeCollapsedHandleColor = value; } }
        public override System.Drawing.Color Chart_ObjectTree_CollapsedBorderColor { get { return chartObjectTreeCollapsedBorderColor; } set { chartObjectTreeCollapsedBorderColor = value; } }


        /// <summary>
        /// The Expanded group lists handle, border, then fore color, an order unlike the Collapsed
        /// group. Each property still reads and writes only its own field, so member order carries
        /// no meaning.
        /// </summary>
        public override System.Drawing.Color Chart_ObjectTree_ExpandedHandleColor { get { return chartObjectTreeExpandedHandleColor; } set { chartObjectTreeExpandedHandleColor = value; } }
        public override System.Drawing.Color Chart_ObjectTree_ExpandedBorderColor { get { return chartObjectTreeExpandedBorderColor; } set { chartObjectTreeExpandedBorderColor = value; } }
        public override System.Drawing.Color Chart_ObjectTree_ExpandedForeColor { get { return chartObjectTreeExpandedForeColor; } set { chartObjectTreeExpandedForeColor = value; } }


        /// <summary>
        /// Control colors come in three states: normal, hover and checked, each with fore, back and
        /// border. The properties select nothing themselves, so the caller decides which state's
        /// triple applies at a given moment.
        /// </summary>
        public override System.Drawing.Color Chart_ObjectTree_ControlForeColor { get { return chartObjectTreeControlForeColor; } set { chartObjectTreeControlForeColor = value; } }
        public override System.Drawing.Color Chart_ObjectTree_ControlBackColor { get { return chartObjectTreeControlBackColor; } set { chartObjectTreeControlBackColor = value; } }
        public override System.Drawing.Color Chart_ObjectTree_ControlBorderColor { get { return chartObjectTreeControlBorderColor; } set { chartObjectTreeControlBorderColor = value; } }


        /// <summary>
        /// Hover triple, kept in fields separate from the normal triple above. Setting a hover
        /// color has no effect on how a control in the normal state reads its colors.
        /// </summary>
        public override System.Drawing.Color Chart_ObjectTree_ControlHoverForeColor { get { return chartObjectTreeControlHoverForeColor; } set { chartObjectTreeControlHoverForeColor = value; } }
        public override System.Drawing.Color Chart_ObjectTree_ControlHoverBackColor { get { return chartObjectTreeControlHoverBackColor; } set { chartObjectTreeControlHoverBackColor = value; } }
        public override System.Drawing.Color Chart_ObjectTree_ControlHoverBorderColor { get { return chartObjectTreeControlHoverBorderColor; } set { chartObjectTreeControlHoverBorderColor = value; } }

        /// <summary>
        /// Checked colors live in their own fields apart from the hover set. A control that is both
        /// hovered and checked gets whichever triple its caller asks for, because these properties
        /// never combine or blend the two.
        /// </summary>
        public override System.Drawing.Color Chart_ObjectTree_ControlCheckedForeColor { get { return chartObjectTreeControlCheckedForeColor; } set { chartObjectTreeControlCheckedForeColor = value; } }
        public override System.Drawing.Color Chart_ObjectTree_ControlCheckedBackColor { get { return chartObjectTreeControlCheckedBackColor; } set { chartObjectTreeControlCheckedBackColor = value; } }
        public override System.Drawing.Color Chart_ObjectTree_ControlCheckedBorderColor { get { return chartObjectTreeControlCheckedBorderColor; } set { chartObjectTreeControlCheckedBorderColor = value; } }

        #endregion

        #region WinExpPanelControl
        /// <summary>
        /// This panel's group holds back colors only, one field each for the normal, expanded,
        /// hover and selected states. There is no fallback between them: each getter returns its
        /// own field as it stands.
        /// </summary>
        public override System.Drawing.Color WinExp_BackColor { get { return winExpBackColor; } set { winExpBackColor = value; } }
        public override System.Drawing.Color WinExp_ExpandedBackColor { get { return winExpExpandedBackColor; } set { winExpExpandedBackColor = value; } }
        public override System.Drawing.Color WinExp_HoverBackColor { get { return winExpHoverBackColor; } set { winExpHoverBackColor = value; } }
        public override System.Drawing.Color WinExp_SelectedBackColor { get { return winExpSelectedBackColor; } set { winExpSelectedBackColor = value; } }
        #endregion

        #region ExtendedPriceSessionPanel
        /// <summary>
        /// Pre and post region back colors are two independent fields, so the two shadings can be
        /// set separately. Neither setter affects the other.
        /// </summary>
        public override System.Drawing.Color ExtendedSessionPreRegion_BackColor { get { return extendedSessionPreRegionBackColor; } set { extendedSessionPreRegionBackColor = value; } }
        public override System.Drawing.Color ExtendedSessionPostRegion_BackColor { get { return extendedSessionPostRegionBackColor; } set { extendedSessionPostRegionBackColor = value; } }
        #endregion


        #region ChartReplayBarsControl
        /// <summary>
        /// Replay bar colors cover the line and the toolbar's border, icon text and hovered icon
        /// background. The hovered back color is the only hover-state member in this group.
        /// </summary>
        public override System.Drawing.Color Chart_ReplayBars_LineColor { get { return chartReplayBarsLineColor; } set { chartReplayBarsLineColor = value; } }
        public override System.Drawing.Color Chart_ReplayBars_ToolBar_BorderColor { get { return chartReplayBarsToolBarBorderColor; } set { chartReplayBarsToolBarBorderColor = value; } }
        public override System.Drawing.Color Chart_ReplayBars_ToolBar_IconTextColor { get { return chartReplayBarsToolBarIconTextColor; } set { chartReplayBarsToolBarIconTextColor = value; } }
        public override System.Drawing.Color Chart_ReplayBars_ToolBar_IconHoveredBackColor { get { return chartReplayBarsToolBarIconHoveredBackColor; } set { chartReplayBarsToolBarIconHoveredBackColor = value; } }


        /// <summary>
        /// Image properties hold references. The setter stores the Image object it is given without
        /// copying it, and the getter returns that same object on every call. All readers therefore
        /// share one instance, and disposing it through any of them leaves the theme holding a
        /// disposed image. Assigning null is accepted and stored as is.
        /// </summary>
        public override System.Drawing.Image Chart_ReplayBars_PauseIcon { get { return chartReplayBarsPauseIcon; } set { chartReplayBarsPauseIcon = value; } }
        public override System.Drawing.Image Chart_ReplayBars_PlayIcon { get { return chartReplayBarsPlayIcon; } set { chartReplayBarsPlayIcon = value; } }
        public override System.Drawing.Image Chart_ReplayBars_SkipIcon { get { return chartReplayBarsSkipIcon; } set { chartReplayBarsSkipIcon = value; } }

        /// <summary>
        /// Finish, reset and replay each have their own field alongside pause, play and skip, so
        /// any single transport image can be replaced without touching the rest.
        /// </summary>
        public override System.Drawing.Image Chart_ReplayBars_FinishIcon { get { return chartReplayBarsFinishIcon; } set { chartReplayBarsFinishIcon = value; } }
        public override System.Drawing.Image Chart_ReplayBars_ResetIcon { get { return chartReplayBarsResetIcon; } set { chartReplayBarsResetIcon = value; } }
        public override System.Drawing.Image Chart_ReplayBars_ReplayIcon { get { return chartReplayBarsReplayIcon; } set { chartReplayBarsReplayIcon = value; } }

        /// <summary>
        /// Close icon, stored independently of the transport images above.
        /// </summary>
        public override System.Drawing.Image Chart_ReplayBars_CloseIcon { get { return chartReplayBarsCloseIcon; } set { chartReplayBarsCloseIcon = value; } }


        /// <summary>
        /// One image per replay speed value, six members in all. Exposing another speed image
        /// through cls_Theme would need a matching base member plus an override here, because
        /// override requires a virtual or abstract member in the base class.
        /// </summary>
        public override System.Drawing.Image Chart_ReplayBars_XHalfSpeedValueIcon { get { return chartReplayBarsXHalfSpeedValueIcon; } set { chartReplayBarsXHalfSpeedValueIcon = value; } }
        public override System.Drawing.Image Chart_ReplayBars_XOneSpeedValueIcon { get { return chartReplayBarsXOneSpeedValueIcon; } set { chartReplayBarsXOneSpeedValueIcon = value; } }
        public override System.Drawing.Image Chart_ReplayBars_XTwoSpeedValueIcon { get { return chartReplayBarsXTwoSpeedValueIcon; } set { chartReplayBarsXTwoSpeedValueIcon = value; } }
        public override System.Drawing.Image Chart_ReplayBars_XThreeSpeedValueIcon { get { return chartReplayBarsXThreeSpeedValueIcon; } set { chartReplayBarsXThreeSpeedValueIcon = value; } }
        public override System.Drawing.Image Chart_ReplayBars_XFiveSpeedValueIcon { get { return chartReplayBarsXFiveSpeedValueIcon; } set { chartReplayBarsXFiveSpeedValueIcon = value; } }
        public override System.Drawing.Image Chart_ReplayBars_XTenSpeedValueIcon { get { return chartReplayBarsXTenSpeedValueIcon; } set { chartReplayBarsXTenSpeedValueIcon = value; } }





        /// <summary>
        /// Typed as System.Drawing.Image rather than as a cursor type, so callers receive an Image
        /// object from this property.
        /// </summary>
        public override System.Drawing.Image Chart_ReplayBars_Cursor { get { return chartReplayBarsCursor; } set { chartReplayBarsCursor = value; } }
        #endregion


        #region ChartControl

        /// <summary>
        /// Like, dislike and flag images. Member and field names are used exactly as written, so
        /// searches for them must use that spelling.
        /// </summary>
        public override System.Drawing.Image Chart_InteralImage_LikeImage { get { return chartInteralImageLikeImage; } set { chartInteralImageLikeImage = value; } }
        public override System.Drawing.Image Chart_InteralImage_DisLikeImage { get { return chartInteralImageDisLikeImage; } set { chartInteralImageDisLikeImage = value; } }
        public override System.Drawing.Image Chart_InteralImage_FlagImage { get { return chartInteralImageFlagImage; } set { chartInteralImageFlagImage = value; } }


        /// <summary>
        /// Cursor label colors come as background, border and text triples for the X axis, the Y
        /// axis and the Y-axis cross cursor. Each triple has its own fields, so the X and Y labels
        /// can be styled differently.
        /// </summary>
        public override System.Drawing.Color Chart_X_Axis_Cursor_Label_Color { get { return chartXAxisCursorLabelColor; } set { chartXAxisCursorLabelColor = value; } }
        public override System.Drawing.Color Chart_X_Axis_Cursor_Label_Border_Color { get { return chartXAxisCursorLabelBorderColor; } set { chartXAxisCursorLabelBorderColor = value; } }
        public override System.Drawing.Color Chart_X_Axis_Cursor_Label_Text_Color { get { return chartXAxisCursorLabelTextColor; } set { chartXAxisCursorLabelTextColor = value; } }

        public override System.Drawing.Color Chart_Y_Axis_Cursor_Label_Color { get { return chartYAxisCursorLabelColor; } set { chartYAxisCursorLabelColor = value; } }
        public override System.Drawing.Color Chart_Y_Axis_Cursor_Label_Border_Color { get { return chartYAxisCursorLabelBorderColor; } set { chartYAxisCursorLabelBorderColor = value; } }
        public override System.Drawing.Color Chart_Y_Axis_Cursor_Label_Text_Color { get { return chartYAxisCursorLabelTextColor; } set { chartYAxisCursorLabelTextColor = value; } }

        /// <summary>
        /// Y-axis cross cursor label triple, separate from the plain Y-axis cursor label triple
        /// above. Setting one leaves the other as it was.
        /// </summary>
        public override System.Drawing.Color Chart_Y_Axis_Cross_Cursor_Label_Color { get { return chartYAxisCrossCursorLabelColor; } set { chartYAxisCrossCursorLabelColor = value; } }
        public override System.Drawing.Color Chart_Y_Axis_Cross_Cursor_Label_Border_Color { get { return chartYAxisCrossCursorLabelBorderColor; } set { chartYAxisCrossCursorLabelBorderColor = value; } }
        public override System.Drawing.Color Chart_Y_Axis_Cross_Cursor_Label_Text_Color { get { return chartYAxisCrossCursorLabelTextColor; } set { chartYAxisCrossCursorLabelTextColor = value; } }

        /// <summary>
        /// Single color for the cross cursor itself. It is independent of the label triples, so
        /// recoloring a label does not recolor the cursor.
        /// </summary>
        public override System.Drawing.Color Chart_Cross_Cursor_Color { get { return chartCrossCursorColor; } set { chartCrossCursorColor = value; } }

        /// <summary>
        /// Frame pin color has one field and no state variants, so every state reads the same
        /// value.
        /// </summary>
        public override System.Drawing.Color Chart_Frame_Pin_Color { get { return chartFramePinColor; } set { chartFramePinColor = value; } }

        /// <summary>
        /// Tooltip and measure tool each get border, back and fore colors in their own fields. They
        /// share no storage, so setting one tool's colors leaves the other's unchanged.
        /// </summary>
        public override System.Drawing.Color Chart_ToolTip_BorderColor { get { return chartToolTipBorderColor; } set { chartToolTipBorderColor = value; } }
        public override System.Drawing.Color Chart_ToolTip_BackColor { get { return chartToolTipBackColor; } set { chartToolTipBackColor = value; } }
        public override System.Drawing.Color Chart_ToolTip_ForeColor { get { return chartToolTipForeColor; } set { chartToolTipForeColor = value; } }
        public override System.Drawing.Color Chart_MeasureTool_BorderColor { get { return chartMeasureToolBorderColor; } set { chartMeasureToolBorderColor = value; } }
        public override System.Drawing.Color Chart_MeasureTool_BackColor { get { return chartMeasureToolBackColor; } set { chartMeasureToolBackColor = value; } }
        public override System.Drawing.Color Chart_MeasureTool_ForeColor { get { return chartMeasureToolForeColor; } set { chartMeasureToolForeColor = value; } }
        /// <summary>
        /// The scrollbar's only Color member. The remaining scrollbar members are Image references
        /// and follow the shared-instance rule described for the replay icons.
        /// </summary>
        public override System.Drawing.Color Chart_Scrollbar_BackColor { get { return chartScrollbarBackColor; } set { chartScrollbarBackColor = value; } }
        /// <summary>
        /// Zoom in, zoom out, zoom reset and zoom each have a separate image field, so each button
        /// image can be swapped on its own.
        /// </summary>
        public override System.Drawing.Image Chart_Scrollbar_ZoomInImage { get { return chartScrollbarZoomInImage; } set { chartScrollbarZoomInImage = value; } }
        public override System.Drawing.Image Chart_Scrollbar_ZoomOutImage { get { return chartScrollbarZoomOutImage; } set { chartScrollbarZoomOutImage = value; } }
        public override System.Drawing.Image Chart_Scrollbar_ZoomResetImage { get { return chartScrollbarZoomResetImage; } set { chartScrollbarZoomResetImage = value; } }
        public override System.Drawing.Image Chart_Scrollbar_ZoomImage { get { return chartScrollbarZoomImage; } set { chartScrollbarZoomImage = value; } }
        /// <summary>
        /// Cross-here has a normal image and a selected image in two fields. The getters do not
        /// choose between them; the caller picks the one matching its state.
        /// </summary>
        public override System.Drawing.Image Chart_Scrollbar_CrossHereImage { get { return chartScrollbarCrossHereImage; } set { chartScrollbarCrossHereImage = value; } }
        public override System.Drawing.Image Chart_Scrollbar_CrossHereImageSelected { get { return chartScrollbarCrossHereImageSelected; } set { chartScrollbarCrossHereImageSelected = value; } }
        /// <summary>
        /// Right and left extra-space images are distinct fields, so the two directions can use
        /// different pictures.
        /// </summary>
        public override System.Drawing.Image Chart_Scrollbar_ExtraSpaceRight { get { return chartScrollbarExtraSpaceRight; } set { chartScrollbarExtraSpaceRight = value; } }
        public override System.Drawing.Image Chart_Scrollbar_ExtraSpaceLeft { get { return chartScrollbarExtraSpaceLeft; } set { chartScrollbarExtraSpaceLeft = value; } }
        #endregion


        #region Technical Drawings
        /*ToolBar Images Start*/
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Trendlines_Trendline { get { return chartToolbarTechnicalDrawingsTrendlinesTrendline; } set { chartToolbarTechnicalDrawingsTrendlinesTrendline = value; } }
        /// <summary>
        /// Image for cancelling a technical drawing operation, stored apart from every drawing-type
        /// image in this group.
        /// </summary>
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_CancelTechnicalDrawingOperation { get { return chartToolbarTechnicalDrawingsCancelTechnicalDrawingOperation; } set { chartToolbarTechnicalDrawingsCancelTechnicalDrawingOperation = value; } }
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Trendlines_AngleTrendline { get { return chartToolbarTechnicalDrawingsTrendlinesAngleTrendline; } set { chartToolbarTechnicalDrawingsTrendlinesAngleTrendline = value; } }
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Trendlines_OpenEndTrendline { get { return chartToolbarTechnicalDrawingsTrendlinesOpenEndTrendline; } set { chartToolbarTechnicalDrawingsTrendlinesOpenEndTrendline = value; } }
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Trendlines_OpenTrendline { get { return chartToolbarTechnicalDrawingsTrendlinesOpenTrendline; } set { chartToolbarTechnicalDrawingsTrendlinesOpenTrendline = value; } }
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Trendlines_Arrow { get { return chartToolbarTechnicalDrawingsTrendlinesArrow; } set { chartToolbarTechnicalDrawingsTrendlinesArrow = value; } }
        /// <summary>
        /// Segmented line images exist for 3, 4, 5 and 8 segments only, one member each. Other
        /// segment counts have no image here.
        /// </summary>
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Trendlines_3SegLine { get { return chartToolbarTechnicalDrawingsTrendlines3SegLine; } set { chartToolbarTechnicalDrawingsTrendlines3SegLine = value; } }
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Trendlines_4SegLine { get { return chartToolbarTechnicalDrawingsTrendlines4SegLine; } set { chartToolbarTechnicalDrawingsTrendlines4SegLine = value; } }
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Trendlines_5SegLine { get { return chartToolbarTechnicalDrawingsTrendlines5SegLine; } set { chartToolbarTechnicalDrawingsTrendlines5SegLine = value; } }
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Trendlines_8SegLine { get { return chartToolbarTechnicalDrawingsTrendlines8SegLine; } set { chartToolbarTechnicalDrawingsTrendlines8SegLine = value; } }
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Trendlines_DisjointLine { get { return chartToolbarTechnicalDrawingsTrendlinesDisjointLine; } set { chartToolbarTechnicalDrawingsTrendlinesDisjointLine = value; } }
        /// <summary>
        /// Vertical line and vertical ray, and below them horizontal line and horizontal ray, are
        /// four separate fields rather than one image reused.
        /// </summary>
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Trendlines_VerticalLine { get { return chartToolbarTechnicalDrawingsTrendlinesVerticalLine; } set { chartToolbarTechnicalDrawingsTrendlinesVerticalLine = value; } }
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Trendlines_VerticalRay { get { return chartToolbarTechnicalDrawingsTrendlinesVerticalRay; } set { chartToolbarTechnicalDrawingsTrendlinesVerticalRay = value; } }
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Trendlines_HorizontalLine { get { return chartToolbarTechnicalDrawingsTrendlinesHorizontalLine; } set { chartToolbarTechnicalDrawingsTrendlinesHorizontalLine = value; } }
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Trendlines_HorizontalRayLine { get { return chartToolbarTechnicalDrawingsTrendlinesHorizontalRayLine; } set { chartToolbarTechnicalDrawingsTrendlinesHorizontalRayLine = value; } }
        /// <summary>
        /// Shape images start here. Each shape has its own field, so replacing one does not affect
        /// the others.
        /// </summary>
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Shapes_Brush { get { return chartToolbarTechnicalDrawingsShapesBrush; } set { chartToolbarTechnicalDrawingsShapesBrush = value; } }
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Shapes_Ellipse { get { return chartToolbarTechnicalDrawingsShapesEllipse; } set { chartToolbarTechnicalDrawingsShapesEllipse = value; } }
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Shapes_Circle { get { return chartToolbarTechnicalDrawingsShapesCircle; } set { chartToolbarTechnicalDrawingsShapesCircle = value; } }
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Shapes_Arc { get { return chartToolbarTechnicalDrawingsShapesArc; } set { chartToolbarTechnicalDrawingsShapesArc = value; } }
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Shapes_Curve { get { return chartToolbarTechnicalDrawingsShapesCurve; } set { chartToolbarTechnicalDrawingsShapesCurve = value; } }
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Shapes_Rectangle { get { return chartToolbarTechnicalDrawingsShapesRectangle; } set { chartToolbarTechnicalDrawingsShapesRectangle = value; } }
        /// <summary>
        /// Price rectangle has its own field apart from rectangle and round rectangle, so the three
        /// can carry different images.
        /// </summary>
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Shapes_PriceRectangle { get { return chartToolbarTechnicalDrawingsShapesPriceRectangle; } set { chartToolbarTechnicalDrawingsShapesPriceRectangle = value; } }
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Shapes_Band { get { return chartToolbarTechnicalDrawingsShapesBand; } set { chartToolbarTechnicalDrawingsShapesBand = value; } }
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Shapes_RoundRectangle { get { return chartToolbarTechnicalDrawingsShapesRoundRectangle; } set { chartToolbarTechnicalDrawingsShapesRoundRectangle = value; } }
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Shapes_Triangle { get { return chartToolbarTechnicalDrawingsShapesTriangle; } set { chartToolbarTechnicalDrawingsShapesTriangle = value; } }
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Shapes_Parallelogram { get { return chartToolbarTechnicalDrawingsShapesParallelogram; } set { chartToolbarTechnicalDrawingsShapesParallelogram = value; } }
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Shapes_Polygon { get { return chartToolbarTechnicalDrawingsShapesPolygon; } set { chartToolbarTechnicalDrawingsShapesPolygon = value; } }
        /// <summary>
        /// Fibonacci retracement image. The related retracement, extension and projection images
        /// come later in this region, separated by the forecasting and ghost feed members.
        /// </summary>
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Retracements_FibonacciRetracement { get { return chartToolbarTechnicalDrawingsRetracementsFibonacciRetracement; } set { chartToolbarTechnicalDrawingsRetracementsFibonacciRetracement = value; } }
        /// <summary>
        /// Sell and buy trade images are two fields, so the two directions can be drawn
        /// differently.
        /// </summary>
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Forcasting_SellTrade { get { return chartToolbarTechnicalDrawingsForcastingSellTrade; } set { chartToolbarTechnicalDrawingsForcastingSellTrade = value; } }
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Forcasting_BuyTrade { get { return chartToolbarTechnicalDrawingsForcastingBuyTrade; } set { chartToolbarTechnicalDrawingsForcastingBuyTrade = value; } }
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Forcasting_BarsPattern { get { return chartToolbarTechnicalDrawingsForcastingBarsPattern; } set { chartToolbarTechnicalDrawingsForcastingBarsPattern = value; } }
        /// <summary>
        /// Ghost feed image sits outside the trendline, shape and retracement naming groups but is
        /// stored the same way.
        /// </summary>
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_GhostFeed { get { return chartToolbarTechnicalDrawingsGhostFeed; } set { chartToolbarTechnicalDrawingsGhostFeed = value; } }

        /// <summary>
        /// This property is backed by a field named percentageRetracementIcon rather than one
        /// following its neighbours' pattern. Use that name when tracing where this image is
        /// assigned.
        /// </summary>
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Retracements_PercentageRetracement { get { return percentageRetracementIcon; } set { percentageRetracementIcon = value; } }

        /// <summary>
        /// Fibonacci extension image, paired with the percentage extension member below, each in
        /// its own field.
        /// </summary>
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Retracements_FibonacciExtension { get { return chartToolbarTechnicalDrawingsRetracementsFibonacciExtension; } set { chartToolbarTechnicalDrawingsRetracementsFibonacciExtension = value; } }

        /// <summary>
        /// Percentage extension image, independent of the Fibonacci extension image above.
        /// </summary>
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Retracements_PercentageExtension { get { return chartToolbarTechnicalDrawingsRetracementsPercentageExtension; } set { chartToolbarTechnicalDrawingsRetracementsPercentageExtension = value; } }

        /// <summary>
        /// Price calculation image, grouped with the retracement members by name only. It shares no
        /// storage with them.
        /// </summary>
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Retracements_PriceCalculation { get { return chartToolbarTechnicalDrawingsRetracementsPriceCalculation; } set { chartToolbarTechnicalDrawingsRetracementsPriceCalculation = value; } }

        /// <summary>
        /// Fibonacci projection image, paired with the percentage projection member that follows.
        /// </summary>
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Retracements_FibonacciProjection { get { return chartToolbarTechnicalDrawingsRetracementsFibonacciProjection; } set { chartToolbarTechnicalDrawingsRetracementsFibonacciProjection = value; } }

        /// <summary>
        /// Like the percentage retracement member, this property is backed by a field outside the
        /// usual naming pattern, percentageProjectionIcon. Search for that name when following
        /// where it is set.
        /// </summary>
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Retracements_PercentageProjection { get { return percentageProjectionIcon; } set { percentageProjectionIcon = value; } }
        #endregion


    }//ENDCLS

}//ENDNAMESPACE
