/*
 * Detects the stick sandwich pattern. One factor is set through initEqual before TA-Lib's
 * Core.CdlStickSandwhich scans bars start to end.
 */
using ObtaRia;
using TicTacTec.TA.Library;

namespace ChartControl4.RecognitionEngine.Patterns
{
	public class StickSandwhich : Pattern
	{
		public override int LeftCandlesShift
		{
			get
			{
				return 2;
			}
		}

		public StickSandwhich()
		{
			base.Color = ObtaRia.Main.CurrentTheme.Pattern_BackColors[11];
			base.Name = "StickSandwhich";
		}

		protected override Pattern.TALibResult _DO_Execute(int start, int end, double[] open, double[] close, double[] high, double[] low, out int pattern_start, out int pattern_count)
		{
			this.initEqual(0.05);
			int[] matchedCandles = new int[open.Length];
			// The results are returned unchanged in a TALibResult, and _executionResult.Result
			// keeps TA-Lib's RetCode for the caller to check.
			this._executionResult.Result = Core.CdlStickSandwhich(start, end, open, high, low, close, out pattern_start, out pattern_count, matchedCandles);
			return new Pattern.TALibResult(pattern_start, pattern_count, matchedCandles);
		}
	}
}
