/*
 * Carries an order's pre-confirmation figures and warning text in public fields, with the
 * identifier string exposed through VATidno.
 */
namespace TickerChartLive.Services.Trading.Nordevio
{
    public class NordevioOrderPreConfirmInfo
    {
        public double TotalValue;

        public double Fees;

        public double VATAmount;

        private string vatIdNo;

        public string WarningMessage;

        public string VATidno
        {
            get => this.vatIdNo;

            set => this.vatIdNo = value;
        }
    }
}
