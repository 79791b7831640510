/*
 * Formats a double depth value with nine decimal places, shows NaN as "--" and an unset value as
 * EMPTY_TEXT, and caches the result until the next SetValue.
 */
namespace Common.MarketDepth
{
	public class MarketDepthDoubleFieldInfo : MarketDepthBaseFieldInfo<double>
	{
		public MarketDepthDoubleFieldInfo(string name)
            : base(name)
        {
		}

		public override string FormattedValue()
		{
			if (string.IsNullOrEmpty(_FormattedValue))
			{
				if (base.HasValue)
				{
					_FormattedValue = ((!double.IsNaN(base.Value)) ? ConversionUtils.ToString(base.Value, "0.000000000") : "--");
				}
				else
				{
					_FormattedValue = TextUtils.EMPTY_TEXT;
				}
			}
			return _FormattedValue;
		}
	}
}
