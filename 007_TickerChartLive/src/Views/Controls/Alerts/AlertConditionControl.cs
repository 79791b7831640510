/*
 * Defines one parameter holder per alert type and an abstract base control that turns a holder
 * into the matching condition editor. Each holder derives from AlertParams, so it always carries
 * the shared clsAlertInfo, and adds the fields its editor needs: a price for normal alerts,
 * filter, watchlist and sector IDs for filter alerts, and chart, symbol and interval data for
 * technical and trend-line alerts. CreateConditionControl reads AlertInfo.AlertType and builds a
 * concrete editor, using a fresh holder when the one passed in is of the wrong subtype. Editors
 * report edits through ConditionChangedEvent and are read back through GetAlertCondition and
 * IsValidCondition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using TickerChartLive;
using TickerChartLive_Properties;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views;
using TickerChartLive.Views.Controls.Alerts;

namespace TickerChartLive.Views.Controls.Alerts
{
/// <summary>
/// Shared base of every holder; the property is read-write, so the alert info can be swapped after
/// construction.
/// </summary>
public class AlertParams
{

	private clsAlertInfo _alertInfo;

	public clsAlertInfo AlertInfo
	{
		get
		{
			return _alertInfo;
		}
		set
		{
			_alertInfo = value;
		}
	}

	public AlertParams(clsAlertInfo alertInfo)
	{
		AlertInfo = alertInfo;
	}
}
/// <summary>
/// The single-argument constructor leaves Price at 0.
/// </summary>
public class NormalAlertParams : AlertParams
{

	public double Price;

	public NormalAlertParams(clsAlertInfo alertInfo) : base(alertInfo)
	{
	}

	public NormalAlertParams(clsAlertInfo alertInfo, double price) : base(alertInfo)
	{
		this.Price = price;
	}
}
/// <summary>
/// The single-argument constructor leaves all three IDs null and AlertOnEnter false.
/// </summary>
public class FilterAlertParams : AlertParams
{

	public string FilterID;
	public string WatchlistID;
	public string SectorID;
	public bool AlertOnEnter;

	public FilterAlertParams(clsAlertInfo alertInfo) : base(alertInfo)
	{
	}

	public FilterAlertParams(clsAlertInfo alertInfo, string filterID, string watchlistID, string sectorID, bool alertOnEnter) : base(alertInfo)
	{
		this.FilterID = filterID;
		this.WatchlistID = watchlistID;
		this.SectorID = sectorID;
		this.AlertOnEnter = alertOnEnter;
	}
}
/// <summary>
/// The single-argument constructor leaves the indicators, guid and symbol null, Price and
/// IntervalRepeat 0, and the enums at their default members.
/// </summary>
public class TechnicalAlertParams : AlertParams
{

	public ChartAlertIndicators ChartIndicators;

	public double Price;

	public string ChartGuid;
	public string Symbol;
	public EnumIntervals Interval;
	public int IntervalRepeat;
	public EnumPeriods Period;

	public TechnicalAlertParams(clsAlertInfo alertInfo) : base(alertInfo)
	{
	}

	public TechnicalAlertParams(clsAlertInfo alertInfo, ChartAlertIndicators chartIndicators, double price, string chartGuid, string symbol, EnumIntervals interval, int intervalRepeat, EnumPeriods period) : base(alertInfo)
	{
		this.ChartIndicators = chartIndicators;
		this.Price = price;
		this.ChartGuid = chartGuid;
		this.Symbol = symbol;
		this.Interval = interval;
		this.IntervalRepeat = intervalRepeat;
		this.Period = period;
	}
}
/// <summary>
/// Describes the chart drawing the alert follows: two anchor dates and prices, extension and flip
/// flags, log scale, control points and a split map keyed by float. The single-argument constructor
/// leaves all of these at their defaults.
/// </summary>
public class TrendAlertParams : AlertParams
{

	public string DrawingID;
	public string DrawingType;
	public string InitMethod;
	public DateTime Date1;
	public DateTime Date2;
	public double Price1;
	public double Price2;
	public bool ExtendLeft;
	public bool ExtendRight;
	public bool IsPointFliped;
	public bool Logarithmic;

	public string ChartGuid;
	public string Symbol;
	public EnumIntervals Interval;
	public int IntervalRepeat;
	public EnumPeriods Period;

	public TickerChartLib.ObjectPoint[] ControlPoints;
	public Dictionary<float, double> Splits;
	public TrendAlertParams(clsAlertInfo alertInfo) : base(alertInfo)
	{
	}

	public TrendAlertParams(clsAlertInfo alertInfo, string drawingID, string drawingType, string initMethod, DateTime date1, DateTime date2, double price1, double price2, bool extendLeft, bool extendRight, bool isPointFliped, bool logarithmic, string chartGuid, string symbol, EnumIntervals interval, int intervalRepeat, EnumPeriods period, TickerChartLib.ObjectPoint[] controlPoints, Dictionary<float, double> splits) : base(alertInfo)
	{
		this.DrawingID = drawingID;
		this.DrawingType = drawingType;
		this.InitMethod = initMethod;
		this.Date1 = date1;
		this.Date2 = date2;
		this.Price1 = price1;
		this.Price2 = price2;
		this.ExtendLeft = extendLeft;
		this.ExtendRight = extendRight;
		this.IsPointFliped = isPointFliped;
		this.Logarithmic = logarithmic;
		this.ChartGuid = chartGuid;
		this.Symbol = symbol;
		this.Interval = interval;
		this.IntervalRepeat = intervalRepeat;
		this.Period = period;
		this.ControlPoints = controlPoints;
		this.Splits = splits;
	}
}

/// <summary>
/// Base class for the per-type condition editors, which can be created only through subclasses or
/// CreateConditionControl.
/// </summary>
public abstract class AlertConditionControl : UserControl
{
	public delegate void DelegateConditionChanged();
	public abstract event DelegateConditionChanged ConditionChangedEvent;

	protected AlertConditionControl()
	{
	}

	/// <summary>
	/// Subclasses implement this for an alertInfo supplied by the caller, with a flag for whether
	/// an existing alert is being edited.
	/// </summary>
	public abstract void GetAlertCondition(clsAlertInfo alertInfo, bool inEditMode);
	/// <summary>
	/// The out message lets the caller show why a condition was rejected.
	/// </summary>
	public abstract bool IsValidCondition(out string errorMessage);
	/// <summary>
	/// The editor is chosen by AlertInfo.AlertType, not by the runtime type of alertParams. For
	/// example, a FILTER alert passed as NormalAlertParams gets a new FilterAlertParams that keeps
	/// only the alert info, with null IDs and AlertOnEnter false. A null alertParams or AlertInfo
	/// throws NullReferenceException on the first line.
	/// </summary>
	public static AlertConditionControl CreateConditionControl(AlertParams alertParams)
	{
		AlertType alertType = alertParams.AlertInfo.AlertType;
		switch (alertType)
		{
			case AlertType.TECHNICAL:
			{
				TechnicalAlertParams technicalAlertParams;
				// A mismatched holder is replaced rather than cast, because the as cast would give
				// null.
				if (! (alertParams is TechnicalAlertParams))
				{
					technicalAlertParams = new TechnicalAlertParams(alertParams.AlertInfo);
				}
				else
				{
					technicalAlertParams = alertParams as TechnicalAlertParams;
				}
				return new ChartAlertConditionControl(technicalAlertParams);
			}
			case AlertType.FILTER:
			{
				FilterAlertParams filterAlertParams;
				if (! (alertParams is FilterAlertParams))
				{
					filterAlertParams = new FilterAlertParams(alertParams.AlertInfo);
				}
				else
				{
					filterAlertParams = alertParams as FilterAlertParams;
				}
				return new FilterAlertConditionControl(filterAlertParams);
			}
			case AlertType.TrendLine:
			{
				TrendAlertParams trendAlertParams;
				if (! (alertParams is TrendAlertParams))
				{
					trendAlertParams = new TrendAlertParams(alertParams.AlertInfo);
				}
				else
				{
					trendAlertParams = alertParams as TrendAlertParams;
				}
				return new TrendLineAlertConditionControl(trendAlertParams);
			}
			case AlertType.NORMAL:
			{
				NormalAlertParams normalAlertParams;
				if (! (alertParams is NormalAlertParams))
				{
					normalAlertParams = new NormalAlertParams(alertParams.AlertInfo);
				}
				else
				{
					normalAlertParams = alertParams as NormalAlertParams;
				}
				return new NormalAlertConditionControl(normalAlertParams);
			}
			default:
				// Other alert types get no editor, so callers must handle a null result.
				return null;
		}
	}
	private IContainer components;

	/// <summary>
	/// Disposes the designer container only on an explicit dispose, then lets UserControl release
	/// its handle.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Size = new System.Drawing.Size(376, 200);
	}
}}
