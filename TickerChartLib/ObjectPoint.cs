using System;
using System.Globalization;
using System.Xml.Serialization;

namespace TickerChartLib
{
	/// <summary>
	/// A point in chart coordinates: X is the bar's date as an OLE Automation date, Y the price.
	/// Drawing objects keep their control points in these, so they stay on their bars and prices
	/// when the chart scrolls or rescales. A value type: copying a point copies its coordinates.
	/// </summary>
	public struct ObjectPoint
	{
		public static readonly ObjectPoint Empty = new ObjectPoint();

		private double x;
		private double y;

		public ObjectPoint(double x, double y)
		{
			this.x = x;
			this.y = y;
		}

		[XmlAttribute]
		public double X
		{
			get { return x; }
			set { x = value; }
		}

		[XmlAttribute]
		public double Y
		{
			get { return y; }
			set { y = value; }
		}

		public override bool Equals(object obj)
		{
			if (!(obj is ObjectPoint))
			{
				return false;
			}
			ObjectPoint other = (ObjectPoint)obj;
			return x.Equals(other.x) && y.Equals(other.y);
		}

		public override int GetHashCode()
		{
			return x.GetHashCode() ^ y.GetHashCode();
		}

		public override string ToString()
		{
			return x.ToString(CultureInfo.InvariantCulture) + "," + y.ToString(CultureInfo.InvariantCulture);
		}
	}
}
