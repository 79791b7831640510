/*
 * Reads the GUID send response. It reports whether the body contains a marker text and, when it
 * does, extracts a message after a pipe or falls back to translated text.
 */
using System;

namespace TickerChartLive.Loaders.GUID
{
    using TickerChartLive;
    using TickerChartLive.Services.TextTranslation;
    using Common;

    public class GUIDParser
    {
        public bool ParseSendGUIDResponse(string response, out string message)
        {
            message = null;
            bool bContainsAddedMessage = (response.IndexOf(bv.ajj.tE1kD1vbB(~1263060976 ^ -1263940645)) != -1);
            
            if (bContainsAddedMessage)
            {
                string[] resultArray = response.Split('|');
                // A marked body "x|y" splits into two parts and gives "y". A marked body with no
                // pipe, or with two pipes, gives the fallback text instead.
                message = resultArray.Length == 2 ? resultArray[1] : TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1017330724 ^ 1017316988), 241);
            }

            return bContainsAddedMessage;
        }
    }
}
