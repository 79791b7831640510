/*
 * Formats an integer depth value through ConversionUtils with COMMAS_FILTER_FORMAT and shows
 * int.MaxValue as "--" and an unset value as EMPTY_TEXT. It caches the text until the next
 * SetValue.
 */
namespace Common.MarketDepth
{
	public class MarketDepthIntegerFieldInfo : MarketDepthBaseFieldInfo<int>
	{
		public MarketDepthIntegerFieldInfo(string name)
            : base(name)
        {
		}

		public override string FormattedValue()
		{
			if (string.IsNullOrEmpty(_FormattedValue))
			{
				if (base.HasValue)
				{
					_FormattedValue = ((base.Value != int.MaxValue) ? ConversionUtils.ToString(base.Value, TextUtils.COMMAS_FILTER_FORMAT) : "--");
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
