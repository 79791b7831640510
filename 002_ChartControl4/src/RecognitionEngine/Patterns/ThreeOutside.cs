/*
 * Detects three outside up or down by calling TA-Lib's Core.Cdl3Outside directly. No base init
 * helper is called first.
 */
using ObtaRia;
using TicTacTec.TA.Library;

namespace ChartControl4.RecognitionEngine.Patterns
{
	public class ThreeOutside : Pattern
	{
		public override int LeftCandlesShift
		{
			get
			{
				return 2;
			}
		}

		public ThreeOutside()
		{
			base.Color = ObtaRia.Main.CurrentTheme.Pattern_BackColors[6];
			base.Name = "ThreeOutside";
		}

		protected override Pattern.TALibResult _DO_Execute(int start, int end, double[] open, double[] close, double[] high, double[] low, out int pattern_start, out int pattern_count)
		{
			int[] matchedCandles = new int[open.Length];
			// Positive flags mark the up form and negative flags mark the down form. The RetCode
			// is kept in _executionResult.Result.
			this._executionResult.Result = Core.Cdl3Outside(start, end, open, high, low, close, out pattern_start, out pattern_count, matchedCandles);
			return new Pattern.TALibResult(pattern_start, pattern_count, matchedCandles);
		}
	}
}
