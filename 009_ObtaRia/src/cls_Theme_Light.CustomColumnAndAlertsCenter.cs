/*
 * Supplies the light theme's values for chart drawing colours, brushes and pens, the chart waiting
 * overlay, the custom column formula editor and its condition buttons, equation feedback, the
 * alerts center, notes, the chart center watch list and market depth, by overriding cls_Theme
 * members. Every member is a property whose getter returns one backing field and whose setter
 * stores the given value into that same field, with no checks, conversions or change
 * notifications. Because reads and writes share the field, a value set on this theme instance is
 * what every later reader of that instance gets. No property reads another, so they may be read or
 * assigned in any order.
 */
using System.Drawing;

namespace ObtaRia
{
    public partial class cls_Theme_Light : cls_Theme
    {
        /// <summary>
        /// Color58 through Color66 map in order onto the first through ninth chart drawing colour
        /// fields, so Color58 reads the first field, Color62 the fifth and Color66 the ninth; a new
        /// slot added to this run must keep that offset of 57.
        /// </summary>
        public override Color ChartDrawings_Color58
        {
            // Color is a struct, so the caller receives a copy and cannot change the stored field
            // through it; only the setter replaces the stored colour.
            get { return chartDrawingsFirstColor; }

            set { chartDrawingsFirstColor = value; }
        }

        public override Color ChartDrawings_Color59
        {
            get { return chartDrawingsSecondColor; }

            set { chartDrawingsSecondColor = value; }
        }

        public override Color ChartDrawings_Color60
        {
            get { return chartDrawingsThirdColor; }

            set { chartDrawingsThirdColor = value; }
        }

        public override Color ChartDrawings_Color61
        {
            get { return chartDrawingsFourthColor; }
            set { chartDrawingsFourthColor = value; }
        }

        public override Color ChartDrawings_Color62
        {
            get { return chartDrawingsFifthColor; }
            set { chartDrawingsFifthColor = value; }
        }

        public override Color ChartDrawings_Color63
        {
            get { return chartDrawingsSixthColor; }

            set { chartDrawingsSixthColor = value; }
        }

        public override Color ChartDrawings_Color64
        {
            get { return chartDrawingsSeventhColor; }
            set { chartDrawingsSeventhColor = value; }
        }

        public override Color ChartDrawings_Color65
        {
            get { return chartDrawingsEighthColor; }

            set { chartDrawingsEighthColor = value; }
        }

        public override Color ChartDrawings_Color66
        {
            get { return chartDrawingsNinthColor; }
            set { chartDrawingsNinthColor = value; }
        }

        /// <summary>
        /// The getter hands out the stored Brush reference itself, so every caller shares one
        /// instance, and disposing it through any caller leaves this property returning a disposed
        /// brush to all later drawing code.
        /// </summary>
        public override Brush ChartDrawings_BlackBrush
        {
            get { return blackBrush; }

            // The setter only swaps the reference and does not dispose the brush it replaces, so
            // whoever created the old brush stays responsible for releasing it; a null value is
            // stored and returned as given.
            set { blackBrush = value; }
        }

        public override Brush ChartDrawings_WhiteBrush
        {
            get { return whiteBrush; }

            set { whiteBrush = value; }
        }

        public override Brush ChartDrawings_BlueBrush
        {
            get { return blueBrush; }

            set { blueBrush = value; }
        }

        /// <summary>
        /// The selection box brush follows the same shared-reference rule as the colour brushes;
        /// the accessor supplies no fallback, so readers see exactly what was last assigned.
        /// </summary>
        public override Brush ChartDrawings_SelectionBoxBrush
        {
            get { return selectionBoxBrush; }

            set { selectionBoxBrush = value; }
        }

        public override Brush ChartDrawings_KhakiBrush
        {
            get { return khakiBrush; }

            set { khakiBrush = value; }
        }

        public override Brush ChartDrawings_BeigeBrush
        {
            get { return beigeBrush; }

            set { beigeBrush = value; }
        }

