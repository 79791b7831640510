/*
 * Supplies the dark theme's values for chart drawing tools, the chart waiting overlay, the custom
 * column formula editor and its conditions, equation feedback, the alerts center, notes, the chart
 * center watch list and borders, and market depth. Every member is an override of a cls_Theme
 * property that reads or writes one backing field and does nothing else. Because they are
 * overrides, code holding a plain cls_Theme reference reaches these values through virtual
 * dispatch. No member depends on another or needs a call order. A value assigned through any
 * property is what later reads of that property return on the same theme instance.
 */
using System.Drawing;

namespace ObtaRia
{
    public partial class cls_Theme_Dark : cls_Theme
    {
		/// <summary>
		/// The getter hands out the stored Brush object itself, not a new one, so every caller
		/// drawing with it shares that single instance. Disposing or altering it through one caller
		/// affects all the others until a setter stores a replacement.
		/// </summary>
		public override Brush ChartDrawings_BlueBrush
		{
			get { return blueBrush; }
			// The setter stores the new reference without disposing the brush it replaces and
			// without a null check. The old object's lifetime stays with whoever created it, and a
			// stored null is returned as is to any reader.
			set { blueBrush = value; }
		}
		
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
		/// Pens follow the same sharing rule as the brushes above. Changing the Width or Color of
		/// the returned Pen changes it for every later drawing that reads this property.
		/// </summary>
		public override Pen ChartDrawings_BlackPen
		{
			get { return blackPen; }
			set { blackPen = value; }
		}
		
		public override Pen ChartDrawings_RedPen
		{
			get { return redPen; }
			set { redPen = value; }
		}
		
		/// <summary>
		/// Color is a value type, so unlike the brushes and pens each read returns a copy. A caller
		/// can change the theme's stored color only by assigning through the setter.
		/// </summary>
		public override Color ChartDrawings_Harmonics_LabelBackColor
		{
			get { return harmonicsLabelBackColor; }
			set { harmonicsLabelBackColor = value; }
		}
		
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
			get { return balloonForeColor; }
			set { balloonForeColor = value; }
		}
		
		public override Color ChartDrawings_Text_TextArea_ForeColor
		{
			get { return textAreaForeColor; }
			set { textAreaForeColor = value; }
		}
		
		/// <summary>
		/// The four indicator mapper colors are kept in separate fields, so setting one leaves the
		/// other three unchanged. Nothing here ties a property's name to its value: Red returns
		/// whatever was last assigned to indicatorMapperRed.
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
		
		/// <summary>
		/// The waiting image is returned by reference, so all consumers share one Image object. The
		/// setter does not dispose the image it replaces.
		/// </summary>
		public override Image ChartWaitingAnimatedImage
		{
			get { return chartWaitingAnimatedImage; }
			set { chartWaitingAnimatedImage = value; }
		}
		
		public override Color ChartWaiting_BackColor
		{
			get { return chartWaitingBackColor; }
			set { chartWaitingBackColor = value; }
		}
		
		/// <summary>
		/// The two waiting border colors are independent fields, and nothing here requires them to
		/// differ or to be set together.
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
		
		public override Color ChartWaiting_FontColor
		{
			get { return chartWaitingFontColor; }
			set { chartWaitingFontColor = value; }
		}
		
		/// <summary>
		/// The four numbered formula body colors are independent fields. The numbering implies no
		/// order or relation that this code enforces, and the theme may hold the same color in
		/// several of them.
		/// </summary>
		public override Color CustomColumn_FormulaBody_Color1
		{
			get { return formulaBodyColor1; }
			set { formulaBodyColor1 = value; }
		}
		
		public override Color CustomColumn_FormulaBody_Color2
		{
			get { return formulaBodyColor2; }
			set { formulaBodyColor2 = value; }
		}
		
		public override Color CustomColumn_FormulaBody_Color3
		{
			get { return formulaBodyColor3; }
			set { formulaBodyColor3 = value; }
		}
		
