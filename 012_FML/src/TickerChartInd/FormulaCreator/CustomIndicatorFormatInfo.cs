using System.Drawing;

namespace Common
{
    /// <summary>
    /// One conditional format of a user indicator's line: the condition on its value and how a
    /// value that meets it is shown.
    /// </summary>
    public class CustomIndicatorFormatInfo
    {
        public ConditionTypeEnum ConditionType { get; set; }
        public string ConditionValue1 { get; set; }
        public string ConditionValue2 { get; set; }
        public CustomIndicatorFormatApplyWay FormatApplyWay { get; set; }
        public Color FormatBackColor { get; set; }
        public Color FormatForeColor { get; set; }
        public string FormatText { get; set; }
        public int FormatImageIndex { get; set; }
        public CustomIndicatorFormatResultPosition FormatResultPosition { get; set; }
    }
}
