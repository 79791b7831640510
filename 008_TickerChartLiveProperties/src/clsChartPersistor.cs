/*
 * Holds the data a chart tab is saved to and read back from through XML serialization. A persistor
 * object carries the chart control settings, a collection of formula areas, the drawings both as
 * an XML string and as a keyed dictionary, and a creation time. The saved tree nests as persistor,
 * then areas, then formulas, then series formatting records. Constructors create the empty
 * containers, so a freshly built object has lists ready to fill. Series records write their volume
 * profile settings only when the series is flagged as a volume profile.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TickerChartDocking.Docking;
using System.Xml.Serialization;
using System.Xml;
using ObtaRia;
using Common;
using TickerChartLib;


namespace TickerChartLive_Properties
{	
	/// <summary>
	/// Root object for a saved chart tab, adding chart settings, areas, drawings and a timestamp to
	/// the tab properties of its base class.
	/// </summary>
	[Serializable()]
	public class clsChartPersistor : clsTabProperties
	{
		private clsChartControlProperties activeChartProperties;
		public clsChartControlProperties ChartControlProperties
		{
			get
			{
				return activeChartProperties;
			}
			set
			{
				activeChartProperties = value;
			}
		}

		/// <summary>
		/// Backing field for Areas, created empty by the constructor.
		/// </summary>
		private AreasCollection fas;
		public AreasCollection Areas
		{
			get { return fas; }
			set { fas = value; }
		}

		private string techDrawings;
		/// <summary>
		/// Kept apart from TechnicalDrawings: the class does not derive one from the other, and
		/// each is written exactly as it was set. The constructor leaves this null.
		/// </summary>
		public string TechnicalDrawingsXml 
		{ 
			get { return techDrawings; }
			set { techDrawings = value; }
		}

		private DateTime date;
		/// <summary>
		/// XmlIgnore keeps the serializer off the DateTime, so the value travels only through
		/// CreatedDateString under the element name CreatedDate. The text keeps milliseconds to
		/// three digits and no time zone, so finer ticks and the DateTime Kind do not survive a
		/// save and load.
		/// </summary>
		[XmlIgnore()]
		public DateTime CreatedDate
		{
			get { return date; }
			set { date = value; }
		}

		[XmlElement("CreatedDate")]
		public string CreatedDateString
		{
			// CreatedDate is written on a 24-hour clock ("HH"), so 3 PM is stored as "15", and it is
			// written and read in the invariant culture, so the month name parses whatever the
			// current culture is. Older files, written with English month names, read as before.
			get { return CreatedDate.ToString("dd MMM yyyy HH:mm:ss.fff", CultureUtils.AppInvariantCulture); }
			// A missing or empty element leaves the default DateTime.MinValue set by the
			// constructor. Text that is present but is not a readable date makes DateTime.Parse
			// throw, which fails the whole load.
			set { CreatedDate = DateTime.Parse(value, CultureUtils.AppInvariantCulture); }
		}

        private SerializableDictionary<string, clsChartTechnicalDrawing> technicalDrawings;
        /// <summary>
        /// Keyed by string and created empty by the constructor.
        /// </summary>
        public SerializableDictionary<string, clsChartTechnicalDrawing> TechnicalDrawings
		{
            get { return technicalDrawings; }
            set { technicalDrawings = value; }
        }

		/// <summary>
		/// Only the three containers are created here; the drawings string stays null and
		/// CreatedDate stays DateTime.MinValue until set.
		/// </summary>
		public clsChartPersistor()
		{			
			ChartControlProperties = new clsChartControlProperties();
			Areas = new AreasCollection();
            TechnicalDrawings = new SerializableDictionary<string, clsChartTechnicalDrawing>();
		}
	}

	/// <summary>
	/// One chart area. AreaID is the key AreasCollection searches by, case-insensitively. No range
	/// is enforced on AreaPercent.
	/// </summary>
	[Serializable()]
	public class FormulaAreaInfo
	{
		private string areaName;
		public string AreaName
		{
			get { return areaName; }
			set { areaName = value; }
		}
		
		private string areaID;
		public string AreaID
		{
			get { return areaID; }
			set { areaID = value; }
		}        

		private double areaPercent;
		public double AreaPercent
		{
			get { return areaPercent; }
			set { areaPercent = value; }
		}

		private List<FormulasInfo> formulas;
		public List<FormulasInfo> Formulas
		{
			get { return formulas; }
			set { formulas = value; }
		}

		/// <summary>
		/// Starts with an empty formula list, so callers can add to it without a null check.
		/// </summary>
		public FormulaAreaInfo()
		{
			Formulas = new List<FormulasInfo>();
		}
	}

	/// <summary>
	/// One formula inside an area, owning the series it draws.
	/// </summary>
	[Serializable()]
	public class FormulasInfo
	{
		private string formulaName;
		public string FormulaName
		{
			get { return formulaName; }
			set { formulaName = value; }
		}

		private List<cls_FormulaSeries> formulaSeries;
		public List<cls_FormulaSeries> FormulaSeries
		{
			get { return formulaSeries; }
			set { formulaSeries = value; }
		}

		public FormulasInfo()
		{ 
			FormulaSeries = new List<cls_FormulaSeries>();
		}
	}

	/// <summary>
	/// Formatting for one drawn series. Colours and styles are stored as plain ints, with no checks
	/// on their ranges.
	/// </summary>
	[Serializable()]
	public class cls_FormulaSeries	
	{
		private bool isDeleted;
		public bool IsDeleted { get { return isDeleted; } set { isDeleted = value; } }
		
		private bool isLineSameColor;
		public bool IsLineSameColor { get { return isLineSameColor; } set { isLineSameColor = value; } }

		private bool isLineOneColor;
		public bool IsLineOneColor { get { return isLineOneColor; } set { isLineOneColor = value; } }

		private int lineUpColor;
		public int LineUpColor { get { return lineUpColor; } set { lineUpColor = value; } }

		private int lineDownColor;
		public int LineDownColor { get { return lineDownColor; } set { lineDownColor = value; } }

		private int lineWidth;
		public int LineWidth { get { return lineWidth; } set { lineWidth = value; } }

		private int lineDashStyle;
		public int LineDashStyle { get { return lineDashStyle; } set { lineDashStyle = value; } }

		private int lineRenderType;
		public int LineRenderType { get { return lineRenderType; } set { lineRenderType = value; } }

		private int barStickType;
		public int BarStickType { get { return barStickType; } set { barStickType = value; } }

		private int lineDot;
		public int LineDot { get { return lineDot; } set { lineDot = value; } }

		private double hLineValue;
		public double HLineValue { get { return hLineValue; } set { hLineValue = value; } }

		private bool hLineFill;
		public bool HLineFill { get { return hLineFill; } set { hLineFill = value; } }

		private string hLineRgn;
		public string HLineRgn { get { return hLineRgn; } set { hLineRgn = value; } }

		private int hLineColor;
		public int HLineColor { get { return hLineColor; } set { hLineColor = value; } }

		private int hLineWidth;
		public int HLineWidth { get { return hLineWidth; } set { hLineWidth = value; } }

		private int hLineDashStyle;
		public int HLineDashStyle { get { return hLineDashStyle; } set { hLineDashStyle = value; } }

		private bool isIncludedInFormulaBase;
		public bool IsIncludedInFormulaBase { get { return isIncludedInFormulaBase; } set { isIncludedInFormulaBase = value; } }

        /// <summary>
        /// Unlike the other constructors, this one creates no list, so ConditionFormats stays null
        /// until it is assigned.
        /// </summary>
        public cls_FormulaSeries()
		{ }

        private List<CustomIndicatorFormatInfo> m_conditionFormats;
        public List<CustomIndicatorFormatInfo> ConditionFormats { get { return m_conditionFormats; } set { m_conditionFormats = value; } }


		// START OF QUICK PATCH TO HAVE VOLUME PROFILE CUSTOM FORMATTING - IN LIVE REAL TIME TRADING
		

		private bool isVolumeProfileSeries;
		/// <summary>
		/// Controls the ShouldSerialize methods below, while this flag itself is always written.
		/// When it is false, the XmlSerializer omits all twelve volume profile elements, and on
		/// reading they keep their defaults of 0 or false. For example, a plain line series saves
		/// only the flag as false. These methods are consulted only on writing, so clearing the
		/// flag in memory keeps the values there until the next save drops them.
		/// </summary>
		public bool IsVolumeProfileSeries { get { return isVolumeProfileSeries; } set { isVolumeProfileSeries = value; } }

		private int volumeProfile_UpVolumeColor;
		public int VolumeProfile_UpVolumeColor { get { return volumeProfile_UpVolumeColor; } set { volumeProfile_UpVolumeColor = value; } }
		public bool ShouldSerializeVolumeProfile_UpVolumeColor() { return IsVolumeProfileSeries; }

		private int volumeProfile_DownVolumeColor;
		public int VolumeProfile_DownVolumeColor { get { return volumeProfile_DownVolumeColor; } set { volumeProfile_DownVolumeColor = value; } }
		public bool ShouldSerializeVolumeProfile_DownVolumeColor() { return IsVolumeProfileSeries; }

		private int volumeProfile_ValueAreaUpColor;
		public int VolumeProfile_ValueAreaUpColor { get { return volumeProfile_ValueAreaUpColor; } set { volumeProfile_ValueAreaUpColor = value; } }
		public bool ShouldSerializeVolumeProfile_ValueAreaUpColor() { return IsVolumeProfileSeries; }

		private int volumeProfile_ValueAreaDownColor;
		public int VolumeProfile_ValueAreaDownColor { get { return volumeProfile_ValueAreaDownColor; } set { volumeProfile_ValueAreaDownColor = value; } }
		public bool ShouldSerializeVolumeProfile_ValueAreaDownColor() { return IsVolumeProfileSeries; }

		private int volumeProfile_HistogramBoxColor;
		public int VolumeProfile_HistogramBoxColor { get { return volumeProfile_HistogramBoxColor; } set { volumeProfile_HistogramBoxColor = value; } }
		public bool ShouldSerializeVolumeProfile_HistogramBoxColor() { return IsVolumeProfileSeries; }

		private int volumeProfile_VolumeProfileLine_Color;
		public int VolumeProfile_VolumeProfileLine_Color { get { return volumeProfile_VolumeProfileLine_Color; } set { volumeProfile_VolumeProfileLine_Color = value; } }
		public bool ShouldSerializeVolumeProfile_VolumeProfileLine_Color() { return IsVolumeProfileSeries; }

		private int volumeProfile_WidthPercentageOfTheBox;
		/// <summary>
		/// Saved like the other volume profile settings, with no check that it lies within 0 to
		/// 100.
		/// </summary>
		public int VolumeProfile_WidthPercentageOfTheBox { get { return volumeProfile_WidthPercentageOfTheBox; } set { volumeProfile_WidthPercentageOfTheBox = value; } }
		public bool ShouldSerializeVolumeProfile_WidthPercentageOfTheBox() { return IsVolumeProfileSeries; }

		private bool volumeProfile_ShowVolumeProfileBars;
		public bool VolumeProfile_ShowVolumeProfileBars { get { return volumeProfile_ShowVolumeProfileBars; } set { volumeProfile_ShowVolumeProfileBars = value; } }
		public bool ShouldSerializeVolumeProfile_ShowVolumeProfileBars() { return IsVolumeProfileSeries; }


		private bool volumeProfile_VolumeProfileLine_Show;
		public bool  VolumeProfile_VolumeProfileLine_Show { get { return volumeProfile_VolumeProfileLine_Show; } set { volumeProfile_VolumeProfileLine_Show = value; } }
		public bool ShouldSerializeVolumeProfile_VolumeProfileLine_Show() { return IsVolumeProfileSeries; }


		private int volumeProfile_VolumeProfileLine_Width;
		public int  VolumeProfile_VolumeProfileLine_Width { get { return volumeProfile_VolumeProfileLine_Width; } set { volumeProfile_VolumeProfileLine_Width = value; } }
		public bool ShouldSerializeVolumeProfile_VolumeProfileLine_Width() { return IsVolumeProfileSeries; }

		private int volumeProfile_VolumeProfileLine_DashStyle;
		public int VolumeProfile_VolumeProfileLine_DashStyle { get { return volumeProfile_VolumeProfileLine_DashStyle; } set { volumeProfile_VolumeProfileLine_DashStyle = value; } }
		public bool ShouldSerializeVolumeProfile_VolumeProfileLine_DashStyle() { return IsVolumeProfileSeries; }

		private int volumeProfile_Placement;
		public int VolumeProfile_Placement { get { return volumeProfile_Placement; } set { volumeProfile_Placement = value; } }
		public bool ShouldSerializeVolumeProfile_Placement() { return IsVolumeProfileSeries; }
		
		// END OF QUICK PATCH TO HAVE VOLUME PROFILE CUSTOM FORMATTING - IN LIVE REAL TIME TRADING

	}

	#region AreasCollection
	/// <summary>
	/// Typed wrapper over CollectionBase. The XmlSerializer can read and write it because it offers
	/// Add(FormulaAreaInfo) and an int indexer. Every change goes through List, so CollectionBase's
	/// OnValidate rejects null entries with ArgumentNullException.
	/// </summary>
	[Serializable()]
	public class AreasCollection : CollectionBase
	{
		/// <summary>
		/// Adds an Area
		/// </summary>
		/// <param name="fa">FormulaAreaInfo</param>
		public virtual int Add(FormulaAreaInfo  fa)
		{
			// Returns the index where the area was placed, which is the previous Count.
			return List.Add(fa);
		}

		public virtual void AddRange(AreasCollection fas)
		{
			// Enumerates the argument while adding. Passing this same collection changes the list
			// being enumerated and throws InvalidOperationException. A null argument throws
			// NullReferenceException.
			foreach (FormulaAreaInfo fa in fas)
				Add(fa);
		}



		/// <summary>
		/// Inserts an Area.
		/// </summary>
		/// <param name="Index">The index at which to insert the area</param>
		/// <param name="fa">The area to insert.</param>
		public virtual void Insert(int Index, FormulaAreaInfo fa)
		{
			// Index may run from 0 to Count, where Count appends; anything else throws
			// ArgumentOutOfRangeException.
			List.Insert(Index, fa);
		}

		/// <summary>
		/// gets or sets an Area at a specific index.
		/// </summary>
		public FormulaAreaInfo this[int index]
		{
			get
			{
				// An index outside 0 to Count-1 throws ArgumentOutOfRangeException.
				return (FormulaAreaInfo)List[index];
			}
			set
			{
				List[index] = value;
			}
		}

		/// <summary>
		/// gets or sets an Area of a specific AreaID.
		/// </summary>
		public FormulaAreaInfo this[string id]
		{
			// Linear scan using ordinal case-insensitive comparison, so "Area1" finds "AREA1".
			// With duplicate IDs, the first one in list order wins. Returns null when nothing
			// matches. String.Compare treats two nulls as equal, so a null id finds the first area
			// whose AreaID is null.
			get
			{
				foreach (object o in List)
				{
					FormulaAreaInfo fa = (FormulaAreaInfo)o;

					if (String.Compare(fa.AreaID, id, StringComparison.OrdinalIgnoreCase) == 0)
						return fa;

				}
				return null;
			}
			set
			{
				// Replaces the first matching area in place and keeps its position. If no area has
				// the id, the loop ends without adding anything, so the assignment has no effect.
				for (int i = 0; i < List.Count; i++)
				{
					FormulaAreaInfo fa = (FormulaAreaInfo)List[i];
					if (String.Compare(fa.AreaID, id, StringComparison.OrdinalIgnoreCase) == 0)
					{
						List[i] = value;						
						return;
					}
				}
			}
		}

		/// <summary>
		/// Goes through List rather than the inner list, so CollectionBase's OnClear and
		/// OnClearComplete hooks run.
		/// </summary>
		public virtual void Clear()
		{
			List.Clear();
		}

		public void Remove(string areaID)
		{
			// Removes only the first area that matches the id. If no area matches, the indexer
			// returns null, and List.Remove then throws ArgumentNullException from OnValidate
			// instead of doing nothing.
			List.Remove(this[areaID]);
		}
	}
	#endregion
}