        public override Brush ChartDrawings_WhiteSmokeBrush
        {
            get { return whiteSmokeBrush; }

            set { whiteSmokeBrush = value; }
        }

        public override Brush ChartDrawings_OrangeRedBrush
        {
            get { return orangeRedBrush; }

            set { orangeRedBrush = value; }
        }

        public override Brush ChartDrawings_RedBrush
        {
            get { return redBrush; }

            set { redBrush = value; }
        }

        public override Brush ChartDrawings_GreenBrush
        {
            get { return greenBrush; }

            set { greenBrush = value; }
        }

        public override Brush ChartDrawings_DarkTurquoiseBrush
        {
            get { return darkTurquoiseBrush; }

            set { darkTurquoiseBrush = value; }
        }

        /// <summary>
        /// Pens are shared the same way, and a Pen also carries mutable width and style, so
        /// changing Width on the returned object changes it for every drawing that uses this theme,
        /// not just the caller's.
        /// </summary>
        public override Pen ChartDrawings_BlackPen
        {
            get { return blackPen; }

            // As with the brushes, assigning a new pen does not dispose the previous one.
            set { blackPen = value; }
        }

        public override Pen ChartDrawings_RedPen
        {
            get { return redPen; }

            set { redPen = value; }
        }

        /// <summary>
        /// The harmonics label background is its own field, independent of the nine numbered
        /// drawing colours; changing one never updates the other.
        /// </summary>
        public override Color ChartDrawings_Harmonics_LabelBackColor
        {
            get { return harmonicsLabelBackColor; }

            set { harmonicsLabelBackColor = value; }
        }

        /// <summary>
        /// Fill colours for the head-and-shoulder and triangle drawings are stored separately, so
        /// the two shapes can differ even if they look alike.
        /// </summary>
        public override Color ChartDrawings_HeadAndShoulder_FillColor
        {
            get { return headAndShoulderFillColor; }

            set { headAndShoulderFillColor = value; }
        }

        public override Color ChartDrawings_Triangle_FillColor
        {
            get { return triangleFillColor; }
            set { triangleFillColor = value; }
        }

        public override Color ChartDrawings_Text_Balloon_ForeColor
        {
            // The block-bodied getter does the same single field read as the one-line getters;
            // nothing is computed here.
            get
            {
                return textBalloonForeColor;
            }

            set { textBalloonForeColor = value; }
        }


        public override Color ChartDrawings_Text_TextArea_ForeColor
        {
            get
            {
                return textAreaForeColor;
            }

            set { textAreaForeColor = value; }
        }

        /// <summary>
        /// The four indicator mapper colours use fields distinct from the brushes of the same
        /// colour names, so assigning ChartDrawings_RedBrush leaves
        /// ChartDrawings_IndicatorMapper_Red untouched and the reverse.
        /// </summary>
        public override Color ChartDrawings_IndicatorMapper_Red
        {
            get { return indicatorMapperRed; }

            set { indicatorMapperRed = value; }
        }

        public override Color ChartDrawings_IndicatorMapper_Blue
        {
            get { return indicatorMapperBlue; }

            set { indicatorMapperBlue = value; }
        }

        public override Color ChartDrawings_IndicatorMapper_Green
        {
            get { return indicatorMapperGreen; }

            set { indicatorMapperGreen = value; }
        }

        public override Color ChartDrawings_IndicatorMapper_Black
        {
            get { return indicatorMapperBlack; }
            set { indicatorMapperBlack = value; }
        }


        //--------ChartWaiting---------

        public override Image ChartWaitingAnimatedImage
        {
            // The stored Image reference is returned as is, so all consumers share one object,
            // including which frame is currently selected on it; the setter does not dispose an
            // image it replaces.
            get { return chartWaitingAnimatedImage; }
            set { chartWaitingAnimatedImage = value; }
        }


