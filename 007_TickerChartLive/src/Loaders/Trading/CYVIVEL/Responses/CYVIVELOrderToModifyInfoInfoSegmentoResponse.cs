/*
 * Groups the segment rules returned for an order to modify: flags on market price and price type,
 * arrays of phase entries and price-quantity limit entries, the bounds object from "oeInfo",
 * disclosed volume thresholds, a private-order flag, and the segment and market codes.
 * Newtonsoft.Json fills every member from the key in its attribute. The class itself neither
 * checks nor combines these values.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
	public class CYVIVELOrderToModifyInfoInfoSegmentoResponse
	{
		#region Fields

		private bool alwaysAllowMarketPriceForMarkets;
		/// <summary>
		/// Arrays of nested response objects; each element is built by its own class, and the array
		/// is null when its key is absent.
		/// </summary>
		private CYVIVELOrderToModifyInfoInfoSegmentoFaseInsResponse[] faseIns;
		private bool allowPriceTypeParam;
		private CYVIVELOrderToModifyInfoInfoSegmentoPmlrResponse[] pmlr;
		/// <summary>
		/// Both disclosed volume values default to 0 when their key is absent.
		/// </summary>
		private double disclosedVolumeMinPercAllowed;
		private double minQuantityForDisclosedVolume;
		private CYVIVELOrderToModifyInfoInfoSegmentoOeInfoResponse minMaxPriceAllowedForOrder;
		private int faseIxnotia;
		private bool privateOrder;
		private string sectorCode;
		private string marketCode;

		#endregion

		#region Properties

		[JsonProperty("alwaysAllowMarketPriceForMarkets")]
		public bool AlwaysAllowMarketPriceForMarkets
		{
			get
			{
				return alwaysAllowMarketPriceForMarkets;
			}
			set
			{
				alwaysAllowMarketPriceForMarkets = value;
			}
		}

		[JsonProperty("faseIns")]
		public CYVIVELOrderToModifyInfoInfoSegmentoFaseInsResponse[] FaseIns
		{
			get
			{
				return faseIns;
			}
			set
			{
				faseIns = value;
			}
		}

		[JsonProperty("allowPriceTypeParam")]
		public bool AllowPriceTypeParam
		{
			get
			{
				return allowPriceTypeParam;
			}
			set
			{
				allowPriceTypeParam = value;
			}
		}

		[JsonProperty("pmlr")]
		public CYVIVELOrderToModifyInfoInfoSegmentoPmlrResponse[] Pmlr
		{
			get
			{
				return pmlr;
			}
			set
			{
				pmlr = value;
			}
		}

		[JsonProperty("disclosedVolumeMinPercAllowed")]
		public double DisclosedVolumeMinPercAllowed
		{
			get
			{
				return disclosedVolumeMinPercAllowed;
			}
			set
			{
				disclosedVolumeMinPercAllowed = value;
			}
		}

		[JsonProperty("minQtyForDisclosedVolume")]
		public double MinQuantityForDisclosedVolume
		{
			get
			{
				return minQuantityForDisclosedVolume;
			}
			set
			{
				minQuantityForDisclosedVolume = value;
			}
		}

		/// <summary>
		/// Bound to "oeInfo"; the property name describes its content, not the key.
		/// </summary>
		[JsonProperty("oeInfo")]
		public CYVIVELOrderToModifyInfoInfoSegmentoOeInfoResponse MinMaxPriceAllowedForOrder
		{
			get
			{
				return minMaxPriceAllowedForOrder;
			}
			set
			{
				minMaxPriceAllowedForOrder = value;
			}
		}

		[JsonProperty("faseIxnotia")]
		public int FaseIxnotia
		{
			get
			{
				return faseIxnotia;
			}
			set
			{
				faseIxnotia = value;
			}
		}

		[JsonProperty("privateOrder")]
		public bool PrivateOrder
		{
			get
			{
				return privateOrder;
			}
			set
			{
				privateOrder = value;
			}
		}

		/// <summary>
		/// Reads the JSON key "segmentCode" into a property named SectorCode.
		/// </summary>
		[JsonProperty("segmentCode")]
		public string SectorCode
		{
			get
			{
				return sectorCode;
			}
			set
			{
				sectorCode = value;
			}
		}

		/// <summary>
		/// Bound to "mrkCode".
		/// </summary>
		[JsonProperty("mrkCode")]
		public string MarketCode
		{
			get
			{
				return marketCode;
			}
			set
			{
				marketCode = value;
			}
		}

		#endregion
	}
}