		public override Color CustomColumn_FormulaBody_Color4
		{
			get { return formulaBodyColor4; }
			set { formulaBodyColor4 = value; }
		}
		
		/// <summary>
		/// The caret color is separate from the four body colors, so restyling the body text leaves
		/// the caret color as it was.
		/// </summary>
		public override Color CustomColumn_FormulaBody_CaretColor
		{
			get { return formulaBodyCaretColor; }
			set { formulaBodyCaretColor = value; }
		}
		
		/// <summary>
		/// Formula images come in pairs: a normal image and a _Hover image, each with its own
		/// field. Replacing one image of a pair leaves the other in place, so both must be assigned
		/// to restyle a symbol fully.
		/// </summary>
		public override Image CustomColumn_FormulaBody_Math_Addition
		{
			get { return mathAddition; }
			set { mathAddition = value; }
		}
		
		public override Image CustomColumn_FormulaBody_Math_Addition_Hover
		{
			get { return mathAdditionHover; }
			set { mathAdditionHover = value; }
		}
		
		public override Image CustomColumn_FormulaBody_Math_Subtraction
		{
			get { return mathSubtraction; }
			set { mathSubtraction = value; }
		}
		
		public override Image CustomColumn_FormulaBody_Math_Subtraction_Hover
		{
			get { return mathSubtractionHover; }
			set { mathSubtractionHover = value; }
		}
		
		public override Image CustomColumn_FormulaBody_Math_Multiplication
		{
			get { return mathMultiplication; }
			set { mathMultiplication = value; }
		}
		
		public override Image CustomColumn_FormulaBody_Math_Multiplication_Hover
		{
			get { return mathMultiplicationHover; }
			set { mathMultiplicationHover = value; }
		}
		
		public override Image CustomColumn_FormulaBody_Math_Division
		{
			get { return mathDivision; }
			set { mathDivision = value; }
		}
		
		public override Image CustomColumn_FormulaBody_Math_Division_Hover
		{
			get { return mathDivisionHover; }
			set { mathDivisionHover = value; }
		}
		
		/// <summary>
		/// The brace images use the same pairing, with mathOpenBrace and mathEndBrace each backed
		/// by a separate hover field.
		/// </summary>
		public override Image CustomColumn_FormulaBody_Math_OpenBrace
		{
			get { return mathOpenBrace; }
			set { mathOpenBrace = value; }
		}
		
		public override Image CustomColumn_FormulaBody_Math_OpenBrace_Hover
		{
			get { return mathOpenBraceHover; }
			set { mathOpenBraceHover = value; }
		}
		
		public override Image CustomColumn_FormulaBody_Math_EndBrace
		{
			get { return mathEndBrace; }
			set { mathEndBrace = value; }
		}
		
		public override Image CustomColumn_FormulaBody_Math_EndBrace_Hover
		{
			get { return mathEndBraceHover; }
			set { mathEndBraceHover = value; }
		}
		
		/// <summary>
		/// G, GE, L, LE, E and NE each follow the same normal and hover pairing, twelve fields in
		/// all.
		/// </summary>
		public override Image CustomColumn_FormulaBody_Math_G
		{
			get { return mathG; }
			set { mathG = value; }
		}
		
		public override Image CustomColumn_FormulaBody_Math_G_Hover
		{
			get { return mathGHover; }
			set { mathGHover = value; }
		}
		
		public override Image CustomColumn_FormulaBody_Math_GE
		{
			get { return mathGE; }
			set { mathGE = value; }
		}
		
		public override Image CustomColumn_FormulaBody_Math_GE_Hover
		{
			get { return mathGEHover; }
			set { mathGEHover = value; }
		}
		
		public override Image CustomColumn_FormulaBody_Math_L
		{
			get { return mathL; }
			set { mathL = value; }
		}
		
		public override Image CustomColumn_FormulaBody_Math_L_Hover
		{
			get { return mathLHover; }
			set { mathLHover = value; }
		}
		