        public override Color ChartWaiting_BackColor
        {
            get { return chartWaitingBackColor; }
            set { chartWaitingBackColor = value; }
        }

        /// <summary>
        /// The two waiting border colours live in separate fields, and nothing here enforces any
        /// relation between them or with the back colour.
        /// </summary>
        public override Color ChartWaiting_BorderColor1
        {
            get { return chartWaitingBorderColor1; }
            set { chartWaitingBorderColor1 = value; }
        }

        public override Color ChartWaiting_BorderColor2
        {
            get { return chartWaitingBorderColor2; }
            set { chartWaitingBorderColor2 = value; }
        }


        /// <summary>
        /// The waiting font colour is read and written independently of the back and border
        /// colours.
        /// </summary>
        public override Color ChartWaiting_FontColor
        {
            get { return chartWaitingFontColor; }
            set { chartWaitingFontColor = value; }
        }

        //--------End ChartWaiting---------


        public override Color CustomColumn_FormulaBody_Color1
        {
            // The four formula body colours map one to one onto fields with the same number,
            // unlike the chart drawing slots above, which are offset.
            get { return customColumnFormulaBodyColor1; }
            set { customColumnFormulaBodyColor1 = value; }
        }

        public override Color CustomColumn_FormulaBody_Color2
        {
            get { return customColumnFormulaBodyColor2; }
            set { customColumnFormulaBodyColor2 = value; }
        }

        public override Color CustomColumn_FormulaBody_Color3
        {
            get { return customColumnFormulaBodyColor3; }
            set { customColumnFormulaBodyColor3 = value; }
        }


        public override Color CustomColumn_FormulaBody_Color4
        {
            get { return customColumnFormulaBodyColor4; }
            set { customColumnFormulaBodyColor4 = value; }
        }


        /// <summary>
        /// The caret colour has its own field, so it does not follow changes to any of the four
        /// body colours.
        /// </summary>
        public override Color CustomColumn_FormulaBody_CaretColor
        {
            get { return customColumnFormulaBodyCaretColor; }
            set { customColumnFormulaBodyCaretColor = value; }
        }

        #region Condition Settings

        /// <summary>
        /// Each operator image here has a normal and a _Hover counterpart held in separate fields;
        /// assigning one leaves the other as it was, so both need assigning for the pair to match.
        /// </summary>
        public override Image CustomColumn_FormulaBody_Math_Addition
        {
            get { return customColumnFormulaBodyMathAddition; }
            set { customColumnFormulaBodyMathAddition = value; }
        }

        public override Image CustomColumn_FormulaBody_Math_Addition_Hover
        {
            get { return customColumnFormulaBodyMathAdditionHover; }
            set { customColumnFormulaBodyMathAdditionHover = value; }
        }

        public override Image CustomColumn_FormulaBody_Math_Subtraction
        {
            get { return customColumnFormulaBodyMathSubtraction; }
            set { customColumnFormulaBodyMathSubtraction = value; }
        }

        public override Image CustomColumn_FormulaBody_Math_Subtraction_Hover
        {
            get { return customColumnFormulaBodyMathSubtractionHover; }
            set { customColumnFormulaBodyMathSubtractionHover = value; }
        }

        public override Image CustomColumn_FormulaBody_Math_Multiplication
        {
            get { return customColumnFormulaBodyMathMultiplication; }
            set { customColumnFormulaBodyMathMultiplication = value; }
        }

        public override Image CustomColumn_FormulaBody_Math_Multiplication_Hover
        {
            get { return customColumnFormulaBodyMathMultiplicationHover; }
            set { customColumnFormulaBodyMathMultiplicationHover = value; }
        }

        public override Image CustomColumn_FormulaBody_Math_Division
        {
            get { return customColumnFormulaBodyMathDivision; }
            set { customColumnFormulaBodyMathDivision = value; }
        }

