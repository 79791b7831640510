/*
 * Reads chart and template settings saved in the old format and turns them into a chart persistor
 * the chart control can use. UseOldFormatProperties decides whether this path applies.
 * LoadOldFormatChartPersistor builds the persistor's areas from the default formulas, after
 * HandlingOldDefaultFormula has rewritten old formula fields, and assigns the persistor to the
 * control. Only after that assignment does OldIndicatorStringToAreas look areas up on the live
 * chart and apply per-series settings.
 */
using System;
using System.Drawing.Drawing2D;
using System.IO;
using System.Xml;
using Common;
using Common.ServerLogger;
using TickerChartLib;
using RalreVel.TickerDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using TickerChartLive_Properties;
namespace ChartControl4
{
	public class OldFormatChartContentHandler
	{
		/// <summary>
		/// True for chart or template settings saved in the old format: with the default formulas
		/// written out, which the new format leaves empty (its areas are in ChartPersistor).
		/// </summary>
		public static bool UseOldFormatProperties(clsProperties properties)
		{
			clsChartProperties chartProperties = properties as clsChartProperties;
			if (chartProperties != null)
			{
				return !string.IsNullOrEmpty(chartProperties.DefaultFormulas);
			}
			clsTemplateProperties templateProperties = properties as clsTemplateProperties;
			return templateProperties != null && !string.IsNullOrEmpty(templateProperties.DefaultFormulas);
		}

		/// <summary>
		/// Loads old-format settings into the chart: one area per ';'-separated default formula,
		/// rebuilt from its name with its share of AreaPercent (';'-separated, 1 where missing),
		/// then the old chart properties, drawings and per-series settings.
		/// </summary>
		public static void LoadOldFormatChartPersistor(TickerChartChartControl chartControl, clsTabProperties properties)
		{
			// Each setting comes from the chart properties when that cast succeeds and from the
			// template properties otherwise.
			clsChartProperties chartProperties = properties as clsChartProperties;
			clsTemplateProperties templateProperties = properties as clsTemplateProperties;
			string defaultFormulas = chartProperties != null ? chartProperties.DefaultFormulas : templateProperties.DefaultFormulas;
			string areaPercent = chartProperties != null ? chartProperties.AreaPercent : templateProperties.AreaPercent;
			string indicatorsXml = chartProperties != null ? chartProperties.NewFormatIndicators : templateProperties.NewFormIndicators;
			clsChartControlProperties chartControlProperties = chartProperties != null ? chartProperties.ChartControlProperties : templateProperties.ChartProperties;

			clsChartPersistor chartPersistor = new clsChartPersistor();
			if (chartControlProperties != null)
			{
				chartPersistor.ChartControlProperties = chartControlProperties;
			}
			// Templates contribute no drawings here, so a template load always gets empty drawings
			// XML.
			chartPersistor.TechnicalDrawingsXml = chartProperties != null ? chartProperties.TechnicalDrawingsXml : string.Empty;
			// Empty entries are dropped, so "a;;b" gives two areas.
			string[] areaNames = HandlingOldDefaultFormula(defaultFormulas).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			string[] areaPercents = (areaPercent ?? string.Empty).Split(';');
			for (int i = 0; i < areaNames.Length; i++)
			{
				FormulaAreaInfo areaInfo = new FormulaAreaInfo();
				areaInfo.AreaName = areaNames[i];
				// Percents pair with names by position: with names a;b;c and AreaPercent "2;;", a
				// gets 2 while b and c get 1.0.
				areaInfo.AreaPercent = i < areaPercents.Length && areaPercents[i].Length > 0 ? ConversionUtils.ToDouble(areaPercents[i]) : 1.0;
				chartPersistor.Areas.Add(areaInfo);
			}
			chartControl.ChartPersistor = chartPersistor;
			OldIndicatorStringToAreas(chartControl, indicatorsXml ?? string.Empty);
		}