		public override Image CustomColumn_FormulaBody_Math_LE
		{
			get { return mathLE; }
			set { mathLE = value; }
		}
		
		public override Image CustomColumn_FormulaBody_Math_LE_Hover
		{
			get { return mathLEHover; }
			set { mathLEHover = value; }
		}
		
		public override Image CustomColumn_FormulaBody_Math_E
		{
			get { return mathE; }
			set { mathE = value; }
		}
		
		public override Image CustomColumn_FormulaBody_Math_E_Hover
		{
			get { return mathEHover; }
			set { mathEHover = value; }
		}
		
		public override Image CustomColumn_FormulaBody_Math_NE
		{
			get { return mathNE; }
			set { mathNE = value; }
		}
		
		public override Image CustomColumn_FormulaBody_Math_NE_Hover
		{
			get { return mathNEHover; }
			set { mathNEHover = value; }
		}
		
		/// <summary>
		/// The AND, IF and OR images each pair a normal field with a hover field in the same way.
		/// </summary>
		public override Image CustomColumn_FormulaBody_Math_AND
		{
			get { return mathAnd; }
			set { mathAnd = value; }
		}
		
		public override Image CustomColumn_FormulaBody_Math_AND_Hover
		{
			get { return mathAndHover; }
			set { mathAndHover = value; }
		}
		
		public override Image CustomColumn_FormulaBody_Math_IF
		{
			get { return mathIf; }
			set { mathIf = value; }
		}
		
		public override Image CustomColumn_FormulaBody_Math_IF_Hover
		{
			get { return mathIfHover; }
			set { mathIfHover = value; }
		}
		
		public override Image CustomColumn_FormulaBody_Math_OR
		{
			get { return mathOr; }
			set { mathOr = value; }
		}
		
		public override Image CustomColumn_FormulaBody_Math_OR_Hover
		{
			get { return mathOrHover; }
			set { mathOrHover = value; }
		}
		
		/// <summary>
		/// The _English images live in fields apart from mathAnd and mathOr. The theme therefore
		/// holds both versions at once, and setting one version leaves the other untouched.
		/// </summary>
		public override Image CustomColumn_FormulaBody_Math_AND_English
		{
			get { return mathAndEnglish; }
			set { mathAndEnglish = value; }
		}
		
		public override Image CustomColumn_FormulaBody_Math_AND_English_Hover
		{
			get { return mathAndEnglishHover; }
			set { mathAndEnglishHover = value; }
		}
		
		public override Image CustomColumn_FormulaBody_Math_OR_English
		{
			get { return mathOrEnglish; }
			set { mathOrEnglish = value; }
		}
		
		public override Image CustomColumn_FormulaBody_Math_OR_English_Hover
		{
			get { return mathOrEnglishHover; }
			set { mathOrEnglishHover = value; }
		}
		
		/// <summary>
		/// CloseCondition is the one formula image in this set without a _Hover counterpart, so
		/// these properties offer only a single image for it.
		/// </summary>
		public override Image CustomColumn_FormulaBody_Math_CloseCondition
		{
			get { return mathCloseCondition; }
			set { mathCloseCondition = value; }
		}
		
		/// <summary>
		/// The operand font color reads and writes customColumnConditionOperandFontColor, while the
		/// operator color uses conditionOperatorFontColor. These are distinct fields, so operand
		/// and operator text can have different colors.
		/// </summary>
		public override Color CustomColumn_Condition_Operand_FontColor
		{
			get { return customColumnConditionOperandFontColor; }
			set { customColumnConditionOperandFontColor = value; }
		}
		
		public override Color CustomColumn_Condition_Operator_FontColor
		{
			get { return conditionOperatorFontColor; }
			set { conditionOperatorFontColor = value; }
		}
		
		/// <summary>
		/// The five numbered condition back colors are stored independently, and nothing here
		/// relates them or limits how they are used.
		/// </summary>
		public override Color CustomColumn_Condition_BackColor1
		{
			get { return conditionBackColor1; }
			set { conditionBackColor1 = value; }
		}
		