        public override Image CustomColumn_FormulaBody_Math_Division_Hover
        {
            get { return customColumnFormulaBodyMathDivisionHover; }
            set { customColumnFormulaBodyMathDivisionHover = value; }
        }

        /// <summary>
        /// The brace images pair OpenBrace with EndBrace, and each of them again has its own hover
        /// field.
        /// </summary>
        public override Image CustomColumn_FormulaBody_Math_OpenBrace
        {
            get { return customColumnFormulaBodyMathOpenBrace; }
            set { customColumnFormulaBodyMathOpenBrace = value; }
        }

        public override Image CustomColumn_FormulaBody_Math_OpenBrace_Hover
        {
            get { return customColumnFormulaBodyMathOpenBraceHover; }
            set { customColumnFormulaBodyMathOpenBraceHover = value; }
        }

        public override Image CustomColumn_FormulaBody_Math_EndBrace
        {
            get { return customColumnFormulaBodyMathEndBrace; }
            set { customColumnFormulaBodyMathEndBrace = value; }
        }

        public override Image CustomColumn_FormulaBody_Math_EndBrace_Hover
        {
            get { return customColumnFormulaBodyMathEndBraceHover; }
            set { customColumnFormulaBodyMathEndBraceHover = value; }
        }

        /// <summary>
        /// The letter-suffixed images G, GE, L, LE, E and NE follow the same pairing, each suffix
        /// backed by a field with exactly that suffix plus Hover for the hover variant.
        /// </summary>
        public override Image CustomColumn_FormulaBody_Math_G
        {
            get { return customColumnFormulaBodyMathG; }
            set { customColumnFormulaBodyMathG = value; }
        }

        public override Image CustomColumn_FormulaBody_Math_G_Hover
        {
            get { return customColumnFormulaBodyMathGHover; }
            set { customColumnFormulaBodyMathGHover = value; }
        }

        public override Image CustomColumn_FormulaBody_Math_GE
        {
            get { return customColumnFormulaBodyMathGE; }
            set { customColumnFormulaBodyMathGE = value; }
        }

        public override Image CustomColumn_FormulaBody_Math_GE_Hover
        {
            get { return customColumnFormulaBodyMathGEHover; }
            set { customColumnFormulaBodyMathGEHover = value; }
        }

        public override Image CustomColumn_FormulaBody_Math_L
        {
            get { return customColumnFormulaBodyMathL; }
            set { customColumnFormulaBodyMathL = value; }
        }

        public override Image CustomColumn_FormulaBody_Math_L_Hover
        {
            get { return customColumnFormulaBodyMathLHover; }
            set { customColumnFormulaBodyMathLHover = value; }
        }

        public override Image CustomColumn_FormulaBody_Math_LE
        {
            get { return customColumnFormulaBodyMathLE; }
            set { customColumnFormulaBodyMathLE = value; }
        }

        public override Image CustomColumn_FormulaBody_Math_LE_Hover
        {
            get { return customColumnFormulaBodyMathLEHover; }
            set { customColumnFormulaBodyMathLEHover = value; }
        }

        public override Image CustomColumn_FormulaBody_Math_E
        {
            get { return customColumnFormulaBodyMathE; }
            set { customColumnFormulaBodyMathE = value; }
        }

        public override Image CustomColumn_FormulaBody_Math_E_Hover
        {
            get { return customColumnFormulaBodyMathEHover; }
            set { customColumnFormulaBodyMathEHover = value; }
        }

        public override Image CustomColumn_FormulaBody_Math_NE
        {
            get { return customColumnFormulaBodyMathNE; }
            set { customColumnFormulaBodyMathNE = value; }
        }

        public override Image CustomColumn_FormulaBody_Math_NE_Hover
        {
            get { return customColumnFormulaBodyMathNEHover; }
            set { customColumnFormulaBodyMathNEHover = value; }
        }