		/// <summary>
		/// In each ';' part that starts with chf, every '#' field starting with fid that lacks
		/// BaseArray has Open|High|Low|Close replaced by BaseArray, so chf#fidOpen|High|Low|Close
		/// becomes chf#fidBaseArray. Other parts, empty ones included, pass through unchanged.
		/// </summary>
		private static string HandlingOldDefaultFormula(string value)
		{
			string[] parts = value.Split(new char[]
			{
				';'
			});
			for (int i = 0; i < parts.Length; i++)
			{
				string part = parts[i];
				if (part.StartsWith("chf"))
				{
					string[] fields = part.Split(new char[]
					{
						'#'
					});
					for (int j = 0; j < fields.Length; j++)
					{
						if (fields[j].StartsWith("fid"))
						{
							string field = fields[j];
							if (!field.Contains("BaseArray"))
							{
								field = field.Replace("Open|High|Low|Close", "BaseArray");
								fields[j] = field;
								parts[i] = string.Join("#", fields);
							}
						}
					}
				}
			}
			return string.Join(";", parts);
		}
		/// <summary>
		/// Applies saved per-series settings from formuladata elements to the matching formula
		/// packages of the chart's current areas.
		/// </summary>
		private static void OldIndicatorStringToAreas(TickerChartChartControl chartControl, string xml)
		{
			// DecodeName turns _xHHHH_ escape sequences back into their characters before the text
			// is parsed.
			xml = XmlConvert.DecodeName(xml);
			if (string.IsNullOrEmpty(xml))
			{
				return;
			}
			using (XmlReader xmlReader = XmlReader.Create(new StringReader(xml)))
			{
				while (xmlReader.Read())
				{
					// A failure while handling one element is logged, and reading continues with
					// the next node; errors thrown by Read itself are not caught here.
					try
					{
						if (xmlReader.Name.Equals("formuladata", StringComparison.OrdinalIgnoreCase) && xmlReader.NodeType == XmlNodeType.Element)
						{
							cls_FormulaSeries formulaSeries = new cls_FormulaSeries();
							int areaIndex = ConversionUtils.ToInt(xmlReader.GetAttribute("AreaIndex"));
							int packageIndex = ConversionUtils.ToInt(xmlReader.GetAttribute("PackageIndex"));
							int seriesIndex = ConversionUtils.ToInt(xmlReader.GetAttribute("SeriesIndex"));
							// An element with both AreaIndex and PackageIndex equal to 0 is
							// skipped, so the first package of the first area keeps its current
							// settings.
							if (areaIndex != 0 || packageIndex != 0)
							{
								formulaSeries.IsDeleted = ConversionUtils.ToBoolean(xmlReader.GetAttribute("IsDeleted"));
								formulaSeries.IsLineSameColor = ConversionUtils.ToBoolean(xmlReader.GetAttribute("IsLineSameColor"));
								formulaSeries.LineUpColor = ConversionUtils.ToInt(xmlReader.GetAttribute("LineUpColor"));
								formulaSeries.LineDownColor = ConversionUtils.ToInt(xmlReader.GetAttribute("LineDownColor"));
								formulaSeries.LineWidth = ConversionUtils.ToInt(xmlReader.GetAttribute("LineWidth"));
								formulaSeries.LineDashStyle = ConversionUtils.ToInt(xmlReader.GetAttribute("LineDashStyle"));
								formulaSeries.LineRenderType = ConversionUtils.ToInt(xmlReader.GetAttribute("LineRenderType"));
								formulaSeries.LineDot = ConversionUtils.ToInt(xmlReader.GetAttribute("LineDot"));
								formulaSeries.HLineValue = ConversionUtils.ToDouble(xmlReader.GetAttribute("HLineVal"));
								formulaSeries.HLineFill = ConversionUtils.ToBoolean(xmlReader.GetAttribute("HLineFill"));
								formulaSeries.HLineRgn = xmlReader.GetAttribute("HLineRgn");
								formulaSeries.HLineColor = ConversionUtils.ToInt(xmlReader.GetAttribute("HLineColor"));
								formulaSeries.HLineWidth = ConversionUtils.ToInt(xmlReader.GetAttribute("HLineWidth"));
								formulaSeries.HLineDashStyle = ConversionUtils.ToInt(xmlReader.GetAttribute("HLineDashStyle"));
								formulaSeries.IsLineOneColor = ConversionUtils.ToBoolean(xmlReader.GetAttribute("IsLineOneColor"));
								formulaSeries.BarStickType = ConversionUtils.ToInt(xmlReader.GetAttribute("BarStickType"));
								// The area is first found by position, then its AreaID indexes the
								// area collection, and the package is picked from it by position.
								string key = chartControl.ChartWinControl1.Chart.Areas[areaIndex].AreaID;
								FormulaPackage indicatorPackage = chartControl.ChartWinControl1.Chart.Areas[key].Packages[packageIndex];
								TickerChartChartControl_Indicators.ApplyPropertiesForFormulaData(chartControl.ChartWinControl1.Chart.Areas[key], indicatorPackage, seriesIndex, formulaSeries);
							}
						}
					}
					catch (Exception ex)
					{
						ServerLogger.Instance.LogError(ex, new object[0]);
					}
				}
			}
		}
	}
}
