/*
 * Holds the saved display settings of the back-testing strategy results grid: window id, stored
 * grid layout text, column and row behaviour, the visible column keys, header colours and
 * per-column colours. The constructor fills every setting with a default and ends by calling
 * SetThemeColors, which takes the header colours from the current application theme. The Color
 * properties go through clsXMLColor when the object is written to XML.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Xml.Serialization;
using ObtaRia;
using Common;

namespace TickerChartLive_Properties
{
	[Serializable]
	public class clsBackTesting_Screen_Strategy_Properties : clsTabProperties
	{
		private string _WindowGUID;
		private string _IGridLayout;
		private bool _ColumnsAutoFill;
		private int _FreezeColumnIndex;
		private int _RowHeight;
		private bool _RowMode;
		private bool _ShowAlertsColumn;
		private string[] _VisibleColumns;
		private Color _Header_BackColor1;
		private Color _Header_BackColor2;
		private Color _Header_ForeColor;
		private clsMarketWatchColumnsColors _ColumnsColors;

		public override string WindowGUID
		{
			get { return _WindowGUID; }
			set { _WindowGUID = value; }
		}

		/// <summary>
		/// The name of the columns page in the properties dialog's settings list, which the
		/// dialog opens on; it is not saved.
		/// </summary>
		[XmlIgnore]
		public string arColTabDir
		{
			get { return "الأعمدة"; }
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

		public int FreezeColumnIndex
		{
			get { return _FreezeColumnIndex; }
			set { _FreezeColumnIndex = value; }
		}

		public int RowHeight
		{
			get { return _RowHeight; }
			set { _RowHeight = value; }
		}

		public bool RowMode
		{
			get { return _RowMode; }
			set { _RowMode = value; }
		}

		public bool ShowAlertsColumn
		{
			get { return _ShowAlertsColumn; }
			set { _ShowAlertsColumn = value; }
		}

		public string[] VisibleColumns
		{
			get { return _VisibleColumns; }
			set { _VisibleColumns = value; }
		}

		/// <summary>
		/// XmlSerializer writes and reads this Color as a clsXMLColor element instead of as a plain
		/// Color.
		/// </summary>
		[XmlElementAttribute(Type = typeof(clsXMLColor))]
		public Color Header_BackColor1
		{
			get { return _Header_BackColor1; }
			set { _Header_BackColor1 = value; }
		}
		[XmlElementAttribute(Type = typeof(clsXMLColor))]
		public Color Header_BackColor2
		{
			get { return _Header_BackColor2; }
			set { _Header_BackColor2 = value; }
		}
		[XmlElementAttribute(Type = typeof(clsXMLColor))]
		public Color Header_ForeColor
		{
			get { return _Header_ForeColor; }
			set { _Header_ForeColor = value; }
		}

		public clsMarketWatchColumnsColors ColumnsColors
		{
			get { return _ColumnsColors; }
			set { _ColumnsColors = value; }
		}


		public clsBackTesting_Screen_Strategy_Properties()
		{
			WindowGUID = "";

			IGridLayout = "";

			// Default layout: columns stretch to fill the grid, none are frozen, rows are 21
			// pixels high, and row mode and the alerts column are on.
			ColumnsAutoFill = true;

			FreezeColumnIndex = 0;

			RowHeight = 21;

			RowMode = true;

			ShowAlertsColumn = true;

			// Default column set, in display order: the keys the screen writes its cells under.
			VisibleColumns = new string[] {
				"title" ,
				"Total_Transactions" ,
				"Win_Transactions" ,
				"Loss_Transactions" ,
				"Net_Profit" ,
				"Absolute_Performance" ,
				"BuyAndHold_Performance" ,
				"Avg_Bars_Held" ,
				"Profit_Factor" ,
				"CAR"
			};

			// Runs last, so the header colours come from whichever theme is current when the
			// object is built.
			SetThemeColors();
		}

		public override void SetThemeColors()
		{
			// The base class applies its own theme settings before the grid header colours below
			// are set.
			base.SetThemeColors();

			Header_BackColor1 = ObtaRia.Main.CurrentTheme.Grid_Header_BackColor1;
			Header_BackColor2 = ObtaRia.Main.CurrentTheme.Grid_Header_BackColor2;
			Header_ForeColor = ObtaRia.Main.CurrentTheme.Grid_Header_ForeColor;

			// Each call replaces ColumnsColors with a new default instance, so any column colours
			// set or loaded before the call are lost.
			ColumnsColors = new clsMarketWatchColumnsColors();
		}
	}
}
