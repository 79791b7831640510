/*
 * Base for one named market-depth value that records whether it was ever set and keeps its
 * formatted text in _FormattedValue for subclasses to cache.
 */
namespace Common.MarketDepth
{
	public abstract class MarketDepthBaseFieldInfo<T>
	{
		private string _name;

		private T _value;

		private bool _hasValue;

		protected string _FormattedValue;

		public string Name
		{
			get
			{
				return _name;
			}
			private set
			{
				_name = value;
			}
		}

		public T Value
		{
			get
			{
				return _value;
			}
			private set
			{
				_value = value;
			}
		}

		public bool HasValue
		{
			get
			{
				return _hasValue;
			}
			private set
			{
				_hasValue = value;
			}
		}

		public MarketDepthBaseFieldInfo(string name)
		{
			Name = name;
		}

		public void SetValue(T value)
		{
			Value = value;
			// Clearing the cache makes the next FormattedValue call rebuild the text from the new
			// value; HasValue is never reset to false.
			_FormattedValue = null;
			HasValue = true;
		}

		public abstract string FormattedValue();
	}
}
