using System;
using System.ComponentModel;
using System.Globalization;
using System.Drawing.Design;
using TickerChartLib;

namespace RalreVel.TickerDrawing
{
	/// <summary>
	/// Converter class that converts an ObjectPoint array into a string, for use in
	/// the properties box only.
	/// </summary>
	public class PointArrayConverter : ArrayConverter
	{
		public PointArrayConverter()
		{

		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// A null destination type is reported as convertible, so the grid can ask before it
			// knows the target type.
			if(destinationType==null || destinationType == typeof(string) )
				return true;
			return base.CanConvertTo (context,destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if( destinationType == typeof(string) && value is ObjectPoint[])
			{
				
				// Shows only the element count, for example three points give "3 SELECTED"; the
				// point values themselves are never listed.
				return  (value as ObjectPoint[]).Length.ToString()+" SELECTED";
			}
			return base.ConvertTo (context, culture, value, destinationType);
		}
	}
}
