/*
 * Describes one horizontal reference line on an indicator pane: its level, fill flag, fill region
 * and color. ToString writes "Value|Filled|Region|ARGB", and the string constructor reads that
 * form back. A shared Empty instance serves as a sentinel that ToObject checks for. GethLines
 * supplies default lines keyed by indicator-name prefix, and CompareTo orders lines by level.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ChartControl4.Indicators
{
	public class cls_IndicatorsHorizantelLines : IComparable
	{
		#region Private Vars
		/// <summary>
		/// Built once by the static constructor, with level -999999, no fill, BelowIndicator and
		/// Color.Empty.
		/// </summary>
		private static cls_IndicatorsHorizantelLines _Empty;
		private double _Value;
		private bool _Filled;
		private Color _Color;
		private TickerChartLib.ConstFormulaFillRegion _Region;
		#endregion

		#region Public Properties
		public double Value
		{
			get
			{
				return this._Value;
			}
			set
			{
				this._Value = value;
			}
		}

		public bool Filled
		{
			get
			{
				return this._Filled;
			}
			set
			{
				this._Filled = value;
			}
		}

		public Color Color
		{
			get
			{
				return this._Color;
			}
			set
			{
				this._Color = value;
			}
		}

		public TickerChartLib.ConstFormulaFillRegion Region
		{
			get
			{
				return this._Region;
			}
			set
			{
				this._Region = value;
			}
		}

		public bool IsEmpty
		{
			get
			{
				return this == cls_IndicatorsHorizantelLines.Empty;
			}
		}

		public static cls_IndicatorsHorizantelLines Empty
		{
			get
			{
				return _Empty;
			}
		}
		#endregion

		static cls_IndicatorsHorizantelLines()
		{
			_Empty = new cls_IndicatorsHorizantelLines(-999999, false, TickerChartLib.ConstFormulaFillRegion.BelowIndicator, Color.Empty);
		}

		#region Constructor
		/// <summary>
		/// Default line: level 0, black, unfilled, filling AboveIndicator.
		/// </summary>
		public cls_IndicatorsHorizantelLines()
		{
			this.Value = 0.0;
			this.Region = TickerChartLib.ConstFormulaFillRegion.AboveIndicator;
			this.Color = System.Drawing.Color.Black;
			this.Filled = false;
		}

		/// <summary>
		/// Parses the ToString form, such as "70|True|AboveIndicator|-65536". It does not chain to
		/// the parameterless constructor, so fields start at type defaults. With other than four
		/// parts nothing is set. A parse exception is swallowed, which keeps the fields set before
		/// the failure. For example, with a bad region name, Value and Filled are set while Region
		/// and Color stay at their defaults.
		/// </summary>
		public cls_IndicatorsHorizantelLines(string line)
		{
			string[] m = line.Split('|');
			try
			{
				if (m.Length == 4)
				{
					this.Value = Common.ConversionUtils.ToDouble(m[0]);
					this.Filled = Common.ConversionUtils.ToBoolean(m[1]);
					this.Region = (TickerChartLib.ConstFormulaFillRegion)Enum.Parse(typeof(TickerChartLib.ConstFormulaFillRegion), m[2]);
					// Opaque colors come out as negative integers because alpha occupies the top
					// byte.
					this.Color = Color.FromArgb(Common.ConversionUtils.ToInt(m[3]));
				}
			}
			catch (Exception ex) { }
		}

		public cls_IndicatorsHorizantelLines(double val, bool fill, TickerChartLib.ConstFormulaFillRegion reg, System.Drawing.Color col)
		{
			this.Value = val;
			this.Filled = fill;
			this.Region = reg;
			this.Color = col;
		}

		public cls_IndicatorsHorizantelLines(double val, bool fill, TickerChartLib.ConstFormulaFillRegion reg, int color_argb)
		{
			this.Value = val;
			this.Filled = fill;
			this.Region = reg;
			this.Color = System.Drawing.Color.FromArgb(color_argb);
		}
		#endregion

		public override string ToString()
		{
			// Value is formatted with the current culture. Color is written as its signed ARGB
			// integer so the string constructor can rebuild it.
			return String.Format("{0}|{1}|{2}|{3}", this.Value, this.Filled, this.Region, this.Color.ToArgb());
		}

		/// <summary>
		/// Compares all four fields, using exact equality for Value.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || !(obj is cls_IndicatorsHorizantelLines))
				return false;
			cls_IndicatorsHorizantelLines hl = (cls_IndicatorsHorizantelLines)obj;
			return (hl.Color.Equals(this.Color) &&
				hl.Region.Equals(this.Region) &&
				hl.Value == this.Value &&
				hl.Filled == this.Filled);
		}

		/// <summary>
		/// Hashes the same four fields Equals compares, so equal lines hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 17;
			hash = hash * 31 + this.Value.GetHashCode();
			hash = hash * 31 + this.Filled.GetHashCode();
			hash = hash * 31 + this.Color.GetHashCode();
			hash = hash * 31 + this.Region.GetHashCode();
			return hash;
		}

		/// <summary>
		/// Array order is raw value, value text, value truncated to int, region name, color. For
		/// example, 70.5 gives 70 in the third slot. The Empty sentinel yields a placeholder row
		/// colored red.
		/// </summary>
		public virtual object ToObject()
		{
			if (this.IsEmpty)
				return (object)new object[] { -999999, "", 0, "", System.Drawing.Color.Red};

			return new object[] { this.Value, 
				Common.ConversionUtils.ToString(this.Value),
				(int)this.Value,
				this.Region.ToString(),
				this.Color};
		}

		public static List<cls_IndicatorsHorizantelLines> GethLines(string indicatorName)
		{
			// Normalizes the name: upper-case it, drop "DRAWINGOBJECT_", and cut at the first "(",
			// so "rsi(14)" becomes "RSI".
			indicatorName = indicatorName.ToUpper().Replace("DRAWINGOBJECT_", "");
			if (indicatorName.IndexOf("(") != -1)
				indicatorName = indicatorName.Substring(0, indicatorName.IndexOf("("));

			List<cls_IndicatorsHorizantelLines> HLines = new List<cls_IndicatorsHorizantelLines>();

			// Prefixes are tested in order and the first match wins. "CRSI" does not start with
			// "RSI", so the two branches don't clash. An unknown name returns null, not an empty
			// list.
			if (indicatorName.ToUpper().StartsWith("RSI")) //Relative Strength Index (RSI)
			{
				HLines.Add(new cls_IndicatorsHorizantelLines(70, true, TickerChartLib.ConstFormulaFillRegion.AboveIndicator, -65536));
				HLines.Add(new cls_IndicatorsHorizantelLines(30, true, TickerChartLib.ConstFormulaFillRegion.BelowIndicator, -16744448));
			}
			else if (indicatorName.StartsWith("WPR"))
			{
				HLines.Add(new cls_IndicatorsHorizantelLines(80, true, TickerChartLib.ConstFormulaFillRegion.AboveIndicator, -65536));
				HLines.Add(new cls_IndicatorsHorizantelLines(20, true, TickerChartLib.ConstFormulaFillRegion.BelowIndicator, -16744448));
			}
			else if (indicatorName.ToUpper().StartsWith("RVI")) //RVI
			{
				HLines.Add(new cls_IndicatorsHorizantelLines(0, false, TickerChartLib.ConstFormulaFillRegion.AboveIndicator, -16777216));
			}
			else if (indicatorName.ToUpper().StartsWith("ADX")) //ADX
			{
				HLines.Add(new cls_IndicatorsHorizantelLines(0, false, TickerChartLib.ConstFormulaFillRegion.AboveIndicator, -16777216));
			}
			else if (indicatorName.ToUpper().StartsWith("CRSI")) //CRSI
			{
				HLines.Add(new cls_IndicatorsHorizantelLines(80, false, TickerChartLib.ConstFormulaFillRegion.AboveIndicator, -65536));
				HLines.Add(new cls_IndicatorsHorizantelLines(40, false, TickerChartLib.ConstFormulaFillRegion.BelowIndicator, -16744448));
				HLines.Add(new cls_IndicatorsHorizantelLines(10, false, TickerChartLib.ConstFormulaFillRegion.AboveIndicator, -65536));
				HLines.Add(new cls_IndicatorsHorizantelLines(5, false, TickerChartLib.ConstFormulaFillRegion.BelowIndicator, -16744448));
			}
			else if (indicatorName.ToUpper().StartsWith("UO")) //UO
			{
				HLines.Add(new cls_IndicatorsHorizantelLines(100, false, TickerChartLib.ConstFormulaFillRegion.AboveIndicator, -65536));
				HLines.Add(new cls_IndicatorsHorizantelLines(0.0, false, TickerChartLib.ConstFormulaFillRegion.BelowIndicator, -16744448));
				HLines.Add(new cls_IndicatorsHorizantelLines(-100, false, TickerChartLib.ConstFormulaFillRegion.BelowIndicator, -65536));
			}
			else return null;

			return HLines;
		}

		/// <summary>
		/// Converts each default line to text. An unknown indicator yields an empty list rather
		/// than null.
		/// </summary>
		public static List<string> GetHLinesStringed(string indicatorName)
		{
			List<cls_IndicatorsHorizantelLines> HLines = cls_IndicatorsHorizantelLines.GethLines(indicatorName);

			List<string> HLinesStr = new List<string>();
			if (HLines != null)
			{
				for (int i = 0; i < HLines.Count; i++)
				{
					HLinesStr.Add(Common.ConversionUtils.ToString(HLines[i]));
				}
			}

			return HLinesStr;
		}

		#region IComparable Members

		/// <summary>
		/// Orders by Value only. Null or a non-line object sorts before this one. Lines that share
		/// a level but differ in color compare as 0 even though Equals is false.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj == null || !(obj is cls_IndicatorsHorizantelLines))
				return 1;
			
			return this.Value.CompareTo(((cls_IndicatorsHorizantelLines)obj).Value);
		}

		#endregion
	}
}
