/*
 * Detects three black crows through TA-Lib's Core.Cdl3BlackCrows after one shadow factor is set.
 * The flags come back in a TALibResult.
 */
using ObtaRia;
using TicTacTec.TA.Library;

namespace ChartControl4.RecognitionEngine.Patterns
{
	public class ThreeBlackCrows : Pattern
	{
		public override int LeftCandlesShift
		{
			get
			{
				return 2;
			}
		}

		public ThreeBlackCrows()
		{
			base.Color = ObtaRia.Main.CurrentTheme.Pattern_BackColors[9];
			base.Name = "ThreeBlackCrows";
		}

		protected override Pattern.TALibResult _DO_Execute(int start, int end, double[] open, double[] close, double[] high, double[] low, out int pattern_start, out int pattern_count)
		{
			this.initShadowVeryShort(0.2);
			int[] matchedCandles = new int[open.Length];
			// TA-Lib flags this bearish pattern with negative values and writes zero where there
			// is no match, so nonzero entries in matchedCandles mark hits.
			this._executionResult.Result = Core.Cdl3BlackCrows(start, end, open, high, low, close, out pattern_start, out pattern_count, matchedCandles);
			return new Pattern.TALibResult(pattern_start, pattern_count, matchedCandles);
		}
	}
}
