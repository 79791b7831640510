/*
 * Holds an evaluated whole-number quantity and two float amounts. BuyingPowerPerSecurity is
 * nullable, so null stays distinct from 0, while VAT reads 0 when it was never set.
 */
namespace TickerChartLive.Services.Trading.CYVIVEL
{
	public class CYVIVELEvaluatingMaximumQuantityInfo
	{
		private int mEvaluatedQuantity;
		private float? mBuyingPowerPerSecurity;
		private float mVAT;



		public int EvaluatedQuantity
		{
			get { return mEvaluatedQuantity; }
			set { mEvaluatedQuantity = value; }
		}

		public float? BuyingPowerPerSecurity
		{
			get { return mBuyingPowerPerSecurity; }
			set { mBuyingPowerPerSecurity = value; }
		}

		public float VAT
		{
			get { return mVAT; }
			set { mVAT = value; }
		}
    }
}
