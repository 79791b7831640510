/*
 * Holds a named set of conditional formatting rules and flattens them into delimited text.
 * ConditionalFormattingInfo owns a list of FormatInfo rules. Its ToString walks that list,
 * prefixes each rule with the set's Name and appends the rule's own ToString. Each FormatInfo
 * stores one condition (a type plus two operand strings) and what to apply: an ApplyWay, back and
 * fore colors, added text and an image index. Apart from ToString, the property setters and
 * constructors only assign values and check nothing.
 */
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using System.Drawing;
using Common;

namespace TickerChartLive.Services.ConditionalFormatting
{
    public class ConditionalFormattingInfo
    {

        #region Private Fields
        private string _id;
        private string _name;
        private bool _isSecured;
        private List<FormatInfo> _conditionalFormats;
        #endregion

        #region Public Properties
        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Json.NET skips this property, so a serialized-then-restored object comes back with
        /// IsSecured at its default of false.
        /// </summary>
        [JsonIgnore]
        public bool IsSecured
        {
            get { return _isSecured; }
            set { _isSecured = value; }
        }

        public List<FormatInfo> ConditionalFormats
        {
            get { return _conditionalFormats; }
            set { _conditionalFormats = value; }
        }
        #endregion

        #region Public Members
        /// <summary>
        /// Each constructor starts ConditionalFormats as an empty list, so ToString can iterate it
        /// unless a caller later assigns null through the setter.
        /// </summary>
        public ConditionalFormattingInfo()
        {
            this._conditionalFormats = new List<FormatInfo>();
        }

        public ConditionalFormattingInfo(string id)
        {
            this._id = id;
            this.ConditionalFormats = new List<FormatInfo>();

        }
        public ConditionalFormattingInfo(string id, string name)
        {
            this._id = id;
            this.Name = name;
            this.ConditionalFormats = new List<FormatInfo>();
        }

        /// <summary>
        /// Writes one Name@rule entry per rule, joined by '~' with no trailing separator. With Name
        /// "Alerts" and two rules the result is "Alerts@&lt;rule0&gt;~Alerts@&lt;rule1&gt;", and
        /// with no rules it is an empty string. FormatInfo.ToString also contains '@', so splitting
        /// an entry on '@' gives more than two pieces.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < ConditionalFormats.Count; i++)
            {
                sb.Append(this.Name);
                sb.Append("@");
                sb.Append(ConditionalFormats[i]);
                if (i < ConditionalFormats.Count - 1)
                {
                    sb.Append("~");
                }
            }

            return sb.ToString();
        }
        #endregion
    }

    public class FormatInfo
    {
        #region Private Fields
        private ConditionTypeEnum conditionType;
        private string conditionValue1;
        private string conditionValue2;
        private FormattingTypeEnum applyWay;
        private Color backColorValue;
        private Color foreColorValue;
        private string textValue;
        private int imageIndex;
        #endregion

        #region Public Properties
        public ConditionTypeEnum ConditionType
        {
            get { return conditionType; }
            set { conditionType = value; }
        }

        public string ConditionValue1
        {
            get { return conditionValue1; }
            set { conditionValue1 = value; }
        }

        public string ConditionValue2
        {
            get { return conditionValue2; }
            set { conditionValue2 = value; }
        }

        public FormattingTypeEnum ApplyWay
        {
            get { return applyWay; }
            set { applyWay = value; }
        }

        public Color BackColorValue
        {
            get { return backColorValue; }
            set { backColorValue = value; }
        }

        public Color ForeColorValue
        {
            get { return foreColorValue; }
            set { foreColorValue = value; }
        }

        public string TextValue
        {
            get { return textValue; }
            set { textValue = value; }
        }

        public int ImageIndex
        {
            get { return imageIndex; }
            set { imageIndex = value; }
        }
        #endregion

        #region Public Members
        /// <summary>
        /// This index-based overload casts the ints straight to the enums, so an out-of-range index
        /// is kept as an undefined enum value rather than rejected. In every other respect it
        /// matches the enum overload below.
        /// </summary>
        public FormatInfo(int conditionTypeIndex, string txtValue, string txtToValue, int applyWayIndex, Color backColor, Color ForeColor, string txtValueToAdd, int imageIndex)
        {
            this.ConditionType = (ConditionTypeEnum)conditionTypeIndex;

            this.ConditionValue1 = txtValue;
            this.ConditionValue2 = txtToValue;
            this.ApplyWay = (FormattingTypeEnum)applyWayIndex;

            this.BackColorValue = backColor;
            this.ForeColorValue = ForeColor;

            this.TextValue = txtValueToAdd;
            this.ImageIndex = imageIndex;
        }

        public FormatInfo(ConditionTypeEnum conditionType, string txtValue, string txtToValue, FormattingTypeEnum applyWayIndex, Color backColor, Color ForeColor, string txtValueToAdd, int imageIndex)
        {
            this.ConditionType = conditionType;

            this.ConditionValue1 = txtValue;
            this.ConditionValue2 = txtToValue;
            this.ApplyWay = applyWayIndex;

            this.BackColorValue = backColor;
            this.ForeColorValue = ForeColor;

            this.TextValue = txtValueToAdd;
            this.ImageIndex = imageIndex;
        }

        /// <summary>
        /// All fields stay at their defaults: enum value 0, Color.Empty, null strings and image
        /// index 0.
        /// </summary>
        public FormatInfo()
        {
        }


        /// <summary>
        /// Produces type#value1#value2@applyWay%back@fore^text_imageIndex, writing enums as
        /// integers and colors through ColorTranslator.ToHtml, which drops alpha. Example: type 3,
        /// values "10" and "20", ApplyWay 1, back FromArgb(255,0,0), fore FromArgb(0,0,0), text
        /// "X", image 2 gives "3#10#20@1%#FF0000@#000000^X_2". A null string appends nothing, which
        /// leaves its two delimiters next to each other.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append((int)ConditionType);
            sb.Append("#");
            sb.Append(ConditionValue1);
            sb.Append("#");
            sb.Append(ConditionValue2);
            sb.Append("@");
            sb.Append((int)ApplyWay);
            sb.Append("%");
            sb.Append(ColorTranslator.ToHtml(BackColorValue));
            sb.Append("@");
            sb.Append(ColorTranslator.ToHtml(ForeColorValue));
            sb.Append("^");
            sb.Append(TextValue);
            sb.Append("_");
            sb.Append(ImageIndex);

            return sb.ToString();
        }
        #endregion
    }

}
