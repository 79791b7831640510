/*
 * Supplies a lazily created, shared text tooltip reported as ToolTipType.SmartOrdersTextToolTip;
 * both show hooks are empty, so all display behaviour comes from CustomTextToolTip.
 */
using FenvoVo.ToolTips;

namespace TickerChartLive.Views.ToolTips.Trading
{
	public class SmartOrdersTextToolTip : CustomTextToolTip
	{
		private static SmartOrdersTextToolTip _instance;

		public override ToolTipType ToolTipType
		{
			get { return ToolTipType.SmartOrdersTextToolTip; }
		}

		/// <summary>
		/// Creates the tooltip on first access and builds a new one whenever the previous instance
		/// has been disposed.
		/// </summary>
		public static SmartOrdersTextToolTip Instance
		{
			get
			{
				if (SmartOrdersTextToolTip._instance == null || SmartOrdersTextToolTip._instance.IsDisposed)
				{
					SmartOrdersTextToolTip._instance = new SmartOrdersTextToolTip();
				}
				return SmartOrdersTextToolTip._instance;
			}
		}

		public override void HandleToolTipOnShown()
		{
		}

		public override void HandleToolTipBeforeShown()
		{
		}
	}
}
