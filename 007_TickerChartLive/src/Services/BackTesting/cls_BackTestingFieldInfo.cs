/*
 * Describes one back-testing field by a short name plus English and Arabic full names. It turns
 * the full name for the current UI language into an identifier for formulas. Marked Serializable,
 * so all three string fields travel with it.
 */
using System;
using Common;

namespace TickerChartLive.Services.BackTesting
{
    [Serializable()]
    public class cls_BackTestingFieldInfo
    {
        #region [Properties]

        /// <summary>
        /// الإسم
        /// </summary>
        private string name;

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// الإسم الكامل
        /// </summary>
        private string fullName;

        public string FullName
        {
            get
            {
                return fullName;
            }
            set
            {
                fullName = value;
            }
        }

        private string arabicFullName;

        public string ArabicFullName
        {
            get
            {
                return arabicFullName;
            }
            set
            {
                arabicFullName = value;
            }
        }

        #endregion [Properties]

        #region [Constructor]

        public cls_BackTestingFieldInfo(string name, string fullName, string arabicFullName)
        {
            this.Name = name;
            this.FullName = fullName;
            this.ArabicFullName = arabicFullName;
        }

        #endregion [Constructor]

        #region Functions

        /// <summary>
        /// Picks FullName or ArabicFullName by GlobalFlags.IsArabic and replaces spaces with
        /// underscores, so "Close Price" becomes "Close_Price". If the chosen name is null, Replace
        /// throws NullReferenceException.
        /// </summary>
        public string GetFormulaString()
        {
            // Formula
            string s;
            
            // Get the field name that will be printed
            if (!GlobalFlags.IsArabic)
                s = this.FullName;
            else
                s = this.ArabicFullName;

            return s.Replace(' ', '_');
        }

        /// <summary>
        /// Strings are immutable, so the copy shares no state that either side could change.
        /// </summary>
        public cls_BackTestingFieldInfo Clone()
        {
            return new cls_BackTestingFieldInfo(this.Name, this.FullName, this.ArabicFullName);
        }
        #endregion
    }
}