		public override Color CustomColumn_Condition_BackColor2
		{
			get { return conditionBackColor2; }
			set { conditionBackColor2 = value; }
		}
		
		public override Color CustomColumn_Condition_BackColor3
		{
			get { return conditionBackColor3; }
			set { conditionBackColor3 = value; }
		}
		
		public override Color CustomColumn_Condition_BackColor4
		{
			get { return conditionBackColor4; }
			set { conditionBackColor4 = value; }
		}
		
		public override Color CustomColumn_Condition_BackColor5
		{
			get { return conditionBackColor5; }
			set { conditionBackColor5 = value; }
		}
		
		/// <summary>
		/// The upload filter icon is a shared Image reference like the other images. The setter
		/// neither copies nor disposes it.
		/// </summary>
		public override Image Condition_Upload_Filter_Icon
		{
			get { return conditionUploadFilterIcon; }
			set { conditionUploadFilterIcon = value; }
		}
		
		/// <summary>
		/// The correct and wrong equation icons are separate fields, so a reader choosing between
		/// them by result gets whichever object was last assigned to that property.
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
		
		public override Color Equation_BackColor
		{
			get { return equationBackColor; }
			set { equationBackColor = value; }
		}
		
		/// <summary>
		/// Success and error messages each have their own back and fore color, four fields in all.
		/// Changing one message's background leaves its text color and the other message's colors
		/// as they were.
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
		/// The alerts center images are stored and returned by reference with no size or format
		/// check, so any Image assigned here is handed back unchanged.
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
		
		/// <summary>
		/// The four small action images (delete, edit, pause, resume) are independent fields.
		/// Replacing pause does not replace resume.
		/// </summary>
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
		/// The odd and even row colors are two independent fields. Alternating rows show a visible
		/// stripe only when the two are set to different colors.
		/// </summary>
		public override Color AlertCenter_ViewAlert_Odd_Row
		{
			get { return alertViewOddRow; }
			set { alertViewOddRow = value; }
		}
		
		public override Color AlertCenter_ViewAlert_Even_Row
		{
			get { return alertViewEvenRow; }
			set { alertViewEvenRow = value; }
		}
		
		/// <summary>
		/// The speakers image is a single shared reference with no hover or alternate state among
		/// these properties.
		/// </summary>
		public override Image AlertsCenter_Speakers
		{
			get { return alertsCenterSpeakers; }
			set { alertsCenterSpeakers = value; }
		}
		
		/// <summary>
		/// The default note sample colors are a back and fore pair stored separately. A readable
		/// result depends on whoever sets them keeping enough contrast.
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
		/// The watch list body background is separate from both header back colors and from the two
		/// row colors below. Changing it leaves rows that read their own colors unaffected.
		/// </summary>
		public override Color ChartCenter_WatchList_BackColor
		{
			get { return watchListBackColor; }
			set { watchListBackColor = value; }
		}
		
		/// <summary>
		/// The header has two numbered back colors, each with its own field, and nothing here
		/// requires them to be set together.
		/// </summary>
		public override Color ChartCenter_WatchList_Header_BackColor1
		{
			get { return watchListHeaderBackColor1; }
			set { watchListHeaderBackColor1 = value; }
		}
		
		public override Color ChartCenter_WatchList_Header_BackColor2
		{
			get { return watchListHeaderBackColor2; }
			set { watchListHeaderBackColor2 = value; }
		}
		
		public override Color ChartCenter_WatchList_Header_ForeColor
		{
			get { return watchListHeaderForeColor; }
			set { watchListHeaderForeColor = value; }
		}
		
		/// <summary>
		/// The even and odd watch list row colors follow the same rule as the alert rows above: a
		/// stripe appears only when they differ.
		/// </summary>
		public override Color ChartCenter_WatchList_EvenRow_BackColor
		{
			get { return watchListEvenRowBackColor; }
			set { watchListEvenRowBackColor = value; }
		}
		
