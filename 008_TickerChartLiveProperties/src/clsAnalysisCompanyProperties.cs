/*
 * Keeps the settings of a per-company analysis window: identity, link colour, title, the company
 * symbol, column auto-fill and sort order. The constructor's defaults are empty strings, no link,
 * auto-fill on and date ordering.
 */
using System;
using System.Drawing.Design;
using System.Xml.Serialization;


using TickerChartDocking.Docking;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsAnalysisCompanyProperties : clsTabProperties
    {
        private string _WindowGUID;
        public override string WindowGUID
        {
            get { return _WindowGUID; }
            set { _WindowGUID = value; }
        }
        private AutoLinkColor _AutoLink;
        public AutoLinkColor AutoLink
        {
            get { return _AutoLink; }
            set { _AutoLink = value; }
        }
        private string _Title;
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        private string _Symbol;
        public string Symbol
        {
            get { return _Symbol; }
            set { _Symbol = value; }
        }

        private bool _ColumnsAutoFill;
        public bool ColumnsAutoFill
        {
            get { return _ColumnsAutoFill; }
            set { _ColumnsAutoFill = value; }
        }
        #region ShouldSerilize Methods

        /// <summary>
        /// Follows the ShouldSerialize{Property} pattern that XmlSerializer and designers look for,
        /// so ColumnsAutoFill is written only when the base class's
        /// GetNeedSerializeDefaultProperties returns true. When the property is skipped, loading
        /// creates the object through the constructor, which leaves the value at its default of
        /// true.
        /// </summary>
        public bool ShouldSerializeColumnsAutoFill()
        {
            return GetNeedSerializeDefaultProperties();
        }
        #endregion

        private AnalysisOrderBy _OrderBy;
        public AnalysisOrderBy OrderBy
        {
            get { return _OrderBy; }
            set { _OrderBy = value; }
        }

        public clsAnalysisCompanyProperties()
        {
            WindowGUID = "";
            AutoLink = TickerChartDocking.Docking.AutoLinkColor.NoLink;
            Title = "";
            Symbol = "";
            ColumnsAutoFill = true;
            OrderBy = AnalysisOrderBy.Date;
        }
    }
}
