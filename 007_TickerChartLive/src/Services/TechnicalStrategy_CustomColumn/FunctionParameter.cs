/*
 * Describes one serializable function parameter: its English and Arabic names, its current value,
 * its data type, a flag about the indicator source, and its allowed range.
 */
using System;
namespace TickerChartLive.Services.TechnicalStrategy_CustomColumn
{
	[Serializable]
	public class FunctionParameter
	{
		private string m_ArName;

		private string m_EnName;

		private string m_Value;

		private FunctionParameter.ParameterType m_DataType;

		private bool m_NeedIgnoreSourceFromIndicator;

		/// <summary>
		/// Minimum and maximum are kept as strings, like Value, so this class makes no numeric
		/// range check against DataType.
		/// </summary>
		private string m_MinValue;

		private string m_MaxValue;

		public string ArName
		{
			get
			{
				return this.m_ArName;
			}
			set
			{
				this.m_ArName = value;
			}
		}

		public string EnName
		{
			get
			{
				return this.m_EnName;
			}
			set
			{
				this.m_EnName = value;
			}
		}

		public string Value
		{
			get
			{
				return this.m_Value;
			}
			set
			{
				this.m_Value = value;
			}
		}

		public FunctionParameter.ParameterType DataType
		{
			get
			{
				return this.m_DataType;
			}
			set
			{
				this.m_DataType = value;
			}
		}

		public bool NeedIgnoreSourceFromIndicator
		{
			get
			{
				return this.m_NeedIgnoreSourceFromIndicator;
			}
			set
			{
				this.m_NeedIgnoreSourceFromIndicator = value;
			}
		}

		public string MinValue
		{
			get
			{
				return this.m_MinValue;
			}
			set
			{
				this.m_MinValue = value;
			}
		}

		public string MaxValue
		{
			get
			{
				return this.m_MaxValue;
			}
			set
			{
				this.m_MaxValue = value;
			}
		}

		/// <summary>
		/// The kinds of value a function parameter can take; NumberOrDataArray lets a single
		/// parameter accept either a number or a data array.
		/// </summary>
		public enum ParameterType
		{
			Number,
			DataArray,
			NumberOrDataArray,
			Double,
			Integer
		}
	}
}
