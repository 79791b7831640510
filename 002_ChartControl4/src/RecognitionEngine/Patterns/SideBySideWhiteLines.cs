/*
 * Detects side-by-side white lines through TA-Lib's Core.CdlGapSideSideWhite after setting two
 * factors. It tightens the base match check by rejecting a bar with no price range.
 */
using ObtaRia;
using TicTacTec.TA.Library;

namespace ChartControl4.RecognitionEngine.Patterns
{
	public class SideBySideWhiteLines : Pattern
	{
		public override int LeftCandlesShift
		{
			get
			{
				return 2;
			}
		}

		public SideBySideWhiteLines()
		{
			base.Color = ObtaRia.Main.CurrentTheme.Pattern_BackColors[12];
			base.Name = "SideBySideWhiteLines";
		}

		protected override Pattern.TALibResult _DO_Execute(int start, int end, double[] open, double[] close, double[] high, double[] low, out int pattern_start, out int pattern_count)
		{
			this.initNear(0.05);
			this.initEqual(0.05);
			// The flag array is sized to the whole input, which covers the at most end - start + 1
			// values TA-Lib writes.
			int[] matchedCandles = new int[open.Length];
			this._executionResult.Result = Core.CdlGapSideSideWhite(start, end, open, high, low, close, out pattern_start, out pattern_count, matchedCandles);
			return new Pattern.TALibResult(pattern_start, pattern_count, matchedCandles);
		}

		protected override bool ValidateMatch(int start, int end, double[] open, double[] close, double[] high, double[] low)
		{
			bool hasRange;
			// hasRange is false only when open, close, high and low at start are all equal, for
			// example 10/10/10/10. The && then skips the base check entirely.
			if (close[start] != open[start] || high[start] != open[start])
			{
				hasRange = true;
			}
			else
			{
				hasRange = (low[start] != close[start]);
			}
			return (hasRange && base.ValidateMatch(start, end, open, close, high, low));
		}
	}
}
