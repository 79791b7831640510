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
		NOT_SUPPORT_FEATURE,
		UN_AUTHORIZED_TIME_OUT,
		// The name the messages (FeatureReleatedMessages) give the refusal of a market without
		// real-time data.
		EXCHANGE_NOT_SUPPORTED = FeatureIsNotSupportedWithinDelayedMarket
	}
}
