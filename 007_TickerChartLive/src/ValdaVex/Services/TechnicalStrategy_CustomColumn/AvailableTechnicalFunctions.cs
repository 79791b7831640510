/*
 * Describes technical functions and indicators as serializable objects. A function carries an
 * internal name, an Arabic name and an English name, and resolves the form used in formula text by
 * choosing a name by language and turning spaces into underscores. A function matches typed text
 * in the same form. It is copied by a serializer round trip. An indicator carries its series and
 * parameters and answers lookups over them.
 */
using System;
using System.Collections.Generic;
using Common;

namespace TickerChartLive.Services.TechnicalStrategy_CustomColumn
{
    [Serializable]
    public class FunctionInfo
    {
        #region Properties
        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string arName;
        public string ArName
        {
            get { return arName; }
            set { arName = value; }
        }

        private string enName;
        public string EnName
        {
            get { return enName; }
            set { enName = value; }
        }

        private string arDescription;
        public string ArDescription
        {
            get { return arDescription; }
            set { arDescription = value; }
        }

        private string enDescription;
        public string EnDescription
        {
            get { return enDescription; }
            set { enDescription = value; }
        }

        private string enCategoryName;
        public string EnCategoryName
        {
            get { return enCategoryName; }
            set { enCategoryName = value; }
        }

        private FormulaTemplate formulaTemplate;
        public FormulaTemplate FormulaTemplate
        {
            get { return formulaTemplate; }
            set { formulaTemplate = value; }
        }
        private List<FunctionParameter> parameters;
        public List<FunctionParameter> Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }
        #endregion

        /// <summary>
        /// Prefers ArName, trimmed and with spaces turned into underscores, so " ab cd " gives
        /// "ab_cd". When ArName is empty it returns Name as is, without that conversion.
        /// </summary>
        public string GetName()
        {
            if (string.IsNullOrEmpty(ArName))
            {
                return Name;
            }
            return ArName.Trim().Replace(' ', '_');
        }

        /// <summary>
        /// Uses the first parameter whose Arabic or English name matches, ignoring case, and
        /// returns false when none matches.
        /// </summary>
        public bool NeedToIgnoreSourceFromIndicator(string paramName)
        {
            foreach (FunctionParameter par in Parameters)
            {
                if (string.Equals(par.ArName, paramName, StringComparison.InvariantCultureIgnoreCase) ||
                    string.Equals(par.EnName, paramName, StringComparison.InvariantCultureIgnoreCase))
                {
                    return par.NeedIgnoreSourceFromIndicator;
                }
            }
            return false;
        }

        /// <summary>
        /// Falls back to Name when the name for the requested language is null or empty. In every
        /// case spaces become underscores, so an EnName of "Moving Average" gives "Moving_Average".
        /// </summary>
        public string CodeName(bool inArabic)
        {
            if (inArabic)
            {
                if (!String.IsNullOrEmpty(ArName))
                {
                    return ArName.Replace(' ', '_');
                }
            }
            else
            {
                if (!String.IsNullOrEmpty(EnName))
                {
                    return EnName.Replace(' ', '_');
                }
            }
            return Name.Replace(' ', '_');
        }

        #region constructor
        /// <summary>
        /// Starting with an empty list lets the parameter lookups loop without a null check when no
        /// parameters were assigned.
        /// </summary>
        public FunctionInfo()
        {
            Parameters = new List<FunctionParameter>();
        }

        #endregion constructor

        /// <summary>
        /// Makes a deep copy by writing this object to a memory stream and reading it back. Any
        /// nested template or parameter objects must be serializable by DataContractSerializer, or
        /// WriteObject throws.
        /// </summary>
        public FunctionInfo Clone()
        {
            System.Runtime.Serialization.DataContractSerializer serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(FunctionInfo));
            using (System.IO.Stream stream = new System.IO.MemoryStream())
            {
                serializer.WriteObject(stream, this);
                // Writing leaves the stream positioned at its end, so it must be rewound before
                // ReadObject can read anything.
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                return (FunctionInfo)serializer.ReadObject(stream);
            }
        }

        /// <summary>
        /// Another FunctionInfo is equal when all three names match, ignoring case, and two null
        /// names count as matching. A string is equal when it matches any one of the names with
        /// spaces turned into underscores. Any other type is unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (obj is FunctionInfo)
            {
                FunctionInfo anotherFunctionInfo = (FunctionInfo)obj;
                return string.Equals(Name, anotherFunctionInfo.Name, StringComparison.OrdinalIgnoreCase) &&
                       string.Equals(ArName, anotherFunctionInfo.ArName, StringComparison.OrdinalIgnoreCase) &&
                       string.Equals(EnName, anotherFunctionInfo.EnName, StringComparison.OrdinalIgnoreCase);
            }
            else if (obj is string)
            {
                // For example, an EnName of "Moving Average" equals "moving_average". A null name
                // stays null and so never matches a non-null string.
                string anotherValue = ConversionUtils.ToString(obj);
                if (!string.Equals((!string.IsNullOrEmpty(Name)) ? Name.Replace(' ', '_') : Name, anotherValue, StringComparison.OrdinalIgnoreCase))
                {
                    if (!string.Equals((!string.IsNullOrEmpty(ArName)) ? ArName.Replace(' ', '_') : ArName, anotherValue, StringComparison.OrdinalIgnoreCase))
                    {
                        return string.Equals((!string.IsNullOrEmpty(EnName)) ? EnName.Replace(' ', '_') : EnName, anotherValue, StringComparison.OrdinalIgnoreCase);
                    }
                }
                return true;
            }
            return false;
        }
    }

    [Serializable]
    public class IndicatorInfo
    {
        #region Properties
        string indicatorName;
        public string Name
        {
            get { return indicatorName; }
            set { indicatorName = value; }
        }

        string indicatorFullName;
        public string FullName
        {
            get { return indicatorFullName; }
            set { indicatorFullName = value; }
        }

        private List<IndicatorSeries> series;
        public List<IndicatorSeries> Series
        {
            get { return series; }
            set { series = value; }
        }

        private List<IndicatorParameter> parameters;
        public List<IndicatorParameter> Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }

        #endregion

        #region constructor
        /// <summary>
        /// Both lists start empty, so ContainsSeries and HasSourceParameter can loop even when
        /// nothing was assigned.
        /// </summary>
        public IndicatorInfo()
        {
            Series = new List<IndicatorSeries>();
            Parameters = new List<IndicatorParameter>();
        }
        #endregion constructor

        /// <summary>
        /// Compares series names exactly, with case mattering, unlike the case-insensitive name
        /// matching used elsewhere.
        /// </summary>
        public bool ContainsSeries(string seriesName)
        {
            foreach (IndicatorSeries series in Series)
            {
                if (series.Name == seriesName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when any parameter is the source, "DATA ARRAY" (the catalogue's name), ignoring case.
        /// </summary>
        public bool HasSourceParameter
        {
            get
            {
                foreach (IndicatorParameter param in Parameters)
                {
                    if (string.Equals("DATA ARRAY", param.Name, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
                return false;
            }
        }
    }
}
