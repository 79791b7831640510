/*
 * Detects both rising and falling three methods in one pass via TA-Lib's Core.CdlRiseFall3Methods,
 * after setting short and long body factors.
 */
using ObtaRia;
using TicTacTec.TA.Library;

namespace ChartControl4.RecognitionEngine.Patterns
{
	public class ThreeMethods : Pattern
	{
		/// <summary>
		/// Returns 4 because TA-Lib flags this five-candle pattern on its last candle.
		/// </summary>
		public override int LeftCandlesShift
		{
			get
			{
				return 4;
			}
		}

		public ThreeMethods()
		{
			base.Color = ObtaRia.Main.CurrentTheme.Pattern_BackColors[1];
			base.Name = "Three Methods";
		}

		protected override Pattern.TALibResult _DO_Execute(int start, int end, double[] open, double[] close, double[] high, double[] low, out int pattern_start, out int pattern_count)
		{
			int[] matchedCandles = new int[open.Length];
			this.initBodyShort(0.6);
			this.initBodyLong(0.7);
			this._executionResult.Result = Core.CdlRiseFall3Methods(start, end, open, high, low, close, out pattern_start, out pattern_count, matchedCandles);
			return new Pattern.TALibResult(pattern_start, pattern_count, matchedCandles);
		}
	}
}