        /// <summary>
        /// AND, IF and OR keep the same normal and hover split as the arithmetic images above.
        /// </summary>
        public override Image CustomColumn_FormulaBody_Math_AND
        {
            get { return customColumnFormulaBodyMathAND; }
            set { customColumnFormulaBodyMathAND = value; }
        }

        public override Image CustomColumn_FormulaBody_Math_AND_Hover
        {
            get { return customColumnFormulaBodyMathANDHover; }
            set { customColumnFormulaBodyMathANDHover = value; }
        }

        public override Image CustomColumn_FormulaBody_Math_IF
        {
            get { return customColumnFormulaBodyMathIF; }
            set { customColumnFormulaBodyMathIF = value; }
        }

        public override Image CustomColumn_FormulaBody_Math_IF_Hover
        {
            get { return customColumnFormulaBodyMathIFHover; }
            set { customColumnFormulaBodyMathIFHover = value; }
        }

        public override Image CustomColumn_FormulaBody_Math_OR
        {
            get { return customColumnFormulaBodyMathOR; }
            set { customColumnFormulaBodyMathOR = value; }
        }

        public override Image CustomColumn_FormulaBody_Math_OR_Hover
        {
            get { return customColumnFormulaBodyMathORHover; }
            set { customColumnFormulaBodyMathORHover = value; }
        }

        /// <summary>
        /// The _English AND and OR images are fields distinct from the plain AND and OR ones;
        /// nothing in these accessors picks one set over the other.
        /// </summary>
        public override Image CustomColumn_FormulaBody_Math_AND_English
        {
            get { return customColumnFormulaBodyMathANDEnglish; }
            set { customColumnFormulaBodyMathANDEnglish = value; }
        }

        public override Image CustomColumn_FormulaBody_Math_AND_English_Hover
        {
            get { return customColumnFormulaBodyMathANDEnglishHover; }
            set { customColumnFormulaBodyMathANDEnglishHover = value; }
        }

        public override Image CustomColumn_FormulaBody_Math_OR_English
        {
            get { return customColumnFormulaBodyMathOREnglish; }
            set { customColumnFormulaBodyMathOREnglish = value; }
        }

        public override Image CustomColumn_FormulaBody_Math_OR_English_Hover
        {
            get { return customColumnFormulaBodyMathOREnglishHover; }
            set { customColumnFormulaBodyMathOREnglishHover = value; }
        }

        /// <summary>
        /// CloseCondition is the only image in this region without a _Hover partner, so no hover
        /// image exists for it on this theme.
        /// </summary>
        public override Image CustomColumn_FormulaBody_Math_CloseCondition
        {
            get { return customColumnFormulaBodyMathCloseCondition; }
            set { customColumnFormulaBodyMathCloseCondition = value; }
        }

        /// <summary>
        /// Operand and operator font colours are stored apart, so changing one leaves text of the
        /// other kind as it was.
        /// </summary>
        public override Color CustomColumn_Condition_Operand_FontColor
        {
            get { return customColumnConditionOperandFontColor; }
            set { customColumnConditionOperandFontColor = value; }
        }

        public override Color CustomColumn_Condition_Operator_FontColor
        {
            get { return customColumnConditionOperatorFontColor; }
            set { customColumnConditionOperatorFontColor = value; }
        }

        /// <summary>
        /// The five condition back colours map one to one onto fields with the same number, 1
        /// through 5.
        /// </summary>
        public override Color CustomColumn_Condition_BackColor1
        {
            get { return customColumnConditionBackColor1; }
            set { customColumnConditionBackColor1 = value; }
        }

        public override Color CustomColumn_Condition_BackColor2
        {
            get { return customColumnConditionBackColor2; }
            set { customColumnConditionBackColor2 = value; }
        }

        public override Color CustomColumn_Condition_BackColor3
        {
            get { return customColumnConditionBackColor3; }
            set { customColumnConditionBackColor3 = value; }
        }

        public override Color CustomColumn_Condition_BackColor4
        {
            get { return customColumnConditionBackColor4; }
            set { customColumnConditionBackColor4 = value; }
        }

