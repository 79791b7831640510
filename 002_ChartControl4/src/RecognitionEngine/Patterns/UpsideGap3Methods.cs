/*
 * Runs TA-Lib's Core.CdlXSideGap3Methods, which covers both the upside and downside gap three
 * methods. No base init helper is called first.
 */
using ObtaRia;
using TicTacTec.TA.Library;

namespace ChartControl4.RecognitionEngine.Patterns
{
	public class UpsideGap3Methods : Pattern
	{
		public override int LeftCandlesShift
		{
			get
			{
				return 2;
			}
		}

		public UpsideGap3Methods()
		{
			base.Color = ObtaRia.Main.CurrentTheme.Pattern_BackColors[0];
			// The name stored here is XSideGap3Methods, after the TA-Lib function, rather than the
			// class name.
			base.Name = "XSideGap3Methods";
		}

		protected override Pattern.TALibResult _DO_Execute(int start, int end, double[] open, double[] close, double[] high, double[] low, out int pattern_start, out int pattern_count)
		{
			int[] matchedCandles = new int[open.Length];
			this._executionResult.Result = Core.CdlXSideGap3Methods(start, end, open, high, low, close, out pattern_start, out pattern_count, matchedCandles);
			return new Pattern.TALibResult(pattern_start, pattern_count, matchedCandles);
		}
	}
}
