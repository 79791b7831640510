/*
 * Holds an integer maximum and minimum that are fixed at construction, since both setters are
 * private. The constructor takes the maximum first.
 */
namespace FenvoVo
{
	internal class IntegerTypeMin_Max
	{
		private int _MaxValue;

		private int _MinValue;

		public int MaxValue
		{
			get
			{
				return this._MaxValue;
			}
			private set
			{
				this._MaxValue = value;
			}
		}

		public int MinValue
		{
			get
			{
				return this._MinValue;
			}
			private set
			{
				this._MinValue = value;
			}
		}

		public IntegerTypeMin_Max(int maxValue, int minValue)
		{
			this.MaxValue = maxValue;
			this.MinValue = minValue;
		}
	}
}
