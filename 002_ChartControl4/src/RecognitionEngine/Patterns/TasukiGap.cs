/*
 * Detects the Tasuki gap by setting a nearness factor of 0.1 and calling TA-Lib's
 * Core.CdlTasukiGap. It returns the begin index, count and flags that TA-Lib produces.
 */
using ObtaRia;
using TicTacTec.TA.Library;

namespace ChartControl4.RecognitionEngine.Patterns
{
	public class TasukiGap : Pattern
	{
		/// <summary>
		/// Returns 2 because TA-Lib reports this three-candle pattern on its last candle, which
		/// leaves two candles to the left.
		/// </summary>
		public override int LeftCandlesShift
		{
			get
			{
				return 2;
			}
		}

		public TasukiGap()
		{
			base.Color = ObtaRia.Main.CurrentTheme.Pattern_BackColors[10];
			base.Name = "TasukiGap";
		}

		protected override Pattern.TALibResult _DO_Execute(int start, int end, double[] open, double[] close, double[] high, double[] low, out int pattern_start, out int pattern_count)
		{
			this.initNear(0.1);
			int[] matchedCandles = new int[open.Length];
			this._executionResult.Result = Core.CdlTasukiGap(start, end, open, high, low, close, out pattern_start, out pattern_count, matchedCandles);
			return new Pattern.TALibResult(pattern_start, pattern_count, matchedCandles);
		}
	}
}
