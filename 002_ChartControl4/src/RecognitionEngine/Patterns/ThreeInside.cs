/*
 * Detects three inside up or down by setting long and short body factors and then calling TA-Lib's
 * Core.Cdl3Inside on bars start to end.
 */
using ObtaRia;
using TicTacTec.TA.Library;

namespace ChartControl4.RecognitionEngine.Patterns
{
	public class ThreeInside : Pattern
	{
		public override int LeftCandlesShift
		{
			get
			{
				return 2;
			}
		}

		public ThreeInside()
		{
			base.Color = ObtaRia.Main.CurrentTheme.Pattern_BackColors[8];
			base.Name = "ThreeInside";
		}

		protected override Pattern.TALibResult _DO_Execute(int start, int end, double[] open, double[] close, double[] high, double[] low, out int pattern_start, out int pattern_count)
		{
			this.initBodyLong(0.7);
			this.initBodyShort(0.4);
			int[] matchedCandles = new int[open.Length];
			// Core.Cdl3Inside writes positive values for the up form and negative values for the
			// down form into matchedCandles. Zero means no match.
			this._executionResult.Result = Core.Cdl3Inside(start, end, open, high, low, close, out pattern_start, out pattern_count, matchedCandles);
			return new Pattern.TALibResult(pattern_start, pattern_count, matchedCandles);
		}
	}
}
