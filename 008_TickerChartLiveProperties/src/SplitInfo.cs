/*
 * Carries one record keyed by a company id and a date held as a double. It also holds float
 * amounts for ratio, bonus shares, rights issue, cash dividend, stock split, stock dividend and
 * extra dividend, plus a deleted flag. Unlike the neighbouring settings classes, it is not marked
 * [Serializable].
 */
namespace TickerChartLive_Properties
{
    public class SplitInfo
    {
        /// <summary>
        /// Kept as a double, not a DateTime; this class does no conversion, so the caller decides
        /// how the number is read.
        /// </summary>
        double _splitDate;

        public double SplitDate
        {
            get { return _splitDate; }
            set { _splitDate = value; }
        }

        int _companyId;

        public int CompanyId
        {
            get { return _companyId; }
            set { _companyId = value; }
        }

        float _ratio;

        public float Ratio
        {
            get { return _ratio; }
            set { _ratio = value; }
        }

        float _bonusShares;

        public float BonusShares
        {
            get { return _bonusShares; }
            set { _bonusShares = value; }
        }

        float _rightIssue;

        public float RightIssue
        {
            get { return _rightIssue; }
            set { _rightIssue = value; }
        }

        float _cashDividend;

        public float CashDividend
        {
            get { return _cashDividend; }
            set { _cashDividend = value; }
        }

        float _stockSplit;

        public float StockSplit
        {
            get { return _stockSplit; }
            set { _stockSplit = value; }
        }

        float _stockDividend;

        public float StockDividend
        {
            get { return _stockDividend; }
            set { _stockDividend = value; }
        }

        float _extraDividend;

        public float ExtraDividend
        {
            get { return _extraDividend; }
            set { _extraDividend = value; }
        }

        /// <summary>
        /// Only a flag: nothing here removes or filters the record when it is true.
        /// </summary>
        bool _isDeleted;

        public bool IsDeleted
        {
            get { return _isDeleted; }
            set { _isDeleted = value; }
        }
    }
}
