using System.Collections.Generic;
using TickerChartLive.Services.GenericColumn;
using TickerChartLive.Services.FreeColumns;

namespace TickerChartLive.Services.FreeColumns
{
    /// <summary>
    /// User-added column holding one entry per company, keyed by a company string.
    /// </summary>
    public class FreeColumnInfo : GenericColumnInfo
    {
        // The id a caption is checked under before the server has given the column its own, so a
        // caption clashes with every saved column that has it.
        public const string IDENTIFIER = "FreeColumn";

        #region Properties

            private bool _isNumeric = false;
            public bool IsNumeric
            {
                get { return _isNumeric; }
                set { _isNumeric = value; }
            }

            /// <summary>
            /// The setter may replace the dictionary with null, so callers should not assume Fields
            /// is never null.
            /// </summary>
            private Dictionary<string, FreeColumnFieldInfo> _fields;
            public Dictionary<string, FreeColumnFieldInfo> Fields
            {
                get
                {
                    return _fields;
                }
                set
                {
                    _fields = value;
                }
            }

        #endregion

        #region Methods

            public FreeColumnInfo() : base()
            {
                // Starts empty so a new column can take entries without a null check.
                _fields = new Dictionary<string, FreeColumnFieldInfo>();
            }

        #endregion
    }
}
