/*
 * Describes one output series of an indicator and renders it as formula text. Name is followed by
 * each of ParentIndicator's parameter values in order, each prefixed by "_", and a parameter named
 * source is written as a "_{UsedColumns: ...}" block. A non-zero CandleDelay adds a shift suffix.
 * ParentIndicator must be set before GetFormulaString is called, since that method reads its
 * parameters.
 */
using System;
using System.Linq;
using TickerChartInd;
namespace TickerChartLive.Services.TechnicalStrategy_CustomColumn
{
	[Serializable]
	public class IndicatorSeries
	{
		private IndicatorInfo m_ParentIndicator;

		private string m_Name;

		private string m_FullName;

		private int m_CandleDelay;

		private int m_MaxCandleDelay;

		public IndicatorInfo ParentIndicator
		{
			get
			{
				return this.m_ParentIndicator;
			}
			set
			{
				this.m_ParentIndicator = value;
			}
		}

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

		public string FullName
		{
			get
			{
				return this.m_FullName;
			}
			set
			{
				this.m_FullName = value;
			}
		}

		public int CandleDelay
		{
			get
			{
				return this.m_CandleDelay;
			}
			set
			{
				this.m_CandleDelay = value;
			}
		}

		public int MaxCandleDelay
		{
			get
			{
				return this.m_MaxCandleDelay;
			}
			set
			{
				this.m_MaxCandleDelay = value;
			}
		}

		/// <summary>
		/// A new series starts unshifted, with 50 as its shift limit.
		/// </summary>
		public IndicatorSeries()
		{
			this.CandleDelay = 0;
			this.MaxCandleDelay = 50;
		}

		/// <summary>
		/// For Name "RSI" with parameters Period 14 and source Close and a CandleDelay of 2, the
		/// result is "RSI_14_{UsedColumns: Close}&lt;Shift: 2&gt;". The naked form also drops the
		/// shift.
		/// </summary>
		public string GetFormulaString(bool isNakedIndicator)
		{
			checked
			{
				System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
				stringBuilder.Append(this.Name);
				int parameterIndex = 0;
				int count = this.ParentIndicator.Parameters.Count;
				while (parameterIndex < count)
				{
					IndicatorParameter indicatorParameter = ParentIndicator.Parameters[parameterIndex];
					// A naked indicator leaves out the "DATA ARRAY" (source) parameter; the name is
					// compared ignoring case.
					if (!isNakedIndicator || !string.Equals(indicatorParameter.Name, "DATA ARRAY", StringComparison.OrdinalIgnoreCase))
					{
						if (string.Equals(indicatorParameter.Name, "source", StringComparison.OrdinalIgnoreCase))
						{
							stringBuilder.Append("_{").Append("UsedColumns: ").Append(indicatorParameter.Value)
								.Append("}");
						}
						else
						{
							stringBuilder.Append("_").Append(indicatorParameter.Value);
						}
					}
					parameterIndex++;
				}
				// A zero delay adds no shift suffix.
				if (!isNakedIndicator && CandleDelay != 0)
				{
					stringBuilder.Append("<").Append("Shift: ").Append(CandleDelay);
				}
				return stringBuilder.ToString();
			}
		}
	}
}
