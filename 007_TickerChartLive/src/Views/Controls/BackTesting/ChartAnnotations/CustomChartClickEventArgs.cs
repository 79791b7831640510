/*
 * Carries the OLE Automation date (a double) picked on the chart to handlers of a chart-click
 * event.
 */
using System;

namespace TickerChartLive.Views.Controls.BackTesting.ChartAnnotations;

public class CustomChartClickEventArgs : EventArgs
{
	private double _DoubleDate;

	public double DoubleDate
	{
		get
		{
			return _DoubleDate;
		}
		private set
		{
			_DoubleDate = value;
		}
	}

	public CustomChartClickEventArgs(double dDate)
	{
		DoubleDate = dDate;
	}
}
