/*
 * Holds a quantity together with a flag saying whether the tooltip should close, both exposed as
 * plain read/write properties.
 */
using Common;

namespace TickerChartLive.Views.ToolTips.Trading
{
	public class QuantityChangedEventArgs
	{
		private int m_Quantity;

		private bool m_NeedToCloseToolTip;

		public int Quantity
		{
			get
			{
				return this.m_Quantity;
			}
			set
			{
				this.m_Quantity = value;
			}
		}

		public bool NeedToCloseToolTip
		{
			get
			{
				return this.m_NeedToCloseToolTip;
			}
			set
			{
				this.m_NeedToCloseToolTip = value;
			}
		}

		/// <summary>
		/// Leaves the tooltip open by defaulting the close flag to false.
		/// </summary>
		public QuantityChangedEventArgs(int quantity) : this(quantity, false)
		{
		}

		public QuantityChangedEventArgs(int quantity, bool needToCloseToolTip)
		{
			this.Quantity = quantity;
			this.NeedToCloseToolTip = needToCloseToolTip;
		}
	}
}
