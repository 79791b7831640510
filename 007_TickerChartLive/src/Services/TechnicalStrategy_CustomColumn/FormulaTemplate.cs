/*
 * Holds a formula equation and its parameter strings in serializable form; the constructor starts
 * both empty rather than null, so readers need no null checks.
 */
using System;
using System.Collections.Generic;
namespace TickerChartLive.Services.TechnicalStrategy_CustomColumn
{
	[Serializable]
	public class FormulaTemplate
	{
		private string m_Equation;

		private List<string> m_Parameters;

		public string Equation
		{
			get
			{
				return this.m_Equation;
			}
			set
			{
				this.m_Equation = value;
			}
		}

		public List<string> Parameters
		{
			get
			{
				return this.m_Parameters;
			}
			set
			{
				this.m_Parameters = value;
			}
		}

		public FormulaTemplate()
		{
			this.Equation = string.Empty;
			this.Parameters = new List<string>();
		}
	}
}
