/*
 * Builds, once per process, the catalogue of chart drawing tools for the technical-drawings
 * toolbar, and finds the catalogue entry that matches a given drawing. The singleton's constructor
 * runs Init. Init creates the top-level groups and appends them, with separators, to the shared
 * infos list. It then fills each group with entries built by CreateDrawingInfo, attaches child
 * entries to parent entries by position, and lays out a grid of SVG symbols through
 * FillControlGroup. Each entry pairs a caption and theme image with a clsTechnicalDrawingParams
 * that names a drawing type and an init text. GetDrawingInfo maps a live drawing back to its entry
 * by rebuilding such parameters and searching the list Init built.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Common;
using ChartControl4.TechnicalDrawings;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;
using RalreVel.TickerDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
namespace TickerChartLive.Services.TechnicalDrawings
{
	/// <summary>
	/// Holds the whole catalogue in one instance. The constructor is private, so every caller
	/// reaches the same group list through Instance.
	/// </summary>
	public class TechnicalDrawingsConfigurations : ChartControl4.TechnicalDrawings.IDrawingsInfoProvider
	{
		/// <summary>
		/// Backing field for the singleton. It stays null until Instance is first read and is never
		/// reset afterwards.
		/// </summary>
		private static TickerChartLive.Services.TechnicalDrawings.TechnicalDrawingsConfigurations instance;
		/// <summary>
		/// Ordered top-level list of groups and group separators. Init fills it once, and its order
		/// is both the toolbar order and the order in which GetDrawingInfo searches for a match.
		/// </summary>
		private List<ChartControl4.TechnicalDrawings.clsGroupInfo> infos;
		/// <summary>
		/// Creates the single instance on the first read and returns that same object on every
		/// later read. The first read builds every group, reads every theme image and loads all SVG
		/// names, so it costs far more than the reads after it.
		/// </summary>
		public static TickerChartLive.Services.TechnicalDrawings.TechnicalDrawingsConfigurations Instance
		{
			get
			{
				if (TickerChartLive.Services.TechnicalDrawings.TechnicalDrawingsConfigurations.instance == null)
				{
					// The field is assigned only after the constructor, and with it Init, has
					// returned, so this thread never sees a half-built catalogue.
					TickerChartLive.Services.TechnicalDrawings.TechnicalDrawingsConfigurations.instance = new TickerChartLive.Services.TechnicalDrawings.TechnicalDrawingsConfigurations();
				}
				return TickerChartLive.Services.TechnicalDrawings.TechnicalDrawingsConfigurations.instance;
			}
		}
		/// <summary>
		/// Returns the list object itself, not a copy. Anything a caller adds, removes or reorders
		/// therefore changes what every other caller sees and what GetDrawingInfo searches.
		/// </summary>
		public List<ChartControl4.TechnicalDrawings.clsGroupInfo> Infos
		{
			get
			{
				return this.infos;
			}
		}
		/// <summary>
		/// Private, so the only way to obtain the catalogue is the Instance property.
		/// </summary>
		private TechnicalDrawingsConfigurations()
		{
			// The list must exist before Init runs, because Init appends every group to it with
			// AddRange.
			this.infos = new List<ChartControl4.TechnicalDrawings.clsGroupInfo>();
			// Init runs inside the constructor, so the instance handed out by Instance is already
			// fully populated and no caller needs a separate setup step.
			this.Init();
		}
		/// <summary>
		/// Builds the catalogue in a fixed order: create all groups, register them in infos, fill
		/// the flat groups, attach child lists by index in the channels and annotations groups, and
		/// fill the SVG grid last. Each caption comes from TcTextTranslation.ArabizingFormText,
		/// given the Arabic text and the number passed with it. Each image is read from
		/// ObtaRia.Main.CurrentTheme at this moment, so the entries keep the images the theme
		/// returned when the singleton was built.
		/// </summary>
		private void Init()
		{
			// Each top-level group gets a caption and the theme image for its toolbar button. The
			// groups start empty and are filled further down. That works because infos holds
			// references to these same group objects, so later AddDrawings calls show up in the
			// registered groups.
			ChartControl4.TechnicalDrawings.clsGroupInfo clsGroupInfo = this.InitGroup(TcTextTranslation.ArabizingFormText("خطوط رأسية", 142), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Trendlines_VerticalRay);
			ChartControl4.TechnicalDrawings.clsGroupInfo clsGroupInfo2 = this.InitGroup(TcTextTranslation.ArabizingFormText("خطوط مائلة", 0), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Trendlines_Trendline);
			ChartControl4.TechnicalDrawings.clsGroupInfo clsGroupInfo3 = this.InitGroup(TcTextTranslation.ArabizingFormText("اشكال", 11), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Shapes_Ellipse);
			ChartControl4.TechnicalDrawings.clsGroupInfo clsGroupInfo4 = this.InitGroup(TcTextTranslation.ArabizingFormText("تصحيحات", 21), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Retracements_FibonacciRetracement);
			ChartControl4.TechnicalDrawings.clsGroupInfo clsGroupInfo5 = this.InitGroup(TcTextTranslation.ArabizingFormText("اشكال هارمونية", 29), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Harmonics_XABCD);
			// The sixth group becomes a container of parent entries only. Its button image is the
			// same theme property used for one of the channel entries attached under its second
			// parent.
			ChartControl4.TechnicalDrawings.clsGroupInfo clsGroupInfo6 = this.InitGroup(TcTextTranslation.ArabizingFormText("قنوات", 144), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Channels_LinearRegression);
			ChartControl4.TechnicalDrawings.clsGroupInfo clsGroupInfo7 = this.InitGroup(TcTextTranslation.ArabizingFormText("الملاحظات", 85), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Annotations_Text);
			// The symbols group is the only grid group. InitControlGroup gives it 10 columns and
			// an icon size of 22, the two values FillControlGroup later uses to place every SVG
			// cell.
			ChartControl4.TechnicalDrawings.clsGridGroupInfo clsGridGroupInfo = this.InitControlGroup(TcTextTranslation.ArabizingFormText("رموز", 137), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Svgs, 10, 22);
			// Group with an empty caption that receives the XABCD and ABCD detection entries at
			// the end of Init.
			ChartControl4.TechnicalDrawings.clsGroupInfo clsGroupInfo8 = this.InitGroup("", ObtaRia.Main.CurrentTheme.Chart_AdvancedTools_XABCD_Image);
			// Hidden from display but still kept in infos. GetDrawingInfo does not look at
			// Visible, so drawings of the two detection types still resolve to entries of this
			// group.
			clsGroupInfo8.Visible = false;
			// Registers the groups in toolbar order, with two clsGroupSeparator objects splitting
			// the list into three runs. The separators take positions in infos and GetDrawingInfo
			// walks them like any group. A new group must be both created above and placed in this
			// array, or it will not be in Infos and will never be found by the search.
			this.infos.AddRange(new ChartControl4.TechnicalDrawings.clsGroupInfo[]
			{
				clsGroupInfo,
				clsGroupInfo2,
				clsGroupInfo3,
				clsGroupInfo4,
				clsGroupInfo5,
				clsGroupInfo6,
				new ChartControl4.TechnicalDrawings.clsGroupSeparator(),
				clsGroupInfo7,
				clsGridGroupInfo,
				new ChartControl4.TechnicalDrawings.clsGroupSeparator(),
				clsGroupInfo8
			});
			// The first group holds a single entry, a VerticalRayObject whose parameters carry the
			// "Add" init text.
			clsGroupInfo.AddDrawings(new ChartControl4.TechnicalDrawings.clsDrawingInfo[]
			{
				this.CreateDrawingInfo(clsGroupInfo2, TcTextTranslation.ArabizingFormText("خط رأسي", 142), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Trendlines_VerticalRay, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.VerticalRayObject), "Add"), null, true)
			});
			// Trend line tools. Nine entries share LineObject and three share SingleLineObject, so
			// only the init text in their parameters separates them. For LineObject that text is
			// "" or "Line2" to "Line8". For SingleLineObject it is "SingleLine", "SinglePointLine"
			// or "DirectionSingleLine".
			clsGroupInfo2.AddDrawings(new ChartControl4.TechnicalDrawings.clsDrawingInfo[]
			{
				this.CreateDrawingInfo(clsGroupInfo2, TcTextTranslation.ArabizingFormText("خط مائل", 1), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Trendlines_Trendline, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Lines.LineObject), ""), null, true),
				this.CreateDrawingInfo(clsGroupInfo2, TcTextTranslation.ArabizingFormText("زاوية", 124), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Trendlines_AngleTrendline, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Lines.AngleLineObject), ""), null, true),
				this.CreateDrawingInfo(clsGroupInfo2, TcTextTranslation.ArabizingFormText("خطوط", 2), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Trendlines_OpenEndTrendline, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Lines.LineObject), "Line2"), null, true),
				this.CreateDrawingInfo(clsGroupInfo2, TcTextTranslation.ArabizingFormText("مستقيم", 3), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Trendlines_OpenTrendline, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Lines.LineObject), "Line3"), null, true),
				this.CreateDrawingInfo(clsGroupInfo2, TcTextTranslation.ArabizingFormText("سهم", 4), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Trendlines_Arrow, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Lines.ArrowLineObject), "Line4"), null, true),
				this.CreateDrawingInfo(clsGroupInfo2, TcTextTranslation.ArabizingFormText("خط مكسور", 5), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Trendlines_3SegLine, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Lines.LineObject), "Line5"), null, true),
				this.CreateDrawingInfo(clsGroupInfo2, TcTextTranslation.ArabizingFormText("خط مكسور", 6), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Trendlines_4SegLine, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Lines.LineObject), "Line6"), null, true),
				this.CreateDrawingInfo(clsGroupInfo2, TcTextTranslation.ArabizingFormText("خط مكسور", 7), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Trendlines_5SegLine, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Lines.LineObject), "Line7"), null, true),
				this.CreateDrawingInfo(clsGroupInfo2, TcTextTranslation.ArabizingFormText("خط مكسور", 8), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Trendlines_8SegLine, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Lines.LineObject), "Line8"), null, true),
				this.CreateDrawingInfo(clsGroupInfo2, TcTextTranslation.ArabizingFormText("خط متقطع", 129), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Trendlines_DisjointLine, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Lines.DisjointLineObject), ""), null, true),
				this.CreateDrawingInfo(clsGroupInfo2, TcTextTranslation.ArabizingFormText("خط راسي", 9), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Trendlines_VerticalLine, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Lines.SingleLineObject), "SingleLine"), null, true),
				this.CreateDrawingInfo(clsGroupInfo2, TcTextTranslation.ArabizingFormText("خط أفقي", 10), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Trendlines_HorizontalLine, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Lines.SingleLineObject), "SinglePointLine"), null, true),
				this.CreateDrawingInfo(clsGroupInfo2, TcTextTranslation.ArabizingFormText("شعاع افقي", 139), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Trendlines_HorizontalRayLine, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Lines.SingleLineObject), "DirectionSingleLine"), null, true)
			});
			// Shape tools. RectangleObject is used four times, with "Style1",
			// "TickerDrawingStyle2", "Style3" and "Add". TriangleObject is used twice, with
			// "Triangle" and "ParallelogramNew". As with the lines, the init text carries the
			// variant. The polygon entry uses TCPolygonObject with empty init text.
			clsGroupInfo3.AddDrawings(new ChartControl4.TechnicalDrawings.clsDrawingInfo[]
			{
				this.CreateDrawingInfo(clsGroupInfo3, TcTextTranslation.ArabizingFormText("فرشاة", 130), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Shapes_Brush, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Shapes.PenObject), ""), null, true),
				this.CreateDrawingInfo(clsGroupInfo3, TcTextTranslation.ArabizingFormText("قطع ناقص", 12), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Shapes_Ellipse, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Shapes.EllipseObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo3, TcTextTranslation.ArabizingFormText("دائرة", 13), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Shapes_Circle, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Shapes.CircleObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo3, TcTextTranslation.ArabizingFormText("قوس", 14), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Shapes_Arc, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Shapes.XArcObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo3, TcTextTranslation.ArabizingFormText("منحنى", 126), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Shapes_Curve, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Shapes.CurveObject), ""), null, true),
				this.CreateDrawingInfo(clsGroupInfo3, TcTextTranslation.ArabizingFormText("مربع", 15), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Shapes_Rectangle, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Shapes.RectangleObject), "Style1"), null, true),
				this.CreateDrawingInfo(clsGroupInfo3, TcTextTranslation.ArabizingFormText("مربع سعري", 16), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Shapes_PriceRectangle, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Shapes.RectangleObject), "TickerDrawingStyle2"), null, true),
				this.CreateDrawingInfo(clsGroupInfo3, TcTextTranslation.ArabizingFormText("شريط", 17), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Shapes_Band, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Shapes.RectangleObject), "Style3"), null, true),
				this.CreateDrawingInfo(clsGroupInfo3, TcTextTranslation.ArabizingFormText("مربع اهليلجي", 18), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Shapes_RoundRectangle, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Shapes.RectangleObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo3, TcTextTranslation.ArabizingFormText("مثلث", 19), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Shapes_Triangle, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Shapes.TriangleObject), "Triangle"), null, true),
				this.CreateDrawingInfo(clsGroupInfo3, TcTextTranslation.ArabizingFormText("متوازي أضلاع", 20), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Shapes_Parallelogram, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Shapes.TriangleObject), "ParallelogramNew"), null, true),
				this.CreateDrawingInfo(clsGroupInfo3, TcTextTranslation.ArabizingFormText("مضلع", 128), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Shapes_Polygon, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TCPolygonObject), ""), null, true)
			});
			// Retracement, extension and projection tools. Each uses its own drawing type, with
			// "Add", "Default" or empty init text.
			clsGroupInfo4.AddDrawings(new ChartControl4.TechnicalDrawings.clsDrawingInfo[]
			{
				this.CreateDrawingInfo(clsGroupInfo4, TcTextTranslation.ArabizingFormText("تصحيح فيبوناتشي", 22), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Retracements_FibonacciRetracement, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Tickers.FibonacciRetracementObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo4, TcTextTranslation.ArabizingFormText("تصحيح نسبي", 23), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Retracements_PercentageRetracement, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Tickers.PercentageRetracementObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo4, TcTextTranslation.ArabizingFormText("مد فيبوناتشي", 24), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Retracements_FibonacciExtension, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Tickers.FibonacciExtensionObject), "Default"), null, true),
				this.CreateDrawingInfo(clsGroupInfo4, TcTextTranslation.ArabizingFormText("مد نسبي", 25), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Retracements_PercentageExtension, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Tickers.PercentageExtensionObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo4, TcTextTranslation.ArabizingFormText("حاسبة التسعير", 26), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Retracements_PriceCalculation, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Tickers.PriceLineObject), ""), null, true),
				this.CreateDrawingInfo(clsGroupInfo4, TcTextTranslation.ArabizingFormText("توقع فيبوناتشي", 27), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Retracements_FibonacciProjection, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Tickers.TickerFibonacciProjectionObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo4, TcTextTranslation.ArabizingFormText("توقع النسبة", 28), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Retracements_PercentageProjection, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Tickers.TickerPercentProjectionObject), "Add"), null, true)
			});
			// Harmonic and wave pattern tools, fourteen entries in all. The last three use Elliott
			// wave types from the TickerDrawings.Patterns.ElliottWave namespace with the
			// "TickerDrawing" init text, which the harmonic triangle entry also uses.
			clsGroupInfo5.AddDrawings(new ChartControl4.TechnicalDrawings.clsDrawingInfo[]
			{
				this.CreateDrawingInfo(clsGroupInfo5, TcTextTranslation.ArabizingFormText("XABCD", 30), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Harmonics_XABCD, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.XABCDPatternObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo5, TcTextTranslation.ArabizingFormText("ABCD", 31), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Harmonics_ABCD, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.ABCDPatternObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo5, TcTextTranslation.ArabizingFormText("رأس و كتف", 32), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Harmonics_HeadShoulders, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.HeadShoulderObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo5, TcTextTranslation.ArabizingFormText("ثلاثة", 33), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Harmonics_ThreeDrivers, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.ThreeDriversPatternObject), "Three"), null, true),
				this.CreateDrawingInfo(clsGroupInfo5, TcTextTranslation.ArabizingFormText("مثلث", 34), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Harmonics_Triangle, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TrianglePatternObject), "TickerDrawing"), null, true),
				this.CreateDrawingInfo(clsGroupInfo5, TcTextTranslation.ArabizingFormText("صفر و خمسة", 35), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Harmonics_ZeroFive, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.ZeroXABCDPatternObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo5, TcTextTranslation.ArabizingFormText("اليوت وايف ميكرو", 36), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Harmonics_ElliottWavesSubminuette, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.ElliottWaveSubminuetteObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo5, TcTextTranslation.ArabizingFormText("اليوت وايف مايكرو", 37), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Harmonics_ElliottWavesMinor, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.ElliottWaveMinorObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo5, TcTextTranslation.ArabizingFormText("اليوت وايف سايكل", 38), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Harmonics_ElliottWavesCircle, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.ElliottWaveCircleObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo5, TcTextTranslation.ArabizingFormText("اليوت وايف ميكرو ريتريسمينت", 39), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Harmonics_ElliottWavesMinorRetracement, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.ElliottWaveMinorRetracementObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo5, TcTextTranslation.ArabizingFormText("اليوت وايف ماكرو ريتريسمنت", 40), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Harmonics_ElliottWavesMajorRetracement, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.ElliottWaveMajorRetracementObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo5, TcTextTranslation.ArabizingFormText("مثلث", 133), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Triangle_ElliottWave, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TickerDrawings.Patterns.ElliottWave.ElliottWaveTriangleObject), "TickerDrawing"), null, true),
				this.CreateDrawingInfo(clsGroupInfo5, TcTextTranslation.ArabizingFormText("مركب مزدوج", 131), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Triple_ElliottWave, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TickerDrawings.Patterns.ElliottWave.ElliottWaveTripleComboObject), "TickerDrawing"), null, true),
				this.CreateDrawingInfo(clsGroupInfo5, TcTextTranslation.ArabizingFormText("مركب مضاعف", 132), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Double_ElliottWave, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TickerDrawings.Patterns.ElliottWave.ElliottWaveDoubleComboObject), "TickerDrawing"), null, true)
			});
			// Seven parent entries with no image and no parameters. They exist only to carry the
			// child lists attached below. A parent's position in this array is its index in
			// DrawingInfos, so the first child list goes to index 0, the next to index 1, and so
			// on up to index 6. Inserting or reordering entries here moves child lists under
			// different parents. Because the parents have null Params, each must receive a
			// non-empty child list for the search to stay valid.
			clsGroupInfo6.AddDrawings(new ChartControl4.TechnicalDrawings.clsDrawingInfo[]
			{
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("دوائر فيبوناتشي المحورية", 41), null, null, null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("حساب سرعة المقاومة", 50), null, null, null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("مراوح زمنية", 60), null, null, null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("مراوح الحديد", 80), null, null, null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("دوائر", 149), null, null, null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("شعم", 150), null, null, null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("جان", 146), null, null, null, true)
			});
			// Children of index 0. The five spiral entries share SpiralObject and pass a float
			// rendered with ToString as their init text. That rendering follows the current
			// culture's number format, and this text is the only part of the parameters that
			// separates the five spirals.
			clsGroupInfo6.DrawingInfos[0].SubItems.AddRange(new ChartControl4.TechnicalDrawings.clsDrawingInfo[]
			{
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("دوائر فيبوناتشي", 42), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Circles_FibonacciCircle, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Circles.FibonacciCircleObject), ""), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("قوس متعدد", 43), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Circles_MultiArc, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Circles.TickerMultiArcObject), ""), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("جيبي", 44), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Circles_Sinusoid, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Circles.SinObject), ""), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("حلزوني لوغاريتمي", 45), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Circles_LogarithmicSpiral, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Circles.SpiralObject), ((float)0.9549999998882413).ToString()), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("حلزوني أرشميدس", 46), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Circles_ArchimedesSpiral, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Circles.SpiralObject), ((float)0.48650001175701616).ToString()), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("حلزوني قطع مكافئ", 47), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Circles_ParabolicSpiral, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Circles.SpiralObject), ((float)0.5659999975562096).ToString()), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("حلزوني زائدي", 48), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Circles_HyperbolicSpiral, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Circles.SpiralObject), ((float)1.0150000061538751).ToString()), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("حلزوني متجلسر", 49), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Circles_LituusSpiral, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Circles.SpiralObject), ((float)0.510000001103058).ToString()), null, true)
			});
			// Children of index 1, the channel tools. LinearRegressionObject is reused nine times,
			// with "Channel" and eight "CirSol…" texts as the variants. The other six channel
			// entries each have their own type.
			clsGroupInfo6.DrawingInfos[1].SubItems.AddRange(new ChartControl4.TechnicalDrawings.clsDrawingInfo[]
			{
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("القناة المتساوي", 69), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_MultiChannels_EqualDistanceChannel, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Channels.EquidistantChannelObject), ""), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("قناة القنوات", 70), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_MultiChannels_MultiEqualChannels, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Channels.MultiEqualChannelObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("قناة فيبوناتشي", 71), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_MultiChannels_FibonacciChannel, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Channels.FiboChannelObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("قنوات", 72), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_MultiChannels_Channels, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Channels.ChannelsObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("تقاطع القنوات", 73), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_MultiChannels_CrossChannel, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Channels.CrossObject), ""), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("شبكةالقنوات", 74), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_MultiChannels_Grid, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Channels.GridObject), ""), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("قناة نسبية", 51), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Channels_LinearRegression, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Channels.LinearRegressionObject), "Channel"), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("انحدار القناة", 52), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Channels_ChannelLinearRegression, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Channels.LinearRegressionObject), "CirSolC1"), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("قناة الانحدار المفتوح", 53), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Channels_OpenChannelLinearRegression, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Channels.LinearRegressionObject), "CirSolRC1"), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("القناة الوهمية", 54), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Channels_AsynChannelLinearRegression, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Channels.LinearRegressionObject), "CirSolWC1"), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("قناة الانحراف المعياري", 55), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Channels_StdChannel, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Channels.LinearRegressionObject), "CirSolSWC1"), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("راف رجيستر", 56), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Channels_RaffRegression, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Channels.LinearRegressionObject), "CirSolRaffC1"), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("قناة منحدر صاعد", 57), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Channels_UpTrendChannel, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Channels.LinearRegressionObject), "CirSolUPC1"), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("قناة المنحدر الهابط", 58), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Channels_DownTrendChannel, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Channels.LinearRegressionObject), "CirSolDC1"), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("قناة النزلاء الرفيع", 59), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Channels_UpDownTrendChannel, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Channels.LinearRegressionObject), "CirSolUPDC1"), null, true)
			});
			// Children of index 2, the time-zone and cycle tools. TimeZoneObject is used three
			// times: twice with the same "Add" text and once with "DisjointLine3". The two "Add"
			// entries are therefore built from identical arguments.
			clsGroupInfo6.DrawingInfos[2].SubItems.AddRange(new ChartControl4.TechnicalDrawings.clsDrawingInfo[]
			{
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("مناطق زمنية", 61), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_TimeZones_TimeZoneCounter, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Cycles.TimeZoneCounterObject), ""), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("مناطق زمنية متساوية", 62), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_TimeZones_EqualTimeZones, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Cycles.TimeZoneObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("مناطق فيبوناتشي الزمنية", 63), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_TimeZones_FibonacciTimeZones, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Cycles.FibonacciIntervalsObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("امتداد مناطق فيبوناتشي الزمنية", 121), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_TimeZones_FibonacciTimeZonesExtension, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Cycles.FiboTimeExtensionObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("مناطق زمنية مربعة", 64), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_TimeZones_SquareTimeZones, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Cycles.TimeZoneObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("خط التماثل", 65), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_TimeZones_SymmetryLine, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Cycles.TimeZoneObject), "DisjointLine3"), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("دورات الوقت", 148), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Circles_TimeCycles, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Cycles.TimeCyclesObject), ""), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("مستويات تيرون", 66), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_TimeZones_TironeLevels, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Cycles.TironeIntervalsObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("خطوط الربع", 67), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_TimeZones_QuadrantLines, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Cycles.QuadrantIntervalObject), "DynThird"), null, true)
			});
			// Children of index 3, the fan, fork and Gann tools. Each is a distinct drawing type,
			// with "Add" or "Default" as init text.
			clsGroupInfo6.DrawingInfos[3].SubItems.AddRange(new ChartControl4.TechnicalDrawings.clsDrawingInfo[]
			{
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("مراوح فيبوناتشي", 81), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Fans_FibonacciSpeedResistanceFan, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("مروحة عرض", 82), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Fans_PitchFan, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.PitchFanObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("مروحة فيبوناتشي", 83), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Fans_FibonacciFan, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboFanObject), "Default"), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("مروحة جان", 84), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Fans_GannFan, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.GannFanObject), "Default"), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("تنور", 76), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Forks_PitchFork, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.PitchForkObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("تنور شيف", 77), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Forks_SchiffPitchFork, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.SchiffPitchForkObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("تنور داخلي", 78), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Forks_InsidePitchFork, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.InsidePitchForkObject), "Default"), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("مستطيل جان", 79), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Forks_GannBox, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.GannBoxObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("مربع جان", 127), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Forks_GannSquare, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.GannSquareObject), "Add"), null, true)
			});
			// Children of index 4, the sell and buy trade entries. Both are TickerPositionObject,
			// told apart only by the "Add" and "Buy" init texts.
			clsGroupInfo6.DrawingInfos[4].SubItems.AddRange(new ChartControl4.TechnicalDrawings.clsDrawingInfo[]
			{
				this.CreateDrawingInfo(clsGroupInfo4, TcTextTranslation.ArabizingFormText("صفقة البيع", 140), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Forcasting_SellTrade, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Trades.TickerPositionObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo4, TcTextTranslation.ArabizingFormText("صفقة الشراء", 141), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Forcasting_BuyTrade, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Trades.TickerPositionObject), "Buy"), null, true)
			});
			// Children of index 5. BarsPatternObject and GhostFeedObject both use empty init text.
			clsGroupInfo6.DrawingInfos[5].SubItems.AddRange(new ChartControl4.TechnicalDrawings.clsDrawingInfo[]
			{
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("الأنماط المبنية على أساس الأشرطة", 315), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Forcasting_BarsPattern, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Patterns.BarsPatternObject), ""), null, true),
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("قنوات التشبيك", 153), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_GhostFeed, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Patterns.GhostFeedObject), ""), null, true)
			});
			// Children of index 6, the last of the seven parents: one VolumeProfileObject entry
			// with "Add". Any index above 6 here would fall outside DrawingInfos.
			clsGroupInfo6.DrawingInfos[6].SubItems.AddRange(new ChartControl4.TechnicalDrawings.clsDrawingInfo[]
			{
				this.CreateDrawingInfo(clsGroupInfo6, TcTextTranslation.ArabizingFormText("نطاق متكامل لمساقات التداول", 301), ObtaRia.Main.CurrentTheme.VolumeProfile_FixedRange, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.VolumeProfile.VolumeProfileObject), "Add"), null, true)
			});
			// Annotation entries. The first four, text and note entries, pass false for tooltip;
			// the rest pass true. The two clsDrawingSeparator objects take positions 7 and 9 in
			// the array. That places the two parameterless parents at indices 8 and 10, the
			// indices used below.
			clsGroupInfo7.AddDrawings(new ChartControl4.TechnicalDrawings.clsDrawingInfo[]
			{
				this.CreateDrawingInfo(clsGroupInfo7, TcTextTranslation.ArabizingFormText("نص", 86), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Annotations_Text, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Comments.TextAreaObject), "Add"), null, false),
				this.CreateDrawingInfo(clsGroupInfo7, TcTextTranslation.ArabizingFormText("نص مرتبط", 134), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Annotations_AnchordText, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Comments.AnchordTextAreaObject), "Add"), null, false),
				this.CreateDrawingInfo(clsGroupInfo7, TcTextTranslation.ArabizingFormText("ملاحظة", 135), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Annotations_Note, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Comments.NoteTextObject), ""), null, false),
				this.CreateDrawingInfo(clsGroupInfo7, TcTextTranslation.ArabizingFormText("ملاحضة مرتبطة", 136), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Annotations_AnchordNote, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Comments.AnchordNoteTextObject), "Add"), null, false),
				this.CreateDrawingInfo(clsGroupInfo7, TcTextTranslation.ArabizingFormText("بالون", 87), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Annotations_Balloon, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Comments.BalloonObject), ""), null, true),
				this.CreateDrawingInfo(clsGroupInfo7, TcTextTranslation.ArabizingFormText("مربع نص", 88), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Annotations_Callout, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Comments.CalloutObject), ""), null, true),
				this.CreateDrawingInfo(clsGroupInfo7, TcTextTranslation.ArabizingFormText("صورة", 89), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Annotations_Image, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Comments.ImageObject), ""), null, true),
				new ChartControl4.TechnicalDrawings.clsDrawingSeparator(),
				this.CreateDrawingInfo(clsGroupInfo7, TcTextTranslation.ArabizingFormText("نصوص هامة", 145), null, null, null, true),
				new ChartControl4.TechnicalDrawings.clsDrawingSeparator(),
				this.CreateDrawingInfo(clsGroupInfo7, TcTextTranslation.ArabizingFormText("رموز حركة السعر", 90), null, null, null, true)
			});
			// Index 8 is the first parameterless parent, just after the separator at 7. The arrow
			// entries reuse ArrowsObject: up and down both use "Add", while left and right use
			// "Left" and "Right". The three ImagedMarkObject entries use "Like", "DisLike" and
			// "Flag".
			clsGroupInfo7.DrawingInfos[8].SubItems.AddRange(new ChartControl4.TechnicalDrawings.clsDrawingInfo[]
			{
				this.CreateDrawingInfo(clsGroupInfo7, TcTextTranslation.ArabizingFormText("سهم لأعلى", 102), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Annotations_ArrowUp, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Comments.Arrows.ArrowsObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo7, TcTextTranslation.ArabizingFormText("سهم لأسفل", 103), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Annotations_ArrowDown, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Comments.Arrows.ArrowsObject), "Add"), null, true),
				this.CreateDrawingInfo(clsGroupInfo7, TcTextTranslation.ArabizingFormText("سهم لليسار", 104), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Annotations_ArrowLeft, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Comments.Arrows.ArrowsObject), "Left"), null, true),
				this.CreateDrawingInfo(clsGroupInfo7, TcTextTranslation.ArabizingFormText("سهم لليمين", 105), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Annotations_ArrowRight, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Comments.Arrows.ArrowsObject), "Right"), null, true),
				this.CreateDrawingInfo(clsGroupInfo7, TcTextTranslation.ArabizingFormText("اعجبني", 106), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Annotations_Like, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Comments.Arrows.ImagedMarkObject), "Like"), null, true),
				this.CreateDrawingInfo(clsGroupInfo7, TcTextTranslation.ArabizingFormText("لم يعجبني", 107), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Annotations_Dislike, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Comments.Arrows.ImagedMarkObject), "DisLike"), null, true),
				this.CreateDrawingInfo(clsGroupInfo7, TcTextTranslation.ArabizingFormText("علم", 108), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Annotations_Flag, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Comments.Arrows.ImagedMarkObject), "Flag"), null, true)
			});
			// Index 10 is the second parameterless parent, just after the separator at 9. Removing
			// either separator above would shift this parent to index 9 and put index 10 out of
			// range. Its eleven children, all without tooltips, are six number circles, four
			// letter circles whose init text names the digit or letter, and one custom-text circle
			// with "Add".
			clsGroupInfo7.DrawingInfos[10].SubItems.AddRange(new ChartControl4.TechnicalDrawings.clsDrawingInfo[]
			{
				this.CreateDrawingInfo(clsGroupInfo7, TcTextTranslation.ArabizingFormText("1", 91), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Numbers_Number1, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Comments.Numbers.NumbersCircleObject), "NumberOne"), null, false),
				this.CreateDrawingInfo(clsGroupInfo7, TcTextTranslation.ArabizingFormText("2", 92), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Numbers_Number2, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Comments.Numbers.NumbersCircleObject), "NumberTwo"), null, false),
				this.CreateDrawingInfo(clsGroupInfo7, TcTextTranslation.ArabizingFormText("3", 93), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Numbers_Number3, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Comments.Numbers.NumbersCircleObject), "NumberThree"), null, false),
				this.CreateDrawingInfo(clsGroupInfo7, TcTextTranslation.ArabizingFormText("4", 94), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Numbers_Number4, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Comments.Numbers.NumbersCircleObject), "NumberFour"), null, false),
				this.CreateDrawingInfo(clsGroupInfo7, TcTextTranslation.ArabizingFormText("5", 95), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Numbers_Number5, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Comments.Numbers.NumbersCircleObject), "NumberFive"), null, false),
				this.CreateDrawingInfo(clsGroupInfo7, TcTextTranslation.ArabizingFormText("6", 96), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Numbers_Number6, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Comments.Numbers.NumbersCircleObject), "NumberSix"), null, false),
				this.CreateDrawingInfo(clsGroupInfo7, TcTextTranslation.ArabizingFormText("A", 97), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Numbers_LetterA, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Comments.Numbers.LettersCircleObject), "LetterA"), null, false),
				this.CreateDrawingInfo(clsGroupInfo7, TcTextTranslation.ArabizingFormText("B", 98), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Numbers_LetterB, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Comments.Numbers.LettersCircleObject), "LetterB"), null, false),
				this.CreateDrawingInfo(clsGroupInfo7, TcTextTranslation.ArabizingFormText("C", 99), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Numbers_LetterC, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Comments.Numbers.LettersCircleObject), "LetterC"), null, false),
				this.CreateDrawingInfo(clsGroupInfo7, TcTextTranslation.ArabizingFormText("D", 100), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Numbers_LetterD, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Comments.Numbers.LettersCircleObject), "LetterD"), null, false),
				this.CreateDrawingInfo(clsGroupInfo7, TcTextTranslation.ArabizingFormText("نص مخصص", 101), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Numbers_CustomText, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Comments.Numbers.CustomCircleTextObject), "Add"), null, false)
			});
			// Fills the hidden group with the two detection entries, both using "Default" and no
			// tooltip.
			clsGroupInfo8.AddDrawings(new ChartControl4.TechnicalDrawings.clsDrawingInfo[]
			{
				this.CreateDrawingInfo(clsGroupInfo8, TcTextTranslation.ArabizingFormText("XABCD", 30), ObtaRia.Main.CurrentTheme.Chart_AdvancedTools_XABCD_Image, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.XABCDDetectionObject), "Default"), null, false),
				this.CreateDrawingInfo(clsGroupInfo8, TcTextTranslation.ArabizingFormText("ABCD", 31), ObtaRia.Main.CurrentTheme.Chart_AdvancedTools_ABCD_Image, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.ABeqCDDetectionObject), "Default"), null, false)
			});
			// Must run after InitControlGroup, because it reads the grid group's ColumnsCount,
			// IconSize and ColumnWidth. It adds one grid cell per name returned by
			// SvgManager.LoadAllNames; an empty array leaves the symbols group without entries.
			this.FillControlGroup(clsGridGroupInfo, ObtaRia.SvgManager.LoadAllNames());
		}
		/// <summary>
		/// Adapter over the clsDrawingInfo constructor. It forwards groupInfo, text and tooltip,
		/// and passes param before image, the reverse of its own parameter order. A null param or
		/// image, as for the parent entries, is forwarded unchanged.
		/// </summary>
		private ChartControl4.TechnicalDrawings.clsDrawingInfo CreateDrawingInfo(ChartControl4.TechnicalDrawings.clsGroupInfo groupInfo, string text, Image image, ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams param, object tmp = null, bool tooltip = true)
		{
			return new ChartControl4.TechnicalDrawings.clsDrawingInfo(groupInfo, text, param, image, tooltip);
		}
		/// <summary>
		/// Creates an empty group from a caption and a button image; its drawings are added
		/// afterwards through AddDrawings.
		/// </summary>
		private ChartControl4.TechnicalDrawings.clsGroupInfo InitGroup(string groupname, Image image)
		{
			return new ChartControl4.TechnicalDrawings.clsGroupInfo(groupname, image);
		}
		/// <summary>
		/// Builds a grid group with a null base image; the given image goes into IconsBitmap
		/// instead. Also sets the icon size and column count that FillControlGroup reads. Columns
		/// must be above zero, since FillControlGroup divides each index by it.
		/// </summary>
		private ChartControl4.TechnicalDrawings.clsGridGroupInfo InitControlGroup(string groupname, Image image, int columns, int image_size)
		{
			return new ChartControl4.TechnicalDrawings.clsGridGroupInfo(groupname, null)
			{
				IconsBitmap = image, 
				IconSize = image_size, 
				ColumnsCount = columns
			};
		}
		/// <summary>
		/// Lays out one grid cell per entry, filling each row left to right before starting the
		/// next. Each cell is an SvgObject drawing whose parameters carry "AddSvg" and the entry's
		/// key as text. The cell is also named after that key and shows no tooltip.
		/// </summary>
		private void FillControlGroup(ChartControl4.TechnicalDrawings.clsGridGroupInfo groupInfo, System.Collections.DictionaryEntry[] entries)
		{
			// ColumnWidth is read once before the loop. It is used for both the width and the
			// height of each cell, so the cells are square.
			int columnWidth = groupInfo.ColumnWidth;
			for (int i = 0; i < entries.Length; i++)
			{
				System.Collections.DictionaryEntry dictionaryEntry = entries[i];
				// Integer division: with 10 columns, entry 23 lands in row 2.
				int row = i / groupInfo.ColumnsCount;
				// Equivalent to i % ColumnsCount: entry 23 lands in column 23 - 2 * 10 = 3.
				int column = i - row * groupInfo.ColumnsCount;
				// Top-left corner of the cell before centering. With a column width of 30, entry
				// 23 starts at x = 90, y = 60.
				int x = columnWidth * column;
				int y = columnWidth * row;
				// The caption passed is the group's name, not the SVG's. The SVG key reaches the
				// drawing only through the third parameter text and the Name property.
				ChartControl4.TechnicalDrawings.clsGridDrawingInfo clsGridDrawingInfo = new ChartControl4.TechnicalDrawings.clsGridDrawingInfo(groupInfo, groupInfo.Name, new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(typeof(RalreVel.TickerDrawing.TechnicalDrawing.SVG.SvgObject), "AddSvg", ConversionUtils.ToString(dictionaryEntry.Key)), null)
				{
					// Bounds shift the cell by half the column width minus half the icon size, in
					// integer arithmetic, to centre the icon. With a width of 30 and an icon size
					// of 22 the shift is 15 - 11 = 4, so entry 23 gets (94, 64) and keeps a full
					// 30 by 30 size.
					HasToolTip = false, 
					Bounds = new RectangleF(x + columnWidth / 2 - groupInfo.IconSize / 2, y + columnWidth / 2 - groupInfo.IconSize / 2, columnWidth, columnWidth), 
					Row = row, 
					Col = column, 
					Name = ConversionUtils.ToString(dictionaryEntry.Key)
				};
				// Cells are appended in index order, so the group's drawing list follows the
				// row-by-row layout.
				groupInfo.AddDrawing(clsGridDrawingInfo);
			}
		}
		/// <summary>
		/// Maps a live drawing to its catalogue entry and returns null for a null drawing.
		/// Otherwise it rebuilds parameters from the object's runtime type (from GetType, not the
		/// declared type), its InitMethod and its ObjectTag, and passes them to the other overload.
		/// </summary>
		public ChartControl4.TechnicalDrawings.clsDrawingInfo GetDrawingInfo(BaseObject obj)
		{
			if (obj == null)
			{
				return null;
			}
			return this.GetDrawingInfo(new ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams(obj.GetType(), obj.InitMethod, obj.ObjectTag));
		}
		/// <summary>
		/// Linear search over groups in infos order, then over each group's DrawingInfos in order,
		/// returning the first match or null. A match is decided by Params.Equals against the
		/// argument, so what counts as equal is up to clsTechnicalDrawingParams.Equals. Only one
		/// level of children is searched.
		/// </summary>
		public ChartControl4.TechnicalDrawings.clsDrawingInfo GetDrawingInfo(ChartControl4.TechnicalDrawings.clsTechnicalDrawingParams param)
		{
			// Separators and the hidden group are walked like every other group. The search stops
			// at the first equal Params, so an earlier entry shadows a later one with equal
			// parameters, for example the second of the two ArrowsObject "Add" entries if they
			// compare equal.
			foreach (ChartControl4.TechnicalDrawings.clsGroupInfo group in this.infos)
			{
				foreach (ChartControl4.TechnicalDrawings.clsDrawingInfo drawingInfo in group.DrawingInfos)
				{
					// An entry whose SubItems is null is skipped altogether: it is neither
					// compared itself nor searched below.
					if (drawingInfo.SubItems != null)
					{
						// An empty child list marks a leaf, which is compared on its own Params.
						// Such a leaf must have non-null Params, or the Equals call throws
						// NullReferenceException.
						if (drawingInfo.SubItems.Count == 0)
						{
							if (drawingInfo.Params.Equals(param))
							{
								return drawingInfo;
							}
						}
						else
						{
							// A parent with children is never compared itself, which is why
							// parents can have null Params. Only its direct children are checked;
							// their own SubItems are not searched.
							foreach (ChartControl4.TechnicalDrawings.clsDrawingInfo subItem in drawingInfo.SubItems)
							{
								if (subItem.Params.Equals(param))
								{
									return subItem;
								}
							}
						}
					}
				}
			}
			// Reached when no entry matched, including when infos has no groups.
			return null;
		}
	}
}