        public override Color CustomColumn_Condition_BackColor5
        {
            get { return customColumnConditionBackColor5; }
            set { customColumnConditionBackColor5 = value; }
        }

        #endregion


        /// <summary>
        /// The upload filter icon sits outside the condition region but follows the same shared
        /// Image reference rule.
        /// </summary>
        public override Image Condition_Upload_Filter_Icon
        {
            get { return conditionUploadFilterIcon; }
            set { conditionUploadFilterIcon = value; }
        }


        /// <summary>
        /// Correct and wrong equation icons are separate fields; nothing here chooses between them
        /// based on any result.
        /// </summary>
        public override Image Correct_Equation_Icon
        {
            get { return correctEquationIcon; }

            set { correctEquationIcon = value; }
        }

        public override Image Wrong_Equation_Icon
        {
            get { return wrongEquationIcon; }
            set { wrongEquationIcon = value; }
        }


        /// <summary>
        /// The equation back colour is independent of the success and error message colours below.
        /// </summary>
        public override Color Equation_BackColor
        {
            get { return equationBackColor; }
            set { equationBackColor = value; }
        }

        /// <summary>
        /// Success and error messages each have their own back and fore colour, four fields in all,
        /// so a pair can be changed without affecting the other message kind.
        /// </summary>
        public override Color Equation_SuccessMessage_BackColor
        {
            get { return equationSuccessMessageBackColor; }
            set { equationSuccessMessageBackColor = value; }
        }

        public override Color Equation_ErrorMessage_BackColor
        {
            get { return equationErrorMessageBackColor; }
            set { equationErrorMessageBackColor = value; }
        }


        public override Color Equation_SuccessMessage_ForeColor
        {
            get { return equationSuccessMessageForeColor; }
            set { equationSuccessMessageForeColor = value; }
        }


        public override Color Equation_ErrorMessage_ForeColor
        {
            get { return equationErrorMessageForeColor; }
            set { equationErrorMessageForeColor = value; }
        }


        /// <summary>
        /// The alerts center button images are shared references like the other images, and
        /// replacing one does not dispose the old image.
        /// </summary>
        public override Image AlertsCenter_Add
        {
            get { return alertsCenterAdd; }
            set { alertsCenterAdd = value; }
        }

        public override Image AlertsCenter_Refresh
        {
            get { return alertsCenterRefresh; }
            set { alertsCenterRefresh = value; }
        }

        public override Image AlertsCenter_Small_Delete
        {
            get { return alertsCenterSmallDelete; }
            set { alertsCenterSmallDelete = value; }
        }

        public override Image AlertsCenter_Small_Edit
        {
            get { return alertsCenterSmallEdit; }
            set { alertsCenterSmallEdit = value; }
        }

        /// <summary>
        /// Pause and resume images are stored separately; no member here switches between them.
        /// </summary>
        public override Image AlertsCenter_Small_Pause
        {
            get { return alertsCenterSmallPause; }
            set { alertsCenterSmallPause = value; }
        }

        public override Image AlertsCenter_Small_Resume
        {
            get { return alertsCenterSmallResume; }
            set { alertsCenterSmallResume = value; }
        }


        /// <summary>
        /// The row colour properties are spelled AlertCenter_ while the image properties use
        /// AlertsCenter_, so a rename or search has to cover both spellings.
        /// </summary>
        public override Color AlertCenter_ViewAlert_Odd_Row
        {
            get { return alertCenterViewAlertOddRow; }

            set { alertCenterViewAlertOddRow = value; }
        }

        /// <summary>
        /// Odd and even row colours are independent fields; no alternation is performed by these
        /// accessors.
        /// </summary>
        public override Color AlertCenter_ViewAlert_Even_Row
        {
            get { return alertCenterViewAlertEvenRow; }
            set { alertCenterViewAlertEvenRow = value; }
        }

