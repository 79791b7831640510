/*
 * Holds the saved settings of a technical strategy reports window: window GUID, link colour,
 * watchlist and sector IDs, title, report type, moving-average type, interval and grid layout. The
 * constructor sets every default and then calls SetThemeColors. This class does not override that
 * method, so the inherited version resets the tab colours to Color.Empty.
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
	public class clsTechnicalStrategyReportsProperties : clsTabProperties, IThemeProperties
	{
		private string _WindowGUID;
		private AutoLinkColor _AutoLink;
		private string _WatchlistID;
		private string _SectorID;
		private string _Title;
		private TechnicalReportType _TechnicalStrategyReportType;
		private TechnicalReport_MA_TYPE _TechnicalReport_MAType;
		private string _TechnicalReportInterval;
		private string _IGridLayout;
		private bool _ColumnsAutoFill;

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

		public string WatchlistID
		{
			get { return _WatchlistID; }
			set { _WatchlistID = value; }
		}

		public string SectorID
		{
			get { return _SectorID; }
			set { _SectorID = value; }
		}

		public string Title
		{
			get { return _Title; }
			set { _Title = value; }
		}

		public TechnicalReportType TechnicalStrategyReportType
		{
			get { return _TechnicalStrategyReportType; }
			set { _TechnicalStrategyReportType = value; }
		}

		public TechnicalReport_MA_TYPE TechnicalReport_MAType
		{
			get { return _TechnicalReport_MAType; }
			set { _TechnicalReport_MAType = value; }
		}

		public string TechnicalReportInterval
		{
			get { return _TechnicalReportInterval; }
			set { _TechnicalReportInterval = value; }
		}

		public string IGridLayout
		{
			get { return _IGridLayout; }
			set { _IGridLayout = value; }
		}

		public bool ColumnsAutoFill
		{
			get { return _ColumnsAutoFill; }
			set { _ColumnsAutoFill = value; }
		}
		/// <summary>
		/// ColumnsAutoFill is written by XmlSerializer only when GetNeedSerializeDefaultProperties
		/// returns true; otherwise the reloaded object keeps the constructor's value of true.
		/// </summary>
		public bool ShouldSerializeColumnsAutoFill()
		{
			return this.GetNeedSerializeDefaultProperties();
		}

		public clsTechnicalStrategyReportsProperties()
			: base()
		{
			WindowGUID = "";
			// A new window starts linked on the Red colour, whereas the company report classes
			// leave AutoLink as None or unset.
			AutoLink = AutoLinkColor.Red;
			WatchlistID = "";
			SectorID = "-1";
			Title = "";

			TechnicalStrategyReportType = TechnicalReportType.MA_Report;
			TechnicalReport_MAType = TechnicalReport_MA_TYPE.Simple_MA;
			// The interval is the literal "1D", the same value as the base constant
			// UserConfigWindow_Default_Technical_Interval that clsCompanyStrategyReportProperties
			// uses.
			TechnicalReportInterval = "1D";
			IGridLayout = "";
			ColumnsAutoFill = true;

			SetThemeColors();
		}

		
	}
}
