/*
 * Wraps one commission breakdown read from the JSON key "commItem", together with an integer read
 * from "discriminator"; Newtonsoft.Json fills both through the attributed properties.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
	public class CYVIVELOrderChargedCommissionsResponse
	{
		#region Fields

		private CYVIVELOrderChargedCommissionsDetailsResponse commissionsDetails;
		private int estimatedCommissionsType;

		#endregion

		#region Properties

		[JsonProperty("commItem")]
		public CYVIVELOrderChargedCommissionsDetailsResponse CommissionsDetails
		{
			get 
			{ 
				return commissionsDetails;
			}
			set
			{
				commissionsDetails = value;
			}
		}

		/// <summary>
		/// The property name differs from its JSON key; only the attribute string decides binding.
		/// </summary>
		[JsonProperty("discriminator")]
		public int EstimatedCommissionsType
		{
			get 
			{ 
				return estimatedCommissionsType;
			}
			set
			{ 
				estimatedCommissionsType = value;
			}
		}

		#endregion
	}
}
