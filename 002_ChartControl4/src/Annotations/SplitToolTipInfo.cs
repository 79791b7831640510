/*
 * Carries the date, the annotation type and string-keyed tooltip values for one event, and builds
 * a text key from the date and type. The dictionary reference is stored as passed, so anyone else
 * holding it sees later changes.
 */
using System;
using System.Collections.Generic;
using Common;

namespace ChartControl4.Annotations
{
    public class SplitToolTipInfo
    {
        private DateTime m_SplitDate;
        private AnnotationType m_SplitType;
        private Dictionary<string, object> m_DicToolTip;
        public DateTime SplitDate
        {
            get { return this.m_SplitDate; }
            set { this.m_SplitDate = value; }
        }
        public AnnotationType SplitType
        {
            get { return this.m_SplitType; }
            set { this.m_SplitType = value; }
        }
        public Dictionary<string, object> DicToolTip
        {
            get { return this.m_DicToolTip; }
            set { this.m_DicToolTip = value; }
        }

        public SplitToolTipInfo(DateTime splitDate, AnnotationType splitType, Dictionary<string, object> dicToolTip)
        {
            this.SplitDate = splitDate;
            this.SplitType = splitType;
            this.DicToolTip = dicToolTip;
        }

        public string SplitKey
        {
            // Joins the date, formatted with ddMMMyy, directly to the enum name with no separator,
            // so two instances with the same formatted date and type produce equal keys.
            get { return string.Format("{0}{1}", ConversionUtils.ToString(this.SplitDate, "ddMMMyy"), this.SplitType.ToString()); }
        }

    }
}
