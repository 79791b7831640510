/*
 * Describes one entry of the segment's phase list, pairing a single integer under "faseAmmessa"
 * with four integer arrays, all bound by Newtonsoft.Json through the attributed keys.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
	public class CYVIVELOrderToModifyInfoInfoSegmentoFaseInsResponse
	{
		#region Fields

		/// <summary>
		/// Each array stays null when its key is absent and is empty when the JSON sends [].
		/// Callers that iterate these arrays must allow for both cases.
		/// </summary>
		private int[] tempiAmmessi;
		private int faseAmmessa;
		private int[] tipiPrezzi;
		private int[] quantitaAmmesse;
		private int[] prezziAmmessi;

		#endregion

		#region Properties

		[JsonProperty("tempiAmmessi")]
		public int[] TempiAmmessi
		{
			get 
			{ 
				return tempiAmmessi;
			}
			set
			{
				tempiAmmessi = value;
			}
		}

		[JsonProperty("faseAmmessa")]
		public int FaseAmmessa
		{
			get 
			{ 
				return faseAmmessa;
			}
			set
			{ 
				faseAmmessa = value;
			}
		}

		[JsonProperty("tipiPrezzi")]
		public int[] TipiPrezzi
		{
			get
			{ 
				return tipiPrezzi;
			}
			set
			{ 
				tipiPrezzi = value;
			}
		}

		[JsonProperty("quantitaAmmesse")]
		public int[] QuantitaAmmesse
		{
			get 
			{ 
				return quantitaAmmesse;
			}
			set
			{
				quantitaAmmesse = value;
			}
		}

		[JsonProperty("prezziAmmessi")]
		public int[] PrezziAmmessi
		{
			get 
			{
				return prezziAmmessi;
			}
			set
			{
				prezziAmmessi = value;
			}
		}

		#endregion
	}
}
