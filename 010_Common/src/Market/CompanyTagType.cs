/*
 * Company tags as flags; None is 1 rather than 0, a flag itself.
 */
using System;
namespace Common.Market
{
	[Flags]
	public enum CompanyTagType
	{
		None = 1,
		Dow30 = 2,
		USASupported = 4,
		IsUSAlgoIndex = 8,
		SupportHistory = 16
	}
}
