/*
 * Detects the stalled pattern by setting four factors through the base init helpers and running
 * TA-Lib's Core.CdlStalledPattern on bars start to end. The results are returned as a TALibResult.
 */
using ObtaRia;
using TicTacTec.TA.Library;

namespace ChartControl4.RecognitionEngine.Patterns
{
	public class StalledPattern : Pattern
	{
		public override int LeftCandlesShift
		{
			get
			{
				return 2;
			}
		}

		public StalledPattern()
		{
			// Palette entry 1 is also used by ThreeMethods and UpsideGapTwoCrows, so these
			// patterns share a color.
			base.Color = ObtaRia.Main.CurrentTheme.Pattern_BackColors[1];
			base.Name = "StalledPattern";
		}

		protected override Pattern.TALibResult _DO_Execute(int start, int end, double[] open, double[] close, double[] high, double[] low, out int pattern_start, out int pattern_count)
		{
			int[] matchedCandles = new int[open.Length];
			this.initBodyLong(0.7);
			this.initNear(0.1);
			this.initBodyShort(0.4);
			this.initShadowVeryShort(0.2);
			this._executionResult.Result = Core.CdlStalledPattern(start, end, open, high, low, close, out pattern_start, out pattern_count, matchedCandles);
			return new Pattern.TALibResult(pattern_start, pattern_count, matchedCandles);
		}
	}
}
