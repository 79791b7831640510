/*
 * Describes one field of a financial statement report as it is read from or written to JSON. Each
 * JsonProperty attribute maps a snake_case key, such as "has_children" or "unit_factor", onto a
 * property. Parent and HasSubFields describe how fields nest. Category is written as an enum name
 * through StringEnumConverter.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.FinancialStatements
{
    public class FinancialReportStaticFieldInfo
    {
        private string mvarParent;
        private bool mvarHasSubFields;
        private string mvarEnglishDescription;
        private string mvarArabicDescription;
        private string mvarID;
        private FinancialStatementReportType mvarCategory;
        private int mvarLevel;
        private int mvarUnitFactor;
        private bool mvarIsDefualt;

        #region Attributes

        [JsonProperty("parent")]
        public string Parent
        {
            get
            {
                return mvarParent;
            }

            set
            {
                mvarParent = value;
            }
        }

        /// <summary>
        /// Read from the "has_children" key; if the key is absent, the value stays false.
        /// </summary>
        [JsonProperty("has_children")]
        public bool HasSubFields
        {
            get
            {
                return mvarHasSubFields;
            }

            set
            {
                mvarHasSubFields = value;
            }
        }

        [JsonProperty("description")]
        public string EnglishDescription
        {
            get
            {
                return mvarEnglishDescription;
            }

            set
            {
                mvarEnglishDescription = value;
            }
        }

        /// <summary>
        /// The JSON key is "ar_description", while the English text comes from "description".
        /// </summary>
        [JsonProperty("ar_description")]
        public string ArabicDescription
        {
            get
            {
                return mvarArabicDescription;
            }

            set
            {
                mvarArabicDescription = value;
            }
        }

        [JsonProperty("id")]
        public string ID
        {
            get
            {
                return mvarID;
            }

            set
            {
                mvarID = value;
            }
        }

        /// <summary>
        /// StringEnumConverter reads and writes the enum member's name, not its number, so
        /// "category" must match a FinancialStatementReportType name or deserialization throws.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty("category")]
        public FinancialStatementReportType Category
        {
            get
            {
                return mvarCategory;
            }

            set
            {
                mvarCategory = value;
            }
        }

        /// <summary>
        /// Bound to the "ordinal" key, so renaming the property is harmless but the key must stay.
        /// </summary>
        [JsonProperty("ordinal")]
        public int Level
        {
            get
            {
                return mvarLevel;
            }

            set
            {
                mvarLevel = value;
            }
        }

        /// <summary>
        /// If "unit_factor" is missing, the value stays 0.
        /// </summary>
        [JsonProperty("unit_factor")]
        public int UnitFactor
        {
            get
            {
                return mvarUnitFactor;
            }

            set
            {
                mvarUnitFactor = value;
            }
        }

        /// <summary>
        /// The property keeps its spelling as it stands, and the JSON key is spelled "is_default".
        /// </summary>
        [JsonProperty("is_default")]
        public bool IsDefualt
        {
            get
            {
                return mvarIsDefualt;
            }

            set
            {
                mvarIsDefualt = value;
            }
        }

        #endregion
    }
}
