/*
 * Holds the saved settings of a company strategy report window: window GUID, link colour, title,
 * symbol and the report interval, each a plain get/set over a private field.
 */
using System;
using TickerChartDocking.Docking;
using ObtaRia;
using Common;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace TickerChartLive_Properties
{
	[Serializable]
	public class clsCompanyStrategyReportProperties : clsTabProperties
	{
		private string _WindowGUID;
		private AutoLinkColor _AutoLink;
		private string _Title;
		private string _Symbol;
		private string _TechnicalReportInterval;

		public override string WindowGUID
		{
			get { return _WindowGUID; }
			set { _WindowGUID = value; }
		}

		public AutoLinkColor AutoLink
		{
			get { return _AutoLink; }
			set { _AutoLink = value; }
		}

		public string Title
		{
			get { return _Title; }
			set { _Title = value; }
		}

		public string Symbol
		{
			get { return _Symbol; }
			set { _Symbol = value; }
		}


		public string TechnicalReportInterval
		{
			get { return _TechnicalReportInterval; }
			set { _TechnicalReportInterval = value; }
		}

		/// <summary>
		/// Sets the string fields directly to empty strings and the interval to the base class's
		/// "1D" constant; AutoLink is not assigned, so it keeps the zero value of AutoLinkColor,
		/// and SetThemeColors is not called.
		/// </summary>
		public clsCompanyStrategyReportProperties()
			: base()
		{
			_WindowGUID = "";
			_Title = "";
			_Symbol = "";

			TechnicalReportInterval = UserConfigWindow_Default_Technical_Interval;
		}


	}
}
