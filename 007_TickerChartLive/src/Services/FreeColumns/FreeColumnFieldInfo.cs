/*
 * Pairs one company's ID with the text value a free column holds for it, and compares two such
 * pairs by their content.
 */
namespace TickerChartLive.Services.FreeColumns
{
    public class FreeColumnFieldInfo
    {
        #region Properties

            private string _companyID;
            public string CompanyID
            {
                get { return _companyID; }
                set { _companyID = value; }
            }

            private string _value;
            public string Value
            {
                get { return _value; }
                set { _value = value; }
            }

        #endregion

        #region Methods

            /// <summary>
            /// Returns true only when both strings match under C# string equality, which is ordinal
            /// and case-sensitive. A null argument gives false, and two null IDs or two null values
            /// count as equal.
            /// </summary>
            public bool ValuesEquals(FreeColumnFieldInfo comparedObject)
            {
                if (comparedObject == null)
                {
                    return false;
                }

                if (comparedObject.CompanyID != this.CompanyID)
                {
                    return false;
                }

                if (comparedObject.Value != this.Value)
                {
                    return false;
                }

                return true;
            }

        #endregion
    }
}
