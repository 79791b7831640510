/*
 * Wraps TA-Lib's separating lines detector as a Pattern. It passes three factors to the base init
 * helpers, runs Core.CdlSeperatingLines over bars start to end, and returns TA-Lib's begin index,
 * match count and per-bar flags.
 */
using ObtaRia;
using TicTacTec.TA.Library;

namespace ChartControl4.RecognitionEngine.Patterns
{
	public class SeparatingLines : Pattern
	{
		public override int LeftCandlesShift
		{
			get
			{
				return 1;
			}
		}

		public SeparatingLines()
		{
			base.Color = ObtaRia.Main.CurrentTheme.Pattern_BackColors[14];
			base.Name = "SeparatingLines";
		}

		protected override Pattern.TALibResult _DO_Execute(int start, int end, double[] open, double[] close, double[] high, double[] low, out int pattern_start, out int pattern_count)
		{
			initBodyLong(0.8);
			this.initShadowVeryShort(0.1);
			this.initEqual(0.05);
			int[] matchedCandles = new int[open.Length];
			// The override receives close before high and low, and this call reorders them to
			// TA-Lib's open, high, low, close.
			this._executionResult.Result = Core.CdlSeperatingLines(start, end, open, high, low, close, out pattern_start, out pattern_count, matchedCandles);
			return new Pattern.TALibResult(pattern_start, pattern_count, matchedCandles);
		}
	}
}