        public override Image AlertsCenter_Speakers
        {
            get { return alertsCenterSpeakers; }
            set { alertsCenterSpeakers = value; }
        }


        /// <summary>
        /// The default note sample back and fore colours are separate fields with no contrast check
        /// between them.
        /// </summary>
        public override Color Note_Sample_Default_BackColor
        {
            get { return noteSampleDefaultBackColor; }
            set { noteSampleDefaultBackColor = value; }
        }

        public override Color Note_Sample_Default_ForeColor
        {
            get { return noteSampleDefaultForeColor; }
            set { noteSampleDefaultForeColor = value; }
        }

        /// <summary>
        /// The watch list body back colour is separate from the two header back colours and from
        /// the row colours.
        /// </summary>
        public override Color ChartCenter_WatchList_BackColor
        {
            get { return chartCenterWatchListBackColor; }
            set { chartCenterWatchListBackColor = value; }
        }

        /// <summary>
        /// Header BackColor1 and BackColor2 are stored independently; the accessors do not require
        /// them to differ or relate.
        /// </summary>
        public override Color ChartCenter_WatchList_Header_BackColor1
        {
            get { return chartCenterWatchListHeaderBackColor1; }
            set { chartCenterWatchListHeaderBackColor1 = value; }
        }

        public override Color ChartCenter_WatchList_Header_BackColor2
        {
            get { return chartCenterWatchListHeaderBackColor2; }
            set { chartCenterWatchListHeaderBackColor2 = value; }
        }

        public override Color ChartCenter_WatchList_Header_ForeColor
        {
            get { return chartCenterWatchListHeaderForeColor; }
            set { chartCenterWatchListHeaderForeColor = value; }
        }

        /// <summary>
        /// Even and odd row back colours are separate fields, and the plain fore colour below is
        /// shared by both row kinds only in the sense that it is one field.
        /// </summary>
        public override Color ChartCenter_WatchList_EvenRow_BackColor
        {
            get { return chartCenterWatchListEvenRowBackColor; }
            set { chartCenterWatchListEvenRowBackColor = value; }
        }

        public override Color ChartCenter_WatchList_OddRow_BackColor
        {
            get { return chartCenterWatchListOddRowBackColor; }
            set { chartCenterWatchListOddRowBackColor = value; }
        }

        public override Color ChartCenter_WatchList_ForeColor
        {
            get { return chartCenterWatchListForeColor; }
            set { chartCenterWatchListForeColor = value; }
        }

        /// <summary>
        /// The vertical line colour has its own field, unaffected by any row or header colour.
        /// </summary>
        public override Color ChartCenter_WatchList_VerticalLineColor
        {
            get { return chartCenterWatchListVerticalLineColor; }
            set { chartCenterWatchListVerticalLineColor = value; }
        }

        /// <summary>
        /// The four border flags are independent bools, so every combination from none hidden to
        /// all four hidden is accepted as set.
        /// </summary>
        public override bool ChartCenter_HideTopBorder
        {
            get { return chartCenterHideTopBorder; }
            set { chartCenterHideTopBorder = value; }
        }

        public override bool ChartCenter_HideLeftBorder
        {
            get { return chartCenterHideLeftBorder; }
            set { chartCenterHideLeftBorder = value; }
        }

        public override bool ChartCenter_HideRightBorder
        {
            get { return chartCenterHideRightBorder; }
            set { chartCenterHideRightBorder = value; }
        }

        public override bool ChartCenter_HideBottomBorder
        {
            get { return chartCenterHideBottomBorder; }
            set { chartCenterHideBottomBorder = value; }
        }

        #region Market Depth Settings

        /// <summary>
        /// The market depth volume bars image is a shared Image reference like the others, returned
        /// exactly as last assigned.
        /// </summary>
        public override Image MarketDepth_VolumeBars
        {
            get { return marketDepthVolumeBars; }
            set { marketDepthVolumeBars = value; }
        }

        #endregion
    }
}
