/*
 * Detects the thrusting pattern by setting an equality factor of 0.1 and calling TA-Lib's
 * Core.CdlThrusting. It returns the begin index, count and flags.
 */
using ObtaRia;
using TicTacTec.TA.Library;

namespace ChartControl4.RecognitionEngine.Patterns
{
	public class Thrusting : Pattern
	{
		public override int LeftCandlesShift
		{
			get
			{
				return 1;
			}
		}

		public Thrusting()
		{
			// Palette entry 8 is also used by ThreeInside, so both patterns get the same color.
			base.Color = ObtaRia.Main.CurrentTheme.Pattern_BackColors[8];
			base.Name = "Thrusting";
		}

		protected override Pattern.TALibResult _DO_Execute(int start, int end, double[] open, double[] close, double[] high, double[] low, out int pattern_start, out int pattern_count)
		{
			int[] matchedCandles = new int[open.Length];
			this.initEqual(0.1);
			this._executionResult.Result = Core.CdlThrusting(start, end, open, high, low, close, out pattern_start, out pattern_count, matchedCandles);
			return new Pattern.TALibResult(pattern_start, pattern_count, matchedCandles);
		}
	}
}
