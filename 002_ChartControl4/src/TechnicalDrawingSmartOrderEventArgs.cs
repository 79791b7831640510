/*
 * Event data holding a single read/write flag, IsAllowedToHaveSmartOrder, which starts as false.
 */
using System;
namespace ChartControl4
{
	public class TechnicalDrawingSmartOrderEventArgs : EventArgs
	{
		private bool _isAllowedToHaveSmartOrder;
		public bool IsAllowedToHaveSmartOrder
		{
			get
			{
				return this._isAllowedToHaveSmartOrder;
			}
			set
			{
				this._isAllowedToHaveSmartOrder = value;
			}
		}
	}
}