		public override Color ChartCenter_WatchList_OddRow_BackColor
		{
			get { return watchListOddRowBackColor; }
			set { watchListOddRowBackColor = value; }
		}
		
		public override Color ChartCenter_WatchList_ForeColor
		{
			get { return watchListForeColor; }
			set { watchListForeColor = value; }
		}
		
		/// <summary>
		/// The vertical line color is independent of the fore color, so grid lines and text can be
		/// styled apart.
		/// </summary>
		public override Color ChartCenter_WatchList_VerticalLineColor
		{
			get { return watchListVerticalLineColor; }
			set { watchListVerticalLineColor = value; }
		}
		
		/// <summary>
		/// Each of the four border flags is a plain bool with its own field, so any combination of
		/// hidden sides can be set. A setter only changes the stored value and raises no event, so
		/// anything already drawn reflects a change only when it reads the flag again.
		/// </summary>
		public override bool ChartCenter_HideTopBorder
		{
			get { return hideTopBorder; }
			set { hideTopBorder = value; }
		}
		
		public override bool ChartCenter_HideLeftBorder
		{
			get { return hideLeftBorder; }
			set { hideLeftBorder = value; }
		}
		
		public override bool ChartCenter_HideRightBorder
		{
			get { return hideRightBorder; }
			set { hideRightBorder = value; }
		}
		
		public override bool ChartCenter_HideBottomBorder
		{
			get { return hideBottomBorder; }
			set { hideBottomBorder = value; }
		}
		
		/// <summary>
		/// The three market depth images are separate shared references. The setters do not dispose
		/// what they replace.
		/// </summary>
		public override Image MarketDepth_VolumeBars
		{
			get { return marketDepthVolumeBars; }
			set { marketDepthVolumeBars = value; }
		}
		
		public override Image MarketDepth_DepthMeter
		{
			get { return marketDepthDepthMeter; }
			set { marketDepthDepthMeter = value; }
		}
		
		public override Image MarketDepth_VerticalView
		{
			get { return marketDepthVerticalView; }
			set { marketDepthVerticalView = value; }
		}
		
		/// <summary>
		/// Bid levels 1 through 9 each have their own back color field, nine in all. No property
		/// here takes a level number, so code that picks a color by depth level must choose among
		/// these nine properties itself.
		/// </summary>
		public override Color MarketDepth_Bid_Level_1_BackColor
		{
			get { return bidLevel1BackColor; }
			set { bidLevel1BackColor = value; }
		}
		
		public override Color MarketDepth_Bid_Level_2_BackColor
		{
			get { return bidLevel2BackColor; }
			set { bidLevel2BackColor = value; }
		}
		
		public override Color MarketDepth_Bid_Level_3_BackColor
		{
			get { return bidLevel3BackColor; }
			set { bidLevel3BackColor = value; }
		}
		
		public override Color MarketDepth_Bid_Level_4_BackColor
		{
			get { return bidLevel4BackColor; }
			set { bidLevel4BackColor = value; }
		}
		
		public override Color MarketDepth_Bid_Level_5_BackColor
		{
			get { return bidLevel5BackColor; }
			set { bidLevel5BackColor = value; }
		}
		
		public override Color MarketDepth_Bid_Level_6_BackColor
		{
			get { return bidLevel6BackColor; }
			set { bidLevel6BackColor = value; }
		}
		
		public override Color MarketDepth_Bid_Level_7_BackColor
		{
			get { return bidLevel7BackColor; }
			set { bidLevel7BackColor = value; }
		}
		
		public override Color MarketDepth_Bid_Level_8_BackColor
		{
			get { return bidLevel8BackColor; }
			set { bidLevel8BackColor = value; }
		}
		
		public override Color MarketDepth_Bid_Level_9_BackColor
		{
			get { return bidLevel9BackColor; }
			// Like every setter in this class, this one accepts any Color as given, including
			// Color.Empty or transparent values, without validation.
			set { bidLevel9BackColor = value; }
		}		
    }
}
