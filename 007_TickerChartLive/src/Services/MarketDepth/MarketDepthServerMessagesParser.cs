/*
 * Applies one streamed market depth message, given as field-name/value pairs, to a depth book held
 * in memory. Each field name encodes which value it sets, on which side and at which level. The
 * matching level fields are looked up in the book, or created and added to it, and then updated in
 * place. The method returns the fields this message touched together with a snapshot flag.
 */
using Common;
using Common.MarketDepth;
using System;
using System.Collections.Generic;

namespace TickerChartLive.Services.MarketDepth
{
    public class MarketDepthServerMessagesParser
    {
        #region Methods

        public Tuple<List<BidAskFieldsInfo>, bool> GetMarketDepthParsedMessage(Dictionary<string, string> data, MarketDepthInfo fullData)
        {
            bool isSnapshot = false;
            var parsedBidAskFieldsInfo = new List<BidAskFieldsInfo>();

            foreach (var entity in data)
            {
                // TYP is skipped and SNP only sets the snapshot flag; neither of them names a
                // level.
                if (entity.Key == "TYP")
                {
                    continue;
                }

                if (entity.Key == "SNP")
                {
                    isSnapshot = true;
                    continue;
                }

                // Every other key is read as one letter for the value, one letter for the side and
                // the rest as the level id, e.g. PB3 sets the price of bid level 3.
                string type = entity.Key.Substring(0, 1);
                string direction = entity.Key.Substring(1, 1);
                string id = entity.Key.Substring(2);

                // A side letter other than B or S falls back to Both.
                MarketDepthLevelType directionType = MarketDepthLevelType.Both;
                if (direction == "B")
                {
                    directionType = MarketDepthLevelType.Bid;
                }
                else if (direction == "S")
                {
                    directionType = MarketDepthLevelType.Ask;
                }

                var fieldInfo = fullData.GetLevelFields(id, directionType);

                // A level not yet in the book is created and added to fullData, so the book grows
                // as new levels arrive.
                if (fieldInfo == null)
                {
                    fieldInfo = new BidAskFieldsInfo(id, directionType);
                    fullData.AddFields(id, directionType, fieldInfo);
                }

                switch (type)
                {
                    case "N":
                        int value = 0;
                        // An asterisk stands for no value: counts and volumes become int.MaxValue
                        // and prices become NaN.
                        if (entity.Value != "*")
                        {
                            value = ConversionUtils.ToInt(entity.Value);
                        }
                        else
                        {
                            value = int.MaxValue;
                        }
                        fieldInfo.Number.SetValue(value);
                        break;
                    case "P":
                        double price;

                        if (entity.Value != "*")
                        {
                            price = ConversionUtils.ToDouble(entity.Value);
                        }
                        else
                        {
                            price = Double.NaN;
                        }

                        fieldInfo.Price.SetValue(price);
                        break;
                    case "V":
                        int size = 0;

                        if (entity.Value != "*")
                        {
                            size = ConversionUtils.ToInt(entity.Value);
                        }
                        else
                        {
                            size = int.MaxValue;
                        }

                        fieldInfo.Volume.SetValue(size);
                        break;
                }

                // The field object is added even when the value letter matches no case, so it is
                // still reported as changed.
                parsedBidAskFieldsInfo.Add(fieldInfo);
            }

            return new Tuple<List<BidAskFieldsInfo>, bool>(parsedBidAskFieldsInfo, isSnapshot);
        }
        #endregion
    }
}
