/*
 * Detects the shooting star candlestick by passing four factors to the base init helpers and then
 * calling TA-Lib's Core.CdlShootingStar over bars start to end. The begin index, match count and
 * flag array are wrapped in a TALibResult.
 */
using ObtaRia;
using TicTacTec.TA.Library;

namespace ChartControl4.RecognitionEngine.Patterns
{
	public class ShootingStar : Pattern
	{
		public override int LeftCandlesShift
		{
			get
			{
				return 1;
			}
		}

		public ShootingStar()
		{
			base.Color = ObtaRia.Main.CurrentTheme.Pattern_BackColors[13];
			base.Name = "ShootingStar";
		}

		protected override Pattern.TALibResult _DO_Execute(int start, int end, double[] open, double[] close, double[] high, double[] low, out int pattern_start, out int pattern_count)
		{
			this.initBodyShort(0.2);
			this.initShadowLong(0.7);
			this.initNear(0);
			this.initShadowVeryShort(0.05);
			int[] matchedCandles = new int[open.Length];
			// Entry j of matchedCandles belongs to input bar pattern_start + j, and TA-Lib's
			// RetCode is kept in _executionResult.
			this._executionResult.Result = Core.CdlShootingStar(start, end, open, high, low, close, out pattern_start, out pattern_count, matchedCandles);
			return new Pattern.TALibResult(pattern_start, pattern_count, matchedCandles);
		}
	}
}
