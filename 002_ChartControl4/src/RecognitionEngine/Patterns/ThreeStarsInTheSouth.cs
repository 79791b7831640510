/*
 * Detects three stars in the south by setting four body and shadow factors through the base
 * helpers and then calling TA-Lib's Core.Cdl3StarsInSouth over bars start to end.
 */
using ObtaRia;
using TicTacTec.TA.Library;

namespace ChartControl4.RecognitionEngine.Patterns
{
	public class ThreeStarsInTheSouth : Pattern
	{
		public override int LeftCandlesShift
		{
			get
			{
				return 2;
			}
		}

		public ThreeStarsInTheSouth()
		{
			base.Color = ObtaRia.Main.CurrentTheme.Pattern_BackColors[4];
			base.Name = "ThreeStarsInTheSouth";
		}

		protected override Pattern.TALibResult _DO_Execute(int start, int end, double[] open, double[] close, double[] high, double[] low, out int pattern_start, out int pattern_count)
		{
			this.initBodyLong(0.7);
			this.initShadowVeryShort(0.2);
			this.initBodyShort(0.4);
			this.initShadowVeryLong(0.2);
			int[] matchedCandles = new int[open.Length];
			// pattern_start is the first bar TA-Lib could evaluate, and pattern_count is the
			// number of flags it wrote starting from that bar.
			this._executionResult.Result = Core.Cdl3StarsInSouth(start, end, open, high, low, close, out pattern_start, out pattern_count, matchedCandles);
			return new Pattern.TALibResult(pattern_start, pattern_count, matchedCandles);
		}
	}
}
