/*
 * Holds one named value from a streamed snapshot in three forms: its raw text, a display text and,
 * depending on FieldType, a parsed typed copy. Each constructor and UpdateValue overload stores
 * the raw text. It then sets the display text to either the raw text or the live formatter's
 * output for the key and symbol, and calls UpdateFieldInfoDependingOnType to refresh the typed
 * copy. The typed getters throw unless Type matches and a conversion has filled that value, so
 * callers must check Type first. Of the public properties, only OriginalValue lacks JsonIgnore, so
 * JSON carries the raw text but not Type, Key or the display text.
 */
using TickerChartLive.Services.Markets;
using Newtonsoft.Json;
using System;

namespace TickerChartLive.Services.DataStreaming
{
    public class FieldInfo
    {
        // The value a field shows when it has none, and while its value is still being worked out.
        public const string NO_VALUE = "--";
        public const string PENDING = "...";
        // The snapshot key of a company's last traded price.
        public const string LastPrice = "LASTPRICE";

        #region Fields

        /// <summary>
        /// Each typed value has a flag beside it. UpdateFieldInfoDependingOnType sets the flag to
        /// true when it fills that value, and the matching getter throws while the flag is false.
        /// </summary>
        private double doubleValue;
        private bool doubleValueHasValue;

        private DateTime dateTimeValue;
        private bool dateTimeValueHasValue;

        private DateTime dateValue;
        private bool dateValueHasValue;

        private bool booleanValue;
        private bool booleanValueHasValue;
        #endregion

        #region Properties

        [JsonIgnore]
        public FieldType Type { get; private set; }

        [JsonIgnore]
        public string Key { get; set; }

        /// <summary>
        /// This is the only public property written to JSON. After deserializing through the
        /// parameterless constructor, no typed value is filled, because nothing parses this text
        /// until an UpdateValue call.
        /// </summary>
        public string OriginalValue { get; set; }

        /// <summary>
        /// This can differ from OriginalValue. It is the formatter's output, or the re-printed date
        /// for the Date and DateTime types.
        /// </summary>
        [JsonIgnore]
        public string FormattedValue { get; private set; }

        /// <summary>
        /// The type check comes before the filled check, so asking a Boolean field for a double
        /// fails with the type message even if a double was filled earlier.
        /// </summary>
        [JsonIgnore]
        public double DoubleValue
        {
            get
            {
                if (this.Type != FieldType.Double)
                {
                    throw new InvalidOperationException("FieldInfo Type is not Double");
                }
                if (!this.doubleValueHasValue)
                {
                    throw new InvalidOperationException("double value does not have value");
                }

                return this.doubleValue;
            }
        }

        [JsonIgnore]
        public DateTime DateTimeValue
        {
            get
            {
                if (this.Type != FieldType.DateTime)
                {
                    throw new InvalidOperationException("FieldInfo Type is not DateTime");
                }
                if (!this.dateTimeValueHasValue)
                {
                    throw new InvalidOperationException("DateTime value does not have value");
                }
                return this.dateTimeValue;
            }
        }

        [JsonIgnore]
        public DateTime DateValue
        {
            get
            {
                if (this.Type != FieldType.Date)
                {
                    throw new InvalidOperationException("FieldInfo Type is not Date");
                }
                if (!this.dateValueHasValue)
                {
                    throw new InvalidOperationException("Date value does not have value");
                }
                return this.dateValue;
            }
        }

