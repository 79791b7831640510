/*
 * Resolves a form's display text from a static dictionary, keyed by application language, form
 * name and text number. The dictionary is filled once by the static constructor, and any failed
 * lookup is logged and returns an empty string.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.ServerLogger;


namespace TickerChartLive {
    internal partial class FormTexts {
        internal static Dictionary<string, string> textsByKey;

        static FormTexts() {
            RuntimeBootstrap.Initialize();

            try {
                // A failure here is logged and not rethrown, so later lookups may fail too.
                InitFormsText();
            }
            catch (Exception e) {
                ServerLogger.Instance.LogError(e, new object[0]);
            }
        }

        internal static string ArabizingFormText(string frm, int textID) {
            try {
                return textsByKey[GlobalFlags.ApplicationLanguageString + StringDecoder.Decode(1190242219 ^ 1190246065) + frm + StringDecoder.Decode(72006433 ^ 72002107) + ConversionUtils.ToString(textID)];
            }
            catch (Exception e) {
                ServerLogger.Instance.LogError(e, new object[0]);
            }
            return "";
        }
    }
}
