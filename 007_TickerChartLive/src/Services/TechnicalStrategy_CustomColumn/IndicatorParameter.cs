/*
 * Describes one serializable indicator parameter by name, data type, current value and minimum and
 * maximum, with all values held as strings.
 */
using System;
using TickerChartInd;
namespace TickerChartLive.Services.TechnicalStrategy_CustomColumn
{
	[Serializable]
	public class IndicatorParameter
	{
		private string m_Name;

		private IndicatorParameter.ParameterType m_DataType;

		private string m_MaxValue;

		private string m_MinValue;

		private string m_Value;

		public string Name
		{
			get
			{
				return this.m_Name;
			}
			set
			{
				this.m_Name = value;
			}
		}

		public IndicatorParameter.ParameterType DataType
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

		/// <summary>
		/// The value kinds an indicator parameter can have; this enum is separate from
		/// FunctionParameter.ParameterType and its members differ from it.
		/// </summary>
		public enum ParameterType
		{
			Integer,
			Decimal,
			DataArray
		}
	}
}
