/*
 * Holds one entry of the default financial-column data, with its JSON property names fixed by
 * attributes: id, equation, hidden, description and ar_description. Description chooses the Arabic
 * or English text from GlobalFlags.IsArabic each time it is read.
 */
namespace TickerChartLive.Services.FinancialColumn
{
    public class DefaultFinacialColumnDataInfo
    {
        private string id;
        [Newtonsoft.Json.JsonProperty("id")]
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        private string equation;
        /// <summary>
        /// The value is itself JSON text stored in a string, so reading the inner equation needs a
        /// second parse.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("equation")]
        public string Equation
        {
            get { return equation; }
            set { equation = value; }
        }

        private bool isHidden;
        [Newtonsoft.Json.JsonProperty("hidden")]
        public bool IsHidden
        {
            get { return isHidden; }
            set { isHidden = value; }
        }

        private string englishDescription;
        [Newtonsoft.Json.JsonProperty("description")]
        public string EnglishDescription
        {
            get { return englishDescription; }
            set { englishDescription = value; }
        }
        
        private string arabicDescription;
        [Newtonsoft.Json.JsonProperty("ar_description")]
        public string ArabicDescription
        {
            get { return arabicDescription; }
            set { arabicDescription = value; }
        }

        /// <summary>
        /// Has no setter, so reading JSON never fills it directly.
        /// </summary>
        public string Description {
            get {
                return Common.GlobalFlags.IsArabic ? ArabicDescription : EnglishDescription;
            }
        }
    }
}