        [JsonIgnore]
        public bool BooleanValue
        {
            get
            {
                if (this.Type != FieldType.Boolean)
                {
                    throw new InvalidOperationException("FieldInfo Type is not Boolean");
                }
                if (!this.booleanValueHasValue)
                {
                    throw new InvalidOperationException("Boolean value does not have value");
                }
                return this.booleanValue;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// This leaves Type at its default and every typed value unfilled. Only Key and
        /// OriginalValue can be set afterwards, for example by the JSON deserializer.
        /// </summary>
        public FieldInfo()
        {
        }

        /// <summary>
        /// The display text starts as the raw text. For Date and DateTime, the parse below replaces
        /// it with the date re-printed in its fixed pattern.
        /// </summary>
        public FieldInfo(FieldType type, string key, string originalValue)
        {
            this.Type = type;
            this.Key = key;
            this.OriginalValue = originalValue;
            this.FormattedValue = originalValue;

            this.UpdateFieldInfoDependingOnType();
        }

        /// <summary>
        /// The chained constructor runs first and parses the typed value. This body then overwrites
        /// the display text with the formatter's output, so for Date and DateTime the formatter's
        /// result replaces the re-printed date.
        /// </summary>
        public FieldInfo(FieldType type, string key, string originalValue, string symbol) : this(type, key, originalValue)
        {
            this.FormattedValue = Common.FormattingValuesUtilsForLive.Instance.FormatField(this.Key, originalValue, symbol);
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// The formatter's output is written before the parse. For Date and DateTime, the
        /// re-printed date then replaces it; for the other types, the formatter's text stays.
        /// </summary>
        public void UpdateValue(string newValue, string symbol)
        {
            this.OriginalValue = newValue;
            this.FormattedValue = Common.FormattingValuesUtilsForLive.Instance.FormatField(this.Key, newValue, symbol);
            this.UpdateFieldInfoDependingOnType();
        }

        /// <summary>
        /// This keeps the raw text as the display text. Only the Date and DateTime branches below
        /// change it.
        /// </summary>
        public void UpdateValue(string newValue)
        {
            this.OriginalValue = newValue;
            this.FormattedValue = newValue;
            this.UpdateFieldInfoDependingOnType();
        }

        /// <summary>
        /// Type is set before the parse so that the branch for the new type runs. A typed value
        /// left over from the old type cannot be read, because each getter checks Type first.
        /// </summary>
        public void UpdateValue(FieldType newType, string newValue, string symbol)
        {
            this.Type = newType;
            this.OriginalValue = newValue;
            this.FormattedValue = Common.FormattingValuesUtilsForLive.Instance.FormatField(this.Key, newValue, symbol);
            this.UpdateFieldInfoDependingOnType();
        }

        /// <summary>
        /// Fills the typed copy that matches Type from OriginalValue. For Date and DateTime it also
        /// rewrites the display text; other types keep no typed copy.
        /// </summary>
        private void UpdateFieldInfoDependingOnType()
        {
            switch (this.Type)
            {
                case FieldType.Double:
                    // The flag is set after the conversion returns, so the double getter works for
                    // any text this conversion accepts.
                    this.doubleValue = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(this.OriginalValue);
                    this.doubleValueHasValue = true;
                    break;
                case FieldType.DateTime:
                    // The pattern is day/month/year with a 24-hour clock and seconds. Parsing and
                    // then printing with the same pattern normalizes the display text to that
                    // exact shape.
                    this.dateTimeValue = Common.ConversionUtils.ParseExactToDateTime(this.OriginalValue, "dd/MM/yyyy HH:mm:ss");
                    this.FormattedValue = Common.ConversionUtils.ToString(this.dateTimeValue, "dd/MM/yyyy HH:mm:ss");
                    this.dateTimeValueHasValue = true;
                    break;
                case FieldType.Date:
                    this.dateValue = Common.ConversionUtils.ParseExactToDateTime(this.OriginalValue, "dd/MM/yyyy");
                    this.FormattedValue = Common.ConversionUtils.ToString(this.dateValue, "dd/MM/yyyy");
                    this.dateValueHasValue = true;
                    break;
                case FieldType.Boolean:
                    bool outValue;
                    // The flag is set only when the parse succeeds. On failure, the earlier value
                    // and flag are left as they were.
                    if (Common.ConversionUtils.TryParseBoolean(this.OriginalValue, out outValue))
                    {
                        this.booleanValue = outValue;
                        this.booleanValueHasValue = true;
                    }
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
