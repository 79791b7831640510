using Common;
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using TickerChartLive.Services.FinancialStatements;

namespace TickerChartLive.Services.TechnicalStrategy_CustomColumn {
    /// <summary>
    /// Catalogue of chart indicators, keyed by indicator name in insertion order. Each indicator
    /// owns its output series and its tunable parameters, and the class converts formulas between
    /// the on-screen form "NAME(a, b)" and the server form "NAME_a_b". It also validates formulas
    /// against the parameter ranges declared here.
    /// </summary>
    public class AvailableTechnicalIndicators
    {
        /// <summary>
        /// Keys are indicator names, values are IndicatorInfo. OrderedDictionary.Add throws on a
        /// duplicate key, so two Add_* methods using the same Name would make Init throw partway
        /// through loading.
        /// </summary>
        private OrderedDictionary m_AvailableIndicatorss = new OrderedDictionary();

        /// <summary>
        /// Created lazily by Instance. The null check has no lock, so two threads reading Instance
        /// for the first time at the same moment could each build an instance.
        /// </summary>
        private static AvailableTechnicalIndicators m_Instance;

        /// <summary>
        /// Lower-case names of raw price series. IsValidServerIndicatorFormat rejects them as the
        /// value of a "DATA ARRAY" parameter. The check lower-cases the argument before the lookup,
        /// so entries must stay lower case or they will never match.
        /// </summary>
        public static readonly List<string> LstIndicatorsCantBeSources = new List<string>
        {
            "open",
            "close",
            "closep",
            "weightedclose",
            "high",
            "highp",
            "tprice",
            "low",
            "lowp",
        };

        /// <summary>
        /// Single shared catalogue. It starts empty, and Init must be called before any lookup or
        /// conversion can find a series.
        /// </summary>
        public static AvailableTechnicalIndicators Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new AvailableTechnicalIndicators();
                }

