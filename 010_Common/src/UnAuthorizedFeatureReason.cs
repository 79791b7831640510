using System.Windows.Forms;
namespace Common
{
	/// <summary>
	/// None is last, so it is not the default zero value; LoggedVisitor is.
	/// </summary>
	public enum UnAuthorizedFeatureReason
	{
		LoggedVisitor,
		LoggedRegistered,
		FeatureIsNotSupportedWithinDelayedMarket,
		FeatureIsNotSupportedWithinApplication,
		None,
		EntitlementUpgradeNeeded,
		EntitlementUpgradeNeededSignUp,
		EntitlementUpgradeNeededRegular,
		UN_AUTHORIZED_TIME_OUT,
		// The reasons under the names that the refusal messages (FeatureReleatedMessages) read.
		NOT_SUPPORT_FEATURE = FeatureIsNotSupportedWithinApplication,
		EXCHANGE_NOT_SUPPORTED = FeatureIsNotSupportedWithinDelayedMarket
	}
}
