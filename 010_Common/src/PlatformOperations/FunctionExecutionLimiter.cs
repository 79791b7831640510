/*
 * Lets only every Nth call through while GlobalFlags.SlowDownUserInteraction is set; with
 * skipCount 3, calls 3, 6 and 9 proceed.
 */
namespace Common.PlatformOperations
{
	public class FunctionExecutionLimiter
	{
		private long _skipCount;
		private long _totalMouseMoves;

		public FunctionExecutionLimiter(long skipCount)
		{
			this._skipCount = skipCount;
		}

		public bool DoSkip()
		{
			if (!GlobalFlags.SlowDownUserInteraction)
			{
				return false;
			}
			this._totalMouseMoves += 1L;
			// A skipCount of 0 or below never skips; while the flag is off, the counter does not
			// advance.
			return this._skipCount > 0L && this._totalMouseMoves % this._skipCount != 0L;
		}
	}
}
