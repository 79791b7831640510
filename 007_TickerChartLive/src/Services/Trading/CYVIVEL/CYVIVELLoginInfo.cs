/*
 * Holds the outcome of a login attempt as plain mutable properties, each reading and writing its
 * own private field with no checks, so callers set and interpret the values.
 */
using System;

namespace TickerChartLive.Services.Trading.CYVIVEL
{
    public class CYVIVELLoginInfo
    {
        private Boolean isSuccess;
        private Boolean needTheVerifyStep;
        private int returnCode;
        private String errorMessageDescription;
        /// <summary>
        /// Nullable, so a missing date stays null instead of reading as DateTime.MinValue.
        /// </summary>
        private DateTime? tilaExpirationDate;

        public Boolean IsSuccess { get => isSuccess; set => isSuccess = value; }
        public bool NeedTheVerifyStep { get => needTheVerifyStep; set => needTheVerifyStep = value; }
        public int ReturnCode { get => returnCode; set => returnCode = value; }
        public String ErrorMessageDescription { get => errorMessageDescription; set => errorMessageDescription = value; }
        public DateTime? TILAExpirationDate { get => tilaExpirationDate; set => tilaExpirationDate = value; }
    }
}
