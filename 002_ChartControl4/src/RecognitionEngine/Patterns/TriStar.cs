/*
 * Detects the tri-star with TA-Lib's Core.CdlTristar after setting a doji body factor of 0.005. It
 * overrides the right shift to 0 and rejects matches whose bar at start has no price range.
 */
using ObtaRia;
using TicTacTec.TA.Library;

namespace ChartControl4.RecognitionEngine.Patterns
{
	public class TriStar : Pattern
	{
		public override int LeftCandlesShift
		{
			get
			{
				return 2;
			}
		}

		/// <summary>
		/// Returns 0 in place of the base-class value. No other pattern in these classes overrides
		/// this property.
		/// </summary>
		public override int RightCandlesShift
		{
			get
			{
				return 0;
			}
		}

		public TriStar()
		{
			base.Color = ObtaRia.Main.CurrentTheme.Pattern_BackColors[2];
			base.Name = "TriStar";
		}

		protected override Pattern.TALibResult _DO_Execute(int start, int end, double[] open, double[] close, double[] high, double[] low, out int pattern_start, out int pattern_count)
		{
			this.initBodyDoji(0.005);
			int[] matchedCandles = new int[open.Length];
			this._executionResult.Result = Core.CdlTristar(start, end, open, high, low, close, out pattern_start, out pattern_count, matchedCandles);
			return new Pattern.TALibResult(pattern_start, pattern_count, matchedCandles);
		}

		protected override bool ValidateMatch(int start, int end, double[] open, double[] close, double[] high, double[] low)
		{
			bool hasRange;
			// Only a bar with open, close, high and low all equal fails this check, for example
			// 5/5/5/5. In that case base.ValidateMatch is never called.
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
