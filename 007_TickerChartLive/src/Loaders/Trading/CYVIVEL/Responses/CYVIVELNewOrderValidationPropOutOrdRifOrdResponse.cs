/*
 * Maps the nested rifOrd object of the validation response: five string fields and one date
 * wrapper, each bound by its JsonProperty key, with absent keys leaving null.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
	public class CYVIVELNewOrderValidationPropOutOrdRifOrdResponse
	{
		private string gbsOrderNumber;
		private string msgEsito;
		private string codBca;
		private CYVIVELDateTimeResponse referenceDate;
		private string status;
		private string codEsito;

		[Newtonsoft.Json.JsonProperty(PropertyName = "gbsOrderNumber")]
		public string GBSOrderNumber
		{
			get
			{
				return this.gbsOrderNumber;
			}
			set
			{
				this.gbsOrderNumber = value;
			}
		}

		[Newtonsoft.Json.JsonProperty(PropertyName = "msgEsito")]
		public string MsgEsito
		{
			get
			{
				return this.msgEsito;
			}
			set
			{
				this.msgEsito = value;
			}
		}

		[Newtonsoft.Json.JsonProperty(PropertyName = "codBca")]
		public string CodBca
		{
			get
			{
				return this.codBca;
			}
			set
			{
				this.codBca = value;
			}
		}

		/// <summary>
		/// Bound from dataRiferimento, not referenceDate, and null when that key is missing.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "dataRiferimento")]
		public CYVIVELDateTimeResponse ReferenceDate
		{
			get
			{
				return this.referenceDate;
			}
			set
			{
				this.referenceDate = value;
			}
		}

		/// <summary>
		/// Key stato binds to a string here, whereas the parent response's Status is an int bound
		/// from status, so the two cannot be compared directly.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "stato")]
		public string Status
		{
			get
			{
				return this.status;
			}
			set
			{
				this.status = value;
			}
		}

		[Newtonsoft.Json.JsonProperty(PropertyName = "codEsito")]
		public string CodEsito
		{
			get
			{
				return this.codEsito;
			}
			set
			{
				this.codEsito = value;
			}
		}
	}
}
