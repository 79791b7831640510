using System;
using System.Drawing;
using System.Xml.Serialization;

namespace Common
{
    /// <summary>
    /// One conditional format of a user indicator's series: when the value meets the condition
    /// (with one or two values), the colours, text or image are applied where
    /// FormatResultPosition says, in the way FormatApplyWay says.
    /// </summary>
    [Serializable]
    public class CustomIndicatorFormatInfo
    {
        public CustomIndicatorFormatInfo()
        {
            ConditionValue1 = "";
            ConditionValue2 = "";
            FormatText = "";
        }

        /// <summary>A format as the condition dialog sets it: the choices' indices and the values.</summary>
        public CustomIndicatorFormatInfo(int conditionType, string conditionValue1, string conditionValue2, int formatApplyWay,
            Color formatBackColor, Color formatForeColor, string formatText, int formatImageIndex, int formatResultPosition)
        {
            ConditionType = (ConditionTypeEnum)conditionType;
            ConditionValue1 = conditionValue1;
            ConditionValue2 = conditionValue2;
            FormatApplyWay = (CustomIndicatorFormatApplyWay)formatApplyWay;
            FormatBackColor = formatBackColor;
            FormatForeColor = formatForeColor;
            FormatText = formatText;
            FormatImageIndex = formatImageIndex;
            FormatResultPosition = (CustomIndicatorFormatResultPosition)formatResultPosition;
        }

        public ConditionTypeEnum ConditionType { get; set; }
        public string ConditionValue1 { get; set; }
        public string ConditionValue2 { get; set; }
        public CustomIndicatorFormatApplyWay FormatApplyWay { get; set; }

        [XmlElement(Type = typeof(clsXMLColor))]
        public Color FormatBackColor { get; set; }

        [XmlElement(Type = typeof(clsXMLColor))]
        public Color FormatForeColor { get; set; }

        public string FormatText { get; set; }
        public int FormatImageIndex { get; set; }
        public CustomIndicatorFormatResultPosition FormatResultPosition { get; set; }
    }
}
