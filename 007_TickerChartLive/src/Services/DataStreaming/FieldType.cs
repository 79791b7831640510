/*
 * Value types that a streamed field can hold, numbered 0 to 4.
 */
using System;

namespace TickerChartLive.Services.DataStreaming
{
	public enum FieldType
	{
		String,
		Double,
		Date,
		DateTime,
		Boolean
	}
}
