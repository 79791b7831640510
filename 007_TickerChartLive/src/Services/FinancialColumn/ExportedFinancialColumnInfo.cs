/*
 * Holds a portable snapshot of one financial column for export: its ID, caption, original formula,
 * equation and the conditional format it uses. The copying constructor reads these from a
 * FinancialColumnInfo and turns the column's conditional format id into the format object through
 * GetConditionalFormatDependency, a member not declared in this class. The parameterless
 * constructor leaves every field null, so callers must fill the properties themselves.
 */
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.ImportExport;

namespace TickerChartLive.Services.FinancialColumn
{
    public class ExportedFinancialColumnInfo : ExportedFileInfo
    {
        private string mvarCaption;
        private ExportedConditionalFormattingInfo mvarConditionalFormat;
        private string mvarOriginalFormula;
        private string mvarEquation;

        #region ExportedFileInfo Implementation

        /// <summary>
        /// Fixed at FinancialColumn for every instance, whichever constructor built it.
        /// </summary>
        public override ExportedFileType FileType
        {
            get
            {
                return ExportedFileType.FinancialColumn;
            }
        }

        #endregion

        #region Attributes

        public string Caption
        {
            get
            {
                return mvarCaption;
            }

            set
            {
                mvarCaption = value;
            }
        }

        public ExportedConditionalFormattingInfo ConditionalFormat
        {
            get
            {
                return mvarConditionalFormat;
            }

            set
            {
                mvarConditionalFormat = value;
            }
        }

        public string OriginalFormula
        {
            get
            {
                return mvarOriginalFormula;
            }
            set
            {
                mvarOriginalFormula = value;
            }
        }

        public string Equation
        {
            get
            {
                return mvarEquation;
            }

            set
            {
                mvarEquation = value;
            }
        }

        #endregion

        #region Constructor/Destructor

        public ExportedFinancialColumnInfo()
        {
        }

        /// <summary>
        /// A null curFinancialColumn throws NullReferenceException on the first property read.
        /// </summary>
        public ExportedFinancialColumnInfo(FinancialColumnInfo curFinancialColumn)
        {
            ID = curFinancialColumn.Id;
            Caption = curFinancialColumn.Caption;
            // Stores the resolved format object rather than the id, so the export carries the
            // format itself.
            ConditionalFormat = GetConditionalFormatDependency(curFinancialColumn.ConditionalFormatId);
            OriginalFormula = curFinancialColumn.OriginalFormula;
            Equation = curFinancialColumn.Equation;
        }

        #endregion
    }
}
