using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;

namespace TickerChartLive.Services.CustomIndicatorStrategy
{
    /// <summary>
    /// Represents the whole indicator information and Parameters that are created or added or edited by user
    /// </summary>
    [System.Serializable]// this class is serialized to create a deep clone
    public class CustomIndicatorStrategyInfo
    {



        #region declaration
        private string _caption;
        public string Caption { get => _caption; set => _caption = value; }



        /// <summary>
        /// client id refers to the ID of the client generated when the formula is uploaded to the client
        /// </summary>
        private string _clientUniqueID;
        public string ClientUniqueID { get => _clientUniqueID; set => _clientUniqueID = value; }



        /// <summary>
        /// indicator ID refers to the ID of the indicator structure saved on the server,
        /// </summary>
        private string _serverUniqueID;
        public string ServerUniqueID { get => _serverUniqueID; set => _serverUniqueID = value; }


        private int _candleDelay;
        public int CandleDelay { get => _candleDelay; set => _candleDelay = value; }


        /// <summary>
        /// lstParams refers to the params value, the values will be unique to every call so we can't use static values.
        /// </summary>
        private List<TechnicalStrategy_CustomColumn.IndicatorParameter> _lstParams;
        public List<TechnicalStrategy_CustomColumn.IndicatorParameter> LstParams { get => _lstParams; set => _lstParams = value; }
        #endregion




        #region constructor

        /// <summary>
        /// CandleDelay 0 means GetFormulaString adds no delay suffix.
        /// </summary>
        public CustomIndicatorStrategyInfo()
        {
            CandleDelay = 0;
            LstParams = new List<TechnicalStrategy_CustomColumn.IndicatorParameter>();
        }

        /// <summary>
        /// create copy of an existing object
        /// </summary>
        /// <param name="customIndicatorStrategyInfo"></param>
        public CustomIndicatorStrategyInfo(CustomIndicatorStrategyInfo customIndicatorStrategyInfo)
        {
            Caption = customIndicatorStrategyInfo.Caption;
            ClientUniqueID = customIndicatorStrategyInfo.ClientUniqueID;
            ServerUniqueID = customIndicatorStrategyInfo.ServerUniqueID;
            CandleDelay = customIndicatorStrategyInfo.CandleDelay;
            LstParams = customIndicatorStrategyInfo.LstParams == null ? null : new List<TechnicalStrategy_CustomColumn.IndicatorParameter>(customIndicatorStrategyInfo.LstParams);
        }
        #endregion










        #region access
        /// <summary>
        ///  returns formula inline text to be used in chart title in the form:ATR(1)
        /// </summary> 
        public string GetFormulaString(bool isNakedIndicator)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // The title starts with the friendly caption from the service singleton, not the raw
            // Caption.
            stringBuilder.Append(CustomIndicatorAsStrategyService.Instance.GetCustomIndicatorFriendlyCaption(Caption));
            // Parameters are listed in one pair of brackets; for example, caption
            // ATR with params 14 and 3 gives "ATR(14,3)".
            for (int lcv = 0; lcv < LstParams.Count; lcv++)
            {
                stringBuilder.Append(lcv == 0 ? "(" : ",").Append(LstParams[lcv].Value);
            }
            if (LstParams.Count > 0)
            {
                stringBuilder.Append(")");
            }
            // For a naked indicator the candle delay is always left out of the title.
            if (isNakedIndicator == false)
            {
                if (CandleDelay != 0)
                {
                    stringBuilder.Append("\u0640").Append("(").Append(CandleDelay);
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// creates a deep clone of an object assume that the class is serializable
        /// </summary>
        /// <returns></returns>
        public CustomIndicatorStrategyInfo Clone()
        {
            var serializer = new DataContractSerializer(typeof(CustomIndicatorStrategyInfo));
            using (Stream stream = new MemoryStream())
            {
                serializer.WriteObject(stream, this);
                // The stream must be rewound after writing, or ReadObject starts at the end and
                // fails.
                stream.Seek(0, SeekOrigin.Begin);
                return (CustomIndicatorStrategyInfo)serializer.ReadObject(stream);
            }
        }
        #endregion
    }
}
