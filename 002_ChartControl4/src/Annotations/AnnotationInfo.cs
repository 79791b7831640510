/*
 * Carries one chart annotation's key, date, type and tooltip values, and orders annotations by
 * Date alone, so two with equal dates compare as equal whatever their key.
 */
using System;
using System.Collections.Generic;

namespace ChartControl4.Annotations
{
    public class AnnotationInfo : IComparable<AnnotationInfo>
    {
        #region Properties

        public string Key { get; set; }
        public DateTime Date { get; set; }
        public AnnotationType Type { get; set; }
        public Dictionary<string, object> ToolTip { get; set; }
        #endregion

        public int CompareTo(AnnotationInfo other)
        {
            return Date.CompareTo(other.Date);
        }
    }
}