                return m_Instance;
            }
        }

        /// <summary>
        /// Private so that callers go through Instance.
        /// </summary>
        private AvailableTechnicalIndicators()
        {
        }

        /// <summary>
        /// Fills the catalogue. Calling it a second time adds the same names again, and
        /// OrderedDictionary.Add throws on the first duplicate.
        /// </summary>
        public void Init()
        {
            LoadAvailableTechnicalIndicators();
        }

        /// <summary>
        /// Registration order sets the order of GetAllIndicators and GetAvailableSeriesNames. It
        /// also decides which indicator wins when GetSeriesInfo(seriesName) matches the same series
        /// name in more than one indicator. For example, "VOLUME" belongs to both VOLUME and
        /// VOLUMEMA, and to GANN as well, and the first registered one is returned.
        /// </summary>
        private void LoadAvailableTechnicalIndicators()
        {
            Add_Open_TechnicalIndicator();
            Add_High_TechnicalIndicator();
            Add_Low_TechnicalIndicator();
            Add_Close_TechnicalIndicator();
            Add_Volume_TechnicalIndicator();
            Add_Value_TechnicalIndicator();
            Add_Trades_TechnicalIndicator();

            Add_MA_TechnicalIndicator();
            Add_EMA_TechnicalIndicator();
            Add_MACD_TechnicalIndicator();
            Add_RSI_TechnicalIndicator();
            Add_SLOWSTO_TechnicalIndicator();
            Add_FASTSTO_TechnicalIndicator();
            Add_STOCHRSI_TechnicalIndicator();
            Add_IchimokuKinkoHyo_TechnicalIndicator();
            Add_VOLUMEMA_TechnicalIndicator();
            Add_VALUEMA_TechnicalIndicator();
            Add_Aroon_TechnicalIndicator();

            Add_AROONOSC_TechnicalIndicator();
            Add_ADX_TechnicalIndicator();
            Add_ATR_TechnicalIndicator();
            Add_BB_TechnicalIndicator();
            Add_BBI_TechnicalIndicator();
            Add_DPO_TechnicalIndicator();
            Add_DonchainChannel_TechnicalIndicator();
            Add_Envelopes_TechnicalIndicator();
            Add_LinearRegression_TechnicalIndicator();
            Add_CMF_TechnicalIndicator();

            Add_CCI_TechnicalIndicator();
            Add_DEMA_TechnicalIndicator();
            Add_EOM_TechnicalIndicator();
            Add_HML_TechnicalIndicator();
            Add_MASS_TechnicalIndicator();
            Add_MAXV_TechnicalIndicator();
            Add_MPRICE_TechnicalIndicator();
            Add_MOMENTUM_TechnicalIndicator();
            Add_IMI_TechnicalIndicator();
            Add_MFI_TechnicalIndicator();

            Add_SAR_TechnicalIndicator();
            Add_PPO_TechnicalIndicator();
            Add_ROC_TechnicalIndicator();
            Add_PSLNRV_TechnicalIndicator();
            Add_STD_TechnicalIndicator();
            Add_TEMA_TechnicalIndicator();
            Add_TRIX_TechnicalIndicator();
            Add_TR_TechnicalIndicator();
            Add_TPRICE_TechnicalIndicator();
            Add_VOLCHANGE_TechnicalIndicator();

            Add_WEIGHTEDMA_TechnicalIndicator();
            Add_WR_TechnicalIndicator();
            Add_ZIGZAG_TechnicalIndicator();
            Add_KELTNER_TechnicalIndicator();
            Add_OBV_TechnicalIndicator();
            Add_GANN_TechnicalIndicator();
            Add_HIGHEST_TechnicalIndicator();
            Add_LOWEST_TechnicalIndicator();
            // Both liquidity indicators expose "TRADES AVG" and "LIQUIDITY STATUS". Series lookups
            // by name alone resolve to this one, because it is registered first.
            Add_LiquidityValue_TechnicalIndicator();
            Add_LiquidityVolume_TechnicalIndicator();

            Add_AD_TechnicalIndicator();
            Add_CMO_TechnicalIndicator();
            Add_NVI_TechnicalIndicator();
            Add_PVI_TechnicalIndicator();
            Add_TVI_TechnicalIndicator();
            Add_WWSMOOTHING_TechnicalIndicator();
            Add_TSMA_TechnicalIndicator();
            Add_TRIANGULARMA_TechnicalIndicator();
            Add_VARIABLEMA_TechnicalIndicator();
            Add_VIDYA_TechnicalIndicator();

            Add_VAMA_TechnicalIndicator();
            Add_PERFORMANCE_TechnicalIndicator();
            Add_SI_TechnicalIndicator();
            Add_WEIGHTEDCLOSE_TechnicalIndicator();
        }

        /// <summary>
        /// Raw price series have no parameters and the largest MaxCandleDelay here, 250. Series
        /// without a MaxCandleDelay keep the IndicatorSeries default, and that default bounds any
        /// CANDLEDELAY suffix used with them.
        /// </summary>
        private void Add_Open_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "OPEN",
                FullName = "OPEN PRICE"
            };

            var iSeries = new IndicatorSeries
            {
                Name = "OPEN",
                FullName = "Open",
                MaxCandleDelay = 250,
                ParentIndicator = indicatorInfo
            };

            indicatorInfo.Series.Add(iSeries);

            // The catalogue key is Name, not FullName. Formulas and lookups use Name.
            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_High_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "HIGH",
                FullName = ("HIGH PRICE")
            };

            var iSeries = new IndicatorSeries
            {
                Name = "HIGH",
                FullName = "High",
                MaxCandleDelay = 250,
                ParentIndicator = indicatorInfo
            };

            indicatorInfo.Series.Add(iSeries);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_Low_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "LOW",
                FullName = "LOW PRICE"
            };

            var iSeries = new IndicatorSeries
            {
                Name = "LOW",
                FullName = "Low",
                MaxCandleDelay = 250,
                ParentIndicator = indicatorInfo
            };

            indicatorInfo.Series.Add(iSeries);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_Close_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "CLOSE",
                FullName = "CLOSE PRICE"
            };

            var iSeries = new IndicatorSeries
            {
                Name = "CLOSE",
                FullName = "Close",
                MaxCandleDelay = 250,
                ParentIndicator = indicatorInfo
            };

            indicatorInfo.Series.Add(iSeries);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_Volume_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "VOLUME",
                FullName = "VOLUME"
            };

            var iSeries = new IndicatorSeries
            {
                Name = "VOLUME",
                FullName = "Volume",
                MaxCandleDelay = 250,
                ParentIndicator = indicatorInfo
            };

            indicatorInfo.Series.Add(iSeries);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_Value_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "VALUE",
                FullName = "VALUE"
            };

            var iSeries = new IndicatorSeries
            {
                Name = "VALUE",
                FullName = "Value",
                MaxCandleDelay = 250,
                ParentIndicator = indicatorInfo
            };

            indicatorInfo.Series.Add(iSeries);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_Trades_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "TRADES",
                FullName = "TRADES"
            };

            var iSeries = new IndicatorSeries
            {
                Name = "TRADES",
                FullName = "Trades",
                MaxCandleDelay = 250,
                ParentIndicator = indicatorInfo
            };

            indicatorInfo.Series.Add(iSeries);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        /// <summary>
        /// A "DATA ARRAY" parameter whose default is CLOSE is what makes an indicator take a source
        /// series. Parameters must stay in this order, because formula arguments are matched to
        /// them by position.
        /// </summary>
        private void Add_MA_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "MA",
                FullName = ("SIMPLE MOVING AVERAGE")
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "MA",
                FullName = "Open: Open price for the most recent trading period.",
                ParentIndicator = indicatorInfo
            });

            // The DataArray type has no Min/Max. Its value is checked as a nested server formula
            // rather than a number.
            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "DATA ARRAY",
                DataType = IndicatorParameter.ParameterType.DataArray,
                Value = "CLOSE"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            // The range is inclusive on both ends: 2 through 300 pass, 1 and 301 fail, and a
            // fractional value fails because the type is Integer.
            var indicatorParameter2 = new IndicatorParameter
            {
                Name = "TIMEPERIOD",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "300",
                MinValue = "2",
                Value = "14"
            };
            indicatorInfo.Parameters.Add(indicatorParameter2);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_EMA_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "EMA",
                FullName = "EXPONENTIAL MOVING AVERAGE"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "EMA",
                FullName = "Open: Open price of the most recent trading period.",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "DATA ARRAY",
                DataType = IndicatorParameter.ParameterType.DataArray,
                Value = "CLOSE"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            var indicatorParameter2 = new IndicatorParameter
            {
                Name = "TIME PERIOD",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "300",
                MinValue = "1",
                Value = "15"
            };
            indicatorInfo.Parameters.Add(indicatorParameter2);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        /// <summary>
        /// MACD has no source parameter, so its three arguments map straight onto fast, slow and
        /// signal. IsValidServerIndicatorFormat also rejects the formula unless the first argument
        /// is less than the second.
        /// </summary>
        private void Add_MACD_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "MACD",
                FullName = "MOVING AVERAGE CONVERGENCE/DIVERGENCE"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "MACD",
                FullName = "MACD LINE",
                ParentIndicator = indicatorInfo
            });
            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "MACDSIGNAL",
                FullName = "SIGNAL LINE",
                ParentIndicator = indicatorInfo
            });
            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "HISTOGRAM",
                FullName = "HISTOGRAM",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "FAST PERIOD",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "300",
                MinValue = "5",
                Value = "12"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            var indicatorParameter2 = new IndicatorParameter
            {
                Name = "SLOW PERIOD",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "300",
                MinValue = "5",
                Value = "26"
            };
            indicatorInfo.Parameters.Add(indicatorParameter2);

            // This parameter's Name is the text "5". Only the position of a parameter is used when
            // matching arguments, so the name does not affect parsing.
            var indicatorParameter3 = new IndicatorParameter
            {
                Name = "5",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "300",
                MinValue = "5",
                Value = "9"
            };
            indicatorInfo.Parameters.Add(indicatorParameter3);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_RSI_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "RSI",
                FullName = ("RELATIVE STRENGTH INDEX")
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "RSI",
                FullName = "RSI",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "DATA ARRAY",
                DataType = IndicatorParameter.ParameterType.DataArray,
                Value = "CLOSE"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            var indicatorParameter2 = new IndicatorParameter
            {
                Name = "TIME",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "300",
                MinValue = "2",
                Value = "14"
            };
            indicatorInfo.Parameters.Add(indicatorParameter2);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        /// <summary>
        /// Both series share these three parameters. The formulas "SLOWSTOk_5_3_3" and
        /// "SLOWSTOd_5_3_3" are filled from the same parameter list.
        /// </summary>
        private void Add_SLOWSTO_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "SLOWSTO",
                FullName = "SLOW STOCHASTIC"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "SLOWSTOk",
                FullName = "SLOW STOCHASTIC %K",
                ParentIndicator = indicatorInfo
            });
            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "SLOWSTOd",
                FullName = "SLOW STOCHASTIC %D",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "FASTK PERIOD",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "300",
                MinValue = "1",
                Value = "5"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            var indicatorParameter2 = new IndicatorParameter
            {
                Name = "SLOWK PERIOD",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "300",
                MinValue = "2",
                Value = "3"
            };
            indicatorInfo.Parameters.Add(indicatorParameter2);

            var indicatorParameter3 = new IndicatorParameter
            {
                Name = "SLOWD PERIOD",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "300",
                MinValue = "2",
                Value = "3"
            };
            indicatorInfo.Parameters.Add(indicatorParameter3);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_FASTSTO_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "FASTSTO",
                FullName = "FAST STOCHASTIC"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "FASTSTOk",
                FullName = "FAST STOCHASTIC %K",
                ParentIndicator = indicatorInfo
            });

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "FASTSTOd",
                FullName = "FAST STOCHASTIC %D",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "FASTK PERIOD",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "300",
                MinValue = "1",
                Value = "5"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            var indicatorParameter2 = new IndicatorParameter
            {
                Name = "FASTD PERIOD",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "300",
                MinValue = "2",
                Value = "3"
            };
            indicatorInfo.Parameters.Add(indicatorParameter2);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_STOCHRSI_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "STOCHRSI",
                FullName = "StochRSI"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "STOCHRSI",
                FullName = "STOCHRSI %K",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "TIME PERIOD",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "300",
                MinValue = "2",
                Value = "14"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        /// <summary>
        /// Period 3 has a minimum of 2, while periods 1 and 2 accept 1.
        /// </summary>
        private void Add_IchimokuKinkoHyo_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "ICHIMOKUKINKOHYO",
                FullName = "Ichimoku Kinko Hyo"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "CHIKOU SPAN",
                FullName = "Chikou Span",
                ParentIndicator = indicatorInfo
            });
            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "KIJUN SEN",
                FullName = "Kijun Sen",
                ParentIndicator = indicatorInfo
            });
            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "SENKOU A",
                FullName = "Senkou Span A",
                ParentIndicator = indicatorInfo
            });

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "SENKOU B",
                FullName = "Senkou Span B",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "PERIOD 1 (TENKAN SEN)",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "300",
                MinValue = "1",
                Value = "9"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            var indicatorParameter2 = new IndicatorParameter
            {
                Name = "PERIOD 2 KIJUN SEN",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "300",
                MinValue = "1",
                Value = "26"
            };
            indicatorInfo.Parameters.Add(indicatorParameter2);

            var indicatorParameter4 = new IndicatorParameter
            {
                Name = "PERIOD 3 (SENKOU B)",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "300",
                MinValue = "2",
                Value = "52"
            };
            indicatorInfo.Parameters.Add(indicatorParameter4);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_VOLUMEMA_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "VOLUMEMA",
                FullName = "VOLUME MOVING AVERAGE"
            };

            // This series is named "VOLUME", the same as the raw VOLUME series.
            // GetSeriesInfo("VOLUME") returns the raw series, because it is registered earlier, so
            // this one can only be reached through the two-argument lookup.
            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "VOLUME",
                FullName = "Volume Moving Average",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "DAYS",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "1000",
                MinValue = "1",
                Value = "9"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_VALUEMA_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "VALUEMA",
                FullName = "VALUE MOVING AVERAGE"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "VALUEMA",
                FullName = "Value Moving Average",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "DAYS",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "1000",
                MinValue = "2",
                Value = "9"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_Aroon_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "AROON",
                FullName = "AROON"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "AROON UP",
                FullName = "Aroon Up",
                ParentIndicator = indicatorInfo
            });
            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "AROON DOWN",
                FullName = "Aroon Down",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "INTERVAL",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "250",
                MinValue = "2",
                Value = "25"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_AROONOSC_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "AROONOSC",
                FullName = "AROON OSCILLATOR"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "AROONOSC",
                FullName = "Aroon Osc",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "INTERVAL",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "250",
                MinValue = "2",
                Value = "25"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_ADX_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "ADX",
                FullName = "Average Directional Movement"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "ADX",
                FullName = "Average Directional Movement Index",
                ParentIndicator = indicatorInfo
            });

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "PLUS DI",
                FullName = "Plus Directional Index",
                ParentIndicator = indicatorInfo
            });

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "MINUS DI",
                FullName = "Minus Directional Index",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "TIME PERIOD",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "300",
                MinValue = "2",
                Value = "14"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_ATR_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "ATR",
                FullName = "Average True Range"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "ATR",
                FullName = "Average True Range Value.",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "INTERVAL",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "300",
                MinValue = "2",
                Value = "21"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_BB_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "BB",
                FullName = "BOLLINGER BANDS"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "BBANDS_UPPER",
                FullName = "Bollinger Bands Upper Band",
                ParentIndicator = indicatorInfo
            });

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "BBANDS_MIDDLE",
                FullName = "Bollinger Bands Middle Band",
                ParentIndicator = indicatorInfo
            });
            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "BBANDS_LOWER",
                FullName = "Bollinger Bands Lower Band",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "DATA ARRAY",
                DataType = IndicatorParameter.ParameterType.DataArray,
                Value = "CLOSE"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            var indicatorParameter2 = new IndicatorParameter
            {
                Name = "INTERVAL",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "250",
                MinValue = "2",
                Value = "25"
            };
            indicatorInfo.Parameters.Add(indicatorParameter2);

            // A Decimal parameter accepts fractions. The tiny minimum keeps zero out while still
            // allowing small positive values.
            var indicatorParameter3 = new IndicatorParameter
            {
                Name = "DEVS",
                DataType = IndicatorParameter.ParameterType.Decimal,
                MaxValue = "10",
                MinValue = "0.00000001",
                Value = "2"
            };
            indicatorInfo.Parameters.Add(indicatorParameter3);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_BBI_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "BBI",
                FullName = "Bull and Bear Index"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "BBI",
                FullName = "Bull and Bear Index",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "PERIOD 1",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "250",
                MinValue = "2",
                Value = "25"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            var indicatorParameter2 = new IndicatorParameter
            {
                Name = "PERIOD 2",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "250",
                MinValue = "2",
                Value = "25"
            };
            indicatorInfo.Parameters.Add(indicatorParameter2);

            var indicatorParameter3 = new IndicatorParameter
            {
                Name = "PERIOD 3",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "250",
                MinValue = "2",
                Value = "25"
            };
            indicatorInfo.Parameters.Add(indicatorParameter3);

            var indicatorParameter4 = new IndicatorParameter
            {
                Name = "PERIOD 4",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "250",
                MinValue = "2",
                Value = "25"
            };
            indicatorInfo.Parameters.Add(indicatorParameter4);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_DPO_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "DPO",
                FullName = "DETRENDED PRICE OSCILLATOR"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "DPO",
                FullName = "Detrended Price Oscillator",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "INTERVAL",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "300",
                MinValue = "2",
                Value = "21"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_DonchainChannel_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "DONCHAINCHANNEL",
                FullName = "DONCHAIN CHANNEL"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "DONCHAINCHANNEL_UPPER",
                FullName = "Upper Band",
                ParentIndicator = indicatorInfo
            });
            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "DONCHAINCHANNEL_MIDDLE",
                FullName = "Middle Band",
                ParentIndicator = indicatorInfo
            });
            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "DONCHAINCHANNEL_LOWER",
                FullName = "Lower Band",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "INTERVAL",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "250",
                MinValue = "2",
                Value = "14"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_Envelopes_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "ENVELOPES",
                FullName = "Moving Average Envelopes"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "UPPER_ENVELOPE",
                FullName = "Upper Envelope",
                ParentIndicator = indicatorInfo
            });
            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "LOWER_ENVELOPE",
                FullName = "Lower Envelope",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "INTERVAL",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "250",
                MinValue = "2",
                Value = "9"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);


            // A percentage from 0 to 100, inclusive, and a whole number only.
            var indicatorParameter2 = new IndicatorParameter
            {
                Name = "PERCENTAGE",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "100",
                MinValue = "0",
                Value = "15"
            };
            indicatorInfo.Parameters.Add(indicatorParameter2);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_LinearRegression_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "LINEARREG",
                FullName = "LINEAR REGRESSION"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "LINEARREG",
                FullName = "Simple Term",
                ParentIndicator = indicatorInfo
            });

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "LINEARREG_SLOPE",
                FullName = "Slope Term",
                ParentIndicator = indicatorInfo
            });

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "SCATTER",
                FullName = "Scatter",
                ParentIndicator = indicatorInfo
            });

            // Negative values from -250 up are accepted for this interval.
            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "INTERVAL",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "250",
                MinValue = "-250",
                Value = "25"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_CMF_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "CMF",
                FullName = "CHAIKIN MONEY FLOW"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "CHAIKIN MONEY FLOW",
                FullName = "Chaikin Money Flow",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "INTERVAL",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "250",
                MinValue = "2",
                Value = "20"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_CCI_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "CCI",
                FullName = "COMMODITY CHANNEL INDEX"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "CCI",
                FullName = "Commodity Channel index",
                ParentIndicator = indicatorInfo
            });

            // This range admits 0.
            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "CONSTANT",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "1000",
                MinValue = "0",
                Value = "21"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_DEMA_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "DEMA",
                FullName = "DOUBLE EXPONENTIAL MOVING AVERAGE"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "DEMA",
                FullName = "Double Exponential Moving Average",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "DATA ARRAY",
                DataType = IndicatorParameter.ParameterType.DataArray,
                Value = "CLOSE"
            };

            indicatorInfo.Parameters.Add(indicatorParameter1);

            var indicatorParameter2 = new IndicatorParameter
            {
                Name = "TIME PERIOD",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "250",
                MinValue = "2",
                Value = "25"
            };

            indicatorInfo.Parameters.Add(indicatorParameter2);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_EOM_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "EOM",
                FullName = "EngineOFMOTION"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "EOM",
                FullName = "EOM",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "INTERVAL",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "300",
                MinValue = "2",
                Value = "14"
            };

            indicatorInfo.Parameters.Add(indicatorParameter1);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_HML_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "HML",
                FullName = "HIGH MINUS LOW"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "HML",
                FullName = "HML",
                ParentIndicator = indicatorInfo
            });

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_MASS_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "MASS",
                FullName = "MASS INDEX"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "MASS",
                FullName = "MASS INDEX",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "EMA INTERVAL",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "250",
                MinValue = "4",
                Value = "25"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);


            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_MAXV_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "MAXV",
                FullName = "MAX V"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "MAXV",
                FullName = "MAX V",
                ParentIndicator = indicatorInfo
            });

            // The valid range here is much narrower than for other periods: 4 to 25.
            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "=EST PERIOD",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "25",
                MinValue = "4",
                Value = "9"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_MPRICE_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "MPRICE",
                FullName = "MPRICE"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "MPRICE",
                FullName = "M PRICE",
                ParentIndicator = indicatorInfo
            });

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_MOMENTUM_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "MOMENTUM",
                FullName = "MOMENTUM INDICATOR"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "MOMENTUM",
                FullName = "Momentum",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "DATA ARRAY",
                DataType = IndicatorParameter.ParameterType.DataArray,
                Value = "CLOSE"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            var indicatorParameter2 = new IndicatorParameter
            {
                Name = "TIMEPERIOD",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "250",
                MinValue = "2",
                Value = "14"
            };
            indicatorInfo.Parameters.Add(indicatorParameter2);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_IMI_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "IMI",
                FullName = "INTRADAY MOMENTUM INDEX"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "IMI",
                FullName = "INTRADAY MOMENTUM INDEX",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "TIMEPERIOD",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "250",
                MinValue = "2",
                Value = "14"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_MFI_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "MFI",
                FullName = "MONEY FLOW INDEX"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "MFI",
                FullName = "Money Flow Index",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "TIMEPERIOD",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "250",
                MinValue = "2",
                Value = "13"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_SAR_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "SAR",
                FullName = "PARABOLIC SAR"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "SAR",
                FullName = "Parabolic SAR",
                ParentIndicator = indicatorInfo
            });

            // Both parameters are fractions in the 0.01 to 1 range.
            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "STEP",
                DataType = IndicatorParameter.ParameterType.Decimal,
                MaxValue = "1",
                MinValue = "0.01",
                Value = "0.02"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            var indicatorParameter2 = new IndicatorParameter
            {
                Name = "MAXIMUM",
                DataType = IndicatorParameter.ParameterType.Decimal,
                MaxValue = "1",
                MinValue = "0.01",
                Value = "0.2"
            };
            indicatorInfo.Parameters.Add(indicatorParameter2);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_PPO_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "PPO",
                FullName = "PERCENTAGE PRICE OSCILLATOR"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "PPO",
                FullName = "Percentage",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "DATA ARRAY",
                DataType = IndicatorParameter.ParameterType.DataArray,
                Value = "CLOSE"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            var indicatorParameter2 = new IndicatorParameter
            {
                Name = "PERIOD 1",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "250",
                MinValue = "2",
                Value = "55"
            };
            indicatorInfo.Parameters.Add(indicatorParameter2);

            var indicatorParameter3 = new IndicatorParameter
            {
                Name = "PERIOD 2",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "250",
                MinValue = "2",
                Value = "20"
            };
            indicatorInfo.Parameters.Add(indicatorParameter3);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_ROC_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "ROC",
                FullName = "RATE OF CHANGE INDICATOR"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "ROC",
                FullName = "Rate of Change Indicator",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "INTERVAL",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "250",
                MinValue = "2",
                Value = "25"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_PSLNRV_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "PSL",
                FullName = "PSL"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "PSL",
                FullName = "NRV PSL",
                ParentIndicator = indicatorInfo
            });

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_STD_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "STD",
                FullName = "STANDARD DEVIATION"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "STD",
                FullName = "STD",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "DATA ARRAY",
                DataType = IndicatorParameter.ParameterType.DataArray,
                Value = "CLOSE"
            };

            indicatorInfo.Parameters.Add(indicatorParameter1);

            var indicatorParameter2 = new IndicatorParameter
            {
                Name = "INTERVAL",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "250",
                MinValue = "2",
                Value = "14"
            };
            indicatorInfo.Parameters.Add(indicatorParameter2);

            // The default of 21 deviations lies inside the 2 to 100 range.
            var indicatorParameter3 = new IndicatorParameter
            {
                Name = "NUMBER OF DEVIATIONS",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "100",
                MinValue = "2",
                Value = "21"
            };
            indicatorInfo.Parameters.Add(indicatorParameter3);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_TEMA_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "TEMA",
                FullName = "Triple Exponential Moving Average"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "TEMA",
                FullName = "Triple Exponential Moving Average",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "DATA ARRAY",
                DataType = IndicatorParameter.ParameterType.DataArray,
                Value = "CLOSE"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            var indicatorParameter2 = new IndicatorParameter
            {
                Name = "INTERVAL",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "250",
                MinValue = "2",
                Value = "20"
            };
            indicatorInfo.Parameters.Add(indicatorParameter2);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_TRIX_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "TRIX",
                FullName = "TRIPLY SMOOTH EMA"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "TRIX",
                FullName = "Triply Smooth EMA",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "TIMEPERIOD",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "300",
                MinValue = "1",
                Value = "15"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_TR_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "TR",
                FullName = "TRUE RANGE INDICATOR"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "TR",
                FullName = "True Range indicators",
                ParentIndicator = indicatorInfo
            });

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_TPRICE_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "TPRICE",
                FullName = "TPRICE INDICATOR"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "TPRICE",
                FullName = "TPRICE",
                ParentIndicator = indicatorInfo
            });

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_VOLCHANGE_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "VOLCHANGE",
                FullName = ("VOLUME CHANGE OSCILLATOR")
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "VOLCHANGE",
                FullName = "Volume Change",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "TIMEPERIOD1",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "100",
                MinValue = "2",
                Value = "25"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_WEIGHTEDMA_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "WEIGHTEDMA",
                FullName = "WEIGHTED MOVING AVERAGE"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "WEIGHTEDMA",
                FullName = "Weighted MA",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "DATA ARRAY",
                DataType = IndicatorParameter.ParameterType.DataArray,
                Value = "CLOSE"
            };

            indicatorInfo.Parameters.Add(indicatorParameter1);

            var indicatorParameter2 = new IndicatorParameter
            {
                Name = "INTERVAL",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "250",
                MinValue = "2",
                Value = "50"
            };

            indicatorInfo.Parameters.Add(indicatorParameter2);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_WR_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "WR",
                FullName = "WILLIAMS %R"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "WR",
                FullName = "Williams % R",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "INTERVAL",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "250",
                MinValue = "2",
                Value = "25"
            };

            indicatorInfo.Parameters.Add(indicatorParameter1);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_ZIGZAG_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "ZIGZAG",
                FullName = "ZIG CYBENIX"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "ZIGZAG",
                FullName = "Zig Cybenix",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "PERCENTAGE",
                DataType = IndicatorParameter.ParameterType.Decimal,
                MaxValue = "30",
                MinValue = "0.00000001",
                Value = "5"
            };

            indicatorInfo.Parameters.Add(indicatorParameter1);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_KELTNER_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "KELTNER",
                FullName = "Keltner Channels"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "KELTNER_UPPER",
                FullName = "Keltner Channel - Upper Channel Line",
                ParentIndicator = indicatorInfo
            });
            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "KELTNER_MIDDLE",
                FullName = "Keltner Channel - Middle Channel Line",
                ParentIndicator = indicatorInfo
            });
            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "KELTNER_LOWER",
                FullName = "Keltner Channel - Lower Channel Line",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "INTERVAL",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "250",
                MinValue = "2",
                Value = "14"
            };

            indicatorInfo.Parameters.Add(indicatorParameter1);

            var indicatorParameter2 = new IndicatorParameter
            {
                Name = "MULTIPLIER",
                DataType = IndicatorParameter.ParameterType.Decimal,
                MaxValue = "50",
                MinValue = "-50",
                Value = "2"
            };

            indicatorInfo.Parameters.Add(indicatorParameter2);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_OBV_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "OBV",
                FullName = "ON BALANCE VOLUME INDICATOR"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "OBV",
                FullName = "On Balance Volume",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "DATA ARRAY",
                DataType = IndicatorParameter.ParameterType.DataArray,
                Value = "CLOSE"
            };

            indicatorInfo.Parameters.Add(indicatorParameter1);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        /// <summary>
        /// GANN registers ten series and no parameters. Formulas for any of them take no arguments.
        /// </summary>
        private void Add_GANN_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "GANN",
                FullName = "GANN HI-LO"
            };

            // The series names "VOLUME", "HIGH" and "LOW" here repeat earlier registered series.
            // Name-only lookups return those earlier series, not these.
            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "GANN",
                FullName = "Gann Hi-Lo",
                ParentIndicator = indicatorInfo
            });

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "TREND",
                FullName = "Trend",
                ParentIndicator = indicatorInfo
            });

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "VOLUME",
                FullName = "Volume",
                ParentIndicator = indicatorInfo
            });

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "BUYSELLSIGNAL",
                FullName = "Buy/Sell Signal",
                ParentIndicator = indicatorInfo
            });

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "BUY",
                FullName = "Buy (Upper)",
                ParentIndicator = indicatorInfo
            });

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "SELL",
                FullName = "Sell (Lower)",
                ParentIndicator = indicatorInfo
            });

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "HIGH",
                FullName = "High",
                ParentIndicator = indicatorInfo
            });

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "LOW",
                FullName = "Low",
                ParentIndicator = indicatorInfo
            });

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "INDEX",
                FullName = "Index",
                ParentIndicator = indicatorInfo
            });

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "SIGNAL",
                FullName = "Signal",
                ParentIndicator = indicatorInfo
            });
            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_HIGHEST_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "HIGHEST",
                FullName = "HIGHEST VALUE"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "HIGHEST",
                FullName = "Highest Value",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "DATA ARRAY",
                DataType = IndicatorParameter.ParameterType.DataArray,
                Value = "CLOSE"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            var indicatorParameter2 = new IndicatorParameter
            {
                Name = "NUMBER OF PERIODS",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "300",
                MinValue = "2",
                Value = "25"
            };
            indicatorInfo.Parameters.Add(indicatorParameter2);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_LOWEST_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "LOWEST",
                FullName = "LOWEST"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "LOWEST",
                FullName = "Lowest Value",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "DATA ARRAY",
                DataType = IndicatorParameter.ParameterType.DataArray,
                Value = "CLOSE"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            var indicatorParameter2 = new IndicatorParameter
            {
                Name = "NUMBER OF PERIODS",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "300",
                MinValue = "2",
                Value = "25"
            };
            indicatorInfo.Parameters.Add(indicatorParameter2);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        /// <summary>
        /// The liquidity series allow a candle delay of at most 10. NeedIgnore hides these series
        /// for one market.
        /// </summary>
        private void Add_LiquidityValue_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "LIQUIDITY (VALUE)",
                FullName = "VALUE LIQUIDITY"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "VALUE AVG.",
                FullName = "Average Value",
                MaxCandleDelay = 10,
                ParentIndicator = indicatorInfo
            });

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "TRADES AVG",
                FullName = "Average Trades Count",
                MaxCandleDelay = 10,
                ParentIndicator = indicatorInfo
            });

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "LIQUIDITY STATUS",
                FullName = "Liquidity Status",
                MaxCandleDelay = 10,
                ParentIndicator = indicatorInfo
            });

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_LiquidityVolume_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "LIQUIDITY (VOL.)",
                FullName = "VOLUME LIQUIDITY"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "TRADES AVG",
                FullName = "Average Trades Count",
                MaxCandleDelay = 10,
                ParentIndicator = indicatorInfo
            });

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "VOLUME AVG.",
                FullName = "Average Volume",
                MaxCandleDelay = 10,
                ParentIndicator = indicatorInfo
            });

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "LIQUIDITY STATUS",
                FullName = "Liquidity Status",
                MaxCandleDelay = 10,
                ParentIndicator = indicatorInfo
            });

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_AD_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "AD",
                FullName = "ACCUMULATION/DISTRIBUTION"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "AD",
                FullName = "Accumulation/Distribution",
                ParentIndicator = indicatorInfo
            });

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_CMO_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "CMO",
                FullName = "CHANDE MOMENTUM OSCILLATOR"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "CMO",
                FullName = "Chande Momentum Oscillator",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "DATA ARRAY",
                DataType = IndicatorParameter.ParameterType.DataArray,
                Value = "CLOSE"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            var indicatorParameter2 = new IndicatorParameter
            {
                Name = "TIME PERIOD",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "300",
                MinValue = "2",
                Value = "14"
            };
            indicatorInfo.Parameters.Add(indicatorParameter2);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_NVI_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "NVI",
                FullName = "NEGATIVE VOLUME INDEX"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "NVI",
                FullName = "Negative Volume Index",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "DATA ARRAY",
                DataType = IndicatorParameter.ParameterType.DataArray,
                Value = "CLOSE"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_PVI_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "PVI",
                FullName = "POSITIVE VOLUME INDEX"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "PVI",
                FullName = "Positive Volume Index",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "DATA ARRAY",
                DataType = IndicatorParameter.ParameterType.DataArray,
                Value = "CLOSE"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_TVI_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "TVI",
                FullName = "TRADE VOLUME INDEX"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "TVI",
                FullName = "Trade Volume Index",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "DATA ARRAY",
                DataType = IndicatorParameter.ParameterType.DataArray,
                Value = "CLOSE"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            var indicatorParameter2 = new IndicatorParameter
            {
                Name = "INTERVAL",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "250",
                MinValue = "2",
                Value = "12"
            };
            indicatorInfo.Parameters.Add(indicatorParameter2);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_WWSMOOTHING_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "WWSMOOTHING",
                FullName = "WELLES WILDER'S SMOOTHING"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "WWSMOOTHING",
                FullName = "Welles Wilder's Smoothing Average",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "DATA ARRAY",
                DataType = IndicatorParameter.ParameterType.DataArray,
                Value = "CLOSE"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            var indicatorParameter2 = new IndicatorParameter
            {
                Name = "INTERVAL",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "250",
                MinValue = "2",
                Value = "27"
            };
            indicatorInfo.Parameters.Add(indicatorParameter2);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_TSMA_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "TSMA",
                FullName = "TIME SERIES MOVING AVERAGE"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "TSMA",
                FullName = "Time Series Moving Average",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "DATA ARRAY",
                DataType = IndicatorParameter.ParameterType.DataArray,
                Value = "CLOSE"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            var indicatorParameter2 = new IndicatorParameter
            {
                Name = "INTERVAL",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "250",
                MinValue = "2",
                Value = "25"
            };
            indicatorInfo.Parameters.Add(indicatorParameter2);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_TRIANGULARMA_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "TRIANGULARMA",
                FullName = "TRIANGULAR MOVING AVERAGE"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "TRIANGULARMA",
                FullName = "Triangular Moving Average",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "DATA ARRAY",
                DataType = IndicatorParameter.ParameterType.DataArray,
                Value = "CLOSE"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            var indicatorParameter2 = new IndicatorParameter
            {
                Name = "INTERVAL",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "250",
                MinValue = "3",
                Value = "25"
            };
            indicatorInfo.Parameters.Add(indicatorParameter2);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_VARIABLEMA_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "VARIABLEMA",
                FullName = "VARIABLE MOVING AVERAGE"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "VARIABLEMA",
                FullName = "Variable MA",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "DATA ARRAY",
                DataType = IndicatorParameter.ParameterType.DataArray,
                Value = "CLOSE"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            var indicatorParameter2 = new IndicatorParameter
            {
                Name = "INTERVAL",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "250",
                MinValue = "2",
                Value = "12"
            };
            indicatorInfo.Parameters.Add(indicatorParameter2);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_VIDYA_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "VIDYA",
                FullName = "VARIABLE INDEX DYNAMIC AVERAGE"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "VIDYA",
                FullName = "Variable Index Dynamic Average",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "DATA ARRAY",
                DataType = IndicatorParameter.ParameterType.DataArray,
                Value = "CLOSE"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            var indicatorParameter2 = new IndicatorParameter
            {
                Name = "INTERVAL",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "250",
                MinValue = "3",
                Value = "25"
            };
            indicatorInfo.Parameters.Add(indicatorParameter2);

            // The minimum equals the default, so 9 is the lowest accepted CMO interval.
            var indicatorParameter3 = new IndicatorParameter
            {
                Name = "CMO INTERVAL",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "100",
                MinValue = "9",
                Value = "9"
            };
            indicatorInfo.Parameters.Add(indicatorParameter3);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_VAMA_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "VAMA",
                FullName = "VOLUME ADJUSTED MOVING AVERAGE"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "VAMA",
                FullName = "Volume Adjusted Moving Average",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "DATA ARRAY",
                DataType = IndicatorParameter.ParameterType.DataArray,
                Value = "CLOSE"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            var indicatorParameter2 = new IndicatorParameter
            {
                Name = "INTERVAL",
                DataType = IndicatorParameter.ParameterType.Integer,
                MaxValue = "250",
                MinValue = "3",
                Value = "25"
            };
            indicatorInfo.Parameters.Add(indicatorParameter2);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_PERFORMANCE_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "PERFORMANCE",
                FullName = "PRICE PERFORMANCE"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "PERFORMANCE",
                FullName = "Price Perf",
                ParentIndicator = indicatorInfo
            });

            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "DATA ARRAY",
                DataType = IndicatorParameter.ParameterType.DataArray,
                Value = "CLOSE"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_SI_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "SI",
                FullName = "SWING INDEX"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "SI",
                FullName = "Swing Index",
                ParentIndicator = indicatorInfo
            });

            // This parameter has no Min/Max. Its bounds come from whatever IndicatorParameter
            // defaults to, and IsValidServerIndicatorFormat lets SI through with no arguments at
            // all.
            var indicatorParameter1 = new IndicatorParameter
            {
                Name = "LIMITMOVEVALUE",
                DataType = IndicatorParameter.ParameterType.Integer,
                Value = "300"
            };
            indicatorInfo.Parameters.Add(indicatorParameter1);

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void Add_WEIGHTEDCLOSE_TechnicalIndicator()
        {
            var indicatorInfo = new IndicatorInfo
            {
                Name = "WEIGHTEDCLOSE",
                FullName = "WEIGHTED CLOSE PRICE"
            };

            indicatorInfo.Series.Add(new IndicatorSeries
            {
                Name = "WEIGHTEDCLOSE",
                FullName = "Weighted Close Price",
                ParentIndicator = indicatorInfo
            });

            m_AvailableIndicatorss.Add(indicatorInfo.Name, indicatorInfo);
        }

        private void ClearIndicators()
        {
            m_AvailableIndicatorss.Clear();
        }

        /// <summary>
        /// Returns a new list in registration order. Its items are the stored IndicatorInfo objects
        /// themselves, so changing one changes the catalogue.
        /// </summary>
        public List<IndicatorInfo> GetAllIndicators()
        {
            var indicatorInfoList = new List<IndicatorInfo>();

            foreach (IndicatorInfo item in m_AvailableIndicatorss.Values)
            {
                indicatorInfoList.Add(item);
            }

            return indicatorInfoList;
        }

        /// <summary>
        /// Duplicates are kept, so one name can appear once for each indicator that exposes it.
        /// </summary>
        public List<string> GetAvailableSeriesNames()
        {
            var availableSeriesNames = new List<string>();

            foreach (IndicatorInfo indicatorInfo in m_AvailableIndicatorss.Values)
            {
                foreach (IndicatorSeries indicatorSeries in indicatorInfo.Series)
                {
                    availableSeriesNames.Add(indicatorSeries.Name);
                }
            }

            return availableSeriesNames;
        }

        /// <summary>
        /// Case-insensitive match on the series name alone. It returns the first hit in
        /// registration order and null if nothing matches. A null seriesName throws on ToUpper.
        /// </summary>
        public IndicatorSeries GetSeriesInfo(string seriesName)
        {
            foreach (IndicatorInfo indicatorInfo in m_AvailableIndicatorss.Values)
            {
                foreach (IndicatorSeries series in indicatorInfo.Series)
                {
                    if (series.Name.ToUpper() == seriesName.ToUpper())
                    {
                        return series;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Same as above, but the series must belong to the indicator with the given name, also
        /// compared case-insensitively.
        /// </summary>
        public IndicatorSeries GetSeriesInfo(string indicatorName, string seriesName)
        {
            foreach (IndicatorInfo indicatorInfo in m_AvailableIndicatorss.Values)
            {
                if (indicatorName.ToUpper() != indicatorInfo.Name.ToUpper())
                {
                    continue;
                }

                foreach (IndicatorSeries series in indicatorInfo.Series)
                {
                    if (series.Name.ToUpper() == seriesName.ToUpper())
                    {
                        return series;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Checks only the part before the first '_' as a known series name. The arguments are not
        /// checked. For example, "RSI_abc" counts as valid.
        /// </summary>
        public bool IsValidIndicatorName(string indicatorFormula)
        {
            if (string.IsNullOrEmpty(indicatorFormula))
            {
                return false;
            }

            string[] splittedIndicators = indicatorFormula.Split('_');

            for (int i = 0; i < splittedIndicators.Length; i++)
            {
                splittedIndicators[i] = splittedIndicators[i].Trim();
            }

            // The name is trimmed, so " RSI _14" is accepted.
            var isValid = GetSeriesInfo(splittedIndicators[0]);

            // ATTRIBUTEVALUE is the marker that wraps an attribute argument. On its own it is
            // accepted as a name even though no series carries it.
            if (isValid == null &&
                splittedIndicators[0] == "ATTRIBUTEVALUE")
            {
                return true;
            }

            return isValid != null;
        }

        public bool IsValidSeriesName(string indicatorName, string seriesName)
        {
            return GetSeriesInfo(indicatorName, seriesName) != null;
        }

        /// <summary>
        /// Server to on-screen. "RSI_CLOSE_14" becomes "RSI(CLOSE, 14)", and
        /// "RSI_CLOSE_14_CANDLEDELAY3" becomes "CD(RSI(CLOSE, 14),-3)". The delay sign is flipped
        /// on the way out.
        /// </summary>
        public string ConvertServerToClientFormat(string indicatorFormula)
        {
            if (string.IsNullOrEmpty(indicatorFormula))
            {
                return string.Empty;
            }

            string[] splittedIndicator = indicatorFormula.Split('_');

            // String.Split never returns an empty array, so this branch never runs once the empty
            // check above has passed.
            if (splittedIndicator.Length == 0)
            {
                return string.Empty;
            }

            string seriesName = splittedIndicator[0];
            int candleDelay = -1;

            if (splittedIndicator.Length > 0)
            {
                // Only the last segment can carry the delay, and the match ignores case. A
                // non-numeric suffix goes through ConversionUtils.ToInt, and this code does not
                // define how that treats it.
                if (splittedIndicator[splittedIndicator.Length - 1].StartsWith("CANDLEDELAY",
                    StringComparison.OrdinalIgnoreCase))
                {
                    candleDelay = ConversionUtils.ToInt(splittedIndicator[splittedIndicator.Length - 1].ToLower().Replace("candledelay", ""));
                }
            }

            // Leaves the delay segment out of the parameter list when one was found.
            int loop = candleDelay == -1 ? splittedIndicator.Length : splittedIndicator.Length - 1;

            var newIndicatorParams = new List<string>();

            for (int i = 1; i < loop; i++)
            {
                newIndicatorParams.Add(splittedIndicator[i]);
            }

            var builder = new StringBuilder();

            // When a delay is present, the opening "CD(" must go in before the series name, and
            // the ",-n)" must be appended after the parameter list.
            if (candleDelay != -1) builder.Append("CD(");

            builder.Append(seriesName);

            if (newIndicatorParams.Count > 0)
            {
                builder.Append('(');
                builder.Append(string.Join(", ", newIndicatorParams.ToArray()));
                builder.Append(')');
            }

            if (candleDelay != -1)
            {
                builder.Append(',');
                builder.Append(candleDelay * -1);
                builder.Append(')');
            }

            string indicatorResult = builder.ToString();

            // Unwraps an attribute argument. "ATTRIBUTEVALUEA, 1, 2ATTRIBUTEVALUE" becomes "A(1,
            // 2)". The text between the first and last markers is taken, so a formula with more
            // than one wrapped argument is treated as a single span.
            if (indicatorResult.IndexOf("ATTRIBUTEVALUE") != -1)
            {
                int startIndex = indicatorResult.IndexOf("ATTRIBUTEVALUE");
                // 14 is the length of "ATTRIBUTEVALUE". Both offsets depend on that marker text
                // staying unchanged.
                string parameterValues = indicatorResult.Substring(startIndex + 14,
                    indicatorResult.LastIndexOf("ATTRIBUTEVALUE") - startIndex - 14);

                var parameters = new List<string>(parameterValues.Split(','));

                for (int i = 0; i < parameters.Count; i++)
                {
                    parameters[i] = parameters[i].Trim();
                }

                string newValue = parameters[0];

                parameters.RemoveAt(0);

                if (parameters.Count > 0)
                {
                    newValue = newValue + String.Format("({0})", string.Join(", ", parameters.ToArray()));
                }

                indicatorResult =
                    indicatorResult.Replace("ATTRIBUTEVALUE" + parameterValues + "ATTRIBUTEVALUE", newValue);
            }

            return indicatorResult;
        }

        /// <summary>
        /// On-screen to server. "RSI(CLOSE, 14)" becomes "RSI_CLOSE_14", and "CD(RSI(CLOSE,14),-3)"
        /// becomes "RSI_CLOSE_14_CANDLEDELAY3". Text with no bracket is returned as it is. It
        /// returns null when the CD delay is not numeric.
        /// </summary>
        public string ConvertClientToServerFormat(string indicatorFormula)
        {
            if (string.IsNullOrEmpty(indicatorFormula))
            {
                return string.Empty;
            }

            if (indicatorFormula.IndexOf('(') == -1)
            {
                return indicatorFormula;
            }

            int firstBrckIndex = indicatorFormula.IndexOf('(');
            // Finds the bracket that matches the first one, so nested calls inside the argument
            // list stay together.
            int lastBrckIndex = StringSearchUtil.GetCloseBraceIndex('(', firstBrckIndex, indicatorFormula);
            string seriesName = StringSearchUtil.SubString(indicatorFormula, 0, firstBrckIndex - 1).Trim();
            string[] splittedArguments =
                StringSearchUtil.SplitArguments(StringSearchUtil.SubString(indicatorFormula, firstBrckIndex + 1,
                    lastBrckIndex - 1));

            // The CD wrapper must have two arguments, an inner formula and a delay. The delay is
            // negated, so -3 on screen becomes CANDLEDELAY3. Fewer than two arguments would index
            // past the array.
            if (string.Equals(seriesName, "CD", StringComparison.OrdinalIgnoreCase))
            {
                string indicatorName = ConvertClientToServerFormat(splittedArguments[0]);

                if (!ConversionUtils.IsNumeric(splittedArguments[1]))
                {
                    return null;
                }

                int candleDelay = ConversionUtils.ToInt(splittedArguments[1]);
                return indicatorName + "_" + "CANDLEDELAY" + (candleDelay * -1);
            }

            // A non-numeric first argument is a nested formula, for example a source series. It is
            // converted recursively and wrapped in ATTRIBUTEVALUE markers, so its own '_'
            // separators are not read as parameters of the outer call.
            if (splittedArguments.Length > 0)
            {
                if (!ConversionUtils.IsNumeric(splittedArguments[0]))
                {
                    splittedArguments[0] = "ATTRIBUTEVALUE" +
                                           ConvertClientToServerFormat(splittedArguments[0]) +
                                           "ATTRIBUTEVALUE";
                }
            }

            for (int i = 0; i < splittedArguments.Length; i++)
            {
                splittedArguments[i] = splittedArguments[i].Trim();
            }

            // Arguments are joined with '_' after trimming, so "MA(CLOSE, 14)" becomes
            // "MA_ATTRIBUTEVALUECLOSEATTRIBUTEVALUE_14".
            return seriesName + "_" + string.Join("_", splittedArguments);
        }

        /// <summary>
        /// Builds a copy of the catalogue series with parameter values filled from a server
        /// formula. It returns null for empty text or an unknown series. The clone keeps the stored
        /// catalogue entry unchanged.
        /// </summary>
        public IndicatorSeries CreateIndicatorFromText(string indicatorFormula)
        {
            if (string.IsNullOrEmpty(indicatorFormula))
            {
                return null;
            }

            string[] splittedIndicator = indicatorFormula.Split('_');

            string seriesName = splittedIndicator[0];
            // Everything after "NAME_" is the raw parameter text. It is kept as a string so that
            // ATTRIBUTEVALUE spans containing '_' can be pulled out as a whole before splitting.
            string funcParamsStr = splittedIndicator.Length == 1
                ? ""
                : indicatorFormula.Substring((seriesName + "_").Length);

            IndicatorSeries seriesInfo = GetSeriesInfo(splittedIndicator[0]);

            if (seriesInfo == null)
            {
                return null;
            }

            // Parameter values are written below. Whether those writes stay off the catalogue
            // depends on how deeply CloneObject copies ParentIndicator.
            seriesInfo = (IndicatorSeries)Common.ObjectUtils.CloneObject(seriesInfo);

            if (splittedIndicator[splittedIndicator.Length - 1].StartsWith("CANDLEDELAY",
                StringComparison.OrdinalIgnoreCase))
            {
                seriesInfo.CandleDelay =
                    ConversionUtils.ToInt(splittedIndicator[splittedIndicator.Length - 1].ToLower()
                    .Replace("candledelay", ""));
                // This removes every occurrence of the delay text, not only the trailing one,
                // before the separator is stripped.
                funcParamsStr = funcParamsStr.Replace(splittedIndicator[splittedIndicator.Length - 1], "");

                if (funcParamsStr.EndsWith("_"))
                {
                    funcParamsStr = funcParamsStr.Substring(0, funcParamsStr.Length - 1);
                }
            }

            var newParams = new List<string>();

            // Check AttributeValue Code
            if (funcParamsStr.IndexOf("ATTRIBUTEVALUE") != -1)
            {
                // The wrapped argument becomes the first parameter. 14 is the marker length.
                string attrName = funcParamsStr.Substring(funcParamsStr.IndexOf("ATTRIBUTEVALUE") + 14,
                    funcParamsStr.LastIndexOf("ATTRIBUTEVALUE") - funcParamsStr.IndexOf("ATTRIBUTEVALUE") - 14);
                newParams.Add(attrName);
                funcParamsStr = funcParamsStr.Replace("ATTRIBUTEVALUE" + attrName + "ATTRIBUTEVALUE", "");
            }

            if (!string.IsNullOrEmpty(funcParamsStr))
            {
                newParams.AddRange(funcParamsStr.Split('_'));
            }

            // When the source parameter is skipped, the given arguments shift onto the remaining
            // parameters. "MA_14" fills TIMEPERIOD with 14 and leaves DATA ARRAY at its default.
            bool ignoreSourceParam = NeedToIgnoreSourceParam(seriesInfo, newParams);

            int counter = 0;

            for (int j = 0; j < seriesInfo.ParentIndicator.Parameters.Count; j++)
            {
                IndicatorParameter param = seriesInfo.ParentIndicator.Parameters[j];

                if (string.Equals("DATA ARRAY", param.Name, StringComparison.OrdinalIgnoreCase)
                    && ignoreSourceParam)
                {
                    continue;
                }

                // Parameters that have no argument keep their catalogue default. Extra arguments
                // are ignored.
                if (newParams.Count > counter)
                {
                    seriesInfo.ParentIndicator.Parameters[j].Value = newParams[counter];
                }

                counter++;
            }

            return seriesInfo;
        }

        /// <summary>
        /// Rewrites every on-screen function call in a larger expression into server form, in
        /// place. Calls that are financial captions, known technical functions, TECSTGP, CD or
        /// CANDLEDELAY are left as written.
        /// </summary>
        public string ConvertIndicatorsToServerFormat(string text)
        {
            var next = StringSearchUtil.GetNextFunctionIndex(text, 0);

            while (next.Key != -1)
            {
                string foundFunc =
                    StringSearchUtil.SubString(text, next.Key, next.Value);

                bool needIgnore = false;
                int firstBrackIndexx = foundFunc.IndexOf('(');

                if (firstBrackIndexx != -1)
                {
                    string seriesName = StringSearchUtil.SubString(foundFunc, 0, firstBrackIndexx - 1).Trim();

                    // Financial captions are skipped only when the user is authorized for
                    // financial statements. Without authorization they go through
                    // ConvertClientToServerFormat like any indicator.
                    needIgnore =
                        (Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.FinancialStatement) &&
                        FinancialIndicatorsService.Instance.IsValidFinancialIndicatorClientCaption(seriesName) ||
                        AvailableTechnicalFunctions.Instance.GetAvailableFunctionByName(foundFunc) != null ||
                        string.Equals(seriesName, "TECSTGP", StringComparison.OrdinalIgnoreCase) ||
                        string.Equals(seriesName, "CD", StringComparison.OrdinalIgnoreCase) ||
                        string.Equals(seriesName, "CANDLEDELAY", StringComparison.OrdinalIgnoreCase));
                }

                // Taken before the rewrite, so the search resumes just past this call's opening
                // bracket. This lets calls nested inside it, or a skipped call, still be visited.
                int bracketIndex = text.IndexOf('(', next.Key);

                if (!needIgnore)
                {
                    string newIndicatorFunc = ConvertClientToServerFormat(foundFunc);

                    // A null result, for example from a CD call with a non-numeric delay, leaves
                    // the original text where it was.
                    if (!string.IsNullOrEmpty(newIndicatorFunc))
                    {
                        text = text.Remove(next.Key, next.Value - next.Key + 1);
                        text = text.Insert(next.Key, newIndicatorFunc);
                    }
                }

                next = StringSearchUtil.GetNextFunctionIndex(text, bracketIndex + 1);
            }

            return text;
        }

        /// <summary>
        /// Maps each valid server formula to the same text with its series name upper-cased.
        /// Replace upper-cases every occurrence of that name in the formula, not only the first. It
        /// returns an empty map when the caller is not the technical strategy form, and also on any
        /// exception, which is logged.
        /// </summary>
        public Dictionary<string, string> FixIndicatorsFormat(List<string> tmpExtractedVariables, bool isCallerFormTechnicalStrategy)
        {
            try
            {
                var indicatorsFixedformat = new Dictionary<string, string>();

                for (int i = 0; i < tmpExtractedVariables.Count; i++)
                {
                    if (isCallerFormTechnicalStrategy)
                    {
                        if (IsValidServerIndicatorFormat(tmpExtractedVariables[i]))
                        {
                            string[] arr = tmpExtractedVariables[i].Split('_');
                            indicatorsFixedformat[tmpExtractedVariables[i]] =
                                tmpExtractedVariables[i].Replace(arr[0], arr[0].ToUpper());
                        }
                    }
                }

                return indicatorsFixedformat;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new Dictionary<string, string>();
        }

        /// <summary>
        /// Full check of a server formula: known series, an optional trailing CANDLEDELAYn with 1
        /// &lt;= n &lt;= MaxCandleDelay, no nested formulas, an argument count matching the
        /// parameters, and every value in range. isSourceParam is set when checking a DATA ARRAY
        /// argument, where a candle delay is not allowed.
        /// </summary>
        public bool IsValidServerIndicatorFormat(string indicatorFormula, bool isSourceParam = false)
        {
            if (string.IsNullOrEmpty(indicatorFormula))
            {
                return false;
            }

            indicatorFormula = indicatorFormula.Trim();
            // The splitter keeps ATTRIBUTEVALUE spans whole, unlike a plain Split('_').
            var splittedIndicator = FormulaUtilities.SplitServerFormatIndicatorParams(indicatorFormula, false);
            string seriesName = splittedIndicator[0];
            var indicatorParams = new List<string>(splittedIndicator.GetRange(1, splittedIndicator.Count - 1));
            IndicatorSeries seriesInfo = GetSeriesInfo(seriesName);

            if (seriesInfo == null)
            {
                return false;
            }

            // Only the last argument can hold the delay, and its prefix is matched without regard
            // to case.
            var isCustomCndleDelay = indicatorParams.Count > 0 && indicatorParams[indicatorParams.Count - 1].StartsWith("CANDLEDELAY", StringComparison.OrdinalIgnoreCase);
            
            if (isCustomCndleDelay && isSourceParam)
            {
                return false;
            }
            
            if (isCustomCndleDelay)
            {
                string customDelay = indicatorParams[indicatorParams.Count - 1].ToLower().Remove(0, "candledelay".Length);

                if (!ConversionUtils.IsNumeric(customDelay))
                {
                    return false;
                }

                int customDelayValue = ConversionUtils.ToInt(customDelay);
                
                if (customDelayValue < 1 || customDelayValue > seriesInfo.MaxCandleDelay)
                {
                    return false;
                }

                indicatorParams.RemoveAt(indicatorParams.Count - 1);
            }

            bool hasNestedFormula = false;
            foreach (string item in indicatorParams)
            {
                // An argument that still holds '_' after splitting is itself a formula, and
                // formulas are rejected at this level.
                if (item.IndexOf("_") != -1)
                {
                    hasNestedFormula = true;
                    break;
                }
            }

            if (hasNestedFormula)
            {
                // No Child Indicators are allowed.
                return false;
            }

            bool ignoreSourceParam = NeedToIgnoreSourceParam(seriesInfo, indicatorParams);
            // The argument count must equal the parameter count, or one less when the source is
            // omitted. For example, MA accepts "MA_CLOSE_14" and "MA_14".
            bool isValid = (!ignoreSourceParam &&
                            seriesInfo.ParentIndicator.Parameters.Count == indicatorParams.Count) ||
                           (ignoreSourceParam &&
                            seriesInfo.ParentIndicator.Parameters.Count - 1 == indicatorParams.Count);

            // SI is also accepted with no arguments, even though it declares one parameter.
            if (!isValid &&
                indicatorParams.Count == 0 &&
                string.Equals(seriesInfo.ParentIndicator.Name, "SI", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (!isValid)
            {
                return false;
            }

            int counter = 0;

            for (int j = 0; j < seriesInfo.ParentIndicator.Parameters.Count; j++)
            {
                IndicatorParameter param = seriesInfo.ParentIndicator.Parameters[j];

                if (ignoreSourceParam &&
                    string.Equals("DATA ARRAY", param.Name, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                // A source must not be a raw price series such as close or high. This check comes
                // before the range check so that those names fail here.
                if (string.Equals("DATA ARRAY", param.Name,
                    StringComparison.OrdinalIgnoreCase) &&
                    LstIndicatorsCantBeSources.Contains(indicatorParams[counter].ToLower()))
                {
                    return false;
                }

                if (!IsValidParameterValue(
                    seriesInfo.ParentIndicator.Parameters[j], indicatorParams[counter]))
                {
                    return false;
                }

                counter++;
            }

            // MACD fast period must be strictly less than its slow period argument.
            // "MACD_12_26_9" passes and "MACD_26_12_9" fails.
            if (string.Equals(seriesInfo.ParentIndicator.Name, "MACD", StringComparison.OrdinalIgnoreCase))
            {
                return ConversionUtils.ToDouble_WithHandlingSpecificValues(indicatorParams[0]) < ConversionUtils.ToDouble_WithHandlingSpecificValues(indicatorParams[1]);
            }
                        
            return true;
        }


        /// <summary>
        /// Numeric parameters must parse and lie within [MinValue, MaxValue], and Integer ones must
        /// also be whole. A DataArray value is checked recursively as a source formula. Other types
        /// always pass.
        /// </summary>
        private bool IsValidParameterValue(IndicatorParameter param, string paramvalue)
        {
            switch (param.DataType)
            {
                case IndicatorParameter.ParameterType.Integer:
                case IndicatorParameter.ParameterType.Decimal:
                    {
                        if (!ConversionUtils.IsNumeric(paramvalue))
                            return false;

                        double paramVal = ConversionUtils.ToDouble(paramvalue);
                        double maxValue = ConversionUtils.ToDouble(param.MaxValue);
                        double minValue = ConversionUtils.ToDouble(param.MinValue);

                        if (paramVal > maxValue)
                        {
                            return false;
                        }

                        if (paramVal < minValue)
                        {
                            return false;
                        }

                        if (param.DataType == IndicatorParameter.ParameterType.Integer)
                        {
                            // For example, 14.5 fails for an Integer parameter, while 14.0 passes.
                            if (paramVal % 1 != 0)
                                return false;
                        }
                    }
                    break;
                case IndicatorParameter.ParameterType.DataArray:
                    {
                        return IsValidServerIndicatorFormat(paramvalue, true);
                    }
                default:
                    {
                        return true;
                    }
            }

            return true;
        }

        /// <summary>
        /// True when the indicator has a source parameter but the caller left it out, meaning there
        /// are no arguments or the first one is numeric.
        /// </summary>
        private bool NeedToIgnoreSourceParam(IndicatorSeries seriesInfo, List<string> newParams)
        {
            if (!seriesInfo.ParentIndicator.HasSourceParameter)
            {
                return false;
            }

            if (newParams.Count == 0)
            {
                return true;
            }

            if (newParams.Count > 0 && ConversionUtils.IsNumeric(newParams[0]))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Converts on-screen text to server form, then runs the full server check.
        /// </summary>
        public bool IsValidClientIndicatorFormat(string indicatorFormula)
        {
            string actualIndicator = ConvertIndicatorsToServerFormat(indicatorFormula);

            return IsValidServerIndicatorFormat(actualIndicator);
        }

        /// <summary>
        /// Server formula whose second segment is an interval name, as in
        /// "RSI_&lt;interval&gt;_CLOSE_14". The interval must be known, and it is removed before
        /// the normal check. Null input throws on Split.
        /// </summary>
        public bool IsValidIndicatorServerFormatWithInterval(string indicatorFormula)
        {
            var splittedIndicator = new List<string>(indicatorFormula.Split('_'));

            if (splittedIndicator.Count < 2)
            {
                return false;
            }

            // The interval always sits in the second segment.
            int intervalNamePosition = 1;
            if (TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.GetIntervalInfoFromIntervalName(splittedIndicator[intervalNamePosition]) == null)
            {
                return false;
            }

            splittedIndicator.RemoveAt(intervalNamePosition);

            indicatorFormula = string.Join("_", splittedIndicator.ToArray());

            return IsValidServerIndicatorFormat(indicatorFormula);
        }

        /// <summary>
        /// True for liquidity-indicator series formulas in the LSAUDI market, so callers can hide
        /// them there. All other markets return false. The match is by prefix and is
        /// case-sensitive.
        /// </summary>
        public bool NeedIgnore(string indicatorFormula, string marketAbrv)
        {
            if (marketAbrv == "LSAUDI")
            {
                if (indicatorFormula.StartsWith("VALUE AVG."))
                {
                    return true;
                }

                if (indicatorFormula.StartsWith("TRADES AVG"))
                {
                    return true;
                }

                if (indicatorFormula.StartsWith("LIQUIDITY STATUS"))
                {
                    return true;
                }

                if (indicatorFormula.StartsWith("TRADES AVG"))
                {
                    return true;
                }

                if (indicatorFormula.StartsWith("VOLUME AVG."))
                {
                    return true;
                }

                if (indicatorFormula.StartsWith("LIQUIDITY STATUS"))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
