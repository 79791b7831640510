/*
 * Detects two crows by setting a long-body factor of 0.7 and running TA-Lib's Core.Cdl2Crows on
 * bars start to end. It returns the result range and flags.
 */
using ObtaRia;
using TicTacTec.TA.Library;

namespace ChartControl4.RecognitionEngine.Patterns
{
	public class TwoCrows : Pattern
	{
		public override int LeftCandlesShift
		{
			get
			{
				return 2;
			}
		}

		public TwoCrows()
		{
			// Palette entry 9 is shared with ThreeBlackCrows, so both patterns draw in the same
			// color.
			base.Color = ObtaRia.Main.CurrentTheme.Pattern_BackColors[9];
			base.Name = "TwoCrows";
		}

		protected override Pattern.TALibResult _DO_Execute(int start, int end, double[] open, double[] close, double[] high, double[] low, out int pattern_start, out int pattern_count)
		{
			this.initBodyLong(0.7);
			int[] matchedCandles = new int[open.Length];
			this._executionResult.Result = Core.Cdl2Crows(start, end, open, high, low, close, out pattern_start, out pattern_count, matchedCandles);
			return new Pattern.TALibResult(pattern_start, pattern_count, matchedCandles);
		}
	}
}
